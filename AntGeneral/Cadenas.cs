using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Globalization;

namespace AntGeneral
{
    class Cadenas
    {
        // Conjunto de cadenas de texto
        static string[] cadenas;

        // Enumeracion de identificadores de Idiomas
        public enum Idiomas : short { Español = 0, Ingles = 1 }

        // Idioma usado en la ejecucion
        public static Idiomas idiomaActual = Idiomas.Español;

        // Devuelve la cadena asociada al tipo de terreno pasado
        public static string TextoTerreno(TipoTerreno tipo)
        {
            switch (tipo)
            {
                case TipoTerreno.Tierra: return Texto(CTex.Tierra);
                case TipoTerreno.Cesped: return Texto(CTex.Cesped);
                case TipoTerreno.HierbaAlta: return Texto(CTex.HierbaAlta);
                case TipoTerreno.Monticulo: return Texto(CTex.Monticulo);
                case TipoTerreno.Piedra: return Texto(CTex.Piedra);
                case TipoTerreno.Agua: return Texto(CTex.Agua);
                case TipoTerreno.Arena: return Texto(CTex.Arena);
            }
            // Terrain types without a text give an empty string instead of failing.
            return "";
        }
        // Devuelve la cadena asociada al tipo de terreno pasado
        public static string TextoTerrenoIndice(short tipo)
        {
            // No range check; a value outside TipoTerreno ends in the empty string.
            return TextoTerreno((TipoTerreno)tipo);
        }
        // Devuelve la cadena asociada a un tipo de unidad
        public static string NombreUnidad(UnidadTipo tipo)
        {
            switch (tipo)
            {
                case UnidadTipo.HormigaObrera: return Texto(CTex.HormigaObrera);
                case UnidadTipo.HormigaSoldado: return Texto(CTex.HormigaSoldado);
                case UnidadTipo.HormigaExploradora: return Texto(CTex.HormigaExploradora);
                case UnidadTipo.HormigaGuerrera: return Texto(CTex.HormigaGuerrera);
                case UnidadTipo.HormigaMedico: return Texto(CTex.HormigaMedico);
                case UnidadTipo.HormigaHonda: return Texto(CTex.HormigaHonda);
            }
            return "";
        }
        // Devuelve la cadena de una descripcion de una unidad
        public static string DescripcionUnidad(UnidadTipo tipo)
        {
            switch (tipo)
            {
                case UnidadTipo.HormigaObrera: return Texto(CTex.DescripcionObrera);
                case UnidadTipo.HormigaSoldado: return Texto(CTex.DescripcionSoldado);
                case UnidadTipo.HormigaExploradora: return Texto(CTex.DescripcionExploradora);
                case UnidadTipo.HormigaGuerrera: return Texto(CTex.DescripcionGuerrera);
                case UnidadTipo.HormigaMedico: return Texto(CTex.DescripcionMedico);
                case UnidadTipo.HormigaHonda: return Texto(CTex.DescripcionHonda);
            }
            return "";
        }


        // Devuelve la cadena asociada al idioma que este en uso
        public static string NombreIdioma()
        {
            if (idiomaActual == Idiomas.Español)
                return Texto(CTex.Español);
            return Texto(CTex.Ingles);
        }
        // Carga el contenedor de cadenas de la carpeta de contenido
        public static void Cargar(ContentManager contenedor)
        {
            // Establecer idioma en fucion del sistema
            string idiomaSistema = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            // Every system language other than Spanish falls back to English. Cargar always sets
            // the language from the system culture, so a language chosen with CambiarIdioma before
            // loading is overwritten.
            switch (idiomaSistema)
            {
                case "es": idiomaActual = Idiomas.Español;
                    break;
                default: idiomaActual = Idiomas.Ingles;
                    break;
            }

            // Cargar el repositorio de cadenas
            cadenas = contenedor.Load<string[]>("Textos");
        }
        // Cambia el idioma de la aplicacion
        public static void CambiarIdioma(Idiomas idioma)
        {
            idiomaActual = idioma;
        }
        // Toma una referencia del elemento textual asignado en cada cadena
        public static string Texto(CTex identificador)
        {
            // Textos holds two entries per identifier, Spanish then English, so the index is
            // identifier*2 + language: identifier 5 in English reads entry 11. Cargar must run
            // before any call, and a third language would need a different stride.
            return cadenas[(int)identificador * 2 + (short)idiomaActual];
        }
    }

}
