/*
 * Maps a terrain number to its type by tens: 0–9 Tierra, 10–19 Cesped, and so on up to 60–69
 * Arena. For example, 57 gives Agua, and any other value, including negatives, gives Tierra.
 */
using Microsoft.Xna.Framework;

namespace AntGeneral
{
    class Terreno
    {
        public Terreno()
        {}

        public static TipoTerreno VerTerreno(int numero)
        {
            if (numero >= 0 && numero <= 9)  return TipoTerreno.Tierra;
            else if (numero >= 10 && numero <= 19) return TipoTerreno.Cesped;
            else if (numero >= 20 && numero <= 29) return TipoTerreno.HierbaAlta;
            else if (numero >= 30 && numero <= 39) return TipoTerreno.Piedra;
            else if (numero >= 40 && numero <= 49) return TipoTerreno.Monticulo;
            else if (numero >= 50 && numero <= 59) return TipoTerreno.Agua;
            else if (numero >= 60 && numero <= 69) return TipoTerreno.Arena;
            else return TipoTerreno.Tierra;
        }
    }
}
