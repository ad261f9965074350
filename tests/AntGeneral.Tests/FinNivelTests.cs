/*
 * Plays level endings through the real Game1, driven by the Jugador helpers with simulated key
 * presses. Each test gets its own storage folder and has trial mode restored afterwards. The tests
 * cover a win that raises and saves the campaign level, a loss that restarts the level or returns
 * to the menu, the trial stop after level 3, and the end of the campaign after level 10. They
 * share the Juego collection, so they never run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using AntGeneral;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AntGeneral.Tests
{
    // Victoria, derrota, campaña y fin de la prueba, con Partida y Game1 como los une el programa
    [Collection("Juego")]
    public class FinNivelTests : PruebaDeJuego
    {
        /// <summary>
        /// Scans the 100 unit slots of the army and builds the list before removing anything, so
        /// EliminarUnidad works from a snapshot rather than the live slots.
        /// </summary>
        static void EliminarEjercito(Tablero tablero, int ejercito)
        {
            foreach (Unidad unidad in Enumerable.Range(0, 100).Select(i => tablero.unidades[ejercito, i]).Where(u => u != null).ToList())
                tablero.EliminarUnidad(unidad);
        }

        // Cumple la condición de victoria del nivel, sea la que sea
        static void Ganar(Tablero tablero)
        {
            // Meets all three victory conditions at once so any level's condition holds: no enemy
            // units, resources equal to indiceVictoria, and every Hormiguero given to army 0.
            EliminarEjercito(tablero, 1);
            tablero.recursos[0] = tablero.condiciones.indiceVictoria;
            foreach (Estructura nido in tablero.estructuras.Where(e => e != null && e.tipo == EstructurasTipos.Hormiguero))
                nido.ejercito = 0;
        }

        [Fact]
        public void GanarSubeElNivelMaximoLoGuardaYPasaAlSiguiente()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Trial mode is switched off because in trial a level 3 win stops at Desbloquear;
            // ajusteJuego 3 makes level 3 the highest reached, so the win must raise it to 4.
            Guide.IsTrialMode = false;
            juego.ajusteJuego = 3;
            Partida partida = EnPartida.Empezar(juego, 3);
            Ganar(partida.tablero);
            Jugador.Esperar(juego, () => EnPartida.Estado(partida) == EstadoAccion.Victoria);

            // After victory the board clock must stay frozen through five more frames.
            TimeSpan tiempo = partida.tablero.cronometro.Tiempo();
            for (int i = 0; i < 5; i++) juego.RunOneFrame();
            Assert.Equal(tiempo, partida.tablero.cronometro.Tiempo());          // el reloj se detuvo
            Assert.Equal(4, juego.ajusteJuego);
            // The new level is written to config.dat as its first value.
            Assert.Equal(4, VentanaCargarGuardar.CargarConfiguracion("config.dat", juego.storageDevice)[0]);

            // Enter on the victory screen loads Level04, and the new Partida starts at turn 1.
            Jugador.Pulsar(juego, Keys.Enter);                                   // aceptar: siguiente nivel
            Assert.Equal("Level04", juego.nivel);
            Partida siguiente = Jugador.EsperarPartida(juego, partida);
            Assert.Equal(1, siguiente.turno);
        }

        [Fact]
        public void PerderVuelveAlMenuOReiniciaElNivel()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 1);
            // Removing every unit of army 0 triggers the defeat.
            EliminarEjercito(partida.tablero, 0);
            Jugador.Esperar(juego, () => EnPartida.Estado(partida) == EstadoAccion.Derrota);

            Jugador.Pulsar(juego, Keys.Y);                                       // reiniciar el nivel
            Partida otra = Jugador.EsperarPartida(juego, partida);
            Assert.Equal("Level01", juego.nivel);
            // The restarted level opens on its objectives, which Enter dismisses before the board
            // can be played again.
            Jugador.Esperar(juego, () => EnPartida.Estado(otra) == EstadoAccion.Objetivos);
            Jugador.Pulsar(juego, Keys.Enter);
            EliminarEjercito(otra.tablero, 0);
            Jugador.Esperar(juego, () => EnPartida.Estado(otra) == EstadoAccion.Derrota);

            // Enter on the defeat screen goes back to the main menu and removes the Partida
            // component.
            Jugador.Pulsar(juego, Keys.Enter);                                   // volver al menú
            Jugador.Esperar(juego, () => juego.modoJuego == ModoDeJuego.MenuPrincipioInicio);
            Assert.Empty(juego.Components.OfType<Partida>());
        }

        [Fact]
        public void EnPruebaGanarElNivel3MuestraElDesbloqueoYNoPasaDeAhi()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Trial mode is on by default, so winning level 3 shows Desbloquear.
            Partida partida = EnPartida.Empezar(juego, 3);
            Ganar(partida.tablero);
            Jugador.Esperar(juego, () => EnPartida.Estado(partida) == EstadoAccion.Desbloquear);

            // The marketplace call does nothing here, so the game stays in trial, on the same
            // screen, with ajusteJuego still 3.
            Jugador.Pulsar(juego, Keys.Enter);                                   // comprar: el mercado no vende nada
            Assert.True(Guide.IsTrialMode);
            Assert.Equal(EstadoAccion.Desbloquear, EnPartida.Estado(partida));
            Assert.Equal(3, juego.ajusteJuego);

            // Y leaves for the menu without advancing, so nivel stays Level03.
            Jugador.Pulsar(juego, Keys.Y);                                       // volver al menú
            Jugador.Esperar(juego, () => juego.modoJuego == ModoDeJuego.MenuPrincipioInicio);
            Assert.Equal("Level03", juego.nivel);
        }

        [Fact]
        public void GanarElNivel10LlevaALaPantallaFinalYAlMenu()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = EnPartida.Empezar(juego, 10);
            Ganar(partida.tablero);
            Jugador.Esperar(juego, () => EnPartida.Estado(partida) == EstadoAccion.Victoria);
            // Level 10 has no next level: Enter after victory shows FinCampana, and a second Enter
            // returns to the menu.
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal(EstadoAccion.FinCampana, EnPartida.Estado(partida));
            Jugador.Pulsar(juego, Keys.Enter);
            Jugador.Esperar(juego, () => juego.modoJuego == ModoDeJuego.MenuPrincipioInicio);
        }
    }
}
