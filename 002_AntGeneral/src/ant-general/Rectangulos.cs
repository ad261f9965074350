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
            return new Rectangle(81 * (int)direccion + fotograma * (81 * 6), 141 * (int)tipo, 81, 141);
        }
        // Devuelve el rectangulo necesario para dibujar la barra de vida de una unidad
        public static Rectangle RectanguloBarraVida(UnidadTipo tipo, int nivel)
        {
            return new Rectangle(80 * (int)tipo, 52 * nivel, 80, 52);
        }

        // Devuelve los rectangulos necesarios para los tipos de cada estructura
        public static Rectangle RectanguloTipo(lIll1lI grupo, int indice)
        {
            if (grupo == lIll1lI.lIlIIlI)
            {
                return new Rectangle(80 * indice, 104, 80, 52);
            }
            if (grupo == lIll1lI.lIlIIl1)
            {
                switch (Terreno.VerTerreno(indice))
                {
                    case TipoTerreno.Tierra:
                        return new Rectangle(81 * (indice), 0, 81, 71);
                    case TipoTerreno.Cesped:
                        return new Rectangle(0, 72, 81, 141);
                    case TipoTerreno.HierbaAlta:
                        return new Rectangle(82, 72, 81, 141);
                    case TipoTerreno.Piedra:
                        if (indice - 10 * (int)Terreno.VerTerreno(indice) <= 2)
                            return new Rectangle(81 * (indice - 10 * (int)Terreno.VerTerreno(indice)) + 164, 72, 81, 141);
                        return new Rectangle(81 * (indice - 10 * (int)Terreno.VerTerreno(indice) - 3) + 164, 72, 81, 141);
                    case TipoTerreno.Monticulo:
                        return new Rectangle(408, 72, 81, 71);
                    case TipoTerreno.Agua:
                        return new Rectangle(408, 144, 81, 71);
                    case TipoTerreno.Arena:
                        return new Rectangle(81 * (indice - 10 * (int)Terreno.VerTerreno(indice)), 214, 81, 71);                        
                }                                
            }
            if (grupo == lIll1lI.lIlIII1)
            {
                return new Rectangle(247 + 82 * indice, 286, 81, 141);
            }
            return Rectangle.Empty;
        }

        // Devuelve los rectangulos necesarios para los tipos de estructuras
        public static Rectangle RectanguloEstructura(EstructurasTipos tipo)
        {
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
        public static Rectangle RectanguloBoton(lIll1lI boton)
        {
            switch (boton)
            {
                case lIll1lI.lIll1l1:
                    return new Rectangle(0, 0, 42, 42);
                case lIll1lI.lIll1Il:
                    return new Rectangle(42, 0, 42, 42);
                case lIll1lI.lIll1II:
                    return new Rectangle(84, 0, 42, 42);
                case lIll1lI.lIll1I1:
                    return new Rectangle(0, 43, 44, 24);
                case lIll1lI.BotonLS:
                    return new Rectangle(0, 68, 41, 41);
                case lIll1lI.FlechaArriba:
                    return new Rectangle(45, 43, 38, 54);
                case lIll1lI.FlechaAbajo:
                    return new Rectangle(84, 43, 38, 54);
                case lIll1lI.lIll11l:
                    return new Rectangle(729, 1126, 936, 144);
                case lIll1lI.lIll11I:
                    return new Rectangle(1187, 0, 246, 76);
                case lIll1lI.lIll111:
                    return new Rectangle(0, 159, 936, 576);
                case lIll1lI.lIlIlll:
                    return new Rectangle(0, 736, 728, 534);
                case lIll1lI.lIlIllI:
                    return new Rectangle(0, 1271, 294, 460);
                case lIll1lI.lIlIll1:
                    return new Rectangle(0, 1732, 586, 240);
                case lIll1lI.lIlIlIl:
                    return new Rectangle(1434, 0, 370, 105);
                case lIll1lI.lIlIlII:
                    return new Rectangle(937, 159, 408, 591);
                case lIll1lI.lIlIlI1:
                    return new Rectangle(295, 1271, 277, 19);
                case lIll1lI.lIlIl1l:
                    return new Rectangle(1346, 159, 330, 460);
                case lIll1lI.lIlIl1I:
                    return new Rectangle(729, 736, 168, 131);
                case lIll1lI.lIlIl11:
                    return new Rectangle(729, 868, 134, 100);
                case lIll1lI.lIlIIll:
                    return new Rectangle(898, 751, 68, 81);
                case lIll1lI.lIlIIII:
                    return new Rectangle(0, 286, 81, 141);
                case lIll1lI.lIlII1l:
                    return new Rectangle(251, 214, 3, 40);
                case lIll1lI.lIlII1I:
                    return new Rectangle(407, 430, 81, 71);
                case lIll1lI.lIlII11:
                    return new Rectangle(325, 430, 81, 71);
                case lIll1lI.lIlI1ll:
                    return new Rectangle(487, 0, 11, 11);

                case lIll1lI.lIlI1lI:
                    return new Rectangle(411, 286, 81, 141);

                case lIll1lI.lIlI1l1:
                    return new Rectangle(0, 0, 324, 71);
                case lIll1lI.lIlI1Il:
                    return new Rectangle(0, 72, 324, 71);
                case lIll1lI.lIlI1II:
                    return new Rectangle(0, 144, 324, 71);
                case lIll1lI.lIlI1I1:
                    return new Rectangle(0, 216, 324, 71);
                case lIll1lI.lIlI11l:
                    return new Rectangle(0, 288, 81, 71);
            }
            return Rectangle.Empty;
        }
    }
}
