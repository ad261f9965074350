/*
 * Declares five AI heuristic constants backed by short, valued 0 to 4 by position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AntGeneral
{
    public enum Heuristicas : short //Heurísticas de la IA
    {
        Heuristica0, 
        Heuristica1, 
        Heuristica2, 
        Heuristica3, 
        /// <summary>
        /// Heuristica4 is the highest defined value, 4.
        /// </summary>
        Heuristica4
    }
}
