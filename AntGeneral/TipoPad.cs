/*
 * Identifies one of two pads, left or right.
 */
namespace AntGeneral
{
    public enum TipoPad
    {
        Izquierdo, Derecho
    }
}
