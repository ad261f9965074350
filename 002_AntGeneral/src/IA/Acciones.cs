using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AntGeneral
{
    public enum Acciones //Descripción de cada acción
    {
        Accion00,
        Accion01,
        Accion02,
        Accion03,
        Accion04,
        Accion05,
        Accion06,
        Accion07,
        Accion08,
        Accion09,
        Accion10,
        Accion11,
        Accion12,
        Accion13,
        Accion14,
        Accion15,
        Accion16,
        Accion17,
        Accion18,
        Accion19,
        Accion20,
        Accion21,
        Accion22,
        Accion23,
        Accion24,
        Accion25,
        Accion26,
        Accion27,
        Accion28,
        Accion29, 
        Accion30, 
        Accion31, 
        BotonLS, 
        FlechaArriba, 
        FlechaAbajo
    }
}
