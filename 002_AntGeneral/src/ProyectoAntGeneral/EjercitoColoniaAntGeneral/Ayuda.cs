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

        Texture2D texControles, texControlesBotones;
        SpriteFont fuenteNormal, fuenteTipo, fuenteTipoP;

        Texture2D texTuto;

        bool mostrarMando;

        public Ayuda(ContentManager cont)
        {
            texControles = cont.Load<Texture2D>("Graficos/Mando");
            texControlesBotones = cont.Load<Texture2D>("Graficos/Botones");

            fuenteNormal = cont.Load<SpriteFont>("Fuentes/Normal18");
            fuenteTipo = cont.Load<SpriteFont>("Fuentes/Tipo30");
            fuenteTipoP = cont.Load<SpriteFont>("Fuentes/Tipo22");


            if (GestorIdiomas.idiomaActivoGestorIdiomas== GestorIdiomas.Idiomas.Español)
                texTuto = cont.Load<Texture2D>("Graficos/Tutorial-Es");
            else
                texTuto = cont.Load<Texture2D>("Graficos/Tutorial-In");
            mostrarMando = true;
        }

        public int Actualizar()
        {
            if (AuxEstadoMando.Pulsado(Keys.Enter) || AuxEstadoMando.Pulsado(Keys.Space) ||
                AuxEstadoMando.Pulsado(Buttons.A) || AuxEstadoMando.Pulsado(Buttons.B) ||
                AuxEstadoMando.Pulsado(Buttons.Start)) 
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

                spriteBatch.DrawString(fuenteTipo, GestorIdiomas.ObtenTexto(CTex.ControlesTitulo), new Vector2(1280/2f - fuenteTipo.MeasureString(GestorIdiomas.ObtenTexto(CTex.ControlesTitulo)).X / 2 - 2,
                    18), Color.Black);
                spriteBatch.DrawString(fuenteTipo, GestorIdiomas.ObtenTexto(CTex.ControlesTitulo), new Vector2(1280 / 2f - fuenteTipo.MeasureString(GestorIdiomas.ObtenTexto(CTex.ControlesTitulo)).X / 2,
                    20), Color.White);

                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonA1), new Vector2(870, 335), Color.Black);
                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonA2), new Vector2(870, 365), Color.Black);
                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonB), new Vector2(870, 280), Color.Black);
                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonX), new Vector2(870, 420), Color.Black);
                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonY), new Vector2(870, 210), Color.Black);

                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonLB), new Vector2(278, 144), Color.Black);
                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonRB), new Vector2(861, 144), Color.Black);

                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.PadIzquierdo), new Vector2(143, 296), Color.Black);
                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.PadDerecho), new Vector2(844, 566), Color.Black);


                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.PadDigital), new Vector2(183, 469), Color.Black);

                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonBack), new Vector2(349, 559), Color.Black);
                spriteBatch.DrawString(fuenteNormal, GestorIdiomas.ObtenTexto(CTex.BotonStart), new Vector2(573, 619), Color.Black);

            }
            else
            {
                spriteBatch.Draw(texTuto, new Vector2(0, 0), Color.White);

                spriteBatch.DrawString(fuenteTipo, GestorIdiomas.ObtenTexto(CTex.AyudaTitulo), new Vector2(1280 / 2f - fuenteTipo.MeasureString(GestorIdiomas.ObtenTexto(CTex.AyudaTitulo)).X / 2 - 2,
                    18), Color.Black);
                spriteBatch.DrawString(fuenteTipo, GestorIdiomas.ObtenTexto(CTex.AyudaTitulo), new Vector2(1280 / 2f - fuenteTipo.MeasureString(GestorIdiomas.ObtenTexto(CTex.AyudaTitulo)).X / 2,
                    20), Color.White);

            }

            //Continuar
            spriteBatch.Draw(texControlesBotones, new Vector2(1000,650), OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.BotonStart), Color.White);
            spriteBatch.DrawString(fuenteTipoP, GestorIdiomas.ObtenTexto(CTex.Continuar), new Vector2(1049, 654), Color.Black);
            spriteBatch.DrawString(fuenteTipoP, GestorIdiomas.ObtenTexto(CTex.Continuar), new Vector2(1050, 655), Color.Red);

        }

    }
}
