/*
 * Runs a ranged attack between two units as a small state machine that the caller advances by
 * calling Actualizar each frame until it returns EstadoAccion.Terminada. The first call validates
 * the pair with EsPosibleAtacar, starts a Cronometro and turns the attacker toward the target.
 * Once the timer reaches one second, the hit is resolved, floating texts are queued on the
 * Tablero, the attacker's counters are spent and a defeated defender is replaced by remains. For
 * army 0 the action ends right after the hit, while any other army waits until the two-second mark
 * before the selection is cleared. The static overloads let callers test the same rule beforehand.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    class AtacarADistancia
    {
        // Tablero en el que se esta jugando la partida
        Tablero tablero;
        // Unidad que realiza el ataque
        Unidad atacante;
        // Unidad defensora
        Unidad defensor;
        // Tiempo de demora durante los ataques
        Cronometro tiempo;
        // Estado de la animacion
        int estado;


        /// <summary>
        /// Only stores references. The timer is created on the first Actualizar, so tiempo stays
        /// null while estado is 0.
        /// </summary>
        public AtacarADistancia(Unidad uni_atacante, Unidad uni_defensor, Tablero table)
        {
            this.tablero = table;
            this.atacante = uni_atacante;
            this.defensor = uni_defensor;
            estado = 0;
        }

        public EstadoAccion Actualizar()
        {
            switch (estado)
            {
                case 0:
                    bool critico;
                    int ataque;

                    // Comprobar requisitos
                    if (!EsPosibleAtacar(atacante, defensor, tablero))
                    {
                        // An invalid pair ends the action before the timer, camera or units are
                        // touched.
                        return EstadoAccion.Terminada;
                    }

                    tiempo = new Cronometro();
                    estado = 1;

                    // The camera recentres only for attackers whose army is not 0.
                    if (atacante.ejercito != 0)
                        tablero.CentrarCamara(atacante.posicion);



                    // Calcular labores de animacion inmediatas
                    tablero.DetenerAnimacionAccion();
                    atacante.direccion = tablero.DireccionAdyacente(atacante.posicion, defensor.posicion);
                    tablero.unidadSeleccionada = atacante;

                    return EstadoAccion.AtacandoADistancia;
                case 1:
                    // Compares the Seconds value the timer reports, so the hit lands on the first
                    // frame where it reaches 1.
                    if (tiempo.Tiempo().Seconds >= 1)
                    {
                        // Reproducir el sonido
                        ControlAudio.bancoSonido.PlayCue("UnidadDistancia");

                        // Realizar ataque
                        critico = false;
                        // critico is set through ref by RealizarAtaqueDistancia, and the returned
                        // damage drives the labels below: 0 shows the miss text, any other value
                        // shows the number.
                        ataque = Unidad.RealizarAtaqueDistancia(atacante, defensor, 0, ref critico, tablero.modoFacil);


                        // Añadir texto analogico del ataque
                        if (critico)
                            tablero.iconosYTextos.Add(new IconosYTextos(defensor.posicion, new Vector2(35, -10), Cadenas.Texto(CTex.Critico), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                        // A critical hit adds its own label at a separate offset; the damage or
                        // miss label is still added after it.
                        if (ataque == 0)
                            tablero.iconosYTextos.Add(new IconosYTextos(defensor.posicion, new Vector2(50, 5), Cadenas.Texto(CTex.Fallo), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                        else
                            tablero.iconosYTextos.Add(new IconosYTextos(defensor.posicion, new Vector2(70, 5), "" + ataque, Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));

                        // Reducir ataques, resistencia y velocidad
                        atacante.numeroAtaquesActual--;
                        // Both point pools drop by the same CosteAtaque, although EsPosibleAtacar
                        // checks only puntosAccionVelocidadActual against it.
                        atacante.puntosAccionVelocidadActual -= Unidad.CosteAtaque(atacante);
                        atacante.puntosAccionResistenciaActual -= Unidad.CosteAtaque(atacante);

                        // Eliminar unidad defensora y añadir restos
                        if (defensor.vida <= 0)
                        {
                            // With no structure on the cell, a new remains structure with army -1
                            // holds RestosUnidad(defensor). Otherwise that amount is added to the
                            // existing structure and its type becomes remains.
                            if (tablero.VerEstructura(defensor.posicion) == null)
                                tablero.AnadirEstructura(new Estructura(defensor.posicion, -1, EstructurasTipos.RecursoRestoHormiga, Unidad.RestosUnidad(defensor)));
                            else
                            {
                                tablero.VerEstructura(defensor.posicion).cantidad += Unidad.RestosUnidad(defensor);
                                tablero.VerEstructura(defensor.posicion).tipo = EstructurasTipos.RecursoRestoHormiga;
                            }
                            // The defender is removed only after its position has been used to
                            // place the remains.
                            tablero.EliminarUnidad(defensor);
                        }

                        // For army 0 with moves left, the reachable cells are cleared and marked
                        // again from the attacker's position.
                        if (atacante.numeroMovimientosActual > 0 && atacante.ejercito == 0)
                        {
                            tablero.LimpiarMovimientos();
                            tablero.MarcarMovimientos(atacante);
                        }


                        // Army 0 finishes here without entering state 2, so unidadSeleccionada is
                        // left pointing at the attacker.
                        if (atacante.ejercito == 0)
                            return EstadoAccion.Terminada;

                        // Pasar al siguiente estado
                        estado = 2;
                    }

                    return EstadoAccion.AtacandoADistancia;
                case 2:
                    // Uses the same timer started in state 0, so this waits for the two-second
                    // mark, one second after the hit.
                    if (tiempo.Tiempo().Seconds >= 2)
                    {
                        tablero.unidadSeleccionada = null;
                        return EstadoAccion.Terminada;
                    }
                    return EstadoAccion.AtacandoADistancia;
                default:
                    return EstadoAccion.Terminada;
            }
        }

        /// <summary>
        /// Checks the board's current selection: the selected unit against the ground unit on
        /// casillaSeleccionada. Only a distance of exactly 2 passes; an adjacent target at distance
        /// 1 returns false.
        /// </summary>
        public static bool EsPosibleAtacar(Tablero tablero)
        {
            if (tablero.unidadSeleccionada != null &&
                tablero.unidadSeleccionada.tipoUnidad == UnidadTipo.HormigaHonda &&
                tablero.VerUnidadTierra(tablero.casillaSeleccionada) != null &&
                tablero.VerUnidadTierra(tablero.casillaSeleccionada).ejercito != tablero.unidadSeleccionada.ejercito &&
                tablero.unidadSeleccionada.numeroAtaquesActual > 0 &&
                tablero.unidadSeleccionada.puntosAccionVelocidadActual >= Unidad.CosteAtaque(tablero.unidadSeleccionada) &&
                tablero.Distancia(tablero.unidadSeleccionada.posicion, tablero.casillaSeleccionada) == 2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same rules for explicit units. A null attacker or defender returns false before any of
        /// its members are read.
        /// </summary>
        public static bool EsPosibleAtacar(Unidad atacante, Unidad defensor, Tablero tablero)
        {
            if (atacante != null &&
                atacante.tipoUnidad == UnidadTipo.HormigaHonda &&
                defensor != null &&
                defensor.ejercito != atacante.ejercito &&
                atacante.numeroAtaquesActual > 0 &&
                atacante.puntosAccionVelocidadActual >= Unidad.CosteAtaque(atacante) &&
                tablero.Distancia(atacante.posicion, defensor.posicion) == 2)
            {
                return true;
            }
            return false;
        }
    }


}
