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
    /// Opening logo screen that fades the logo in and out and then moves the game on.
    /// </summary>
    class PantallaLogo : DrawableGameComponent
    {
        Game1 juego;
        SpriteFont fuenteLogo;
        Texture2D texLogo;
        SpriteBatch coleccionSprite;
        ContentManager contenedor;
        // Otros
        Cronometro cronometro;
        Color colorLogo;
        byte brillo;
        bool primeraVez = true;
        public PantallaLogo(Game game)
            : base(game)
        {
            juego = (Game1)game;
            this.DrawOrder = 1;
            this.Visible = true;
            this.Enabled = true;
        }
        /*
         * Con esta función se inicializan todos los objetos necesarios para el funcionamiento del componente.
         */
        public override void Initialize()
        {
            // Uses its own ContentManager, so Unload frees only this screen's assets.
            contenedor = new ContentManager(juego.Services);
            contenedor.RootDirectory = "Content";
            brillo = 0; // Máximo 255
            base.Initialize();
        }
        /*
         * En esta función se cargan todos los recursos necesarios para el componente.
         * Es llamada justo al principio y se puede utilizar para inicializar ciertos recursos.
         */
        protected override void LoadContent()
        {
            fuenteLogo = contenedor.Load<SpriteFont>("Fuentes/Logo");
            texLogo = contenedor.Load<Texture2D>("Graficos/LogoTS");
            coleccionSprite = new SpriteBatch(GraphicsDevice);
        }
        /*
         * En esta función se actualiza toda la parte lógica del componente.
         * Aquí se realizan los cálculos necesarios.
         */
        public override void Update(GameTime gameTime)
        {
            // The timer starts on the first Update, so the 6.5 s count begins when the screen
            // first updates, not when it is built.
            if (primeraVez)
            {
                cronometro = new Cronometro();
                primeraVez = false;
            }
            if ((cronometro.Tiempo().TotalSeconds > 6.5d) || (ControlEntrada.Pulsado(Keys.Escape) ||
                (ControlEntrada.Pulsado(Buttons.A))))
            {
                // Leaves after 6.5 s, or at once on Escape or A. The rest of this Update still
                // runs.
                juego.modoJuego = ModoDeJuego.IndicadoresPartidaFin;
            }
            // From 0.5 s to 5 s brightness rises by 5 per update. 51 updates take it from 0 to
            // 255.
            if ((brillo < 255) && (cronometro.Tiempo().TotalSeconds > 0.5d) && (cronometro.Tiempo().TotalSeconds < 5.0d))
            {
                brillo += 5;
                if (brillo > 255)
                    brillo = 255;
                // Until 0.5 s colorLogo keeps its default fully transparent value, so nothing
                // shows.
                colorLogo = new Color((int)brillo, brillo, brillo, 255);
            }
            // After 5 s brightness falls by 5 per update back to 0.
            if ((brillo > 0) && (cronometro.Tiempo().TotalSeconds > 5.0d))
            {
                brillo -= 5;
                if (brillo < 0)
                    brillo = 0;
                colorLogo = new Color((int)brillo, brillo, brillo, 255);
            }
            base.Update(gameTime);
        }
        /*
         * En esta función se dibuja el componente.
         * Aquí se representa todo lo que se quiera en cada frame del juego.
         */
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            coleccionSprite.Begin();
            coleccionSprite.Draw(texLogo, new Vector2(0, 0), colorLogo);
            coleccionSprite.End();
        }
        protected override void UnloadContent()
        {
            contenedor.Unload();
            base.UnloadContent();
        }
        /*
         * Con esta función se finaliza la ejecución del componente silenciosamente.
         */
        public void Finalizar()
        {
            this.UnloadContent();
        }
    }
}
