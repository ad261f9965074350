namespace AntGeneral
{
    //Tipos de terreno de las casillas del tablero, y sus constantes, se usan en diferentes clases
    public enum TipoTerreno
    {
        /// <summary>
        /// Piedra and Agua cost 99999 in Unidad.CosteMovimiento, beyond any unit's speed.
        /// </summary>
        Tierra, Cesped,HierbaAlta, Piedra, Monticulo,Agua,Arena
    }
}
