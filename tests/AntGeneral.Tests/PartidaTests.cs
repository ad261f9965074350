/*
 * Plays real matches started from the main menu and driven by the keyboard. EnPartida gathers the
 * helpers: reading Partida's private estado, starting a level through the menus, placing the
 * cursor and pressing a key, waiting for the next order, adding units with fog refreshed for both
 * armies, and finding an own unit or a free neighbour cell. PartidaTests seeds Aleatorio.generador
 * with 7 before each test so combat rolls repeat. It then checks moving and fog, melee and ranged
 * attacks, gathering, healing, conquering a nest, buying a unit, the information windows, unit
 * cycling and cancelling the end of a turn.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AntGeneral;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AntGeneral.Tests
{
    // Una partida real, empezada desde el menú, con el teclado
    internal static class EnPartida
    {
        public static EstadoAccion Estado(Partida partida)
        {
            // Reads the private estado field by reflection. If the field were renamed, GetField
            // would return null and GetValue would throw a NullReferenceException.
            return (EstadoAccion)typeof(Partida).GetField("estado", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(partida);
        }

        // Nueva partida > nivel n > nueva campaña; pasados los 3 de la prueba, la prueba la quita la propia llamada del test
        public static Partida Empezar(Game1 juego, int nivel)
        {
            // Levels above 3 need trial mode off, so it is cleared here together with setting
            // juego.ajusteJuego.
            if (nivel > 3)
            {
                Guide.IsTrialMode = false;
                juego.ajusteJuego = 10;
            }
            // Enter opens Nueva partida and Down plus Enter enters the level selector. Each Right
            // adds one level from 1, so level 4 takes three presses.
            Jugador.Pulsar(juego, Keys.Enter, Keys.Down, Keys.Enter);
            for (int i = 1; i < nivel; i++) Jugador.Pulsar(juego, Keys.Right);
            // Enter leaves the selector, and Up plus Enter starts the campaign.
            Jugador.Pulsar(juego, Keys.Enter, Keys.Up, Keys.Enter);
            Partida partida = Jugador.EsperarPartida(juego);
            // A new match opens on its objectives screen. Enter dismisses it, and the assertion
            // confirms the match now takes orders.
            Jugador.Esperar(juego, () => Estado(partida) == EstadoAccion.Objetivos);
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal(EstadoAccion.EsperandoOrden, Estado(partida));
            return partida;
        }

        // El cursor en una casilla y la tecla de acción
        public static void Ordenar(Game1 juego, Partida partida, Point casilla, Keys tecla = Keys.Space)
        {
            // Sets the cursor directly instead of moving it with the arrows. One frame lets the
            // match react to the new cell, for example by showing the attack icon, before the key
            // is pressed.
            partida.tablero.casillaSeleccionada = casilla;
            juego.RunOneFrame();
            Jugador.Pulsar(juego, tecla);
        }

        public static void EsperarOrden(Game1 juego, Partida partida)
        {
            // Passes a limit of 3000 so move and attack animations can finish before the wait
            // gives up.
            Jugador.Esperar(juego, () => Estado(partida) == EstadoAccion.EsperandoOrden, 3000);
        }

        public static Unidad Poner(Partida partida, int ejercito, UnidadTipo tipo, Point casilla)
        {
            // The unit faces Abajo and is named after its type.
            Unidad unidad = new Unidad(ejercito, casilla, MovimientosHexagono.Abajo, tipo.ToString(), tipo);
            Assert.True(partida.tablero.AnadirUnidad(unidad));
            // Refreshes fog for both armies, so the new unit is seen or hidden at once, as the
            // movement and ambush rules require.
            partida.tablero.ActualizarNeblina(0);
            partida.tablero.ActualizarNeblina(1);
            return unidad;
        }

        public static Unidad Propia(Partida partida, UnidadTipo tipo)
        {
            // Takes the first matching unit of army 0 by slot order; First throws if the level has
            // none of that type.
            return Enumerable.Range(0, 100).Select(i => partida.tablero.unidades[0, i]).First(u => u != null && u.tipoUnidad == tipo);
        }

        // Una casilla libre y transitable junto a otra
        public static Point Libre(Tablero tablero, Point junto)
        {
            // Tries the six directions in enum order, from Arriba to ArribaIzquierda. Vecino
            // returns the same cell when it would leave the board, so p != junto skips the edges.
            // A soldier cost under 100 marks ground a unit can stand on.
            for (MovimientosHexagono d = MovimientosHexagono.Arriba; d <= MovimientosHexagono.ArribaIzquierda; d++)
            {
                Point p = tablero.Vecino(junto, d);
                if (p != junto && tablero.VerUnidadTierra(p) == null && tablero.VerEstructura(p) == null
                    && Unidad.CosteMovimiento(UnidadTipo.HormigaSoldado, tablero.VerTipoTerreno(p)) < 100)
                    return p;
            }
            // Fails loudly rather than returning a cell that would make the test misleading.
            throw new InvalidOperationException("sin casilla libre junto a " + junto);
        }
    }

    [Collection("Juego")]
    public class PartidaTests : PruebaDeJuego
    {
        public PartidaTests()
        {
            // A fixed seed makes combat results the same on every run.
            Aleatorio.generador = new Random(7);
        }

        [Fact]
        public void MoverPagaElTerrenoYLevantaLaNiebla()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 1);
            Tablero tablero = partida.tablero;
            Unidad soldado = EnPartida.Propia(partida, UnidadTipo.HormigaSoldado);
            EnPartida.Ordenar(juego, partida, soldado.posicion);                      // seleccionar
            Assert.Same(soldado, tablero.unidadSeleccionada);
            // Scans column by column for the first cell marked reachable at exactly two hex steps
            // from the soldier.
            Point destino = Enumerable.Range(0, tablero.ancho).SelectMany(x => Enumerable.Range(0, tablero.alto).Select(y => new Point(x, y)))
                .First(p => tablero.VerCasilla(p).movimiento > 0 && tablero.Distancia(soldado.posicion, p) == 2);
            // The cost is computed before the move, because afterwards the soldier sits on the
            // destination.
            int coste = tablero.CosteCamino(soldado.posicion, destino, soldado);

            EnPartida.Ordenar(juego, partida, destino);
            Assert.Equal(EstadoAccion.Moviendo, EnPartida.Estado(partida));
            EnPartida.EsperarOrden(juego, partida);

            Assert.Equal(destino, soldado.posicion);
            Assert.Same(soldado, tablero.VerUnidadTierra(destino));
            // The soldier starts with 8 speed points; two steps of plain ground at 2 each would
            // leave 4.
            Assert.Equal(8 - coste, soldado.puntosAccionVelocidadActual);
            // Even with points left, one move uses up the turn's movement.
            Assert.Equal(0, soldado.numeroMovimientosActual);
            Assert.True(tablero.EsVisible(destino, 0));
        }

        [Fact]
        public void AtacarCuerpoACuerpoHiereAlDefensorYGastaElAtaque()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 1);
            Unidad soldado = EnPartida.Propia(partida, UnidadTipo.HormigaSoldado);
            // Puts an enemy worker on a free cell beside the soldier, so a melee attack is
            // possible.
            Unidad enemigo = EnPartida.Poner(partida, 1, UnidadTipo.HormigaObrera, EnPartida.Libre(partida.tablero, soldado.posicion));
            EnPartida.Ordenar(juego, partida, soldado.posicion);
            partida.tablero.casillaSeleccionada = enemigo.posicion;
            juego.RunOneFrame();
            // After the cursor is placed on the enemy, one frame is enough for fotogramaAccion to
            // leave -1.
            Assert.NotEqual(-1, partida.tablero.fotogramaAccion);                   // el icono de atacar, antes de pulsar

            Jugador.Pulsar(juego, Keys.Space);
            Assert.Equal(EstadoAccion.Atacando, EnPartida.Estado(partida));
            EnPartida.EsperarOrden(juego, partida);

            // Exactly one attack is spent, and the defender loses life.
            Assert.Equal(soldado.numeroAtaquesPorTurno - 1, soldado.numeroAtaquesActual);
            Assert.True(enemigo.vida < enemigo.vidaMax);
        }

        [Fact]
        public void LaHondaAtacaADosCasillasSinRespuesta()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Level 4 is used because it starts with a slinger.
            Partida partida = EnPartida.Empezar(juego, 4);
            Tablero tablero = partida.tablero;
            Unidad honda = EnPartida.Propia(partida, UnidadTipo.HormigaHonda);
            Point cerca = EnPartida.Libre(tablero, honda.posicion);
            Point lejos = EnPartida.Libre(tablero, cerca);
            while (tablero.Distancia(honda.posicion, lejos) != 2) lejos = EnPartida.Libre(tablero, lejos);
            Unidad enemigo = EnPartida.Poner(partida, 1, UnidadTipo.HormigaSoldado, lejos);
            EnPartida.Ordenar(juego, partida, honda.posicion);

            EnPartida.Ordenar(juego, partida, enemigo.posicion);
            Assert.Equal(EstadoAccion.AtacandoADistancia, EnPartida.Estado(partida));
            EnPartida.EsperarOrden(juego, partida);

            Assert.Equal(honda.numeroAtaquesPorTurno - 1, honda.numeroAtaquesActual);
            // The slinger keeps full life, because a ranged attack draws no counterattack.
            Assert.Equal(honda.vidaMax, honda.vida);                                  // a distancia no hay respuesta
            Assert.True(enemigo.vida < enemigo.vidaMax);
        }

        [Fact]
        public void RecogerMenguaLaEstructuraYSumaRecursos()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 2);
            Tablero tablero = partida.tablero;
            Estructura semillas = tablero.estructuras.First(e => e != null && e.tipo == EstructurasTipos.RecursoSemillas);
            int cantidad = semillas.cantidad, recursos = tablero.recursos[0];
            // The worker is placed on the seed structure itself. Selecting it and then pressing on
            // its own cell issues the gather order.
            Unidad obrera = EnPartida.Poner(partida, 0, UnidadTipo.HormigaObrera, semillas.posicion);
            EnPartida.Ordenar(juego, partida, obrera.posicion);                       // seleccionar
            EnPartida.Ordenar(juego, partida, obrera.posicion);                       // recoger
            Assert.Equal(EstadoAccion.Recogiendo, EnPartida.Estado(partida));
            EnPartida.EsperarOrden(juego, partida);

            Assert.True(semillas.cantidad < cantidad);
            // The resources gained equal what the structure lost, so nothing is created or wasted.
            Assert.Equal(recursos + cantidad - semillas.cantidad, tablero.recursos[0]);
            // For the player's worker, gathering leaves its attack count at 0.
            Assert.Equal(0, obrera.numeroAtaquesActual);

            // Una obrera enemiga recoge en la niebla: sin animación, pero recoge igual
            Estructura oculta = tablero.estructuras.First(e => e != null && e != semillas && e.tipo != EstructurasTipos.Hormiguero
                && !tablero.EsVisible(e.posicion, 0) && tablero.VerUnidadTierra(e.posicion) == null);
            cantidad = oculta.cantidad; recursos = tablero.recursos[1];
            Unidad enemiga = EnPartida.Poner(partida, 1, UnidadTipo.HormigaObrera, oculta.posicion);
            // RecogerRecurso is called directly. A hidden enemy gather finishes on its first
            // Actualizar, with no animation frames.
            Assert.Equal(EstadoAccion.Terminada, new RecogerRecurso(enemiga, oculta, tablero).Actualizar());
            // The gain is capped at 5: an amount of 3 gives 3, while 12 gives 5.
            Assert.Equal(recursos + Math.Min(5, cantidad), tablero.recursos[1]);
            // Unlike the player's worker above, the enemy worker uses up exactly one attack.
            Assert.Equal(enemiga.numeroAtaquesPorTurno - 1, enemiga.numeroAtaquesActual);
        }

        [Fact]
        public void LaMedicaCuraAUnaHormigaPropiaHerida()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 4);
            Unidad medica = EnPartida.Propia(partida, UnidadTipo.HormigaMedico);
            Unidad herida = EnPartida.Poner(partida, 0, UnidadTipo.HormigaSoldado, EnPartida.Libre(partida.tablero, medica.posicion));
            // Life is set below the maximum so the heal has room to act.
            herida.vida = 10;
            EnPartida.Ordenar(juego, partida, medica.posicion);

            EnPartida.Ordenar(juego, partida, herida.posicion);
            Assert.Equal(EstadoAccion.Curando, EnPartida.Estado(partida));
            EnPartida.EsperarOrden(juego, partida);

            Assert.True(herida.vida > 10);
            // The heal raises life but never past vidaMax.
            Assert.True(herida.vida <= herida.vidaMax);
            Assert.Equal(medica.numeroAtaquesPorTurno - 1, medica.numeroAtaquesActual);
        }

        [Fact]
        public void ConquistarUnNidoEnemigoLoCambiaDeEjercito()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 1);
            Tablero tablero = partida.tablero;
            // An enemy nest with a soldier of army 0 and an enemy guard beside it.
            Estructura nido = tablero.estructuras.First(e => e != null && e.tipo == EstructurasTipos.Hormiguero && e.ejercito == 1);
            Unidad soldado = EnPartida.Poner(partida, 0, UnidadTipo.HormigaSoldado, EnPartida.Libre(tablero, nido.posicion));
            Unidad guardia = EnPartida.Poner(partida, 1, UnidadTipo.HormigaObrera, EnPartida.Libre(tablero, nido.posicion));
            EnPartida.Ordenar(juego, partida, soldado.posicion);
            EnPartida.Ordenar(juego, partida, nido.posicion);
            // With an enemy next to the nest the order is refused: the owner stays 1 and the match
            // goes back to waiting.
            Assert.Equal(1, nido.ejercito);                                           // con un enemigo al lado no se puede
            Assert.Equal(EstadoAccion.EsperandoOrden, EnPartida.Estado(partida));

            // Once the guard is removed, the same order on the nest starts the conquest.
            tablero.EliminarUnidad(guardia);
            EnPartida.Ordenar(juego, partida, nido.posicion);
            Assert.Equal(EstadoAccion.Conquistando, EnPartida.Estado(partida));
            EnPartida.EsperarOrden(juego, partida);

            Assert.Equal(0, nido.ejercito);
        }

        [Fact]
        public void ElNidoVendeUnaHormigaYSeColocaJuntoAEl()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 4);
            Tablero tablero = partida.tablero;
            Estructura nido = tablero.estructuras.First(e => e != null && e.tipo == EstructurasTipos.Hormiguero && e.ejercito == 0);
            int recursos = tablero.recursos[0];

            // Pressing on an own nest opens its buy menu.
            EnPartida.Ordenar(juego, partida, nido.posicion);
            Assert.Equal(EstadoAccion.MenuNido, EnPartida.Estado(partida));
            Jugador.Pulsar(juego, Keys.B);                                            // B cancela
            Assert.Equal(EstadoAccion.EsperandoOrden, EnPartida.Estado(partida));

            EnPartida.Ordenar(juego, partida, nido.posicion);
            // Enter buys the first entry, a worker, and the match then waits for a cell to place
            // it.
            Jugador.Pulsar(juego, Keys.Enter);                                        // la primera: obrera
            Assert.Equal(EstadoAccion.ColocandoUnidad, EnPartida.Estado(partida));
            Point sitio = EnPartida.Libre(tablero, nido.posicion);
            // The chosen cell must be one the placement marked as valid.
            Assert.True(tablero.VerCasilla(sitio).movimiento > 0);
            EnPartida.Ordenar(juego, partida, sitio);
            EnPartida.EsperarOrden(juego, partida);

            Assert.Equal(UnidadTipo.HormigaObrera, tablero.VerUnidadTierra(sitio).tipoUnidad);
            Assert.Equal(0, tablero.VerUnidadTierra(sitio).ejercito);
            // The worker's price comes off army 0's resources.
            Assert.Equal(recursos - Unidad.PrecioUnidad(UnidadTipo.HormigaObrera), tablero.recursos[0]);
        }

        [Fact]
        public void VentanasSeleccionYFinDeTurnoDesdeElTeclado()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 1);
            Tablero tablero = partida.tablero;
            Unidad soldado = EnPartida.Propia(partida, UnidadTipo.HormigaSoldado);

            EnPartida.Ordenar(juego, partida, soldado.posicion, Keys.X);
            Assert.Equal(EstadoAccion.Detalles, EnPartida.Estado(partida));
            Jugador.Pulsar(juego, Keys.Enter);
            Jugador.Pulsar(juego, Keys.M);
            Assert.Equal(EstadoAccion.MapaGeneral, EnPartida.Estado(partida));
            Jugador.Pulsar(juego, Keys.Enter);
            Jugador.Pulsar(juego, Keys.I);
            Assert.Equal(EstadoAccion.Objetivos, EnPartida.Estado(partida));
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal(EstadoAccion.EsperandoOrden, EnPartida.Estado(partida));

            // S selects a unit and then the next one, A goes back to the first, and B clears the
            // selection.
            Jugador.Pulsar(juego, Keys.S);
            Unidad primera = tablero.unidadSeleccionada;
            Assert.NotNull(primera);
            Jugador.Pulsar(juego, Keys.S);
            Assert.NotSame(primera, tablero.unidadSeleccionada);
            Jugador.Pulsar(juego, Keys.A);
            Assert.Same(primera, tablero.unidadSeleccionada);
            Jugador.Pulsar(juego, Keys.B);
            Assert.Null(tablero.unidadSeleccionada);

            // Enter with nothing selected asks to end the turn. B answers no, so the turn stays at
            // 1.
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal(EstadoAccion.ConfirmarFinTurno, EnPartida.Estado(partida));
            Jugador.Pulsar(juego, Keys.B);                                            // no
            Jugador.Esperar(juego, () => EnPartida.Estado(partida) == EstadoAccion.EsperandoOrden);
            Assert.Equal(1, partida.turno);
        }
    }
}
