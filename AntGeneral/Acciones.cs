/*
 * Defines a plain int-backed enum whose members name interface and map elements such as buttons,
 * panels, icons, a hexagon mask, a cursor and arrows, valued 0 to 34 by position.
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
    public enum Acciones //Descripción de cada acción
    {
        BotonAceptar,
        BotonVolver,
        BotonCancelar,
        FlechaPanel,
        IconosAtaques,
        PanelBoton,
        Panelito,
        Panel,
        PanelDetalles,
        PanelAdvertencia,
        OpcMenu,
        VentanaMenu,
        ColoresTerrenoJuego,
        PanelGrandeOp,
        PanelEsquina1,
        PanelEsquina2,
        VentanaTurno,
        Hormiguero,
        Terrenos,
        /// <summary>
        /// Accion19 gets the implicit value 19, its position counted from zero; inserting or
        /// reordering members above it shifts it and all later values.
        /// </summary>
        Accion19,
        HierbaAltaFrente,
        BanderaHormiguero,
        BarraEstado,
        MascaraHexagono,
        MarcoHexagono,
        Cursor,
        BordeMapa,
        IconoAtacar,
        IconoRecoger,
        IconoCurar, 
        IconoAccionOtra, 
        IconoExtra, 
        BotonLS, 
        FlechaArriba, 
        FlechaAbajo
    }
}
