namespace AntGeneral
{
    //Tipos de terreno de las casillas del tablero, y sus constantes, se usan en diferentes clases
    public enum TipoTerreno
    {
        Tierra, Cesped,HierbaAlta, Piedra, Monticulo,Agua,Arena
    }

    public enum ModoDeJuego : short //Fases del juego que gestiona Game1
    {
        Inicio, Reinicio, IndicadoresPartidaInicio, IndicadoresPartidaFin, Salida, PantallaInicioEnMarcha, PantallaInicioFin, MenuCargarGraficos, MenuCargando, MenuPrincipioInicio, MenuFinInicio, MenuFinFin, PartidaCargando, PartidaEnMarcha, PartidaFin, PartidaReinicio
    }
}
