/*
 * Maps game elements to source rectangles on sprite sheets so that Draw calls can cut out the
 * right cell. Each grid uses a fixed cell size: unit frames are 81 by 141, health bars 80 by 52
 * and hex tiles 81 by 71. Every method returns Rectangle.Empty for a value its cases do not cover.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    class Rectangulos
    {
        // Devuelve el rectangulo necesario para hacer un Draw con la textura de cada unidad
        public static Rectangle RectanguloUnidad(UnidadTipo tipo , int fotograma, MovimientosHexagono direccion)
        {          
            // Columns step 81 px per direction, each animation frame shifts by a block of six
            // directions (486 px), and rows step 141 px per unit type. For example, direction 2,
            // frame 1 and type 3 give x = 162 + 486 = 648 and y = 423.
            return new Rectangle(81 * (int)direccion + fotograma * (81 * 6), 141 * (int)tipo, 81, 141);
        }
        // Devuelve el rectangulo necesario para dibujar la barra de vida de una unidad
        public static Rectangle RectanguloBarraVida(UnidadTipo tipo, int nivel)
        {
            // One column per unit type and one row per level. For example, type 2 at level 3 gives
            // (160, 156).
            return new Rectangle(80 * (int)tipo, 52 * nivel, 80, 52);
        }

        // Devuelve los rectangulos necesarios para los tipos de cada estructura
        public static Rectangle RectanguloTipo(Acciones grupo, int indice)
        {
            if (grupo == Acciones.Hormiguero)
            {
                // Hormiguero cells sit in one row at y 104, 80 px apart by index.
                return new Rectangle(80 * indice, 104, 80, 52);
            }
            if (grupo == Acciones.Terrenos)
            {
                // VerTerreno gives the terrain type of indice, and indice - 10 * type is the
                // offset inside that type's block of ten.
                switch (Terreno.VerTerreno(indice))
                {
                    case TipoTerreno.Tierra:
                        // Tierra uses indice itself as the column, not the offset.
                        return new Rectangle(81 * (indice), 0, 81, 71);
                    case TipoTerreno.Cesped:
                        return new Rectangle(0, 72, 81, 141);
                    case TipoTerreno.HierbaAlta:
                        return new Rectangle(82, 72, 81, 141);
                    case TipoTerreno.Piedra:
                        // Offsets 0 to 2 step from x 164. From offset 3 the count starts again at
                        // 164, so offset 4 gives 81 * 1 + 164 = 245.
                        if (indice - 10 * (int)Terreno.VerTerreno(indice) <= 2)
                            return new Rectangle(81 * (indice - 10 * (int)Terreno.VerTerreno(indice)) + 164, 72, 81, 141);
                        return new Rectangle(81 * (indice - 10 * (int)Terreno.VerTerreno(indice) - 3) + 164, 72, 81, 141);
                    case TipoTerreno.Monticulo:
                        return new Rectangle(408, 72, 81, 71);
                    case TipoTerreno.Agua:
                        return new Rectangle(408, 144, 81, 71);
                    case TipoTerreno.Arena:
                        // Sand uses the row at y 214, with the column taken from the offset. For
                        // example, offset 2 gives x 162.
                        return new Rectangle(81 * (indice - 10 * (int)Terreno.VerTerreno(indice)), 214, 81, 71);                        
                }                                
            }
            if (grupo == Acciones.BanderaHormiguero)
            {
                // Flag cells start at x 247 and step 82 px, one more than their 81 px width.
                return new Rectangle(247 + 82 * indice, 286, 81, 141);
            }
            // Also reached when the terrain type matches none of the switch cases.
            return Rectangle.Empty;
        }

        // Devuelve los rectangulos necesarios para los tipos de estructuras
        public static Rectangle RectanguloEstructura(EstructurasTipos tipo)
        {
            // Structure tiles use the same 81 by 71 hex size as terrain tiles.
            switch (tipo)
            {
                case EstructurasTipos.Hormiguero:
                    return new Rectangle(164, 286, 81, 71);
                case EstructurasTipos.RecursoPipas:
                    return new Rectangle(82, 358, 81, 71);
                case EstructurasTipos.RecursoRestoHormiga:
                    return new Rectangle(82, 286, 81, 71);
                case EstructurasTipos.RecursoSemillas:
                    return new Rectangle(164, 358, 81, 71);
            }
            return Rectangle.Empty;
        }

        // Devuelve los rectangulos necesarios para los botones del juego
        public static Rectangle RectanguloBoton(Acciones boton)
        {
            // The coordinates only locate a cell; the texture comes from the caller. For example,
            // Creditos cuts BotonVolver from the Graficos/Botones texture.
            switch (boton)
            {
                case Acciones.BotonAceptar:
                    return new Rectangle(0, 0, 42, 42);
                case Acciones.BotonVolver:
                    return new Rectangle(42, 0, 42, 42);
                case Acciones.BotonCancelar:
                    return new Rectangle(84, 0, 42, 42);
                case Acciones.FlechaPanel:
                    return new Rectangle(0, 43, 44, 24);
                case Acciones.BotonLS:
                    return new Rectangle(0, 68, 41, 41);
                case Acciones.FlechaArriba:
                    return new Rectangle(45, 43, 38, 54);
                case Acciones.FlechaAbajo:
                    return new Rectangle(84, 43, 38, 54);
                case Acciones.IconosAtaques:
                    return new Rectangle(729, 1126, 936, 144);
                case Acciones.PanelBoton:
                    return new Rectangle(1187, 0, 246, 76);
                case Acciones.Panelito:
                    return new Rectangle(0, 159, 936, 576);
                case Acciones.Panel:
                    return new Rectangle(0, 736, 728, 534);
                case Acciones.PanelDetalles:
                    return new Rectangle(0, 1271, 294, 460);
                case Acciones.PanelAdvertencia:
                    return new Rectangle(0, 1732, 586, 240);
                case Acciones.OpcMenu:
                    return new Rectangle(1434, 0, 370, 105);
                case Acciones.VentanaMenu:
                    return new Rectangle(937, 159, 408, 591);
                case Acciones.ColoresTerrenoJuego:
                    return new Rectangle(295, 1271, 277, 19);
                case Acciones.PanelGrandeOp:
                    return new Rectangle(1346, 159, 330, 460);
                case Acciones.PanelEsquina1:
                    return new Rectangle(729, 736, 168, 131);
                case Acciones.PanelEsquina2:
                    return new Rectangle(729, 868, 134, 100);
                case Acciones.VentanaTurno:
                    return new Rectangle(898, 751, 68, 81);
                case Acciones.HierbaAltaFrente:
                    return new Rectangle(0, 286, 81, 141);
                case Acciones.BarraEstado:
                    return new Rectangle(251, 214, 3, 40);
                case Acciones.MascaraHexagono:
                    return new Rectangle(407, 430, 81, 71);
                case Acciones.MarcoHexagono:
                    return new Rectangle(325, 430, 81, 71);
                case Acciones.Cursor:
                    return new Rectangle(487, 0, 11, 11);

                case Acciones.BordeMapa:
                    return new Rectangle(411, 286, 81, 141);

                case Acciones.IconoAtacar:
                    return new Rectangle(0, 0, 324, 71);
                case Acciones.IconoRecoger:
                    return new Rectangle(0, 72, 324, 71);
                case Acciones.IconoCurar:
                    return new Rectangle(0, 144, 324, 71);
                case Acciones.IconoAccionOtra:
                    return new Rectangle(0, 216, 324, 71);
                case Acciones.IconoExtra:
                    return new Rectangle(0, 288, 81, 71);
            }
            return Rectangle.Empty;
        }
    }
}
