/*
 * Draws a minimap of the board: a background panel, then for each cell a terrain swatch, a
 * structure mark and a dot for any ant, all cut from one sprite sheet and placed on a staggered
 * grid centred on screen. Fog and visibility are asked of the board for army 0, so enemy units and
 * resources appear only where that side can see. Actualizar tells the caller when to close the
 * map. CargarTexturas must run before Dibujar, which needs texPaneles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace AntGeneral
{
    class Mapa
    {
        Texture2D texPaneles;

        /// <summary>
        /// Board read every frame for its size, terrain, structures, units and fog.
        /// </summary>
        Tablero tablero;

        //Coordenadas del mapa desde la coordenada 0,0
        Point mapaPosicion;

        //Espaciado entre las columnas y filas en entero
        private int espacioEntreColumnas = 16;
        /// <summary>
        /// Rows are 18 pixels apart, and odd columns drop by half of that, 9 pixels.
        /// </summary>
        private int espacioEntreFilas = 18;

        public Mapa(Tablero tabl)
        {
            this.tablero = tabl;
            // Centres the grid on (635, 360), then shifts y up 9 and down 4. For a 40 by 30 board:
            // x = 635 - 320 = 315 and y = 360 - 270 - 9 + 4 = 85.
            mapaPosicion = new Point(635 - espacioEntreColumnas * tablero.ancho / 2, 
                360 - espacioEntreFilas * tablero.alto / 2 - espacioEntreFilas / 2 + 4);
        }

        /// <summary>
        /// Loads the one sheet holding the panel, terrain, structure and unit swatches.
        /// </summary>
        public void CargarTexturas(ContentManager contenedor)
        {
            texPaneles=contenedor.Load<Texture2D>("Graficos/Paneles");
        }

        /// <summary>
        /// Returns 0 to close the map when Enter, Space, A, Start, B or D-pad up is pressed, and 1
        /// to keep it open, the opposite of Ayuda's return convention.
        /// </summary>
        public int Actualizar()
        {
            if (ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) ||
                ControlEntrada.Pulsado(Buttons.A) || ControlEntrada.Pulsado(Buttons.Start) ||
                ControlEntrada.Pulsado(Buttons.B) || ControlEntrada.Pulsado(Buttons.DPadUp)) return 0;    

            return 1;
        }

        public void Dibujar(SpriteBatch coleccionSprite)
        {
            //Fondo
            coleccionSprite.Draw(texPaneles, new Vector2(640f, 360f), Rectangulos.RectanguloBoton(Acciones.Panelito), Color.White, 0f, new Vector2(Rectangulos.RectanguloBoton(Acciones.Panelito).Width / 2, Rectangulos.RectanguloBoton(Acciones.Panelito).Height / 2), 1f,
                SpriteEffects.None, 1f);

            //Se dibuja cada casilla
            for (int y = 0; y < tablero.alto; y++)
            {
                // Terrain swatches sit every 23 pixels from the ColoresTerrenoJuego origin, so
                // Piedra (value 3) is cut at that x plus 69; it is tinted with the fog colour for
                // army 0.
                for (int x = 0; x < tablero.ancho; x++)
                {
                    //Se dibuja el terreno de la casilla
                    coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                        new Rectangle((int)tablero.VerTipoTerreno(x, y) * 23 +
                            Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).X,
                            Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).Y,
                            24,
                            19), 
                            tablero.ColorNeblina(x, y, 0));

                    //Si esa casilla contiene una estructura se dibuja, puede ser o un hormiguero o un resto de comida o semilla
                    if (tablero.VerCasilla(x, y).estructura!=null)
                    {
                        //Hormigueros, segun el ejercito al que pertenecen
                        if (tablero.VerEstructura(x, y).tipo==EstructurasTipos.Hormiguero)
                        {
                        // Nests are drawn even under fog, tinted like the terrain, with the swatch
                        // picked by owning army at 207 + ejercito * 23, so army 1 uses offset 230.
                        // Any other structure type shares the swatch at 253 and is drawn only
                        // where army 0 can see.
                        coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                            new Rectangle(207 +
                                tablero.VerEstructura(x, y).ejercito * 23 +
                                Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).X,
                                Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).Y,
                                24,
                                19), tablero.ColorNeblina(x, y, 0));
                        }
                        else if (tablero.EsVisible(x, y,0))
                        {
                            //Resto de alimentos o semillas
                            coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                                new Rectangle(
                                    253 +
                                    Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).X,
                                    Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).Y,
                                    24,
                                    19), Color.White);

                        }
                    }
                    //Si la casilla tiene una unidad se dibujan la hormiga y el indicador de color
                    if (tablero.VerCasilla(x, y).unidadTierra != null)
                    {
                        // Army 0's units are always marked, with the swatch at 161, whatever the
                        // fog.
                        if (tablero.VerCasilla(x, y).unidadTierra.ejercito == 0)
                        {
                            //Si es del jugador se le dibuja el circulo azul
                            coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                                new Rectangle(161 +
                                Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).X,
                                Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).Y,
                                24,
                                19), Color.White);
                        }
                        else
                        {
                            // Units of other armies, swatch 184, are drawn only on cells visible
                            // to army 0, so hidden enemies leave no mark.
                            if (tablero.EsVisible(x, y, 0))
                            {
                                //Si es enemigo circulo rojo y si esta invisible no ponemos nada
                                coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                                    new Rectangle(184 +
                                    Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).X,

                                Rectangulos.RectanguloBoton(Acciones.ColoresTerrenoJuego).Y,
                                24,
                                19), Color.White);
                            }
                        }
                    }

                }
            }

        }

        //Ajusta la posición del mapa en pantalla si al casilla es par o impar
        public Vector2 PosicionCasillaPantalla(int x, int y)
        {
            // Even columns sit on the row line and odd ones 9 pixels lower, a staggered layout;
            // with mapaPosicion (315, 85), cell (3, 2) lands at (363, 130).
            if (x % 2 == 0)
                return new Vector2(x * espacioEntreColumnas + mapaPosicion.X,
                    y * espacioEntreFilas + mapaPosicion.Y);
            else
                return new Vector2(x * espacioEntreColumnas + mapaPosicion.X,
                    y * espacioEntreFilas + espacioEntreFilas / 2 + mapaPosicion.Y);
        }


    }
}
