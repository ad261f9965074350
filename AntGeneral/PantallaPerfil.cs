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
    /// <summary>
    /// Start screen that gets a signed-in, non-guest profile and then a storage device before the
    /// game goes on.
    /// </summary>
    class PantallaPerfil : DrawableGameComponent
    {
        Game1 juego;
        ContentManager contenido;
        SpriteFont fuente;
        SpriteBatch spriteBatch;
        Texture2D fondo;
        int alfa;
        float escala;
        Boolean desvaneciendo;

         /// <summary>
         /// Both flags false means idle. A button press then starts the sign-in flow.
         /// </summary>
         Boolean esperandoPerfil = false;
         Boolean esperandoDispositivo = false;

         IAsyncResult resultadoSelector;
         SignedInGamer jugador;
        
        public PantallaPerfil(Game game)
            : base(game)
        {
            juego = (Game1)game;
            DrawOrder = 1;
            Visible = true;
            Enabled = true;
        }

        /// <summary>
            /// Allows the DrawableGameComponent to perform any initialization
            /// it needs to before starting to run.  This is where it can query
            /// for any required services and load content.
            /// </summary>
        public override void Initialize()
        {
            //  Se inicializa el Content Manager a utilizar.
            this.contenido = new ContentManager(this.juego.Services);
            contenido.RootDirectory = "Content";

            // alfa only controls when the pulse changes direction. It swings between 50 and 256.
            alfa = 256;
            desvaneciendo = true;
            escala = 1;

           esperandoDispositivo = false;
           
           esperandoPerfil = false;

            base.Initialize();
        }


        /// <summary>
        /// Se cargan la fuente y la textura de fondo y se crea el SpriteBatch.<br />
        /// </summary>
        protected override void LoadContent()
        {
            fuente = contenido.Load<SpriteFont>("Fuentes/Tipo22");
            fondo = contenido.Load<Texture2D>("Graficos/PantallaStart");
            spriteBatch = new SpriteBatch(this.GraphicsDevice);
        }


        /// <summary>
        /// Permite al DrawableGameComponent actualizar el correspondiente componente gametime.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {

            // Se pide el perfil del jugador y el dispositivo de almacenamiento
            try
            {
                    // Cuando se pulsa el boton en el controlador se pide iniciar sesion si no hay perfil valido
                    if ((ControlEntrada.DetectarMando() || ControlEntrada.Pulsado(Keys.Enter)) && !esperandoPerfil && !esperandoDispositivo)
                    {
                        // Reads the profile signed in on the active controller. If there is none,
                        // or it is a guest, the sign-in Guide opens for one pane without requiring
                        // an online account. Guide calls are skipped while the Guide is already
                        // open.
                        jugador = Gamer.SignedInGamers[ControlEntrada.mandoActivo];
                        if (jugador == null || jugador.IsGuest)
                            if (!Guide.IsVisible) Guide.ShowSignIn(1, false);
                        esperandoPerfil = true;
                    }

                    // When the Guide closes without a valid profile, both flags are cleared so the
                    // next press starts again.
                    if (esperandoPerfil && (jugador == null || jugador.IsGuest))
                        if (!Guide.IsVisible)
                        {
                            jugador = Gamer.SignedInGamers[ControlEntrada.mandoActivo];
                            if (jugador == null || jugador.IsGuest)
                            {
                                jugador = null;
                                esperandoPerfil = false;
                            }
                        }


                    // Una vez obtenido el profile, comprueba que el jugador exista, que no sea guest y que la interfaz pueda aparecer
                    if (esperandoPerfil && jugador != null && !jugador.IsGuest && !Guide.IsVisible)
                    {
                        // The flags swap so that only one storage selector is opened.
                        esperandoDispositivo = true;
                        esperandoPerfil = false;
                        resultadoSelector = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(ControlEntrada.mandoActivo, null, null);
                    }

                    // Acabamos con el selector y cambiamos de estado
                    if (esperandoDispositivo && resultadoSelector.IsCompleted)
                    {

                        // Only a device that exists and is connected moves the game on. Otherwise
                        // the flags are cleared and the player must press again.
                        juego.storageDevice = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(resultadoSelector);
                        if (juego.storageDevice != null)
                            if (juego.storageDevice.IsConnected)
                                juego.modoJuego = ModoDeJuego.PantallaInicioFin;
                        esperandoDispositivo = false;
                    }


            
            }
            catch
            {
                // Any failure in the sign-in or selector calls goes back to idle instead of
                // leaving the screen waiting.
                esperandoDispositivo = false;
                esperandoPerfil = false;
            }



            // Scale changes by 0.004 per 4 steps of alfa. It takes 52 updates from 256 to 50
            // (scale about 1.0 to 0.79) and 52 back again.
            if (desvaneciendo)
            {
                alfa -= 4;
                escala -= 0.004f;
            }
            else
            {
                alfa += 4;

                escala += 0.004f;
            }

            if (alfa >= 256)
            {
                alfa = 256;
                desvaneciendo = true;
            }
            else if (alfa <= 50)
            {
                alfa = 50;
                desvaneciendo = false;
            }

            
            base.Update(gameTime);
        }


        /// <summary>
        ///  Permite al DrawableGameComponent representar los objetos a mostrar en la pantalla de elegir perfil.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            base.GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            //  Representamos la textura del juego (Logo + fondo)
            spriteBatch.Draw(fondo, new Vector2(0, 0), Color.White);

            // The origin is half the measured size, so the text is centred on the given point and
            // scales around its centre. The black copy is drawn 1 pixel off as a shadow, before
            // the red one.
            spriteBatch.DrawString(fuente, Cadenas.Texto(CTex.PantallaElegirPerfil), new Vector2(639, 361), Color.Black, 0f,
                fuente.MeasureString(Cadenas.Texto(CTex.PantallaElegirPerfil)) / 2, escala, SpriteEffects.None, 1);
            spriteBatch.DrawString(fuente, Cadenas.Texto(CTex.PantallaElegirPerfil), new Vector2(640, 360), new Color(256, 0, 0, 256), 0f,
                fuente.MeasureString(Cadenas.Texto(CTex.PantallaElegirPerfil)) / 2, escala, SpriteEffects.None, 1);

            spriteBatch.End();
        }

        ///
        ///  Permite al juego a liberar todos los recursos cargados y permanecer en listado del "contengamanager".
        ///
        protected override void UnloadContent()
        {
            contenido.Unload();
            base.UnloadContent();
        }

        ///  
        ///	 Llama al metodo de la superclase DrawableGameComponent que libera todos los recursos cargados y permite permanecer en el listado del"contenmanager".
        ///  
        public void Descargar()
        {
            this.UnloadContent();
        }



    }
}
