namespace AntGeneral
{
    //Posibles condiciones de victoria
    public enum CondicionesVictoria
    {
        /// <summary>
        /// Values run 0 to 2 in listed order; the trailing comma adds no member.
        /// </summary>
        EliminarFuerzasEnemigas, ConseguirNumeroRecursos, ControlarTodosLosHormigueros,
    }
}
