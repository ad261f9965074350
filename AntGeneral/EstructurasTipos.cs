/*
 * Kinds of board structure: a nest or one of three resources.
 */
namespace AntGeneral
{
    public enum EstructurasTipos
    {
        Hormiguero, RecursoRestoHormiga, RecursoSemillas, RecursoPipas
    }
}
