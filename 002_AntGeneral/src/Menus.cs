using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AntGeneral
{
    public enum Menus  //Menús principales
    {
        Menu00,
        Menu01,
        Menu02,
        Menu03,
        Menu04,
        Menu05,
        Menu06, 
        Menu07, 
        Menu08, 
        Menu09, 
        Menu10, 
        Menu11, 
        Menu12, 
        Menu13, 
        Menu14, 
        Menu15, 
        Menu16, 
        Menu17, 
        Menu18, 
        Menu19, 
        Menu20, 
        Menu21
    }
}
