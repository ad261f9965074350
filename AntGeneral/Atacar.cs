using Microsoft.Xna.Framework;

namespace AntGeneral
{
    /// <summary>
    /// Runs one melee exchange as a state machine advanced once per call. 0 validates and sets up,
    /// 1 lands the attacker's hit, 2 lands the defender's counterattack, and 3 holds one second
    /// before clearing the selection. Atacando means call again; Terminada means the exchange is
    /// over.
    /// </summary>
    class Atacar
    {
        //Gestiona todo el proceso de atacar de una unidad. El estado 0 inicializa, 1 y 2 atacan y 3 pasan tiempo.

        Tablero tablero;
        Unidad atacante;
        Unidad defensor;
        Cronometro tiempo;
        int estado;

        //Al principio se propuso que hubiera dos clases una para el atacante y otra para el defensor, pero se entendio que seria mas facil controlarlo desde una clase

        /*Constructor: El constructor recibe dos unidades uni_atacante y uni_defensor, para representarlas en la clase, y tablero que se usara para gestionar las acciones de las 
         * unidades. Se inicializa el estado al principio (0).*/
        public Atacar(Unidad uni_atacante, Unidad uni_defensor, Tablero table)
        {
            tablero = table;
            atacante = uni_atacante;
            defensor = uni_defensor;
            estado=0;
        }

        /*Actualizar: Es la funcion que se le llama continuamente para que realice distintas acciones y se update el estado del ataque. En la parte del defensor se usa la misma estructura
         * que en la del atacante pero duplicada. La parte del defensor solo se ejecuta si la vida del defensor no es 0 y tiene suficientes puntos de resistencia para realizar el ataque.
         *Esta funcion devuelve un EstadoAccion con el que sabremos si debemos volver a llamarla (Reproducir) o no (SinReaccion).
         *Ejemplo: matar a un enemigo implica recoger sus recursos.
         */
        public EstadoAccion Actualizar()
        {
                // Returning Terminada never changes estado, so calling again afterwards would
                // repeat the current state.
                switch (estado)
                {
                    //Estado 0 inicializa 
                    case 0:
                        //Si no se cumplen unas condiciones no se puede realizar el ataque, con EsPosibleAtacar se lo pregunta
                        if (!EsPosibleAtacar(atacante, defensor, tablero))
                        {
                            // A failed check spends nothing and leaves estado at 0.
                            return EstadoAccion.Terminada;
                        }
                        
                        // Every later wait is measured from this timer until it is replaced in the
                        // kill or counterattack branches.
                        tiempo = new Cronometro();
                        
                        estado = 1;

                        //Si el atacante no es de la colonia, se le quita la invisibilidad

                        if (atacante.ejercito != 0) tablero.CentrarCamara(atacante.posicion);

                        tablero.DetenerAnimacionAccion();

                        // Facing is set before the first wait, so the attacker is turned toward
                        // the target for the whole windup.
                        atacante.direccion = tablero.DireccionAdyacente(atacante.posicion, defensor.posicion);
                        //Le indica al tablero cuales son las posiciones para hacer el ataque
                        tablero.unidadSeleccionada= atacante;
                        // posicionIconoExtra places the attack icon over the target. States 1 and
                        // 2 animate it through fotogramaIconoExtra, and -1 hides it.
                        tablero.posicionIconoExtra = defensor.posicion;
                        return EstadoAccion.Atacando;

                    //Estado 1 realiza el primer ataque    
                    case 1:
                        //Para poner una espera entre estados para que las animaciones se vean mejor
                        if (tiempo.Tiempo().Seconds >= 1)
                        {
                            //Pone el puntero de animacion de ataque a -1 para que no se vea
                            tablero.fotogramaIconoExtra = -1;
                            //Si ha pasado bastante tiempo reproduce el sonido de ataque de las hormigas
                            ControlAudio.bancoSonido.PlayCue("UnidadAtacar");
                            
                            //Creacion de bools para saber si se ha realizado un ataque critico o se ha fallado
                            //Si el defensor ha muerto el ataque no marcha y se devuelve un -1
                            bool criticoAtacante = false;
                            // The returned damage is also the number shown, and 0 is displayed as
                            // a miss. The critical flag is only set through the ref argument, so
                            // it must start false.
                            int fuerzaAtaqueAtacante=Unidad.RealizarAtaque(atacante, defensor, 0, ref criticoAtacante,tablero.modoFacil);
                            //Por otra parte si quien ataca el atacante ha hecho un fallo ponemos el texto de fallo cerca del atacante
                            if (criticoAtacante)
                                tablero.iconosYTextos.Add(new IconosYTextos(defensor.posicion, new Vector2(35f, -10f), Cadenas.Texto(CTex.Critico), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                            //Dependiendo de si el defensor ha sido herido o no ponemos unos textos u otros
                            if (fuerzaAtaqueAtacante == 0)
                                tablero.iconosYTextos.Add(new IconosYTextos(defensor.posicion, new Vector2(50f, 5f), Cadenas.Texto(CTex.Fallo), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                            else
                                tablero.iconosYTextos.Add(new IconosYTextos(defensor.posicion, new Vector2(70f, 5f), fuerzaAtaqueAtacante + "", Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));

                            //El atacante tiene un ataque de menos
                            atacante.numeroAtaquesActual--;
                            //Y hemos gastado los correspondientes puntos de accion en ataque y resistencia
                            atacante.puntosAccionVelocidadActual -= Unidad.CosteAtaque(atacante);
                            atacante.puntosAccionResistenciaActual -= Unidad.CosteAtaque(atacante);

                            //Si el defensor a muerto lo eliminamos
                            if (defensor.vida <= 0)
                            {
                                //Ponemos los recursos en la posicion dende ha muerto el defensor
                                if (tablero.VerEstructura(defensor.posicion) == null)
                                {
                                    // The remains amount is read from the defender before
                                    // EliminarUnidad takes it off the board.
                                    tablero.AnadirEstructura(
                                        new Estructura(defensor.posicion, -1,
                                            EstructurasTipos.RecursoRestoHormiga,
                                            Unidad.RestosUnidad(defensor)));

                                }
                                //En caso, improbable de que ya exista uno, se le suma los puntos.
                                else                                                                
                                {                                                                                              
                                    // An existing structure on the cell keeps its entry, gets the
                                    // remains added and has its type overwritten, whatever it was
                                    // before.
                                    tablero.VerEstructura(defensor.posicion).cantidad+=Unidad.RestosUnidad(defensor);
                                    tablero.VerEstructura(defensor.posicion).tipo=EstructurasTipos.RecursoRestoHormiga;
                                }
                                tablero.EliminarUnidad(defensor);
                                //Si el atacante todavia puede matar a mas se actualizan las casillas donde podra atacar y se llama un aviso de que el jugador puede atacar 
                                //solo se realiza esto si la unidad atacante es del jugador
                                if(atacante.numeroMovimientosActual>0 && atacante.ejercito==0)
                                {
                                    tablero.LimpiarMovimientos();
                                    tablero.MarcarMovimientos(atacante);
                                }
                                //Si la unidad que hace el ataque esta en colonia se puedo llamar al metodo de reaccion, ya que no hay que esperar
                                if (atacante.ejercito == 0) return EstadoAccion.Terminada;
                                //Esperamos un segundo, activamos el estado 3
                                estado = 3;
                                // A fresh timer makes state 3's one-second wait start from the
                                // kill.
                                tiempo = new Cronometro();
                                return EstadoAccion.Atacando;
                            }

                            //Si el atacante todavia puede atacar, se actualizan las casillas donde se puede atacar

                            if (atacante.numeroMovimientosActual>0 && atacante.ejercito==0)
                            {
                                tablero.LimpiarMovimientos();
                                tablero.MarcarMovimientos(atacante);
                            }
                            //Si el defensor tiene puntos de ataque suficientes ataca, si no termina el ataque llamando al metodo de reaccion del juego 
                            //que se encarga de representar los cambios
                            if (defensor.puntosAccionResistenciaActual < Unidad.CosteAtaque(defensor)){
                                //Si el atacante no es de la colonia, le quitamos la unidad para no ver el circulito, no ponemos la invisibilidad porque ya estaba puesta en su movimiento
                                if (atacante.ejercito!=0) tablero.unidadSeleccionada = null;
                                // Outside army 0 the selection is dropped so its marker
                                // disappears. Army 0 keeps its selection.
                                return EstadoAccion.Terminada;
                            }

                            //En caso de que el defensor tenga puntos de ataque suficientes, ponemos como nueva posicion atacada la posicion del atacante
                            //actualizamos la direccion hacia la que atacaria el defensor y pasamos al estado 2
                            tablero.posicionIconoExtra = atacante.posicion;
                            // The defender turns toward the attacker before its windup.
                            defensor.direccion = tablero.DireccionAdyacente(defensor.posicion, atacante.posicion);
                            // The timer is not restarted, so state 2's two-second wait counts from
                            // state 0. The counterattack therefore lands about one second after
                            // the first hit.
                            estado = 2;
                        }
                        else
                            //Este else es para que la animacion del ataque se vea bonita con el bucle, el tiempo de la animacion ira de 0 a 1 segundo
                            if (tiempo.Tiempo().TotalSeconds >= 0.95) tablero.fotogramaIconoExtra = 3;
                        else if (tiempo.Tiempo().TotalSeconds >= 0.90)
                                tablero.fotogramaIconoExtra = 2;
                            else if (tiempo.Tiempo().TotalSeconds >= 0.85) tablero.fotogramaIconoExtra = 1;
                            else if (tiempo.Tiempo().TotalSeconds >= 0.80) tablero.fotogramaIconoExtra = 0;
                        // Until the hit, frames 0 to 3 of the attack icon show from 0.80 s to 1.0
                        // s, one every 0.05 s.
                        return EstadoAccion.Atacando;

                    //Estado 2 hace el contraataque del defensor    
                    case 2:
                            //Espera de dos segundos
                            if (tiempo.Tiempo().Seconds >= 2)
                            {
                                //Se procede de igual forma que en caso anterior
                                tablero.fotogramaIconoExtra = -1;
                                ControlAudio.bancoSonido.PlayCue("UnidadAtacar");
                                bool criticoDefensor=false;
                            // Roles are swapped for the counterattack. The defender pays only
                            // resistance below; its attack count and speed points are left
                            // untouched.
                            int fuerzaAtaqueDefensor = Unidad.RealizarAtaque(defensor, atacante, 0,
                                        ref criticoDefensor,tablero.modoFacil);
                            if (criticoDefensor)
                                tablero.iconosYTextos.Add(new IconosYTextos(atacante.posicion,
                                        new Vector2(35f, -10f), Cadenas.Texto(CTex.Critico), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                            if (fuerzaAtaqueDefensor == 0)
                                tablero.iconosYTextos.Add(new IconosYTextos(atacante.posicion,
                                    new Vector2(50f, 5f), Cadenas.Texto(CTex.Fallo), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                            else
                                tablero.iconosYTextos.Add(new IconosYTextos(atacante.posicion,
                                    new Vector2(70f, 5f), fuerzaAtaqueDefensor + "", Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));

                            defensor.puntosAccionResistenciaActual -= Unidad.CosteAtaque(defensor);

                            // A dead attacker is the selected unit from state 0, so its move marks
                            // and the selection are cleared before it is removed.
                            if (atacante.vida <= 0)
                            {
                                if (tablero.VerEstructura(atacante.posicion) == null)
                                    tablero.AnadirEstructura(
                                        new Estructura(atacante.posicion, -1,
                                            EstructurasTipos.RecursoRestoHormiga, Unidad.RestosUnidad(atacante)));
                                else
                                {
                                    tablero.VerEstructura(atacante.posicion).cantidad +=
                                        Unidad.RestosUnidad(atacante);
                                    tablero.VerEstructura(atacante.posicion).tipo =
                                        EstructurasTipos.RecursoRestoHormiga;
                                }
                                tablero.LimpiarMovimientos();
                                tablero.unidadSeleccionada = null;
                                tablero.EliminarUnidad(atacante);
                            }
                            
                                //Si el atacante esta en colonia se puede devolver con EstadoAccion.SinReaccion porque el atacante ya esta fuera de la vista
                                if (atacante.ejercito == 0) return EstadoAccion.Terminada;
                                //Si no debemos esperar un segundo para hacer ver que la unidad se ha quitado del tablero y en el estado 3 lo ponemos a nulo para que no lo represente
                                estado = 3;
                                // Restart the timer so state 3 pauses a full second after the
                                // counterattack, whether or not the attacker survived.
                                tiempo = new Cronometro();
                                return EstadoAccion.Atacando;
                            }
                            //Se representa la nueva animacion para el defensor
                            if (tiempo.Tiempo().TotalSeconds >= 1.95) tablero.fotogramaIconoExtra = 3;
                        else if (tiempo.Tiempo().TotalSeconds >= 1.90)
                                tablero.fotogramaIconoExtra = 2;
                            else if (tiempo.Tiempo().TotalSeconds >= 1.85) tablero.fotogramaIconoExtra = 1;
                            else if (tiempo.Tiempo().TotalSeconds >= 1.80) tablero.fotogramaIconoExtra = 0;
                        // The defender's windup frames run from 1.80 s to 2.0 s on the timer
                        // started in state 0, one every 0.05 s.
                        return EstadoAccion.Atacando;

                    //Estado 3 espera a quitar la unidad    
                    case 3:
                            //Espera para que la unidad se vea quitada del tablero por la animacion
                            if (tiempo.Tiempo().Seconds >= 1)
                            {
                                //Ponemos la unidad en juego a nulo para que no de errores
                                tablero.unidadSeleccionada = null;
                                // The selection is cleared only after the pause, so the attacker's
                                // marker stays drawn until then.
                                return EstadoAccion.Terminada;
                            }
                            return EstadoAccion.Atacando;

                    default:
                        // Any other estado ends the action.
                        return EstadoAccion.Terminada;
                }
                 
        }

        //Esta funcion es para ver si se cumplen los requisitos para atacar, primero que la unidad a atacar no sea del mismo ejercito que el atacante
        //que el atacante disponga de ataques y que pueda gastar el coste de ataque para hacerlo y que la unidad este al lado del atacante, se comprueba que sea adyacente
        //con Tablero.Adyacente
        //Con sobrecarga para las dos maneras diferentes de recibir la informacion.
        public static bool EsPosibleAtacar(Tablero tablero)
        {
            // Checks the selected unit against the ground unit on the selected cell. It requires a
            // different army, at least one attack left, enough speed points for CosteAtaque and a
            // distance of exactly 1. A null unit on either side gives false; tablero itself must
            // not be null.
            if (tablero.unidadSeleccionada != null && tablero.VerUnidadTierra(tablero.casillaSeleccionada) != null &&
                tablero.VerUnidadTierra(tablero.casillaSeleccionada).ejercito !=
                tablero.unidadSeleccionada.ejercito &&
                tablero.unidadSeleccionada.numeroAtaquesActual > 0 &&
                tablero.unidadSeleccionada.puntosAccionVelocidadActual >=
                Unidad.CosteAtaque(tablero.unidadSeleccionada) &&
                tablero.Distancia(tablero.unidadSeleccionada.posicion, tablero.casillaSeleccionada) == 1)
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Same rules with explicit units. Actualizar calls this in state 0, so the exchange is
        /// revalidated when it starts.
        /// </summary>
        public static bool EsPosibleAtacar(Unidad atacante,Unidad defensor,Tablero tablero)
        {
            if (atacante != null && defensor != null &&
                defensor.ejercito !=atacante.ejercito &&
                atacante.numeroAtaquesActual > 0 &&
                atacante.puntosAccionVelocidadActual >=Unidad.CosteAtaque(atacante) &&
                tablero.Distancia(atacante.posicion, defensor.posicion) == 1)
            {
                return true;
            }

            return false;

        }
    }
}
