/*
 * Ground or air unit class; values start at 1, so 0 is unnamed.
 */
namespace AntGeneral
{
    public enum UnidadClase
    {
        Tierra=1, Aerea=2
    }
}
