/*
 * Drives the pause menu of a running match through simulated key presses. Each test starts a level
 * with EnPartida.Empezar and opens the pause menu with Escape. It then reads private fields of
 * Partida and of its menu by name through Jugador.Campo to see which sub-window is open. The tests
 * cover the clock stopping while paused, save and load doing nothing on the low levels, a full
 * save and load round trip compared through the Foto string, the options screens, and the
 * confirmation asked before a restart or a quit. Save files are looked for under the
 * almacenamiento folder, and config.dat is read back through
 * VentanaCargarGuardar.CargarConfiguracion.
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
    // El menú de pausa de una partida, desde el teclado, con MenuPartida y Partida como los une el programa
    [Collection("Juego")]
    public class MenuPartidaTests : PruebaDeJuego
    {
        /// <summary>
        /// Reads the private field menuPartida by name, so renaming that field breaks every
        /// assertion that goes through this helper.
        /// </summary>
        static object Menu(Partida partida)
        {
            return Jugador.Campo(partida, "menuPartida");
        }

        /// <summary>
        /// Starts level nivel and presses Escape once. The assertion guards the rest of the test,
        /// because every later key press assumes the pause menu has focus.
        /// </summary>
        static Partida Pausar(Game1 juego, int nivel)
        {
            Partida partida = EnPartida.Empezar(juego, nivel);
            Jugador.Pulsar(juego, Keys.Escape);
            Assert.Equal(EstadoAccion.MenuPausa, EnPartida.Estado(partida));
            return partida;
        }

        [Fact]
        public void LaPausaDetieneElRelojYBLoReanuda()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = Pausar(juego, 1);
            // Takes a reading before the frames run; while paused it must stay exactly equal, not
            // merely close.
            TimeSpan tiempo = partida.tablero.cronometro.Tiempo();
            for (int i = 0; i < 20; i++) juego.RunOneFrame();
            Assert.Equal(tiempo, partida.tablero.cronometro.Tiempo());

            // B resumes the match. Twenty more frames must then move the clock forward, which
            // shows it was stopped rather than never running.
            Jugador.Pulsar(juego, Keys.B);
            Assert.Equal(EstadoAccion.EsperandoOrden, EnPartida.Estado(partida));
            for (int i = 0; i < 20; i++) juego.RunOneFrame();
            Assert.True(partida.tablero.cronometro.Tiempo() > tiempo);
        }

        [Fact]
        public void EnPruebaGuardarYCargarNoHacenNada()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Level 1 keeps Empezar from touching Guide.IsTrialMode. Enter on the first entry
            // (save) and Down plus Enter (load) must therefore open no cargarGuardar window, and
            // no .sav file may appear anywhere under almacenamiento.
            Partida partida = Pausar(juego, 1);
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Null(Jugador.Campo(Menu(partida), "cargarGuardar"));
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter);
            Assert.Null(Jugador.Campo(Menu(partida), "cargarGuardar"));
            Assert.Empty(Directory.GetFiles(almacenamiento, "*.sav", SearchOption.AllDirectories));
        }

        [Fact]
        public void GuardarYCargarDevuelvenElMismoTablero()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Level 4 makes Empezar turn trial mode off, which lets the save window open in this
            // test.
            Partida partida = EnPartida.Empezar(juego, 4);
            Tablero tablero = partida.tablero;
            // Una partida ya jugada: una hormiga herida y cansada, un recurso gastado, recursos y estadísticas
            Unidad soldado = EnPartida.Propia(partida, UnidadTipo.HormigaSoldado);
            // Every field changed here is one that Foto prints, so any value the save file fails
            // to keep shows up in the final comparison.
            soldado.vida = 12; soldado.puntosAccionVelocidadActual = 3; soldado.numeroAtaquesActual = 1; soldado.numeroMovimientosActual = 0;
            Estructura recurso = tablero.estructuras.First(e => e != null && e.tipo != EstructurasTipos.Hormiguero);
            recurso.cantidad = 7;
            // Hands an enemy nest to army 0, so that a structure's owner is also part of the round
            // trip.
            tablero.estructuras.First(e => e != null && e.tipo == EstructurasTipos.Hormiguero && e.ejercito == 1).ejercito = 0;
            tablero.recursos[0] = 33;
            tablero.estadisticas.unidadesEliminadas = 2; tablero.estadisticas.recursosRecogidos = 15;
            tablero.modoFacil = true;
            partida.turno = 6;
            // The snapshot is taken before saving and later compared against a different, freshly
            // loaded Partida object.
            string antes = Foto(partida);

            Jugador.Pulsar(juego, Keys.Escape, Keys.Enter);                              // guardar
            Assert.NotNull(Jugador.Campo(Menu(partida), "cargarGuardar"));
            Jugador.Pulsar(juego, Keys.Enter);                                           // ranura 1, vacía
            Jugador.Pulsar(juego, Keys.Space);                                           // "partida guardada"
            // Choosing the same slot again after writing it must raise ventanaAdvertencia, the
            // overwrite question, inside the cargarGuardar window.
            Jugador.Pulsar(juego, Keys.Enter);                                           // ranura 1 otra vez: pregunta
            Assert.NotNull(Jugador.Campo(Jugador.Campo(Menu(partida), "cargarGuardar"), "ventanaAdvertencia"));
            Jugador.Pulsar(juego, Keys.Space, Keys.Space, Keys.B, Keys.B);              // sobrescribir, aceptar, volver, reanudar
            Assert.Equal(EstadoAccion.EsperandoOrden, EnPartida.Estado(partida));
            // Single rather than a count of two shows that overwriting replaces the file instead
            // of adding a new one.
            Assert.Single(Directory.GetFiles(almacenamiento, "*.sav", SearchOption.AllDirectories));

            // Changing the live board after saving means any later equality can only come from the
            // file, not from an untouched game.
            tablero.EliminarUnidad(soldado);                                             // la partida sigue y cambia
            tablero.recursos[0] = 0;
            Jugador.Pulsar(juego, Keys.Escape, Keys.Down, Keys.Enter);                   // cargar
            Jugador.Pulsar(juego, Keys.Enter, Keys.Space);                               // ranura 1, continuar
            Partida cargada = Jugador.EsperarPartida(juego, partida);
            // The level name of the loaded match must be the one that was saved, and its board
            // must print exactly like the snapshot.
            Assert.Equal("Level04", juego.nivel);
            Assert.Equal(antes, Foto(cargada));
        }

        // Todo lo que se guarda de un tablero, en una línea que se puede comparar
        static string Foto(Partida partida)
        {
            Tablero t = partida.tablero;
            // Walks both armies' 100 unit slots, skips empty ones and prints army, type, position,
            // life and four counters. The strings are sorted, so a unit that lands in a different
            // slot after loading still gives the same text.
            var unidades = Enumerable.Range(0, 2).SelectMany(e => Enumerable.Range(0, 100).Select(i => t.unidades[e, i]))
                .Where(u => u != null).Select(u => $"{u.ejercito}{u.tipoUnidad}@{u.posicion}:{u.vida}/{u.puntosAccionVelocidadActual}/{u.puntosAccionResistenciaActual}/{u.numeroAtaquesActual}/{u.numeroMovimientosActual}")
                .OrderBy(s => s);
            // Structures are printed as type, position, owner and amount, and sorted for the same
            // reason as the units.
            var estructuras = t.estructuras.Where(e => e != null).Select(e => $"{e.tipo}@{e.posicion}:{e.ejercito}/{e.cantidad}").OrderBy(s => s);
            Estadisticas s = t.estadisticas;
            // The sections are joined with " | ": units, structures, resources per army, turn,
            // four statistics and the easy-mode flag.
            return string.Join(" ", unidades) + " | " + string.Join(" ", estructuras) + " | " + string.Join(",", t.recursos)
                + " | turno " + partida.turno + " | " + s.unidadesEliminadas + "," + s.unidadesPerdidas + "," + s.recursosRecogidos + "," + s.numeroUnidades
                + " | facil " + t.modoFacil;
        }

        [Fact]
        public void OpcionesDeLaPartidaCambianIdiomaSonidoYDificultad()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            Partida partida = Pausar(juego, 1);
            // Switching to English first means the single Enter on the language entry must produce
            // Spanish, which proves the setting changed.
            Cadenas.CambiarIdioma(Cadenas.Idiomas.Ingles);
            Jugador.Pulsar(juego, Keys.Down, Keys.Down, Keys.Enter, Keys.Enter);         // Ayuda y opciones > Configuración
            Jugador.Pulsar(juego, Keys.Enter);                                           // idioma
            Assert.Equal(Cadenas.Idiomas.Español, Cadenas.idiomaActual);
            // Two Left presses on music and one on effects give 8 and 9. The tests rely on
            // starting from 10, and they restore that value at the end.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter, Keys.Left, Keys.Left, Keys.Enter);
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter, Keys.Left, Keys.B);
            Assert.Equal(8, ControlAudio.volumenMusica);
            Assert.Equal(9, ControlAudio.volumenEfectos);
            bool facil = partida.tablero.modoFacil;
            // Down plus Enter on the difficulty entry flips the board's easy flag in place,
            // whichever value it had before.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter);
            Assert.Equal(!facil, partida.tablero.modoFacil);
            Jugador.Pulsar(juego, Keys.B);                                               // al salir guarda config.dat
            // config.dat comes back as four integers. The last three are language, music volume
            // and effects volume, and the first must be 3.
            Assert.Equal(new[] { 3, (int)Cadenas.Idiomas.Español, 8, 9 },
                VentanaCargarGuardar.CargarConfiguracion("config.dat", juego.storageDevice));
            // The volumes are static, so they are put back to 10 for the next tests in the
            // collection.
            ControlAudio.EstablecerVolumenes(10, 10);

            Jugador.Pulsar(juego, Keys.Down, Keys.Enter);                                // controles
            // Opening the controls stores a window in the controles field; two Enter presses page
            // through it and clear the field again.
            Assert.NotNull(Jugador.Campo(Menu(partida), "controles"));
            Jugador.Pulsar(juego, Keys.Enter, Keys.Enter);
            Assert.Null(Jugador.Campo(Menu(partida), "controles"));
            Jugador.Pulsar(juego, Keys.Down, Keys.Down, Keys.Enter);                     // créditos
            // Credits work the same way: the field is set while the page is shown and cleared
            // after a single Enter.
            Assert.NotNull(Jugador.Campo(Menu(partida), "creditos"));
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Null(Jugador.Campo(Menu(partida), "creditos"));
        }

        [Fact]
        public void ReiniciarYSalirPreguntanAntes()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Level 2 is used so the restart can be recognised by the name Level02 on the new
            // match.
            Partida partida = Pausar(juego, 2);
            Jugador.Pulsar(juego, Keys.Down, Keys.Down, Keys.Enter, Keys.Up, Keys.Enter);   // Ayuda y opciones > Reiniciar nivel
            // B on the confirmation cancels it, so the match must still be paused and not
            // restarted.
            Jugador.Pulsar(juego, Keys.B);                                                 // volver: sigue en pausa
            Assert.Equal(EstadoAccion.MenuPausa, EnPartida.Estado(partida));
            // Enter reopens the question and Space confirms it. A new Partida is then awaited, and
            // it must be for the same level.
            Jugador.Pulsar(juego, Keys.Enter, Keys.Space);
            Partida reiniciada = Jugador.EsperarPartida(juego, partida);
            Assert.Equal("Level02", juego.nivel);

            // A restarted match opens on its objectives screen. Enter closes it before Escape can
            // pause the game again.
            Jugador.Esperar(juego, () => EnPartida.Estado(reiniciada) == EstadoAccion.Objetivos);
            Jugador.Pulsar(juego, Keys.Enter, Keys.Escape, Keys.Up, Keys.Enter);          // Salir de la partida
            Jugador.Pulsar(juego, Keys.B);
            Assert.Equal(EstadoAccion.MenuPausa, EnPartida.Estado(reiniciada));
            // Confirming the quit must take the game back to the main menu mode.
            Jugador.Pulsar(juego, Keys.Enter, Keys.Space);
            Jugador.Esperar(juego, () => juego.modoJuego == ModoDeJuego.MenuPrincipioInicio);
        }
    }
}
