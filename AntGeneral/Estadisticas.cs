/*
 * Value-type tally of units, nests, gathered resources, and units lost or eliminated.
 */
namespace AntGeneral
{
    public struct Estadisticas
    {
        public int numeroUnidades;

        public int numeroHormigueros;

        public int recursosRecogidos;

        public int unidadesPerdidas;

        public int unidadesEliminadas;
    }
}
