/*
 * Shows a modal warning: a centred panel with a message wrapped into at most two lines, plus one
 * or two buttons. The constructor loads the panel and button textures and the fonts, then wraps
 * the text; that order is needed because wrapping measures with fuente. Each frame the owner reads
 * the answer from Actualizar (1 accept, 2 back, 0 none) and calls Dibujar, which draws into a
 * SpriteBatch the caller has already begun.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AntGeneral
{
    class VentanaAdvertencia
    {
        Texture2D texPaneles;
        Texture2D texBotones;
        SpriteFont fuente;
        SpriteFont fuenteBotones;
        string textoBotonA;
        string textoBotonB;
        /// <summary>
        /// Two rows filled by DividirFrases; the second stays null when the text fits on one line.
        /// </summary>
        string[] mensaje;
        /// <summary>
        /// An empty textoA or textoB hides that button in Dibujar and disables its keys in
        /// Actualizar.
        /// </summary>
        public VentanaAdvertencia(ContentManager contenedor, string texto, string textoA, string textoB)
        {
            texPaneles = contenedor.Load<Texture2D>("Graficos/Paneles");
            texBotones = contenedor.Load<Texture2D>("Graficos/Botones");
            fuente = contenedor.Load<SpriteFont>("Fuentes/NormalS14");
            fuenteBotones = contenedor.Load<SpriteFont>("Fuentes/Normal18");
            mensaje = new string[2];
            // 525 es los píxeles a lo ancho que como máximo puede ocupar cada línea
            DividirFrases(texto, mensaje, 525);
            textoBotonA = textoA;
            textoBotonB = textoB;
        }
        /// <summary>
        /// Accept (Space or gamepad A) is checked first, so when both answers are pressed in the
        /// same frame, 1 wins.
        /// </summary>
        public int Actualizar()
        {
            if ((textoBotonA != "") && ((ControlEntrada.Pulsado(Keys.Space)) ||
                (ControlEntrada.Pulsado(Buttons.A))))
            {
                return (1);
            }
            else
            {
                if ((textoBotonB != "") && ((ControlEntrada.Pulsado(Keys.B)) ||
                    (ControlEntrada.Pulsado(Buttons.B))))
                {
                    return (2);
                }
                else
                {
                    return (0);
                }
            }
        }
        public void Dibujar(SpriteBatch coleccionSprite)
        {
            // The origin is set to half the panel's size, so the panel is centred on (640, 360);
            // it is drawn at layer depth 1.
            coleccionSprite.Draw(texPaneles, new Vector2(640, 360), Rectangulos.RectanguloBoton(Acciones.PanelAdvertencia),
                Color.White, 0, new Vector2(
                    (Rectangulos.RectanguloBoton(Acciones.PanelAdvertencia).Width / 2), 
                    (Rectangulos.RectanguloBoton(Acciones.PanelAdvertencia).Height / 2)), 
                    1, SpriteEffects.None, 1);
            // Each line is centred on x 640 by subtracting half its measured width, with rows at y
            // 300 and 330.
            coleccionSprite.DrawString(fuente, mensaje[0], new Vector2(640 - 
                (fuente.MeasureString(mensaje[0]).X / 2), 300), Color.Black);
            if (mensaje[1] != null)
                coleccionSprite.DrawString(fuente, mensaje[1], new Vector2(640 - 
                    (fuente.MeasureString(mensaje[1]).X / 2), 330), Color.Black);
            // With both buttons, the accept panel ends at x 625 and the back panel starts at 655,
            // leaving a 30-pixel gap around the centre at 640. Icons sit 20 px and labels 70 px
            // into each panel.
            if ((textoBotonA != "") && (textoBotonB != ""))
            {
                coleccionSprite.Draw(texPaneles, new Vector2(625 - 
                    Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width, 380), Rectangulos.RectanguloBoton(Acciones.PanelBoton), Color.White);
                coleccionSprite.Draw(texBotones, new Vector2(625 - 
                    Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width + 20, 398), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
                coleccionSprite.DrawString(fuenteBotones, textoBotonA, new Vector2(625 - 
                    Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width + 70, 402), Color.Black);
                coleccionSprite.Draw(texPaneles, new Vector2(655, 380), Rectangulos.RectanguloBoton(Acciones.PanelBoton), Color.White);
                coleccionSprite.Draw(texBotones, new Vector2(675, 398), Rectangulos.RectanguloBoton(Acciones.BotonVolver), Color.White);
                coleccionSprite.DrawString(fuenteBotones, textoBotonB, new Vector2(725, 402), Color.Black);
            }
            else
            {
                // A single button is centred on 640. If textoA is empty the back button is drawn,
                // even when textoB is empty too.
                if (textoBotonA != "")
                {
                    coleccionSprite.Draw(texPaneles, new Vector2(640 - 
                        Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width / 2, 380), Rectangulos.RectanguloBoton(Acciones.PanelBoton), Color.White);
                    coleccionSprite.Draw(texBotones, new Vector2(640 - 
                        Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width / 2 + 20, 398), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
                    coleccionSprite.DrawString(fuenteBotones, textoBotonA, new Vector2(640 - 
                        Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width / 2 + 70, 402), Color.Black);
                }
                else
                {
                    coleccionSprite.Draw(texPaneles, new Vector2(640 - 
                        Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width / 2, 380), Rectangulos.RectanguloBoton(Acciones.PanelBoton), Color.White);
                    coleccionSprite.Draw(texBotones, new Vector2(640 - 
                        Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width / 2 + 20, 398), Rectangulos.RectanguloBoton(Acciones.BotonVolver), Color.White);
                    coleccionSprite.DrawString(fuenteBotones, textoBotonB, new Vector2(640 - 
                        Rectangulos.RectanguloBoton(Acciones.PanelBoton).Width / 2 + 70, 402), Color.Black);
                }
            }
        }
        /// <summary>
        /// Splits the text on '\n' into paragraphs and wraps each one that measures wider than
        /// PixelesPorLinea, writing rows into lineas in order. A break is found by growing the line
        /// word by word until it measures at least the limit, then cutting at ultimo, the start of
        /// the last word added. The trailing space stays on the line. Example with "aaa bbb ccc"
        /// where only "aaa bbb" fits: the row becomes "aaa bbb " and "ccc" carries on to the next
        /// row.
        /// </summary>
        private void DividirFrases(string frasesInicial, string[] lineas, int PixelesPorLinea)
        {
            string frase = frasesInicial;
            int i;
            int ultimo;
            int fila;
            int parrafo;
            parrafo = 0;
            i = 0;
            ultimo = 0;
            fila = 0;
            string[] parrafos = frasesInicial.Split('\n');
            while ((parrafo < parrafos.Length) && (parrafos[parrafo] != null))
            {
                frase = parrafos[parrafo];
                Vector2 Tamano = fuente.MeasureString(frase);
                while (Tamano.X > PixelesPorLinea)
                {
                    i = 0;
                    // Finds the end of the first word, stopping early if its first letters already
                    // reach the width.
                    while ((i + 1 < frase.Length) && (frase[i] != ' ') &&
                        (fuente.MeasureString(frase.Substring(0, i + 1)).X < PixelesPorLinea))
                        i += 1;
                    lineas[fila] = frase.Substring(0, i);
                    // Each pass skips the space, records the next word's start in ultimo and
                    // extends the row to the next space.
                    while (fuente.MeasureString(lineas[fila]).X < PixelesPorLinea)
                    {
                        i += 1;
                        ultimo = i;
                        while ((i + 1 < frase.Length) && (frase[i] != ' '))
                            i += 1;
                        lineas[fila] = frase.Substring(0, i);
                    }
                    // Cuts the row before the word that made it too wide; the rest of the
                    // paragraph starts the next row.
                    lineas[fila] = frase.Substring(0, ultimo);
                    frase = frase.Substring(ultimo);
                    fila += 1;
                    Tamano = fuente.MeasureString(frase);
                }
                // Whatever is left after wrapping, or a paragraph that was never too wide, fills
                // the next row.
                lineas[fila] = frase;
                fila += 1;
                parrafo += 1;
            }
        }
    }
}
