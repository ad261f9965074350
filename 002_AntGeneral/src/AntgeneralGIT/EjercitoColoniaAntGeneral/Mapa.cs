using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace AntGeneral
{
    class Mapa
    {
        Texture2D texPaneles;

        Tablero tablero;

        //Coordenadas del mapa desde la coordenada 0,0
        Point mapaPosicion;

        //Espaciado entre las columnas y filas en entero
        private int espacioEntreColumnas = 16;
        private int espacioEntreFilas = 18;

        public Mapa(Tablero tabl)
        {
            this.tablero = tabl;
            mapaPosicion = new Point(635 - espacioEntreColumnas * tablero.numeroColumnas / 2, 
                360 - espacioEntreFilas * tablero.numeroFilas / 2 - espacioEntreFilas / 2 + 4);
        }

        public void CargarTexturas(ContentManager contenedor)
        {
            texPaneles=contenedor.Load<Texture2D>("Graficos/Paneles");
        }

        public int Actualizar()
        {
            if (AuxEstadoMando.Pulsado(Keys.Enter) || AuxEstadoMando.Pulsado(Keys.Space) ||
                AuxEstadoMando.Pulsado(Buttons.A) || AuxEstadoMando.Pulsado(Buttons.Start) ||
                AuxEstadoMando.Pulsado(Buttons.B) || AuxEstadoMando.Pulsado(Buttons.DPadUp)) return 0;    

            return 1;
        }

        public void Dibujar(SpriteBatch coleccionSprite)
        {
            //Fondo
            coleccionSprite.Draw(texPaneles, new Vector2(640f, 360f), OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.Panelito), Color.White, 0f, new Vector2(OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.Panelito).Width / 2, OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.Panelito).Height / 2), 1f,
                SpriteEffects.None, 1f);

            //Se dibuja cada casilla
            for (int y = 0; y < tablero.numeroFilas; y++)
            {
                for (int x = 0; x < tablero.numeroColumnas; x++)
                {
                    //Se dibuja el terreno de la casilla
                    coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                        new Rectangle((int)tablero.ObtenerTerreno(x, y) * 23 +
                            OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).X,
                            OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).Y,
                            24,
                            19), 
                            tablero.TerrenoCasillaColor(x, y, 0));

                    //Si esa casilla contiene una estructura se dibuja, puede ser o un hormiguero o un resto de comida o semilla
                    if (tablero.TableroCasilla(x, y).estructura!=null)
                    {
                        //Hormigueros, segun el ejercito al que pertenecen
                        if (tablero.AvisosObtenerEstructura(x, y).tipo==EstructurasTipos.Hormiguero)
                        {
                        coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                            new Rectangle(207 +
                                tablero.AvisosObtenerEstructura(x, y).ejercito * 23 +
                                OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).X,
                                OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).Y,
                                24,
                                19), tablero.TerrenoCasillaColor(x, y, 0));
                        }
                        else if (tablero.FogOfWarCasillaActiva(x, y,0))
                        {
                            //Resto de alimentos o semillas
                            coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                                new Rectangle(
                                    253 +
                                    OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).X,
                                    OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).Y,
                                    24,
                                    19), Color.White);

                        }
                    }
                    //Si la casilla tiene una unidad se dibujan la hormiga y el indicador de color
                    if (tablero.TableroCasilla(x, y).unidadTierra != null)
                    {
                        if (tablero.TableroCasilla(x, y).unidadTierra.ejercito == 0)
                        {
                            //Si es del jugador se le dibuja el circulo azul
                            coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                                new Rectangle(161 +
                                OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).X,
                                OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).Y,
                                24,
                                19), Color.White);
                        }
                        else
                        {
                            if (tablero.FogOfWarCasillaActiva(x, y, 0))
                            {
                                //Si es enemigo circulo rojo y si esta invisible no ponemos nada
                                coleccionSprite.Draw(texPaneles, PosicionCasillaPantalla(x, y),
                                    new Rectangle(184 +
                                    OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).X,

                                OperacionesInstanciacion.ObtenRectanguloFrontPaneles(EstructuraFrontPaneles.coloresTerrenoJuego).Y,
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
            if (x % 2 == 0)
                return new Vector2(x * espacioEntreColumnas + mapaPosicion.X,
                    y * espacioEntreFilas + mapaPosicion.Y);
            else
                return new Vector2(x * espacioEntreColumnas + mapaPosicion.X,
                    y * espacioEntreFilas + espacioEntreFilas / 2 + mapaPosicion.Y);
        }


    }
}
