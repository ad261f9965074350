using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using TiposDeDatosPersonalizadosXbox360;


namespace AntGeneral
{
    /// <summary>
    /// Clase que toma el control cuando el juego está en la fase de juego de un nivel
    /// </summary>
    class Partida : DrawableGameComponent
    {
        //Máquina de estados usada para saber el modo en el que se encuentra el juego en cada turno
        private EstadoAccion estado = EstadoAccion.Objetivos;

        private const int velocidadVentanasAdvertencia = 5; //Velocidad de las ventanas de advertencia de cambio de turno
        public Game1 juego; //Referencia al juego
        private SpriteBatch spriteBatch; //Objeto usado para dibujar en pantalla
        public ContentManager contenedor; //Objeto usado para cargar, almacenar y eliminar elementos de memoria

        private SpriteFont fuentePequena; //Fuente usada para dibujar texto de tamaño reducido
        private SpriteFont fuenteNormal; //Fuente usada para dibujar texto de tamaño normal

        public Tablero tablero; //Objeto que almacena y gestiona todo lo relativo a los datos del mapa
        private string[] descripcionObjetivos; //Cadenas de texto que describen los objetivos de la partida
        public int turno; //Indica por que turno está la partida

        /// <summary>
        /// 0 is the player and 1 the AI; CambioTurno switches between them.
        /// </summary>
        private int jugadorActivo; //Indica si el jugador es el 0 o el 1
        public Atacar ataque; //Gestiona acciones durante el ataque
        public AtacarADistancia ataqueADistancia; //Gestiona acciones durante el ataque a distancia
        public Movimiento movimiento; //Gestiona accciones durante el movimiento
        public RecogerRecurso recogerRecurso; //Gestiona acciones durante el recogido de recursos
        public Curar curar; //Gestiona acciones durante el curado de unidades
        public ConquistarNido conquistarNido; //Gestiona acciones durante la conquista de nidos

        private IAHormigas inteligenciaArtificial; //Objeto que gestiona el turno de la IA
        private MenuPartida menuPartida; //Objeto que dibuja y gestiona el menú de pausa
        private VentanaInformacion ventanaInformacion; //Objeto que dibuja y gestiona la ventana de información con los objetivos del mapa
        private MenuNido menuNido; //Objeto que dibuja y gestiona el menú de los nidos
        private UnidadTipo tipoUnidadSeleccionada; //Almacena el tipo de hormiga elegido en el menú del nido

        private VentanaAdvertencia ventanaAdvertencia; //Objeto que dibuja y gestiona la ventana de advertencia de cambio de turno
        private PantallaFinal pantallaFinal; //Objeto que dibuja y gestiona la ventana de finalización del juego
        private IconosDeAtaque hud; //Objeto usado para controlar el HUD
        private Mapa mapa; //Objeto que dibuja y gestiona el mapa activo
        private VentanaDetalles ventanaDetalles; //Objeto que dibuja y gestiona una ventana de detalles durante el turno de un jugador

        private DatosNivel datosNivel; //Objeto que almacena los datos del mapa cargado
        private Cue cancion; //Objeto usado para controlar las canciones
        private Texture2D texturaBotones; //Textura que contiene los botones
        private Texture2D texturaPaneles; //Textura que contiene los paneles

        private bool sinMovimientos; //Booleano que indica si el jugador no puede mover más unidades
        private int fotogramaVentanaTurno; //Variable que contiene la velocidad a la que se dibuja la ventana de turno
        private bool pausado = false; //Booleano que indica si el juego está pausado

        private Cronometro cronometroMusica; //Cronómetro que mide el tiempo que pasa entre cada cambio de música
        private int turnoInicial; //Guarda el turno al que se entro en la partida

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="game">El juego al que pertenece la clase</param>
        public Partida(Game game) : base(game) 
        {
            // The cast requires the game to be a Game1; any other Game throws
            // InvalidCastException. The private ContentManager created next means Unload frees
            // only what this phase loaded.
            juego = (Game1)game;
            //Crea su objeto propio del gestor de contenidos
            contenedor = new ContentManager(juego.Services, "Content");
        }

        /// <summary>
        /// Método que inicializa los diferentes componentes del juego en esta fase
        /// </summary>
        public override void Initialize()
        {
            bool cargaFallida = false;
            SaveGame partidaGuardada;
            //Si existe una partida cargada, la carga
            if (juego.nivel.Contains("Save"))
            {
                partidaGuardada = VentanaCargarGuardar.CargarPartida(juego.nivel + ".sav", juego.storageDevice);
                // The result is compared with default(SaveGame), and an all-default value is
                // treated as a failed load.
                if (!(partidaGuardada.Equals(default(SaveGame))))
                {
                    datosNivel = contenedor.Load<DatosNivel>("Niveles/" + partidaGuardada.mapa);
                }
                else
                {
                    // Level01 is still loaded on a failed load so that every field below is set.
                    // The PartidaFin at the end of Initialize then ends the match straight away.
                    cargaFallida = true;
                    datosNivel = contenedor.Load<DatosNivel>("Niveles/Level01");
                }
            }
            //Si no, carga los datos de mapa correspondientes
            else
            {
                partidaGuardada = new SaveGame();
                datosNivel = contenedor.Load<DatosNivel>("Niveles/" + juego.nivel);
            }
            tablero = new Tablero(datosNivel.numeroColumnas, datosNivel.numeroFilas, datosNivel.plano, 2);

            int i;
            Unidad unidad;
            int indice;

            //Si no está cargada la partida o ha fallado al cargar una, usamos los datos del mapa y posicionamos sus estructuras y unidades
            if (!(juego.nivel.Contains("Save")) || cargaFallida)
            {
                for (i = 0; i < datosNivel.ejercito1.Length; i++)
                {
                    // Level data stores direction and type as integers, which are cast to the
                    // enums here. Saved data already holds them typed.
                    tablero.AnadirUnidad(new Unidad(0, datosNivel.ejercito1[i].posicion, (MovimientosHexagono)datosNivel.ejercito1[i].direccion, datosNivel.ejercito1[i].nombre, (UnidadTipo)datosNivel.ejercito1[i].tipo, datosNivel.ejercito1[i].unidades));
                }
                for (i = 0; i < datosNivel.ejercito2.Length; i++)
                {
                    tablero.AnadirUnidad(new Unidad(1, datosNivel.ejercito2[i].posicion, (MovimientosHexagono)datosNivel.ejercito2[i].direccion, datosNivel.ejercito2[i].nombre, (UnidadTipo)datosNivel.ejercito2[i].tipo, datosNivel.ejercito2[i].unidades));
                }
                for (i = 0; i < datosNivel.estructuras.Length; i++)
                {
                    tablero.AnadirEstructura(new Estructura(datosNivel.estructuras[i].posicion, datosNivel.estructuras[i].ejercito, (EstructurasTipos)datosNivel.estructuras[i].tipo, datosNivel.estructuras[i].cantidad));
                }
                tablero.recursos = datosNivel.recursos;
                // A fresh match starts on turn 1 with a new play clock.
                turno = 1;
                tablero.cronometro = new Cronometro();
                tablero.modoFacil = juego.modoFacil;

            }//Si se ha cargo una partida sin inconvenientes, carga todas sus variables a traves de su SaveGame
            else
            {
                for (i = 0; i < partidaGuardada.ejercito1.Length; i++)
                {
                    unidad = new Unidad(0, partidaGuardada.ejercito1[i].posicion, partidaGuardada.ejercito1[i].direccion, partidaGuardada.ejercito1[i].nombre, partidaGuardada.ejercito1[i].tipo);
                    unidad.vida = partidaGuardada.ejercito1[i].vida;
                    // The saved resistenciaTotal fills puntosAccionResistenciaActual, and
                    // resistenciaTurno fills puntosAccionVelocidadActual. These pairs must match
                    // the fields written when the game is saved.
                    unidad.puntosAccionResistenciaActual = partidaGuardada.ejercito1[i].resistenciaTotal;
                    unidad.puntosAccionVelocidadActual = partidaGuardada.ejercito1[i].resistenciaTurno;
                    unidad.numeroAtaquesActual = partidaGuardada.ejercito1[i].numeroAtaques;
                    unidad.numeroMovimientosActual = partidaGuardada.ejercito1[i].numeroMovimeintos;

                    tablero.AnadirUnidad(unidad);
                }
                for (i = 0; i < partidaGuardada.ejercito2.Length; i++)
                {
                    unidad = new Unidad(1, partidaGuardada.ejercito2[i].posicion, partidaGuardada.ejercito2[i].direccion, partidaGuardada.ejercito2[i].nombre, partidaGuardada.ejercito2[i].tipo);
                    unidad.vida = partidaGuardada.ejercito2[i].vida;
                    unidad.puntosAccionResistenciaActual = partidaGuardada.ejercito2[i].resistenciaTotal;
                    unidad.puntosAccionVelocidadActual = partidaGuardada.ejercito2[i].resistenciaTurno;
                    unidad.numeroAtaquesActual = partidaGuardada.ejercito2[i].numeroAtaques;
                    unidad.numeroMovimientosActual = partidaGuardada.ejercito2[i].numeroMovimeintos;

                    tablero.AnadirUnidad(unidad);
                }
                for (i = 0; i < partidaGuardada.estructuras.Length; i++)
                {
                    tablero.AnadirEstructura(new Estructura(partidaGuardada.estructuras[i].posicion, partidaGuardada.estructuras[i].ejercito, partidaGuardada.estructuras[i].tipo, partidaGuardada.estructuras[i].cantidad));
                }
                tablero.recursos = partidaGuardada.recursos;
                turno = partidaGuardada.turno;
                // From here on juego.nivel holds the saved map name rather than the save file
                // name. That lets the level-name checks on victory and the next-level chain work
                // for loaded games too.
                juego.nivel = partidaGuardada.mapa;
                // tiempojuego holds ticks, so the play clock resumes from the saved time.
                tablero.cronometro = new Cronometro(new TimeSpan(partidaGuardada.tiempojuego));
                tablero.estadisticas = partidaGuardada.estadisticas;
                // A save with no modFacil value (null) loads in normal mode.
                if ((partidaGuardada.modFacil == null || !partidaGuardada.modFacil.Value))
                    tablero.modoFacil = false;
                else tablero.modoFacil = true;
            }
            //Hayamos el componente correspondiente a las condiciones de victoria y derrota.
            tablero.condiciones = new CondicionVictoriaDerrota((CondicionesVictoria)datosNivel.condVictoria, datosNivel.condVictoriaInf, (CondicionesDerrota)datosNivel.condDerrota, datosNivel.condDerrotaInf);
            
            //Almacenamos la descripción de los objetivos del mapa
            descripcionObjetivos = datosNivel.descripcion;
            // The conditions and the objective texts have already been copied out, so the level
            // data can be released. Anything that needs datosNivel must come before this.
            datosNivel = null;
            //Actalizamos las posiciones de las unidades en ambos ejercitos
            tablero.ActualizarNeblina(0);
            tablero.ActualizarNeblina(1);

            jugadorActivo = 0;
            inteligenciaArtificial = new IAHormigas(this);
            hud = new IconosDeAtaque(tablero);
            turnoInicial = turno;
            // The cue is only fetched here. Update starts it once cronometroMusica passes two
            // seconds.
            cancion = ControlAudio.bancoSonido.GetCue("Musica02");
            cronometroMusica = new Cronometro();
            //Establecemos el valor de velocidad de la ventana de fin de turno
            fotogramaVentanaTurno = -10;
            sinMovimientos = false;

            //Recorremos el mapa buscando una estructura del jugador o, si no la hay, una unidad suya con la que comenzar el turno
            for (indice = 0; indice < Tablero.MaxEstructuras && (!(tablero.estructuras[indice] != null && tablero.estructuras[indice].tipo == EstructurasTipos.Hormiguero) || tablero.estructuras[indice].ejercito == 1); indice++) ;
            // The loop above stops on the first Hormiguero whose ejercito is not 1. The null test
            // comes first, so ejercito is never read from an empty slot. If no such nest exists,
            // the first unit not in army 1 is used instead. If there is no such unit either,
            // casillaSeleccionada is left unchanged.
            if (indice < Tablero.MaxEstructuras)
            {
                tablero.casillaSeleccionada = tablero.estructuras[indice].posicion;
                tablero.CentrarCamara(tablero.casillaSeleccionada);
            }
            else
            {
                // Scans row 0 of tablero.unidades for a non-null unit whose ejercito is not 1.
                for (indice = 0; indice < Tablero.MaxUnidades && (tablero.unidades[0, indice] == null || tablero.unidades[0, indice].ejercito == 1); indice++) ;
                if (indice < Tablero.MaxUnidades)
                {
                    tablero.casillaSeleccionada = tablero.unidades[0, indice].posicion;
                    tablero.CentrarCamara(tablero.casillaSeleccionada);
                }
            }
            
            if (cargaFallida)
            {
                juego.modoJuego = ModoDeJuego.PartidaFin;
            }
            // DrawableGameComponent.Initialize calls LoadContent, so this call must stay last.
            // LoadContent uses tablero, hud and descripcionObjetivos, which are built above.
            base.Initialize();
        }

        /// <summary>
        /// Carga las texturas y fuentes necesarias para el juego
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(base.GraphicsDevice);
            fuentePequena = contenedor.Load<SpriteFont>("Fuentes/NormalS14");
            fuenteNormal = contenedor.Load<SpriteFont>("Fuentes/Normal18");
            texturaBotones = contenedor.Load<Texture2D>("Graficos/Botones");
            texturaPaneles = contenedor.Load<Texture2D>("Graficos/Paneles");
            tablero.CargarContenido(contenedor);
            hud.CargarContenido(contenedor);
            //Mientras dure el mensaje se mantiene el juego pausado inicialmente. Esto con el fin de evitar problemas con la carga del contenido y la pausa ya asignada
            ventanaInformacion = new VentanaInformacion(contenedor, descripcionObjetivos[(int)Cadenas.idiomaActual]);
        }

        /// <summary>
        /// Método que actualiza la lógica del juego en cada momento
        /// </summary>
        /// <param name="gameTime">Tiempo transcurrido en cada ciclo del juego</param>
        public override void Update(GameTime gameTime)
        {
            //Si no está habilitado el panel de sistema, actualizará el juego
            if (!(Guide.IsVisible))
            {
                //Si estaba pausado por el panel de sistema y no está en el menú de pausa, reanuda la música
                if (pausado && estado != EstadoAccion.MenuPausa)
                {
                    // pausado is shared by the system guide and the pause menu. If the guide
                    // closes while the menu is open, the music stays paused until the menu's
                    // resume option.
                    pausado = false;
                    cancion.Resume();
                }
                //Si estamos en estado de espera, atenderá las órdenes del jugador
                if (estado == EstadoAccion.EsperandoOrden)
                {
                    //Si ha derrotado al enemigo, mostrará la ventana con fin de partida y actualizará el nivel máximo disponible
                    if (tablero.ComprobarVictoria())
                    {
                        //Si es la última misión y estamos en el modo demo, dará unas opciones al jugador. 1 para desbloquear el juego completo y 2 para abandonar la partida y volver al menú
                        if (juego.nivel == "Level03" && Guide.IsTrialMode)
                        {
                            // In trial mode, winning Level03 opens the unlock window instead of
                            // the victory window. The leading newlines push the message down in
                            // the window.
                            ventanaInformacion = new VentanaInformacion(contenedor, Cadenas.Texto(CTex.DesbloquearJuego), "\n\n\n\n"+Cadenas.Texto(CTex.DesbloquearMensaje));
                            estado = EstadoAccion.Desbloquear;
                        }
                        else
                        {
                            ventanaInformacion = new VentanaInformacion(contenedor, Cadenas.Texto(CTex.Victoria), GenerarResumenPartida());
                            estado = EstadoAccion.Victoria;
                            //Silenciamos la música
                            cancion.Stop(AudioStopOptions.Immediate);
                            //Pasamos a sonar la música de victoria
                            cancion = ControlAudio.bancoSonido.GetCue("Victoria");
                            cancion.Play();
                            tablero.cronometro.Pausa();

                            //Si el nivel completado es el último alcanzado, actualiza la variable del nivel máximo alcanzado
                            int nivelCompletado = juego.nivel[juego.nivel.Length-1]-48;
                            // A name ending in '0', such as "Level10", gives 0 and is counted as
                            // 9, the same as "Level09". Completing either one leaves ajusteJuego
                            // at 10.
                            if(nivelCompletado==0)
                                nivelCompletado=9;
                            // The value is only ever raised, never lowered, and the configuration
                            // is written only when it changes.
                            if (juego.ajusteJuego < nivelCompletado + 1)
                            {
                                juego.ajusteJuego = nivelCompletado + 1;
                                juego.GuardarConfiguracion();
                            }
                        }
                       
                    }
                    //Si ha sido derrotado, muestra la ventana de derrota y deja de actualizar las unidades del jugador y suena la música de derrota
                    else if (tablero.ComprobarDerrota(turno))
                    {
                        // Defeat is only tested when victory is not, so a frame where both hold
                        // counts as victory. Both are tested only in EsperandoOrden, that is,
                        // after any running action has returned.
                        ventanaInformacion = new VentanaInformacion(contenedor, Cadenas.Texto(CTex.Derrota), GenerarResumenPartida());
                        estado = EstadoAccion.Derrota;
                        cancion.Stop(AudioStopOptions.Immediate);
                        cancion = ControlAudio.bancoSonido.GetCue("Derrota");
                        cancion.Play();
                        tablero.cronometro.Pausa();
                    }
                    //Si ha pulsado la tecla o el botón de retorno, abre el menú de pausa y detiene el cronómetro y la música
                    else if (ControlEntrada.Pulsado(Keys.Escape) || ControlEntrada.Pulsado(Buttons.Start))
                    {
                        estado = EstadoAccion.MenuPausa;
                        menuPartida = new MenuPartida(contenedor, this);
                        tablero.cronometro.Pausa();
                        pausado = true;
                        // Pause rather than Stop, so the same cue can be resumed.
                        cancion.Pause();
                    }
                    //Si ha pulsado la tecla o el botón para ver la información del mapa, lanzando la ventana de información correspondiente
                    else if (ControlEntrada.Pulsado(Keys.I) || ControlEntrada.Pulsado(Buttons.Back))
                    {
                        ventanaInformacion = new VentanaInformacion(contenedor, (descripcionObjetivos[(int)Cadenas.idiomaActual]));
                        estado = EstadoAccion.Objetivos;
                    }
                    //Si ha pulsado la tecla o el botón para ver el mapa general, cargando los componentes correspondiente de la clase Mapa
                    else if (ControlEntrada.Pulsado(Keys.M) || ControlEntrada.Pulsado(Buttons.DPadUp))
                    {
                        mapa = new Mapa(tablero);
                        mapa.CargarTexturas(contenedor);
                        estado = EstadoAccion.MapaGeneral;
                    }
                    //Si ha pulsado la tecla o el botón de fin de turno, lanzando la ventana correspondiente
                    else if (ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Buttons.Y))
                    {
                        ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.AdvertenciaFinalizarTurno), Cadenas.Texto(CTex.Si), Cadenas.Texto(CTex.No));
                        estado = EstadoAccion.ConfirmarFinTurno;
                    }
                    //Si ha pulsado la tecla o el botón para ver los datos de la unidad clicada, lanzando la ventana correspondiente
                    else if ((ControlEntrada.Pulsado(Keys.X) || ControlEntrada.Pulsado(Buttons.X)) && tablero.VerUnidadTierra(tablero.casillaSeleccionada) != null && tablero.EsVisible(tablero.casillaSeleccionada, 0))
                    {
                        // Details open only for a land unit that is visible to army 0, so units
                        // under fog cannot be inspected.
                        ventanaDetalles = new VentanaDetalles(contenedor, tablero.VerUnidadTierra(tablero.casillaSeleccionada).tipoUnidad, tablero.VerUnidadTierra(tablero.casillaSeleccionada).ejercito, tablero.modoFacil);
                        estado = EstadoAccion.Detalles;
                    }
                    //Si ha pulsado la tecla o el botón para ejecutar una acción en el punto marcado
                    else if (ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Buttons.A))
                    {
                        //Si está clicando una unidad con la que hay que mover, lanza la clase correspondiente
                        if (tablero.unidadSeleccionada != null && tablero.VerCasilla(tablero.casillaSeleccionada).movimiento > 0)
                        {
                            // The movimiento mark was read by the test above before it is cleared
                            // here. The order of this chain sets the priority: moving comes first,
                            // then melee attack, gathering, healing, ranged attack and conquest,
                            // with selection last.
                            tablero.LimpiarMovimientos();
                            movimiento = new Movimiento(tablero.unidadSeleccionada, tablero.casillaSeleccionada, tablero, null);
                            estado = EstadoAccion.Moviendo;
                        }
                        //Si hay que atacar con la unidad activa sobre el objetivo clicado
                        else if (Atacar.EsPosibleAtacar(tablero))
                        {
                            // The action icon chosen every frame further down tests the same
                            // actions in the same order, so a change to this chain should be
                            // mirrored there. Conquest uses icon 0, the same as melee attack.
                            ataque = new Atacar(tablero.unidadSeleccionada, tablero.VerUnidadTierra(tablero.casillaSeleccionada), tablero);
                            estado = EstadoAccion.Atacando;
                        }
                        //Si hay que recoger recursos con la unidad activa sobre el objetivo clicado
                        else if (RecogerRecurso.EsPosibleRecogerRecursos(tablero))
                        {
                            recogerRecurso = new RecogerRecurso(tablero.unidadSeleccionada, tablero.VerEstructura(tablero.casillaSeleccionada), tablero);
                            estado = EstadoAccion.Recogiendo;
                        }
                        //Si hay que curar a la unidad clicada
                        else if (Curar.EsPosibleCurar(tablero))
                        {
                            curar = new Curar(tablero.unidadSeleccionada, tablero.VerUnidadTierra(tablero.casillaSeleccionada), tablero);
                            estado = EstadoAccion.Curando;
                        }
                        //Si hay que atacar a distancia con la unidad activa sobre el objetivo clicado
                        else if (AtacarADistancia.EsPosibleAtacar(tablero))
                        {
                            ataqueADistancia = new AtacarADistancia(tablero.unidadSeleccionada, tablero.VerUnidadTierra(tablero.casillaSeleccionada), tablero);
                            estado = EstadoAccion.AtacandoADistancia;
                        }
                        //Si hay que ocupar un nido enemigo con la unidad activa sobre el nido seleccionado
                        else if (ConquistarNido.EsPosibleAtacar(tablero))
                        {
                            conquistarNido = new ConquistarNido(tablero.unidadSeleccionada, tablero.VerEstructura(tablero.casillaSeleccionada), tablero);
                            estado = EstadoAccion.Conquistando;
                        }
                        //Si no se ha cumplido ninguno de los casos anteriores, es el turno de seleccionar
                        else if (tablero.VerUnidadTierra(tablero.casillaSeleccionada) != null && tablero.VerUnidadTierra(tablero.casillaSeleccionada).ejercito == 0)
                        {
                            // Selecting an own unit drops any nest selection.
                            tablero.SeleccionarUnidad(tablero.VerUnidadTierra(tablero.casillaSeleccionada));
                            tablero.estructuraSeleccionada = null;
                        }
                        //Si hay seleccionada una estructura de nido del jugador en el que no se puede actuar (que no esté depositando) y se ha apretado el botón, lo selecciona
                        else if (tablero.VerEstructura(tablero.casillaSeleccionada) != null && tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.Hormiguero && tablero.VerEstructura(tablero.casillaSeleccionada).ejercito == 0)
                        {
                            tablero.LimpiarMovimientos();
                            tablero.estructuraSeleccionada = tablero.VerEstructura(tablero.casillaSeleccionada);
                            tablero.unidadSeleccionada = null;
                            menuNido = new MenuNido(tablero.estructuraSeleccionada.cantidad, tablero.modoFacil);
                            menuNido.CargarTexturas(contenedor);
                            estado = EstadoAccion.MenuNido;
                            //Se supone que si ha seleccionado un nido, ha clicado en el, por lo que no puede hacer mover más unidades
                            sinMovimientos = false;
                        }
                    }

                    //Como está en estado de espera, siempre actualiza la posición del curosr con la última entrada 
                    tablero.MoverCursor(ControlEntrada.ThumbstickIzquierdo(), gameTime.ElapsedGameTime);
                    //Si ha apretado estas casillas, el cursor intentará desplazarse al octaedro más cercano en la dirección correspondiente
                    if (ControlEntrada.Mantenido(Keys.Up))
                        tablero.MoverCamara(MovimientosHexagono.Arriba, gameTime.ElapsedGameTime);
                    else if (ControlEntrada.Mantenido(Keys.Down))
                        tablero.MoverCamara(MovimientosHexagono.Abajo, gameTime.ElapsedGameTime);
                    else if (ControlEntrada.Mantenido(Keys.Left))
                        tablero.MoverCamara(MovimientosHexagono.Izquierda, gameTime.ElapsedGameTime);
                    else if (ControlEntrada.Mantenido(Keys.Right))
                        tablero.MoverCamara(MovimientosHexagono.Derecha, gameTime.ElapsedGameTime);
                    //Además, el cursor siempre actualiza su posición siguiendo la dirección de la palanca analógica izquierda del mando del jugador
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);

                    //Si se ha pulsado el botón de centrar cámara, centrará la cámara sobre la unidad seleccionada o sobre el cursor
                    if(ControlEntrada.Pulsado(Buttons.LeftStick))
                    {
                        // The cursor is also moved onto the centred unit or nest, so the next
                        // action targets it.
                        if (tablero.unidadSeleccionada != null)
                        {
                            tablero.CentrarCamara(tablero.unidadSeleccionada.posicion);
                            tablero.casillaSeleccionada = tablero.unidadSeleccionada.posicion;
                        }
                        else if (tablero.estructuraSeleccionada != null)
                        {
                            tablero.CentrarCamara(tablero.estructuraSeleccionada.posicion);
                            tablero.casillaSeleccionada = tablero.estructuraSeleccionada.posicion;
                        }
                        else
                            tablero.CentrarCamara(tablero.casillaSeleccionada);
                    }
                    //Si el jugador ha pulsado el botón de reseteo de cámara, colocando al cursor sobre el octaedro que contiene el punto en el que está llendo a trazar la cámara
                    if (ControlEntrada.Pulsado(Buttons.RightStick))
                    {
                        // Integer division maps the camera position to a cell, and then 10 columns
                        // and 3 rows are added. With camara.X 330 and anchoCasilla 64 the column
                        // is 5 + 10 = 15.
                        tablero.casillaSeleccionada = new Point((int)(tablero.camara.X / tablero.anchoCasilla) + 10, (int)(tablero.camara.Y / tablero.altoCasilla) + 3);
                    }
                    //Atiende la tecla o el botón de selección
                    if (ControlEntrada.Pulsado(Keys.S) || ControlEntrada.Pulsado(Buttons.RightShoulder))
                        tablero.SeleccionarSiguienteUnidad();
                    //Atiende la tecla o el botón de cancelación
                    if (ControlEntrada.Pulsado(Keys.A) || ControlEntrada.Pulsado(Buttons.LeftShoulder))
                        tablero.SeleccionarUnidadAnterior();

                    //Comprueba qué sprite debe poner para indicar la acción que realizará el botón de acción si lo pulsa
                    if (Atacar.EsPosibleAtacar(tablero))
                        tablero.IniciarAnimacionAccion(tablero.casillaSeleccionada, 0);
                    else if (RecogerRecurso.EsPosibleRecogerRecursos(tablero))
                        tablero.IniciarAnimacionAccion(tablero.casillaSeleccionada, 1);
                    else if (Curar.EsPosibleCurar(tablero))
                        tablero.IniciarAnimacionAccion(tablero.casillaSeleccionada, 2);
                    else if (AtacarADistancia.EsPosibleAtacar(tablero))
                        tablero.IniciarAnimacionAccion(tablero.casillaSeleccionada, 3);
                    else if (ConquistarNido.EsPosibleAtacar(tablero))
                        tablero.IniciarAnimacionAccion(tablero.casillaSeleccionada, 0);
                    else
                        tablero.DetenerAnimacionAccion();

                    //Si ha apretado el botón para abandonar selección, desactiva todas las selecciones posibles menos la de la casilla en la que está el cursor
                    if (ControlEntrada.Pulsado(Keys.B) || ControlEntrada.Pulsado(Buttons.B))
                    {
                        // Both selections and the move marks are cleared, but casillaSeleccionada
                        // is kept.
                        tablero.LimpiarMovimientos();
                        tablero.unidadSeleccionada = null;
                        tablero.estructuraSeleccionada = null;
                    }

                    //Si al atender la entrada del jugador, comprueba que ya no le queda ninguna unidad con movimientos por hacer, establece sinMovimientos como true
                    if (!sinMovimientos)
                    {
                        int i;
                        // A unit counts as able to move only with more than 1 speed point and
                        // numeroMovimientosActual not 0, so a unit with exactly 1 point does not
                        // count. Reaching MaxUnidades means no unit qualified. Once sinMovimientos
                        // is true this scan is skipped until a nest is selected or the end of turn
                        // is confirmed.
                        for (i = 0; i < Tablero.MaxUnidades && !(tablero.unidades[0, i] != null && tablero.unidades[0, i].puntosAccionVelocidadActual > 1 && tablero.unidades[0, i].numeroMovimientosActual != 0); i++);
                        if (i == Tablero.MaxUnidades)
                            sinMovimientos = true;
                    }

                }//Si estamos en estado de IA, seguimos los algortimos para su turno en la clase correspondiente
                else if (estado == EstadoAccion.TurnoIA)
                {
                    // The AI returns the next state each frame, and estado stays TurnoIA until the
                    // AI hands over.
                    estado = inteligenciaArtificial.CalcularTurno(tablero);
                }
                //Si estamos en estado de pausa, atendemos las instrucciones del jugador: reanudar, salir sin guardar o guardar y salir
                else if (estado == EstadoAccion.MenuPausa)
                {
                    // -1 leaves with PartidaFin and 1 resumes. -2, saved and then left, goes to
                    // PartidaReinicio. Any other value keeps the menu open.
                    switch (menuPartida.Actualizar())
                    {
                        //Si ha elegido salir, lanzamos el estado de salida
                        case -1:
                            menuPartida = null;
                            juego.modoJuego = ModoDeJuego.PartidaFin;
                            break;
                        //Si ha elegido reanudar, retroceemos el estado del juego y reiniciamos en cronómetro de juego
                        case 1:
                            menuPartida = null;
                            estado = EstadoAccion.EsperandoOrden;
                            tablero.cronometro.Reanudar();
                            cancion.Resume();
                            pausado = false;
                            break;
                        //Si lo ha guardado y después ha salido, cambiamos el estado del juego
                        case -2:
                            menuPartida = null;
                            juego.modoJuego = ModoDeJuego.PartidaReinicio;
                            break;
                    }
                }
                //Si estamos en estado de victoria o derrota, leemos la salida de la ventana correspondiente y actuamos en consecuencia
                else if (estado == EstadoAccion.Victoria || estado == EstadoAccion.Derrota)
                {
                    // Values below 1 mean the window is still open.
                    int opcion = ventanaInformacion.Actualizar();
                    //Si sigue siendo -1, no ha finalizado aún
                    if (!(opcion < 1))
                    {
                        //Si ha ganado y ha aceptado, marca el estado de salida
                        if (estado == EstadoAccion.Victoria)
                        {
                            //Si ha aceptado volver al menú, cambia el nivel del juego por el siguiente y actualiza el estado del juego para la salida
                            if (opcion == 1)
                            {
                                // The easy-mode flag is carried over to the next level. Any
                                // accepted option other than 1 restarts the same level, since
                                // juego.nivel is left unchanged.
                                juego.modoFacil = tablero.modoFacil;
                                if (juego.nivel == "Level01")
                                {
                                    juego.nivel = "Level02";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level02")
                                {
                                    juego.nivel = "Level03";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level03" && !Guide.IsTrialMode)
                                {
                                    juego.nivel = "Level04";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level04")
                                {
                                    juego.nivel = "Level05";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level05")
                                {
                                    juego.nivel = "Level06";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level06")
                                {
                                    juego.nivel = "Level07";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level07")
                                {
                                    juego.nivel = "Level08";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level08")
                                {
                                    juego.nivel = "Level09";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level09")
                                {
                                    juego.nivel = "Level10";
                                    juego.modoJuego = ModoDeJuego.PartidaReinicio;
                                }
                                else if (juego.nivel == "Level10")
                                {
                                    // Level10 is the last level. Its music stops here and
                                    // PantallaFinal takes over, and the music restart at the end
                                    // of Update leaves FinCampana silent.
                                    estado = EstadoAccion.FinCampana;
                                    pantallaFinal = new PantallaFinal(contenedor);
                                    cancion.Stop(AudioStopOptions.Immediate);
                                }
                                else
                                {
                                    // A level name not listed above, or Level03 while still in
                                    // trial mode, ends the match.
                                    juego.modoJuego = ModoDeJuego.PartidaFin;
                                    estado = EstadoAccion.Terminada;
                                }
                            }
                            else
                                juego.modoJuego = ModoDeJuego.PartidaReinicio;
                        }
                        //Si está perdido
                        else
                        {
                            //Vuelve al menú principal
                            if (opcion == 1)
                            {
                                // Any other option restarts the lost level.
                                juego.modoJuego = ModoDeJuego.PartidaFin;
                                estado = EstadoAccion.Terminada;
                                ventanaInformacion = null;
                            }
                            else
                                juego.modoJuego = ModoDeJuego.PartidaReinicio;
                        }
                    }
                }
                //Si la ventana informativa de nivel se ha cerrado, pasa a modo de espera y borra la ventana de memoria
                else if (estado == EstadoAccion.Objetivos)
                {
                    // On the first frames estado is Objetivos, so this reads the window created in
                    // LoadContent. That window must exist before the first Update.
                    // descripcionObjetivos needs one entry per language index.
                    if (ventanaInformacion.Actualizar() == 1)
                    {
                        estado = EstadoAccion.EsperandoOrden;
                        ventanaInformacion = null;
                    }
                }
                //Si el jugador ha elegido desbloquear el modo completo y se ha ganado, atenderemos lo que se marque en la ventana correspondiente
                else if (estado == EstadoAccion.Desbloquear)
                {
                    //Si el jugador ha elegido desbloquear el juego y tiene conexión, lanza la venta de compra de Xbox Live, siempre y cuando no esté aún abierta
                    switch(ventanaInformacion.Actualizar())
                    {
                        case 1:
                            try
                            {
                                // ShowMarketplace is called only when the guide is closed, the
                                // game is still a trial and the active pad's gamer is signed in to
                                // Xbox Live.
                                if (!Guide.IsVisible && Guide.IsTrialMode && (Gamer.SignedInGamers[ControlEntrada.mandoActivo] != null && Gamer.SignedInGamers[ControlEntrada.mandoActivo].IsSignedInToLive))
                                {
                                    Guide.ShowMarketplace(ControlEntrada.mandoActivo);
                                }
                            }
                            catch { }
                            // Any exception from the marketplace call is dropped, and the unlock
                            // window stays open.
                            break;
                        //Si ha elegido cancelar, sale de la partida
                        case 2:
                            juego.modoJuego = ModoDeJuego.PartidaFin;
                            ventanaInformacion = null;
                            estado = EstadoAccion.Terminada;
                            break;
                    }
                    //Si ha comprado el juego, vuelve a la ventana de victoria
                    if (!Guide.IsTrialMode)
                    {
                        // Once the game is no longer a trial, going back to EsperandoOrden makes
                        // the next ComprobarVictoria open the ordinary victory window, and from
                        // there the next-level chain reaches Level04. ajusteJuego 4 equals
                        // Level03's 3 + 1.
                        estado = EstadoAccion.EsperandoOrden;
                        ventanaInformacion = null;
                        juego.ajusteJuego = 4;
                    }
                }
                //Si estamos viendo los detalles de la unidad seleccionada
                else if (estado == EstadoAccion.Detalles)
                {
                    if(ventanaDetalles.Actualizar()==1)
                    {
                        estado = EstadoAccion.EsperandoOrden;
                        ventanaDetalles = null;
                    }
                }
                //Si estamos sobre un nido propio
                else if (estado == EstadoAccion.MenuNido)
                {
                    // -1 closes the menu. An unaffordable choice leaves the menu open and estado
                    // unchanged.
                    int unidadElegida = menuNido.Actualizar();
                    //Si el resultado es -1, hemos salido del menú sin elegir unidad y se marca el estado de espera
                    if (unidadElegida == -1)
                    {
                        estado = EstadoAccion.EsperandoOrden;
                        menuNido = null;
                    }
                    //Si hemos elegido una unidad y se tiene la cantidad de recursos necesaria, pasamos al estado de colocación de la unidad
                    else if (unidadElegida >= 0 && tablero.recursos[0] >= Unidad.PrecioUnidad((UnidadTipo)unidadElegida))
                    {
                        estado = EstadoAccion.ColocandoUnidad;
                        tipoUnidadSeleccionada = (UnidadTipo)unidadElegida;
                        //Movemos el cursor a la posición de colocación y ajustamos la cámara
                        tablero.MarcarCasillasCreacion(tablero.estructuraSeleccionada.posicion);
                    }
                }
                //En este estado, estamos esperando a que el jugador seleccione un octaedro en el que colocar una unidad
                else if (estado == EstadoAccion.ColocandoUnidad)
                {
                    //Si ha elegido cancelar la selección, vuelve al estado espera
                    if (ControlEntrada.Pulsado(Keys.B) || ControlEntrada.Pulsado(Buttons.B))
                    {
                        // Terminada sends play back to EsperandoOrden or TurnoIA on the next
                        // frame.
                        estado = EstadoAccion.Terminada;
                        tablero.LimpiarMovimientos();
                        menuNido = null;
                    }

                    //Si la casilla es posible y se tiene la cantidad de recursos necesaria, coloca la unidad y finaliza su turno
                    if (ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Buttons.A))
                    {
                        // Only a cell with movimiento of 1 or more, as marked by
                        // MarcarCasillasCreacion, accepts the unit. The price was checked when
                        // leaving the nest menu and is not checked again here.
                        if (!(tablero.VerCasilla(tablero.casillaSeleccionada).movimiento < 1))
                        {
                            // Unit types other than these three get an empty name.
                            string nombreUnidad;
                            //Decide el nombre de la unidad en base al tipo seleccionado
                            if (tipoUnidadSeleccionada == UnidadTipo.HormigaObrera)
                            {
                                nombreUnidad = "Obrera";
                            }
                            else if (tipoUnidadSeleccionada == UnidadTipo.HormigaSoldado)
                            {
                                nombreUnidad = "Soldado";
                            }
                            else if (tipoUnidadSeleccionada == UnidadTipo.HormigaExploradora)
                            {
                                nombreUnidad = "Exploradora";
                            }
                            else
                                nombreUnidad = "";
                            //Crea la unidad y detrae el coste del nido
                            tablero.AnadirUnidad(new Unidad(0, tablero.casillaSeleccionada, MovimientosHexagono.Abajo, nombreUnidad, tipoUnidadSeleccionada));
                            tablero.recursos[0] -= Unidad.PrecioUnidad(tipoUnidadSeleccionada);
                            //Muestra el cambio de la cantidad de recursos
                            tablero.iconosYTextos.Add(new IconosYTextos(tablero.estructuraSeleccionada.posicion, new Vector2(70f, 5f), "-" + Unidad.PrecioUnidad(tipoUnidadSeleccionada), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3f));
                            //Pasa al estado de espera y termina su movimientos
                            estado = EstadoAccion.Terminada;
                            menuNido = null;
                            // The new unit gets 0 speed points, so it cannot move in the turn it
                            // is created. This reads the unit just placed at casillaSeleccionada.
                            tablero.VerUnidadTierra(tablero.casillaSeleccionada).puntosAccionVelocidadActual = 0;
                            tablero.LimpiarMovimientos();

                        }
                    }

                    //Actualiza la posición del cursor con la entrada del jugador y los desplazamientos de cámara necesarios
                    tablero.MoverCursor(ControlEntrada.ThumbstickIzquierdo(), gameTime.ElapsedGameTime);
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);
                }
                //En este estado se está moviendo una unidad
                else if (estado == EstadoAccion.Moviendo)
                {
                    // Pressing the action button ends the move early and overrides whatever
                    // Actualizar returned this frame.
                    estado = movimiento.Actualizar();
                    //Si se ha apretado el botón correspondiente, se finaliza el movimiento
                    if (ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Buttons.A))
                    {
                        movimiento.finalizarMovimiento();
                        estado = EstadoAccion.Terminada;
                    }
                    //Si ha finalizado el movimiento, restaura tipo Movimiento y la permite seguir moviendo si le quedan puntos
                    if (estado == EstadoAccion.Terminada)
                    {
                        movimiento = null;
                        // The unit is marked again only if it still has movements left.
                        if (tablero.unidadSeleccionada != null && tablero.unidadSeleccionada.numeroMovimientosActual > 0)
                            tablero.MarcarMovimientos(tablero.unidadSeleccionada);
                    }

                    //Actualiza la posición del cursor con la entrada del jugador y los desplazamientos de cámara necesarios
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al ataque cuerpo a cuerpo
                else if (estado == EstadoAccion.Atacando)
                {
                    // Each action object returns its own state while it runs. Any other state
                    // means it has finished, and the object is dropped.
                    estado = ataque.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo Atacar
                    if (!(estado == EstadoAccion.Atacando))
                        ataque = null;
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al ataque a distancia
                else if (estado == EstadoAccion.AtacandoADistancia)
                {
                    estado = ataqueADistancia.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo AtacarADistancia
                    if (!(estado == EstadoAccion.AtacandoADistancia))
                        ataqueADistancia = null;
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al recogido de recursos
                else if (estado == EstadoAccion.Recogiendo)
                {
                    estado = recogerRecurso.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo RecogerRecurso
                    if (!(estado == EstadoAccion.Recogiendo))
                        recogerRecurso = null;
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al curado
                else if (estado == EstadoAccion.Curando)
                {
                    estado = curar.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo Curar
                    if (!(estado == EstadoAccion.Curando))
                        curar = null;
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos a la conquista de nidos
                else if (estado == EstadoAccion.Conquistando)
                {
                    estado = conquistarNido.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo ConquistarNido
                    if (!(estado == EstadoAccion.Conquistando))
                        conquistarNido = null;
                    tablero.MoverCamara(ControlEntrada.ThumbstickDerecho(), gameTime.ElapsedGameTime);
                }
                //Si estamos en el estado de aviso de fin de turno
                else if (estado == EstadoAccion.ConfirmarFinTurno)
                {
                    switch (ventanaAdvertencia.Actualizar())
                    {
                        //Si se ha seleccionado aceptar, borra al memoria la ventana, canceela la selección y prepara el estado de finalización de turno
                        case 1:
                            // Selections and the action icon are cleared so that nothing carries
                            // into the AI turn.
                            tablero.LimpiarMovimientos();
                            tablero.unidadSeleccionada = null;
                            tablero.estructuraSeleccionada = null;
                            tablero.DetenerAnimacionAccion();
                            estado = EstadoAccion.CambioTurno;
                            ventanaAdvertencia = null;
                            sinMovimientos = false;
                            // Arming the counter at -9 makes the turn window animate during the AI
                            // turn. It is parked again at -10 when the turn comes back to the
                            // player.
                            fotogramaVentanaTurno = -9;
                            break;
                        //Si se ha elegido cancelar, borra la ventana y vuelve al estado de espera
                        case 2:
                            estado = EstadoAccion.Terminada;
                            ventanaAdvertencia = null;
                            break;

                    }
                }
                //En este estado se avanza al siguiente turno
                else if (estado == EstadoAccion.CambioTurno)
                {
                    //Si es turno del jugador, pasa las estructuras al ejecurito correspondiente y actualiza los datos y sus estadísticas con Iniciar Turno
                    //Después avanza el turno y establece el estado de inicio del presente turno
                    if (jugadorActivo == 1)
                    {
                        // jugadorActivo 1 means the AI has just finished, so the player's turn
                        // starts. turno only increments here, so one turn number covers the
                        // player's move and the AI's.
                        Unidad.IniciarTurno(tablero.unidades, 0);
                        jugadorActivo = 0;
                        tablero.ActualizarNeblina(0);
                        tablero.ActualizarNeblina(1);
                        turno++;
                        estado = EstadoAccion.AvisoTurno;
                        //Comprueba si hay que centrar la cámara en la unidad logística o en la primera unidad (una de uno de los extremos) en la que se podría actuar distinta de la activa
                        if (!tablero.EstaEnZonaVisibleHorizontal(tablero.casillaSeleccionada))
                            tablero.CentrarCamaraHorizontal(tablero.casillaSeleccionada);
                        if (!tablero.EstaEnZonaVisibleVertical(tablero.casillaSeleccionada))
                            tablero.CentrarCamaraVertical(tablero.casillaSeleccionada);
                        //Muestra la ventana que avisará del cambio de turno y restaura la posición de la misma
                        ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.Turno)+" "+turno, Cadenas.Texto(CTex.Continuar), "");
                        fotogramaVentanaTurno = -10;
                    }
                    //Si es el turno de la IA, pasa las estructuras al ejecurito correspondiente y actualiza los datos y sus estadísticas con Iniciar Turno
                    //Después establece el jugador para el turno de IA y establece la posción del mapa en modo de espera para la IA
                    else
                    {
                        // The AI's units are healed next to nests as soon as its turn starts. The
                        // player's units are healed only after the turn window closes.
                        Unidad.IniciarTurno(tablero.unidades, 1);
                        jugadorActivo = 1;
                        estado = EstadoAccion.TurnoIA;
                        tablero.ActualizarNeblina(0);
                        tablero.ActualizarNeblina(1);
                        tablero.CurarUnidadesJuntoAHormigueros(1);
                    }
                }
                //En este estado avanza la ventana de transición de fin de turno
                else if (estado == EstadoAccion.AvisoTurno)
                {
                    // Any result other than 1 keeps the window waiting.
                    int resultado = ventanaAdvertencia.Actualizar();
                    //Mientras devuelva -1 la ventana aún no ha finalizado
                    if (resultado != 1)
                    {
                    }
                    //Cuando esta ha finalizado, se elimina la ventana de memoria y la cámara restaura su posición en el centro del mapa
                    else
                    {
                        estado = EstadoAccion.EsperandoOrden;
                        ventanaAdvertencia = null;
                        tablero.CurarUnidadesJuntoAHormigueros(0);
                    }
                }
                //En este estado pasamos al modo de espera
                else if (estado == EstadoAccion.Terminada)
                {
                    //Vuelve a la espera del jugador o de la IA según a quién le toque
                    if (jugadorActivo == 0)
                        estado = EstadoAccion.EsperandoOrden;
                    else
                        estado = EstadoAccion.TurnoIA;
                }
                //Si el mapa general está abierto, elimina su referencia cuando vuelve al estado de espera
                else if (estado == EstadoAccion.MapaGeneral)
                {
                    // 0 means the map has been closed.
                    if (mapa.Actualizar() == 0)
                    {
                        estado = EstadoAccion.Terminada;
                        mapa = null;
                    }
                }
                else if (estado == EstadoAccion.FinCampana)
                {
                    switch (pantallaFinal.Actualizar())
                    {
                        // 1 leaves the campaign end screen.
                        case 1:
                            juego.modoJuego = ModoDeJuego.PartidaFin;
                            estado = EstadoAccion.Terminada;
                            break;
                    }
                }
                            
                //Actualiza los el movimiento de la cámara y las animaciones
                tablero.Actualizar(gameTime.ElapsedGameTime);
                //Si pasa la velocidad de aparición, reinicia la ventana de fin de turno
                if (!(fotogramaVentanaTurno < -9))
                {
                    fotogramaVentanaTurno++;
                    if (!(fotogramaVentanaTurno < 45))
                        fotogramaVentanaTurno = 0;
                }
                // A stopped Cue cannot be played again, so a new one is fetched from the sound
                // bank, and cronometroMusica starts a delay before it plays. The victory, defeat
                // and campaign-end states are left out so their own music is not replaced by the
                // level track.
                if (cancion != null && cancion.IsStopped && estado != EstadoAccion.Victoria && estado != EstadoAccion.Derrota && estado != EstadoAccion.FinCampana && cronometroMusica == null)
                {
                    cronometroMusica = new Cronometro();
                    cancion = ControlAudio.bancoSonido.GetCue("Musica02");
                }
                else if (cronometroMusica != null && cronometroMusica.Tiempo().TotalSeconds > 2 && estado != EstadoAccion.Victoria && estado != EstadoAccion.Derrota && estado != EstadoAccion.FinCampana && estado != EstadoAccion.MenuPausa)
                {
                    cancion.Play();
                    cronometroMusica = null;
                }
            }
            else if(!pausado)
            {                
                // Pausing only once keeps Pause from being called on every frame the guide is
                // open. tablero.Actualizar is not called meanwhile, but the play clock is not
                // paused here.
                pausado = true;
                cancion.Pause();
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Método encargado de dibujar en pantalla
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            base.GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

	        tablero.Dibujar(spriteBatch, fuentePequena);

            hud.Dibujar(spriteBatch, turno);
            
            //Si está en modo pausa, dibuja su menú
            if (menuPartida != null)
                menuPartida.Dibujar(spriteBatch);
            
            //Si está vigente la ventana de información de inicio o final de nivel, la dibuja
            else if (estado == EstadoAccion.Objetivos || estado==EstadoAccion.Victoria || estado==EstadoAccion.Derrota || estado==EstadoAccion.Desbloquear)
            {
                // The pause menu takes precedence, so while it is open the information window is
                // not drawn, even in these states.
                ventanaInformacion.Dibujar(spriteBatch);
            }

            //Si se está colocando una unidad, dibuja las opciones de cancelar y colocar junto con la frase de ayuda
            if (estado == EstadoAccion.ColocandoUnidad)
            {
                spriteBatch.Draw(texturaBotones, new Vector2(280, 480), Rectangulos.RectanguloBoton(Acciones.BotonVolver), Color.White);
                // Each label is drawn twice, black and then red one pixel lower and to the right,
                // which gives it a shadow.
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Cancelar), new Vector2(329f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Cancelar), new Vector2(330f, 485f), Color.Red);
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Colocar), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Colocar), new Vector2(920f, 485f), Color.Red);
                // The help phrase is centred on x 638 by subtracting half its measured width.
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.FraseColocarUnidad), new Vector2(638f - fuenteNormal.MeasureString(Cadenas.Texto(CTex.FraseColocarUnidad)).X / 2f, 68f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.FraseColocarUnidad), new Vector2(638f - fuenteNormal.MeasureString(Cadenas.Texto(CTex.FraseColocarUnidad)).X / 2f, 70f), Color.Red);
            }
            //Dibuja el menú del nido, el mapa general y las ventanas activas
            if (estado == EstadoAccion.MenuNido)
                menuNido.Dibujar(spriteBatch, tablero.recursos[0]);
            if (estado == EstadoAccion.MapaGeneral)
                mapa.Dibujar(spriteBatch);
            if (ventanaAdvertencia != null)
                ventanaAdvertencia.Dibujar(spriteBatch);
            if (ventanaDetalles != null)
                ventanaDetalles.Dibujar(spriteBatch);

            //Si se ha seleccionado un octaedro en el que hay una unidad del jugador a la que no se le puede dar ninguna orden y en el estado de espera, dibuja el indicado
            //que lanzará la ventana de detalles correspondiente
            if (estado == EstadoAccion.EsperandoOrden && ((tablero.VerUnidadTierra(tablero.casillaSeleccionada) != null && tablero.VerUnidadTierra(tablero.casillaSeleccionada).ejercito == 0 && tablero.VerUnidadTierra(tablero.casillaSeleccionada) != tablero.unidadSeleccionada) ||
                (tablero.VerEstructura(tablero.casillaSeleccionada) != null && tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.Hormiguero && tablero.VerEstructura(tablero.casillaSeleccionada).ejercito == 0)) && !Curar.EsPosibleCurar(tablero))
            {
                // The select hint is shown when the cursor is on an own land unit other than the
                // selected one, or on an own nest, and healing is not possible there.
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Seleccionar), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Seleccionar), new Vector2(920f, 485f), Color.Red);
            }
            //En caso contrario, si hay clicada una unidad con movimientos en el estado de espera, incica la que podría mover en ese momento
            else if (estado == EstadoAccion.EsperandoOrden && tablero.VerCasilla(tablero.casillaSeleccionada).movimiento != 0)
            {
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Mover), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.Mover), new Vector2(920f, 485f), Color.Red);
            }
            //Si no entra en ninguno de ellos y el jugador no puede mover más unidades, indica que se puede finalizar el turno
            else if (sinMovimientos && tablero.fotogramaAccion == -1 && estado == EstadoAccion.EsperandoOrden)
            {
                // The end-turn hint also waits for fotogramaAccion to be -1, not only for
                // sinMovimientos.
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), Rectangulos.RectanguloBoton(Acciones.BotonCancelar), Color.White);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.FinalizarTurno), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, Cadenas.Texto(CTex.FinalizarTurno), new Vector2(920f, 485f), Color.Red);
            }

            //Dibuja la ventana de fin de turno según la velocidad indicada a la misma
            if (!(fotogramaVentanaTurno < 0))
            {
                // The strip is chosen by fotogramaVentanaTurno / 5, so frames 0 to 44 select
                // strips 0 to 8, each Width + 1 pixels further right. Frame 23 uses strip 4, at X
                // + 4 * (Width + 1).
                spriteBatch.Draw(texturaPaneles, new Vector2(100, 100), new Rectangle(Rectangulos.RectanguloBoton(Acciones.VentanaTurno).X + ((Rectangulos.RectanguloBoton(Acciones.VentanaTurno).Width+1) * (fotogramaVentanaTurno / 5)),
                    Rectangulos.RectanguloBoton(Acciones.VentanaTurno).Y, Rectangulos.RectanguloBoton(Acciones.VentanaTurno).Width, Rectangulos.RectanguloBoton(Acciones.VentanaTurno).Height), Color.White);
            }

            //Si se han completado los objetivos lanza la ventana de fin de partida
            if (pantallaFinal != null)
                pantallaFinal.Dibujar(spriteBatch);
            
            spriteBatch.End();
                        
        }

        /// <summary>
        /// Método encargado de liberar la memoria de las texturas cargadas en el juego
        /// </summary>
        protected override void UnloadContent()
        {
            // Unload frees every asset loaded through contenedor, including those handed to
            // tablero and hud.
            contenedor.Unload();
            base.UnloadContent();
        }

        /// <summary>
        /// Libera la música correspondiente a la fase
        /// </summary>
        public void Terminar()
        {
            // The music is stopped immediately so it does not carry past this phase.
            cancion.Stop(AudioStopOptions.Immediate);
            cancion = null;
            UnloadContent();
        }

        /// <summary>
        /// Método que crea la cadena de texto correspondiente a los datos de fin de partida
        /// </summary>
        /// <returns></returns>
        private string GenerarResumenPartida()
        {
            TimeSpan tiempoJuego = tablero.cronometro.Tiempo();
            string minutos;
            string segundos;
            // Minutes and seconds are zero-padded to two digits, and hours come from TotalHours,
            // so they are not capped at 23. 1 h 5 min 7 s prints "1:05:07", and 26 hours print as
            // 26.
            if (tiempoJuego.Minutes < 10)
                minutos = "0" + tiempoJuego.Minutes;
            else
                minutos = "" + tiempoJuego.Minutes;
            if (tiempoJuego.Seconds < 10)
                segundos = "0" + tiempoJuego.Seconds;
            else
                segundos = "" + tiempoJuego.Seconds;
                    
            // The spaces and newlines lay the summary out inside the information window.
            return "\n\n\n          " + Cadenas.Texto(CTex.Turnos) + ": " + turno +
                "                    " + Cadenas.Texto(CTex.Tiempo) + ": " + (int)tiempoJuego.TotalHours + ":" + minutos + ":" + segundos +
                "\n\n          " + Cadenas.Texto(CTex.HormigasPerdidas) + ": " + tablero.estadisticas.unidadesPerdidas +
                "\n          " + Cadenas.Texto(CTex.HormigasEliminadas) + ": " + tablero.estadisticas.unidadesEliminadas +
                "\n\n          " + Cadenas.Texto(CTex.RecursosRecogidos) + ": " + tablero.estadisticas.recursosRecogidos;
        }
    }
}
