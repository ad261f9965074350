/*
 * Runs the in-game pause menu: three submenus of four rows each, driven once per frame by
 * Actualizar and drawn by Dibujar with labels from EscribirOpcion. Actualizar passes input to one
 * layer per call, checking in a fixed order: a pending message box, then the storage selector,
 * then a dialog over the save/load window, then other dialogs, the controls screen, the save/load
 * window, the credits and volume editing, and finally ordinary navigation. When no storage device
 * is connected, saving or loading first shows a message, then a device selector, and only then
 * opens the save/load window. The returned int tells the caller to stay (0), back out (1), quit
 * after confirmation (-1) or load or restart a level (-2).
 */
namespace AntGeneral
{
    #region Using Statements
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Microsoft.Xna.Framework.Storage;
    #endregion



    /// <summary>
    /// The nullable window fields form a stack of modal layers. The first non-null one found by
    /// Actualizar takes the input, and Dibujar draws them over the menu.
    /// </summary>
    class MenuPartida
    {
        /// <summary>
        /// Index of the highlighted row in the current submenu. The wrap at the end of Actualizar
        /// keeps it within 0..numeroOpciones-1.
        /// </summary>
        private int opcion;
        /// <summary>
        /// 0 is the main list (save, load, help and options, quit). 1 is the settings list
        /// (language, music, effects, difficulty). 2 is the help list (settings, controls, credits,
        /// restart level).
        /// </summary>
        private int submenu;

        private Texture2D texVentana;
        private Texture2D texBotones;
        private SpriteFont fuente;

        /// <summary>
        /// Row count for the current submenu. Every submenu sets it to 4, and both the wrap in
        /// Actualizar and the row loop in Dibujar read it.
        /// </summary>
        public int numeroOpciones;
        /// <summary>
        /// Controls help screen while it is open. Closing it lands on row 0 of submenu 2.
        /// </summary>
        private Ayuda controles;

        /// <summary>
        /// Save/load window. Its tipoCoG is 1 when opened from the save row and 0 when opened from
        /// the load row.
        /// </summary>
        private VentanaCargarGuardar cargarGuardar;
        /// <summary>
        /// Confirmation or notice dialog. While it is set, it takes the input ahead of whatever
        /// lies beneath it.
        /// </summary>
        private VentanaAdvertencia ventanaAdvertencia;
        private ContentManager contenedor;
        private Creditos creditos;

        private Partida partidaActual;

        /// <summary>
        /// Set when the language or a volume changes, so that leaving the settings submenu with B
        /// writes the configuration only once.
        /// </summary>
        private bool cambios;
        /// <summary>
        /// Pending message box about the missing storage device, finished with
        /// Guide.EndShowMessageBox.
        /// </summary>
        private IAsyncResult resul = null;
        /// <summary>
        /// Pending storage device selector, finished with StorageDevice.EndShowSelector.
        /// </summary>
        private IAsyncResult resul2 = null;
        /// <summary>
        /// Set when the player chose the first button of that message box, so the selector is
        /// opened next.
        /// </summary>
        private bool resul_ter = false;
        /// <summary>
        /// True while left and right edit the highlighted volume row instead of the menu moving.
        /// </summary>
        private bool modoNumero = false;
        /// <summary>
        /// Chooses which window the storage-device flow opens at its end: true gives the load
        /// window (type 0), false gives the save window (type 1).
        /// </summary>
        private bool realiz_cargar;

        /// <summary>
        /// Loads the panel and button textures and the font, and keeps the ContentManager to build
        /// sub-windows later. Starts on row 0 of the main submenu.
        /// </summary>
        public MenuPartida(ContentManager conten, Partida partida)
        {
            opcion = 0;
            submenu = 0;
            numeroOpciones = 4;
            contenedor = conten;
            texVentana = contenedor.Load<Texture2D>("Graficos/Paneles");
            texBotones = contenedor.Load<Texture2D>("Graficos/Botones");
            fuente = contenedor.Load<SpriteFont>("Fuentes/Normal18");
            partidaActual = partida;

            cambios = false;
        }

        /// <summary>
        /// The else-if chain means only the topmost active layer reacts in a given frame. Returns 1
        /// when B is pressed on the main submenu, -1 after the quit dialog is confirmed, -2 after a
        /// load or restart is confirmed, and 0 otherwise.
        /// </summary>
        public int Actualizar()
        {
            if (resul != null)
            {
                if (resul.IsCompleted)
                {
                    bool resu;
                    // The result is null when the box is dismissed without choosing a button. Only
                    // button index 0 counts as agreement.
                    int? resulta = Guide.EndShowMessageBox(resul);

                    if (resulta != null)
                        resu = (resulta == 0);
                    else
                        resu = false;

                    if (resu)
                    {
                        resul_ter = true;
                    }
                    // Cleared whether or not the player agreed, so a refused message simply
                    // returns to the menu.
                    resul = null;
                }
            }
            else if (resul_ter)
            {
                // Waits frame by frame until the Guide is no longer shown before opening the
                // device selector.
                if (!Guide.IsVisible)
                {

                    resul2 = VentanaCargarGuardar.ElegirAlmacenamientoInicio(partidaActual.juego);

                    resul_ter = false;
                }
            }
            else if (resul2 != null)
            {
                if (resul2.IsCompleted)
                {
                    // A null or disconnected device opens no window and leaves the menu as it was.
                    partidaActual.juego.storageDevice = StorageDevice.EndShowSelector(resul2);
                    resul2 = null;

                    if (partidaActual.juego.storageDevice != null && partidaActual.juego.storageDevice.IsConnected)
                    {

                        // realiz_cargar was set when the message box started: the load row gives
                        // type 0, the save row gives type 1.
                        if (realiz_cargar)
                            cargarGuardar = new VentanaCargarGuardar(contenedor, 0, partidaActual.juego.storageDevice);
                        else
                            cargarGuardar = new VentanaCargarGuardar(contenedor, 1, partidaActual.juego.storageDevice);
                    }
                }
            }
            else if (ventanaAdvertencia != null && cargarGuardar != null)
            {
                // If the device is removed while a dialog sits over the save/load window, both
                // close and the menu returns to row 0 of the main submenu.
                if (partidaActual.juego.storageDevice == null || !partidaActual.juego.storageDevice.IsConnected)
                {
                    ventanaAdvertencia = null;
                    submenu = 0;
                    opcion = 0;
                    cargarGuardar = null;
                }
                else if (cargarGuardar.tipoCoG == 1)
                {
                    // After a save, the notice has a single button. Pressing it refreshes the slot
                    // list and keeps the save window open.
                    if (ventanaAdvertencia.Actualizar() == 1)
                    {
                        cargarGuardar.ActualizarLista();
                        ventanaAdvertencia = null;
                    }
                }
                else
                {
                    // Load confirmation: 1 stores the chosen save name in juego.nivel and returns
                    // -2. 2 only closes the dialog, leaving the load window open.
                    switch (ventanaAdvertencia.Actualizar())
                    {
                        case 1:
                            partidaActual.juego.nivel = cargarGuardar.NombreSave();
                            cargarGuardar = null;
                            ventanaAdvertencia = null;
                            return -2;
                        case 2:
                            ventanaAdvertencia = null;
                            break;
                    }

                }
            }
            else if (ventanaAdvertencia != null && submenu == 2)
            {
                // Restart confirmation from the help submenu. This is reached only without a
                // save/load window, because the branch above catches that case.
                switch (ventanaAdvertencia.Actualizar())
                {
                    case 1:
                        ventanaAdvertencia = null;
                        return -2;
                    case 2:
                        ventanaAdvertencia = null;
                        return 0;
                }
            }
            else if (ventanaAdvertencia != null)
            {
                // The remaining dialog is the quit warning from the main submenu: 1 returns -1,
                // and 2 stays in the menu.
                switch (ventanaAdvertencia.Actualizar())
                {
                    case 1:
                        ventanaAdvertencia = null;
                        return -1;
                    case 2:
                        ventanaAdvertencia = null;
                        return 0;
                }
            }
            else if (controles != null)
            {
                // Closing the controls screen lands on row 0 of the help submenu.
                if (controles.Actualizar() == 1)
                {
                    submenu = 2;
                    opcion = 0;
                    controles = null;
                }
            }
            else if (cargarGuardar != null)
            {
                // -1 closes the window back to the main submenu. 1 writes the game at once and
                // shows a one-button notice of success or failure. 2 asks for confirmation with
                // the load warning first.
                switch (cargarGuardar.Actualizar())
                {
                    case -1:
                        submenu = 0;
                        opcion = 0;
                        cargarGuardar = null;
                        break;
                    case 1:
                        // Saves the current level, turn and board. The returned bool chooses the
                        // notice text.
                        if (cargarGuardar.GuardarPartida(partidaActual.juego.nivel, partidaActual.turno, partidaActual.tablero))
                        {
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.AdvertenciaPartidaGuardada), Cadenas.Texto(CTex.Continuar), "");
                        }
                        else
                        {
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.AdvertenciaNoPoderGuardar), Cadenas.Texto(CTex.Continuar), "");
                        }
                        break;
                    case 2:
                        ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.AdvertenciaAlCargarPartida), Cadenas.Texto(CTex.Continuar), Cadenas.Texto(CTex.Cancelar));
                        break;
                }
            }
            else if (creditos != null)
            {
                // Closing the credits resets only the row, so the submenu stays at 2.
                if (creditos.Actualizar() == 1)
                {
                    opcion = 0;
                    creditos = null;
                }
            }
            else if (modoNumero)
            {
                // Arrow keys and the thumbstick count single presses, while the D-pad repeats
                // while held. Only the two volume rows react.
                if (ControlEntrada.Pulsado(Keys.Right) || ControlEntrada.Pulsado(Keys.Left) || ControlEntrada.Pulsado(Buttons.LeftThumbstickLeft) || ControlEntrada.Pulsado(Buttons.LeftThumbstickRight) || ControlEntrada.PulsadoRepetido(Buttons.DPadRight) || ControlEntrada.PulsadoRepetido(Buttons.DPadLeft))
                {
                    if (submenu == 1 && opcion == 1)
                    {
                        if (ControlEntrada.Pulsado(Keys.Right) || ControlEntrada.Pulsado(Buttons.LeftThumbstickRight) || ControlEntrada.PulsadoRepetido(Buttons.DPadRight))
                            ControlAudio.SubirVolumenMusica();
                        else if (ControlEntrada.Pulsado(Keys.Left) || ControlEntrada.Pulsado(Buttons.LeftThumbstickLeft) || ControlEntrada.PulsadoRepetido(Buttons.DPadLeft))
                            ControlAudio.BajarVolumenMusica();
                        // Saving is deferred: cambios makes the B path out of the settings submenu
                        // call GuardarConfiguracion.
                        cambios = true;
                    }
                    else if (submenu == 1 && opcion == 2)
                    {
                        if (ControlEntrada.Pulsado(Keys.Right) || ControlEntrada.Pulsado(Buttons.LeftThumbstickRight) || ControlEntrada.PulsadoRepetido(Buttons.DPadRight))
                            ControlAudio.SubirVolumenEfectos();
                        else if (ControlEntrada.Pulsado(Keys.Left) || ControlEntrada.Pulsado(Buttons.LeftThumbstickLeft) || ControlEntrada.PulsadoRepetido(Buttons.DPadLeft))
                            ControlAudio.BajarVolumenEfectos();
                        cambios = true;
                    }
                }
                // Any confirm or back button ends editing. That press does nothing else this
                // frame, because navigation lives in the final else.
                if (ControlEntrada.Pulsado(Buttons.A) || ControlEntrada.Pulsado(Buttons.B) || ControlEntrada.Pulsado(Buttons.Start) ||
                    ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Keys.B))
                {
                    modoNumero = false;
                }
            }
            else
            {
                // In trial mode, Y opens the Marketplace for the active controller if its gamer is
                // signed in to Live. Any exception from these Guide or Gamer calls is caught and
                // ignored, so the menu keeps running.
                try
                {
                    if (ControlEntrada.Pulsado(Buttons.Y) && Guide.IsVisible == false && Guide.IsTrialMode && Gamer.SignedInGamers[ControlEntrada.mandoActivo] != null && Gamer.SignedInGamers[ControlEntrada.mandoActivo].IsSignedInToLive == true)
                    {
                        Guide.ShowMarketplace(ControlEntrada.mandoActivo);
                    }
                }
                catch
                { }

                // Up and down only change opcion here. Going past either end is corrected by the
                // wrap after the chain.
                if (ControlEntrada.PulsadoRepetido(Keys.Up) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickUp) || ControlEntrada.PulsadoRepetido(Buttons.DPadUp))
                {
                    opcion--;
                    ControlAudio.bancoSonido.PlayCue("MenuMover");
                }
                if (ControlEntrada.PulsadoRepetido(Keys.Down) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickDown) || ControlEntrada.PulsadoRepetido(Buttons.DPadDown))
                {
                    opcion++;
                    ControlAudio.bancoSonido.PlayCue("MenuMover");
                }


                if (ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Buttons.A) || ControlEntrada.Pulsado(Buttons.Start))
                {
                    ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                    if (submenu == 0)
                    {
                        // Save row, ignored in trial mode. Without a connected device it starts
                        // the message box and records a save. With a device it opens the save
                        // window (type 1) at once.
                        if (opcion == 0 && !Guide.IsTrialMode)
                        {
                            if (partidaActual.juego.storageDevice == null || !partidaActual.juego.storageDevice.IsConnected)
                            {
                                resul = VentanaCargarGuardar.DispositivoNoDisponibleMensaje(partidaActual.juego);
                                realiz_cargar = false;
                            }

                            if (partidaActual.juego.storageDevice != null && partidaActual.juego.storageDevice.IsConnected)
                            {
                                cargarGuardar = new VentanaCargarGuardar(contenedor, 1, partidaActual.juego.storageDevice);
                            }
                        }
                        // Load row, following the same flow with type 0. This is a separate if, so
                        // the else-if rows below still work in trial mode.
                        if (opcion == 1 && !Guide.IsTrialMode)
                        {
                            if (partidaActual.juego.storageDevice == null || !partidaActual.juego.storageDevice.IsConnected)
                            {
                                resul = VentanaCargarGuardar.DispositivoNoDisponibleMensaje(partidaActual.juego);
                                realiz_cargar = true;
                            }

                            if (partidaActual.juego.storageDevice != null && partidaActual.juego.storageDevice.IsConnected)
                            {
                                cargarGuardar = new VentanaCargarGuardar(contenedor, 0, partidaActual.juego.storageDevice);
                            }
                        }
                        else if (opcion == 2)
                        {
                            // Help and options opens submenu 2.
                            opcion = 0;
                            submenu = 2;
                            numeroOpciones = 4;
                        }
                        else if (opcion == 3)
                        {
                            // Quit asks first. Its answer is handled by the plain
                            // ventanaAdvertencia branch, which returns -1 or 0.
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.AdvertenciaSalirPartida), Cadenas.Texto(CTex.Salir), Cadenas.Texto(CTex.Volver));
                        }
                    }
                    else if (submenu == 1)
                    {
                        if (opcion == 0)
                        {
                            // Toggles between the two languages: any language other than Spanish
                            // switches to Spanish.
                            if (Cadenas.idiomaActual == Cadenas.Idiomas.Español)
                                Cadenas.CambiarIdioma(Cadenas.Idiomas.Ingles);
                            else
                                Cadenas.CambiarIdioma(Cadenas.Idiomas.Español);
                            cambios = true;
                        }
                        else if (opcion == 1 || opcion == 2)
                        {
                            // Volume rows switch to edit mode instead of acting directly.
                            modoNumero = true;
                        }
                        else if (opcion == 3)
                        {
                            // Difficulty flips the board's easy mode at once. It does not set
                            // cambios, so it does not trigger a configuration write.
                            partidaActual.tablero.modoFacil = !partidaActual.tablero.modoFacil;
                        }
                    }
                    else if (submenu == 2)
                    {
                        if (opcion == 0)
                        {
                            // Row 0 of the help submenu opens the settings submenu.
                            opcion = 0;
                            submenu = 1;
                            numeroOpciones = 4;
                        }
                        else if (opcion == 1)
                        {
                            controles = new Ayuda(contenedor);
                        }
                        else if (opcion == 2)
                        {
                            creditos = new Creditos(contenedor);
                        }
                        else if (opcion == 3)
                        {
                            // Restart reuses the load warning text. Its answer is handled by the
                            // submenu == 2 dialog branch, which returns -2 or 0.
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.AdvertenciaAlCargarPartida), Cadenas.Texto(CTex.Continuar), Cadenas.Texto(CTex.Volver));
                        }
                    }
                }
                else if (ControlEntrada.Pulsado(Keys.B) || ControlEntrada.Pulsado(Buttons.B))
                {
                    ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                    // B climbs one level: from settings to help, from help to main, and from main
                    // it returns 1 to the caller.
                    if (submenu == 0)
                    {
                        return 1;
                    }
                    else if (submenu == 2)
                    {
                        opcion = 0;
                        submenu = 0;
                        numeroOpciones = 4;
                    }
                    else if (submenu == 1)
                    {
                        opcion = 0;
                        submenu = 2;
                        numeroOpciones = 4;
                        // The configuration is written only here, once per visit to settings that
                        // changed something.
                        if (cambios)
                        {
                            cambios = false;
                            partidaActual.juego.GuardarConfiguracion();
                        }
                    }
                }
            }

            // Wraps the row after every path that did not return. With four rows, up on row 0
            // gives -1, which becomes 3, and down on row 3 gives 4, which becomes 0.
            if (opcion < 0)
                opcion = numeroOpciones - 1;
            else if (opcion >= numeroOpciones)
                opcion = 0;
            return 0;
        }

        /// <summary>
        /// Returns the label for row numero of the current submenu in the current language, with
        /// current values on the settings rows. An unknown submenu or row gives an empty string.
        /// </summary>
        public string EscribirOpcion(int numero)
        {
            if (submenu == 0)
            {
                switch (numero)
                {
                    case 0:
                        return Cadenas.Texto(CTex.GuardarPartida);
                    case 1:
                        return Cadenas.Texto(CTex.CargarPartida);
                    case 2:
                        return Cadenas.Texto(CTex.AyudaYopciones);
                    case 3:
                        return Cadenas.Texto(CTex.SalirPartida);

                }
            }
            else if (submenu == 1)
            {
                switch (numero)
                {

                    case 0:
                        if (Cadenas.idiomaActual == Cadenas.Idiomas.Español)
                            return Cadenas.Texto(CTex.Idioma) + ": " + Cadenas.Texto(CTex.Español);
                        else
                            return Cadenas.Texto(CTex.Idioma) + ": " + Cadenas.Texto(CTex.Ingles);
                    case 1:
                        // While this row is edited, its value is framed as "< n >". Otherwise a
                        // value of 10 gets one space after the colon and any other value gets two,
                        // as in "Musica: 10" versus "Musica:  7".
                        if (modoNumero && opcion == 1)
                        {
                            if (ControlAudio.volumenMusica == 10)
                                return Cadenas.Texto(CTex.Musica) + ": < " + ControlAudio.volumenMusica + " >";
                            else
                                return Cadenas.Texto(CTex.Musica) + ": < " + ControlAudio.volumenMusica + " >";
                        }
                        else
                        {
                            if (ControlAudio.volumenMusica == 10)
                                return Cadenas.Texto(CTex.Musica) + ": " + ControlAudio.volumenMusica;
                            else
                                return Cadenas.Texto(CTex.Musica) + ":  " + ControlAudio.volumenMusica;
                        }
                    case 2:
                        if (modoNumero && opcion == 2)
                        {
                            if (ControlAudio.volumenEfectos == 10)
                                return Cadenas.Texto(CTex.EfectosSonido) + ": < " + ControlAudio.volumenEfectos + " >";
                            else
                                return Cadenas.Texto(CTex.EfectosSonido) + ": < " + ControlAudio.volumenEfectos + " >";
                        }
                        else
                        {
                            if (ControlAudio.volumenEfectos == 10)
                                return Cadenas.Texto(CTex.EfectosSonido) + ": " + ControlAudio.volumenEfectos;
                            else
                                return Cadenas.Texto(CTex.EfectosSonido) + ":  " + ControlAudio.volumenEfectos;
                        }
                    case 3:
                        // Shows Facil when the board is in easy mode, otherwise Normal.
                        string textoDificultad = Cadenas.Texto(CTex.Normal);
                        if(partidaActual.tablero.modoFacil)
                            textoDificultad = Cadenas.Texto(CTex.Facil);
                        return Cadenas.Texto(CTex.Dificultad)+": "+textoDificultad;

                }
            }
            else if (submenu == 2)
            {
                switch (numero)
                {

                    case 0:
                        return Cadenas.Texto(CTex.Configuracion);
                    case 1:
                        return Cadenas.Texto(CTex.Controles);
                    case 2:
                        return Cadenas.Texto(CTex.Creditos);
                    case 3:
                        return Cadenas.Texto(CTex.ReiniciarNivel);
                }
            }
            return "";
        }

        /// <summary>
        /// Draws the panel, the rows, the back button and, in trial mode, the unlock hint. It then
        /// draws at most one of controls, save/load or credits, in that priority, with any dialog
        /// last.
        /// </summary>
        public void Dibujar(SpriteBatch coleccionSprites)
        {

            // Centres the large panel on x = 640 by subtracting half its source width.
            coleccionSprites.Draw(texVentana, new Vector2(640 - Rectangulos.RectanguloBoton(Acciones.PanelGrandeOp).Width / 2, 80), Rectangulos.RectanguloBoton(Acciones.PanelGrandeOp), Color.White);
            Color color;
            for (int i = 0; i < numeroOpciones; i++)
            {
                // The highlighted row is red and the others white. In trial mode, the save and
                // load rows of the main submenu are grey, and darker when highlighted.
                if (opcion == i)
                {
                    color = Color.Red;
                    if (i<2 && submenu==0 && Guide.IsTrialMode)
                        color = new Color(60, 60, 60, 255);
                }
                else
                {
                    color = Color.White;
                    if (i < 2 && submenu == 0 && Guide.IsTrialMode)
                        color = Color.Gray;
                }

                // Each label is drawn first in black, 2 pixels left and down, as a shadow, then in
                // its colour. Rows start at y = 135 and are 75 pixels apart, so row 2 sits at y =
                // 285, each centred by its measured width.
                coleccionSprites.DrawString(fuente, (EscribirOpcion(i)), new Vector2(638 - fuente.MeasureString(EscribirOpcion(i)).X / 2, 137 + (75 * i)), Color.Black);
                coleccionSprites.DrawString(fuente, (EscribirOpcion(i)), new Vector2(640 - fuente.MeasureString(EscribirOpcion(i)).X / 2, 135 + (75 * i)), color);

            }

            //Boton Volver
            coleccionSprites.Draw(texBotones, new Vector2(580, 460), Rectangulos.RectanguloBoton(Acciones.BotonVolver), Color.White);
            // Same shadow offset for the back label: black at (628, 472) under red at (630, 470).
            coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Volver), new Vector2(628, 472), Color.Black);
            coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Volver), new Vector2(630, 470), Color.Red);

            //Comprador Trial
            if (Guide.IsTrialMode)
            {
                coleccionSprites.Draw(texVentana, new Vector2(790, 130), Rectangulos.RectanguloBoton(Acciones.Panelito), Color.White, 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1.0f);
                coleccionSprites.Draw(texBotones, new Vector2(810, 165), Rectangulos.RectanguloBoton(Acciones.BotonCancelar), Color.White);
                coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.DesbloquearLinea1), new Vector2(870, 142), Color.Black);
                coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.DesbloquearLinea1), new Vector2(870, 140), Color.White);
                coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.DesbloquearLinea2), new Vector2(870, 172), Color.Black);
                coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.DesbloquearLinea2), new Vector2(870, 170), Color.White);
                coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.DesbloquearLinea3), new Vector2(870, 202), Color.Black);
                coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.DesbloquearLinea3), new Vector2(870, 200), Color.White);
            }

            //Otros dibujables
            if (controles != null)
                controles.Dibujar(coleccionSprites);
            else if (cargarGuardar != null)
                cargarGuardar.Dibujar(coleccionSprites);
            else if (creditos != null)
                creditos.Dibujar(coleccionSprites);

            // Drawn after every other window so the dialog appears above them.
            if (ventanaAdvertencia != null)
                ventanaAdvertencia.Dibujar(coleccionSprites);
        }
    }
}
