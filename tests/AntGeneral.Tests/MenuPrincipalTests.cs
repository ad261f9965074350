/*
 * Goes through each entry of the main menu with the keyboard. It reads the menu's private estado
 * field as text to know which screen is shown. The tests check that a new game uses the chosen
 * level and difficulty, and that loading does nothing in trial mode but starts from a slot written
 * directly by VentanaCargarGuardar once trial mode is off. They also check that configuration
 * changes reach config.dat on leaving, that the controls and credits pages return to options, and
 * that B goes back to the start screen and Salir only changes the mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AntGeneral;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace AntGeneral.Tests
{
    // Cada opción del menú principal desde el teclado, con MenuPrincipal y Game1 como los une el programa
    [Collection("Juego")]
    public class MenuPrincipalTests : PruebaDeJuego
    {
        /// <summary>
        /// Turns the menu's estado field into its text, so tests compare against names such as
        /// "Principal" and "Opciones".
        /// </summary>
        static string Estado(Game1 juego)
        {
            return Jugador.Campo(Jugador.Menu(juego), "estado").ToString();
        }

        [Fact]
        public void NuevaPartidaEmpiezaElNivelElegidoConSuDificultad()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Forces normal difficulty first, so choosing easy later is a visible change.
            juego.modoFacil = false;
            Jugador.Pulsar(juego, Keys.Enter);                                       // Nueva partida
            Assert.Equal("NuevaPartida", Estado(juego));
            // Four Right presses on the level selector would pass level 3 if there were no cap;
            // the selected level must still be 3.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter, Keys.Right, Keys.Right, Keys.Right, Keys.Right, Keys.Enter); // nivel < n >
            Assert.Equal(3, Jugador.Campo(Jugador.Menu(juego), "nivelSeleccionado"));        // en prueba, nunca más allá del 3
            // The difficulty entry writes juego.modoFacil, which the new match later carries into
            // its board.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter);                            // dificultad: fácil
            Assert.True(juego.modoFacil);
            Jugador.Pulsar(juego, Keys.Up, Keys.Up, Keys.Enter);                     // nueva campaña

            // A new campaign must start at turn 1 on the chosen level and with easy mode on its
            // board.
            Partida partida = Jugador.EsperarPartida(juego);
            Assert.Equal("Level03", juego.nivel);
            Assert.True(partida.tablero.modoFacil);
            Assert.Equal(1, partida.turno);
        }

        [Fact]
        public void CargarPartidaNoHaceNadaEnPruebaYSinEllaEmpiezaDesdeElSave()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // In trial mode Load leaves the state at Principal and creates no
            // ventanaCargarGuardar.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter);
            Assert.Equal("Principal", Estado(juego));
            Assert.Null(Jugador.Campo(Jugador.Menu(juego), "ventanaCargarGuardar"));

            // Una partida guardada en la segunda ranura, como la escribe VentanaCargarGuardar
            Tablero tablero = TableroTests.NuevoTablero(12, 8);
            tablero.AnadirUnidad(new Unidad(0, new Point(2, 2), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado));
            tablero.AnadirUnidad(new Unidad(1, new Point(8, 5), MovimientosHexagono.Abajo, "obrera", UnidadTipo.HormigaObrera));
            tablero.cronometro = new Cronometro();
            VentanaCargarGuardar guardar = new VentanaCargarGuardar(Jugador.Menu(juego).contenido, 1, juego.storageDevice);
            Assert.True(guardar.GuardarPartida("Level02", 7, tablero));

            // Turning trial mode off lets Load open the slot list.
            Guide.IsTrialMode = false;
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal("CargarPartida", Estado(juego));
            // An Enter on the empty slot must leave the game mode unchanged. The next Up plus
            // Enter picks the written slot.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter);                            // la ranura 2 está vacía: nada
            Assert.Equal(ModoDeJuego.MenuPrincipioInicio, juego.modoJuego);
            Jugador.Pulsar(juego, Keys.Up, Keys.Enter);

            Partida partida = Jugador.EsperarPartida(juego);
            Assert.Equal("Level02", juego.nivel);
            Assert.Equal(7, partida.turno);
            // The soldier is back at (2,2). Army 0's second slot is empty because the worker
            // belongs to army 1.
            Assert.Equal(UnidadTipo.HormigaSoldado, partida.tablero.VerUnidadTierra(new Point(2, 2)).tipoUnidad);
            Assert.Null(partida.tablero.unidades[0, 1]);
        }

        [Fact]
        public void ConfiguracionCambiaIdiomaYVolumenesYLosGuardaAlSalir()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Starting in English means the Enter on the language entry must switch the strings to
            // Spanish, which is checked through the NuevaPartida text.
            Cadenas.CambiarIdioma(Cadenas.Idiomas.Ingles);
            Jugador.Pulsar(juego, Keys.Down, Keys.Down, Keys.Enter, Keys.Enter);     // Ayuda y opciones > Configuración
            Assert.Equal("Configuracion", Estado(juego));
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal(Cadenas.Idiomas.Español, Cadenas.idiomaActual);
            Assert.Equal("Nueva partida", Cadenas.Texto(CTex.NuevaPartida));
            // Three Left presses on music and one on effects, from the 10 the tests restore, give
            // 7 and 9.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter, Keys.Left, Keys.Left, Keys.Left, Keys.Enter);
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter, Keys.Left, Keys.Enter);
            Assert.Equal(7, ControlAudio.volumenMusica);
            Assert.Equal(9, ControlAudio.volumenEfectos);
            // Leaving through the Volver entry is what writes config.dat; the state must then be
            // Opciones.
            Jugador.Pulsar(juego, Keys.Down, Keys.Enter);                            // Volver: guarda config.dat
            Assert.Equal("Opciones", Estado(juego));

            int[] guardado = VentanaCargarGuardar.CargarConfiguracion("config.dat", juego.storageDevice);
            // The first of the four stored integers must be 3, followed by language, music and
            // effects.
            Assert.Equal(new[] { 3, (int)Cadenas.Idiomas.Español, 7, 9 }, guardado);
            // The volumes are static, so they are put back to 10 for later tests.
            ControlAudio.EstablecerVolumenes(10, 10);
        }

        [Fact]
        public void ControlesYCreditosSeAbrenYVuelvenAOpciones()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // Options, then the second entry, Controles.
            Jugador.Pulsar(juego, Keys.Down, Keys.Down, Keys.Enter, Keys.Down, Keys.Enter);
            Assert.Equal("Controles", Estado(juego));
            // The first Enter turns the page but keeps the state Controles; only the second
            // returns to Opciones.
            Jugador.Pulsar(juego, Keys.Enter);                                       // página del mando -> tutorial
            Assert.Equal("Controles", Estado(juego));
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal("Opciones", Estado(juego));
            Jugador.Pulsar(juego, Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal("Creditos", Estado(juego));
            Jugador.Pulsar(juego, Keys.B);
            Assert.Equal("Creditos", Estado(juego));                                 // B es un botón del mando; el teclado vuelve con Intro
            Jugador.Pulsar(juego, Keys.Enter);
            Assert.Equal("Opciones", Estado(juego));
            // B from Opciones goes back to the main menu, unlike B on the credits page.
            Jugador.Pulsar(juego, Keys.B);
            Assert.Equal("Principal", Estado(juego));
        }

        [Fact]
        public void BVuelveALaPantallaDeInicioYSalirPideTerminar()
        {
            using Game1 juego = Jugador.HastaElMenu(almacenamiento);
            // B from the main menu goes to the start screen, and Enter there brings the menu back.
            Jugador.Pulsar(juego, Keys.B);
            Jugador.Esperar(juego, () => juego.modoJuego == ModoDeJuego.PantallaInicioEnMarcha);
            Jugador.Pulsar(juego, Keys.Enter);
            Jugador.Esperar(juego, () => juego.modoJuego == ModoDeJuego.MenuPrincipioInicio);

            // Salir: en su siguiente Update Game1 llama a Exit(), que aquí cerraría la ventana de las demás pruebas
            Jugador.Pulsar(juego, Keys.Up, Keys.Enter);
            // Up from the first entry selects index 3, Salir. The test ends before another Update,
            // so it checks only the mode and the index.
            Assert.Equal(ModoDeJuego.MenuFinInicio, juego.modoJuego);
            Assert.Equal(3, Jugador.Menu(juego).opcionSeleccionada);
        }
    }
}
