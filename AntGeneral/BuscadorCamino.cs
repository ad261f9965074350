using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;


namespace AntGeneral
{
    /// <summary>
    /// Best-first path search over the hex board that can be spread across frames. CalcularCamino
    /// does at most MaxIteraciones expansions per call and returns false if it ran out, or true
    /// when finished. When finished, camino and costeCamino hold the route if the target was
    /// reached; otherwise they stay null and 999999.
    /// </summary>
    class BuscadorCamino
    {
        #region Constantes
        /// <summary>
        /// Expansion budget per call, also shared by the BuscarMejor loops with their sub-searches.
        /// </summary>
        private const int MaxIteraciones = 50;
        #endregion


        private Tablero tablero;
        private Point inicio;
        private Point fin;
        private Unidad unidad;
        private List<NodoCamino> nodos; 
        private bool llegado;
        public int iteraciones;
        private int indiceMejor;
        private int costeLimite;
        public int costeCamino;
        public Point[] camino;
        public int mejorCoste;
        public Point mejorDestino;
        
        enum Estados { begin, recorrido, wait};
        Estados estado = Estados.begin;

        MovimientosHexagono direccionActual;
        Point candidato;
        BuscadorCamino subBusqueda;
        int paso;

        public BuscadorCamino(Tablero tableroJuego, Point posInicio, Point posFin, Unidad unidadMovida, int limiteCoste)
        {
            // a cargar los objetos y variables
            tablero = tableroJuego;
            inicio = posInicio;
            fin = posFin;
            unidad = unidadMovida;
            costeLimite = limiteCoste;
            nodos = new List<NodoCamino>();
            llegado = false;
            // -1 marks a search not yet started; the first call seeds the start node.
            iteraciones = -1;
            // This sits above mejorCoste's start value of 9999, so an unreached candidate never
            // wins in the BuscarMejor methods.
            costeCamino = 999999;
            camino = null;            
        }
	
        
        /*******************************************************
         * Creación de los recorridos validos
         ******************************************************/
        public Boolean CalcularCamino()
        {
            if (iteraciones == -1)
            {
                nodos.Add(new NodoCamino(inicio, 0, 0, null));
                // A start equal to the target gives a one-point route with cost 0.
                if (nodos[0].posicion == fin)
                    llegado = true;
                // La cola no esta vacia
                indiceMejor = 0;
                iteraciones++;
            }

            // Se ciclo infinitamente
            if (!(iteraciones < MaxIteraciones)) iteraciones = 0;

            // A call that begins with the budget spent resets it first, so each call gets a fresh
            // MaxIteraciones. The loop stops when no node is open (indiceMejor -1), when the
            // budget runs out or when the target is found.
            while (indiceMejor != -1 && iteraciones < MaxIteraciones && !llegado)
            {
                indiceMejor = -1;
                // se selecciona el nodo no visitado de menor coste
                int nextBest = 9999;
                for (int i = 0; i < nodos.Count; i++)
                {
                    // A node can be expanded only if it is not closed, is fewer than 20 steps from
                    // the start and costs less than costeLimite. estimacion is the step count, the
                    // parent's plus one.
                    if ((!nodos[i].cerrado) && (nodos[i].estimacion < 20) &&
                        (nodos[i].distancia < costeLimite))
                    {
                        int coste = nodos[i].distancia;
                        // Nodes beside a visible enemy, except the start, are chosen as if they
                        // cost puntosAccionVelocidadMax more, so routes away from enemies are
                        // tried first. The stored distance is unchanged.
                        if (tablero.HayEnemigoVisibleAdyacente(unidad.ejercito, nodos[i].posicion) && i != 0)
                            coste += unidad.puntosAccionVelocidadMax;
                        // Strict less-than keeps the earliest node on a tie.
                        if (coste < nextBest)
                        {
                            indiceMejor = i;
                            nextBest = coste;
                        }
                    }
                }
                if (indiceMejor != -1)
                {
                    nodos[indiceMejor].cerrado = true;
                    // Walks all six directions, relying on Arriba to ArribaIzquierda being
                    // consecutive enum values.
                    for (MovimientosHexagono direccion = MovimientosHexagono.Arriba; direccion <= MovimientosHexagono.ArribaIzquierda; direccion++)
                    {
                        Point n = tablero.Vecino(nodos[indiceMejor].posicion, direccion);
                        //coste unidad
                        int nTest = nodos[indiceMejor].distancia + tablero.CosteMovimiento(nodos[indiceMejor].posicion, unidad.tipoUnidad, direccion);
                        // donde n es el nodo adyacente a la posicion actual en direccion
                        // para crear la estructura NodoCamino asociada a cada uno de los posibles pasos
                        NodoCamino nuevo = new NodoCamino(n, nTest, nodos[indiceMejor].estimacion + 1,
                            nodos[indiceMejor]);
                        // A step between two enemy-adjacent cells is charged at least
                        // puntosAccionVelocidadMax. For example, with a max of 6 and a terrain
                        // cost of 2, the step adds 2 + 4 = 6.
                        if (tablero.HayEnemigoVisibleAdyacente(unidad.ejercito, nuevo.posicion) &&
                            tablero.HayEnemigoVisibleAdyacente(unidad.ejercito, nodos[indiceMejor].posicion) &&
                            tablero.CosteMovimiento(nodos[indiceMejor].posicion, unidad.tipoUnidad, direccion) < unidad.puntosAccionVelocidadMax)
                            nuevo.distancia += unidad.puntosAccionVelocidadMax - tablero.CosteMovimiento(nodos[indiceMejor].posicion, unidad.tipoUnidad, direccion);
                        // Si esta ocupado nos saltamos el paso
                        if (!(tablero.EsCasillaBloqueada(nuevo.posicion, unidad)))
                        {
                            // Si el nodo existe nos saltamos el paso
                            int j = 0;
                            // Linear search by position. A cell keeps the node from its first
                            // discovery, and a cheaper route found later is dropped.
                            while ((j < nodos.Count) && (j > -1))
                            {
                                if (nodos[j].posicion == nuevo.posicion) j = -1;
                                else j += 1;
                            }
                            //sino existe lo añadimos
                            if (!(j == -1))
                            {
                                nodos.Add(nuevo);
                                // The search ends when the target is first added, not when it is
                                // picked. break leaves the direction loop, and llegado then ends
                                // the while loop.
                                if (nuevo.posicion == fin)
                                {
                                    llegado = true;
                                    break;
                                }
                            }
                        }
                    }

                }
                iteraciones++;
            }
            // Si se llego al final se insertan spots
            if (llegado)
            {
                // The target is the last node added. The array holds estimacion + 1 points filled
                // backward through padre; with estimacion 3 it has four points, and camino[0] is
                // the start.
                costeCamino = nodos[nodos.Count - 1].distancia;
                camino = new Point[nodos[nodos.Count - 1].estimacion + 1];
                NodoCamino temp = nodos[nodos.Count - 1];
                for (int i = nodos[nodos.Count - 1].estimacion; i >= 0; i--)
                {
                    camino[i] = temp.posicion;
                    temp = temp.padre;
                }
                return true;

            }
            // Si no llegamos hemos salido por no poder continuar la cola
            else if (indiceMejor == -1)
            {
                // No open node is left and the target was not reached: the search is finished and
                // camino stays null.
                return true;
            }
            // Si no es que nos hemos ciclado
            return false;
        }



        /*******************************************************
         * Calculo del recorrido quitando temporalmente la unidad
         * de su casilla para que no choque consigo misma
         ******************************************************/
        public Boolean CalcularCaminoSinUnidad()
        {
            // quitamos la unidad si no da fallo porque choca con su propia unidad
            tablero.VerCasilla(unidad.posicion).unidadTierra = null;

            // tenemos que decirle donde estamos para que no choque con las unidades
            tablero.sinUnidadPropia = true;
            // The unit was lifted off its cell and sinUnidadPropia was set above. Every return
            // below puts both back, so the board is whole again between calls. The search itself
            // matches CalcularCamino.
            if (iteraciones == -1)
            {
                nodos.Add(new NodoCamino(inicio, 0, 0, null));
                if (nodos[0].posicion == fin)
                    llegado = true;
                // La cola no esta vacia
                indiceMejor = 0;
                iteraciones++;
            }

            // Se ciclo infinitamente
            if (!(iteraciones < MaxIteraciones)) iteraciones = 0;

            while (indiceMejor != -1 && iteraciones < MaxIteraciones && !llegado)
            {
                indiceMejor = -1;
                // se selecciona el nodo no visitado de menor coste
                int nextBest = 9999;
                for (int i = 0; i < nodos.Count; i++)
                {
                    if ((!nodos[i].cerrado) && (nodos[i].estimacion < 20) &&
                        (nodos[i].distancia < costeLimite))
                    {
                        int coste = nodos[i].distancia;
                        if (tablero.HayEnemigoVisibleAdyacente(unidad.ejercito, nodos[i].posicion) && i != 0)
                            coste += unidad.puntosAccionVelocidadMax;
                        if (coste < nextBest)
                        {
                            indiceMejor = i;
                            nextBest = coste;
                        }
                    }
                }
                if (indiceMejor != -1)
                {
                    nodos[indiceMejor].cerrado = true;
                    for (MovimientosHexagono direccion = MovimientosHexagono.Arriba; direccion <= MovimientosHexagono.ArribaIzquierda; direccion++)
                    {
                        Point n = tablero.Vecino(nodos[indiceMejor].posicion, direccion);
                        //coste unidad
                        int nTest = nodos[indiceMejor].distancia + tablero.CosteMovimiento(nodos[indiceMejor].posicion, unidad.tipoUnidad, direccion);
                        // donde n es el nodo adyacente a la posicion actual en direccion
                        // para crear la estructura NodoCamino asociada a cada uno de los posibles pasos
                        NodoCamino nuevo = new NodoCamino(n, nTest, nodos[indiceMejor].estimacion + 1,
                            nodos[indiceMejor]);
                        if (tablero.HayEnemigoVisibleAdyacente(unidad.ejercito, nuevo.posicion) &&
                            tablero.HayEnemigoVisibleAdyacente(unidad.ejercito, nodos[indiceMejor].posicion) &&
                            tablero.CosteMovimiento(nodos[indiceMejor].posicion, unidad.tipoUnidad, direccion) < unidad.puntosAccionVelocidadMax)
                            nuevo.distancia += unidad.puntosAccionVelocidadMax - tablero.CosteMovimiento(nodos[indiceMejor].posicion, unidad.tipoUnidad, direccion);
                        // Si esta ocupado nos saltamos el paso
                        if (!(tablero.EsCasillaBloqueada(nuevo.posicion, unidad)))
                        {
                            // Si el nodo existe nos saltamos el paso
                            int j = 0;
                            while ((j < nodos.Count) && (j > -1))
                            {
                                if (nodos[j].posicion == nuevo.posicion) j = -1;
                                else j += 1;
                            }
                            //sino existe lo añadimos
                            if (!(j == -1))
                            {
                                nodos.Add(nuevo);
                                if (nuevo.posicion == fin)
                                {
                                    llegado = true;
                                    break;
                                }
                            }
                        }
                    }

                }
                iteraciones++;
            }
            // Si se llego al final se insertan spots
            if (llegado)
            {
                costeCamino = nodos[nodos.Count - 1].distancia;
                camino = new Point[nodos[nodos.Count - 1].estimacion + 1];
                NodoCamino temp = nodos[nodos.Count - 1];
                for (int i = nodos[nodos.Count - 1].estimacion; i >= 0; i--)
                {
                    camino[i] = temp.posicion;
                    temp = temp.padre;
                }
                tablero.VerCasilla(unidad.posicion).unidadTierra = unidad;
                tablero.sinUnidadPropia = false;
                return true;

            }
            // Si no llegamos hemos salido por no poder continuar la cola
            else if (indiceMejor == -1)
            {
                tablero.VerCasilla(unidad.posicion).unidadTierra = unidad;
                tablero.sinUnidadPropia = false;
                return true;
            }
            // Si no es que nos hemos ciclado
            tablero.VerCasilla(unidad.posicion).unidadTierra = unidad;
            tablero.sinUnidadPropia = false;
            return false;
        }


        /*******************************************************
         * testeando mejores localizaciones de la unidad solo 
         * posiciones colindantes al destino para escoger la
         * mejor de todas
         ******************************************************/
        public Boolean BuscarMejorAdyacente()
        {
            // Tries every neighbour of fin as a destination, resuming across calls through estado,
            // direccionActual and subBusqueda. Returns false while work remains and true once all
            // six directions are done. mejorDestino stays (-1, -1) if no neighbour was reached.
            iteraciones=0; 
            while(iteraciones <= MaxIteraciones){ //iteraciones refresco de frame

                //---------------Se va volviendo al estado principal 
                if (subBusqueda!=null && !subBusqueda.CalcularCamino()) {
                    // The sub-search ran out of its own budget. The next call resumes it in the
                    // same state.
                    return false;
                }
                switch (estado)
                {
                    case Estados.begin:

                        mejorCoste = 9999;
                        mejorDestino = new Point(-1, -1);
                        direccionActual = MovimientosHexagono.Arriba;
               
                        estado = Estados.recorrido;
                        break;
                    case Estados.recorrido:
                        while (direccionActual <= MovimientosHexagono.ArribaIzquierda)
                        {
                            // A neighbour equal to fin itself is not tried, and neither is an
                            // impassable cell.
                            if (tablero.Vecino(fin, direccionActual) != fin&&
                                !tablero.EsCasillaNoTransitable(tablero.Vecino(fin, direccionActual), unidad)) {
                                candidato = tablero.Vecino(fin, direccionActual);
                                // creamos la IA que calculara camino desde inicio
                                // hasta este candidato final, ahora en el paso 2
                                //  se verificará si el camino es el más optimo.
                                subBusqueda = new BuscadorCamino(tablero, inicio, candidato,
                                     unidad, costeLimite);
                                
                                
                                // The direction is advanced before waiting, so the next pass
                                // continues with the following one.
                                direccionActual++;
                                estado = Estados.wait;
                                break;
                            }
                            direccionActual++;
                        }
                        if(estado==Estados.recorrido)
                            return true;
                        break;
                    case Estados.wait:
                        // recoger datos
                        costeCamino = subBusqueda.costeCamino;
                        // An unreached candidate reports 999999 and never beats mejorCoste.
                        if (costeCamino < mejorCoste)
                        {
                            mejorCoste = costeCamino;
                            mejorDestino = candidato;
                            camino = subBusqueda.camino;
                        }
                        estado = Estados.recorrido;
                        // The sub-search's iterations count against this call's budget.
                        iteraciones += subBusqueda.iteraciones;
                        subBusqueda = null;
                        break;
                        

                }
            }
            return false;

        }

        /*******************************************************
         * testeando mejores localizaciones de la unidad solo 
         * posiciones colindantes para escoger la mejor del todas
         * modifica la llamada a la IA original ya que pesa el hecho de 
         * que si hay unidades enemigas dificulta el calculo y perdemos
         * bloqueandonos, dado que este se bloqueara si hay unidades
         * enemigas
         *******************************************************/
        public Boolean BuscarMejorAdyacenteSinUnidad()
        {
            // Same procedure as BuscarMejorAdyacente, but sub-searches run through
            // CalcularCaminoSinUnidad, so the moving unit does not block its own route.
            iteraciones=0;
            while(iteraciones <= MaxIteraciones){ //iteraciones refresco de frame

                //---------------Se va volviendo al estado principal 
                if (subBusqueda!=null && !subBusqueda.CalcularCaminoSinUnidad()) {
                    return false;
                }
                switch (estado)
                {
                    case Estados.begin:

                        mejorCoste = 9999;
                        mejorDestino = new Point(-1, -1);
                        direccionActual = MovimientosHexagono.Arriba;
               
                        estado = Estados.recorrido;
                        break;
                    case Estados.recorrido:
                        while (direccionActual <= MovimientosHexagono.ArribaIzquierda)
                        {
                            if (tablero.Vecino(fin, direccionActual) != fin&&
                                !tablero.EsCasillaNoTransitable(tablero.Vecino(fin, direccionActual), unidad)) {
                                candidato = tablero.Vecino(fin, direccionActual);
                                // creamos la IA que calculara camino desde inicio
                                // hasta este candidato final, ahora en el paso 2
                                //  se verificará si el camino es el más optimo.
                                subBusqueda = new BuscadorCamino(tablero, inicio, candidato,
                                     unidad, costeLimite);
                                
                                
                                direccionActual++;
                                estado = Estados.wait;
                                break;
                            }
                            direccionActual++;
                        }
                        if(estado==Estados.recorrido)
                            return true;
                        break;
                    case Estados.wait:
                        // recoger datos
                        costeCamino = subBusqueda.costeCamino;
                        if (costeCamino < mejorCoste)
                        {
                            mejorCoste = costeCamino;
                            mejorDestino = candidato;
                            camino = subBusqueda.camino;
                        }
                        estado = Estados.recorrido;
                        iteraciones += subBusqueda.iteraciones;
                        subBusqueda = null;
                        break;
                        

                }
            }
            return false;

        }


        /*******************************************************
         * mejora, inspirada en el testing, testeo de mejores 
         * localizaciones a distancia dos del destino
         * **********************************************/
        public Boolean BuscarMejorADistanciaDos()
        {
            // Tries the cells two steps from fin. For each direction, paso 0 goes two steps the
            // same way and paso 1 turns once to the next direction, up to twelve candidates. A
            // candidate not at distance exactly 2, or not passable, is skipped.
            iteraciones=0;
            while(iteraciones <= MaxIteraciones){ //iteraciones refresco de frame

                //---------------Se va volviendo al estado principal 
                if (subBusqueda!=null && !subBusqueda.CalcularCamino()) {
                    return false;
                }
                switch (estado)
                {
                    case Estados.begin:

                        mejorCoste = 9999;
                        mejorDestino = new Point(-1, -1);
                        direccionActual = MovimientosHexagono.Arriba;
               
                        estado = Estados.recorrido;
                        paso = 0;
                        break;
                    case Estados.recorrido:
                        while (direccionActual <= MovimientosHexagono.ArribaIzquierda)
                        {
                            while (paso<2){

                                // For these direction and column-parity pairs the two steps are
                                // taken in the other order. A result not at distance 2 is
                                // discarded by the Distancia check below.
                                if ( ((paso == 1) && (direccionActual==MovimientosHexagono.ArribaDerecha)
                                    &&((fin.X % 2 == 0) )) ||
                                   ((paso == 1) && (direccionActual==MovimientosHexagono.AbajoIzquierda)
                                    &&((fin.X % 2 != 0) ))  ){

                                    candidato = tablero.Vecino(tablero.Vecino(fin, direccionActual+1), direccionActual); 
                               
                                } else if (paso == 1 && direccionActual==MovimientosHexagono.ArribaIzquierda) {
                                    // ArribaIzquierda is the last direction, so the turn wraps to
                                    // Arriba instead of running past the enum.
                                    candidato = tablero.Vecino(tablero.Vecino(fin, direccionActual), MovimientosHexagono.Arriba);
                                } else {
                                    candidato = tablero.Vecino(tablero.Vecino(fin,direccionActual),direccionActual+paso);
                                }

                                if(tablero.Distancia(fin,candidato)==2 && 
                                   !tablero.EsCasillaNoTransitable(candidato, unidad)){
                                    // creamos la IA que calculara camino desde inicio
                                    // hasta este candidato final, ahora en el paso 2
                                    //  se verificará si el camino es el más optimo.
                                    subBusqueda = new BuscadorCamino(tablero, inicio, candidato,
                                         unidad, costeLimite);  
                                    paso++;
                                    estado = Estados.wait;
                                    break;
                                }
                                paso++;
                            } 
                            // A candidate was queued, so leave without advancing the direction;
                            // paso already points at the next step.
                            if(estado == Estados.wait) {break;}
                            direccionActual++;
                            paso=0;
                        }
                        if(estado==Estados.recorrido)
                            return true;
                        break;
                    case Estados.wait:
                        // recoger datos
                        costeCamino = subBusqueda.costeCamino;
                        if (costeCamino < mejorCoste)
                        {
                            mejorCoste = costeCamino;
                            mejorDestino = candidato;
                            camino = subBusqueda.camino;
                        }
                        estado = Estados.recorrido;
                        // Each finished candidate charges a full MaxIteraciones. With the <= test,
                        // a call finishes at most two candidates before returning false.
                        iteraciones += MaxIteraciones;
                        subBusqueda = null;
                        break;
                        

                }
            }
            return false;

        }

        
        //importante obtiene la posición de entre la lista de 
        //posiciones calculadas
        public static Point ObtenerPosicionAlcanzable(Tablero tableroJuego, Unidad unidadMovida, Point[] ruta)
        {
            // inicialmente no nos podemos mover mas del final 
            Point objetivo = ruta[(ruta.Length - 1)];

            // Si nos pueden mover a nosotros mismos 
            if (unidadMovida.posicion == objetivo) return objetivo;
            else
            {
                //sino esperabamos un coste de los pasos necesarios esto 
                //para calcular si podemos alcanzar la posición deseada en
                //los movimientos deseados
                int indice = 1;
                // When the unit is not already on the last point, ruta needs at least two points.
                // costeAcumulado is the cost of reaching ruta[indice].
                int costeAcumulado = tableroJuego.CosteMovimiento(ruta[0], unidadMovida.tipoUnidad, tableroJuego.DireccionAdyacente(ruta[0], ruta[1]));
                // The walk stops on the first enemy-adjacent cell, at the last point, or once the
                // running cost exceeds the unit's speed points, and then undoes one step if
                // overspent. For example, with 5 points and four route points each step costing 2,
                // the cost reaches 6 at index 3, so index 2 is kept. Impassable stops are then
                // skipped backward, down to ruta[0] at worst.
                bool detenido = false;

                // si se esta dentro del coste y ademas sigue habiendo pasos calculados
                while (unidadMovida.puntosAccionVelocidadActual >= costeAcumulado && ruta[indice] != objetivo && !detenido)
                {
                    // si hay unidades nos moveremos hasta esa unidad
                    if (tableroJuego.HayEnemigoVisibleAdyacente(unidadMovida.ejercito, ruta[indice])) { detenido = true; }
                    else { costeAcumulado += tableroJuego.CosteMovimiento(ruta[indice], unidadMovida.tipoUnidad, tableroJuego.DireccionAdyacente(ruta[indice], ruta[indice + 1])); indice++; }
                }
                // el ultimo paso no me lo puedo pasar
                if (costeAcumulado > unidadMovida.puntosAccionVelocidadActual) indice--;

                // sino me puedo situar en esa posición quiero ir para atras hasta llegar a
                // una posion en la cual pueda situarme
                while (0 != indice && tableroJuego.EsCasillaNoTransitable(ruta[indice], unidadMovida))
                    --indice;
                // se devuelve la posición a la que se moverá la unidad
                return ruta[indice];
            }
        }

      }
}
