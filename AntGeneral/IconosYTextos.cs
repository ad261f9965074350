/*
 * Floating text tied to a board cell: the constructor fixes the cell, a starting pixel offset, two
 * colours, a drift and a lifetime. Actualizar moves the offset on each update until crono's time
 * reaches the lifetime, then returns false. Dibujar places the text at the cell's screen position
 * from Tablero plus that offset.
 */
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
    class IconosYTextos
    {   // CONSTRUCTORA
        /// <summary>
        /// Each null argument falls back to a default: offset and drift to Vector2.Zero, both
        /// colours to Color.Black.
        /// </summary>
        public IconosYTextos(Point posi, Vector2? des, string tex, 
            Color? principal, Color? secundario,Vector2? mov, float tiemp)
        {
            posicion = posi;
            if (des.HasValue) desplazamiento = des.Value; else desplazamiento = Vector2.Zero;
            texto = tex;
            if (principal.HasValue) colorPrincipal = principal.Value; else colorPrincipal = Color.Black;
            if (secundario.HasValue) colorSecundario = secundario.Value; else colorSecundario = Color.Black;
            crono = new Cronometro();
            if (mov.HasValue) movimiento = mov.Value; else movimiento = Vector2.Zero;
            tiempo = tiemp;
        }
        // CONSTRUCTORA

        // ACTUALIZAR
        public Boolean Actualizar(TimeSpan tiemp)
        {
            // tiempo is in seconds, so 1.5 gives a 1500 ms limit; past it the offset stops moving
            // and false is returned.
            if (crono.Tiempo().TotalMilliseconds < tiempo * 1000)
            {
                // movimiento is pixels per sixtieth of a second, scaled by the frame's real
                // length: X = 2 over a 1/30 s frame moves 2 * 60 / 30 = 4 pixels.
                desplazamiento.X += (float)(movimiento.X * 60 * tiemp.TotalSeconds);
                desplazamiento.Y += (float)(movimiento.Y * 60 * tiemp.TotalSeconds);
                return true;
            }
            else
                return false;
        }
        // ACTUALIZAR
        // DIBUJAR
        public void Dibujar(SpriteBatch coleccionSprite, SpriteFont fuente, Tablero tablero)
        {
            // The shadow sits one pixel left and down and is drawn first so the main text covers
            // it; it is skipped when both colours are equal, as when both defaulted to black.
            if (colorPrincipal != colorSecundario)
                coleccionSprite.DrawString(fuente, texto, tablero.PosicionEnPantalla(posicion) + desplazamiento + new Vector2(-1, 1), colorSecundario);
            coleccionSprite.DrawString(fuente, texto, tablero.PosicionEnPantalla(posicion) + desplazamiento, colorPrincipal);
        }
        // DIBUJAR


        // PARAMETROS DE CONS
        private Point posicion;
        private Vector2 desplazamiento;
        private String texto;
        private Cronometro crono;
        private Color colorPrincipal;
        private Color colorSecundario;
        private Vector2 movimiento;
        private float tiempo;
        // PARAMETROS DE CONS

       

    }
}
