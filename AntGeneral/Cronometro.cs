/*
 * Measures elapsed game time against the shared clock RelojJuego.tiempoActual. Time run before a
 * pause is kept in incremento, so Tiempo goes on from where Pausa stopped once Reanudar is called.
 */
using System;

namespace AntGeneral
{
    class Cronometro
    {
        private TimeSpan tiempo_inicial;
        private TimeSpan incremento = new TimeSpan ();
        private bool enPausa = false;

        public Cronometro ()
        {
            this.tiempo_inicial = RelojJuego.tiempoActual;
        }

        /// <summary>
        /// Starts with increment already counted, so Tiempo returns increment plus the time since
        /// construction.
        /// </summary>
        public Cronometro (TimeSpan increment)
        {
            this.tiempo_inicial = RelojJuego.tiempoActual;
            this.incremento = increment;
        }

        public TimeSpan Tiempo ()
        {
            // While paused, the returned time stays frozen at the total that Pausa stored.
            if (this.enPausa)
                {
                return this.incremento;
            }
            else
                {
                return RelojJuego.tiempoActual.Subtract (this.tiempo_inicial).Add (this.incremento);
            }
        }

        public void Pausa ()
        {
            // Adds the time run since the last start or resume; Reanudar then moves the base to
            // now, so this span is not counted twice.
            this.incremento = this.incremento.Add (RelojJuego.tiempoActual.Subtract (this.tiempo_inicial));
            this.enPausa = true;
        }

        public void Reanudar ()
        {
            this.enPausa = false;
            this.tiempo_inicial = RelojJuego.tiempoActual;
        }
    }
}
