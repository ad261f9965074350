/*
 * Loads the game's real content from the Content folder beside the test binaries and checks that
 * it matches what the code reads. It covers the string table in both languages, the ten level
 * files and the audio cues the game plays. NuevoContenedor gives each test its own ContentManager
 * over an empty service container.
 */
using System;
using System.IO;
using AntGeneral;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using TiposDeDatosPersonalizadosXbox360;
using Xunit;

namespace AntGeneral.Tests
{
    // El contenido que carga el juego existe y dice lo que el código espera de él
    [Collection("Juego")]
    public class ContenidoTests
    {
        internal static readonly string CarpetaContenido = Path.Combine(AppContext.BaseDirectory, "Content");

        internal static ContentManager NuevoContenedor()
        {
            return new ContentManager(new GameServiceContainer(), CarpetaContenido);
        }

        [Fact]
        public void LaTablaDeCadenasSeLeeEnCadaIdioma()
        {
            Cadenas.Cargar(NuevoContenedor());
            Cadenas.CambiarIdioma(Cadenas.Idiomas.Español);
            Assert.Equal("Nueva partida", Cadenas.Texto(CTex.NuevaPartida));
            Assert.Equal("Césped", Cadenas.TextoTerreno(TipoTerreno.Cesped));
            Cadenas.CambiarIdioma(Cadenas.Idiomas.Ingles);
            Assert.Equal("New game", Cadenas.Texto(CTex.NuevaPartida));
            // La última cadena existe: la tabla tiene las dos entradas de cada CTex
            CTex ultimo = (CTex)(Enum.GetValues(typeof(CTex)).Length - 1);
            Assert.False(string.IsNullOrEmpty(Cadenas.Texto(ultimo)));
        }

        [Theory]
        [InlineData("Level01")] [InlineData("Level02")] [InlineData("Level03")] [InlineData("Level04")] [InlineData("Level05")]
        [InlineData("Level06")] [InlineData("Level07")] [InlineData("Level08")] [InlineData("Level09")] [InlineData("Level10")]
        public void CadaNivelCargaConLoQueNecesitaPartida(string nivel)
        {
            DatosNivel datos = NuevoContenedor().Load<DatosNivel>("Niveles/" + nivel);

            // plano holds one entry per cell, so a level of 10 columns by 8 rows needs 80.
            Assert.Equal(datos.numeroColumnas * datos.numeroFilas, datos.plano.Length);
            Assert.Equal(2, datos.recursos.Length);
            Assert.Equal(2, datos.descripcion.Length);
            Assert.All(datos.descripcion, d => Assert.False(string.IsNullOrWhiteSpace(d)));
            Assert.NotEmpty(datos.ejercito1);
            Assert.NotEmpty(datos.ejercito2);
            // dentro accepts 0 <= X < numeroColumnas and 0 <= Y < numeroFilas; each failure
            // message names the level and the offending position.
            Func<Point, bool> dentro = p => p.X >= 0 && p.Y >= 0 && p.X < datos.numeroColumnas && p.Y < datos.numeroFilas;
            Assert.All(datos.ejercito1, u => Assert.True(dentro(u.posicion), nivel + " " + u.posicion));
            Assert.All(datos.ejercito2, u => Assert.True(dentro(u.posicion), nivel + " " + u.posicion));
            Assert.All(datos.estructuras, e => Assert.True(dentro(e.posicion), nivel + " " + e.posicion));
            // IsDefined catches a stored value that matches no member of the enum.
            Assert.True(Enum.IsDefined(typeof(CondicionesVictoria), datos.condVictoria));
            Assert.True(Enum.IsDefined(typeof(CondicionesDerrota), datos.condDerrota));
        }

        [Fact]
        public void LosBancosDeAudioAbrenConCadaCueQueNombraElCodigo()
        {
            ControlAudio.Iniciar();
            // Each name the game plays must be found as a cue in the loaded sound bank.
            foreach (string cue in new[] { "Musica02", "Musica04", "Victoria", "Derrota", "MenuMover", "MenuSeleccionar",
                "UnidadAndar", "UnidadAtacar", "UnidadDistancia", "UnidadRecoger", "UnidadCurar" })
                Assert.NotNull(ControlAudio.bancoSonido.GetCue(cue));
            // The volume calls only have to run without throwing once the banks are open.
            ControlAudio.SubirVolumenMusica();
            ControlAudio.BajarVolumenEfectos();
        }
    }
}
