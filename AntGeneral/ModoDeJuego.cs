/*
 * Phases of the game's top-level flow, stored as short; several come as start and end pairs.
 */
namespace AntGeneral
{
    public enum ModoDeJuego : short //Fases del juego que gestiona Game1
    {
        Inicio, Reinicio, IndicadoresPartidaInicio, IndicadoresPartidaFin, Salida, PantallaInicioEnMarcha, PantallaInicioFin, MenuCargarGraficos, MenuCargando, MenuPrincipioInicio, MenuFinInicio, MenuFinFin, PartidaCargando, PartidaEnMarcha, PartidaFin, PartidaReinicio
    }
}
