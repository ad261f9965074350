using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using AntGeneral;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AntGeneral.Tests
{
    /// <summary>
    /// The tests share static state (the key list, trial mode, Cadenas, ControlAudio volumes and
    /// the game window), so this collection never runs in parallel.
    /// </summary>
    [CollectionDefinition("Juego", DisableParallelization = true)]
    public class ColeccionJuego { }

    // El Game1 real bajo Xvfb, con el teclado que leería MonoGame
    internal static class Jugador
    {
        /// <summary>
        /// If the field is not found, campoTeclas is null and the first key access throws.
        /// </summary>
        static readonly FieldInfo campoTeclas = typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static);

        static List<Keys> teclas
        {
            get
            {
                // The field can still be null before anything has filled it. A list is put in so
                // keys can be added.
                if (campoTeclas.GetValue(null) == null) campoTeclas.SetValue(null, new List<Keys>());
                return (List<Keys>)campoTeclas.GetValue(null);
            }
        }

        public static Game1 Arrancar(string almacenamiento, string cultura = "en-US")
        {
            Directory.CreateDirectory(almacenamiento);
            // Points the game's storage at this test's folder. config.dat is written under its
            // "Ant General Save" subfolder.
            Environment.SetEnvironmentVariable("ANTGENERAL_ALMACENAMIENTO", almacenamiento);
            // The culture picks the starting language: es-ES starts in Español.
            CultureInfo.CurrentCulture = new CultureInfo(cultura);
            teclas.Clear();
            // MonoGame cierra OpenAL al liberar un Game y no lo abre de nuevo en el mismo proceso
            FieldInfo estadoAudio = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            estadoAudio.SetValue(null, Enum.ToObject(estadoAudio.FieldType, 0));
            SoundEffect.Initialize();
            // Un Update por fotograma: sin paso fijo, RunOneFrame no repite Updates para recuperar tiempo
            return new Game1 { IsFixedTimeStep = false };
        }

        public static void Pulsar(Game1 juego, params Keys[] secuencia)
        {
            // Un fotograma sin teclas antes de cada pulsación, para que cuente como nueva
            foreach (Keys tecla in secuencia)
            {
                juego.RunOneFrame();
                teclas.Add(tecla);
                // The key is down for exactly one frame, so each key in secuencia counts as a
                // single press.
                juego.RunOneFrame();
                teclas.Remove(tecla);
            }
        }

        public static void Esperar(Game1 juego, Func<bool> condicion, int fotogramas = 900)
        {
            // The condition is checked before each frame, so this can return without running a
            // frame.
            for (int i = 0; i < fotogramas && !condicion(); i++)
            {
                if (i % 10 != 0) juego.SuppressDraw(); // se dibuja uno de cada diez fotogramas: esperar es más rápido
                juego.RunOneFrame();
            }
            // Fails with the current modoJuego in the message if the condition never held within
            // the frame limit.
            Assert.True(condicion(), "modo " + juego.modoJuego);
        }

        // Del logo al menú principal, como un jugador: Escape salta el logo, Intro pasa la pantalla de inicio
        public static Game1 HastaElMenu(string almacenamiento, string cultura = "en-US")
        {
            Game1 juego = Arrancar(almacenamiento, cultura);
            Esperar(juego, () => juego.modoJuego == ModoDeJuego.IndicadoresPartidaInicio);
            Pulsar(juego, Keys.Escape);
            Esperar(juego, () => juego.modoJuego == ModoDeJuego.PantallaInicioEnMarcha);
            Pulsar(juego, Keys.Enter);
            Esperar(juego, () => juego.modoJuego == ModoDeJuego.MenuPrincipioInicio);
            return juego;
        }

        // La partida que Game1 pone en marcha (otra que la anterior, si la hay)
        public static Partida EsperarPartida(Game1 juego, Partida anterior = null)
        {
            Partida partida = null;
            // SingleOrDefault throws if two Partida components exist at once. A match must also
            // differ from anterior and the game must be in PartidaEnMarcha.
            Esperar(juego, () => (partida = juego.Components.OfType<Partida>().SingleOrDefault()) != null
                && partida != anterior && juego.modoJuego == ModoDeJuego.PartidaEnMarcha);
            return partida;
        }

        // El estado privado de un componente del juego
        public static object Campo(object objeto, string nombre)
        {
            // Finds public and non-public instance fields. A wrong name gives a null FieldInfo and
            // a NullReferenceException.
            return objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(objeto);
        }

        public static MenuPrincipal Menu(Game1 juego)
        {
            return juego.Components.OfType<MenuPrincipal>().Single();
        }
    }

    // Cada prueba con el juego tiene su propio almacenamiento y deja la prueba (trial) en vigor al terminar
    [Collection("Juego")]
    public abstract class PruebaDeJuego : IDisposable
    {
        /// <summary>
        /// A new Guid for each test instance, so no test sees another test's config.dat or saves.
        /// </summary>
        protected readonly string almacenamiento = Path.Combine(Path.GetTempPath(), "antgeneral-" + Guid.NewGuid());

        public void Dispose()
        {
            // Trial mode is static. Some tests turn it off, and the next test expects it back on.
            Guide.IsTrialMode = true;
        }
    }

    [Collection("Juego")]
    public class ArranqueTests : PruebaDeJuego
    {
        [Fact]
        public void ArrancaHastaElMenuYLaSegundaVezLeeConfigDat()
        {
            using (Game1 juego = Jugador.HastaElMenu(almacenamiento, "es-ES"))
            {
                Assert.NotNull(Jugador.Menu(juego));
                Assert.Equal(Cadenas.Idiomas.Español, Cadenas.idiomaActual);
                // With empty storage, ajusteJuego starts at 3.
                Assert.Equal(3, juego.ajusteJuego);
                // Lo que guardaría el menú de opciones
                juego.ajusteJuego = 5;
                Cadenas.CambiarIdioma(Cadenas.Idiomas.Ingles);
                ControlAudio.volumenMusica = 4;
                ControlAudio.volumenEfectos = 7;
                // Saves ajusteJuego, the language and both volumes to config.dat.
                juego.GuardarConfiguracion();
            }
            Assert.True(File.Exists(Path.Combine(almacenamiento, "Ant General Save", "config.dat")));
            // Volumes reset to 10, so the second run can only show 4 and 7 if it read them back
            // from config.dat.
            ControlAudio.volumenMusica = ControlAudio.volumenEfectos = 10;

            // Same es-ES culture, yet the language must come back as Ingles from the file.
            using (Game1 juego = Jugador.HastaElMenu(almacenamiento, "es-ES"))
            {
                Assert.Equal(5, juego.ajusteJuego);
                Assert.Equal(Cadenas.Idiomas.Ingles, Cadenas.idiomaActual);
                Assert.Equal(4, ControlAudio.volumenMusica);
                Assert.Equal(7, ControlAudio.volumenEfectos);
            }
        }
    }
}
