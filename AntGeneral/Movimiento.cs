/*
 * Animates one unit's move across the board as a small state machine, which the caller polls
 * through Actualizar until it returns EstadoAccion.Terminada. The first call fixes the route,
 * spends one of the unit's moves and makes the unit the board's highlighted unit. Later calls
 * advance the unit one step along the route each time the Cronometro shows 400 ms. When
 * Tablero.AvanzarPaso reports the end, finalizarMovimiento places the unit, walks the route on the
 * board, clears the highlight and refreshes the fog for the unit's army.
 */
using Microsoft.Xna.Framework;
namespace AntGeneral
{
    class Movimiento
    {
        Tablero tablero;
        Unidad unidadMover;
        /// <summary>
        /// Starts at 0, before the first Actualizar, and is 1 while stepping; no shown code sets
        /// any other value.
        /// </summary>
        int estado;
        Cronometro tiempo;
        Point puntoDestino;
        /// <summary>
        /// Either the route passed in, or null so that the first Actualizar asks
        /// Tablero.CalcularCamino for it; finalizarMovimiento takes element 0 as the final cell.
        /// </summary>
        Point[] recorrido;
        public Movimiento(Unidad unidad, Point destino, Tablero table, Point[] recorr)
        {
            this.tablero = table;
            this.unidadMover = unidad;
            this.puntoDestino = destino;
            this.estado = 0;
            this.recorrido = recorr;
        }
        public EstadoAccion Actualizar()
        {
            switch (this.estado)
            {
                case 0:
                    {
                        if (this.recorrido == null)
                            this.recorrido = this.tablero.CalcularCamino(this.unidadMover.posicion, this.puntoDestino, this.unidadMover);
                        // One move is spent per move started, on the first update only, not per
                        // step.
                        this.unidadMover.numeroMovimientosActual -= 1;
                        this.tiempo = new Cronometro();
                        this.tablero.unidadDestacada = this.unidadMover;
                        this.estado = 1;
                        return EstadoAccion.Moviendo;
                    }
                case 1:
                    {
                        // This reads the milliseconds part of the elapsed TimeSpan, and the timer
                        // is restarted after each visible step.
                        if (tiempo.Tiempo().Milliseconds >= 400)
                        {
                            if (this.tablero.AvanzarPaso(this.unidadMover, this.recorrido, this.puntoDestino) > 0)
                            {
                                this.finalizarMovimiento();
                                return EstadoAccion.Terminada;
                            }
                            else
                            {
                                // Camera centring, the footstep cue and the timer restart happen
                                // only for army 0's units or for units at a cell Tablero.EsVisible
                                // accepts for 0. For any other unit the timer keeps running, so
                                // the next update can step again without a fresh wait.
                                if ((this.unidadMover.ejercito == 0) || (tablero.EsVisible(this.unidadMover.posicion, 0)))
                                {
                                    if ((this.unidadMover.ejercito == 0) || (tablero.EsVisible(this.unidadMover.posicion, 0)))
                                    {
                                        if (!this.tablero.EstaEnZonaVisibleHorizontal(this.unidadMover.posicion))
                                            this.tablero.CentrarCamaraHorizontal(this.unidadMover.posicion);
                                        if (!this.tablero.EstaEnZonaVisibleVertical(this.unidadMover.posicion))
                                            this.tablero.CentrarCamaraVertical(this.unidadMover.posicion);
                                    }
                                    ControlAudio.bancoSonido.PlayCue("UnidadAndar");
                                    this.tiempo = new Cronometro();
                                }
                            }
                        }
                        return EstadoAccion.Moviendo;
                    }
                // Any estado other than 0 or 1 reports the move as finished.
                default:
                    {
                        return EstadoAccion.Terminada;
                    }
            }
        }
        public void finalizarMovimiento()
        {
            while(this.tablero.AvanzarPaso(this.unidadMover, this.recorrido, this.puntoDestino) == 0);
            Point origen = this.unidadMover.posicion;
            // The starting cell is kept so that RecorrerCamino gets both ends of the route after
            // the unit has been moved to its final cell.
            this.unidadMover.posicion = this.recorrido[0];
            this.tablero.RecorrerCamino(this.unidadMover, this.recorrido, origen);
            this.tablero.unidadDestacada = null;
            this.tablero.ActualizarNeblina(this.unidadMover.ejercito);
        }
    }
}
