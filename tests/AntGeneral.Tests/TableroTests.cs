/*
 * Checks the hex grid rules of Tablero directly, without the game loop. The tests cover neighbour
 * lookup on offset columns, hex distance, movement cost by terrain and unit type, marking of
 * reachable cells, pathfinding around a blocked cell, blocking by units and nests, and
 * step-by-step advance that stops beside a seen enemy or falls into an ambush from a hidden one.
 * Boards come from NuevoTablero, which other test classes also use to build saved games.
 */
using System.Linq;
using AntGeneral;
using Microsoft.Xna.Framework;
using Xunit;

namespace AntGeneral.Tests
{
    // Reglas del tablero en las que descansa el movimiento, sobre un Tablero construido como lo hace Partida
    [Collection("Juego")]
    public class TableroTests
    {
        /// <summary>
        /// Terrain codes written into the plan array; cells left at 0 are Tierra.
        /// </summary>
        internal const int Tierra = 0, HierbaAlta = 20, Piedra = 30;

        /// <summary>
        /// Fills a row-major terrain array where cell (x,y) sits at x + y * columnas; on 4 columns,
        /// (1,2) is index 9. Later entries for the same cell overwrite earlier ones.
        /// </summary>
        internal static Tablero NuevoTablero(int columnas, int filas, params (int x, int y, int terreno)[] casillas)
        {
            int[] plano = new int[columnas * filas];
            foreach (var c in casillas) plano[c.x + c.y * columnas] = c.terreno;
            return new Tablero(columnas, filas, plano, 2);
        }

        [Fact]
        public void VecinosEnColumnasParesEImparesYEnLosBordes()
        {
            // In this board, even columns have their side neighbours one row higher than odd
            // columns.
            Tablero tablero = NuevoTablero(5, 4);
            // Columna par: sus vecinos laterales suben una fila
            Assert.Equal(new Point(1, 1), tablero.Vecino(new Point(2, 2), MovimientosHexagono.ArribaIzquierda));
            Assert.Equal(new Point(3, 2), tablero.Vecino(new Point(2, 2), MovimientosHexagono.AbajoDerecha));
            // Columna impar: sus vecinos laterales bajan una fila
            Assert.Equal(new Point(0, 1), tablero.Vecino(new Point(1, 1), MovimientosHexagono.ArribaIzquierda));
            Assert.Equal(new Point(2, 2), tablero.Vecino(new Point(1, 1), MovimientosHexagono.AbajoDerecha));
            // Fuera del tablero no hay vecino: devuelve la misma casilla
            Assert.Equal(new Point(2, 0), tablero.Vecino(new Point(2, 0), MovimientosHexagono.Arriba));
            Assert.Equal(new Point(2, 0), tablero.Vecino(new Point(2, 0), MovimientosHexagono.ArribaDerecha));
            Assert.Equal(new Point(0, 3), tablero.Vecino(new Point(0, 3), MovimientosHexagono.AbajoIzquierda));
            Assert.Equal(new Point(3, 3), tablero.Vecino(new Point(3, 3), MovimientosHexagono.AbajoDerecha));
            Assert.Equal(new Point(4, 1), tablero.Vecino(new Point(4, 1), MovimientosHexagono.ArribaDerecha));
        }

        [Fact]
        public void DistanciaCuentaPasosDeHexagono()
        {
            Tablero tablero = NuevoTablero(8, 8);
            Assert.Equal(0, tablero.Distancia(new Point(3, 3), new Point(3, 3)));
            Assert.Equal(1, tablero.Distancia(new Point(2, 2), new Point(3, 2)));
            Assert.Equal(1, tablero.Distancia(new Point(1, 1), new Point(2, 2)));
            Assert.Equal(2, tablero.Distancia(new Point(0, 0), new Point(2, 1)));
            // Straight down costs one step per row; diagonal steps also shift columns, so (6,5) to
            // (1,2) takes 5 steps for 5 columns and 3 rows.
            Assert.Equal(3, tablero.Distancia(new Point(0, 0), new Point(0, 3)));
            Assert.Equal(5, tablero.Distancia(new Point(6, 5), new Point(1, 2)));
        }

        [Fact]
        public void CosteDeMovimientoSegunTerrenoYUnidad()
        {
            Tablero tablero = NuevoTablero(4, 4, (1, 2, HierbaAlta), (2, 1, Piedra));
            Point origen = new Point(1, 1);
            // Plain ground costs a soldier 2. Tall grass costs an explorer 3 and a soldier 6.
            Assert.Equal(2, tablero.CosteMovimiento(origen, UnidadTipo.HormigaSoldado, MovimientosHexagono.Arriba));
            Assert.Equal(3, tablero.CosteMovimiento(origen, UnidadTipo.HormigaExploradora, MovimientosHexagono.Abajo));
            Assert.Equal(6, tablero.CosteMovimiento(origen, UnidadTipo.HormigaSoldado, MovimientosHexagono.Abajo));
            // Stone is impassable, which shows up as a cost above 100 rather than a special value.
            Assert.True(tablero.CosteMovimiento(origen, UnidadTipo.HormigaSoldado, MovimientosHexagono.ArribaDerecha) > 100);
            // Salir del tablero nunca es posible
            Assert.True(tablero.CosteMovimiento(new Point(0, 0), UnidadTipo.HormigaSoldado, MovimientosHexagono.Arriba) > 100);
        }

        [Fact]
        public void MarcarMovimientosMarcaLoQueAlcanzanSusPuntos()
        {
            // An 11 by 7 board with stone east of the worker and tall grass west of it. The worker
            // has 8 speed points, and fog is updated first, as in a match.
            Tablero tablero = NuevoTablero(11, 7, (5, 3, Piedra), (3, 3, HierbaAlta));
            Unidad obrera = new Unidad(0, new Point(4, 3), MovimientosHexagono.Abajo, "obrera", UnidadTipo.HormigaObrera);
            tablero.AnadirUnidad(obrera);
            tablero.ActualizarNeblina(0);
            tablero.MarcarMovimientos(obrera);

            // By the notes here, 1 marks a reachable cell that leaves points to attack, 2 a
            // reachable cell with none left, and 0 an unreachable one.
            Assert.Equal(1, tablero.VerCasilla(4, 2).movimiento);       // a un paso: aún puede atacar
            Assert.NotEqual(0, tablero.VerCasilla(4, 0).movimiento);    // tres pasos de tierra: 6 de 8 puntos
            Assert.Equal(0, tablero.VerCasilla(5, 3).movimiento);       // piedra: intransitable
            // Going around the stone takes four ground steps of 2 each, using all 8 points, so the
            // cell is reached but marked 2.
            Assert.Equal(2, tablero.VerCasilla(8, 3).movimiento);       // cuatro pasos rodeando la piedra: sin puntos para atacar
            Assert.Equal(0, tablero.VerCasilla(9, 3).movimiento);       // cinco pasos: 10 de 8 puntos
            Assert.NotEqual(0, tablero.VerCasilla(3, 3).movimiento);    // hierba alta cuesta 4 a la obrera
        }

        [Fact]
        public void CalcularCaminoRodeaUnaCasillaBloqueada()
        {
            Tablero tablero = NuevoTablero(7, 5, (3, 2, Piedra));
            Unidad soldado = new Unidad(0, new Point(1, 2), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            tablero.AnadirUnidad(soldado);

            // The path lists the start and the goal cells.
            Point[] camino = tablero.CalcularCamino(soldado.posicion, new Point(5, 2), soldado);

            Assert.Equal(new Point(1, 2), camino.First());
            Assert.Equal(new Point(5, 2), camino.Last());
            Assert.DoesNotContain(new Point(3, 2), camino);
            for (int i = 1; i < camino.Length; i++)
                Assert.Equal(1, tablero.Distancia(camino[i - 1], camino[i]));
            // Five cells make four steps, the same as the straight distance, so going around the
            // stone costs no extra step here.
            Assert.Equal(5, camino.Length);
        }

        [Fact]
        public void LasUnidadesVisiblesBloqueanSalvoMientrasSeCalculaSinUnidadPropia()
        {
            Tablero tablero = NuevoTablero(8, 6);
            Unidad soldado = new Unidad(0, new Point(1, 1), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            Unidad enemigo = new Unidad(1, new Point(3, 2), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            tablero.AnadirUnidad(soldado);
            tablero.AnadirUnidad(enemigo);
            tablero.AnadirEstructura(new Estructura(new Point(2, 3), 1, EstructurasTipos.Hormiguero, 0));
            tablero.ActualizarNeblina(0);

            // Once army 0's fog is updated, the enemy is visible and blocks the soldier.
            Assert.True(tablero.EsCasillaBloqueada(enemigo.posicion, soldado));
            Assert.True(tablero.EsCasillaNoTransitable(enemigo.posicion, soldado));
            Assert.False(tablero.EsCasillaNoTransitable(soldado.posicion, soldado));   // su propia casilla
            // With sinUnidadPropia set, units no longer block, but the nest at (2,3) still does.
            tablero.sinUnidadPropia = true;
            Assert.False(tablero.EsCasillaBloqueada(enemigo.posicion, soldado));
            Assert.False(tablero.EsCasillaNoTransitable(enemigo.posicion, soldado));
            Assert.True(tablero.EsCasillaBloqueada(new Point(2, 3), soldado));         // los nidos bloquean siempre
        }

        [Fact]
        public void AvanzarSeParaJuntoAUnEnemigoVisibleYCaeEnEmboscadaJuntoAUnoOculto()
        {
            // Strings are loaded because the ambush raises a message.
            Cadenas.Cargar(ContenidoTests.NuevoContenedor());                          // el aviso de emboscada
            Tablero tablero = NuevoTablero(12, 4);
            Unidad soldadoEmboscado = new Unidad(0, new Point(0, 1), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            Unidad oculto = new Unidad(1, new Point(4, 0), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            tablero.AnadirUnidad(soldadoEmboscado);
            tablero.AnadirUnidad(oculto);
            tablero.ActualizarNeblina(0);
            Assert.False(tablero.EsVisible(oculto.posicion, 0));
            // The path runs along row 1 from x 0 to 9.
            Point[] camino = Enumerable.Range(0, 10).Select(x => new Point(x, 1)).ToArray();
            int resultado;
            while ((resultado = tablero.AvanzarPaso(soldadoEmboscado, camino, camino.Last())) == 0) ;
            Assert.Equal(3, resultado);                                             // emboscada
            // The hidden enemy at (4,0) stops the soldier right below it at (4,1) and takes both
            // its attacks and its moves.
            Assert.Equal(new Point(4, 1), soldadoEmboscado.posicion);
            Assert.Equal(0, soldadoEmboscado.numeroAtaquesActual);
            Assert.Equal(0, soldadoEmboscado.numeroMovimientosActual);

            Tablero otro = NuevoTablero(12, 4);
            Unidad soldado = new Unidad(0, new Point(0, 1), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            Unidad visto = new Unidad(1, new Point(3, 0), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            otro.AnadirUnidad(soldado);
            otro.AnadirUnidad(visto);
            otro.ActualizarNeblina(0);
            while ((resultado = otro.AvanzarPaso(soldado, camino, new Point(4, 1))) == 0) ;
            Assert.Equal(2, resultado);                                             // se detiene al lado
            Assert.Equal(1, otro.Distancia(soldado.posicion, visto.posicion));
            Assert.Equal(soldado.numeroAtaquesPorTurno, soldado.numeroAtaquesActual);      // y aún puede atacar
        }
    }
}
