/*
 * Carries out a worker ant gathering from the resource on its own cell, as a two-step state
 * machine the caller polls through Actualizar until it returns Terminada. The first call checks
 * that the action is possible and starts a one-second timer. A later call moves up to 5 units of
 * the resource to the unit's army and charges the unit. When the cell is not visible to army 0,
 * the wait is skipped and everything happens in the first call.
 */
using Microsoft.Xna.Framework;

namespace AntGeneral
{
    class RecogerRecurso
    {
        Tablero tablero;
        Unidad unidad;
        Estructura recurso;
        Cronometro tiempo;

        /// <summary>
        /// 0 before the first call, 1 while waiting; no other value is set.
        /// </summary>
        int estado; // 0 - preparado

        public RecogerRecurso(Unidad unid, Estructura estru, Tablero table)
        {
            tablero = table;
            unidad = unid;
            recurso = estru;
            estado = 0;
        }

        public EstadoAccion Actualizar()
        {
            switch (estado)
            {
                case 0: // El tablero manda la órden de preparar la secuencia control
                    if (!EsPosibleRecogerRecursos(unidad, tablero))
                    {
                        // A failed check ends the action without changing unit, resource or board.
                        return EstadoAccion.Terminada; // Si no, se termina la secuencia control
                    }
                    tiempo = new Cronometro();
                    estado = 1;

                    if (unidad.ejercito != 0 && tablero.EsVisible(unidad.posicion, 0)) tablero.CentrarCamara(unidad.posicion);

                    // With estado already 1, this recursive call enters case 1, whose visibility
                    // test passes, so gathering completes now and Terminada is returned.
                    if (!tablero.EsVisible(unidad.posicion, 0)) return Actualizar(); // Sin animación: recoge ya

                    tablero.DetenerAnimacionAccion();
                    return EstadoAccion.Recogiendo;
                case 1:
                    // TimeSpan.Seconds is the whole-seconds component, so this turns true once a
                    // full second has passed.
                    if (tiempo.Tiempo().Seconds >= 1 || !tablero.EsVisible(unidad.posicion, 0))
                    {
                        ControlAudio.bancoSonido.PlayCue("UnidadRecoger");
                        int cantidadNueva = 5;
                        // Examples: with 12 left, 5 are taken and 7 remain; with 3 or exactly 5
                        // left, all are taken and the structure is removed from the board.
                        if (cantidadNueva >= recurso.cantidad)
                        {
                            cantidadNueva = recurso.cantidad;
                            tablero.EliminarEstructura(recurso);
                        }
                        else
                            recurso.cantidad -= cantidadNueva;

                        tablero.recursos[unidad.ejercito] += cantidadNueva;
                        // Both action point pools pay the attack cost and one attack is used;
                        // EsPosibleRecogerRecursos checks only speed points and attacks left.
                        unidad.puntosAccionVelocidadActual -= Unidad.CosteAtaque(unidad);
                        unidad.puntosAccionResistenciaActual -= Unidad.CosteAtaque(unidad);
                        unidad.numeroAtaquesActual--;

                        if (unidad.numeroMovimientosActual > 0 && unidad.ejercito == 0)
                        {
                            tablero.LimpiarMovimientos();
                            tablero.SeleccionarUnidad(unidad);
                        }
                        
                        tablero.iconosYTextos.Add(new IconosYTextos(unidad.posicion, new Vector2(70, 5), cantidadNueva + "", Color.Green, Color.Black, new Vector2(0, -0.5f), 3));
                        tablero.estadisticas.recursosRecogidos += cantidadNueva;

                        return EstadoAccion.Terminada;
                    }
                    return EstadoAccion.Recogiendo;
                default:
                    return EstadoAccion.Terminada;
            }
        }

        public static bool EsPosibleRecogerRecursos(Tablero tablero) // Comprueba si la unidad seleccionada puede recoger el recurso de la casilla del cursor
        {
            // Requires the cursor on the selected unit's own cell, a worker ant, one of the three
            // resource structures there, an attack left and enough speed points for the attack
            // cost.
            if (tablero.unidadSeleccionada != null 
                && tablero.unidadSeleccionada.tipoUnidad == UnidadTipo.HormigaObrera 
                && tablero.casillaSeleccionada == tablero.unidadSeleccionada.posicion
                && tablero.VerEstructura(tablero.casillaSeleccionada)!= null
                && (tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoPipas
                || tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoSemillas
                || tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoRestoHormiga)
                && tablero.unidadSeleccionada.numeroAtaquesActual > 0
                && tablero.unidadSeleccionada.puntosAccionVelocidadActual >= Unidad.CosteAtaque(tablero.unidadSeleccionada)
                )
            {
                return true;
            }
            return false;
        }
        public static bool EsPosibleRecogerRecursos(Unidad unidad, Tablero tablero)
        {
            // Same rules for a given unit at its own position, without involving the cursor or
            // selection.
            if (unidad != null
                && unidad.tipoUnidad == UnidadTipo.HormigaObrera
                && tablero.VerEstructura(unidad.posicion) != null
                && (tablero.VerEstructura(unidad.posicion).tipo == EstructurasTipos.RecursoPipas
                || tablero.VerEstructura(unidad.posicion).tipo == EstructurasTipos.RecursoSemillas
                || tablero.VerEstructura(unidad.posicion).tipo == EstructurasTipos.RecursoRestoHormiga)
                && unidad.numeroAtaquesActual > 0
                && unidad.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidad)
                )
            {
                return true;
            }
            return false;
        }
    }
}
