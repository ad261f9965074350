using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    // Estructura para almacenar la informacion de cada estructura del mapa
    public class Estructura
    {
        // Posicion en la lista
        public int indice;
        // Posicion en el mapa
        public Point posicion;
        // Ejercito al que pertenece
        public int ejercito;
        // Tipo de estructura
        public EstructurasTipos tipo;
        // Cantidad restante
        public int cantidad;


        /*
         * Constructor
         */
        public Estructura(Point posi, int ejer, EstructurasTipos tipoEstructura, int num)
        {
            // indice is not assigned here and stays 0 until set from outside.
            posicion = posi;
            ejercito = ejer;
            tipo = tipoEstructura;
            // num is stored as given, with no range check.
            cantidad = num;
        }
    }
}
