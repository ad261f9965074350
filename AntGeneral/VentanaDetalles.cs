/*
 * Shows a detail panel for one unit type and army. Dibujar draws the panel, name, portrait, the
 * stat table from Unidad.Caracteristicas, attack and defense in dice notation, and a description
 * wrapped to 250 pixels. Actualizar returns 1 once a confirm key or button is pressed, so the
 * caller can close the panel. Nearly every text is drawn twice, first a copy offset by one pixel
 * and then the main color on top. In easy mode, army 1's attack and defense modifiers are shown
 * lowered, and all drawing, including the wrapping, is redone every frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    class VentanaDetalles
    {
        private Texture2D texFondo;
        private Texture2D texBotones;
        private Texture2D texFotos;
        private SpriteFont fuente;
        private SpriteFont fuenteDetalles;
        private SpriteFont fuenteBoton;

        UnidadTipo unidad;
        int ejercito;
        /// <summary>
        /// Ten-slot buffer rewritten by DividirFrases on each Dibujar; the draw loop stops at the
        /// first null slot.
        /// </summary>
        string[] descripcion;

        /// <summary>
        /// Only affects the modifiers shown for army 1.
        /// </summary>
        bool modoFacil;

        public VentanaDetalles(ContentManager contenedor, UnidadTipo tipo, int ejercit, bool modFacil)
        {
            // Textures come through the caller's ContentManager, so names it already loaded, such
            // as those Game1 preloads for a match, are served from its cache.
            texFondo = contenedor.Load<Texture2D>("Graficos/Paneles");
            texBotones = contenedor.Load<Texture2D>("Graficos/Botones");
            texFotos = contenedor.Load<Texture2D>("Graficos/Fotos");
            fuente = contenedor.Load<SpriteFont>("Fuentes/Normal18");
            fuenteDetalles = contenedor.Load<SpriteFont>("Fuentes/NormalS14");
            fuenteBoton = contenedor.Load<SpriteFont>("Fuentes/Normal18");

            unidad = tipo;
            // Slots stay null until the first Dibujar fills them.
            descripcion = new string[10];
            ejercito = ejercit;

            modoFacil = modFacil;
        }

        /// <summary>
        /// Polled once per frame by the caller: returns 1 with a confirmation sound when Enter,
        /// Space, A or Start is pressed, else 0; ControlEntrada.Pulsado decides what counts as
        /// pressed.
        /// </summary>
        public int Actualizar()
        {
            if (ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Buttons.A) || ControlEntrada.Pulsado(Buttons.Start))
            {
                ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Issues only Draw and DrawString calls, so the caller must have called Begin on the
        /// batch. Positions are absolute for the 1280×720 back buffer Game1 sets, with x=640 as its
        /// centre.
        /// </summary>
        public void Dibujar(SpriteBatch coleccionSprites)
        {
            // En 1 se dibuja el fondo del panel.
            coleccionSprites.Draw(texFondo, new Vector2( 640-Rectangulos.RectanguloBoton(Acciones.PanelDetalles).Width/2,80), Rectangulos.RectanguloBoton(Acciones.PanelDetalles), Color.White);
            // En 2 se dibuja el nombre de la unidad
            coleccionSprites.DrawString(fuente, Cadenas.NombreUnidad(unidad), new Vector2(640-fuente.MeasureString(Cadenas.NombreUnidad(unidad)).X/2-1, 110+1), Color.Gray);
            // The name is centred on x=640 by subtracting half its measured width; the gray copy
            // above it sits 1 pixel left and 1 pixel down.
            coleccionSprites.DrawString(fuente, Cadenas.NombreUnidad(unidad), new Vector2(640-fuente.MeasureString(Cadenas.NombreUnidad(unidad)).X/2, 110), new Color(230, 210, 150,255));
            // En 3 se dibuja la imagen de la Unidad
            coleccionSprites.Draw(texFotos, new Vector2(520, 160), Rectangulos.RectanguloBarraVida(unidad, ejercito), Color.White);
            // En 4 se dibujan las caracteristicas
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Vida), new Vector2(619, 161), Color.White);
            // Labels get a white copy at (-1,+1) with black on top, giving a light outline; values
            // follow in a column at x=725, and at x=640 for the second group.
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Vida), new Vector2(620, 160), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.PAccion), new Vector2(619, 178), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.PAccion), new Vector2(620, 177), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Resistencia), new Vector2(619, 193), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Resistencia), new Vector2(620, 192), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, ": "+Unidad.Caracteristicas(unidad).vidaMax, new Vector2(724,161), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": "+Unidad.Caracteristicas(unidad).vidaMax, new Vector2(725,160), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, ": "+Unidad.Caracteristicas(unidad).puntosAccionVelocidadMax, new Vector2(724,178), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": "+Unidad.Caracteristicas(unidad).puntosAccionVelocidadMax, new Vector2(725,177), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, ": "+Unidad.Caracteristicas(unidad).puntosAccionResistenciaMax, new Vector2(724,193), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": "+Unidad.Caracteristicas(unidad).puntosAccionResistenciaMax, new Vector2(725,192), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Vision), new Vector2(519, 231), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Vision), new Vector2(520, 230), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).rangoVision, new Vector2(639, 231), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).rangoVision, new Vector2(640, 230), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Ataques), new Vector2(519, 248), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Ataques), new Vector2(520, 247), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Movimientos), new Vector2(519, 265), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Movimientos), new Vector2(520, 264), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).numeroAtaquesPorTurno,new Vector2(639, 248), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).numeroAtaquesPorTurno, new Vector2(640, 247), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).numeroMovimientosPorTurno, new Vector2(639, 265), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).numeroMovimientosPorTurno, new Vector2(640, 264), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Ataque), new Vector2(519, 301), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Ataque), new Vector2(520, 300), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Defensa), new Vector2(519, 318), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, Cadenas.Texto(CTex.Defensa), new Vector2(520, 317), Color.Black);

            // The modifiers are copied into locals, so the easy-mode adjustment changes only what
            // is shown here.
            int modificadorAtaque = Unidad.Caracteristicas(unidad).ataque.modificador;
            int modificadorDefensa = Unidad.Caracteristicas(unidad).defensa.modificador;

            string negativoAtaque = " +";
            string negativoDefensa = " +";

            // Example: attack modifier 1 becomes -1, and the two-space prefix leaves the number's
            // own minus sign, so a 2D6 attack reads ': 2D6  -1'.
            if (modoFacil && ejercito == 1)
            {
                modificadorAtaque -= 2;
                modificadorDefensa -= 1;
                if (modificadorAtaque < 0)
                    negativoAtaque = "  ";
                if (modificadorDefensa < 0)
                    negativoDefensa = "  ";

            }

            // Dice notation is numeroDados, D, carasDados, then the signed modifier: 2 dice of 6
            // faces with modifier 1 read ': 2D6 +1'.
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).ataque.numeroDados + "D" + Unidad.Caracteristicas(unidad).ataque.carasDados + negativoAtaque + modificadorAtaque, new Vector2(619, 301), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).ataque.numeroDados + "D" + Unidad.Caracteristicas(unidad).ataque.carasDados + negativoAtaque + modificadorAtaque, new Vector2(620, 300), Color.Black);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).defensa.numeroDados + "D" + Unidad.Caracteristicas(unidad).defensa.carasDados + negativoDefensa + modificadorDefensa, new Vector2(619, 318), Color.White);
            coleccionSprites.DrawString(fuenteDetalles, ": " + Unidad.Caracteristicas(unidad).defensa.numeroDados + "D" + Unidad.Caracteristicas(unidad).defensa.carasDados + negativoDefensa + modificadorDefensa, new Vector2(620, 317), Color.Black);

            // Wrapped again on every draw, writing from slot 0 of the buffer.
            DividirFrases(Cadenas.DescripcionUnidad(unidad), descripcion, 250);

            // One line per filled slot, 17 pixels apart from y=360.
            for (int cont = 0; cont < descripcion.Length && descripcion[cont] != null; cont++)
            {
                coleccionSprites.DrawString(fuenteDetalles, descripcion[cont], new Vector2(519, 361 + 17 * cont), Color.White);
                coleccionSprites.DrawString(fuenteDetalles, descripcion[cont], new Vector2(520, 360 + 17 * cont), Color.Black);
            }
            // Confirm button, with its label's shadow 2 pixels left and down.
            coleccionSprites.Draw(texBotones, new Vector2(540, 475), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
            coleccionSprites.DrawString(fuenteBoton, Cadenas.Texto(CTex.Continuar), new Vector2(588, 482), Color.Black);
            coleccionSprites.DrawString(fuenteBoton, Cadenas.Texto(CTex.Continuar), new Vector2(590, 480), Color.Red);
        }

        /// <summary>
        /// Splits the text into paragraphs at '\n' and word-wraps each one to PixelesPorLinea using
        /// fuenteDetalles widths, writing lines into consecutive slots of lineas. contLineas
        /// carries on across paragraphs, so each paragraph follows the previous one's last line.
        /// </summary>
        private void DividirFrases(string frasesInicial, string[] lineas, int PixelesPorLinea){
            string texto = frasesInicial;
            int contTexto = 0;
            int contTexto2 = 0;

            int contLineas = 0, contFrases = 0;

            string[] preFrases = frasesInicial.Split('\n');
            int pixelesLinea = PixelesPorLinea;
            while(contFrases<preFrases.Length && preFrases[contFrases]!=null){
                texto = preFrases[contFrases];

                // Mientras la frase sea demasiado larga, buscar la primera palabra que se salga de la linea, cortar antes, poner como
                // primera linea lo que falta hasta llegar al posible final y luego seguir buscando palabras
                Vector2 tamvector2 = fuenteDetalles.MeasureString(texto);
                // Each pass cuts one line off the front of the paragraph until the rest fits.
                while (tamvector2.X > pixelesLinea)
                {
                    contTexto = 0;
                    while (contTexto+1 < texto.Length && texto[contTexto] != ' ' && fuenteDetalles.MeasureString(texto.Substring(0, contTexto+1)).X < pixelesLinea) contTexto++;
                    lineas[contLineas] = texto.Substring(0, contTexto);
                    // Extends the candidate word by word while it still fits; contTexto2 keeps the
                    // start of the last word tried.
                    while (fuenteDetalles.MeasureString(lineas[contLineas]).X < pixelesLinea)
                    {
                        contTexto++;
                        contTexto2 = contTexto;
                        while (contTexto+1 < texto.Length && texto[contTexto] != ' ') contTexto++;
                        lineas[contLineas] = texto.Substring(0, contTexto);
                    }
                    // Cuts before the word that overflowed. Example: for 'aa bb cc dd' where 'aa
                    // bb cc' is too wide, the line is 'aa bb ' with a trailing space, and texto
                    // continues as 'cc dd'.
                    lineas[contLineas] = texto.Substring(0, contTexto2);
                    texto = texto.Substring(contTexto2);
                    contLineas++;
                    tamvector2 = fuenteDetalles.MeasureString(texto);
                }

                // The remainder, now within the width, becomes the paragraph's last line.
                lineas[contLineas] = texto;
                contLineas++;
                contFrases++;
            }
        }
    }
}
