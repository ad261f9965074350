/*
 * Shows a two-page help screen: first a controller picture with a label beside each button, then a
 * tutorial picture. Actualizar moves from the first page to the second on a confirm input, and
 * returns 1 once the second page is confirmed. The caller keeps calling Actualizar and Dibujar
 * each frame while it returns 0. Both methods read the single flag mostrarMando to know which page
 * is up.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;


namespace AntGeneral
{
    class Ayuda
    {

        /// <summary>
        /// Controller picture for the first page, and the sprite sheet holding the confirm-button
        /// icon drawn in the corner of both pages.
        /// </summary>
        Texture2D texControles, texControlesBotones;
        SpriteFont fuenteNormal, fuenteTipo, fuenteTipoP;

        Texture2D texTuto;

        /// <summary>
        /// True while the controller page is up; only the constructor sets it true and only
        /// Actualizar clears it, so each Ayuda shows the controls once.
        /// </summary>
        bool mostrarMando;

        public Ayuda(ContentManager cont)
        {
            texControles = cont.Load<Texture2D>("Graficos/Mando");
            texControlesBotones = cont.Load<Texture2D>("Graficos/Botones");

            fuenteNormal = cont.Load<SpriteFont>("Fuentes/Normal18");
            fuenteTipo = cont.Load<SpriteFont>("Fuentes/Tipo30");
            fuenteTipoP = cont.Load<SpriteFont>("Fuentes/Tipo22");


            // The tutorial picture is chosen once, here, from the current language: Spanish gets
            // one image and any other language gets the other; a later language change does not
            // reload it.
            if (Cadenas.idiomaActual== Cadenas.Idiomas.Español)
                texTuto = cont.Load<Texture2D>("Graficos/Tutorial-Es");
            else
                texTuto = cont.Load<Texture2D>("Graficos/Tutorial-In");
            mostrarMando = true;
        }

        /// <summary>
        /// Returns 0 to stay and 1 to leave; the first confirm only flips the page, so leaving a
        /// fresh screen takes two presses.
        /// </summary>
        public int Actualizar()
        {
            // Enter, Space and the A, B or Start buttons all count as confirm; B does not go back
            // a page here.
            if (ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) ||
                ControlEntrada.Pulsado(Buttons.A) || ControlEntrada.Pulsado(Buttons.B) ||
                ControlEntrada.Pulsado(Buttons.Start)) 
            {
                if(mostrarMando)mostrarMando=false;
                else return 1;    
            }

            return 0;
        }

        public void Dibujar(SpriteBatch spriteBatch)
        {
            if (mostrarMando)
            {
                spriteBatch.Draw(texControles, new Vector2(0,0), Color.White);

                // The title is drawn twice, black 2 pixels up and left and then white, for a drop
                // shadow; x centres it on a 1280-wide screen, so a 400-pixel title starts at 440.
                spriteBatch.DrawString(fuenteTipo, Cadenas.Texto(CTex.ControlesTitulo), new Vector2(1280/2f - fuenteTipo.MeasureString(Cadenas.Texto(CTex.ControlesTitulo)).X / 2 - 2,
                    18), Color.Black);
                spriteBatch.DrawString(fuenteTipo, Cadenas.Texto(CTex.ControlesTitulo), new Vector2(1280 / 2f - fuenteTipo.MeasureString(Cadenas.Texto(CTex.ControlesTitulo)).X / 2,
                    20), Color.White);

                // Fixed pixel positions beside the matching buttons in texControles; the label
                // texts come from Cadenas in the current language.
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonA1), new Vector2(870, 335), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonA2), new Vector2(870, 365), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonB), new Vector2(870, 280), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonX), new Vector2(870, 420), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonY), new Vector2(870, 210), Color.Black);

                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonLB), new Vector2(278, 144), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonRB), new Vector2(861, 144), Color.Black);

                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.PadIzquierdo), new Vector2(143, 296), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.PadDerecho), new Vector2(844, 566), Color.Black);


                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.PadDigital), new Vector2(183, 469), Color.Black);

                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonBack), new Vector2(349, 559), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.BotonStart), new Vector2(573, 619), Color.Black);

            }
            else
            {
                // The second page is the language-specific tutorial picture with its own title,
                // centred and shadowed the same way.
                spriteBatch.Draw(texTuto, new Vector2(0, 0), Color.White);

                spriteBatch.DrawString(fuenteTipo, Cadenas.Texto(CTex.AyudaTitulo), new Vector2(1280 / 2f - fuenteTipo.MeasureString(Cadenas.Texto(CTex.AyudaTitulo)).X / 2 - 2,
                    18), Color.Black);
                spriteBatch.DrawString(fuenteTipo, Cadenas.Texto(CTex.AyudaTitulo), new Vector2(1280 / 2f - fuenteTipo.MeasureString(Cadenas.Texto(CTex.AyudaTitulo)).X / 2,
                    20), Color.White);

            }

            //Continuar
            spriteBatch.Draw(texControlesBotones, new Vector2(1000,650), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
            // Continue prompt beside the button icon, black 1 pixel up and left and then red, a
            // smaller shadow than the titles get.
            spriteBatch.DrawString(fuenteTipoP, Cadenas.Texto(CTex.Continuar), new Vector2(1049, 654), Color.Black);
            spriteBatch.DrawString(fuenteTipoP, Cadenas.Texto(CTex.Continuar), new Vector2(1050, 655), Color.Red);

        }

    }
}
