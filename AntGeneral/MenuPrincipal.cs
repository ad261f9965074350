/*
 * Runs the animated title menu as a drawable game component. Update reads input and moves through
 * a small state machine of submenus, and Draw renders the background, the drifting decorations,
 * the four rows of the current submenu and any open child window. The estado field decides which
 * labels TextoOpcion returns and what a selection does, while opcionSeleccionada and modoNumero
 * are shared by Update, Draw and TextoOpcion. Loading a save runs as a chain of asynchronous Guide
 * calls polled once per frame before the load window opens. Leaving the menu is signalled by
 * setting juego.modoJuego to MenuFinInicio, with juego.nivel naming the level or save to start;
 * Descargar then stops the music and releases this menu's content.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace AntGeneral
{
    class MenuPrincipal : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Number of decoration kinds. Draw gives kinds 0 to 3 their own sheet regions and sends
        /// any other kind to the default region, so raising this adds no new artwork.
        /// </summary>
        const int TiposDecoracion = 5;
        /// <summary>
        /// Size of the decoration pool. Pieces are recycled in place when they leave the screen, so
        /// the array never grows or shrinks.
        /// </summary>
        const int NumDecoraciones = 30;

        private Game1 juego;
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Content manager owned by this menu and handed to every child window it creates; Unload
        /// on it releases whatever was loaded through it.
        /// </summary>
        public ContentManager contenido;
        private Texture2D texturaMenu, texturaBotones;
        private SpriteFont fuenteNormal, fuenteGrande, fuenteMediana;

        private Color colorSeleccionado = new Color(50, 40, 20, 255);
        private Color colorNormal = Color.Black;
        /// <summary>
        /// guiaVisible remembers whether the Guide overlay was up on the previous frame, so the
        /// music is paused or resumed only when that changes. configuracionCambiada records that a
        /// setting was edited, so the configuration is saved once on leaving that submenu.
        /// </summary>
        private bool guiaVisible = false, configuracionCambiada = false;
        private Decoracion[] decoraciones;
        private Random aleatorio;
        /// <summary>
        /// Index of the highlighted row, 0 to numOpciones - 1 during normal navigation. It is set
        /// to -1 only when B leaves the menu from the main submenu, and it is public, so code
        /// outside the class can read it.
        /// </summary>
        public int opcionSeleccionada;
        /// <summary>
        /// Every submenu shows four rows, so this stays 4. It bounds the wrap-around in Update and
        /// the row loop in Draw.
        /// </summary>
        private int numOpciones;
        private Estado estado;
        /// <summary>
        /// Principal, NuevaPartida, Configuracion and Opciones are the four-row submenus handled by
        /// the input code. Controles, Creditos and CargarPartida hand control to a child window
        /// until that window reports it is done.
        /// </summary>
        private enum Estado
        {
            Principal,
            NuevaPartida,
            Ayuda,
            Configuracion,
            Opciones,
            Controles,
            CargarPartida,
            Creditos
        }
        private Cue musica;

        /// <summary>
        /// A child window exists only while its state is active and is set back to null when
        /// closed. Draw treats a non-null field as the signal to draw it.
        /// </summary>
        private Ayuda ventanaControles;
        private Creditos creditos;
        private VentanaCargarGuardar ventanaCargarGuardar;

        /// <summary>
        /// Level chosen in the new-game submenu. It is kept within 1 to 10, further capped by
        /// juego.ajusteJuego, and capped at 3 in trial mode.
        /// </summary>
        private int nivelSeleccionado;

        /// <summary>
        /// resul is the pending "no storage device" message box, resul_ter records that its first
        /// button was chosen, and resul2 is the pending storage selector. Update checks them in
        /// that order, so only one Guide operation is in flight at a time.
        /// </summary>
        private IAsyncResult resul = null;
        private IAsyncResult resul2 = null;
        private bool resul_ter = false;

        /// <summary>
        /// One drifting sprite. tipo picks its sheet region, posicion is its centre on screen,
        /// velocidad is pixels moved along X per update, escala is its draw scale and rotacion its
        /// angle in radians.
        /// </summary>
        private struct Decoracion
        {
            public int tipo;
            public Vector2 posicion;
            public float rotacion, velocidad, escala;
        }

        /// <summary>
        /// True while the highlighted row (the level number or a volume) is being edited with left
        /// and right. In this mode up, down, selection and back are ignored until a confirm or back
        /// button ends the edit.
        /// </summary>
        private bool modoNumero = false;

        /// <summary>
        /// Keeps the game as Game1 for its shared fields; the cast throws if another Game type is
        /// passed. The separate ContentManager rooted at Content lets this menu unload its own
        /// assets without touching the game's.
        /// </summary>
        public MenuPrincipal(Game game)
            : base(game)
        {
            juego = (Game1)game;
            this.DrawOrder = 1;
            this.Visible = true;
            this.Enabled = true;
            contenido = new ContentManager(juego.Services, "Content");
        }

        /// <summary>
        /// Resets the menu to the main submenu with the first row highlighted and starts the menu
        /// music straight away. The decoration array has to exist before base.Initialize, because
        /// in XNA that call runs LoadContent, which fills the array.
        /// </summary>
        public override void Initialize()
        {
            estado = Estado.Principal;

            opcionSeleccionada = 0;
            numOpciones = 4;

            musica = ControlAudio.bancoSonido.GetCue("Musica04");
            musica.Play();

            decoraciones = new Decoracion[NumDecoraciones];
            // The seed is the millisecond part of the clock, a value from 0 to 999.
            aleatorio = new Random(DateTime.Now.Millisecond);

            nivelSeleccionado = 1;

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            fuenteNormal = contenido.Load<SpriteFont>("Fuentes/Normal14");
            fuenteGrande = contenido.Load<SpriteFont>("Fuentes/Tipo30");
            fuenteMediana = contenido.Load<SpriteFont>("Fuentes/Tipo22");
            texturaMenu = contenido.Load<Texture2D>("Graficos/Menu");
            texturaBotones = contenido.Load<Texture2D>("Graficos/Botones");

            // Every decoration starts off screen to the left, with X from -2560 to -201 and Y from
            // -200 to 919, so the pieces drift in at staggered times. Speed is 1.0 to 1.5 in steps
            // of 0.1, because Next(6) gives 0 to 5 (for example, 3 gives 1.3). Scale runs from 1.0
            // to 1.9.
            for (int i = 0; i < NumDecoraciones; i++)
            {
                decoraciones[i].tipo = aleatorio.Next(TiposDecoracion);
                decoraciones[i].posicion.X = aleatorio.Next(-2560, -200);
                decoraciones[i].posicion.Y = aleatorio.Next(-200, 920);
                decoraciones[i].velocidad = 1.0f + aleatorio.Next(6) * 0.1f;
                decoraciones[i].escala = 1.0f + aleatorio.Next(10) * 0.1f;
                decoraciones[i].rotacion = 0.0f;
            }
        }

        /// <summary>
        /// Each frame runs only one branch of the if/else chain. Pending Guide operations take
        /// priority over child windows, and child windows take priority over menu input. The
        /// decoration animation and the music pause handling after the chain run on every frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            int? result;
            int x;

            // Step one of loading: the message box shown when no storage device is ready. Its
            // result is the index of the chosen button, or null if it was dismissed; only index 0
            // goes on to ask for a device.
            if (resul != null)
            {
                if (resul.IsCompleted)
                {
                    result = Guide.EndShowMessageBox(resul);
                    if (result != null && result == 0)
                        resul_ter = true;
                    resul = null;
                }
            }
            else if (resul_ter)
            {
                // Step two waits until the Guide has closed before opening the storage selector,
                // so the selector is not requested while the message box is still showing.
                if (!Guide.IsVisible)
                {
                    resul2 = VentanaCargarGuardar.ElegirAlmacenamientoInicio(juego);
                    resul_ter = false;
                }
            }
            else if (resul2 != null)
            {
                if (resul2.IsCompleted)
                {
                    // Step three stores the chosen device on the game, where the main submenu's
                    // load row checks it next time. The load window opens only if the device is
                    // connected; otherwise the menu simply stays in its current submenu.
                    juego.storageDevice = StorageDevice.EndShowSelector(resul2);
                    resul2 = null;

                    if (juego.storageDevice != null && juego.storageDevice.IsConnected)
                    {
                        estado = Estado.CargarPartida;
                        ventanaCargarGuardar = new VentanaCargarGuardar(contenido, 0, juego.storageDevice);
                    }
                }
            }
            else if (estado == Estado.Controles)
            {
                // The controls window reports 1 when it is closed. The menu then returns to the
                // options submenu on its first row and drops the window so Draw stops drawing it.
                if (ventanaControles.Actualizar() == 1)
                {
                    estado = Estado.Opciones;
                    opcionSeleccionada = 0;
                    this.ventanaControles = null;
                }
            }
            else if (estado == Estado.Creditos)
            {
                // The credits window closes the same way as the controls window.
                if (creditos.Actualizar() == 1)
                {
                    estado = Estado.Opciones;
                    opcionSeleccionada = 0;
                    this.creditos = null;
                }
            }
            else if (estado == Estado.CargarPartida)
            {
                // The load window returns -1 on cancel and 2 once a save is chosen; any other
                // value keeps it open for another frame.
                x = ventanaCargarGuardar.Actualizar();

                if (x == -1)
                {
                    estado = Estado.Principal;
                    opcionSeleccionada = 0;
                    this.ventanaCargarGuardar = null;
                }
                else if (x == 2)
                {
                    // juego.nivel receives the save's name rather than a LevelNN name, and the
                    // menu is flagged to close. The window field is not cleared, so the window
                    // keeps drawing until the menu itself goes away.
                    juego.nivel = ventanaCargarGuardar.NombreSave(); //Accede al nombre del save
                    opcionSeleccionada = 0;
                    juego.modoJuego = ModoDeJuego.MenuFinInicio;
                }
            }
            else
            {
                // The outer PulsadoRepetido test supplies the auto-repeat timing for left and
                // right. The inner tests pick the direction, reading the keyboard and the stick as
                // held and the pad as repeated.
                if (modoNumero)
                {
                    if (ControlEntrada.PulsadoRepetido(Keys.Right) || ControlEntrada.PulsadoRepetido(Keys.Left) ||
                        ControlEntrada.PulsadoRepetido(Buttons.DPadRight) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickRight) ||
                        ControlEntrada.PulsadoRepetido(Buttons.DPadLeft) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickLeft))
                    {
                        if (estado == Estado.Configuracion && opcionSeleccionada == 1)
                        {
                            if (ControlEntrada.Mantenido(Keys.Right) || ControlEntrada.Mantenido(Buttons.LeftThumbstickRight) ||
                                ControlEntrada.PulsadoRepetido(Buttons.DPadRight))
                                ControlAudio.SubirVolumenMusica();
                            else if (ControlEntrada.Mantenido(Keys.Left) || ControlEntrada.Mantenido(Buttons.LeftThumbstickLeft) ||
                                ControlEntrada.PulsadoRepetido(Buttons.DPadLeft))
                                ControlAudio.BajarVolumenMusica();
                            // Marked as changed on any left or right press on this row, whatever
                            // ControlAudio did with the value.
                            configuracionCambiada = true;
                        }
                        else if (estado == Estado.Configuracion && opcionSeleccionada == 2)
                        {
                            if (ControlEntrada.Mantenido(Keys.Right) || ControlEntrada.Mantenido(Buttons.LeftThumbstickRight) ||
                                ControlEntrada.PulsadoRepetido(Buttons.DPadRight))
                                ControlAudio.SubirVolumenEfectos();
                            else if (ControlEntrada.Mantenido(Keys.Left) || ControlEntrada.Mantenido(Buttons.LeftThumbstickLeft) ||
                                ControlEntrada.PulsadoRepetido(Buttons.DPadLeft))
                                ControlAudio.BajarVolumenEfectos();
                            configuracionCambiada = true;
                        }
                        else if (estado == Estado.NuevaPartida && opcionSeleccionada == 1)
                        {
                            if (ControlEntrada.Mantenido(Keys.Right) || ControlEntrada.Mantenido(Buttons.LeftThumbstickRight) ||
                                ControlEntrada.PulsadoRepetido(Buttons.DPadRight))
                                nivelSeleccionado++;
                            else if (ControlEntrada.Mantenido(Keys.Left) || ControlEntrada.Mantenido(Buttons.LeftThumbstickLeft) ||
                                ControlEntrada.PulsadoRepetido(Buttons.DPadLeft))
                                nivelSeleccionado--;
                            // Clamps the level. 0 becomes 1 and 11 becomes 10; otherwise the value
                            // is capped at juego.ajusteJuego. For example, at 3 with ajusteJuego
                            // 3, pressing right gives 4, which is set back to 3. Trial mode then
                            // caps the result at 3.
                            if (nivelSeleccionado < 1)
                                nivelSeleccionado = 1;
                            else if (nivelSeleccionado > 10)
                                nivelSeleccionado = 10;
                            else if (nivelSeleccionado > juego.ajusteJuego)
                                nivelSeleccionado = juego.ajusteJuego;
                            if (nivelSeleccionado > 3 && Guide.IsTrialMode)
                                nivelSeleccionado = 3;
                        }
                    }

                    // A confirm or back button ends the edit. Because this branch skips the normal
                    // input code, the same press is not also taken as a selection or a back step.
                    if (ControlEntrada.Pulsado(Buttons.A) || ControlEntrada.Pulsado(Buttons.B) || ControlEntrada.Pulsado(Buttons.Start) ||
                        ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Keys.B))
                    {
                        modoNumero = false;
                    }
                }
                else
                {
                    // Escape quits the whole game from any submenu rather than going back one
                    // level.
                    if (ControlEntrada.Pulsado(Keys.Escape))
                    {
                        juego.Exit();
                    }

                    // Up and down wrap around. With four rows, up from 0 gives -1, which becomes
                    // 3, and down from 3 gives 4, which becomes 0.
                    if (ControlEntrada.PulsadoRepetido(Keys.Up) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickUp) ||
                        ControlEntrada.PulsadoRepetido(Buttons.DPadUp))
                    {
                        opcionSeleccionada--;
                        if (opcionSeleccionada == -1)
                            opcionSeleccionada = numOpciones - 1;
                        ControlAudio.bancoSonido.PlayCue("MenuMover");
                    }
                    if (ControlEntrada.PulsadoRepetido(Keys.Down) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickDown) ||
                        ControlEntrada.PulsadoRepetido(Buttons.DPadDown))
                    {
                        opcionSeleccionada++;
                        if (opcionSeleccionada == numOpciones)
                            opcionSeleccionada = 0;
                        ControlAudio.bancoSonido.PlayCue("MenuMover");
                    }

                    // Confirm acts on the highlighted row of the current submenu. Every move to
                    // another submenu also resets the highlight to row 0.
                    if (ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Buttons.A) ||
                        ControlEntrada.Pulsado(Buttons.Start))
                    {
                        ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                        switch (estado)
                        {
                            case Estado.Principal:
                                // Row 3 leaves the menu and leaves opcionSeleccionada at 3.
                                if (opcionSeleccionada == 3)
                                {
                                    juego.modoJuego = ModoDeJuego.MenuFinInicio;
                                }
                                else if (opcionSeleccionada == 0)
                                {
                                    estado = Estado.NuevaPartida;
                                    opcionSeleccionada = 0;
                                }
                                else if (opcionSeleccionada == 1 && !Guide.IsTrialMode)
                                {
                                    // Load is ignored in trial mode, where Draw shows the row in
                                    // grey. Without a connected device, the message box starts the
                                    // asynchronous chain at the top of Update; with one, the load
                                    // window opens at once.
                                    if (juego.storageDevice == null || !juego.storageDevice.IsConnected)
                                    {
                                        resul = VentanaCargarGuardar.DispositivoNoDisponibleMensaje(juego);

                                    }
                                    if (juego.storageDevice != null && juego.storageDevice.IsConnected)
                                    {
                                        estado = Estado.CargarPartida;
                                        ventanaCargarGuardar = new VentanaCargarGuardar(contenido, 0, juego.storageDevice);
                                    }

                                }
                                else if (opcionSeleccionada == 2)
                                {
                                    estado = Estado.Opciones;
                                    opcionSeleccionada = 0;
                                }

                                break;
                            case Estado.Configuracion:
                                if (opcionSeleccionada == 0)
                                {
                                    // Toggles between the two languages; when the current language
                                    // is not Spanish, it switches to Spanish.
                                    if (Cadenas.idiomaActual == Cadenas.Idiomas.Español)
                                        Cadenas.CambiarIdioma(Cadenas.Idiomas.Ingles);
                                    else
                                        Cadenas.CambiarIdioma(Cadenas.Idiomas.Español);

                                    configuracionCambiada = true;
                                }
                                else if (opcionSeleccionada == 1 || opcionSeleccionada == 2)
                                {
                                    // The volume rows switch to edit mode; their values change in
                                    // the modoNumero branch on later frames.
                                    modoNumero = true;
                                }
                                else if (opcionSeleccionada == 3)
                                {
                                    estado = Estado.Opciones;
                                    opcionSeleccionada = 0;
                                    // The configuration is saved only if something changed; the B
                                    // path below follows the same rule.
                                    if (configuracionCambiada)
                                    {
                                        configuracionCambiada = false;
                                        juego.GuardarConfiguracion();
                                    }
                                }

                                break;

                            case Estado.NuevaPartida:
                                if (opcionSeleccionada == 3)
                                {
                                    estado = Estado.Principal;
                                    opcionSeleccionada = 0;
                                }
                                else if (opcionSeleccionada == 0)
                                {
                                    // Builds the level name with a leading zero for one-digit
                                    // numbers: 7 gives Level07 and 10 gives Level10.
                                    if (nivelSeleccionado < 10)
                                        juego.nivel = "Level0" + nivelSeleccionado;
                                    else
                                        juego.nivel = "Level10";
                                    opcionSeleccionada = 0;
                                    juego.modoJuego = ModoDeJuego.MenuFinInicio;

                                }
                                else if (opcionSeleccionada == 2)
                                {
                                    // Toggles the difficulty flag on the game; TextoOpcion reads
                                    // it back to label row 2.
                                    juego.modoFacil = !juego.modoFacil;
                                }
                                else if (opcionSeleccionada == 1)
                                {
                                    modoNumero = true;
                                }
                                break;
                            case Estado.Opciones:
                                // The controls and credits rows create fresh windows, which take
                                // over input until they report that they are done.
                                if (opcionSeleccionada == 3)
                                {
                                    estado = Estado.Principal;
                                    opcionSeleccionada = 0;
                                }
                                else if (opcionSeleccionada == 0)
                                {
                                    estado = Estado.Configuracion;
                                    opcionSeleccionada = 0;
                                }
                                else if (opcionSeleccionada == 2)
                                {
                                    estado = Estado.Creditos;
                                    opcionSeleccionada = 0;
                                    this.creditos = new Creditos(contenido);
                                }
                                else if (opcionSeleccionada == 1)
                                {
                                    estado = Estado.Controles;
                                    opcionSeleccionada = 0;
                                    this.ventanaControles = new Ayuda(contenido);
                                }

                                break;
                        }
                    }

                    // B steps back one level. It is checked after confirm, so if both were pressed
                    // in the same frame, it acts on the state that confirm may already have
                    // changed.
                    if (ControlEntrada.Pulsado(Keys.B) || ControlEntrada.Pulsado(Buttons.B))
                    {
                        ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                        switch (estado)
                        {
                            case Estado.Principal:
                                // From the main submenu, B also leaves the menu. The -1 in
                                // opcionSeleccionada sets this exit apart from row 3 and from
                                // starting a game, which leave 3 and 0.
                                opcionSeleccionada = -1;
                                juego.modoJuego = ModoDeJuego.MenuFinInicio;
                                break;
                            case Estado.Configuracion:
                                estado = Estado.Opciones;
                                opcionSeleccionada = 0;
                                if (configuracionCambiada)
                                {
                                    configuracionCambiada = false;
                                    juego.GuardarConfiguracion();
                                }
                                break;
                            case Estado.Ayuda:
                                estado = Estado.Principal;
                                opcionSeleccionada = 0;
                                break;
                            case Estado.NuevaPartida:
                                estado = Estado.Principal;
                                opcionSeleccionada = 0;
                                break;
                            case Estado.Opciones:
                                estado = Estado.Principal;
                                opcionSeleccionada = 0;
                                break;
                        }
                    }

                    // Y opens the marketplace only in trial mode, with no Guide showing, and only
                    // when the active controller's gamer is signed in to Live. Any exception from
                    // these Guide and gamer calls is caught and ignored, so the menu keeps
                    // running.
                    try
                    {
                        if (ControlEntrada.Pulsado(Buttons.Y) && !Guide.IsVisible && Guide.IsTrialMode &&
                            Gamer.SignedInGamers[ControlEntrada.mandoActivo] != null &&
                            Gamer.SignedInGamers[ControlEntrada.mandoActivo].IsSignedInToLive)
                        {
                            Guide.ShowMarketplace(ControlEntrada.mandoActivo);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Decorations move right by their speed every frame. Each frame, two separate 1-in-5
            // draws can nudge the rotation by 0.005 radians either way, giving a slow random
            // wobble.
            for (x = 0; x < NumDecoraciones; x++)
            {
                decoraciones[x].posicion.X += decoraciones[x].velocidad;

                if (aleatorio.Next(0, 5) == 4)
                    decoraciones[x].rotacion -= 0.005f;
                if (aleatorio.Next(0, 5) == 4)
                    decoraciones[x].rotacion += 0.005f;

                // Past X 1800 a piece is recycled with fresh random values and placed at X -2360
                // to -787, so it re-enters only after a delay. For example, at speed 1.0 from
                // -2000 it takes about 2000 updates to reach X 0.
                if (decoraciones[x].posicion.X > 1800)
                {
                    decoraciones[x].tipo = aleatorio.Next(TiposDecoracion);
                    decoraciones[x].posicion.X = aleatorio.Next(-2360, -786);
                    decoraciones[x].posicion.Y = aleatorio.Next(-200, 920);
                    decoraciones[x].velocidad = 1.0f + aleatorio.Next(6) * 0.1f;
                    decoraciones[x].escala = 1.0f + aleatorio.Next(10) * 0.1f;
                    decoraciones[x].rotacion = 0.0f;
                }
            }

            // Pauses the music when the Guide overlay appears and resumes it when the overlay goes
            // away, acting only on the frame the visibility changes.
            if (!guiaVisible && Guide.IsVisible)
            {
                guiaVisible = true;
                musica.Pause();
            }
            else if (guiaVisible && !Guide.IsVisible)
            {
                guiaVisible = false;
                musica.Resume();
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws everything in one SpriteBatch pass with default settings, so later calls cover
        /// earlier ones. The order is background, decorations, panel, footer text, option rows,
        /// button hints, trial panel, a full-screen layer from the sheet and finally any open child
        /// window on top.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            int x;

            spriteBatch.Begin();

            // The top-left 1280x720 region of the menu sheet fills the screen.
            spriteBatch.Draw(texturaMenu, Vector2.Zero,
                        new Rectangle(0, 0, 1280, 720),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);

            for (x = 0; x < NumDecoraciones; x++)
            {
                Rectangle origen;
                // Each kind maps to a 430x200 region of the sheet; kind 4 and any other value use
                // the default region.
                switch (decoraciones[x].tipo)
                {
                    case 0: origen = new Rectangle(0, 1441, 430, 200);
                        break;
                    case 1: origen = new Rectangle(430, 1441, 430, 200);
                        break;
                    case 2: origen = new Rectangle(860, 1441, 430, 200);
                        break;
                    case 3: origen = new Rectangle(0, 1640, 430, 200);
                        break;
                    default: origen = new Rectangle(430, 1640, 430, 200);
                        break;
                }
                // The origin (215, 100) is the centre of the 430x200 region, so posicion is the
                // sprite's centre and rotation and scale pivot about it.
                spriteBatch.Draw(texturaMenu, decoraciones[x].posicion,
                            origen,
                            Color.White, decoraciones[x].rotacion,
                            new Vector2(215, 100), decoraciones[x].escala, SpriteEffects.None, 1);
            }

            spriteBatch.Draw(texturaMenu, new Vector2(308, 30),
                        new Rectangle(1280, 0, 668, 658),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);

            // Centred on X 640 by subtracting half of the measured width.
            spriteBatch.DrawString(fuenteNormal, "Estudio Ejemplo 2012. Version 1.0", new Vector2(640 - fuenteNormal.MeasureString("Estudio Ejemplo 2012. Version 1.0").X / 2, 680), Color.Black);

            // Rows sit 80 pixels apart starting at Y 340, so row 2 is drawn at Y 500.
            for (x = 0; x < numOpciones; x++)
            {
                Color color;
                SpriteFont fuente;
                if (opcionSeleccionada == x)
                {
                    // In the main submenu in trial mode, row 1 (load) is grey whether it is
                    // highlighted or not.
                    if (x == 1 && estado == Estado.Principal && Guide.IsTrialMode)
                        color = Color.Gray;
                    else
                        color = colorSeleccionado;
                    fuente = fuenteGrande;

                    // The highlighted row gets the larger font and two copies of the same 80x45
                    // sprite on either side, with the right one flipped. Their X depends on half
                    // the text width so they hug the text; for example, text 200 pixels wide puts
                    // them at X 450 and 748.
                    spriteBatch.Draw(texturaMenu, new Vector2(550 - (int)(fuente.MeasureString(TextoOpcion(x)).X / 2), 340 + 80 * opcionSeleccionada),
                        new Rectangle(1280, 658, 80, 45),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);

                    spriteBatch.Draw(texturaMenu, new Vector2(648 + (int)(fuente.MeasureString(TextoOpcion(x)).X / 2), 340 + 80 * opcionSeleccionada),
                        new Rectangle(1280, 658, 80, 45),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 1);
                }
                else
                {
                    if (x == 1 && estado == Estado.Principal && Guide.IsTrialMode)
                        color = Color.Gray;
                    else
                        color = colorNormal;
                    fuente = fuenteMediana;
                }
                // Each label is drawn twice: first in white, offset by (-1, -2), then in its own
                // colour on top, giving it a light edge.
                spriteBatch.DrawString(fuente, TextoOpcion(x), new Vector2(639 - fuente.MeasureString(TextoOpcion(x)).X / 2, 338 + 80 * x), Color.White);
                spriteBatch.DrawString(fuente, TextoOpcion(x), new Vector2(640 - fuente.MeasureString(TextoOpcion(x)).X / 2, 340 + 80 * x), color);
            }

            // Button hints are hidden while the load window is open. The select text is
            // right-aligned to end at X 300, with its button icon placed 50 pixels left of where
            // the text starts; the back icon sits at X 970 and its text at X 1030.
            if (ventanaCargarGuardar == null)
            {
                spriteBatch.Draw(texturaBotones, new Vector2(300 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.Seleccionar)).X - 50, 670),
                    Rectangulos.RectanguloBoton(Acciones.BotonAceptar),
                    Color.White);

                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.Seleccionar), new Vector2(300 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.Seleccionar)).X - 2, 672), Color.Black);
                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.Seleccionar), new Vector2(300 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.Seleccionar)).X, 675), Color.White);

                spriteBatch.Draw(texturaBotones, new Vector2(970, 670),
                    Rectangulos.RectanguloBoton(Acciones.BotonVolver),
                    Color.White);

                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.Atras), new Vector2(1030 - 2, 672), Color.Black);
                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.Atras), new Vector2(1030, 675), Color.White);
            }
            if (Guide.IsTrialMode)
            {
                spriteBatch.Draw(texturaMenu, new Vector2(940, 95),
                            new Rectangle(1450, 350, 220, 170),
                            Color.White);
                spriteBatch.Draw(texturaBotones, new Vector2(1050 - Rectangulos.RectanguloBoton(Acciones.BotonCancelar).Width / 2, 100),
                            Rectangulos.RectanguloBoton(Acciones.BotonCancelar),
                            Color.White);
                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.DesbloquearLinea1), new Vector2(1050 - 2 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.DesbloquearLinea1)).X / 2, 152), Color.Black);
                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.DesbloquearLinea1), new Vector2(1050 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.DesbloquearLinea1)).X / 2, 155), Color.White);

                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.DesbloquearLinea2), new Vector2(1050 - 2 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.DesbloquearLinea2)).X / 2, 182), Color.Black);
                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.DesbloquearLinea2), new Vector2(1050 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.DesbloquearLinea2)).X / 2, 185), Color.White);

                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.DesbloquearLinea3), new Vector2(1050 - 2 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.DesbloquearLinea3)).X / 2, 212), Color.Black);
                spriteBatch.DrawString(fuenteMediana, Cadenas.Texto(CTex.DesbloquearLinea3), new Vector2(1050 - fuenteMediana.MeasureString(Cadenas.Texto(CTex.DesbloquearLinea3)).X / 2, 215), Color.White);
            }

            // A second full-screen 1280x720 region of the sheet is laid over the whole menu, below
            // the child windows.
            spriteBatch.Draw(texturaMenu, Vector2.Zero,
                        new Rectangle(0, 720, 1280, 720),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);

            // Child windows draw last, inside the same Begin/End pair, so they appear above
            // everything else.
            if (ventanaControles != null)
                ventanaControles.Dibujar(spriteBatch);
            if (ventanaCargarGuardar != null)
                ventanaCargarGuardar.Dibujar(spriteBatch);
            if (creditos != null)
                creditos.Dibujar(spriteBatch);

            spriteBatch.End();
        }

        /// <summary>
        /// Releases everything loaded through this menu's content manager, including the fonts and
        /// textures Draw uses, so Draw cannot run correctly afterwards.
        /// </summary>
        protected override void UnloadContent()
        {
            contenido.Unload();
            base.UnloadContent();
        }

        /// <summary>
        /// Stops the music at once, clears the cue and unloads the content. After this call musica
        /// is null and the assets are released, so the component should not be updated or drawn
        /// again.
        /// </summary>
        public void Descargar()
        {
            musica.Stop(AudioStopOptions.Immediate);
            musica = null;
            UnloadContent();
        }

        /// <summary>
        /// Returns the label for row opcion in the current submenu, read through Cadenas so it
        /// follows the chosen language. States without a four-row list, and rows outside 0 to 3,
        /// give an empty string.
        /// </summary>
        public string TextoOpcion(int opcion)
        {
            if (estado == Estado.Principal)
            {
                switch (opcion)
                {
                    case 0:
                        return Cadenas.Texto(CTex.NuevaPartida);
                    case 1:
                        return Cadenas.Texto(CTex.CargarPartida);
                    case 2:
                        return Cadenas.Texto(CTex.AyudaYopciones);
                    case 3:
                        return Cadenas.Texto(CTex.Salir);
                }
            }
            else if(estado == Estado.Configuracion)
            {
                switch (opcion)
                {
                    case 0:
                        if (Cadenas.idiomaActual == Cadenas.Idiomas.Español)
                            return Cadenas.Texto(CTex.Idioma) + ": " + Cadenas.Texto(CTex.Español);
                        else
                            return Cadenas.Texto(CTex.Idioma) + ": " + Cadenas.Texto(CTex.Ingles);
                    case 1:
                        // While this row is being edited, the value is wrapped in "< >". Outside
                        // editing, a one-digit value gets a second space after the colon, so 7
                        // shows as "label:  7" and 10 as "label: 10".
                        if (modoNumero && opcionSeleccionada == 1)
                        {
                            if (ControlAudio.volumenMusica == 10)
                                return Cadenas.Texto(CTex.Musica) + ": < " + ControlAudio.volumenMusica + " >";
                            else
                                return Cadenas.Texto(CTex.Musica) + ": < " + ControlAudio.volumenMusica + " >";

                        }
                        else
                        {
                            if (ControlAudio.volumenMusica == 10)
                                return Cadenas.Texto(CTex.Musica) + ": " + ControlAudio.volumenMusica ;
                            else
                                return Cadenas.Texto(CTex.Musica) + ":  " + ControlAudio.volumenMusica ;
                        }
                    case 2:
                        // The effects volume row follows the same formatting as the music row.
                        if (modoNumero && opcionSeleccionada == 2)
                        {
                            if (ControlAudio.volumenEfectos == 10)
                                return Cadenas.Texto(CTex.EfectosSonido) + ": < " + ControlAudio.volumenEfectos + " >";
                            else
                                return Cadenas.Texto(CTex.EfectosSonido) + ": < " + ControlAudio.volumenEfectos + " >";
                        }
                        else
                        {
                            if (ControlAudio.volumenEfectos == 10)
                                return Cadenas.Texto(CTex.EfectosSonido) + ": " + ControlAudio.volumenEfectos ;
                            else
                                return Cadenas.Texto(CTex.EfectosSonido) + ":  " + ControlAudio.volumenEfectos ;
                        }
                    case 3:
                        return Cadenas.Texto(CTex.Volver);
                }
            }
            else if (estado == Estado.NuevaPartida)
            {

                switch (opcion)
                {
                    case 0:
                        return Cadenas.Texto(CTex.NuevaCampaña);
                    case 1:
                        // The level row shows the "< >" arrows only while its number is being
                        // edited.
                        if (modoNumero && opcionSeleccionada == 1)
                        {
                            return Cadenas.Texto(CTex.Nivel) + " < " + nivelSeleccionado + " >";
                        }
                        else
                        {
                            return Cadenas.Texto(CTex.Nivel) + " " + nivelSeleccionado;
                        }
                    case 2:
                        // The difficulty label comes from juego.modoFacil, which row 2 of this
                        // submenu toggles.
                        string dificultad = Cadenas.Texto(CTex.Normal);
                        if (juego.modoFacil)
                            dificultad = Cadenas.Texto(CTex.Facil);
                        return Cadenas.Texto(CTex.Dificultad) + ": " + dificultad;

                    case 3:
                        return Cadenas.Texto(CTex.Volver);
                }
            }
            else if (estado == Estado.Opciones)
            {
                switch (opcion)
                {
                    case 0:
                        return Cadenas.Texto(CTex.Configuracion);
                    case 1:
                        return Cadenas.Texto(CTex.Controles);
                    case 2:
                        return Cadenas.Texto(CTex.Creditos);
                    case 3:
                        return Cadenas.Texto(CTex.Volver);
                }
            }

            // Reached when the state has no four-row list or opcion is outside 0 to 3; Draw then
            // draws an empty label for that row.
            return "";
        }
    }
}
