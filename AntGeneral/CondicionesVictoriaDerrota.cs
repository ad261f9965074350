/*
 * Holds one victory condition and one defeat condition, each with its own integer index; the
 * constructor only copies its four arguments into the public fields.
 */
namespace AntGeneral
{
    class CondicionVictoriaDerrota
    {
        //Condicion victoria y derrota con indices
        public CondicionesVictoria condicionVictoria;
        public CondicionesDerrota condicionDerrota;

        public int indiceVictoria, indiceDerrota;

        public CondicionVictoriaDerrota(CondicionesVictoria vict, int indVict, CondicionesDerrota derr, int indDerr)
        {
            this.condicionVictoria = vict;
            this.condicionDerrota = derr;

            this.indiceVictoria = indVict;
            this.indiceDerrota = indDerr;
        }
    }
}
