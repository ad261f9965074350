using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace AntGeneral
{
    /// <summary>
    /// Sirve de clase de acceso a las propiedades del AudioEngine y las clases que contiene. Métodos Estáticos
    /// </summary>
    class ControlAudio
    {
        public static AudioEngine motorAudio;
        public static WaveBank bancoWave;
        public static SoundBank bancoSonido;

        /// <summary>
        /// Volumes stay in the range 0 to 10 and are divided by 10 to give the 0 to 1 fraction
        /// passed to each category.
        /// </summary>
        public static short volumenMusica = 10, volumenEfectos = 10;

        /// <summary>
        /// Inicia las propiedades de las clases 
        /// </summary>
        public static void Iniciar()
        {
            // Datos necesarios para audio
            motorAudio = new AudioEngine("Content/Audio/MotorAudio.xgs");
            // Both banks are built on the engine, so the engine must be created first.
            bancoWave = new WaveBank(motorAudio, "Content/Audio/Banco Wave.xwb");
            bancoSonido = new SoundBank(motorAudio, "Content/Audio/Banco Sonido.xsb");

            // Menu sounds are scaled to 7 times the effects fraction, so this matches the default
            // effects volume of 10.
            motorAudio.GetCategory("Menu").SetVolume(7);
        }

        /// <summary>
        /// Aumenta en 1 el volumen de la música en el juego
        /// </summary>
        public static void SubirVolumenMusica() { SubirVolumenMusica(1); }
        public static void SubirVolumenMusica(short cantidad)
        {
            volumenMusica += cantidad;
            if (volumenMusica > 10) volumenMusica = 10;

            // Iniciar must have run first, because motorAudio is only assigned there.
            motorAudio.GetCategory("Music").SetVolume(volumenMusica / 10f);
        }

        /// <summary>
        /// Disminuyle en uno el volumen de la música en el juego
        /// </summary>
        public static void BajarVolumenMusica() { BajarVolumenMusica(1); }
        public static void BajarVolumenMusica(short cantidad)
        {
            volumenMusica -= cantidad;
            if (volumenMusica < 0) volumenMusica = 0;

            motorAudio.GetCategory("Music").SetVolume(volumenMusica / 10f);
        }

        public static void SubirVolumenEfectos() { SubirVolumenEfectos(1); }
        /// <summary>
        /// Sube el volumen de los efectos de sonido en uno
        /// </summary>
        public static void SubirVolumenEfectos(short cantidad)
        {
            volumenEfectos += cantidad;
            if (volumenEfectos > 10) volumenEfectos = 10;

            // Menu keeps its 7x scale, so effects 5 gives Menu 3.5 and Fx 0.5.
            motorAudio.GetCategory("Menu").SetVolume((volumenEfectos / 10f) * 7);
            motorAudio.GetCategory("Fx").SetVolume(volumenEfectos / 10f);
        }

        public static void BajarVolumenEfectos() { BajarVolumenEfectos(1); }
        /// <summary>
        /// Baja el volumen de los efectos de sonido en uno
        /// </summary>
        public static void BajarVolumenEfectos(short cantidad)
        {
            volumenEfectos -= cantidad;
            if (volumenEfectos < 0) volumenEfectos = 0;

            motorAudio.GetCategory("Menu").SetVolume((volumenEfectos / 10f) * 7);
            motorAudio.GetCategory("Fx").SetVolume(volumenEfectos / 10f);

        }

        /// <summary>
        /// Both values are clamped to 0 to 10 and all three categories are set together.
        /// </summary>
        public static void EstablecerVolumenes(int efectos, int musica)
        {
            volumenEfectos = (short)efectos;
            if (volumenEfectos > 10) volumenEfectos = 10;
            if (volumenEfectos < 0) volumenEfectos = 0;

            volumenMusica = (short)musica;
            if (volumenMusica > 10) volumenMusica = 10;
            if (volumenMusica < 0) volumenMusica = 0;

            motorAudio.GetCategory("Menu").SetVolume((volumenEfectos / 10f) * 7);
            motorAudio.GetCategory("Fx").SetVolume(volumenEfectos / 10f);
            motorAudio.GetCategory("Music").SetVolume(volumenMusica / 10f);
        }
    }
}
