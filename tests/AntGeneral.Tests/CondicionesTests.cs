/*
 * Checks Tablero.ComprobarVictoria and ComprobarDerrota against each victory and defeat condition.
 * Montar builds a fresh 10 by 8 board with one soldier and one anthill per army, a neutral seed
 * source and the chosen CondicionVictoriaDerrota. It keeps the pieces in fields so each test can
 * remove a unit or hand a nest to the other army and watch the result flip. xUnit creates a new
 * instance for each test, so these fields never carry over between tests.
 */
using AntGeneral;
using Microsoft.Xna.Framework;
using Xunit;

namespace AntGeneral.Tests
{
    // Las condiciones de victoria y derrota de Tablero, sobre un tablero montado como lo monta Partida
    public class CondicionesTests
    {
        Unidad propia, enemiga;
        Estructura nidoPropio, nidoEnemigo;

        /// <summary>
        /// Army 0 is the player and army 1 the enemy, as indices into unidades and recursos; the
        /// soldiers and the nests sit at opposite corners.
        /// </summary>
        Tablero Montar(CondicionesVictoria victoria, int cifraVictoria, CondicionesDerrota derrota, int cifraDerrota)
        {
            Tablero tablero = TableroTests.NuevoTablero(10, 8);
            propia = new Unidad(0, new Point(1, 1), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            enemiga = new Unidad(1, new Point(8, 6), MovimientosHexagono.Abajo, "soldado", UnidadTipo.HormigaSoldado);
            tablero.AnadirUnidad(propia);
            tablero.AnadirUnidad(enemiga);
            nidoPropio = new Estructura(new Point(0, 0), 0, EstructurasTipos.Hormiguero, 1);
            nidoEnemigo = new Estructura(new Point(9, 7), 1, EstructurasTipos.Hormiguero, 1);
            tablero.AnadirEstructura(nidoPropio);
            tablero.AnadirEstructura(nidoEnemigo);
            // Army -1 gives the seed source to neither side.
            tablero.AnadirEstructura(new Estructura(new Point(5, 4), -1, EstructurasTipos.RecursoSemillas, 30));
            tablero.recursos = new[] { 20, 0 };
            tablero.condiciones = new CondicionVictoriaDerrota(victoria, cifraVictoria, derrota, cifraDerrota);
            return tablero;
        }

        [Fact]
        public void VictoriaAlEliminarLasFuerzasEnemigas()
        {
            // The figure is unused by this condition, so 0 is passed; defeat is set to a far-off
            // turn 99.
            Tablero tablero = Montar(CondicionesVictoria.EliminarFuerzasEnemigas, 0, CondicionesDerrota.SuperarTurno, 99);
            Assert.False(tablero.ComprobarVictoria());
            tablero.EliminarUnidad(enemiga);
            Assert.True(tablero.ComprobarVictoria());
        }

        [Fact]
        public void VictoriaAlReunirLosRecursos()
        {
            Tablero tablero = Montar(CondicionesVictoria.ConseguirNumeroRecursos, 60, CondicionesDerrota.SuperarTurno, 99);
            // The threshold is inclusive: 59 of 60 resources is not a win, exactly 60 is.
            tablero.recursos[0] = 59;
            Assert.False(tablero.ComprobarVictoria());
            tablero.recursos[0] = 60;
            Assert.True(tablero.ComprobarVictoria());
        }

        [Fact]
        public void VictoriaAlControlarTodosLosHormigueros()
        {
            Tablero tablero = Montar(CondicionesVictoria.ControlarTodosLosHormigueros, 0, CondicionesDerrota.SuperarTurno, 99);
            Assert.False(tablero.ComprobarVictoria());
            // Handing the enemy nest to army 0 leaves the player holding every Hormiguero.
            nidoEnemigo.ejercito = 0;
            Assert.True(tablero.ComprobarVictoria());
        }

        [Fact]
        public void DerrotaAlPerderTodasLasUnidades()
        {
            Tablero tablero = Montar(CondicionesVictoria.EliminarFuerzasEnemigas, 0, CondicionesDerrota.PerderTodaslasUnidades, 0);
            // With PerderTodaslasUnidades the turn passed in is ignored, so turn 50 alone is not a
            // defeat.
            Assert.False(tablero.ComprobarDerrota(50));                 // el turno no cuenta aquí
            tablero.EliminarUnidad(propia);
            Assert.True(tablero.ComprobarDerrota(1));
        }

        [Fact]
        public void DerrotaAlPasarElTurno()
        {
            // The turn comparison is strict, and units do not count here: with a limit of 15 and
            // no units left, turn 15 is still play and 16 is defeat.
            Tablero tablero = Montar(CondicionesVictoria.EliminarFuerzasEnemigas, 0, CondicionesDerrota.SuperarTurno, 15);
            tablero.EliminarUnidad(propia);                              // ni las unidades
            Assert.False(tablero.ComprobarDerrota(15));
            Assert.True(tablero.ComprobarDerrota(16));
        }

        [Fact]
        public void DerrotaAlPerderTodosLosHormigueros()
        {
            Tablero tablero = Montar(CondicionesVictoria.EliminarFuerzasEnemigas, 0, CondicionesDerrota.PerderTodosLosHormigueros, 0);
            // Under the anthill condition losing the last unit is not enough; the nest must change
            // army.
            tablero.EliminarUnidad(propia);
            Assert.False(tablero.ComprobarDerrota(1));
            nidoPropio.ejercito = 1;
            Assert.True(tablero.ComprobarDerrota(1));
        }

        [Fact]
        public void DerrotaAlPerderUnidadesOHormigueros()
        {
            // Either loss alone is a defeat: first the nest by itself, then, with the nest given
            // back, the unit by itself.
            Tablero tablero = Montar(CondicionesVictoria.EliminarFuerzasEnemigas, 0, CondicionesDerrota.PerderUnidadesOHormigueros, 0);
            Assert.False(tablero.ComprobarDerrota(1));
            nidoPropio.ejercito = 1;
            Assert.True(tablero.ComprobarDerrota(1));
            nidoPropio.ejercito = 0;
            tablero.EliminarUnidad(propia);
            Assert.True(tablero.ComprobarDerrota(1));
        }

        [Fact]
        public void DerrotaAlPerderUnidadesOAlcanzarElTurno()
        {
            // Same strict limit as SuperarTurno, so 25 passes and 26 loses, and losing the only
            // unit loses even at turn 1.
            Tablero tablero = Montar(CondicionesVictoria.EliminarFuerzasEnemigas, 0, CondicionesDerrota.PerderUnidadesOAlcanzarTurno, 25);
            nidoPropio.ejercito = 1;                                     // los nidos no cuentan aquí
            Assert.False(tablero.ComprobarDerrota(25));
            Assert.True(tablero.ComprobarDerrota(26));
            tablero.EliminarUnidad(propia);
            Assert.True(tablero.ComprobarDerrota(1));
        }
    }
}
