/*
 * Holds a single static game time, starting at TimeSpan.Zero, set through EstablecerTiempo and
 * read directly from tiempoActual.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace AntGeneral
{
    class RelojJuego
    {
        // Tiempo actual
        public static TimeSpan tiempoActual = TimeSpan.Zero;

        // Establece el tiempo actual
        public static void EstablecerTiempo(TimeSpan tiempo)
        {
            // Overwrites the shared value as given, with no check or accumulation.
            tiempoActual = tiempo;
        }
    }
}
