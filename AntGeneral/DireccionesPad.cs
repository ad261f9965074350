/*
 * Eight pad directions, listed clockwise starting from straight up.
 */
namespace AntGeneral
{
    public enum DireccionesPad
    {
        Arriba, ArribaDerecha, Derecha, AbajoDerecha, Abajo, AbajoIzquierda, Izquierda, ArribaIzquierda
    }
}
