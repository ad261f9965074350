using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AntGeneral {
    class PantallaFinal {
        private Texture2D texFondo;
        private SpriteFont fuente;
        private SpriteFont fuenteTexto;
        private SpriteFont fuenteTexto2;

        public PantallaFinal(ContentManager contenedor) {
            texFondo = contenedor.Load<Texture2D>("Graficos/PantallaFinal");
            fuente = contenedor.Load<SpriteFont>("Fuentes/Tipo50");
            fuenteTexto = contenedor.Load<SpriteFont>("Fuentes/Normal18");
            fuenteTexto2 = contenedor.Load<SpriteFont>("Fuentes/Normal14");
        }

        public int Actualizar() {
            if (Entrada.Pulsado(Microsoft.Xna.Framework.Input.Keys.Enter) 
                || Entrada.Pulsado(Microsoft.Xna.Framework.Input.Keys.Space) 
                || Entrada.Pulsado(Microsoft.Xna.Framework.Input.Buttons.A) 
                || Entrada.Pulsado(Microsoft.Xna.Framework.Input.Buttons.Start)) {
                Sonido.BancoSonidos.PlayCue("MenuSeleccionar");
                return 1;
            }
            return 0;
        }

        public void Dibujar(SpriteBatch coleccionSprites) {
            coleccionSprites.Draw(texFondo, Vector2.Zero, Color.White);

            coleccionSprites.DrawString(fuente, Textos.Obtener(CTex.Victoria), 
                new Vector2(638 - fuente.MeasureString(Textos.Obtener(CTex.Victoria)).X / 2, 58), Color.Black);
            coleccionSprites.DrawString(fuente, Textos.Obtener(CTex.Victoria), 
                new Vector2(640 - fuente.MeasureString(Textos.Obtener(CTex.Victoria)).X / 2, 60), Color.White);
            coleccionSprites.DrawString(fuenteTexto, Textos.Obtener(CTex.victoriaFinal1), 
                new Vector2(640 - fuenteTexto.MeasureString(Textos.Obtener(CTex.victoriaFinal1)).X / 2, 160), Color.White);
            coleccionSprites.DrawString(fuenteTexto, Textos.Obtener(CTex.CreadoPor), 
                new Vector2(640 - fuenteTexto.MeasureString(Textos.Obtener(CTex.CreadoPor)).X / 2, 390), Color.Black);
            coleccionSprites.DrawString(fuenteTexto, Textos.Obtener(CTex.CreadoPor), 
                new Vector2(638 - fuenteTexto.MeasureString(Textos.Obtener(CTex.CreadoPor)).X / 2, 388), Color.Gray);
            coleccionSprites.DrawString(fuenteTexto, "MARTA RUIZ", 
                new Vector2(640 - fuenteTexto.MeasureString("MARTA RUIZ").X / 2, 440), Color.Black);
            coleccionSprites.DrawString(fuenteTexto, "MARTA RUIZ", 
                new Vector2(638 - fuenteTexto.MeasureString("MARTA RUIZ").X / 2, 438), Color.White);
            coleccionSprites.DrawString(fuenteTexto2, Textos.Obtener(CTex.CreadoAyuda), 
                new Vector2(640 - fuenteTexto2.MeasureString(Textos.Obtener(CTex.CreadoAyuda)).X / 2, 500), Color.Black);
            coleccionSprites.DrawString(fuenteTexto2, Textos.Obtener(CTex.CreadoAyuda), 
                new Vector2(639 - fuenteTexto2.MeasureString(Textos.Obtener(CTex.CreadoAyuda)).X / 2, 498), Color.Gray);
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
