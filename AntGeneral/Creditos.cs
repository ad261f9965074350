/*
 * Shows the credits screen. The constructor loads a background, a button sheet and fonts from
 * content, Dibujar paints horizontally centred lines with a shadow, and Actualizar reports when
 * the player wants to leave. Dibujar issues Draw calls without calling Begin, so the caller must
 * already have begun the SpriteBatch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    class Creditos
    {
        // Textura de fondo
        Texture2D texFondo;
        // Textura botones
        Texture2D texBoton;

        // Fuente para el texto
        SpriteFont fuente;
        /// <summary>
        /// fuente2 draws the thank-you heading and the names listed under it.
        /// </summary>
        SpriteFont fuente2;
        SpriteFont fuenteTitulo;
        /// <summary>
        /// fuenteBoton draws the label beside the back button.
        /// </summary>
        SpriteFont fuenteBoton;
        
        /*
         * Constructor
         */
        public Creditos(ContentManager contenedor)
        {
            // All assets load in the constructor, so a missing content path makes
            // ContentManager.Load throw while the screen is being created.
            texFondo = contenedor.Load<Texture2D>("Graficos/Creditos");
            texBoton = contenedor.Load<Texture2D>("Graficos/Botones");

            fuente = contenedor.Load<SpriteFont>("Fuentes/Normal22");
            fuente2 = contenedor.Load<SpriteFont>("Fuentes/Normal18");
            fuenteTitulo = contenedor.Load<SpriteFont>("Fuentes/Tipo30");
            fuenteBoton = contenedor.Load<SpriteFont>("Fuentes/Tipo22");
        }

        // Control de entradas. Devuelve 1 si el usuario pulsa intro, espacio, A, B o Start
        public int Actualizar()
        {
            // Any one of these keys or pad buttons is enough to return 1.
            if (ControlEntrada.Pulsado(Keys.Enter) ||
                ControlEntrada.Pulsado(Keys.Space) ||
                ControlEntrada.Pulsado(Buttons.A) ||
                ControlEntrada.Pulsado(Buttons.Start) ||
                ControlEntrada.Pulsado(Buttons.B))
                return 1;

            // 0 tells the caller to stay on the credits screen.
            return 0;
        }

        // Dibuja las pantallas
        public void Dibujar(SpriteBatch coleccionSprites)
        {
            // Tiente de fondo
            coleccionSprites.Draw(texFondo, new Vector2(0, 0), Color.White);

            // Titulo
            coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.CreadoPor), new Vector2(640 - fuente.MeasureString(Cadenas.Texto(CTex.CreadoPor)).X / 2, 250), Color.Black);
            coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.CreadoPor), new Vector2(638 - fuente.MeasureString(Cadenas.Texto(CTex.CreadoPor)).X / 2, 248), Color.Gray);

            // Programmer
            coleccionSprites.DrawString(fuente, "MARCOS LUNA", new Vector2(640 - fuente.MeasureString("MARCOS LUNA").X / 2, 300), Color.Black);
            coleccionSprites.DrawString(fuente, "MARCOS LUNA", new Vector2(638 - fuente.MeasureString("MARCOS LUNA").X / 2, 298), Color.White);

            // Texto many thanks
            coleccionSprites.DrawString(fuente2, Cadenas.Texto(CTex.CreadoAyuda), new Vector2(640 - fuente2.MeasureString(Cadenas.Texto(CTex.CreadoAyuda)).X / 2, 400), Color.Black);
            // The smaller lines use a 1 px shadow offset instead of 2.
            coleccionSprites.DrawString(fuente2, Cadenas.Texto(CTex.CreadoAyuda), new Vector2(639 - fuente2.MeasureString(Cadenas.Texto(CTex.CreadoAyuda)).X / 2, 399), Color.Gray);

            // Gracias
            coleccionSprites.DrawString(fuente2, "R. TOMAS ALONSO", new Vector2(640 - fuente2.MeasureString("R. TOMAS ALONSO").X / 2, 440), Color.Black);
            coleccionSprites.DrawString(fuente2, "R. TOMAS ALONSO", new Vector2(639 - fuente2.MeasureString("R. TOMAS ALONSO").X / 2, 439), Color.White);

            coleccionSprites.DrawString(fuente2, "HUGO MEDINA", new Vector2(640 - fuente2.MeasureString("HUGO MEDINA").X / 2, 480), Color.Black);
            coleccionSprites.DrawString(fuente2, "HUGO MEDINA", new Vector2(639 - fuente2.MeasureString("HUGO MEDINA").X / 2, 479), Color.White);

            coleccionSprites.DrawString(fuente2, "ELENA VIDAL", new Vector2(640 - fuente2.MeasureString("ELENA VIDAL").X / 2, 520), Color.Black);
            coleccionSprites.DrawString(fuente2, "ELENA VIDAL", new Vector2(639 - fuente2.MeasureString("ELENA VIDAL").X / 2, 519), Color.White);

            coleccionSprites.DrawString(fuente2, "KoVa MiRtA", new Vector2(640 - fuente2.MeasureString("KoVa MiRtA").X / 2, 560), Color.Black);
            coleccionSprites.DrawString(fuente2, "KoVa MiRtA", new Vector2(639 - fuente2.MeasureString("KoVa MiRtA").X / 2, 559), Color.White);

            // Botones
            coleccionSprites.Draw(texBoton, new Vector2(1000, 650), Rectangulos.RectanguloBoton(Acciones.BotonVolver), Color.White);
            // The button label reverses the colours: the black copy at (1049, 654) sits up and
            // left of the red one drawn over it at (1050, 655).
            coleccionSprites.DrawString(fuenteBoton, Cadenas.Texto(CTex.Atras), new Vector2(1049, 654), Color.Black);
            coleccionSprites.DrawString(fuenteBoton, Cadenas.Texto(CTex.Atras), new Vector2(1050, 655), Color.Red);
        }
    }
}
