using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    /// <summary>
    /// Capture of a nest, driven by repeated calls to Actualizar: state 0 validates and prepares,
    /// and state 1 waits and then applies the capture.
    /// </summary>
    class ConquistarNido
    {
        private Tablero tablero;//tablero de juego;
        private Unidad atacante;//atacante
        private Estructura nido;//nido
        private Cronometro tiempo;//cronometro
        private int estado;//Ensenar el ataque o no

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="uni_atacante">Unidad atacante</param>
        /// <param name="nido_atacado">Nido a atacar</param>
        /// <param name="table">Tablero cutual se le pasa</param>
        public ConquistarNido(Unidad uni_atacante, Estructura nido_atacado, Tablero table)
        {
            this.tablero = table;
            this.atacante = uni_atacante;
            this.nido = nido_atacado;

            estado = 0;
        }//Fin Constructor

        /// <summary>
        /// Actualiza y ejecuta las acciones necesarias
        /// </summary>
        /// <returns>EstadoAccion con el resultado de la actualizacion</returns>
        public EstadoAccion Actualizar()
        {
            switch (estado)
            {
                case 0:
                    // Checked again when the action starts; if it no longer holds, nothing is
                    // spent and the action ends.
                    if (!EsPosibleAtacar(atacante, nido, tablero))
                    {
                        return EstadoAccion.Terminada;
                    }

                    tiempo = new Cronometro();
                    estado = 1;
                    // The camera is only centred for armies other than 0.
                    if(atacante.ejercito != 0)
                        tablero.CentrarCamara(atacante.posicion);
                    tablero.DetenerAnimacionAccion();//Quitamos el movimiento a la unidad elegida

                    atacante.direccion = tablero.DireccionAdyacente(atacante.posicion, nido.posicion);
                    tablero.unidadSeleccionada = atacante;
                    return EstadoAccion.Conquistando;

                case 1:
                    // The capture is applied once the timer shows at least one second. Until then
                    // every call reports Conquistando.
                    if (tiempo.Tiempo().Seconds >= 1)
                    {
                        //Sonido
                        //Conquista
                        ControlAudio.bancoSonido.PlayCue("UnidadAtacar");
                        //Texto
                        tablero.iconosYTextos.Add(new IconosYTextos(nido.posicion, new Vector2(5, 5), Cadenas.Texto(CTex.Capturado), Color.Red, Color.Black, new Vector2(0, -0.5f), 3));

                        atacante.numeroAtaquesActual--;
                        // The attack cost is taken from both the speed and the resistance points,
                        // but EsPosibleAtacar only checks the speed points.
                        atacante.puntosAccionVelocidadActual -= Unidad.CosteAtaque(atacante);
                        atacante.puntosAccionResistenciaActual -= Unidad.CosteAtaque(atacante);
                        // The nest changes owner and the attacker stays on its own cell. For army
                        // 0 with moves left, the move marks are cleared and then recomputed from
                        // the new situation.
                        nido.ejercito = atacante.ejercito;

                        //si puede se mueve a la nueva posicion
                        if (atacante.numeroMovimientosActual > 0 && atacante.ejercito == 0)
                        {
                            //miramos las casillas posibles de movimiento
                            tablero.LimpiarMovimientos();

                            //llamamos a la funcion que mira hacia todos los lados
                            tablero.MarcarMovimientos(atacante);
                        }

                        return EstadoAccion.Terminada;
                    }
                    return EstadoAccion.Conquistando;
            }
            // Any other value of estado ends the action.
            return EstadoAccion.Terminada;
        }//Fin Actualizar

        /// <summary>
        /// Miraa si es posible atacar la unidad del tablero(Int hex) con la unidad indicada
        /// </summary>
        /// <param name="tablero">Tablero actual con la informacion para realizar las consultas</param>
        /// <returns>true atacable
        ///          false no atacable</returns>
        public static bool EsPosibleAtacar(Tablero tablero)
        {
            //debe tener la Unidad
            //Debe tener la estructura
            //La estructura debe ser NIDO
            //El ejercito debe ser enemigo o neutral
            //La Unidad tiene que tener numeroAtaques != 0
            //Unidad.PuntosAccion.....Actual >= Unidad.CosteAtaque
            //La posicion NO debe ocupada por una unidad
            if (tablero.unidadSeleccionada != null && tablero.VerEstructura(tablero.casillaSeleccionada) != null && tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.Hormiguero
                && tablero.VerEstructura(tablero.casillaSeleccionada).ejercito != tablero.unidadSeleccionada.ejercito
                && tablero.unidadSeleccionada.numeroAtaquesActual > 0 && tablero.unidadSeleccionada.puntosAccionVelocidadActual >= Unidad.CosteAtaque(tablero.unidadSeleccionada)
                && tablero.Distancia(tablero.unidadSeleccionada.posicion, tablero.casillaSeleccionada) == 1 && !tablero.HayEnemigoAdyacente(tablero.unidadSeleccionada.ejercito, tablero.casillaSeleccionada))
            {
                return true;
            }
            else
                return false;
        }//FIN EsPosbleAtacar
        /// <summary>
        /// Same rules as the overload above, but with an explicit attacker and nest, so the result
        /// does not depend on the current selection. Any owner other than the attacker's army
        /// qualifies. The nest must be at distance 1, and no enemy of the attacker may stand next
        /// to it.
        /// </summary>
        public static bool EsPosibleAtacar(Unidad atacante, Estructura nido, Tablero tablero)
        {
            //debe tener la Unidad
            //Debe tener la estructura
            //La estructura debe ser NIDO
            //El ejercito debe ser enemigo o neutral
            //La Unidad tiene que tener numeroAtaques != 0
            //Unidad.PuntosAccion.....Actual >= Unidad.CosteAtaque
            //La posicion NO debe ocupada por una unidad
            if (atacante != null && nido != null && nido.tipo == EstructurasTipos.Hormiguero && nido.ejercito != atacante.ejercito
                && atacante.numeroAtaquesActual > 0 && atacante.puntosAccionVelocidadActual >= Unidad.CosteAtaque(atacante)
                && tablero.Distancia(atacante.posicion, nido.posicion) == 1 && !tablero.HayEnemigoAdyacente(atacante.ejercito, nido.posicion))
            {
                return true;
            }
            else
                return false;
        }//FIN EsPosbleAtacar
    }//Fin ConquistarNido
}//Fin AntGeneral
