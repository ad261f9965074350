/*
 * Shows a scrollable text panel, with an optional title and buttons. Both constructors load
 * textures and fonts, then wrap the text into rows of at most 600 pixels. They record the last row
 * and open a window of up to 11 rows. Actualizar reads input, which moves the window or returns a
 * choice. Dibujar draws the panel, the visible rows, buttons whose labels depend on the title, and
 * scroll arrows.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace AntGeneral
{
	class VentanaInformacion
	{	
		private Texture2D texFondo;
		private Texture2D texBotones;

		private SpriteFont fuente;
		private SpriteFont fuenteBoton;
		private SpriteFont fuenteTitulo;

		/// <summary>
		/// Wrapped rows. Unused slots stay null, and a null ends the text.
		/// </summary>
		private string [] descripcion;
		private string titulo;
		
		/// <summary>
		/// fila_inicio and fila_intermedia are the first and last visible row indices, and
		/// fila_final is the index of the last non-null row.
		/// </summary>
		private int fila_inicio;
		private int fila_intermedia;
		private int fila_final;
		
		
		// *** CONSTRUCTORES ***
		public VentanaInformacion (ContentManager contenedor, string texto)
		{
			this.texFondo = contenedor.Load<Texture2D> ("Graficos/Paneles");
			this.texBotones = contenedor.Load<Texture2D> ("Graficos/Botones");
			
			this.fuente = contenedor.Load<SpriteFont>("Fuentes/Normal18");
			this.fuenteBoton = contenedor.Load<SpriteFont>("Fuentes/Normal18");
			
			// If the text wraps to more than 50 rows, DividirFrases writes past this array and
			// throws.
			this.descripcion = new string [50];
			
			// DividirFrases measures with this.fuente, so that font must be loaded before this
			// call.
			this.DividirFrases (texto, this.descripcion, 600);
			
			this.fila_inicio = 0;
			this.fila_final = 0;
			while (this.fila_final < 49 && this.descripcion [this.fila_final + 1] != null) {++this.fila_final;};
			// The window shows rows 0 to 10, 11 rows at most. For example, with fila_final 15 the
			// first view shows rows 0 to 10, and five scrolls down show rows 5 to 15.
			if (this.fila_final > 10)
				{
				this.fila_intermedia = 10;
			}
			else
				{
				this.fila_intermedia = this.fila_final;
			}
		}
		
		/// <summary>
		/// Same setup, but with a title and its font. A non-null title changes the button layout in
		/// Dibujar and removes the corner pieces.
		/// </summary>
		public VentanaInformacion (ContentManager contenedor, string titul, string texto)
		{
			this.texFondo = contenedor.Load<Texture2D> ("Graficos/Paneles");
			this.texBotones = contenedor.Load<Texture2D> ("Graficos/Botones");
			
			this.fuente = contenedor.Load<SpriteFont>("Fuentes/Normal18");
			this.fuenteBoton = contenedor.Load<SpriteFont>("Fuentes/Normal18");
			this.fuenteTitulo = contenedor.Load<SpriteFont>("Fuentes/Tipo30");
				
			this.descripcion = new string [50];
			
			this.DividirFrases (texto, this.descripcion, 600);
			
			this.titulo = titul;
			this.fila_inicio = 0;
			this.fila_final = 0;
			while (this.fila_final < 49 && this.descripcion [this.fila_final + 1] != null) {++this.fila_final;};
			if (this.fila_final > 10)
				{
				this.fila_intermedia = 10;
			}
			else
				{
				this.fila_intermedia = this.fila_final;
			}
		}
		
		// *** MÉTODOS ***
		
		public int Actualizar ()
		{
			// Aceptar
			if (ControlEntrada.Pulsado (Keys.Enter) || ControlEntrada.Pulsado (Keys.Space) || ControlEntrada.Pulsado (Buttons.A) || ControlEntrada.Pulsado (Buttons.Start)) {
				// Enter, Space, A or Start returns 1, and scrolling is then skipped for this call.
				ControlAudio.bancoSonido.PlayCue ("MenuSeleccionar");
				return 1;
			}
			
			// Aceptar Salir
			else if (ControlEntrada.Pulsado (Keys.Y) || ControlEntrada.Pulsado (Buttons.Y)) {
				// Y on the keyboard or gamepad returns 2, a separate choice from plain accept.
				ControlAudio.bancoSonido.PlayCue ("MenuSeleccionar");
                return 2;
			}
			
			// Subir
			else if ((ControlEntrada.PulsadoRepetido (Buttons.LeftThumbstickUp) || ControlEntrada.PulsadoRepetido (Keys.Up) || ControlEntrada.PulsadoRepetido (Buttons.DPadUp)) && this.fila_inicio > 0) {
				// Both ends move together, so the window keeps its size. This only happens while
				// rows are hidden above.
				--this.fila_inicio;
				--this.fila_intermedia;
			}
			
			// Bajar
			if ((ControlEntrada.PulsadoRepetido (Buttons.LeftThumbstickDown) || ControlEntrada.PulsadoRepetido (Keys.Down) || ControlEntrada.PulsadoRepetido (Buttons.DPadDown)) && this.fila_intermedia < this.fila_final) {
				// This is a separate if, so up and down can both apply in the same call and cancel
				// out. Down stops once fila_final is visible.
				++this.fila_inicio;
				++this.fila_intermedia;
			}
			
			// 0 means neither accept choice was pressed.
			return 0;
		}
		
		/// <summary>
		/// Draws in order: the panel centred on x 640, the title, the visible rows, the buttons,
		/// the scroll arrows, then the corner pieces. It needs a SpriteBatch that is already
		/// between Begin and End.
		/// </summary>
		public void Dibujar (SpriteBatch coleccionSprites)
		{
			coleccionSprites.Draw (this.texFondo, new Vector2 (640 - Rectangulos.RectanguloBoton (Acciones.Panel).Width / 2, 20), Rectangulos.RectanguloBoton (Acciones.Panel), Color.White);
			
			if (this.titulo != null) {
				// Each string is drawn twice, first offset by (-2, +2) in a darker colour, which
				// gives a shadow under the main text.
				coleccionSprites.DrawString (this.fuenteTitulo, this.titulo, new Vector2(638 - this.fuenteTitulo.MeasureString (this.titulo).X / 2, 92), Color.Coral);
				coleccionSprites.DrawString (this.fuenteTitulo, this.titulo, new Vector2(640 - this.fuenteTitulo.MeasureString (this.titulo).X / 2, 90), Color.BlanchedAlmond);
			}
			
			// Row y is 90 plus 30 times its place in the window. For example, row 7 with
			// fila_inicio 5 is drawn at y 150. The loop also stops at the first null row.
			for (int buc = this.fila_inicio; buc <= this.fila_intermedia && this.descripcion [buc] != null; ++buc) {
				coleccionSprites.DrawString (this.fuente, this.descripcion [buc], new Vector2(338, 92 + 30 * (buc - this.fila_inicio)), Color.Black);
				coleccionSprites.DrawString (this.fuente, this.descripcion [buc], new Vector2(340, 90 + 30 * (buc - this.fila_inicio)), Color.BlanchedAlmond);
			}
			
			// Without a title there is one Continuar button at x 540. With a title there are two
			// buttons, at x 320 and 650, and their labels are chosen by comparing the title with
			// the Victoria and Derrota texts.
			if (this.titulo == null) {
				coleccionSprites.Draw (this.texBotones, new Vector2(540, 485), Rectangulos.RectanguloBoton (Acciones.BotonAceptar), Color.White);
				
				coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.Continuar), new Vector2(588, 492), Color.Black);
				coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.Continuar), new Vector2(590, 490), Color.Red);
			}
			else {
				coleccionSprites.Draw (this.texBotones, new Vector2(320, 485), Rectangulos.RectanguloBoton (Acciones.BotonAceptar), Color.White);
				
				if (this.titulo == Cadenas.Texto (CTex.Victoria))
					{
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.Continuar), new Vector2(368, 492), Color.Black);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.Continuar), new Vector2(370, 490), Color.Red);
					coleccionSprites.Draw (this.texBotones, new Vector2(650, 485), Rectangulos.RectanguloBoton (Acciones.BotonCancelar), Color.White);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.ReiniciarNivel), new Vector2(698, 492), Color.Black);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.ReiniciarNivel), new Vector2(700, 490), Color.Red);
				}
				else if (this.titulo == Cadenas.Texto (CTex.Derrota)){
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.SalirPartida), new Vector2(368, 492), Color.Black);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.SalirPartida), new Vector2(370, 490), Color.Red);
					coleccionSprites.Draw (this.texBotones, new Vector2(650, 485), Rectangulos.RectanguloBoton (Acciones.BotonCancelar), Color.White);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.ReiniciarNivel), new Vector2(698, 492), Color.Black);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.ReiniciarNivel), new Vector2(700, 490), Color.Red);
				}
				else{
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.DesbloquearJuego), new Vector2(368, 492), Color.Black);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.DesbloquearJuego), new Vector2(370, 490), Color.Red);
					coleccionSprites.Draw (this.texBotones, new Vector2(650, 485), Rectangulos.RectanguloBoton (Acciones.BotonCancelar), Color.White);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.SalirPartida), new Vector2(698, 492), Color.Black);
					coleccionSprites.DrawString (this.fuenteBoton, Cadenas.Texto (CTex.SalirPartida), new Vector2(700, 490), Color.Red);
				}
			}
			
			// The flags show the side arrows and the BotonLS prompt only when scrolling is
			// possible in some direction.
			bool flechaArriba = false;
			bool flechaAbajo = false;
			
			if (this.fila_inicio > 0) {
				coleccionSprites.Draw (this.texBotones, new Vector2(640 - Rectangulos.RectanguloBoton (Acciones.FlechaPanel).Width / 2, 60), Rectangulos.RectanguloBoton (Acciones.FlechaPanel), Color.White);
				flechaArriba = true;
			}
			if (this.fila_intermedia < this.fila_final) {
				// The bottom arrow is the top arrow's sprite drawn flipped vertically.
				coleccionSprites.Draw (this.texBotones, new Vector2(640 - Rectangulos.RectanguloBoton (Acciones.FlechaPanel).Width / 2, 440), Rectangulos.RectanguloBoton (Acciones.FlechaPanel), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipVertically, 1);
				flechaAbajo = true;
			}
			if (flechaArriba)
				coleccionSprites.Draw (this.texBotones, new Vector2(941, 206), Rectangulos.RectanguloBoton (Acciones.FlechaArriba), Color.White);
			if (flechaAbajo)
				coleccionSprites.Draw (this.texBotones, new Vector2(941, 321), Rectangulos.RectanguloBoton (Acciones.FlechaAbajo), Color.White);
			if (flechaArriba || flechaAbajo)
				coleccionSprites.Draw (this.texBotones, new Vector2(940, 270), Rectangulos.RectanguloBoton (Acciones.BotonLS), Color.White);
			
			// The corner pieces are drawn only in the untitled window.
			if (this.titulo == null) {
				coleccionSprites.Draw (this.texFondo, new Vector2(645 + Rectangulos.RectanguloBoton (Acciones.Panel).Width / 2, 70), Rectangulos.RectanguloBoton (Acciones.PanelEsquina1), Color.White);
				coleccionSprites.Draw (this.texFondo, new Vector2(663 + Rectangulos.RectanguloBoton (Acciones.Panel).Width / 2, 85), Rectangulos.RectanguloBoton (Acciones.PanelEsquina2), Color.White);
			}
		}
		
		/// <summary>
		/// Splits the text on '\n' into paragraphs and wraps each one by measuring with fuente.
		/// Rows are written one after another into lineas from index 0. Each paragraph starts a new
		/// row, and an empty paragraph gives an empty string rather than null.
		/// </summary>
		private void DividirFrases (string frasesInicial, string[] lineas, int PixelesPorLinea)
		{
			string actual = frasesInicial;
			int i = 0;
			int anterior = 0;
			int filas = 0;
			int parrafo = 0;
			
			string [] parrafos = frasesInicial.Split ('\n');	// Párrafos
			
			while (parrafo < parrafos.Length && parrafos [parrafo] != null) {
				actual = parrafos [parrafo];
				Vector2 medida = this.fuente.MeasureString (actual);
				// Dividir en frases
				while (medida.X > PixelesPorLinea) {
					i = 0;
					// The first scan stops at the first space, or where the prefix stops fitting.
					while (i + 1 < actual.Length && actual [i] != ' ' && this.fuente.MeasureString (actual.Substring (0, i + 1)).X < PixelesPorLinea) {
						++i;
					};
					lineas [filas] = actual.Substring (0, i);
					// Grows the row one word at a time. anterior keeps the index just past the
					// space before the last word added.
					while (this.fuente.MeasureString (lineas [filas]).X < PixelesPorLinea) {
						++i;
						anterior = i;
						while (i + 1 < actual.Length && actual [i] != ' ') {
							++i;
						};
						lineas [filas] = actual.Substring (0, i);
					}
					// Cuts back to anterior, so the word that overflowed starts the next row. For
					// example, if "aa bb" fits but "aa bb c" does not, the row is "aa bb " and the
					// rest is "cc".
					lineas [filas] = actual.Substring (0, anterior);
					actual = actual.Substring (anterior);
					++filas;
					medida = this.fuente.MeasureString (actual);
				}
				// What is left fits, so it becomes the paragraph's last row. filas carries on from
				// row to row across paragraphs.
				lineas [filas] = actual;
				++filas;
				++parrafo;
			}
		}
	}
}
