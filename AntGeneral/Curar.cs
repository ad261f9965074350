/*
 * Runs a medic's heal on an adjacent ally as a two-step action that the caller polls through
 * Actualizar. The first call checks the heal with EsPosibleCurar, starts a Cronometro, turns the
 * medic to face the patient and may centre the camera. Later calls wait about a second, then add
 * the health, spend the medic's points and one attack, and show feedback. The static
 * EsPosibleCurar overloads give the same rules for either the board's current selection or an
 * explicit medic and patient.
 */
using Microsoft.Xna.Framework;
using TiposDeDatosPersonalizadosXbox360;

namespace AntGeneral
{
    class Curar
    {
        private Tablero tablero;
        private Unidad medico;
        private Unidad paciente;
        private Cronometro tiempo;

        /// <summary>
        /// Action step: 0 checks and starts the heal, 1 waits and then applies it, and any other
        /// value ends the action at once.
        /// </summary>
        private int estado;

        public Curar (Unidad uni_medica, Unidad uni_curar, Tablero table)
        {
            this.tablero = table;
            this.medico = uni_medica;
            this.paciente = uni_curar;
            
            this.estado = 0;
        }

        /// <summary>
        /// Returns Curando while the heal is in progress and Terminada once it has been applied or
        /// refused, so the caller keeps calling until it sees Terminada.
        /// </summary>
        public EstadoAccion Actualizar ()
        {
            switch (this.estado) {
                case 0:												// Curando
                    // The check is made again when the action runs, so a pair that is no longer
                    // valid ends the action without spending any points.
                    if (!Curar.EsPosibleCurar (this.medico, this.paciente, this.tablero)) {
                        return EstadoAccion.Terminada;
                    }
                    this.tiempo = new Cronometro ();
                    this.estado = 1;
                    // The camera is centred only for a medic whose ejercito is not 0, and only
                    // when the patient is visible in view 0.
                    if (this.medico.ejercito != 0 && this.tablero.EsVisible (this.paciente.posicion, 0))
                        {
                        this.tablero.CentrarCamara (this.medico.posicion);
                    }
                    this.tablero.DetenerAnimacionAccion ();
                    this.medico.direccion = this.tablero.DireccionAdyacente (this.medico.posicion, this.paciente.posicion);
                    return EstadoAccion.Curando;
                    
                case 1:
                    // This compares the Seconds component of the timer. If the patient is not
                    // visible, the heal is applied on the first poll, with no delay.
                    if (this.tiempo.Tiempo ().Seconds >= 1 || !this.tablero.EsVisible (this.paciente.posicion, 0)) {
                        int vidaCurada = 5;
                        // The heal is capped at the missing health. For example, with vidaMax 20
                        // and vida 17 the gap is 3, which is at most 5, so vidaCurada becomes 3
                        // and vida ends at 20.
                        if (this.paciente.vidaMax - this.paciente.vida <= vidaCurada)
                            {
                            vidaCurada = this.paciente.vidaMax - this.paciente.vida;
                        }
                        this.paciente.vida += vidaCurada;
                        // A heal costs the same as an attack and is taken from both the speed and
                        // the resistance points.
                        this.medico.puntosAccionVelocidadActual = this.medico.puntosAccionVelocidadActual - Unidad.CosteAtaque (this.medico);
                        this.medico.puntosAccionResistenciaActual = this.medico.puntosAccionResistenciaActual - Unidad.CosteAtaque (this.medico);
                        this.medico.numeroAtaquesActual--;
                        // For army 0, when the medic still has moves, the move markers are cleared
                        // and marked again from the medic's state after the heal.
                        if (this.medico.numeroMovimientosActual > 0 && this.medico.ejercito == 0)
                            {
                            this.tablero.LimpiarMovimientos ();
                            this.tablero.MarcarMovimientos (this.medico);
                        }
                        if (this.tablero.EsVisible (this.paciente.posicion, 0))
                            {
                            ControlAudio.bancoSonido.PlayCue ("UnidadCurar");
                            // Shows the healed amount as green floating text at the patient's
                            // cell.
                            this.tablero.iconosYTextos.Add (new IconosYTextos(this.paciente.posicion, new Vector2(70, 5), "" + vidaCurada, Color.Green, Color.Black, new Vector2(0, -0.5f), 3));
                        }
                        return EstadoAccion.Terminada;
                    }
                    return EstadoAccion.Curando;
                    
                default:
                    return EstadoAccion.Terminada;
            }
        }
        
        /// <summary>
        /// Works on the board's selection. The selected unit must be a HormigaMedico, and the
        /// ground unit on the selected cell must be of the same army. The medic needs an attack
        /// left and speed points covering CosteAtaque, the cell must be at distance 1, and the
        /// target must be below vidaMax. Any failed condition returns false.
        /// </summary>
        public static bool EsPosibleCurar (Tablero tablero)
        {
            if (tablero.unidadSeleccionada != null
                && tablero.unidadSeleccionada.tipoUnidad == UnidadTipo.HormigaMedico
                && tablero.VerUnidadTierra (tablero.casillaSeleccionada) != null
                && tablero.VerUnidadTierra (tablero.casillaSeleccionada).ejercito == tablero.unidadSeleccionada.ejercito
                && tablero.unidadSeleccionada.numeroAtaquesActual > 0
                && tablero.unidadSeleccionada.puntosAccionVelocidadActual >= Unidad.CosteAtaque (tablero.unidadSeleccionada)
                && tablero.Distancia (tablero.unidadSeleccionada.posicion, tablero.casillaSeleccionada) == 1
                && tablero.VerUnidadTierra (tablero.casillaSeleccionada).vida < tablero.VerUnidadTierra (tablero.casillaSeleccionada).vidaMax)
                {
                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Applies the same rules to explicit units. Both medic and paciente are null-checked
        /// before their fields are read.
        /// </summary>
        public static bool EsPosibleCurar (Unidad medico, Unidad paciente, Tablero tablero)
        {
            if (medico != null
                && medico.tipoUnidad == UnidadTipo.HormigaMedico
                && paciente != null
                && paciente.ejercito == medico.ejercito
                && medico.numeroAtaquesActual > 0
                && medico.puntosAccionVelocidadActual >= Unidad.CosteAtaque (medico)
                && tablero.Distancia (medico.posicion, paciente.posicion) == 1
                && paciente.vida < paciente.vidaMax)
                {
                return true;
            }
            else
                return false;
        }
    }
}
