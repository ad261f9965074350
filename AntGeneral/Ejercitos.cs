namespace AntGeneral
{
    /// <summary>
    /// Tierra must stay first, value 0, because code tests ejercito == 0 for the player's army.
    /// </summary>
    public enum Ejercitos //Índice de cada ejército en el tablero
    {
        Tierra,   //El ejército del jugador
        Hormigas  //El ejército de la IA
    }
}
