/*
 * Runs the computer-controlled ant army one unit at a time as a resumable state machine. Each call
 * to CalcularTurno does one of three things. It advances pending pathfinding, or it picks the next
 * ant unit, or it runs through the stages (heal, retreat to a nest or medic, conquer an enemy
 * nest, ranged attack, melee attack, flee) until one fills an action field of Partida and returns
 * the matching EstadoAccion. A pathfinder is created in one call and read in a later one, so every
 * search cursor, best-so-far value and stage number lives in fields, and each stage that creates a
 * BuscadorCamino is followed by the stage that reads it. The caller keeps calling while it gets
 * TurnoIA, plays out the other results, and ends the ant turn on CambioTurno. ValorUnidad supplies
 * the score used to pick targets and to spot threats.
 */
using Microsoft.Xna.Framework;

namespace AntGeneral
{
    /// <summary>
    /// Holds a cursor over the ant unit slots of a Tablero plus a stage number; stages are grouped
    /// in tens per behaviour, and each group sets up, searches, then acts.
    /// </summary>
    class IAHormigas
    {
        /// <summary>
        /// partida receives the action objects; indiceUnidad is the slot after the unit being
        /// handled; caminoMovimiento, caminoActual and caminoDistancia are pending searches, null
        /// when idle, each stepped at the top of CalcularTurno with a different BuscadorCamino
        /// method.
        /// </summary>
        private Partida partida; private int indiceUnidad; private BuscadorCamino caminoMovimiento; private BuscadorCamino caminoActual;
        /// <summary>
        /// unidadActual is null between units; puedeMoverse is decided in stage 0 and gates every
        /// Movimiento the later stages issue; estado is the stage number; indiceBusqueda is the
        /// slot a search loop resumes from after a pathfinder finishes.
        /// </summary>
        private BuscadorCamino caminoDistancia; private Unidad unidadActual; private bool puedeMoverse = false; private int estado = 0; private int indiceBusqueda;
        /// <summary>
        /// Best-so-far results: mejorPosicion, mejorCoste and mejorCamino for the cheapest path
        /// found, indiceHerido for the patient, and indiceObjetivo and posicionObjetivo for the
        /// chosen enemy or nest and the tile to act from.
        /// </summary>
        private Point mejorPosicion; private int mejorCoste; private int indiceHerido; private Point[] mejorCamino; private int indiceObjetivo; private Point posicionObjetivo;
        /// <summary>
        /// valorObjetivo is the ValorUnidad bar a target must not exceed (or must exceed when
        /// fleeing); casillaX and casillaY are the grid scan cursor of stage 53;
        /// mejorDistanciaHuida and destinoHuida keep the escape tile the threat would pay most to
        /// reach.
        /// </summary>
        private int valorObjetivo; private int casillaX; private int casillaY; private int mejorDistanciaHuida; private Point destinoHuida;
        /// <summary>
        /// calculandoHuida switches the stepping of caminoActual to BuscarMejorAdyacenteSinUnidad
        /// while an escape tile is being tested.
        /// </summary>
        private bool calculandoHuida = false; private int iteraciones = 0;

        /// <summary>
        /// Starts at unit slot 0; all search fields start null, so no search is pending on the
        /// first call.
        /// </summary>
        public IAHormigas(Partida partida)
        {
            this.partida = partida;
            indiceUnidad = 0;

        }

        /// <summary>
        /// Runs one slice of the ant turn on mapa. TurnoIA means call again. CambioTurno means
        /// every slot has been passed and the cursor is back at 0. Curando, Moviendo, Conquistando,
        /// AtacandoADistancia and Atacando mean partida.curar, movimiento, conquistarNido,
        /// ataqueADistancia or ataque was just filled.
        /// </summary>
        public EstadoAccion CalcularTurno(Tablero mapa)
        {
            // Pending searches are advanced first, and the AI logic runs only once each of them
            // reports true; the && chain stops at the first false, so later searches are not
            // stepped in that call. Of the two caminoActual lines only one makes a call:
            // BuscarMejorAdyacente when calculandoHuida is false, BuscarMejorAdyacenteSinUnidad
            // when it is true.
            if ((caminoMovimiento == null || caminoMovimiento.CalcularCamino())
                && (caminoActual == null || calculandoHuida || caminoActual.BuscarMejorAdyacente())
                && (caminoActual == null || !calculandoHuida || caminoActual.BuscarMejorAdyacenteSinUnidad())
                && (caminoDistancia == null || caminoDistancia.BuscarMejorADistanciaDos()))
            {
                iteraciones = 0;

                // A unit that died during its last action is dropped so the next slot is taken.
                if (unidadActual != null && unidadActual.vida <= 0) unidadActual = null;

                // Finds the next non-null ant from indiceUnidad on, leaving the index one past the
                // chosen slot; estado is reset so the new unit starts at stage 0.
                while (indiceUnidad < Tablero.MaxUnidades && unidadActual == null)
                {
                    if (mapa.unidades[(int)Ejercitos.Hormigas, indiceUnidad] != null) unidadActual = mapa.unidades[(int)Ejercitos.Hormigas, indiceUnidad];
                    indiceUnidad++;
                    estado = 0;
                }

                // Stages chain with break inside the same call until one returns; a unit is
                // finished only when stage 50 or 55 sets unidadActual to null.
                while (unidadActual != null)
                {
                    #region Ver si en laguna (0)
                    switch (estado)
                    {
                        // Stage 0: a unit standing next to a Hormiguero of its own army may move
                        // only if some other ant ground unit also stands next to that nest;
                        // otherwise puedeMoverse stays true.
                        case 0:
                            puedeMoverse = true;
                            MovimientosHexagono MovEntrada;
                            // Walks the directions from Arriba through ArribaIzquierda; with no
                            // own nest beside the unit the loop runs past ArribaIzquierda, which
                            // the check below reads as "no nest".
                            for (MovEntrada = MovimientosHexagono.Arriba; MovEntrada <= MovimientosHexagono.ArribaIzquierda; MovEntrada = (MovimientosHexagono)((int)MovEntrada + 1))
                                if (mapa.VerEstructura(mapa.Vecino(unidadActual.posicion, MovEntrada)) != null && mapa.VerEstructura(mapa.Vecino(unidadActual.posicion, MovEntrada)).tipo == EstructurasTipos.Hormiguero
                                    && mapa.VerEstructura(mapa.Vecino(unidadActual.posicion, MovEntrada)).ejercito == unidadActual.ejercito)
                                    break;

                            if (MovEntrada <= MovimientosHexagono.ArribaIzquierda)
                            {
                                MovimientosHexagono MovSalida;
                                // Looks around the first own nest found for an ant ground unit
                                // other than this one; running past ArribaIzquierda means none was
                                // found.
                                for (MovSalida = MovimientosHexagono.Arriba; MovSalida <= MovimientosHexagono.ArribaIzquierda; MovSalida = (MovimientosHexagono)((int)MovSalida + 1))
                                    if (mapa.VerUnidadTierra(mapa.Vecino(mapa.Vecino(unidadActual.posicion, MovEntrada), MovSalida)) != null
                                        && mapa.VerUnidadTierra(mapa.Vecino(mapa.Vecino(unidadActual.posicion, MovEntrada), MovSalida)).ejercito == (int)Ejercitos.Hormigas
                                        && mapa.VerUnidadTierra(mapa.Vecino(mapa.Vecino(unidadActual.posicion, MovEntrada), MovSalida)) != unidadActual)
                                        break;

                                if (MovSalida > MovimientosHexagono.ArribaIzquierda) puedeMoverse = false;
                            }
                            estado = 1;
                            break;
                    #endregion
                    #region Médico se cura (1-4)
                        // Every action ends with estado = 1, so a unit re-enters here and can act
                        // several times in one turn. Only a medic with an attack left and points
                        // for its attack cost looks for a patient; mejorCoste 1000 marks "none
                        // found".
                        case 1:
                            if (unidadActual.tipoUnidad == UnidadTipo.HormigaMedico && unidadActual.numeroAtaquesActual > 0 && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual.tipoUnidad))
                            {

                                mejorPosicion = unidadActual.posicion; mejorCoste = 1000; indiceHerido = -1; indiceBusqueda = 0;
                                estado = 2;
                            }
                            else estado = 10;
                            break;
                        case 2:
                            // Patients are other ant units below vidaMax within distance 7; each
                            // one gets a pathfinder (argument 30) and the call returns so it can
                            // be stepped. indiceBusqueda is advanced in stage 3, not here.
                            while (indiceBusqueda < Tablero.MaxUnidades)
                            {
                                if (mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda] != null && mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda].vida < mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda].vidaMax
                                    && mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda] != unidadActual && mapa.Distancia(unidadActual.posicion, mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda].posicion) <= 7)
                                {
                                    caminoActual = new BuscadorCamino(mapa, unidadActual.posicion, mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda].posicion, unidadActual, 30);
                                    estado = 3; return EstadoAccion.TurnoIA;
                                }
                                indiceBusqueda++;
                            }
                            estado = 4;
                            break;
                        case 3:
                            // A mejorDestino of (-1,-1) means no tile was found; otherwise the
                            // cheapest patient wins, so with costs 8 then 5 the second is kept.
                            if (caminoActual.mejorDestino != new Point(-1, -1) && caminoActual.mejorCoste < mejorCoste)
                            {
                                mejorCoste = caminoActual.mejorCoste;
                                mejorPosicion = caminoActual.mejorDestino;
                                indiceHerido = indiceBusqueda;
                                mejorCamino = caminoActual.camino;
                            }
                            // Moves past the patient just tested and clears caminoActual so the
                            // top of CalcularTurno stops stepping it.
                            indiceBusqueda++; estado = 2; caminoActual = null;
                            break;
                        case 4:
                            // mejorCoste still 1000 means no patient was reachable. If the best
                            // tile is the medic's own, it heals from there; otherwise it moves
                            // along mejorCamino as far as ObtenerPosicionAlcanzable allows and
                            // returns to stage 1.
                            if (mejorCoste < 1000)
                            {
                                if (mejorPosicion == unidadActual.posicion)
                                {
                                    partida.curar = new Curar(unidadActual, mapa.unidades[(int)Ejercitos.Hormigas, indiceHerido], mapa);
                                    estado = 1; return EstadoAccion.Curando;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2 && puedeMoverse)
                                    {
                                        Point casillaLibre = BuscadorCamino.ObtenerPosicionAlcanzable(mapa, unidadActual, mejorCamino);
                                        partida.movimiento = new Movimiento(unidadActual, casillaLibre, mapa, mejorCamino);
                                        estado = 1; return EstadoAccion.Moviendo;
                                    }
                                }
                            }
                            estado = 10;
                            break;
                    #endregion
                    #region Se va de vacaciones al nido (10-15)
                        // Stage 10 retreats a badly hurt unit: vida at most a quarter of vidaMax
                        // by integer division (vidaMax 10 gives 2), plus a movement left and at
                        // least 2 action points.
                        case 10:

                            if (unidadActual.vida <= unidadActual.vidaMax / 4 && unidadActual.numeroMovimientosActual > 0
                                && unidadActual.puntosAccionVelocidadActual >= 2)
                            {

                                mejorPosicion = unidadActual.posicion; mejorCoste = 1000; indiceBusqueda = 0;
                                estado = 11;
                            }
                            else estado = 20;
                            break;
                        case 11:
                            // Own nests within distance 15 are tried one pathfinder at a time;
                            // indiceBusqueda is advanced before returning, so stage 12 does not
                            // advance it.
                            while (indiceBusqueda < Tablero.MaxEstructuras)
                            {
                                if (mapa.estructuras[indiceBusqueda] != null && mapa.estructuras[indiceBusqueda].tipo == EstructurasTipos.Hormiguero && mapa.estructuras[indiceBusqueda].ejercito == (int)Ejercitos.Hormigas
                                    && mapa.Distancia(unidadActual.posicion, mapa.estructuras[indiceBusqueda].posicion) <= 15)
                                {
                                    caminoActual = new BuscadorCamino(mapa, unidadActual.posicion, mapa.estructuras[indiceBusqueda].posicion, unidadActual, 30);
                                    estado = 12; indiceBusqueda++; return EstadoAccion.TurnoIA;
                                }
                                else indiceBusqueda++;
                            }
                            // Only the cursor is reset: mejorCoste and mejorCamino carry over, so
                            // nests and medics compete for the single cheapest refuge path.
                            estado = 13; indiceBusqueda = 0;
                            break;
                        case 12:
                            if (caminoActual.mejorDestino != new Point(-1, -1) && caminoActual.mejorCoste < mejorCoste)
                            {
                                mejorCoste = caminoActual.mejorCoste;
                                mejorPosicion = caminoActual.mejorDestino;
                                mejorCamino = caminoActual.camino;
                            }
                            caminoActual = null; estado = 11;
                            break;
                        case 13:
                            // Ant medics within distance 15 are the second kind of refuge,
                            // searched the same way as nests.
                            while (indiceBusqueda < Tablero.MaxUnidades)
                            {
                                if (mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda] != null
                                    && mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda].tipoUnidad == UnidadTipo.HormigaMedico
                                    && mapa.Distancia(unidadActual.posicion, mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda].posicion) <= 15)
                                {
                                    caminoActual = new BuscadorCamino(mapa, unidadActual.posicion, mapa.unidades[(int)Ejercitos.Hormigas, indiceBusqueda].posicion, unidadActual, 30);
                                    estado = 14; indiceBusqueda++; return EstadoAccion.TurnoIA;
                                }
                                else indiceBusqueda++;
                            }
                            estado = 15;
                            break;
                        case 14:
                            if (caminoActual.mejorDestino != new Point(-1, -1) && caminoActual.mejorCoste < mejorCoste)
                            {
                                mejorCoste = caminoActual.mejorCoste;
                                mejorPosicion = caminoActual.mejorDestino;
                                mejorCamino = caminoActual.camino;
                            }
                            caminoActual = null;
                            estado = 13;
                            break;
                        case 15:
                            // Moves only when a recorded cost fell below 999 and the reachable
                            // tile differs from the current one; otherwise it goes on to the
                            // conquest stage.
                            if (mejorCoste < 999)
                            {
                                Point DondeVoy = BuscadorCamino.ObtenerPosicionAlcanzable(mapa, unidadActual, mejorCamino);
                                if (DondeVoy != unidadActual.posicion && puedeMoverse)
                                {
                                    partida.movimiento = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                    estado = 1;
                                    return EstadoAccion.Moviendo;
                                }
                            }
                            estado = 20; break;
                    #endregion
                    #region Se va a conquistar el nido (20-23)
                        // Stage 20 looks for an enemy nest; it passes the unit itself to
                        // Unidad.CosteAtaque, while stages 1 and 30 pass its type.
                        case 20:

                            if (unidadActual.numeroAtaquesActual > 0 && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual))
                            {
                                indiceObjetivo = -1; posicionObjetivo = new Point(-1, -1); indiceBusqueda = 0;
                                estado = 21;
                            }
                            else estado = 30;
                            break;
                        case 21:
                            while (indiceBusqueda < Tablero.MaxEstructuras)
                            {
                                // Candidates are Tierra Hormiguero structures for which
                                // HayEnemigoVisibleAdyacente with the ant army is false, within
                                // half the action points plus one (integer): 6 points allow
                                // distance 4, 5 points allow 3.
                                if (mapa.estructuras[indiceBusqueda] != null && mapa.estructuras[indiceBusqueda].tipo == EstructurasTipos.Hormiguero && mapa.estructuras[indiceBusqueda].ejercito == (int)Ejercitos.Tierra
                                    && !mapa.HayEnemigoVisibleAdyacente((int)Ejercitos.Hormigas, mapa.estructuras[indiceBusqueda].posicion)
                                   )
                                {
                                    if (mapa.Distancia(unidadActual.posicion, mapa.estructuras[indiceBusqueda].posicion) <= unidadActual.puntosAccionVelocidadActual / 2 + 1)
                                    {
                                        caminoActual = new BuscadorCamino(mapa, unidadActual.posicion, mapa.estructuras[indiceBusqueda].posicion, unidadActual, 20);
                                        estado = 22; return EstadoAccion.TurnoIA;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            estado = 23;
                            break;
                        case 22:
                            // A nest is accepted when a tile was found whose cost is below the
                            // current action points; costs are not compared, so a later accepted
                            // nest replaces an earlier one.
                            if (caminoActual.mejorDestino != new Point(-1, -1) && caminoActual.mejorCoste < unidadActual.puntosAccionVelocidadActual)
                            {
                                indiceObjetivo = indiceBusqueda;
                                posicionObjetivo = caminoActual.mejorDestino;
                                mejorCamino = caminoActual.camino;
                            }
                            indiceBusqueda++;
                            caminoActual = null; estado = 21;
                            break;
                        case 23:
                            // Conquest starts only from the found tile and after a second check
                            // with HayEnemigoAdyacente; otherwise the unit moves along the path if
                            // that changes its tile.
                            if (indiceObjetivo >= 0)
                            {
                                if (posicionObjetivo == unidadActual.posicion && !mapa.HayEnemigoAdyacente((int)Ejercitos.Hormigas, mapa.estructuras[indiceObjetivo].posicion))
                                {
                                    partida.conquistarNido = new ConquistarNido(unidadActual, mapa.estructuras[indiceObjetivo], mapa);
                                    estado = 1; return EstadoAccion.Conquistando;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2 && puedeMoverse)
                                    {
                                        Point DondeVoy = BuscadorCamino.ObtenerPosicionAlcanzable(mapa, unidadActual, mejorCamino);
                                        if (DondeVoy != unidadActual.posicion)
                                        {
                                            partida.movimiento = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                            estado = 1;
                                            return EstadoAccion.Moviendo;
                                        }
                                    }
                                }
                            }
                            estado = 30;
                            break;
                    #endregion
                    #region Ataca a distancia (30-33)
                        // Stage 30 is only for HormigaHonda; valorObjetivo starts at 99999 so the
                        // first visible target in range passes the value test.
                        case 30:
                            if (unidadActual.tipoUnidad == UnidadTipo.HormigaHonda && unidadActual.numeroAtaquesActual > 0
                                && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual.tipoUnidad))
                            {
                                indiceObjetivo = -1; valorObjetivo = 99999; posicionObjetivo = new Point(-1, -1); indiceBusqueda = 0;
                                estado = 31;
                            }
                            else estado = 40;
                            break;
                        case 31:
                            while (indiceBusqueda < Tablero.MaxUnidades)
                            {
                                if (mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda] != null
                                    && mapa.EsVisible(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion, (int)Ejercitos.Hormigas))
                                {
                                    // A HormigaGuerrera target always passes; any other needs
                                    // ValorUnidad no greater than valorObjetivo. The range test
                                    // matches stage 21.
                                    if ((mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].tipoUnidad == UnidadTipo.HormigaGuerrera 
                                        || ValorUnidad(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda]) <= valorObjetivo)
                                        && mapa.Distancia(unidadActual.posicion, mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion) <= unidadActual.puntosAccionVelocidadActual / 2 + 1)
                                    {
                                        // caminoDistancia is stepped with BuscarMejorADistanciaDos
                                        // at the top of CalcularTurno instead of the adjacent-tile
                                        // search.
                                        caminoDistancia = new BuscadorCamino(mapa, unidadActual.posicion, mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion, unidadActual, 14);
                                        estado = 32; return EstadoAccion.TurnoIA;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            estado = 33;
                            break;
                        case 32:
                            // && binds tighter than ||. The target is taken when a tile was found
                            // whose cost leaves points for the attack and a movement remains, or
                            // when the found tile is the current one. With 7 points and attack
                            // cost 3, the path may cost at most 4.
                            if (caminoDistancia.mejorDestino != new Point(-1, -1) && caminoDistancia.mejorCoste <= unidadActual.puntosAccionVelocidadActual - Unidad.CosteAtaque(unidadActual.tipoUnidad)
                                && unidadActual.numeroMovimientosActual > 0 || caminoDistancia.mejorDestino == unidadActual.posicion)
                            {
                                indiceObjetivo = indiceBusqueda;
                                // A Guerrera sets the bar to its vida, not its ValorUnidad of 26
                                // times vida, so later non-Guerrera targets must score at most
                                // that vida; a Guerrera with vida 6 leaves a bar of 6.
                                if (mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].tipoUnidad == UnidadTipo.HormigaGuerrera) valorObjetivo = mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].vida;
                                else valorObjetivo = ValorUnidad(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda]);
                                posicionObjetivo = caminoDistancia.mejorDestino;
                                mejorCamino = caminoDistancia.camino;
                            }
                            indiceBusqueda++;
                            caminoDistancia = null; estado = 31;
                            break;
                        case 33:
                            // Fires from the chosen tile, or moves toward it and returns to stage
                            // 1 to re-check.
                            if (indiceObjetivo >= 0)
                            {
                                if (posicionObjetivo == unidadActual.posicion)
                                {
                                    partida.ataqueADistancia = new AtacarADistancia(unidadActual, mapa.unidades[(int)Ejercitos.Tierra, indiceObjetivo], mapa);
                                    estado = 1; return EstadoAccion.AtacandoADistancia;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2
                                        && puedeMoverse)
                                    {
                                        Point DondeVoy = BuscadorCamino.ObtenerPosicionAlcanzable(mapa, unidadActual, mejorCamino);
                                        if (DondeVoy != unidadActual.posicion)
                                        {
                                            partida.movimiento = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                            estado = 1; 
                                            return EstadoAccion.Moviendo;
                                        }
                                    }
                                }
                            }
                            estado = 40;
                            break;
                    #endregion
                    #region Ataca al enemigo(40-43 y 50-55)
                        // Stage 40 is melee; the bar is one and a half times the unit's own
                        // ValorUnidad, truncated. A HormigaSoldado with vida 5 scores 110 and
                        // accepts targets up to 165.
                        case 40:
                            if (unidadActual.numeroAtaquesActual > 0 && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual))
                            {
                                indiceObjetivo = -1; valorObjetivo = ValorUnidad(unidadActual) + (int)(ValorUnidad(unidadActual) * 0.5); posicionObjetivo = new Point(-1, -1); indiceBusqueda = 0;
                                estado = 41;
                            }
                            else estado = 50;
                            break;
                        case 41:
                            while (indiceBusqueda < Tablero.MaxUnidades)
                            {
                                if (mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda] != null
                                    && mapa.EsVisible(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion, (int)Ejercitos.Hormigas))
                                {
                                    // Only visible enemies at or under the bar and within half the
                                    // action points plus one are searched.
                                    if (ValorUnidad(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda]) <= valorObjetivo
                                        && mapa.Distancia(unidadActual.posicion, mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion) <= unidadActual.puntosAccionVelocidadActual / 2 + 1)
                                    {
                                        caminoActual = new BuscadorCamino(mapa, unidadActual.posicion, mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion, unidadActual, 14);
                                        estado = 42; return EstadoAccion.TurnoIA;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            estado = 43;
                            break;
                        case 42:
                            // Same precedence as stage 32, but the whole action-point pool may go
                            // to the path. An accepted enemy's ValorUnidad becomes the new bar, so
                            // each later choice scores no more than the one before.
                            if (caminoActual.mejorDestino != new Point(-1, -1) && caminoActual.mejorCoste <= unidadActual.puntosAccionVelocidadActual
                                && unidadActual.numeroMovimientosActual > 0 || caminoActual.mejorDestino == unidadActual.posicion)
                            {
                                indiceObjetivo = indiceBusqueda; valorObjetivo = ValorUnidad(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda]); posicionObjetivo = caminoActual.mejorDestino; mejorCamino = caminoActual.camino;
                            }
                            indiceBusqueda++; caminoActual = null; estado = 41;
                            break;
                        case 43:
                            // Attacks from the found tile, or moves toward it if that changes the
                            // unit's tile.
                            if (indiceObjetivo >= 0)
                            {
                                if (posicionObjetivo == unidadActual.posicion)
                                {
                                    partida.ataque = new Atacar(unidadActual, mapa.unidades[(int)Ejercitos.Tierra, indiceObjetivo], mapa);
                                    estado = 1; return EstadoAccion.Atacando;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2
                                        && puedeMoverse)
                                    {
                                        Point DondeVoy = BuscadorCamino.ObtenerPosicionAlcanzable(mapa, unidadActual, mejorCamino);
                                        if (DondeVoy != unidadActual.posicion)
                                        {
                                            partida.movimiento = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                            estado = 1; return EstadoAccion.Moviendo;
                                        }
                                    }
                                }
                            }
                            estado = 50;
                            break;
                        // Stage 50 is the last resort: with a movement and more than 2 action
                        // points the unit checks for threats; otherwise it is done, and the next
                        // call moves to the next slot.
                        case 50:
                            if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual > 2)
                            {
                                // Threats are enemies scoring above one and a half times this
                                // unit's ValorUnidad, the opposite test to stage 41.
                                indiceObjetivo = -1; valorObjetivo = ValorUnidad(unidadActual) + (int)(ValorUnidad(unidadActual) * 0.5); indiceBusqueda = 0; destinoHuida = new Point(-1, -1);
                                estado = 51;
                            }
                            else unidadActual = null;
                            break;
                        case 51:
                            while (indiceBusqueda < Tablero.MaxUnidades)
                            {
                                if (mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda] != null
                                    && mapa.EsVisible(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion, (int)Ejercitos.Hormigas))
                                {
                                    if (ValorUnidad(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda]) > valorObjetivo
                                        && mapa.Distancia(unidadActual.posicion, mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion) <= 6)
                                    {
                                        // The path runs from the enemy to this unit with the enemy
                                        // as the moving unit, measuring how cheaply it could reach
                                        // the ant.
                                        caminoActual = new BuscadorCamino(mapa, mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].posicion, unidadActual.posicion, mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda], 10);
                                        estado = 52; return EstadoAccion.TurnoIA;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            // Resets the grid cursor before the escape scan of stage 53.
                            casillaX = 0; casillaY = 0;
                            estado = 53;
                            break;
                        case 52:
                            // A threat counts when its path cost is within its
                            // puntosAccionVelocidadMax; its value raises valorObjetivo, so a later
                            // threat must score higher to replace it.
                            if (!(caminoActual.mejorCoste > mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda].puntosAccionVelocidadMax))
                            {
                                indiceObjetivo = indiceBusqueda;
                                valorObjetivo = ValorUnidad(mapa.unidades[(int)Ejercitos.Tierra, indiceBusqueda]);
                                mejorCoste = caminoActual.mejorCoste; mejorCamino = caminoActual.camino;
                            }
                            // mejorDistanciaHuida is reset to mejorCoste after every threat,
                            // giving the baseline an escape tile must beat.
                            indiceBusqueda++; caminoActual = null; estado = 51; mejorDistanciaHuida = mejorCoste; destinoHuida = new Point(-1, -1);
                            break;
                        case 53:
                            if (indiceObjetivo >= 0)
                            {
                                // Escape tiles are those where MarcarMovimientos leaves a positive
                                // movimiento for this unit. The marks are rebuilt on each entry
                                // because they are cleared before every return, and casillaX and
                                // casillaY carry the scan position across calls.
                                mapa.LimpiarMovimientos();
                                mapa.MarcarMovimientos(unidadActual);
                                while (casillaY < mapa.alto)
                                {
                                    while (casillaX < mapa.ancho)
                                    {
                                        if (mapa.VerCasilla(casillaX, casillaY).movimiento > 0)
                                        {
                                            // For each tile, the threat's pathfinder measures the
                                            // enemy's cost to reach it; calculandoHuida makes the
                                            // top of CalcularTurno step it with
                                            // BuscarMejorAdyacenteSinUnidad.
                                            caminoActual = new BuscadorCamino(mapa, mapa.unidades[(int)Ejercitos.Tierra, indiceObjetivo].posicion, new Point(casillaX, casillaY), mapa.unidades[(int)Ejercitos.Tierra, indiceObjetivo], 20);
                                            estado = 54;
                                            calculandoHuida = true;
                                            mapa.LimpiarMovimientos();
                                            return EstadoAccion.TurnoIA;
                                        }
                                        casillaX++;
                                    }
                                    casillaX = 0;
                                    casillaY++;
                                }
                                mapa.LimpiarMovimientos();
                            }
                            calculandoHuida = false;
                            estado = 55;
                            break;
                        case 54:
                            // Keeps the tile the enemy would pay most to reach, as long as it
                            // beats the baseline; casillaX then moves past the tile just tested.
                            if (caminoActual.mejorCoste > mejorDistanciaHuida)
                            {
                                mejorDistanciaHuida = caminoActual.mejorCoste;
                                destinoHuida = new Point(casillaX, casillaY);
                                mejorCamino = caminoActual.camino;
                            }
                            casillaX++; caminoActual = null; calculandoHuida = false; estado = 53;
                            break;
                        case 55:
                            // With an escape tile and puedeMoverse, a full path (argument 12) is
                            // stepped with CalcularCamino before moving; otherwise the unit is
                            // done.
                            if (destinoHuida != new Point(-1, -1) && puedeMoverse)
                            {
                                caminoMovimiento = new BuscadorCamino(mapa, unidadActual.posicion, destinoHuida, unidadActual, 12);
                                estado = 56; return EstadoAccion.TurnoIA;
                            }
                            else
                            {
                                unidadActual = null;
                            }
                            break;
                        case 56:
                            // Moves straight to destinoHuida along that path; clearing
                            // caminoMovimiento stops the next call from stepping it again.
                            partida.movimiento = new Movimiento(unidadActual, destinoHuida, mapa, caminoMovimiento.camino);
                            caminoMovimiento = null;
                            estado = 1; return EstadoAccion.Moviendo;
                        #endregion
                    }
                    if (iteraciones >= 10)return EstadoAccion.TurnoIA; 
                }
                // Here the current unit is done. Once every slot has been passed, indiceUnidad
                // rewinds for the next turn and the ant turn ends; otherwise the caller calls
                // again for the next slot.
                if (unidadActual == null && indiceUnidad >= Tablero.MaxUnidades) { indiceUnidad = 0; return EstadoAccion.CambioTurno; }
                else return EstadoAccion.TurnoIA;
            }
            else return EstadoAccion.TurnoIA;
        }

        /// <summary>
        /// Scores a unit as a per-type weight times its current vida, so both type and damage
        /// count. A HormigaGuerrera with vida 4 scores 104 and a HormigaObrera with vida 10 scores
        /// 160; unlisted types weigh 5.
        /// </summary>
        private int ValorUnidad(Unidad unidad)
        {
            int valor = 0;
            switch (unidad.tipoUnidad)
            {
                case UnidadTipo.HormigaObrera:
                    valor = 16;
                    break;
                case UnidadTipo.HormigaSoldado:
                    valor = 22;
                    break;
                case UnidadTipo.HormigaExploradora:
                    valor = 12;
                    break;
                case UnidadTipo.HormigaGuerrera:
                    valor = 26;
                    break;
                case UnidadTipo.HormigaMedico:
                    valor = 12;
                    break;
                case UnidadTipo.HormigaHonda:
                    valor = 14;
                    break;
                default:
                    valor = 5;
                    break;
            }

            return valor * unidad.vida;
        }
    }
}
