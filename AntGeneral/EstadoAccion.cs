using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AntGeneral
{
    /// <summary>
    /// Action updates return this to drive the turn. Curar returns Curando while it runs and
    /// Terminada when it finishes or cannot start.
    /// </summary>
    public enum EstadoAccion  //Estados de la partida: el modo en que está cada turno; cada acción devuelve el siguiente
    {
        EsperandoOrden,
        TurnoIA,
        MenuPausa,
        Objetivos,
        Moviendo,
        Victoria,
        Derrota, 
        ConfirmarFinTurno, 
        CambioTurno, 
        Terminada, 
        AvisoTurno, 
        Atacando, 
        AtacandoADistancia, 
        Recogiendo, 
        Curando, 
        MenuNido, 
        ColocandoUnidad, 
        MapaGeneral, 
        Detalles, 
        Conquistando, 
        Desbloquear, 
        FinCampana
    }
}
