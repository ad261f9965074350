/*
 * Drives a seeded game from the menu into a match, moves one own soldier, ends the turn, and
 * checks that the AI turn moves an enemy closer, damages an own unit and restores the soldier's
 * counters for turn 2.
 */
using System;
using System.IO;
using System.Linq;
using AntGeneral;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AntGeneral.Tests
{
    [Collection("Juego")]
    public class TurnoIATests : PruebaDeJuego
    {
        [Fact]
        public void ElEnemigoSeAcercaAtacaYDevuelveElTurno()
        {
            // A fixed seed makes the AI's choices repeat on every run.
            Aleatorio.generador = new Random(3);
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 1);
            Tablero tablero = partida.tablero;
            // Row 0 of the unit grid is read as the player's side and row 1 as the enemy's,
            // skipping empty slots.
            Unidad[] propias = Enumerable.Range(0, 100).Select(i => tablero.unidades[0, i]).Where(u => u != null).ToArray();
            Unidad[] enemigas = Enumerable.Range(0, 100).Select(i => tablero.unidades[1, i]).Where(u => u != null).ToArray();
            Func<Unidad, int> cercania = e => propias.Min(p => tablero.Distancia(e.posicion, p.posicion));
            int[] antes = enemigas.Select(cercania).ToArray();
            Unidad soldado = EnPartida.Propia(partida, UnidadTipo.HormigaSoldado);
            EnPartida.Ordenar(juego, partida, soldado.posicion);
            EnPartida.Ordenar(juego, partida, EnPartida.Libre(tablero, soldado.posicion));
            EnPartida.EsperarOrden(juego, partida);
            Assert.Equal(0, soldado.numeroMovimientosActual);

            Jugador.Pulsar(juego, Keys.Enter, Keys.Space);                              // fin de turno: sí
            juego.RunOneFrame();
            Assert.Equal(EstadoAccion.TurnoIA, EnPartida.Estado(partida));
            // Waits for the turn notice, bounded by the 20000 limit.
            Jugador.Esperar(juego, () => EnPartida.Estado(partida) == EstadoAccion.AvisoTurno, 20000);

            Assert.Equal(2, partida.turno);
            // Passes if at least one enemy ended strictly closer.
            Assert.Contains(enemigas.Select(cercania).Zip(antes, (ahora, entonces) => ahora < entonces), b => b);
            Assert.Contains(propias, p => p.vida < p.vidaMax);
            Jugador.Pulsar(juego, Keys.Space);                                          // el aviso "Turno 2"
            Assert.Equal(EstadoAccion.EsperandoOrden, EnPartida.Estado(partida));
            Assert.Equal(soldado.numeroMovimientosPorTurno, soldado.numeroMovimientosActual);
            Assert.Equal(soldado.puntosAccionVelocidadMax, soldado.puntosAccionVelocidadActual);
        }
    }
}
