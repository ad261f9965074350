/*
 * Runs the program as a state machine over modoJuego, taking at most one step per Update. A step
 * creates a screen component (logo, profile, main menu or match) and adds it to Components. The
 * state then idles in a case that does nothing, so it moves on only when modoJuego, which is
 * public, is changed outside this switch; the matching end state removes and releases the
 * component. Before the menu or a match is added, its textures are loaded one per frame into its
 * own ContentManager while Draw animates a loading text. Configuration is read once the profile
 * screen ends and written by GuardarConfiguracion.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace AntGeneral
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        public ModoDeJuego modoJuego;
        PantallaLogo indicadoresPartida;
        MenuPrincipal menuPrincipal;
        Partida juegoPartida;
        PantallaPerfil pantallaInicio;
        /// <summary>
        /// Asset names of the current preload batch; numeroMemoria indexes the next one to load,
        /// and mostrandoMemoria stays true until the batch is used up, which keeps the loading
        /// states polling and makes Draw show the loading text.
        /// </summary>
        string[] memoriaGraficos;
        int numeroMemoria;
        bool mostrandoMemoria;
        SpriteFont fuenteCargando;
        /// <summary>
        /// Loading text shown by Draw; CargarSiguienteGrafico appends a dot every 0.2 seconds and
        /// resets it when a fourth would appear, so it cycles base, base., base.., base... .
        /// </summary>
        string cargando;
        Cronometro crono;

        /// <summary>
        /// Configuration is loaded or saved only when storageDevice is non-null and connected;
        /// otherwise defaults are used and saving is skipped.
        /// </summary>
        public StorageDevice storageDevice = null;
        public StorageContainer contenedor = null;

        public int anchoMapa = 21;
        public int altoMapa = 10;
        public string nivel = "Level01";
        /// <summary>
        /// Overwritten when the profile screen ends, by the stored value or by 3, so this initial 1
        /// only holds until then.
        /// </summary>
        public int ajusteJuego = 1;
        public bool modoFacil = false;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            modoJuego = ModoDeJuego.Inicio;
            Content.RootDirectory = "Content";
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }
        
        protected override void Initialize()
        {
            Cadenas.Cargar(Content);

            mostrandoMemoria = false;
            base.Initialize();
        }
        
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            fuenteCargando = Content.Load<SpriteFont>("Fuentes/Tipo30");
            ControlAudio.Iniciar();
        }
        
        protected override void UnloadContent()
        {

        }
        
        protected override void Update(GameTime gameTime)
        {
            // With no gamer signed in on the active controller, a running menu or match is removed
            // and released and the state becomes Salida, which the switch below handles in this
            // same Update by creating a new profile screen.
            if (Gamer.SignedInGamers[ControlEntrada.mandoActivo] == null)
            {
                if (modoJuego == ModoDeJuego.MenuPrincipioInicio)
                {
                    modoJuego = ModoDeJuego.Salida;
                    Components.Remove(menuPrincipal);
                    menuPrincipal.Descargar();
                    menuPrincipal = null;
                }
                if (modoJuego == ModoDeJuego.PartidaEnMarcha)
                {
                    modoJuego = ModoDeJuego.Salida;
                    Components.Remove(juegoPartida);
                    juegoPartida.Terminar();
                    juegoPartida = null;
                }

            }
            ControlEntrada.Actualizar();
            RelojJuego.EstablecerTiempo(gameTime.TotalGameTime);

            switch (modoJuego)
            {
                case ModoDeJuego.Inicio:
                case ModoDeJuego.Reinicio:
                    indicadoresPartida = new PantallaLogo(this);
                    Components.Add(indicadoresPartida);
                    modoJuego = ModoDeJuego.IndicadoresPartidaInicio;
                    break;
                case ModoDeJuego.IndicadoresPartidaInicio:
                    break;
                case ModoDeJuego.IndicadoresPartidaFin:
                    Components.Remove(indicadoresPartida);
                    indicadoresPartida.Finalizar();
                    indicadoresPartida = null;
                    modoJuego = ModoDeJuego.Salida;
                    break;
                case ModoDeJuego.Salida:
                    pantallaInicio = new PantallaPerfil(this);
                    Components.Add(pantallaInicio);
                    modoJuego = ModoDeJuego.PantallaInicioEnMarcha;
                    break;
                case ModoDeJuego.PantallaInicioEnMarcha:
                    break;
                case ModoDeJuego.PantallaInicioFin:
                    Components.Remove(pantallaInicio);
                    pantallaInicio.Descargar();
                    pantallaInicio = null;

                    // Cargar los datos de configuración
                    if ((storageDevice != null) && storageDevice.IsConnected)
                    {
                        // A valid file holds exactly four ints in the order GuardarConfiguracion
                        // writes them: adjustment, language, music volume, effects volume;
                        // EstablecerVolumenes receives index 3 before index 2.
                        int[] datosConfiguracion = VentanaCargarGuardar.CargarConfiguracion("config.dat", storageDevice);

                        if ((datosConfiguracion != null)
                            && (datosConfiguracion.Length == 4))
                        {
                            ajusteJuego = datosConfiguracion[0];
                            Cadenas.idiomaActual = (Cadenas.Idiomas)datosConfiguracion[1];
                            ControlAudio.EstablecerVolumenes(datosConfiguracion[3], datosConfiguracion[2]);
                        }
                        else
                        {
                            // Fallback when the file is missing or does not hold four values:
                            // adjustment 3, both volumes 10, and strings loaded again.
                            ajusteJuego = 3;
                            ControlAudio.EstablecerVolumenes(10, 10);
                            Cadenas.Cargar(Content);
                        }
                    }
                    else
                    {
                        ajusteJuego = 3;
                        ControlAudio.EstablecerVolumenes(10, 10);
                        Cadenas.Cargar(Content);
                    }

                    modoJuego = ModoDeJuego.MenuCargarGraficos;
                    break;
                case ModoDeJuego.MenuCargarGraficos:
                    // Carga de Gráficos para el menú inicial
                    PrepararCargaGraficos(0);
                    // Al comenzar, el jugador se encuentra en el menú principal. Se dibuja y se hace funcionar
                    menuPrincipal = new MenuPrincipal(this);
                    // The menu is created now but added to Components only once its textures are
                    // loaded, so it neither updates nor draws during loading.
                    modoJuego = ModoDeJuego.MenuCargando;
                    break;
                case ModoDeJuego.MenuCargando:
                    // Each Update loads one texture into the menu's ContentManager, letting Draw
                    // animate the text between loads; with the two menu assets, loading takes two
                    // frames and the menu is added on the third.
                    if (mostrandoMemoria)
                        CargarSiguienteGrafico(menuPrincipal.contenido);
                    else
                    {
                        Components.Add(menuPrincipal);
                        modoJuego = ModoDeJuego.MenuPrincipioInicio;
                    }
                    break;
                case ModoDeJuego.MenuPrincipioInicio:
                    break;
                case ModoDeJuego.MenuFinInicio:
                    // Option 3 exits, 0 goes on to start a match, -1 returns to the profile
                    // screen; in each of these the menu is then removed and unloaded, even after
                    // Exit().
                    if (menuPrincipal.opcionSeleccionada == 3)
                        Exit();
                    else if (menuPrincipal.opcionSeleccionada == 0)
                        modoJuego = ModoDeJuego.MenuFinFin;
                    else if (menuPrincipal.opcionSeleccionada == -1)
                        modoJuego = ModoDeJuego.Salida;
                    Components.Remove(menuPrincipal);
                    menuPrincipal.Descargar();
                    menuPrincipal = null;
                    break;
                case ModoDeJuego.MenuFinFin:
                    PrepararCargaGraficos(1); // Cargar gráficos generales del juego
                    // The six match textures go into the new Partida's contenedor before it is
                    // added, one per Update.
                    juegoPartida = new Partida(this);
                    modoJuego = ModoDeJuego.PartidaCargando;
                    break;
                case ModoDeJuego.PartidaCargando:
                    if (mostrandoMemoria)
                        CargarSiguienteGrafico(juegoPartida.contenedor);
                    else
                    {
                        Components.Add(juegoPartida);
                        modoJuego = ModoDeJuego.PartidaEnMarcha;
                    }
                    break;
                case ModoDeJuego.PartidaEnMarcha:
                    break;
                case ModoDeJuego.PartidaFin:
                    Components.Remove(juegoPartida);
                    juegoPartida.Terminar();
                    juegoPartida = null;
                    modoJuego = ModoDeJuego.MenuCargarGraficos; // Cargar gráficos generales del menú Principal
                    break;
                case ModoDeJuego.PartidaReinicio:
                    Components.Remove(juegoPartida);
                    juegoPartida.Terminar();
                    juegoPartida = null;
                    // Restarting skips the menu: the old match is released and MenuFinFin reloads
                    // the match textures into a fresh Partida.
                    modoJuego = ModoDeJuego.MenuFinFin;
                    break;
            }

            ControlAudio.motorAudio.Update();

            base.Update(gameTime);
        }
        
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // The loading text is drawn before base.Draw so components draw over it; during
            // loading the new component is not yet in Components, so the text stands alone on
            // black.
            if (mostrandoMemoria)
            {
                spriteBatch.Begin();
                spriteBatch.DrawString(fuenteCargando, cargando, new Vector2(200, 500), Color.White);
                spriteBatch.End();
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Selects batch 0 (menu) or 1 (match) and restarts the loading sequence; any other value
        /// keeps the previous name array. Graficos/Botones is in both batches, which go into
        /// different components' ContentManagers, each caching only what was loaded through it.
        /// </summary>
        public void PrepararCargaGraficos(int memoria)
        {
            // Memoria 0: gráficos del menú inicial
            if (memoria == 0)
                memoriaGraficos = new string[] {"Graficos/Menu", "Graficos/Botones"};

            if (memoria == 1)
                memoriaGraficos = new string[] { "Graficos/Botones", "Graficos/Paneles", "Graficos/Fotos", "Graficos/Hexagonos", "Graficos/Unidades", "Graficos/IconosAccion" };

            numeroMemoria = 0;
            mostrandoMemoria = true;
            cargando = Cadenas.Texto(CTex.Cargando);
            crono = new Cronometro();
        }

        public void CargarSiguienteGrafico(ContentManager contenedorGraficos)
        {
            // The Load result is discarded; the texture stays in that ContentManager's cache, so
            // the component's own later Load of the same name returns it without reading the file
            // again.
            if (numeroMemoria < memoriaGraficos.Length)
            {
                contenedorGraficos.Load<Texture2D>(memoriaGraficos[numeroMemoria]);
            }
            numeroMemoria++;
            // Example with two names: the first call loads index 0 and leaves numeroMemoria at 1;
            // the second loads index 1 and sets it to 2, ending the batch.
            if (numeroMemoria >= memoriaGraficos.Length)
            {
                mostrandoMemoria = false;
            }

            // Replacing crono restarts the 0.2 second interval.
            if (crono.Tiempo().TotalSeconds >= 0.2)
            {
                crono = new Cronometro();
                cargando = cargando + ".";
                if (cargando == Cadenas.Texto(CTex.Cargando) + "....")
                    cargando = Cadenas.Texto(CTex.Cargando);
            }
        }

        public void GuardarConfiguracion()
        {
            if ((storageDevice != null) && storageDevice.IsConnected)
            {
                // Same order the PantallaInicioFin case reads back: index 1 holds the language
                // enum converted through short, index 2 music and index 3 effects volume.
                int[] datosGuardar = new int[] { ajusteJuego, (short)Cadenas.idiomaActual, ControlAudio.volumenMusica, ControlAudio.volumenEfectos };
                VentanaCargarGuardar.GuardarConfiguracion("config.dat", datosGuardar, storageDevice);
            }
        }

    }
}
