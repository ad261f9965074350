namespace AntGeneral
{
    //Posibles movimientos en el hexagono
    public enum MovimientosHexagono { Arriba, ArribaDerecha, AbajoDerecha, Abajo, AbajoIzquierda, ArribaIzquierda, Derecha, Izquierda }
}
