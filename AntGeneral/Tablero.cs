/*
 * Holds a hex-style board of Casilla tiles in offset columns, where odd columns sit half a tile
 * lower, together with fixed slot tables for each army's units, one structure table shared by all
 * armies, and per-army resources. Vecino is where a direction becomes a neighbouring tile, and it
 * hands back the same tile at the edges. Distances, movement marking, path search, fog reveal and
 * cursor picking are all built on it. Per-army fog lives in each tile's neblina flags and movement
 * highlights in its movimiento field, and the methods here reset and refill both. CargarContenido
 * must run before Dibujar or any cursor picking, and army 0 is the side whose view, status bars
 * and statistics drive drawing and scoring.
 */
namespace AntGeneral
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;

	/// <summary>
	/// Besides the board data, the class carries the interface state shared by input and drawing:
	/// the selected tile, unit and structure, the highlighted unit, the camera, the cursor and the
	/// running action animation.
	/// </summary>
	internal class Tablero
	{
		/// <summary>
		/// Slots per army in unidades; AnadirUnidad fails once all are filled. The unit cycling
		/// methods use the literal 99 as the last slot, which matches this value.
		/// </summary>
		public const int MaxUnidades = 100;
		/// <summary>
		/// Size of the single structure table that every army shares.
		/// </summary>
		public const int MaxEstructuras = 100;
		/// <summary>
		/// Board size in columns (ancho) and rows (alto); every per-tile array here is indexed [x,
		/// y], column first.
		/// </summary>
		public int ancho;
		public int alto;
		/// <summary>
		/// Each tile holds its terrain code, its ground and air occupants, its structure, a
		/// movimiento highlight value and neblina flags indexed by army.
		/// </summary>
		public Casilla[,] casillas;
		private Terreno terreno;
		public int numeroEjercitos;
		public CondicionVictoriaDerrota condiciones;
		/// <summary>
		/// One row per army and one column per slot; null marks a free slot. Each stored unit keeps
		/// its slot number in unidad.indice, so removal needs no search.
		/// </summary>
		public Unidad[,] unidades;
		/// <summary>
		/// Structures of every army share this table; a structure's slot is kept in
		/// estructura.indice.
		/// </summary>
		public Estructura[] estructuras;
		/// <summary>
		/// Resource count per army; the resource victory condition compares recursos[0].
		/// </summary>
		public int[] recursos;
		/// <summary>
		/// Tile under the cursor or keyboard selection. MoverCursor snaps the cursor back to it
		/// when something else has changed it.
		/// </summary>
		public Point casillaSeleccionada;
		public Unidad unidadSeleccionada;
		public Estructura estructuraSeleccionada;
		/// <summary>
		/// When set, this unit is drawn with a red mask ahead of anything else standing on its
		/// tile.
		/// </summary>
		public Unidad unidadDestacada;
		/// <summary>
		/// Pixel step between columns and between rows. Odd columns are drawn altoCasilla / 2 = 35
		/// pixels lower, and the integer divisions anchoCasilla / 3 = 20 and anchoCasilla * 4 / 3 =
		/// 80 recur in the camera and cursor limits.
		/// </summary>
		public int anchoCasilla = 60;
		public int altoCasilla = 70;
		/// <summary>
		/// Screen size in pixels, used by every camera and cursor clamp and by the visible-zone
		/// tests.
		/// </summary>
		public int altoPantalla = 569;
		public int anchoPantalla = 1280;
		/// <summary>
		/// Cursor position in board pixels, camera included. It starts off the board at (-100,
		/// -100) and is drawn at posicionCursor - camara.
		/// </summary>
		public Vector2 posicionCursor = new Vector2(-100f, -100f);
		/// <summary>
		/// Board-pixel offset of the top-left screen corner; PosicionEnPantalla subtracts it after
		/// truncating it to whole pixels.
		/// </summary>
		public Vector2 camara;
		public Estadisticas estadisticas;
		/// <summary>
		/// Floating icons and texts. Actualizar drops an entry once that entry's own Actualizar
		/// returns false, and Dibujar draws the remaining ones last, above everything else.
		/// </summary>
		public List<IconosYTextos> iconosYTextos = new List<IconosYTextos>();
		public Cronometro cronometro;
		/// <summary>
		/// -1 hides the extra icon; any other value is used directly as the 81-pixel-wide frame
		/// column drawn at posicionIconoExtra.
		/// </summary>
		public int fotogramaIconoExtra = -1;
		private Texture2D texturaUnidades;
		private Texture2D texturaHexagonos;
		private Texture2D texturaIconosAccion;
		private Texture2D texturaBotones;
		private SpriteFont fuente;
		/// <summary>
		/// -1 means no action animation. Otherwise Actualizar moves the value between 0 and 19, and
		/// Dibujar shows frame fotogramaAccion / 5, which gives four sprite cells.
		/// </summary>
		public int fotogramaAccion;
		private Point posicionAccion;
		/// <summary>
		/// True while fotogramaAccion counts up, false while it counts back down.
		/// </summary>
		private bool animacionAvanzando;
		/// <summary>
		/// Values 0, 1 and 2 pick the attack, gather and heal icon and label in Dibujar; any other
		/// value uses the other-action icon. Only 3 makes the animation wrap from 19 back to 0
		/// instead of reversing.
		/// </summary>
		private int tipoAccion;
		public Point posicionIconoExtra;
		/// <summary>
		/// Copy of the MascaraHexagono sprite pixels, filled by CargarContenido. CasillaBajoCursor
		/// treats a fully transparent pixel as lying outside the hexagon.
		/// </summary>
		private Color[] mascaraHexagono;
		/// <summary>
		/// When true, EsVisible answers for army 0 with army 1's fog, and for any other army with
		/// army 0's fog.
		/// </summary>
		public bool vistaInvertida = false;
		public bool modoFacil = true;
		public bool sinUnidadPropia = false; //Mientras BuscadorCamino calcula sin la unidad en su casilla, las unidades no bloquean
		
		/// <summary>
		/// Builds the board from a row-major terrain list, so tile (x, y) takes terrenos[x + y *
		/// anchoMapa]. With anchoMapa 10, tile (3, 2) reads entry 23, and the list needs at least
		/// anchoMapa * altoMapa entries. All unit and structure slots start empty, and the
		/// selection starts on tile (5, 5).
		/// </summary>
		public Tablero(int anchoMapa, int altoMapa, int[] terrenos, int ejercitos)
		{
			this.terreno = new Terreno();
			this.ancho = anchoMapa;
			this.alto = altoMapa;
			this.numeroEjercitos = ejercitos;
			this.casillas = new Casilla[anchoMapa, altoMapa];
			for (int x = 0; x < anchoMapa; x++)
			{
				int y = 0;
				while (y < altoMapa)
				{
					this.casillas[x, y] = new Casilla(terrenos[x + y * this.ancho], this.numeroEjercitos);
					y++;
				}
			}
			this.unidades = new Unidad[this.numeroEjercitos, MaxUnidades];
			this.estructuras = new Estructura[MaxEstructuras];
			this.recursos = new int[ejercitos];
			this.unidadSeleccionada = null;
			this.estructuraSeleccionada = null;
			this.camara = new Vector2(0f, 0f);
			this.casillaSeleccionada = new Point(5, 5);
			this.fotogramaAccion = -1;
			this.animacionAvanzando = true;
			this.unidadDestacada = null;
			// The buffer is only sized here; CargarContenido copies the pixels in and must run
			// before the cursor is used.
			this.mascaraHexagono = new Color[Rectangulos.RectanguloBoton(Acciones.MascaraHexagono).Width * Rectangulos.RectanguloBoton(Acciones.MascaraHexagono).Height];
		}
		
		/// <summary>
		/// Same setup as the other constructor, but each tile gets a random terrain code from 0 to
		/// 5 instead of a supplied list.
		/// </summary>
		public Tablero(int anchoMapa, int altoMapa, int ejercitos)
		{
			this.terreno = new Terreno();
			this.ancho = anchoMapa;
			this.alto = altoMapa;
			this.numeroEjercitos = ejercitos;
			this.casillas = new Casilla[anchoMapa, altoMapa];
			Random aleatorio = new Random();
			for (int x = 0; x < anchoMapa; x++)
			{
				for (int y = 0; y < altoMapa; y++)
				{
					this.casillas[x, y] = new Casilla(0, this.numeroEjercitos);
					this.casillas[x, y].terreno = aleatorio.Next(6);
				}
			}
			this.unidades = new Unidad[this.numeroEjercitos, MaxUnidades];
			this.estructuras = new Estructura[MaxEstructuras];
			this.recursos = new int[ejercitos];
			this.unidadSeleccionada = null;
			this.estructuraSeleccionada = null;
			this.camara = new Vector2(0f, 0f);
			this.casillaSeleccionada = new Point(5, 5);
			this.fotogramaAccion = -1;
			this.animacionAvanzando = true;
			this.unidadDestacada = null;
			this.mascaraHexagono = new Color[Rectangulos.RectanguloBoton(Acciones.MascaraHexagono).Width * Rectangulos.RectanguloBoton(Acciones.MascaraHexagono).Height];
		}
		
		public TipoTerreno VerTipoTerreno(Point posicion)
		{
			return this.VerTipoTerreno(posicion.X, posicion.Y);
		}
		
		/// <summary>
		/// Turns the tile's stored terrain code into its TipoTerreno through Terreno.VerTerreno.
		/// There is no bounds check, so a point off the board throws IndexOutOfRangeException.
		/// </summary>
		public TipoTerreno VerTipoTerreno(int x, int y)
		{
			return Terreno.VerTerreno(this.casillas[x, y].terreno);
		}
		
		/// <summary>
		/// Advances per-frame state: expires floating icons and steps the action animation by one
		/// frame per call, whatever the elapsed time.
		/// </summary>
		public void Actualizar(TimeSpan tiempo)
		{
			// Walking backwards keeps RemoveAt from shifting an entry that has not been visited
			// yet.
			for (int indice = this.iconosYTextos.Count - 1; indice >= 0; indice--)
			{
				if (!this.iconosYTextos[indice].Actualizar(tiempo))
				{
					this.iconosYTextos.RemoveAt(indice);
				}
			}
			if (this.fotogramaAccion >= 0)
			{
				// Frames bounce between 0 and 19. Counting up, 19 turns the direction around;
				// counting down, reaching 0 turns it up again, so the next call gives 1.
				if (this.animacionAvanzando)
				{
					this.fotogramaAccion++;
					if (this.fotogramaAccion >= 19)
					{
						// Action type 3 loops instead: frame 19 jumps straight back to 0 and keeps
						// counting up.
						if (this.tipoAccion != 3)
						{
							this.animacionAvanzando = false;
						}
						else
						{
							this.fotogramaAccion = 0;
						}
					}
				}
				else
				{
					this.fotogramaAccion--;
					if (this.fotogramaAccion <= 0)
					{
						this.animacionAvanzando = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Counts hex steps by walking greedily from origen toward destino, taking the diagonal or
		/// straight neighbour that closes both gaps at once. Example: (0, 0) to (2, 1) first goes
		/// down-right to (1, 0), since an even column's lower diagonal keeps its row, then
		/// down-right to (2, 1), giving 2. Both points must be on the board; the loop ends only
		/// when destino is reached.
		/// </summary>
		public int Distancia(Point origen, Point destino)
		{
			int pasos = 0;
			Point actual = origen;
			while (actual != destino)
			{
				if (actual.X < destino.X)
				{
					if (actual.Y < destino.Y)
					{
						actual = this.Vecino(actual, MovimientosHexagono.AbajoDerecha);
					}
					else if (actual.Y == destino.Y)
					{
						actual = this.Vecino(actual, MovimientosHexagono.Derecha);
					}
					else
					{
						actual = this.Vecino(actual, MovimientosHexagono.ArribaDerecha);
					}
				}
				else if (actual.X == destino.X)
				{
					if (actual.Y < destino.Y)
					{
						actual = this.Vecino(actual, MovimientosHexagono.Abajo);
					}
					else
					{
						actual = this.Vecino(actual, MovimientosHexagono.Arriba);
					}
				}
				else if (actual.Y < destino.Y)
				{
					actual = this.Vecino(actual, MovimientosHexagono.AbajoIzquierda);
				}
				else if (actual.Y == destino.Y)
				{
					actual = this.Vecino(actual, MovimientosHexagono.Izquierda);
				}
				else
				{
					actual = this.Vecino(actual, MovimientosHexagono.ArribaIzquierda);
				}
				pasos++;
			}
			return pasos;
		}
		
		/// <summary>
		/// Returns the first direction, in enum order from Arriba to ArribaIzquierda, whose Vecino
		/// equals destino. AvanzarPaso, RecorrerCamino and DestinoAlcanzable use it to look up step
		/// costs and facing. If no direction matches, the value returned lies just past
		/// ArribaIzquierda.
		/// </summary>
		public MovimientosHexagono DireccionAdyacente(Point origen, Point destino)
		{
			MovimientosHexagono direccion = MovimientosHexagono.Arriba;
			for (; destino != this.Vecino(origen, direccion) && direccion <= MovimientosHexagono.ArribaIzquierda; direccion++)
			{
			}
			return direccion;
		}
		
		/// <summary>
		/// Picks a direction from the signs of origen - destino only, ignoring distance. A
		/// destination on the same row counts as a lower diagonal: origen (2, 3) and destino (5, 3)
		/// give difference (-3, 0) and so AbajoDerecha. Equal points give Arriba.
		/// </summary>
		public MovimientosHexagono DireccionAproximada(Point origen, Point destino)
		{
			Point diferencia = new Point(origen.X - destino.X, origen.Y - destino.Y);
			if (diferencia.X < 0)
			{
				if (diferencia.Y <= 0)
				{
					return MovimientosHexagono.AbajoDerecha;
				}
				return MovimientosHexagono.ArribaDerecha;
			}
			if (diferencia.X == 0)
			{
				if (diferencia.Y < 0)
				{
					return MovimientosHexagono.Abajo;
				}
				return MovimientosHexagono.Arriba;
			}
			if (diferencia.Y <= 0)
			{
				return MovimientosHexagono.AbajoIzquierda;
			}
			return MovimientosHexagono.ArribaIzquierda;
		}
		
		public Point Vecino(Point posicion, MovimientosHexagono direccion)
		{
			return this.Vecino(posicion.X, posicion.Y, direccion);
		}
		
		/// <summary>
		/// Odd columns sit half a row lower, so diagonal steps depend on column parity. From an
		/// even column the upper diagonals go to row y - 1 and the lower ones stay on row y; from
		/// an odd column the upper ones stay on row y and the lower ones go to row y + 1. Example:
		/// (2, 4) up-right is (3, 3), while (3, 4) up-right is (4, 4). A step that would leave the
		/// board, or a direction with no case, returns the starting point unchanged, and callers
		/// detect edges by comparing the result with their input.
		/// </summary>
		public Point Vecino(int x, int y, MovimientosHexagono direccion)
		{
			Point resultado = new Point(x, y);
			switch (direccion)
			{
			case MovimientosHexagono.Arriba:
				if (y > 0)
				{
					resultado = new Point(x, y - 1);
				}
				break;
			case MovimientosHexagono.Abajo:
				if (y < this.alto - 1)
				{
					resultado = new Point(x, y + 1);
				}
				break;
			case MovimientosHexagono.Izquierda:
				if (x > 0)
				{
					resultado = new Point(x - 1, y);
				}
				break;
			case MovimientosHexagono.Derecha:
				if (x < this.ancho - 1)
				{
					resultado = new Point(x + 1, y);
				}
				break;
			case MovimientosHexagono.ArribaIzquierda:
				if (x > 0)
				{
					if (x % 2 == 0)
					{
						if (y > 0)
						{
							resultado = new Point(x - 1, y - 1);
						}
					}
					else
					{
						resultado = new Point(x - 1, y);
					}
				}
				break;
			case MovimientosHexagono.AbajoIzquierda:
				if (x > 0)
				{
					if (x % 2 != 0)
					{
						if (y < this.alto - 1)
						{
							resultado = new Point(x - 1, y + 1);
						}
					}
					else
					{
						resultado = new Point(x - 1, y);
					}
				}
				break;
			case MovimientosHexagono.ArribaDerecha:
				if (x < this.ancho - 1)
				{
					if (x % 2 == 0)
					{
						if (y > 0)
						{
							resultado = new Point(x + 1, y - 1);
						}
					}
					else
					{
						resultado = new Point(x + 1, y);
					}
				}
				break;
			case MovimientosHexagono.AbajoDerecha:
				if (x < this.ancho - 1)
				{
					if (x % 2 != 0)
					{
						if (y < this.alto - 1)
						{
							resultado = new Point(x + 1, y + 1);
						}
					}
					else
					{
						resultado = new Point(x + 1, y);
					}
				}
				break;
			}
			return resultado;
		}
		
		/// <summary>
		/// No bounds check: the point must lie on the board.
		/// </summary>
		public Casilla VerCasilla(Point posicion)
		{
			return this.casillas[posicion.X, posicion.Y];
		}
		
		public Casilla VerCasilla(int x, int y)
		{
			return this.casillas[x, y];
		}
		
		/// <summary>
		/// Restarts from frame 0 only when nothing is playing or the position changes, so calling
		/// it every frame for the same tile keeps the animation running. In that case tipo is
		/// ignored until the position changes or the animation is stopped.
		/// </summary>
		public void IniciarAnimacionAccion(Point posicion, int tipo)
		{
			if (this.fotogramaAccion < 0 || this.posicionAccion != posicion)
			{
				this.posicionAccion = posicion;
				this.fotogramaAccion = 0;
				this.animacionAvanzando = true;
				this.tipoAccion = tipo;
			}
		}
		
		public void DetenerAnimacionAccion()
		{
			// -1 both hides the icon in Dibujar and stops Actualizar from counting.
			this.fotogramaAccion = -1;
		}
		
		/// <summary>
		/// Scrolls at 640 pixels per second scaled by the elapsed time, about 10 pixels in a 16 ms
		/// frame. The diagonal directions do not scroll, but the clamps below still run. With
		/// default sizes the limits keep X between 0 and ancho * 60 + 20 - 1280, which is 540 for
		/// ancho 30, and keep Y between -70 and (alto + 1) * 70 + 35 - 569.
		/// </summary>
		public void MoverCamara(MovimientosHexagono direccion, TimeSpan tiempo)
		{
			int velocidad = 640;
			switch (direccion)
			{
			case MovimientosHexagono.Arriba:
				this.camara.Y -= velocidad * (float)tiempo.TotalSeconds;
				break;
			case MovimientosHexagono.Abajo:
				this.camara.Y += velocidad * (float)tiempo.TotalSeconds;
				break;
			case MovimientosHexagono.Izquierda:
				this.camara.X -= velocidad * (float)tiempo.TotalSeconds;
				break;
			case MovimientosHexagono.Derecha:
				this.camara.X += velocidad * (float)tiempo.TotalSeconds;
				break;
			case MovimientosHexagono.AbajoIzquierda:
				break;
			case MovimientosHexagono.ArribaIzquierda:
				break;
			}
			if (this.camara.X < 0f)
			{
				this.camara.X = 0f;
			}
			// The upper limit is applied after the lower one, so on a board narrower than the
			// screen it wins and X ends up negative.
			if (this.camara.X + this.anchoPantalla > this.ancho * this.anchoCasilla + this.anchoCasilla / 3)
			{
				this.camara.X = this.ancho * this.anchoCasilla - this.anchoPantalla + this.anchoCasilla / 3;
			}
			if (this.camara.Y < -this.altoCasilla)
			{
				this.camara.Y = -this.altoCasilla;
			}
			if (this.camara.Y + this.altoPantalla > (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2)
			{
				this.camara.Y = (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 - this.altoPantalla;
			}
		}
		
		/// <summary>
		/// Analog variant: desplazamiento scales the same 640 pixels per second on each axis, and
		/// its Y is subtracted so a positive value moves the view up. The limits are wider than in
		/// the direction variant: 125 pixels past each side and 110 above the top.
		/// </summary>
		public void MoverCamara(Vector2 desplazamiento, TimeSpan tiempo)
		{
			int velocidad = 640;
			this.camara.X += desplazamiento.X * velocidad * (float)tiempo.TotalSeconds;
			this.camara.Y -= desplazamiento.Y * velocidad * (float)tiempo.TotalSeconds;
			if (this.camara.X < -125f)
			{
				this.camara.X = -125f;
			}
			if (this.camara.X + this.anchoPantalla > this.ancho * this.anchoCasilla + this.anchoCasilla / 3 + 125)
			{
				this.camara.X = this.ancho * this.anchoCasilla - this.anchoPantalla + this.anchoCasilla / 3 + 125;
			}
			if (this.camara.Y < -110f)
			{
				this.camara.Y = -110f;
			}
			if (this.camara.Y + this.altoPantalla > (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2)
			{
				this.camara.Y = (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 - this.altoPantalla;
			}
		}
		
		/// <summary>
		/// Top-left screen pixel of tile (x, y)'s sprite. The camera is truncated first, so every
		/// tile shifts by the same whole-pixel amount. Example: camara (100.7, 0) and odd tile (3,
		/// 2) give X = 180 - 100 = 80 and Y = 140 + 35 = 175.
		/// </summary>
		public Vector2 PosicionEnPantalla(int x, int y)
		{
			if (x % 2 == 0)
			{
				return new Vector2(x * this.anchoCasilla - (int)this.camara.X, y * this.altoCasilla - (int)this.camara.Y);
			}
			return new Vector2(x * this.anchoCasilla - (int)this.camara.X, y * this.altoCasilla + this.altoCasilla / 2 - (int)this.camara.Y);
		}
		
		public Vector2 PosicionEnPantalla(Point posicion)
		{
			return this.PosicionEnPantalla(posicion.X, posicion.Y);
		}
		
		/// <summary>
		/// Places the tile about the middle of the screen, then clamps with margins of 125 pixels
		/// on the left, 125 + 80 on the right, and 100 above and below. Because of the else-if, the
		/// left or top limit wins when both would apply. Example with default sizes: tile (20, 10)
		/// gives camera (1200 - 640, 700 - 284) = (560, 416) before clamping.
		/// </summary>
		public void CentrarCamara(Point posicion)
		{
			this.camara.X = posicion.X * this.anchoCasilla - this.anchoPantalla / 2;
			this.camara.Y = posicion.Y * this.altoCasilla - this.altoPantalla / 2;
			if (this.camara.X < -125f)
			{
				this.camara.X = -125f;
			}
			else if (this.camara.X + this.anchoPantalla > this.ancho * this.anchoCasilla + this.anchoCasilla / 3 + 125 + 80)
			{
				this.camara.X = this.ancho * this.anchoCasilla + this.anchoCasilla / 3 + 125 + 80 - this.anchoPantalla;
			}
			if (this.camara.Y < -100f)
			{
				this.camara.Y = -100f;
			}
			else if (this.camara.Y + this.altoPantalla > (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 + 100)
			{
				this.camara.Y = (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 - this.altoPantalla + 100;
			}
		}
		
		/// <summary>
		/// Horizontal half of CentrarCamara, for when only that axis is out of view.
		/// </summary>
		public void CentrarCamaraHorizontal(Point posicion)
		{
			this.camara.X = posicion.X * this.anchoCasilla - this.anchoPantalla / 2;
			if (this.camara.X < -125f)
			{
				this.camara.X = -125f;
			}
			else if (this.camara.X + this.anchoPantalla > this.ancho * this.anchoCasilla + this.anchoCasilla / 3 + 125 + 80)
			{
				this.camara.X = this.ancho * this.anchoCasilla + this.anchoCasilla / 3 + 125 + 80 - this.anchoPantalla;
			}
		}
		
		/// <summary>
		/// Vertical half of CentrarCamara.
		/// </summary>
		public void CentrarCamaraVertical(Point posicion)
		{
			this.camara.Y = posicion.Y * this.altoCasilla - this.altoPantalla / 2;
			if (this.camara.Y < -100f)
			{
				this.camara.Y = -100f;
			}
			else if (this.camara.Y + this.altoPantalla > (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 + 100)
			{
				this.camara.Y = (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 - this.altoPantalla + 100;
			}
		}
		
		/// <summary>
		/// Tests the tile's top-left corner, not its whole sprite, against the inner rectangle from
		/// (125, 100) to (anchoPantalla - 205, altoPantalla - 100). With the default screen that
		/// corner is (1075, 469).
		/// </summary>
		public bool EstaEnZonaVisible(Point posicion)
		{
			Vector2 pantalla = this.PosicionEnPantalla(posicion);
			return pantalla.X >= 125f && pantalla.X <= this.anchoPantalla - 125 - 80 && pantalla.Y >= 100f && pantalla.Y <= this.altoPantalla - 100;
		}
		
		/// <summary>
		/// Horizontal half of the test, so the unit cycling methods can re-centre only the axis
		/// that is off.
		/// </summary>
		public bool EstaEnZonaVisibleHorizontal(Point posicion)
		{
			Vector2 pantalla = this.PosicionEnPantalla(posicion);
			return pantalla.X >= 125f && pantalla.X <= this.anchoPantalla - 125 - 80;
		}
		
		/// <summary>
		/// Vertical half of the test, paired with CentrarCamaraVertical.
		/// </summary>
		public bool EstaEnZonaVisibleVertical(Point posicion)
		{
			Vector2 pantalla = this.PosicionEnPantalla(posicion);
			return pantalla.Y >= 100f && pantalla.Y <= this.altoPantalla - 100;
		}
		
		/// <summary>
		/// Moves the free cursor and keeps the selection and camera in step with it. The cursor is
		/// clamped to the board in board pixels, and the tile under it becomes the selection. When
		/// it actually moved, the camera scrolls to keep it 140 pixels from the left and right
		/// edges, 90 from the top and 50 from the bottom.
		/// </summary>
		public void MoverCursor(Vector2 desplazamiento, TimeSpan tiempo)
		{
			// If the selection was changed elsewhere, such as by MoverSeleccion or by unit
			// cycling, the cursor first jumps 30 pixels into that tile's sprite, converted back to
			// board pixels by adding the camera.
			if (this.casillaSeleccionada != this.CasillaBajoCursor())
			{
				this.posicionCursor = this.PosicionEnPantalla(this.casillaSeleccionada) + new Vector2(30f, 30f) + this.camara;
			}
			int velocidad = 640;
			this.posicionCursor.X += desplazamiento.X * velocidad * (float)tiempo.TotalSeconds;
			this.posicionCursor.Y -= desplazamiento.Y * velocidad * (float)tiempo.TotalSeconds;
			if (this.posicionCursor.X < 0f)
			{
				this.posicionCursor.X = 0f;
			}
			if (this.posicionCursor.X > this.ancho * this.anchoCasilla + this.anchoCasilla / 3 - 10)
			{
				this.posicionCursor.X = this.ancho * this.anchoCasilla + this.anchoCasilla / 3 - 10;
			}
			if (this.posicionCursor.Y < -10f)
			{
				this.posicionCursor.Y = -10f;
			}
			if (this.posicionCursor.Y > (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 - 80)
			{
				this.posicionCursor.Y = (this.alto + 1) * this.altoCasilla + this.altoCasilla / 2 - 80;
			}
			this.casillaSeleccionada = this.CasillaBajoCursor();
			if (desplazamiento != Vector2.Zero)
			{
				// Example: a cursor at board X 500 with camara.X 400 is 100 pixels from the left
				// edge, under 140, so camara.X becomes 360.
				if ((this.posicionCursor - this.camara).X < 140f)
				{
					this.camara.X = this.posicionCursor.X - 140f;
				}
				else if ((this.posicionCursor - this.camara).X > this.anchoPantalla - 140)
				{
					this.camara.X = this.posicionCursor.X - this.anchoPantalla + 140f;
				}
				if ((this.posicionCursor - this.camara).Y < 90f)
				{
					this.camara.Y = this.posicionCursor.Y - 90f;
				}
				else if ((this.posicionCursor - this.camara).Y > this.altoPantalla - 50)
				{
					this.camara.Y = this.posicionCursor.Y - this.altoPantalla + 50f;
				}
			}
		}
		
		/// <summary>
		/// Finds the tile under the cursor in two stages. A rectangular guess uses X / 60 for the
		/// column and Y / 70 for the row, subtracting 35 first on odd columns. The cursor's offset
		/// inside the guessed sprite is then looked up in the hexagon mask. A transparent pixel
		/// lies outside this hexagon, and the code moves the guess to the upper-left or lower-left
		/// neighbour, depending on which half the offset falls in. The result is clamped to the
		/// board.
		/// </summary>
		private Point CasillaBajoCursor()
		{
			Point casilla;
			casilla.X = (int)(this.posicionCursor.X / this.anchoCasilla);
			int columna = Math.Max(0, casilla.X);
			columna = Math.Min(this.ancho - 1, columna);
			// Only the parity test uses the clamped column; the guess itself keeps the raw X.
			if (columna % 2 == 0)
			{
				casilla.Y = (int)(this.posicionCursor.Y / this.altoCasilla);
			}
			else
			{
				casilla.Y = (int)((this.posicionCursor.Y - this.altoCasilla / 2) / this.altoCasilla);
			}
			if (casilla.X >= 0 && casilla.X < this.ancho && casilla.Y >= 0 && casilla.Y < this.alto)
			{
				Vector2 desplazamiento = this.posicionCursor - this.camara - this.PosicionEnPantalla(casilla);
				// Negative offsets are raised to 0 so the mask index cannot fall below 0.
				if (desplazamiento.X < 0f)
				{
					desplazamiento.X = 0f;
				}
				if (desplazamiento.Y < 0f)
				{
					desplazamiento.Y = 0f;
				}
				// Example: cursor (125, 40) with the camera at the origin guesses column 2, row 0
				// and offset (5, 40). If that mask pixel is transparent and 40 is in the lower
				// half of the mask, the tile becomes (1, 0), the lower-left neighbour of an even
				// column.
				if (this.mascaraHexagono[(int)desplazamiento.X + (int)desplazamiento.Y * Rectangulos.RectanguloBoton(Acciones.MascaraHexagono).Width] == new Color(0, 0, 0, 0))
				{
					if (desplazamiento.Y < Rectangulos.RectanguloBoton(Acciones.MascaraHexagono).Height / 2)
					{
						casilla = this.Vecino(casilla, MovimientosHexagono.ArribaIzquierda);
					}
					else
					{
						casilla = this.Vecino(casilla, MovimientosHexagono.AbajoIzquierda);
					}
				}
			}
			// This clamping also keeps a cursor beyond the last row or column on the nearest edge
			// tile.
			if (casilla.X < 0)
			{
				casilla.X = 0;
			}
			if (casilla.Y < 0)
			{
				casilla.Y = 0;
			}
			if (casilla.X >= this.ancho)
			{
				casilla.X = this.ancho - 1;
			}
			if (casilla.Y >= this.alto)
			{
				casilla.Y = this.alto - 1;
			}
			return casilla;
		}
		
		/// <summary>
		/// Puts the unit in its army's first free slot and on its tile's ground or air layer; every
		/// class other than Tierra goes into the air layer. It returns false, with nothing written,
		/// when all MaxUnidades slots are taken or that layer of the tile is already occupied. For
		/// army 0 the unit count in estadisticas goes up.
		/// </summary>
		public bool AnadirUnidad(Unidad unidad)
		{
			int indice;
			for (indice = 0; indice < MaxUnidades; indice++)
			{
				if (this.unidades[unidad.ejercito, indice] == null)
				{
					break;
				}
			}
			if (indice != MaxUnidades)
			{
				if (unidad.clase == UnidadClase.Tierra)
				{
					if (this.casillas[unidad.posicion.X, unidad.posicion.Y].unidadTierra != null)
					{
						return false;
					}
					// The slot number is stored on the unit so EliminarUnidad and the cycling
					// methods can find it directly.
					unidad.indice = indice;
					this.unidades[unidad.ejercito, indice] = unidad;
					this.casillas[unidad.posicion.X, unidad.posicion.Y].unidadTierra = unidad;
					if (unidad.ejercito == 0)
					{
						this.estadisticas.numeroUnidades++;
					}
					return true;
				}
				else
				{
					if (this.casillas[unidad.posicion.X, unidad.posicion.Y].unidadAerea != null)
					{
						return false;
					}
					unidad.indice = indice;
					this.unidades[unidad.ejercito, indice] = unidad;
					this.casillas[unidad.posicion.X, unidad.posicion.Y].unidadAerea = unidad;
					if (unidad.ejercito == 0)
					{
						this.estadisticas.numeroUnidades++;
					}
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Clears the unit from its slot and tile using the unit's own indice and posicion, so both
		/// must still match where it is stored. Only Tierra and Aerea units are handled; a unit of
		/// any other class is left in place. Losing an army-0 unit lowers its count and raises
		/// unidadesPerdidas, while removing a unit of any other army raises unidadesEliminadas.
		/// </summary>
		public void EliminarUnidad(Unidad unidad)
		{
			if (unidad.clase == UnidadClase.Tierra)
			{
				if (unidad.ejercito == 0)
				{
					this.estadisticas.numeroUnidades--;
					this.estadisticas.unidadesPerdidas++;
				}
				else
				{
					this.estadisticas.unidadesEliminadas++;
				}
				this.casillas[unidad.posicion.X, unidad.posicion.Y].unidadTierra = null;
				this.unidades[unidad.ejercito, unidad.indice] = null;
			}
			else if (unidad.clase == UnidadClase.Aerea)
			{
				if (unidad.ejercito == 0)
				{
					this.estadisticas.numeroUnidades--;
					this.estadisticas.unidadesPerdidas++;
				}
				else
				{
					this.estadisticas.unidadesEliminadas++;
				}
				this.casillas[unidad.posicion.X, unidad.posicion.Y].unidadAerea = null;
				this.unidades[unidad.ejercito, unidad.indice] = null;
			}
		}
		
		/// <summary>
		/// Selects the next army-0 unit after the current one that has more than 1 velocity point
		/// and still a move or attack left, wrapping from slot 99 to 0. With nothing selected, the
		/// search starts at slot 0 and stops on reaching slot 99, which is not examined. If nothing
		/// qualifies, the previous selection is restored; the structure selection is cleared in
		/// every case.
		/// </summary>
		public void SeleccionarSiguienteUnidad()
		{
			int inicio;
			Unidad anterior = this.unidadSeleccionada;
			if (this.unidadSeleccionada == null)
			{
				inicio = 99;
			}
			else
			{
				inicio = this.unidadSeleccionada.indice;
			}
			this.unidadSeleccionada = null;
			int indice = inicio + 1;
			if (indice == MaxUnidades)
			{
				indice = 0;
			}
			while (this.unidadSeleccionada == null && indice != inicio)
			{
				if (this.unidades[0, indice] != null && this.unidades[0, indice].puntosAccionVelocidadActual > 1 && (this.unidades[0, indice].numeroMovimientosActual > 0 || this.unidades[0, indice].numeroAtaquesActual > 0))
				{
					this.SeleccionarUnidad(this.unidades[0, indice]);
					this.casillaSeleccionada = this.unidadSeleccionada.posicion;
					// Only the axis on which the unit lies outside the inner visible zone is
					// re-centred; the other axis keeps its scroll.
					if (!this.EstaEnZonaVisibleHorizontal(this.unidadSeleccionada.posicion))
					{
						this.CentrarCamaraHorizontal(this.unidadSeleccionada.posicion);
					}
					if (!this.EstaEnZonaVisibleVertical(this.unidadSeleccionada.posicion))
					{
						this.CentrarCamaraVertical(this.unidadSeleccionada.posicion);
					}
				}
				// The increment also runs after a match, but the loop then ends because
				// unidadSeleccionada is set.
				indice++;
				if (indice == MaxUnidades)
				{
					indice = 0;
				}
			}
			if (this.unidadSeleccionada == null)
			{
				this.unidadSeleccionada = anterior;
			}
			this.estructuraSeleccionada = null;
		}
		
		/// <summary>
		/// Mirror of SeleccionarSiguienteUnidad walking downward and wrapping from slot 0 to 99.
		/// With nothing selected it starts at 98 and stops on reaching 99.
		/// </summary>
		public void SeleccionarUnidadAnterior()
		{
			int inicio;
			Unidad anterior = this.unidadSeleccionada;
			if (this.unidadSeleccionada == null)
			{
				inicio = 99;
			}
			else
			{
				inicio = this.unidadSeleccionada.indice;
			}
			this.unidadSeleccionada = null;
			int indice = inicio - 1;
			if (indice == -1)
			{
				indice = 99;
			}
			while (this.unidadSeleccionada == null && indice != inicio)
			{
				if (this.unidades[0, indice] != null && this.unidades[0, indice].puntosAccionVelocidadActual > 1 && (this.unidades[0, indice].numeroMovimientosActual > 0 || this.unidades[0, indice].numeroAtaquesActual > 0))
				{
					this.SeleccionarUnidad(this.unidades[0, indice]);
					this.casillaSeleccionada = this.unidadSeleccionada.posicion;
					if (!this.EstaEnZonaVisibleHorizontal(this.unidadSeleccionada.posicion))
					{
						this.CentrarCamaraHorizontal(this.unidadSeleccionada.posicion);
					}
					if (!this.EstaEnZonaVisibleVertical(this.unidadSeleccionada.posicion))
					{
						this.CentrarCamaraVertical(this.unidadSeleccionada.posicion);
					}
				}
				indice--;
				if (indice == -1)
				{
					indice = 99;
				}
			}
			if (this.unidadSeleccionada == null)
			{
				this.unidadSeleccionada = anterior;
			}
			this.estructuraSeleccionada = null;
		}
		
		/// <summary>
		/// Clears all highlights, then marks the reachable tiles only if the unit has moves left
		/// this turn. The unit must not be null.
		/// </summary>
		public void SeleccionarUnidad(Unidad unidad)
		{
			this.LimpiarMovimientos();
			this.unidadSeleccionada = unidad;
			if (unidad.numeroMovimientosActual > 0)
			{
				this.MarcarMovimientos(unidad);
			}
		}
		
		public Unidad VerUnidadTierra(Point posicion)
		{
			return this.casillas[posicion.X, posicion.Y].unidadTierra;
		}
		
		public Unidad VerUnidadTierra(int x, int y)
		{
			return this.casillas[x, y].unidadTierra;
		}
		
		public Unidad VerUnidadAerea(Point posicion)
		{
			return this.casillas[posicion.X, posicion.Y].unidadAerea;
		}
		
		/// <summary>
		/// Marks every tile the unit can still reach this turn by a depth-first walk over all paths
		/// within its velocity points. pila holds the tiles of the current path, direcciones the
		/// next direction to try at each level, and costes the points spent to reach each level. A
		/// step is taken when it stays on the board, fits the budget, enters no structure other
		/// than the three resource kinds, and enters no enemy ground unit visible to the unit's
		/// army. The walk keeps no visited set, so its work grows quickly with the budget.
		/// </summary>
		public void MarcarMovimientos(Unidad unidad)
		{
			this.LimpiarMovimientos();
			if (unidad != null && unidad.puntosAccionVelocidadActual > 0)
			{
				// The arrays hold 20 levels, so the budget must not allow a path of 19 or more
				// steps.
				Point[] pila = new Point[20];
				MovimientosHexagono[] direcciones = new MovimientosHexagono[20];
				int[] costes = new int[20];
				int nivel = 0;
				Point vecino = unidad.posicion;
				pila[nivel] = vecino;
				direcciones[nivel] = MovimientosHexagono.Arriba;
				costes[nivel] = 0;
				while (nivel >= 0)
				{
					if (direcciones[nivel] <= MovimientosHexagono.ArribaIzquierda)
					{
						vecino = this.Vecino(pila[nivel], direcciones[nivel]);
						pila[nivel + 1] = vecino;
						// The cost is charged before the step is accepted; leaving the board costs
						// 999999, which no budget meets.
						costes[nivel + 1] = costes[nivel] + this.CosteMovimiento(pila[nivel], unidad.tipoUnidad, direcciones[nivel]);
						// The direction is advanced here, so the later attack check must look back
						// with direcciones[nivel - 1] - 1 to get the step just taken.
						direcciones[nivel]++;
						if (!(vecino == pila[nivel]) && costes[nivel + 1] <= unidad.puntosAccionVelocidadActual && ((this.VerEstructura(vecino) == null || this.VerEstructura(vecino).tipo == EstructurasTipos.RecursoRestoHormiga || this.VerEstructura(vecino).tipo == EstructurasTipos.RecursoSemillas || this.VerEstructura(vecino).tipo == EstructurasTipos.RecursoPipas) && !(this.VerCasilla(vecino).unidadTierra != null && this.VerCasilla(vecino).unidadTierra.ejercito != unidad.ejercito && this.EsVisible(vecino, unidad.ejercito))))
						{
							// Entering a tile beside a visible enemy spends the whole budget, so
							// the walk can mark that tile but not continue past it. Example: with
							// 6 points, a tile reached for 2 next to an enemy is stored as costing
							// 6.
							if (this.HayEnemigoVisibleAdyacente(unidad.ejercito, vecino))
							{
								costes[nivel + 1] = unidad.puntosAccionVelocidadActual;
							}
							nivel++;
							direcciones[nivel] = MovimientosHexagono.Arriba;
							// A tile holding a visible ground unit is passed through but not
							// marked. Once a tile is marked 1 it stays 1, while a 2 can be
							// rewritten by a later path.
							if ((this.VerUnidadTierra(vecino) == null || !this.EsVisible(vecino, unidad.ejercito)) && this.VerCasilla(vecino).movimiento != 1)
							{
								// Value 1, drawn white, means an attack still fits after arriving:
								// the remaining points, computed from the raw step cost without
								// the enemy-adjacency charge, must cover Unidad.CosteAtaque, and
								// an attack must remain. Otherwise the value is 2, drawn orange.
								// Example: 8 points with 3 spent before a last step of cost 2
								// leave 8 - 3 - 2 = 3, enough for an attack cost of 3, so the tile
								// gets 1.
								if (unidad.puntosAccionVelocidadActual - costes[nivel - 1] - this.CosteMovimiento(pila[nivel - 1], unidad.tipoUnidad, direcciones[nivel - 1] - 1) >= Unidad.CosteAtaque(unidad) && unidad.numeroAtaquesActual > 0)
								{
									this.VerCasilla(vecino).movimiento = 1;
								}
								else
								{
									this.VerCasilla(vecino).movimiento = 2;
								}
							}
						}
					}
					else
					{
						// All directions at this level are tried, so the walk goes back to the
						// previous tile.
						nivel--;
					}
				}
			}
		}
		
		/// <summary>
		/// Resets movimiento on every tile, clearing both move highlights and creation marks.
		/// </summary>
		public void LimpiarMovimientos()
		{
			for (int x = 0; x < this.ancho; x++)
			{
				for (int y = 0; y < this.alto; y++)
				{
					this.VerCasilla(x, y).movimiento = 0;
				}
			}
		}
		
		/// <summary>
		/// Cost of stepping from posicion in direccion, looked up from the unit type and the
		/// destination tile's terrain. A step off the board returns 999999, so budget checks and
		/// BuscarCamino's limit of 1000 reject it.
		/// </summary>
		public int CosteMovimiento(Point posicion, UnidadTipo tipo, MovimientosHexagono direccion)
		{
			if (this.Vecino(posicion, direccion) == posicion)
			{
				return 999999;
			}
			return Unidad.CosteMovimiento(tipo, this.VerTipoTerreno(this.Vecino(posicion, direccion)));
		}
		
		/// <summary>
		/// True when a neighbour holds a ground unit of another army that ejercito can see. At the
		/// board edge Vecino returns posicion itself, so the tile's own occupant is tested too.
		/// </summary>
		public bool HayEnemigoVisibleAdyacente(int ejercito, Point posicion)
		{
			for (MovimientosHexagono direccion = MovimientosHexagono.Arriba; direccion <= MovimientosHexagono.ArribaIzquierda; direccion++)
			{
				Point vecino = this.Vecino(posicion, direccion);
				if (this.VerUnidadTierra(vecino) != null && this.EsVisible(vecino, ejercito) && this.VerUnidadTierra(vecino).ejercito != ejercito)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Same test but ignoring fog; AvanzarPaso and RecorrerCamino use it to stop a unit beside
		/// enemies it has not seen.
		/// </summary>
		public bool HayEnemigoAdyacente(int ejercito, Point posicion)
		{
			for (MovimientosHexagono direccion = MovimientosHexagono.Arriba; direccion <= MovimientosHexagono.ArribaIzquierda; direccion++)
			{
				Point vecino = this.Vecino(posicion, direccion);
				if (this.VerUnidadTierra(vecino) != null && this.VerUnidadTierra(vecino).ejercito != ejercito)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Advances the unit one tile along camino and reports the outcome: 0 moved, 1 already at
		/// destino, 2 stopped, 3 ambushed. It stops when it has left the start and a visible enemy
		/// is adjacent, or when it lacks points for the next step. An ambush means an unseen enemy
		/// is beside a tile other than the start, and it also zeroes the unit's moves and attacks.
		/// Only the unit's position, direction and points change; moving the tile's unit reference
		/// is left to the caller.
		/// </summary>
		public int AvanzarPaso(Unidad unidad, Point[] camino, Point destino)
		{
			int paso;
			// The loop has no bound, so the unit must stand on some tile of camino.
			for (paso = 0; unidad.posicion != camino[paso]; paso++)
			{
			}
			if (camino[paso] == destino)
			{
				return 1;
			}
			// The visible check comes first, so away from the start an enemy the army can see
			// gives 2, and 3 is reported only when every adjacent enemy is unseen.
			if (this.HayEnemigoVisibleAdyacente(unidad.ejercito, unidad.posicion) && unidad.posicion != camino[0])
			{
				return 2;
			}
			if (this.HayEnemigoAdyacente(unidad.ejercito, camino[paso]) && paso != 0)
			{
				this.iconosYTextos.Add(new IconosYTextos(unidad.posicion, null, Cadenas.Texto(CTex.Emboscada), Color.Red, null, null, 3f));
				unidad.numeroAtaquesActual = 0;
				unidad.numeroMovimientosActual = 0;
				return 3;
			}
			if (unidad.puntosAccionVelocidadActual < this.CosteMovimiento(camino[paso], unidad.tipoUnidad, this.DireccionAdyacente(camino[paso], camino[paso + 1])))
			{
				return 2;
			}
			// The same step cost is deducted from both velocity and resistance points.
			unidad.puntosAccionVelocidadActual -= this.CosteMovimiento(camino[paso], unidad.tipoUnidad, this.DireccionAdyacente(camino[paso], camino[paso + 1]));
			unidad.puntosAccionResistenciaActual -= this.CosteMovimiento(camino[paso], unidad.tipoUnidad, this.DireccionAdyacente(camino[paso], camino[paso + 1]));
			unidad.posicion = camino[paso + 1];
			unidad.direccion = this.DireccionAdyacente(camino[paso], unidad.posicion);
			return 0;
		}
		
		/// <summary>
		/// Moves the unit along the whole path in one go, revealing fog for its army from each tile
		/// reached. It stops on the first intermediate tile beside any enemy ground unit, seen or
		/// not, moves there and returns false; otherwise it ends on destino and returns true.
		/// Unlike AvanzarPaso, it also moves the tile reference, charges no points, and does not
		/// test destino for enemy neighbours. camino[0] is taken to be the unit's tile, and destino
		/// must appear later in camino.
		/// </summary>
		public bool RecorrerCamino(Unidad unidad, Point[] camino, Point destino)
		{
			if (camino[0] == destino)
			{
				return true;
			}
			int paso = 1;
			while (camino[paso] != destino)
			{
				this.Descubrir(camino[paso], unidad.rangoVision, unidad.ejercito);
				// Example: camino [A, B, C, D] to D with an unseen enemy beside C. B is revealed
				// and passed, C is revealed, the enemy is found, and the unit stops on C facing
				// the way from B.
				if (this.HayEnemigoAdyacente(unidad.ejercito, camino[paso]))
				{
					this.VerCasilla(camino[paso]).unidadTierra = unidad;
					this.VerCasilla(unidad.posicion).unidadTierra = null;
					unidad.posicion = camino[paso];
					unidad.direccion = this.DireccionAdyacente(camino[paso - 1], camino[paso]);
					return false;
				}
				paso++;
			}
			this.Descubrir(camino[paso], unidad.rangoVision, unidad.ejercito);
			this.VerCasilla(destino).unidadTierra = unidad;
			this.VerCasilla(unidad.posicion).unidadTierra = null;
			unidad.posicion = destino;
			unidad.direccion = this.DireccionAdyacente(camino[paso - 1], destino);
			return true;
		}
		
		/// <summary>
		/// Best-first search that grows outward from the origin. Each round closes the open node
		/// with the lowest cost, where a node beside a visible enemy is charged an extra full
		/// velocity budget, and then adds its neighbours. Each node stores its accumulated cost in
		/// distancia, its step count in estimacion and its parent in padre. The list is returned as
		/// soon as destino is added, so its last entry is the destination; null is returned when no
		/// open node remains.
		/// </summary>
		private List<NodoCamino> BuscarCamino(Point origen, Point destino, Unidad unidad)
		{
			List<NodoCamino> nodos = new List<NodoCamino>();
			nodos.Add(new NodoCamino(origen, 0, 0, null));
			if (nodos[0].posicion == destino)
			{
				return nodos;
			}
			int mejor = 0;
			while (mejor != -1)
			{
				mejor = -1;
				int menorCoste = 9999;
				for (int indice = 0; indice < nodos.Count; indice++)
				{
					// Nodes 20 steps from the origin are never expanded, so a path that is found
					// has at most 20 steps.
					if (!nodos[indice].cerrado && nodos[indice].estimacion < 20)
					{
						int coste = nodos[indice].distancia;
						if (this.HayEnemigoVisibleAdyacente(unidad.ejercito, nodos[indice].posicion))
						{
							coste += unidad.puntosAccionVelocidadMax;
						}
						if (coste < menorCoste)
						{
							mejor = indice;
							menorCoste = coste;
						}
					}
				}
				if (mejor != -1)
				{
					nodos[mejor].cerrado = true;
					for (MovimientosHexagono direccion = MovimientosHexagono.Arriba; direccion <= MovimientosHexagono.ArribaIzquierda; direccion++)
					{
						NodoCamino nuevo = new NodoCamino(this.Vecino(nodos[mejor].posicion, direccion), nodos[mejor].distancia + this.CosteMovimiento(nodos[mejor].posicion, unidad.tipoUnidad, direccion), nodos[mejor].estimacion + 1, nodos[mejor]);
						// A step from one enemy-adjacent tile to another is raised to cost a full
						// velocity budget: with a budget of 6 and a step of 2, 4 is added, so the
						// step counts as 6.
						if (this.HayEnemigoVisibleAdyacente(unidad.ejercito, nuevo.posicion) && this.HayEnemigoVisibleAdyacente(unidad.ejercito, nodos[mejor].posicion) && this.CosteMovimiento(nodos[mejor].posicion, unidad.tipoUnidad, direccion) < unidad.puntosAccionVelocidadMax)
						{
							nuevo.distancia += unidad.puntosAccionVelocidadMax - this.CosteMovimiento(nodos[mejor].posicion, unidad.tipoUnidad, direccion);
						}
						// Steps costing 1000 or more, which includes leaving the board, are
						// dropped, and so are tiles blocked by anthills or by visible enemies.
						if (nuevo.distancia < 1000 && !this.EsCasillaBloqueada(nuevo.posicion, unidad))
						{
							// A tile already in the list, open or closed, is not added again and
							// its cost is never lowered, so each tile keeps the cost of the first
							// route that found it.
							int existente = 0;
							while (existente < nodos.Count && existente > -1)
							{
								if (nodos[existente].posicion == nuevo.posicion)
								{
									existente = -1;
								}
								else
								{
									existente++;
								}
							}
							if (existente != -1)
							{
								nodos.Add(nuevo);
								if (nuevo.posicion == destino)
								{
									return nodos;
								}
							}
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Rebuilds the found route as an array from the origin at index 0 to destino by following
		/// padre links back from the last node. Example: nodes origin, B at 1 step and C at 2 steps
		/// give [origin, B, C]. A null result from BuscarCamino is not handled here, so destino
		/// must be reachable; CosteCamino is the variant that copes with no route.
		/// </summary>
		public Point[] CalcularCamino(Point origen, Point destino, Unidad unidad)
		{
			List<NodoCamino> nodos = this.BuscarCamino(origen, destino, unidad);
			Point[] camino = new Point[nodos[nodos.Count - 1].estimacion + 1];
			NodoCamino nodo = nodos[nodos.Count - 1];
			for (int paso = nodos[nodos.Count - 1].estimacion; paso >= 0; paso--)
			{
				camino[paso] = nodo.posicion;
				nodo = nodo.padre;
			}
			return camino;
		}
		
		/// <summary>
		/// Cost of the route BuscarCamino finds, or 99999 when none exists.
		/// </summary>
		public int CosteCamino(Point origen, Point destino, Unidad unidad)
		{
			List<NodoCamino> nodos = this.BuscarCamino(origen, destino, unidad);
			if (nodos == null || nodos.Count == 0)
			{
				return 99999;
			}
			return nodos[nodos.Count - 1].distancia;
		}
		
		/// <summary>
		/// Returns the farthest tile along the computed route that the unit can reach with its
		/// current velocity points. It stops early on the first tile beside a visible enemy, then
		/// steps back past tiles the unit may not end on. Example: with a budget of 5 and step
		/// costs of 2, 2 and 2 to destino, the totals 2 and 4 fit but 6 does not, so it returns the
		/// second tile unless that tile is occupied. With a budget of 6 it reaches destino.
		/// </summary>
		public Point DestinoAlcanzable(Unidad unidad, Point destino)
		{
			// The route is computed before the equality check; when the unit already stands on
			// destino, CalcularCamino returns just the origin.
			Point[] camino = this.CalcularCamino(unidad.posicion, destino, unidad);
			if (unidad.posicion == destino)
			{
				return destino;
			}
			int paso = 1;
			int coste = this.CosteMovimiento(camino[0], unidad.tipoUnidad, this.DireccionAdyacente(camino[0], camino[1]));
			bool detenido = false;
			while (unidad.puntosAccionVelocidadActual >= coste && camino[paso] != destino && !detenido)
			{
				if (this.HayEnemigoVisibleAdyacente(unidad.ejercito, camino[paso]))
				{
					detenido = true;
				}
				else
				{
					coste += this.CosteMovimiento(camino[paso], unidad.tipoUnidad, this.DireccionAdyacente(camino[paso], camino[paso + 1]));
					paso++;
				}
			}
			// coste includes the step into camino[paso], so if that step was unaffordable the
			// result falls back one tile. With a budget of 1 and a first step costing 2, this
			// returns the start.
			if (coste > unidad.puntosAccionVelocidadActual)
			{
				paso--;
			}
			// Tiles with impassable terrain, anthills or any visible ground unit other than this
			// one are skipped backwards, but never past the start.
			while (paso != 0 && this.EsCasillaNoTransitable(camino[paso], unidad))
			{
				paso--;
			}
			return camino[paso];
		}
		
		/// <summary>
		/// Anthills of any army always block. A visible ground unit of another army also blocks
		/// unless sinUnidadPropia is set. Unseen enemies do not block, so routes can pass them and
		/// meet the ambush check in AvanzarPaso.
		/// </summary>
		public bool EsCasillaBloqueada(Point posicion, Unidad unidad)
		{
			return (this.VerEstructura(posicion) != null && this.VerEstructura(posicion).tipo == EstructurasTipos.Hormiguero) || (!this.sinUnidadPropia && this.VerUnidadTierra(posicion) != null && this.VerUnidadTierra(posicion).ejercito != unidad.ejercito && this.EsVisible(posicion, unidad.ejercito));
		}
		
		/// <summary>
		/// Stricter test for tiles a unit may stop on. It also rejects terrain costing more than
		/// 100 for this unit, and, unless sinUnidadPropia is set, any visible ground unit other
		/// than the unit itself, friendly ones included.
		/// </summary>
		public bool EsCasillaNoTransitable(Point posicion, Unidad unidad)
		{
			return Unidad.CosteMovimiento(unidad, this.VerTipoTerreno(posicion)) > 100 || this.EsCasillaBloqueada(posicion, unidad) || (!this.sinUnidadPropia && this.VerUnidadTierra(posicion) != null && this.EsVisible(posicion, unidad.ejercito) && this.VerUnidadTierra(posicion) != unidad);
		}
		
		/// <summary>
		/// Stores the structure in the first free shared slot and on its tile, recording the slot
		/// in estructura.indice. Returns false, writing nothing, when all slots are taken or the
		/// tile already has a structure.
		/// </summary>
		public bool AnadirEstructura(Estructura estructura)
		{
			int indice;
			for (indice = 0; indice < MaxEstructuras; indice++)
			{
				if (this.estructuras[indice] == null)
				{
					break;
				}
			}
			if (indice != MaxEstructuras)
			{
				if (this.VerCasilla(estructura.posicion).estructura != null)
				{
					return false;
				}
				this.estructuras[indice] = estructura;
				this.VerCasilla(estructura.posicion).estructura = estructura;
				estructura.indice = indice;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Relies on the structure's indice and posicion still matching where AnadirEstructura
		/// stored it.
		/// </summary>
		public void EliminarEstructura(Estructura estructura)
		{
			this.estructuras[estructura.indice] = null;
			this.VerCasilla(estructura.posicion).estructura = null;
		}
		
		public Estructura VerEstructura(Point posicion)
		{
			return this.VerCasilla(posicion).estructura;
		}
		
		public Estructura VerEstructura(int x, int y)
		{
			return this.VerCasilla(x, y).estructura;
		}
		
		/// <summary>
		/// Marks with movimiento 1 each neighbour of posicion where a new unit could be placed: on
		/// the board, with no ground unit at all, no anthill, and terrain other than Piedra or
		/// Agua. Earlier marks are not cleared here.
		/// </summary>
		public void MarcarCasillasCreacion(Point posicion)
		{
			for (MovimientosHexagono direccion = MovimientosHexagono.Arriba; direccion <= MovimientosHexagono.ArribaIzquierda; direccion++)
			{
				Point vecino = this.Vecino(posicion, direccion);
				if (!(vecino == posicion) && this.VerUnidadTierra(vecino) == null && (this.VerEstructura(vecino) == null || this.VerEstructura(vecino).tipo != EstructurasTipos.Hormiguero) && this.VerTipoTerreno(vecino) != TipoTerreno.Piedra && this.VerTipoTerreno(vecino) != TipoTerreno.Agua)
				{
					this.VerCasilla(vecino).movimiento = 1;
				}
			}
		}
		
		/// <summary>
		/// For each anthill of the army, heals that army's wounded units exactly one step away by
		/// 5, capped at vidaMax. It floats the amount actually healed when the unit belongs to army
		/// 0 or army 0 can see it. A unit beside two such anthills is healed twice. Example: vida
		/// 18 of 20 becomes 23, is capped to 20, and shows 5 - 3 = 2.
		/// </summary>
		public void CurarUnidadesJuntoAHormigueros(int ejercito)
		{
			int curado = 0;
			for (int indiceEstructura = 0; indiceEstructura < MaxEstructuras; indiceEstructura++)
			{
				if (this.estructuras[indiceEstructura] != null && this.estructuras[indiceEstructura].tipo == EstructurasTipos.Hormiguero && this.estructuras[indiceEstructura].ejercito == ejercito)
				{
					for (int indiceUnidad = 0; indiceUnidad < MaxUnidades; indiceUnidad++)
					{
						if (this.unidades[ejercito, indiceUnidad] != null && this.unidades[ejercito, indiceUnidad].vida < this.unidades[ejercito, indiceUnidad].vidaMax && this.Distancia(this.estructuras[indiceEstructura].posicion, this.unidades[ejercito, indiceUnidad].posicion) == 1)
						{
							this.unidades[ejercito, indiceUnidad].vida += 5;
							if (this.unidades[ejercito, indiceUnidad].vida > this.unidades[ejercito, indiceUnidad].vidaMax)
							{
								curado = 5 - (this.unidades[ejercito, indiceUnidad].vida - this.unidades[ejercito, indiceUnidad].vidaMax);
								this.unidades[ejercito, indiceUnidad].vida = this.unidades[ejercito, indiceUnidad].vidaMax;
							}
							else
							{
								curado = 5;
							}
							if (ejercito == 0 || this.EsVisible(this.unidades[ejercito, indiceUnidad].posicion, 0))
							{
								this.iconosYTextos.Add(new IconosYTextos(this.unidades[ejercito, indiceUnidad].posicion, new Vector2(70f, 5f), curado.ToString(), Color.Green, Color.Black, new Vector2(0f, -0.5f), 3f));
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Rebuilds one army's fog from scratch. Every tile is first hidden; then each of the
		/// army's units reveals its vision range, and each of its structures, of any type, reveals
		/// a range of 1.
		/// </summary>
		public void ActualizarNeblina(int ejercito)
		{
			this.LimpiarNeblina(ejercito);
			for (int indice = 0; indice < MaxUnidades; indice++)
			{
				if (this.unidades[ejercito, indice] != null)
				{
					this.Descubrir(this.unidades[ejercito, indice], ejercito);
				}
			}
			for (int indice = 0; indice < MaxEstructuras; indice++)
			{
				if (this.estructuras[indice] != null && this.estructuras[indice].ejercito == ejercito)
				{
					this.Descubrir(this.estructuras[indice].posicion, 1, ejercito);
				}
			}
		}
		
		/// <summary>
		/// A true neblina flag means that army currently sees the tile.
		/// </summary>
		public void LimpiarNeblina(int ejercito)
		{
			for (int x = 0; x < this.ancho; x++)
			{
				for (int y = 0; y < this.alto; y++)
				{
					this.VerCasilla(x, y).neblina[ejercito] = false;
				}
			}
		}
		
		public void Descubrir(Unidad unidad, int ejercito)
		{
			this.Descubrir(unidad.posicion, unidad.rangoVision, ejercito);
		}
		
		/// <summary>
		/// Reveals tiles within rango steps of posicion for one army, one step more when standing
		/// on a Monticulo. The walk is depth-first like MarcarMovimientos and avoids only tiles
		/// already on the current path, so a tile can be reached many times. The 20-entry arrays
		/// allow a range of at most 19 after the mound bonus.
		/// </summary>
		public void Descubrir(Point posicion, int rango, int ejercito)
		{
			if (this.VerTipoTerreno(posicion) == TipoTerreno.Monticulo)
			{
				rango++;
			}
			this.VerCasilla(posicion).neblina[ejercito] = true;
			Point[] pila = new Point[20];
			MovimientosHexagono[] direcciones = new MovimientosHexagono[20];
			int[] distancias = new int[20];
			int nivel = 0;
			Point vecino = posicion;
			pila[nivel] = vecino;
			direcciones[nivel] = MovimientosHexagono.Arriba;
			distancias[nivel] = 0;
			while (nivel >= 0)
			{
				if (distancias[nivel] < rango && direcciones[nivel] <= MovimientosHexagono.ArribaIzquierda)
				{
					vecino = this.Vecino(pila[nivel], direcciones[nivel]);
					direcciones[nivel]++;
					if (!(vecino == pila[nivel]) && distancias[nivel] + 1 <= rango && !this.EstaEnPila(vecino, pila, nivel))
					{
						// Tall grass is revealed only when it touches posicion, and the walk never
						// continues through it. Example: with rango 2 and a HierbaAlta neighbour
						// Q, Q is revealed but not entered, and tiles two steps away through Q
						// stay hidden unless another route reaches them.
						if (this.VerTipoTerreno(vecino) != TipoTerreno.HierbaAlta)
						{
							nivel++;
							pila[nivel] = vecino;
							direcciones[nivel] = MovimientosHexagono.Arriba;
							distancias[nivel] = distancias[nivel - 1] + 1;
							this.VerCasilla(vecino).neblina[ejercito] = true;
						}
						else if (distancias[nivel] == 0)
						{
							this.VerCasilla(vecino).neblina[ejercito] = true;
						}
					}
				}
				else
				{
					nivel--;
				}
			}
		}
		
		public bool EsVisible(Point posicion, int ejercito)
		{
			return this.EsVisible(posicion.X, posicion.Y, ejercito);
		}
		
		/// <summary>
		/// With vistaInvertida set, army 0 is answered from army 1's flags and every other army
		/// from army 0's; for example, EsVisible(p, 1) then reads neblina[0].
		/// </summary>
		public bool EsVisible(int x, int y, int ejercito)
		{
			bool visible;
			if (!this.vistaInvertida)
			{
				visible = this.VerCasilla(x, y).neblina[ejercito];
			}
			else
			{
				visible = ((ejercito != 0) ? this.VerCasilla(x, y).neblina[0] : this.VerCasilla(x, y).neblina[1]);
			}
			return visible;
		}
		
		/// <summary>
		/// Gray tints tiles that army ejercito does not see. It reads the flag directly, so
		/// vistaInvertida does not affect it.
		/// </summary>
		public Color ColorNeblina(int x, int y, int ejercito)
		{
			if (this.VerCasilla(x, y).neblina[ejercito])
			{
				return Color.White;
			}
			return Color.Gray;
		}
		
		public Color ColorNeblina(Point posicion, int ejercito)
		{
			return this.ColorNeblina(posicion.X, posicion.Y, ejercito);
		}
		
		/// <summary>
		/// Moves the selection one tile, staying put at an edge, and scrolls the camera just enough
		/// to show the tile, treated as 80 pixels wide and 70 high and lowered by 35 on odd
		/// columns. Example with default sizes and camara.X 0: column 21 needs 1260 + 80 = 1340
		/// &gt; 1280, so camara.X becomes 1260 - 1280 + 80 = 60.
		/// </summary>
		public void MoverSeleccion(MovimientosHexagono direccion)
		{
			this.casillaSeleccionada = this.Vecino(this.casillaSeleccionada, direccion);
			if (this.casillaSeleccionada.X * this.anchoCasilla < this.camara.X)
			{
				this.camara.X = this.casillaSeleccionada.X * this.anchoCasilla;
			}
			if (this.casillaSeleccionada.X * this.anchoCasilla + this.anchoCasilla * 4 / 3 > this.camara.X + this.anchoPantalla)
			{
				this.camara.X = this.casillaSeleccionada.X * this.anchoCasilla - this.anchoPantalla + this.anchoCasilla * 4 / 3;
			}
			if (this.casillaSeleccionada.X % 2 == 0)
			{
				if (this.casillaSeleccionada.Y * this.altoCasilla < this.camara.Y)
				{
					this.camara.Y = this.casillaSeleccionada.Y * this.altoCasilla;
				}
				if (this.casillaSeleccionada.Y * this.altoCasilla + this.altoCasilla > this.camara.Y + this.altoPantalla)
				{
					this.camara.Y = this.casillaSeleccionada.Y * this.altoCasilla - this.altoPantalla + this.altoCasilla;
				}
			}
			else
			{
				if (this.casillaSeleccionada.Y * this.altoCasilla + this.altoCasilla / 2 < this.camara.Y)
				{
					this.camara.Y = this.casillaSeleccionada.Y * this.altoCasilla + this.altoCasilla / 2;
				}
				if (this.casillaSeleccionada.Y * this.altoCasilla + this.altoCasilla + this.altoCasilla / 2 > this.camara.Y + this.altoPantalla)
				{
					this.camara.Y = this.casillaSeleccionada.Y * this.altoCasilla - this.altoPantalla + this.altoCasilla + this.altoCasilla / 2;
				}
			}
		}
		
		/// <summary>
		/// Same as PosicionEnPantalla for the selected tile, shifted 2 pixels left and 1 pixel up.
		/// </summary>
		public Vector2 PosicionSeleccionEnPantalla()
		{
			if (this.casillaSeleccionada.X % 2 == 0)
			{
				return new Vector2(this.casillaSeleccionada.X * this.anchoCasilla - 2 - (int)this.camara.X, this.casillaSeleccionada.Y * this.altoCasilla - 1 - (int)this.camara.Y);
			}
			return new Vector2(this.casillaSeleccionada.X * this.anchoCasilla - 2 - (int)this.camara.X, this.casillaSeleccionada.Y * this.altoCasilla - 1 + this.altoCasilla / 2 - (int)this.camara.Y);
		}
		
		/// <summary>
		/// Checks the scenario's victory rule for army 0. The elimination rule is met when army 1
		/// has no units, whatever other armies remain; the resource rule when recursos[0] reaches
		/// indiceVictoria; and the anthill rule when no anthill belongs to an army other than 0.
		/// Any other rule returns false. Each search loop breaks on its first match, so reaching
		/// the table size means nothing was found.
		/// </summary>
		public bool ComprobarVictoria()
		{
			if (this.condiciones.condicionVictoria == CondicionesVictoria.EliminarFuerzasEnemigas)
			{
				int indice;
				for (indice = 0; indice < MaxUnidades; indice++)
				{
					if (this.unidades[1, indice] != null)
					{
						break;
					}
				}
				if (indice == MaxUnidades)
				{
					return true;
				}
			}
			else if (this.condiciones.condicionVictoria == CondicionesVictoria.ConseguirNumeroRecursos)
			{
				if (this.recursos[0] >= this.condiciones.indiceVictoria)
				{
					return true;
				}
			}
			else if (this.condiciones.condicionVictoria == CondicionesVictoria.ControlarTodosLosHormigueros)
			{
				int indice;
				for (indice = 0; indice < MaxEstructuras; indice++)
				{
					if (this.estructuras[indice] != null && this.estructuras[indice].tipo == EstructurasTipos.Hormiguero && this.estructuras[indice].ejercito != 0)
					{
						break;
					}
				}
				if (indice == MaxEstructuras)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Checks the defeat rule for army 0. The combined rules are tested by independent ifs, so
		/// either part is enough. The parts are: no army-0 units left; turno past indiceDerrota, so
		/// with indiceDerrota 20 defeat comes at turno 21; or no anthill left that belongs to an
		/// army other than 1.
		/// </summary>
		public bool ComprobarDerrota(int turno)
		{
			if (this.condiciones.condicionDerrota == CondicionesDerrota.PerderTodaslasUnidades || this.condiciones.condicionDerrota == CondicionesDerrota.PerderUnidadesOHormigueros || this.condiciones.condicionDerrota == CondicionesDerrota.PerderUnidadesOAlcanzarTurno)
			{
				int indice;
				for (indice = 0; indice < MaxUnidades; indice++)
				{
					if (this.unidades[0, indice] != null)
					{
						break;
					}
				}
				if (indice == MaxUnidades)
				{
					return true;
				}
			}
			if (this.condiciones.condicionDerrota == CondicionesDerrota.SuperarTurno || this.condiciones.condicionDerrota == CondicionesDerrota.PerderUnidadesOAlcanzarTurno)
			{
				if (turno > this.condiciones.indiceDerrota)
				{
					return true;
				}
			}
			if (this.condiciones.condicionDerrota == CondicionesDerrota.PerderTodosLosHormigueros || this.condiciones.condicionDerrota == CondicionesDerrota.PerderUnidadesOHormigueros)
			{
				int indice;
				for (indice = 0; indice < MaxEstructuras; indice++)
				{
					if (this.estructuras[indice] != null && this.estructuras[indice].tipo == EstructurasTipos.Hormiguero && this.estructuras[indice].ejercito != 1)
					{
						break;
					}
				}
				if (indice == MaxEstructuras)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Draws the board from army 0's view in layers: visible tiles with their contents and
		/// highlights, then status bars, the action icon and its button, the extra icon, the
		/// cursor, and finally the floating icons on top.
		/// </summary>
		public void Dibujar(SpriteBatch spriteBatch, SpriteFont fuenteTextos)
		{
			// Drawing starts one row and one column before the camera. Further down it runs to one
			// column past the right edge and up to three rows past the bottom, so partly visible
			// tiles are included.
			int filaInicial = (int)(this.camara.Y / this.altoCasilla - 1f);
			if (filaInicial < 0)
			{
				filaInicial = 0;
			}
			int columnaInicial = (int)(this.camara.X / this.anchoCasilla - 1f);
			if (columnaInicial < 0)
			{
				columnaInicial = 0;
			}
			bool terminado = false;
			bool inicioImpar;
			int columna;
			// Each row is drawn in two passes, even columns first and then odd ones, whatever the
			// parity of the first column. The odd columns, which sit lower, are therefore drawn
			// after the even ones and over them.
			if (columnaInicial % 2 == 0)
			{
				inicioImpar = false;
				columna = columnaInicial;
			}
			else
			{
				inicioImpar = true;
				columna = columnaInicial + 1;
			}
			int fila = filaInicial;
			while (!terminado)
			{
				if (columna < this.ancho && columna < (this.camara.X + this.anchoPantalla) / this.anchoCasilla + 1f)
				{
					// Terrain sprites taller than 71 pixels are drawn one row higher, 70 pixels
					// up, so their extra height rises above the tile.
					int elevacion = (Rectangulos.RectanguloTipo(Acciones.Terrenos, this.VerCasilla(columna, fila).terreno).Height <= 71) ? 0 : 1;
					// Water, grass and tall grass get base sprite 0 drawn beneath them; stone gets
					// sprite 0 or 60, depending on its stored code.
					if (this.VerTipoTerreno(columna, fila) == TipoTerreno.Agua || this.VerTipoTerreno(columna, fila) == TipoTerreno.Cesped || this.VerTipoTerreno(columna, fila) == TipoTerreno.HierbaAlta)
					{
						spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloTipo(Acciones.Terrenos, 0), this.ColorNeblina(columna, fila, 0));
					}
					else if (this.VerTipoTerreno(columna, fila) == TipoTerreno.Piedra)
					{
						if (this.VerCasilla(columna, fila).terreno - 30 <= 2)
						{
							spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloTipo(Acciones.Terrenos, 0), this.ColorNeblina(columna, fila, 0));
						}
						else
						{
							spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloTipo(Acciones.Terrenos, 60), this.ColorNeblina(columna, fila, 0));
						}
					}
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila - elevacion), Rectangulos.RectanguloTipo(Acciones.Terrenos, this.VerCasilla(columna, fila).terreno), this.ColorNeblina(columna, fila, 0));
					// When a unit was drawn on tall grass, the grass front sprite is drawn over
					// it.
					if (this.DibujarContenidoCasilla(spriteBatch, columna, fila))
					{
						if (this.VerTipoTerreno(columna, fila) == TipoTerreno.HierbaAlta)
						{
							spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila - elevacion), Rectangulos.RectanguloBoton(Acciones.HierbaAltaFrente), Color.White);
						}
					}
					// Movement highlights from MarcarMovimientos: 1 is drawn white and 2 orange.
					// Creation marks also use 1.
					if (this.VerCasilla(columna, fila).movimiento == 1)
					{
						spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.White);
					}
					else if (this.VerCasilla(columna, fila).movimiento == 2)
					{
						spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.Orange);
					}
					// The selected tile gets an orange-red mask and a faint frame only when it is
					// highlighted.
					if (this.casillaSeleccionada == new Point(columna, fila))
					{
						if (this.VerCasilla(columna, fila).movimiento > 0)
						{
							spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.OrangeRed);
							spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloBoton(Acciones.MarcoHexagono), new Color(256, 256, 256, 50));
						}
					}
					// Edge sprite for the first and last columns and the bottom row.
					if (columna == 0 || columna == this.ancho - 1 || fila == this.alto - 1)
					{
						spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(columna, fila), Rectangulos.RectanguloBoton(Acciones.BordeMapa), this.ColorNeblina(columna, fila, 0));
					}
					// Stepping by 2 keeps each pass on one column parity.
					columna += 2;
				}
				else if (!inicioImpar && columna % 2 == 0)
				{
					// When the even pass runs past the right edge, drawing switches to the odd
					// pass; when the odd pass ends, it moves to the next row.
					columna = columnaInicial + 1;
				}
				else if (inicioImpar && columna % 2 == 0)
				{
					columna = columnaInicial;
				}
				else
				{
					// The next row is drawn if it exists and starts less than three rows below the
					// bottom of the screen.
					if (fila + 1 < this.alto && fila + 1 < (this.camara.Y + this.altoPantalla) / this.altoCasilla + 3f)
					{
						fila++;
						if (inicioImpar)
						{
							columna = columnaInicial + 1;
						}
						else
						{
							columna = columnaInicial;
						}
					}
					else
					{
						terminado = true;
					}
				}
			}
			// Status bars are drawn for army 0's units and for army 1's units that army 0 can see;
			// other armies get none. Each fill is scaled to the value's share of its maximum and
			// drawn from the bottom up. Example: with a bar 40 pixels high, vida 15 of 20 gives a
			// 30-pixel fill starting 10 pixels down.
			for (int indice = 0; indice < MaxUnidades; indice++)
			{
				if (this.unidades[0, indice] != null)
				{
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidades[0, indice].posicion) + new Vector2(68f, -8f), Rectangulos.RectanguloBoton(Acciones.BarraEstado), Color.Black);
					int altura = (int)((float)this.unidades[0, indice].vida / (float)this.unidades[0, indice].vidaMax * Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height);
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidades[0, indice].posicion) + new Vector2(68f, -8 + Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height - altura), new Rectangle(Rectangulos.RectanguloBoton(Acciones.BarraEstado).X, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Y, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Width, altura), Color.Red);
					// Resistance and velocity share the second bar position, with velocity drawn
					// over resistance.
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidades[0, indice].posicion) + new Vector2(73f, -5f), Rectangulos.RectanguloBoton(Acciones.BarraEstado), Color.Black);
					altura = (int)((float)this.unidades[0, indice].puntosAccionResistenciaActual / (float)this.unidades[0, indice].puntosAccionResistenciaMax * Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height);
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidades[0, indice].posicion) + new Vector2(73f, -5 + Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height - altura), new Rectangle(Rectangulos.RectanguloBoton(Acciones.BarraEstado).X, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Y, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Width, altura), Color.BlueViolet);
					altura = (int)((float)this.unidades[0, indice].puntosAccionVelocidadActual / (float)this.unidades[0, indice].puntosAccionVelocidadMax * Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height);
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidades[0, indice].posicion) + new Vector2(73f, -5 + Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height - altura), new Rectangle(Rectangulos.RectanguloBoton(Acciones.BarraEstado).X, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Y, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Width, altura), Color.Aqua);
				}
				if (this.unidades[1, indice] != null && this.EsVisible(this.unidades[1, indice].posicion, 0))
				{
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidades[1, indice].posicion) + new Vector2(68f, -8f), Rectangulos.RectanguloBoton(Acciones.BarraEstado), Color.Black);
					int altura = (int)((float)this.unidades[1, indice].vida / (float)this.unidades[1, indice].vidaMax * Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height);
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidades[1, indice].posicion) + new Vector2(68f, -8 + Rectangulos.RectanguloBoton(Acciones.BarraEstado).Height - altura), new Rectangle(Rectangulos.RectanguloBoton(Acciones.BarraEstado).X, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Y, Rectangulos.RectanguloBoton(Acciones.BarraEstado).Width, altura), Color.Red);
				}
			}
			// fotogramaAccion / 5 picks one of the 81 by 71 cells across the sheet. The button
			// label is drawn twice, 1 pixel apart, in black then red, as a shadow. The default
			// case shows the attack label with the other-action icon.
			if (this.fotogramaAccion >= 0)
			{
				switch (this.tipoAccion)
				{
				case 0:
					spriteBatch.Draw(this.texturaIconosAccion, this.PosicionEnPantalla(this.posicionAccion), new Rectangle(81 * (this.fotogramaAccion / 5) + Rectangulos.RectanguloBoton(Acciones.IconoAtacar).X, Rectangulos.RectanguloBoton(Acciones.IconoAtacar).Y, 81, 71), Color.White);
					spriteBatch.Draw(this.texturaBotones, new Vector2(870f, 480f), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Atacar), new Vector2(919f, 484f), Color.Black);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Atacar), new Vector2(920f, 485f), Color.Red);
					break;
				case 1:
					spriteBatch.Draw(this.texturaIconosAccion, this.PosicionEnPantalla(this.posicionAccion), new Rectangle(81 * (this.fotogramaAccion / 5) + Rectangulos.RectanguloBoton(Acciones.IconoRecoger).X, Rectangulos.RectanguloBoton(Acciones.IconoRecoger).Y, 81, 71), Color.White);
					spriteBatch.Draw(this.texturaBotones, new Vector2(870f, 480f), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Recoger), new Vector2(919f, 484f), Color.Black);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Recoger), new Vector2(920f, 485f), Color.Red);
					break;
				case 2:
					spriteBatch.Draw(this.texturaIconosAccion, this.PosicionEnPantalla(this.posicionAccion), new Rectangle(81 * (this.fotogramaAccion / 5) + Rectangulos.RectanguloBoton(Acciones.IconoCurar).X, Rectangulos.RectanguloBoton(Acciones.IconoCurar).Y, 81, 71), Color.White);
					spriteBatch.Draw(this.texturaBotones, new Vector2(870f, 480f), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Curar), new Vector2(919f, 484f), Color.Black);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Curar), new Vector2(920f, 485f), Color.Red);
					break;
				default:
					spriteBatch.Draw(this.texturaIconosAccion, this.PosicionEnPantalla(this.posicionAccion), new Rectangle(81 * (this.fotogramaAccion / 5) + Rectangulos.RectanguloBoton(Acciones.IconoAccionOtra).X, Rectangulos.RectanguloBoton(Acciones.IconoAccionOtra).Y, 81, 71), Color.White);
					spriteBatch.Draw(this.texturaBotones, new Vector2(870f, 480f), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Atacar), new Vector2(919f, 484f), Color.Black);
					spriteBatch.DrawString(this.fuente, Cadenas.Texto(CTex.Atacar), new Vector2(920f, 485f), Color.Red);
					break;
				}
			}
			if (this.fotogramaIconoExtra >= 0)
			{
				// The extra icon's frame value selects its cell directly, without the division by
				// 5.
				spriteBatch.Draw(this.texturaIconosAccion, this.PosicionEnPantalla(this.posicionIconoExtra), new Rectangle(81 * this.fotogramaIconoExtra + Rectangulos.RectanguloBoton(Acciones.IconoExtra).X, Rectangulos.RectanguloBoton(Acciones.IconoExtra).Y, 81, 71), Color.White);
			}
			// The cursor is stored in board pixels, so the camera is subtracted here.
			spriteBatch.Draw(this.texturaHexagonos, this.posicionCursor - this.camara, Rectangulos.RectanguloBoton(Acciones.Cursor), Color.White);
			foreach (IconosYTextos icono in this.iconosYTextos)
			{
				icono.Dibujar(spriteBatch, fuenteTextos, this);
			}
		}
		
		/// <summary>
		/// Draws the selection highlight, the structure and the ground unit of one tile. It returns
		/// true only when a unit was drawn, which Dibujar uses to add the tall-grass front.
		/// Anthills are drawn even in fog, with their army's flag one row above; other structures
		/// are drawn only when army 0 can see them. Air units are not drawn here.
		/// </summary>
		private bool DibujarContenidoCasilla(SpriteBatch spriteBatch, int x, int y)
		{
			if (this.casillaSeleccionada == new Point(x, y))
			{
				spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.Red);
				spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y), Rectangulos.RectanguloBoton(Acciones.MarcoHexagono), Color.White);
			}
			if (this.VerEstructura(x, y) != null && this.VerEstructura(x, y).tipo == EstructurasTipos.Hormiguero)
			{
				if (this.estructuraSeleccionada != null && this.estructuraSeleccionada.posicion == new Point(x, y))
				{
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(new Point(x, y)), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.Red);
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y), Rectangulos.RectanguloBoton(Acciones.MarcoHexagono), Color.Red);
				}
				spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y) - new Vector2(0f, this.altoCasilla), Rectangulos.RectanguloTipo(Acciones.BanderaHormiguero, this.VerEstructura(x, y).ejercito), Color.White);
				spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y), Rectangulos.RectanguloEstructura(this.VerEstructura(x, y).tipo), Color.White);
			}
			else if (this.VerEstructura(x, y) != null && this.EsVisible(x, y, 0))
			{
				spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y), Rectangulos.RectanguloEstructura(this.VerEstructura(x, y).tipo), Color.White);
			}
			// A highlighted unit on this tile takes priority: army 0's is always drawn, others
			// only when visible. If it is hidden, no unit is drawn for the tile and false is
			// returned.
			if (this.unidadDestacada != null && new Point(x, y) == this.unidadDestacada.posicion)
			{
				if (this.unidadDestacada.ejercito == 0)
				{
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidadDestacada.posicion), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.Red);
					this.DibujarUnidad(spriteBatch, this.unidadDestacada);
					return true;
				}
				if (this.EsVisible(x, y, 0))
				{
					spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidadDestacada.posicion), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.Red);
					this.DibujarUnidad(spriteBatch, this.unidadDestacada);
					return true;
				}
			}
			else
			{
				// Otherwise army 0's ground unit is drawn regardless of fog and army 1's only when
				// visible, and the selected unit gets a red mask and frame.
				if (this.VerUnidadTierra(x, y) != null && this.VerUnidadTierra(x, y).ejercito == 0 && this.unidadDestacada != this.VerUnidadTierra(x, y))
				{
					if (this.unidadSeleccionada == this.VerUnidadTierra(x, y))
					{
						spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidadSeleccionada.posicion), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.Red);
						spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y), Rectangulos.RectanguloBoton(Acciones.MarcoHexagono), Color.Red);
					}
					this.DibujarUnidad(spriteBatch, this.VerUnidadTierra(x, y));
					return true;
				}
				else
				{
					if (this.VerUnidadTierra(x, y) != null && this.VerUnidadTierra(x, y).ejercito == 1 && this.EsVisible(x, y, 0) && this.unidadDestacada != this.VerUnidadTierra(x, y))
					{
						if (this.unidadSeleccionada == this.VerUnidadTierra(x, y))
						{
							spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(this.unidadSeleccionada.posicion), Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), Color.Red);
							spriteBatch.Draw(this.texturaHexagonos, this.PosicionEnPantalla(x, y), Rectangulos.RectanguloBoton(Acciones.MarcoHexagono), Color.Red);
						}
						this.DibujarUnidad(spriteBatch, this.VerUnidadTierra(x, y));
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Units are drawn 71 pixels above the tile's top-left corner, 30 more on Monticulo or
		/// Piedra, using the sprite for their type, army and facing.
		/// </summary>
		private void DibujarUnidad(SpriteBatch spriteBatch, Unidad unidad)
		{
			Vector2 desplazamiento = new Vector2(0f, -71f);
			if (this.VerTipoTerreno(unidad.posicion) == TipoTerreno.Monticulo || this.VerTipoTerreno(unidad.posicion) == TipoTerreno.Piedra)
			{
				desplazamiento += new Vector2(0f, -30f);
			}
			spriteBatch.Draw(this.texturaUnidades, this.PosicionEnPantalla(unidad.posicion) + desplazamiento, Rectangulos.RectanguloUnidad(unidad.tipoUnidad, unidad.ejercito, unidad.direccion), Color.White);
		}
		
		/// <summary>
		/// Loads the textures and font, then copies the MascaraHexagono pixels out of the hexagon
		/// sheet for cursor picking. It must run before Dibujar and before the cursor is moved.
		/// </summary>
		public void CargarContenido(ContentManager contenido)
		{
			this.texturaUnidades = contenido.Load<Texture2D>("Graficos/Unidades");
			this.texturaHexagonos = contenido.Load<Texture2D>("Graficos/Hexagonos");
			this.texturaIconosAccion = contenido.Load<Texture2D>("Graficos/IconosAccion");
			this.texturaBotones = contenido.Load<Texture2D>("Graficos/Botones");
			this.fuente = contenido.Load<SpriteFont>("Fuentes/Normal18");
			this.texturaHexagonos.GetData<Color>(0, Rectangulos.RectanguloBoton(Acciones.MascaraHexagono), this.mascaraHexagono, 0, this.mascaraHexagono.Length);
		}
		
		/// <summary>
		/// Checks levels 0 to nivel - 1, the tiles leading to the current one; the current tile
		/// itself is excluded by the caller's same-tile test.
		/// </summary>
		private bool EstaEnPila(Point posicion, Point[] pila, int nivel)
		{
			for (int indice = 0; indice < nivel; indice++)
			{
				if (pila[indice] == posicion)
				{
					return true;
				}
			}
			return false;
		}
	}
}
