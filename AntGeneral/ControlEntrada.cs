/*
 * Tracks keyboard and gamepad input between frames and answers queries about fresh presses, held
 * inputs and auto-repeating presses. Actualizar must run once per update, before any query. It
 * moves the current keyboard and pad snapshots into the previous slots and then reads new ones,
 * taking the pad state from mandoActivo. Pulsado compares both snapshots, while Mantenido reads
 * only the current one. PulsadoRepetido builds on both and keeps one timer and repeat flag shared
 * by keys, buttons and stick directions. DetectarMando chooses which of the four pads the
 * snapshots come from.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
namespace AntGeneral
{
    class ControlEntrada
    {
        //Estados de teclado para captura de las teclas
        private static KeyboardState estadoTecladoAnterior, estadoTecladoActual;
        //Estados de controlador para la captura de las teclas
        private static GamePadState estadoMandoAnterior, estadoMandoActual;
        //Cronómetro que controla el tiempo antes de indicar que la tecla se esta manteniendo pulsada
        private static Cronometro cronometro;
        //Tecla o botón que se mantiene pulsado
        private static Keys teclaMantenida;
        private static Buttons botonMantenido;
        //Recoge la dirección del pad que se ha pulsado
        private static DireccionesPad direccionMantenida;
        //Recoge el tipo de pad que se esta manteniendo pulsado
        private static TipoPad padMantenido;
        /// <summary>
        /// Becomes true once the held input has passed its initial delay in PulsadoRepetido; from
        /// then on repeats fire at the shorter interval. Any new press of a key, button or
        /// direction through PulsadoRepetido sets it back to false.
        /// </summary>
        private static bool repeticionActiva;

        //Busca el mando que pulsa Start y lo fija como mando activo
        public static bool DetectarMando()
        {
            bool encontrado = false;
            PlayerIndex indice = PlayerIndex.One;
            // Scans pads One to Four in order and stops at the first one with Start down, so if
            // several hold Start the lowest index wins. When none is found, mandoActivo keeps its
            // previous value.
            while (indice <= PlayerIndex.Four && !encontrado)
            {
                if (GamePad.GetState(indice).IsButtonDown(Buttons.Start))
                {
                    encontrado = true;
                    mandoActivo = indice;
                }
                else
                    indice++;
            }
            // Only the current state is read, not a fresh press, so this returns true on every
            // call while Start is held.
            return encontrado;
        }

        //Devuelve si el botón está pulsado en cualquier mando
        public static bool BotonPulsadoCualquierMando(Buttons boton)
        {
            bool encontrado = false;
            PlayerIndex indice = PlayerIndex.One;
            // Same scan as DetectarMando, but it looks at all four pads regardless of mandoActivo
            // and changes no stored state.
            while (indice <= PlayerIndex.Four && !encontrado)
            {
                if (GamePad.GetState(indice).IsButtonDown(boton))
                    encontrado = true;
                else
                    indice++;
            }
            return encontrado;
        }

        //Actualiza los estados de controlador y teclado
        public static void Actualizar()
        {
            // Order matters: the old current state must be saved before the new one is read,
            // otherwise Pulsado would compare a state with itself and never report a press.
            estadoTecladoAnterior = estadoTecladoActual;
            estadoTecladoActual = Keyboard.GetState();
            estadoMandoAnterior = estadoMandoActual;
            // Only the pad in mandoActivo is sampled, so all button and stick queries ignore the
            // other pads.
            estadoMandoActual = GamePad.GetState(mandoActivo);
        }

        //Funciones de respuesta al pulsar teclas o botones
        public static bool Pulsado(Keys tecla)
        {
            // True only on the first update where the key is down; a key held for three updates
            // gives true, false, false.
            return estadoTecladoActual.IsKeyDown(tecla) && !estadoTecladoAnterior.IsKeyDown(tecla);
        }

        //Devuelve si el botón indicado está pulsado
        public static bool Pulsado(Buttons boton)
        {
            return estadoMandoActual.IsButtonDown(boton) && !estadoMandoAnterior.IsButtonDown(boton);
        }

        //Devuelve si el pad esta pulsado en la dirección
        public static bool Pulsado(TipoPad tipoPad, DireccionesPad direccion)
        {
            Vector2 posicion;
            if (tipoPad == TipoPad.Izquierdo)
            {
                // A press counts only if the stick was near rest in the previous frame: neither
                // axis above 0.5 and the sum of their magnitudes not above 0.5. For example, a
                // previous position of (0.3, 0.3) sums to 0.6 and blocks the press.
                if (Math.Abs(estadoMandoAnterior.ThumbSticks.Left.X) > 0.5f ||
                    Math.Abs(estadoMandoAnterior.ThumbSticks.Left.Y) > 0.5f ||
                    Math.Abs(estadoMandoAnterior.ThumbSticks.Left.X) + Math.Abs(estadoMandoAnterior.ThumbSticks.Left.Y) > 0.5f)
                    return false;
                posicion = estadoMandoActual.ThumbSticks.Left;
            }
            else
            {
                // The right stick uses the same test with >=, so a previous value of exactly 0.5
                // already blocks it.
                if (Math.Abs(estadoMandoAnterior.ThumbSticks.Right.X) >= 0.5f ||
                    Math.Abs(estadoMandoAnterior.ThumbSticks.Right.Y) >= 0.5f ||
                    Math.Abs(estadoMandoAnterior.ThumbSticks.Right.X) + Math.Abs(estadoMandoAnterior.ThumbSticks.Right.Y) >= 0.5f)
                    return false;
                posicion = estadoMandoActual.ThumbSticks.Right;
            }
            // A centred stick matches no direction.
            if (posicion == Vector2.Zero)
                return false;
            else
            {
                switch (direccion)
                {
                    // Cardinal directions need the other axis to be exactly zero, since
                    // Math.Abs(...) <= 0 holds only for 0, and the main axis beyond 0.5. So (0,
                    // 0.6) is Arriba but (0.1, 0.9) is not.
                    case DireccionesPad.Arriba:
                        if (Math.Abs(posicion.X) <= 0.0f &&
                            posicion.Y > 0.5f)
                            return true;
                        break;
                    // Diagonals need both axes to have the given signs and their magnitudes to sum
                    // past 0.5. So (0.1, 0.9) sums to 1.0 and counts as ArribaDerecha, which means
                    // any off-axis tilt lands in a diagonal.
                    case DireccionesPad.ArribaDerecha:
                        if (posicion.X > 0.0f &&
                            posicion.Y > 0.0f &&
                            posicion.X + posicion.Y > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.Derecha:
                        if (Math.Abs(posicion.Y) <= 0.0f &&
                            posicion.X > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.AbajoDerecha:
                        if (posicion.X > 0.0f &&
                            posicion.Y < 0.0f &&
                            posicion.X + -posicion.Y > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.Abajo:
                        if (Math.Abs(posicion.X) <= 0.0f &&
                            posicion.Y < -0.5f)
                            return true;
                        break;
                    case DireccionesPad.AbajoIzquierda:
                        if (posicion.X < 0.0f &&
                            posicion.Y < 0.0f &&
                            -posicion.X + -posicion.Y > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.Izquierda:
                        if (Math.Abs(posicion.Y) <= 0.0f &&
                            posicion.X < -0.5f)
                            return true;
                        break;
                    case DireccionesPad.ArribaIzquierda:
                        if (posicion.X < 0.0f &&
                            posicion.Y > 0.0f &&
                            -posicion.X + posicion.Y > 0.5f)
                            return true;
                        break;
                }
                // Reached when the test for the requested direction failed.
                return false;
            }
        }

        //Funciones de control para el mantenimiento de las teclas
        public static bool Mantenido(Keys tecla)
        {
            // Unlike Pulsado, true on every update while the key is down.
            return estadoTecladoActual.IsKeyDown(tecla);
        }

        //Comprueba el mantenimiento de un botón
        public static bool Mantenido(Buttons boton)
        {
            return estadoMandoActual.IsButtonDown(boton);
        }

        //Comprueba el mantenimiento de la dirección pulsada en el pad
        public static bool Mantenido(TipoPad tipoPad, DireccionesPad direccion)
        {
            // Applies the same direction tests as the pad overload of Pulsado to the current stick
            // alone, with no check of the previous frame.
            Vector2 posicion;
            if (tipoPad == TipoPad.Izquierdo)
                posicion = estadoMandoActual.ThumbSticks.Left;
            else
                posicion = estadoMandoActual.ThumbSticks.Right;
            if (posicion == Vector2.Zero)
                return false;
            else
            {
                switch (direccion)
                {
                    case DireccionesPad.Arriba:
                        if (Math.Abs(posicion.X) <= 0.0f &&
                            posicion.Y > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.ArribaDerecha:
                        if (posicion.X > 0.0f &&
                            posicion.Y > 0.0f &&
                            posicion.X + posicion.Y > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.Derecha:
                        if (Math.Abs(posicion.Y) <= 0.0f &&
                            posicion.X > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.AbajoDerecha:
                        if (posicion.X > 0.0f &&
                            posicion.Y < 0.0f &&
                            posicion.X + -posicion.Y > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.Abajo:
                        if (Math.Abs(posicion.X) <= 0.0f &&
                            posicion.Y < -0.5f)
                            return true;
                        break;
                    case DireccionesPad.AbajoIzquierda:
                        if (posicion.X < 0.0f &&
                            posicion.Y < 0.0f &&
                            -posicion.X + -posicion.Y > 0.5f)
                            return true;
                        break;
                    case DireccionesPad.Izquierda:
                        if (Math.Abs(posicion.Y) <= 0.0f &&
                            posicion.X < -0.5f)
                            return true;
                        break;
                    case DireccionesPad.ArribaIzquierda:
                        if (posicion.X < 0.0f &&
                            posicion.Y > 0.0f &&
                            -posicion.X + posicion.Y > 0.5f)
                            return true;
                        break;
                }
                return false;
            }
        }

        //Funciones de respuesta de las teclas manteniendo pulsada
        public static bool PulsadoRepetido(Keys tecla)
        {
            // A fresh press records the key, starts timing with a new Cronometro, clears the
            // repeat flag and returns true at once.
            if (Pulsado(tecla))
            {
                teclaMantenida = tecla;
                cronometro = new Cronometro();
                repeticionActiva = false;
                return true;
            }
            else if (Mantenido(tecla))
            {
                // Initial delay: once the key has been held for 0.6 s, repeat mode is switched on
                // but this call returns false. The timer is not restarted here, so the next update
                // already passes the 0.3 s check; the first repeat follows right after 0.6 s, and
                // later ones come every 0.3 s.
                if (!repeticionActiva && teclaMantenida == tecla && cronometro.Tiempo().TotalSeconds >= 0.6)
                {
                    repeticionActiva = true;
                    return false;
                }
                // Each repeat replaces the timer, which spaces repeats 0.3 s apart. The
                // teclaMantenida check keeps a different held key from firing on the timer that
                // belongs to the last pressed one.
                if (repeticionActiva && teclaMantenida == tecla && cronometro.Tiempo().TotalSeconds >= 0.3)
                {
                    cronometro = new Cronometro();
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same delay-and-repeat scheme as the key overload, with the same 0.6 s and 0.3 s. It
        /// shares the timer and flag with that overload, so pressing a button resets the repeat of
        /// a held key.
        /// </summary>
        public static bool PulsadoRepetido(Buttons boton)
        {
            if (Pulsado(boton))
            {
                botonMantenido = boton;
                cronometro = new Cronometro();
                repeticionActiva = false;
                return true;
            }
            else if (Mantenido(boton))
            {
                if (!repeticionActiva && botonMantenido == boton && cronometro.Tiempo().TotalSeconds >= 0.6)
                {
                    repeticionActiva = true;
                    return false;
                }
                if (repeticionActiva && botonMantenido == boton && cronometro.Tiempo().TotalSeconds >= 0.3)
                {
                    cronometro = new Cronometro();
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Stick version of the scheme with a shorter 0.5 s delay and 0.1 s repeat; both the stick
        /// and the direction must match the recorded ones. As in Pulsado, a new press only
        /// registers when the stick was near rest on the previous frame.
        /// </summary>
        public static bool PulsadoRepetido(TipoPad tipoPad, DireccionesPad direccion)
        {
            if (Pulsado(tipoPad, direccion))
            {
                direccionMantenida = direccion;
                padMantenido = tipoPad;
                cronometro = new Cronometro();
                repeticionActiva = false;
                return true;
            }
            else if (Mantenido(tipoPad, direccion))
            {
                if (!repeticionActiva && padMantenido == tipoPad && direccionMantenida == direccion && cronometro.Tiempo().TotalSeconds >= 0.5)
                {
                    repeticionActiva = true;
                    return false;
                }
                if (repeticionActiva && padMantenido == tipoPad && direccionMantenida == direccion && cronometro.Tiempo().TotalSeconds >= 0.1)
                {
                    cronometro = new Cronometro();
                    return true;
                }
                return false;
            }
            return false;
        }

        //Devuelve el thumbstick derecho
        public static Vector2 ThumbstickDerecho()
        {
            // Raw value from the active pad, with no keyboard fallback.
            return estadoMandoActual.ThumbSticks.Right;
        }

        //Devuelve el thumbstick izquierdo; sin mando, las flechas del teclado hacen de palanca
        public static Vector2 ThumbstickIzquierdo()
        {
            // The arrow keys overwrite the stick axes at full deflection. When opposite arrows are
            // both down the later assignment wins, so Right beats Left and Down beats Up.
            Vector2 palanca = estadoMandoActual.ThumbSticks.Left;
            if (estadoTecladoActual.IsKeyDown(Keys.Left)) palanca.X = -1;
            if (estadoTecladoActual.IsKeyDown(Keys.Right)) palanca.X = 1;
            if (estadoTecladoActual.IsKeyDown(Keys.Up)) palanca.Y = 1;
            if (estadoTecladoActual.IsKeyDown(Keys.Down)) palanca.Y = -1;
            return palanca;
        }

        /// <summary>
        /// Pad index read by Actualizar. It starts as One and is set by DetectarMando; being
        /// public, it can also be assigned directly.
        /// </summary>
        public static PlayerIndex mandoActivo = PlayerIndex.One;
    }
}
