using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    // Informacion de un nodo de un camino en el algoritmo de busqueda
    // A*
    public class NodoCamino
    {
        // Datos auxiliares del nodo para realizar la busqueda
        public Point posicion;
        public int distancia; // Distancia hasta el nodo padre!
        public int estimacion;
        public bool cerrado;
        // Camino del nodo actual
        public NodoCamino padre;

        /*
         * Constructor
         */
        public NodoCamino(Point posicionNodo, int distanciaNodo, int estimacionNodo, NodoCamino nodoPadre)
        {
            posicion = posicionNodo;
            distancia = distanciaNodo;
            estimacion = estimacionNodo;
            // Every node starts open; the constructor never marks it closed.
            cerrado = false;
            // Following padre links from a node walks its path back toward the start.
            padre = nodoPadre;
        }
    }


}
