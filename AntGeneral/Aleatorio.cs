using System;
using Microsoft.Xna.Framework;

namespace AntGeneral
{
    /// <summary>
    /// Seeded from the clock's millisecond, so only 1000 distinct sequences exist.
    /// </summary>
    public static class Aleatorio
    {
        // Usar este generador Aleatorio siempre
        public static Random generador = new Random(DateTime.Now.Millisecond);
    }
}
