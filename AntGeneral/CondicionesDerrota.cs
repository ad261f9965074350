/*
 * Defeat conditions a level can set, including two combined either-or ones.
 */
namespace AntGeneral
{
    //Posibles condiciones de derrota
    public enum CondicionesDerrota
    {
        PerderTodaslasUnidades, SuperarTurno, PerderTodosLosHormigueros, PerderUnidadesOHormigueros, PerderUnidadesOAlcanzarTurno
    }
}
