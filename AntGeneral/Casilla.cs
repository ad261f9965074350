using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;

namespace AntGeneral
{
    /// <summary>
    /// One map cell. Ground and air units are held in separate fields, so a cell can carry one of
    /// each at once.
    /// </summary>
    class Casilla
    {
        //Almacena el terreno
        public int terreno;
        //Almacena la estructura que hay sobre la casilla
        public Estructura estructura;
        //Almacena la unidad de superficie que hay sobre la casilla
        public Unidad unidadTierra;
        //Almacena la unidad aérea que hay sobre la casilla
        public Unidad unidadAerea;
        //Almacena los ejercitos a los que les corresponde la neblina de guerra
        public bool[] neblina;
        //Almacena el movimiento que sufre la casilla
        public int movimiento;

        //Constructor de la casilla
        public Casilla(int terr, Estructura estr, Unidad unidTie, Unidad unidAer, int numEjercitos)
        {
            terreno = terr;
            estructura = estr;
            unidadTierra = unidTie;
            unidadAerea = unidAer;
            // One fog flag per army, indexed by army number, and every army starts unfogged. A
            // negative count throws OverflowException.
            neblina = new bool[numEjercitos];
            for (int h = 0; h < numEjercitos; h++)
                neblina[h] = false;
            movimiento = 0;
        }

        //Constructor sin estructura
        public Casilla(int terr, int numEjercitos)
        {
            // Cell with terrain only: no structure and no units.
            terreno = terr;
            estructura = null;
            unidadTierra = null;
            unidadAerea = null;
            neblina = new bool[numEjercitos];
            for (int h = 0; h < numEjercitos; h++)
                neblina[h] = false;
            movimiento = 0;
        }
    }
}
