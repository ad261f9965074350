/*
 * Shows the end-of-game victory screen. The constructor loads a background and three fonts once.
 * Dibujar draws horizontally centred headings and credit lines over the background each frame, and
 * Actualizar reports whether the player confirmed leaving the screen. Dibujar must run between the
 * caller's SpriteBatch Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AntGeneral {
    class PantallaFinal {
        private Texture2D texFondo;
        /// <summary>
        /// The large font is used only for the title; fuenteTexto sets the medium lines and
        /// fuenteTexto2 the small credit lines.
        /// </summary>
        private SpriteFont fuente;
        private SpriteFont fuenteTexto;
        private SpriteFont fuenteTexto2;

        /// <summary>
        /// All assets are loaded here through the given ContentManager, so a missing asset path
        /// fails at construction rather than during drawing.
        /// </summary>
        public PantallaFinal(ContentManager contenedor) {
            texFondo = contenedor.Load<Texture2D>("Graficos/PantallaFinal");
            fuente = contenedor.Load<SpriteFont>("Fuentes/Tipo50");
            fuenteTexto = contenedor.Load<SpriteFont>("Fuentes/Normal18");
            fuenteTexto2 = contenedor.Load<SpriteFont>("Fuentes/Normal14");
        }

        /// <summary>
        /// Returns 1 when Enter, Space, gamepad A or gamepad Start is reported pressed, and 0
        /// otherwise; the caller acts on the result.
        /// </summary>
        public int Actualizar() {
            if (ControlEntrada.Pulsado(Microsoft.Xna.Framework.Input.Keys.Enter) 
                || ControlEntrada.Pulsado(Microsoft.Xna.Framework.Input.Keys.Space) 
                || ControlEntrada.Pulsado(Microsoft.Xna.Framework.Input.Buttons.A) 
                || ControlEntrada.Pulsado(Microsoft.Xna.Framework.Input.Buttons.Start)) {
                // The selection cue is played on the same frame that the confirm is returned.
                ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                return 1;
            }
            return 0;
        }

        public void Dibujar(SpriteBatch coleccionSprites) {
            // The background is drawn first at the origin so every later string is layered on top
            // of it.
            coleccionSprites.Draw(texFondo, Vector2.Zero, Color.White);

            // Each x is a centre line minus half the measured width; for example, a 400-pixel-wide
            // title gives 640 - 200 = 440. Most lines are drawn twice, a dark copy first and then
            // a lighter copy offset by a pixel or two, which forms a drop shadow. The dark copy
            // must come first to stay behind the light one.
            coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Victoria), 
                new Vector2(638 - fuente.MeasureString(Cadenas.Texto(CTex.Victoria)).X / 2, 58), Color.Black);
            coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Victoria), 
                new Vector2(640 - fuente.MeasureString(Cadenas.Texto(CTex.Victoria)).X / 2, 60), Color.White);
            // This subtitle is drawn once, with no shadow.
            coleccionSprites.DrawString(fuenteTexto, Cadenas.Texto(CTex.victoriaFinal1), 
                new Vector2(640 - fuenteTexto.MeasureString(Cadenas.Texto(CTex.victoriaFinal1)).X / 2, 160), Color.White);
            // From here on, the shadow sits at x 640 and the front copy two pixels up and left.
            coleccionSprites.DrawString(fuenteTexto, Cadenas.Texto(CTex.CreadoPor), 
                new Vector2(640 - fuenteTexto.MeasureString(Cadenas.Texto(CTex.CreadoPor)).X / 2, 390), Color.Black);
            coleccionSprites.DrawString(fuenteTexto, Cadenas.Texto(CTex.CreadoPor), 
                new Vector2(638 - fuenteTexto.MeasureString(Cadenas.Texto(CTex.CreadoPor)).X / 2, 388), Color.Gray);
            coleccionSprites.DrawString(fuenteTexto, "MARTA RUIZ", 
                new Vector2(640 - fuenteTexto.MeasureString("MARTA RUIZ").X / 2, 440), Color.Black);
            coleccionSprites.DrawString(fuenteTexto, "MARTA RUIZ", 
                new Vector2(638 - fuenteTexto.MeasureString("MARTA RUIZ").X / 2, 438), Color.White);
            // The small-font rows use a one-pixel horizontal and two-pixel vertical offset, and
            // are spaced 30 pixels apart from 500 to 620.
            coleccionSprites.DrawString(fuenteTexto2, Cadenas.Texto(CTex.CreadoAyuda), 
                new Vector2(640 - fuenteTexto2.MeasureString(Cadenas.Texto(CTex.CreadoAyuda)).X / 2, 500), Color.Black);
            coleccionSprites.DrawString(fuenteTexto2, Cadenas.Texto(CTex.CreadoAyuda), 
                new Vector2(639 - fuenteTexto2.MeasureString(Cadenas.Texto(CTex.CreadoAyuda)).X / 2, 498), Color.Gray);
            coleccionSprites.DrawString(fuenteTexto2, "J. LUIS NAVARRO", 
                new Vector2(640 - fuenteTexto2.MeasureString("J. LUIS NAVARRO").X / 2, 530), Color.Black);
            coleccionSprites.DrawString(fuenteTexto2, "J. LUIS NAVARRO", 
                new Vector2(639 - fuenteTexto2.MeasureString("J. LUIS NAVARRO").X / 2, 528), Color.White);
            coleccionSprites.DrawString(fuenteTexto2, "JORGE MORENO", 
                new Vector2(640 - fuenteTexto2.MeasureString("JORGE MORENO").X / 2, 560), Color.Black);
            coleccionSprites.DrawString(fuenteTexto2, "JORGE MORENO", 
                new Vector2(639 - fuenteTexto2.MeasureString("JORGE MORENO").X / 2, 558), Color.White);
            coleccionSprites.DrawString(fuenteTexto2, "ELENA SOTO", 
                new Vector2(640 - fuenteTexto2.MeasureString("ELENA SOTO").X / 2, 590), Color.Black);
            coleccionSprites.DrawString(fuenteTexto2, "ELENA SOTO", 
                new Vector2(639 - fuenteTexto2.MeasureString("ELENA SOTO").X / 2, 588), Color.White);
            coleccionSprites.DrawString(fuenteTexto2, "NuBe GrIs", 
                new Vector2(640 - fuenteTexto2.MeasureString("NuBe GrIs").X / 2, 620), Color.Black);
            coleccionSprites.DrawString(fuenteTexto2, "NuBe GrIs", 
                new Vector2(639 - fuenteTexto2.MeasureString("NuBe GrIs").X / 2, 618), Color.White);
        }
    }
}
