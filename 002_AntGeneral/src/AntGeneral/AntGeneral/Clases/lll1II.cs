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
    class lll1II : Microsoft.Xna.Framework.DrawableGameComponent
    {
        //Máquina de estados usada para saber el modo en el que se encuentra el juego en cada turno
        private ll1IIl estado = ll1IIl.ll1I1I;

        private const int velocidadVentanasAdvertencia = 5; //Velocidad de las ventanas de advertencia de cambio de turno
        public Game1 lll1I1; //Referencia al juego
        private SpriteBatch spriteBatch; //Objeto usado para dibujar en pantalla
        public ContentManager lll11I; //Objeto usado para cargar, almacenar y eliminar elementos de memoria

        private SpriteFont fuentePequena; //Fuente usada para dibujar texto de tamaño reducido
        private SpriteFont fuenteNormal; //Fuente usada para dibujar texto de tamaño normal

        public lIll11 llIllI; //Objeto que almacena y gestiona todo lo relativo a los datos del mapa
        private string[] descripcionObjetivos; //Cadenas de texto que describen los objetivos de la partida
        public int llIlIl; //Indica por que turno está la partida

        private int jugadorActivo; //Indica si el jugador es el 0 o el 1
        public Atacar llIlI1; //Gestiona acciones durante el ataque
        public AtacarADistancia llIl1l; //Gestiona acciones durante el ataque a distancia
        public Movimiento llIl1I; //Gestiona accciones durante el movimiento
        public RecogerRecurso llIl11; //Gestiona acciones durante el recogido de recursos
        public Curar llIIll; //Gestiona acciones durante el curado de unidades
        public ConquistarNido llIIlI; //Gestiona acciones durante la conquista de nidos

        private lIl1I1I inteligenciaArtificial; //Objeto que gestiona el turno de la IA
        private MenuPartida menuPartida; //Objeto que dibuja y gestiona el menú de pausa
        private VentanaInformacion ventanaInformacion; //Objeto que dibuja y gestiona la ventana de información con los objetivos del mapa
        private MenuNido menuNido; //Objeto que dibuja y gestiona el menú de los nidos
        private UnidadTipo tipoUnidadSeleccionada; //Almacena el tipo de hormiga elegido en el menú del nido

        private VentanaAdvertencia ventanaAdvertencia; //Objeto que dibuja y gestiona la ventana de advertencia de cambio de turno
        private PantallaFinal pantallaFinal; //Objeto que dibuja y gestiona la ventana de finalización del juego
        private lII1111 hud; //Objeto usado para controlar el HUD
        private Mapa mapa; //Objeto que dibuja y gestiona el mapa activo
        private VentanaDetalles ventanaDetalles; //Objeto que dibuja y gestiona una ventana de detalles durante el turno de un jugador

        private DatosNivel datosNivel; //Objeto que almacena los datos del mapa cargado
        private Microsoft.Xna.Framework.Audio.Cue cancion; //Objeto usado para controlar las canciones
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
        public lll1II(Game game) : base(game) 
        {
            lll1I1 = (Game1)game;
            //Crea su objeto propio del gestor de contenidos
            lll11I = new ContentManager(lll1I1.Services, "Content");
        }

        /// <summary>
        /// Método que inicializa los diferentes componentes del juego en esta fase
        /// </summary>
        public override void Initialize()
        {
            bool cargaFallida = false;
            SaveGame partidaGuardada;
            //Si existe una partida cargada, la carga
            if (lll1I1.l1I.Contains("Save"))
            {
                partidaGuardada = VentanaCargarGuardar.CargarPartida(lll1I1.l1I + ".sav", lll1I1.lll);
                if (!(partidaGuardada.Equals(default(SaveGame))))
                {
                    datosNivel = lll11I.Load<DatosNivel>("Niveles/" + partidaGuardada.mapa);
                }
                else
                {
                    cargaFallida = true;
                    datosNivel = lll11I.Load<DatosNivel>("Niveles/level01");
                }
            }
            //Si no, carga los datos de mapa correspondientes
            else
            {
                partidaGuardada = new SaveGame();
                datosNivel = lll11I.Load<DatosNivel>("Niveles/" + lll1I1.l1I);
            }
            llIllI = new lIll11(datosNivel.numeroColumnas, datosNivel.numeroFilas, datosNivel.plano, 2);

            int i;
            Unidad unidad;
            int indice;

            //Si no está cargada la partida o ha fallado al cargar una, usamos los datos del mapa y posicionamos sus estructuras y unidades
            if (!(lll1I1.l1I.Contains("Save")) || cargaFallida)
            {
                for (i = 0; i < datosNivel.ejercito1.Length; i++)
                {
                    llIllI.l11I11(new Unidad(0, datosNivel.ejercito1[i].posicion, (MovimientosHexagono)datosNivel.ejercito1[i].direccion, datosNivel.ejercito1[i].nombre, (UnidadTipo)datosNivel.ejercito1[i].tipo, datosNivel.ejercito1[i].unidades));
                }
                for (i = 0; i < datosNivel.ejercito2.Length; i++)
                {
                    llIllI.l11I11(new Unidad(1, datosNivel.ejercito2[i].posicion, (MovimientosHexagono)datosNivel.ejercito2[i].direccion, datosNivel.ejercito2[i].nombre, (UnidadTipo)datosNivel.ejercito2[i].tipo, datosNivel.ejercito2[i].unidades));
                }
                for (i = 0; i < datosNivel.estructuras.Length; i++)
                {
                    llIllI.lll1111(new Estructura(datosNivel.estructuras[i].posicion, datosNivel.estructuras[i].ejercito, (EstructurasTipos)datosNivel.estructuras[i].tipo, datosNivel.estructuras[i].cantidad));
                }
                llIllI.lIlI11 = datosNivel.recursos;
                llIlIl = 1;
                llIllI.lIIlI1 = new Cronometro();
                llIllI.modoFacil = lll1I1.modoFacil;

            }//Si se ha cargo una partida sin inconvenientes, carga todas sus variables a traves de su SaveGame
            else
            {
                for (i = 0; i < partidaGuardada.ejercito1.Length; i++)
                {
                    unidad = new Unidad(0, partidaGuardada.ejercito1[i].posicion, partidaGuardada.ejercito1[i].direccion, partidaGuardada.ejercito1[i].nombre, partidaGuardada.ejercito1[i].tipo);
                    unidad.vida = partidaGuardada.ejercito1[i].vida;
                    unidad.puntosAccionResistenciaActual = partidaGuardada.ejercito1[i].resistenciaTotal;
                    unidad.puntosAccionVelocidadActual = partidaGuardada.ejercito1[i].resistenciaTurno;
                    unidad.numeroAtaquesActual = partidaGuardada.ejercito1[i].numeroAtaques;
                    unidad.numeroMovimientosActual = partidaGuardada.ejercito1[i].numeroMovimeintos;

                    llIllI.l11I11(unidad);
                }
                for (i = 0; i < partidaGuardada.ejercito2.Length; i++)
                {
                    unidad = new Unidad(1, partidaGuardada.ejercito2[i].posicion, partidaGuardada.ejercito2[i].direccion, partidaGuardada.ejercito2[i].nombre, partidaGuardada.ejercito2[i].tipo);
                    unidad.vida = partidaGuardada.ejercito2[i].vida;
                    unidad.puntosAccionResistenciaActual = partidaGuardada.ejercito2[i].resistenciaTotal;
                    unidad.puntosAccionVelocidadActual = partidaGuardada.ejercito2[i].resistenciaTurno;
                    unidad.numeroAtaquesActual = partidaGuardada.ejercito2[i].numeroAtaques;
                    unidad.numeroMovimientosActual = partidaGuardada.ejercito2[i].numeroMovimeintos;

                    llIllI.l11I11(unidad);
                }
                for (i = 0; i < partidaGuardada.estructuras.Length; i++)
                {
                    llIllI.lll1111(new Estructura(partidaGuardada.estructuras[i].posicion, partidaGuardada.estructuras[i].ejercito, partidaGuardada.estructuras[i].tipo, partidaGuardada.estructuras[i].cantidad));
                }
                llIllI.lIlI11 = partidaGuardada.recursos;
                llIlIl = partidaGuardada.turno;
                lll1I1.l1I = partidaGuardada.mapa;
                llIllI.lIIlI1 = new Cronometro(new TimeSpan(partidaGuardada.tiempojuego));
                llIllI.lIIlII = partidaGuardada.estadisticas;
                if ((partidaGuardada.modFacil == null || !partidaGuardada.modFacil.Value))
                    llIllI.modoFacil = false;
                else llIllI.modoFacil = true;
            }
            //Hayamos el componente correspondiente a las condiciones de victoria y derrota.
            llIllI.lIlII1 = new CondicionVictoriaDerrota((CondicionesVictoria)datosNivel.condVictoria, datosNivel.condVictoriaInf, (CondicionesDerrota)datosNivel.condDerrota, datosNivel.condDerrotaInf);
            
            //Almacenamos la descripción de los objetivos del mapa
            descripcionObjetivos = datosNivel.descripcion;
            datosNivel = null;
            //Actalizamos las posiciones de las unidades en ambos ejercitos
            llIllI.llIlI11(0);
            llIllI.llIlI11(1);

            jugadorActivo = 0;
            inteligenciaArtificial = new lIl1I1I(this);
            hud = new lII1111(llIllI);
            turnoInicial = llIlIl;
            cancion = ll1l11I.ll1IlIl.GetCue("Musica02");
            cronometroMusica = new Cronometro();
            //Establecemos el valor de velocidad de la ventana de fin de turno
            fotogramaVentanaTurno = -10;
            sinMovimientos = false;

            //Recorremos el mapa buscando una estructura del jugador o, si no la hay, una unidad suya con la que comenzar el turno
            for (indice = 0x00; indice < 100 && (!(llIllI.lIlI1I[indice] != null && (int)llIllI.lIlI1I[indice].tipo == 0) || llIllI.lIlI1I[indice].ejercito == 1); indice++) ;
            if (indice < 100)
            {
                llIllI.lIl1ll = llIllI.lIlI1I[indice].posicion;
                llIllI.l1l1I1(llIllI.lIl1ll);
            }
            else
            {
                for (indice = 0; indice < 100 && (llIllI.lIlI1l[0, indice] == null || llIllI.lIlI1l[0, indice].ejercito == 1); indice++) ;
                if (indice < 100)
                {
                    llIllI.lIl1ll = llIllI.lIlI1l[0, indice].posicion;
                    llIllI.l1l1I1(llIllI.lIl1ll);
                }
            }
            
            if (cargaFallida)
            {
                lll1I1.l1 = lIII.llllI;
            }
            base.Initialize();
        }

        /// <summary>
        /// Carga las texturas y fuentes necesarias para el juego
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(base.GraphicsDevice);
            fuentePequena = lll11I.Load<SpriteFont>("Fuentes/NormalS14");
            fuenteNormal = lll11I.Load<SpriteFont>("Fuentes/Normal18");
            texturaBotones = lll11I.Load<Texture2D>("Graficos/Botones");
            texturaPaneles = lll11I.Load<Texture2D>("Graficos/Paneles");
            llIllI.llI111I(lll11I);
            hud.lI1lIll(lll11I);
            //Mientras dure el mensaje se mantiene el juego pausado inicialmente. Esto con el fin de evitar problemas con la carga del contenido y la pausa ya asignada
            ventanaInformacion = new VentanaInformacion(lll11I, descripcionObjetivos[(int)(short)lIlI11I.lIlI111]);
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
                if (pausado && estado != ll1IIl.ll1I1l)
                {
                    pausado = false;
                    cancion.Resume();
                }
                //Si estamos en estado de espera, atenderá las órdenes del jugador
                if (estado == ll1IIl.ll1III)
                {
                    //Si ha derrotado al enemigo, mostrará la ventana con fin de partida y actualizará el nivel máximo disponible
                    if (llIllI.llII11l())
                    {
                        //Si es la última misión y estamos en el modo demo, dará unas opciones al jugador. 1 para desbloquear el juego completo y 2 para abandonar la partida y volver al menú
                        if (lll1I1.l1I == "Level03" && Guide.IsTrialMode)
                        {
                            ventanaInformacion = new VentanaInformacion(lll11I, lIlI11I.lIl1II1(CTex.DesbloquearJuego), "\n\n\n\n"+lIlI11I.lIl1II1(CTex.DesbloquearMensaje));
                            estado = ll1IIl.lIll1l;
                        }
                        else
                        {
                            ventanaInformacion = new VentanaInformacion(lll11I, lIlI11I.lIl1II1(CTex.Victoria), GenerarResumenPartida());
                            estado = ll1IIl.ll11ll;
                            //Silenciamos la música
                            cancion.Stop(AudioStopOptions.Immediate);
                            //Pasamos a sonar la música de victoria
                            cancion = ll1l11I.ll1IlIl.GetCue("Victoria");
                            cancion.Play();
                            llIllI.lIIlI1.Pausa();

                            //Si el nivel completado es el último alcanzado, actualiza la variable del nivel máximo alcanzado
                            int nivelCompletado = lll1I1.l1I[lll1I1.l1I.Length-1]-48;
                            if(nivelCompletado==0)
                                nivelCompletado=9;
                            if (lll1I1.l11 < nivelCompletado + 1)
                            {
                                lll1I1.l11 = nivelCompletado + 1;
                                lll1I1.lIlI();
                            }
                        }
                       
                    }
                    //Si ha sido derrotado, muestra la ventana de derrota y deja de actualizar las unidades del jugador y suena la música de derrota
                    else if (llIllI.llI1lll(llIlIl))
                    {
                        ventanaInformacion = new VentanaInformacion(lll11I, lIlI11I.lIl1II1(CTex.Derrota), GenerarResumenPartida());
                        estado = ll1IIl.ll11lI;
                        cancion.Stop(AudioStopOptions.Immediate);
                        cancion = ll1l11I.ll1IlIl.GetCue("Derrota");
                        cancion.Play();
                        llIllI.lIIlI1.Pausa();
                    }
                    //Si ha pulsado la tecla o el botón de retorno, abre el menú de pausa y detiene el cronómetro y la música
                    else if (ll1II1I.ll11Ill(Keys.Escape) || ll1II1I.ll11Ill(Buttons.Start))
                    {
                        estado = ll1IIl.ll1I1l;
                        menuPartida = new MenuPartida(lll11I, this);
                        llIllI.lIIlI1.Pausa();
                        pausado = true;
                        cancion.Pause();
                    }
                    //Si ha pulsado la tecla o el botón para ver la información del mapa, lanzando la ventana de información correspondiente
                    else if (ll1II1I.ll11Ill(Keys.I) || ll1II1I.ll11Ill(Buttons.Back))
                    {
                        ventanaInformacion = new VentanaInformacion(lll11I, (descripcionObjetivos[(int)(short)lIlI11I.lIlI111]));
                        estado = ll1IIl.ll1I1I;
                    }
                    //Si ha pulsado la tecla o el botón para ver el mapa general, cargando los componentes correspondiente de la clase Mapa
                    else if (ll1II1I.ll11Ill(Keys.M) || ll1II1I.ll11Ill(Buttons.DPadUp))
                    {
                        mapa = new Mapa(llIllI);
                        mapa.CargarTexturas(lll11I);
                        estado = ll1IIl.lIllIl;
                    }
                    //Si ha pulsado la tecla o el botón de fin de turno, lanzando la ventana correspondiente
                    else if (ll1II1I.ll11Ill(Keys.Enter) || ll1II1I.ll11Ill(Buttons.Y))
                    {
                        ventanaAdvertencia = new VentanaAdvertencia(lll11I, lIlI11I.lIl1II1(CTex.AdvertenciaFinalizarTurno), lIlI11I.lIl1II1(CTex.Si), lIlI11I.lIl1II1(CTex.No));
                        estado = ll1IIl.ll11l1;
                    }
                    //Si ha pulsado la tecla o el botón para ver los datos de la unidad clicada, lanzando la ventana correspondiente
                    else if ((ll1II1I.ll11Ill(Keys.X) || ll1II1I.ll11Ill(Buttons.X)) && llIllI.lllllI1(llIllI.lIl1ll) != null && llIllI.llIIIll(llIllI.lIl1ll, 0))
                    {
                        ventanaDetalles = new VentanaDetalles(lll11I, llIllI.lllllI1(llIllI.lIl1ll).tipoUnidad, llIllI.lllllI1(llIllI.lIl1ll).ejercito, llIllI.modoFacil);
                        estado = ll1IIl.lIllII;
                    }
                    //Si ha pulsado la tecla o el botón para ejecutar una acción en el punto marcado
                    else if (ll1II1I.ll11Ill(Keys.Space) || ll1II1I.ll11Ill(Buttons.A))
                    {
                        //Si está clicando una unidad con la que hay que mover, lanza la clase correspondiente
                        if (llIllI.lIl1lI != null && llIllI.l1llII(llIllI.lIl1ll).movimiento > 0)
                        {
                            llIllI.llll1ll();
                            llIl1I = new Movimiento(llIllI.lIl1lI, llIllI.lIl1ll, llIllI, null);
                            estado = ll1IIl.ll1I11;
                        }
                        //Si hay que atacar con la unidad activa sobre el objetivo clicado
                        else if (Atacar.EsPosibleAtacar(llIllI))
                        {
                            llIlI1 = new Atacar(llIllI.lIl1lI, llIllI.lllllI1(llIllI.lIl1ll), llIllI);
                            estado = ll1IIl.ll111l;
                        }
                        //Si hay que recoger recursos con la unidad activa sobre el objetivo clicado
                        else if (RecogerRecurso.EsPosibleRecogerRecursos(llIllI))
                        {
                            llIl11 = new RecogerRecurso(llIllI.lIl1lI, llIllI.llIllII(llIllI.lIl1ll), llIllI);
                            estado = ll1IIl.ll1111;
                        }
                        //Si hay que curar a la unidad clicada
                        else if (Curar.EsPosibleCurar(llIllI))
                        {
                            llIIll = new Curar(llIllI.lIl1lI, llIllI.lllllI1(llIllI.lIl1ll), llIllI);
                            estado = ll1IIl.lIllll;
                        }
                        //Si hay que atacar a distancia con la unidad activa sobre el objetivo clicado
                        else if (AtacarADistancia.EsPosibleAtacar(llIllI))
                        {
                            llIl1l = new AtacarADistancia(llIllI.lIl1lI, llIllI.lllllI1(llIllI.lIl1ll), llIllI);
                            estado = ll1IIl.ll111I;
                        }
                        //Si hay que ocupar un nido enemigo con la unidad activa sobre el nido seleccionado
                        else if (ConquistarNido.EsPosibleAtacar(llIllI))
                        {
                            llIIlI = new ConquistarNido(llIllI.lIl1lI, llIllI.llIllII(llIllI.lIl1ll), llIllI);
                            estado = ll1IIl.lIllI1;
                        }
                        //Si no se ha cumplido ninguno de los casos anteriores, es el turno de seleccionar
                        else if (llIllI.lllllI1(llIllI.lIl1ll) != null && llIllI.lllllI1(llIllI.lIl1ll).ejercito == 0)
                        {
                            llIllI.lllllIl(llIllI.lllllI1(llIllI.lIl1ll));
                            llIllI.lIl1l1 = null;
                        }
                        //Si hay seleccionada una estructura de nido del jugador en el que no se puede actuar (que no esté depositando) y se ha apretado el botón, lo selecciona
                        else if (llIllI.llIllII(llIllI.lIl1ll) != null && (int)llIllI.llIllII(llIllI.lIl1ll).tipo == 0 && llIllI.llIllII(llIllI.lIl1ll).ejercito == 0)
                        {
                            llIllI.llll1ll();
                            llIllI.lIl1l1 = llIllI.llIllII(llIllI.lIl1ll);
                            llIllI.lIl1lI = null;
                            menuNido = new MenuNido(llIllI.lIl1l1.cantidad, llIllI.modoFacil);
                            menuNido.CargarTexturas(lll11I);
                            estado = ll1IIl.lIlllI;
                            //Se supone que si ha seleccionado un nido, ha clicado en el, por lo que no puede hacer mover más unidades
                            sinMovimientos = false;
                        }
                    }

                    //Como está en estado de espera, siempre actualiza la posición del curosr con la última entrada 
                    llIllI.l11Ill(ll1II1I.lIlllll(), gameTime.ElapsedGameTime);
                    //Si ha apretado estas casillas, el cursor intentará desplazarse al octaedro más cercano en la dirección correspondiente
                    if (ll1II1I.ll11I1l(Keys.Up))
                        llIllI.l1lIIl(MovimientosHexagono.Arriba, gameTime.ElapsedGameTime);
                    else if (ll1II1I.ll11I1l(Keys.Down))
                        llIllI.l1lIIl(MovimientosHexagono.Abajo, gameTime.ElapsedGameTime);
                    else if (ll1II1I.ll11I1l(Keys.Left))
                        llIllI.l1lIIl(MovimientosHexagono.Izquierda, gameTime.ElapsedGameTime);
                    else if (ll1II1I.ll11I1l(Keys.Right))
                        llIllI.l1lIIl(MovimientosHexagono.Derecha, gameTime.ElapsedGameTime);
                    //Además, el cursor siempre actualiza su posición siguiendo la dirección de la palanca analógica izquierda del mando del jugador
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);

                    //Si se ha pulsado el botón de centrar cámara, centrará la cámara sobre la unidad seleccionada o sobre el cursor
                    if(ll1II1I.ll11Ill(Buttons.LeftStick))
                    {
                        if (llIllI.lIl1lI != null)
                        {
                            llIllI.l1l1I1(llIllI.lIl1lI.posicion);
                            llIllI.lIl1ll = llIllI.lIl1lI.posicion;
                        }
                        else if (llIllI.lIl1l1 != null)
                        {
                            llIllI.l1l1I1(llIllI.lIl1l1.posicion);
                            llIllI.lIl1ll = llIllI.lIl1l1.posicion;
                        }
                        else
                            llIllI.l1l1I1(llIllI.lIl1ll);
                    }
                    //Si el jugador ha pulsado el botón de reseteo de cámara, colocando al cursor sobre el octaedro que contiene el punto en el que está llendo a trazar la cámara
                    if (ll1II1I.ll11Ill(Buttons.RightStick))
                    {
                        llIllI.lIl1ll = new Point((int)(llIllI.lIIllI.X / llIllI.lIl1II) + 10, (int)(llIllI.lIIllI.Y / llIllI.lIl1I1) + 3);
                    }
                    //Atiende la tecla o el botón de selección
                    if (ll1II1I.ll11Ill(Keys.S) || ll1II1I.ll11Ill(Buttons.RightShoulder))
                        llIllI.l111II();
                    //Atiende la tecla o el botón de cancelación
                    if (ll1II1I.ll11Ill(Keys.A) || ll1II1I.ll11Ill(Buttons.LeftShoulder))
                        llIllI.l11111();

                    //Comprueba qué sprite debe poner para indicar la acción que realizará el botón de acción si lo pulsa
                    if (Atacar.EsPosibleAtacar(llIllI))
                        llIllI.l1ll11(llIllI.lIl1ll, 0);
                    else if (RecogerRecurso.EsPosibleRecogerRecursos(llIllI))
                        llIllI.l1ll11(llIllI.lIl1ll, 1);
                    else if (Curar.EsPosibleCurar(llIllI))
                        llIllI.l1ll11(llIllI.lIl1ll, 2);
                    else if (AtacarADistancia.EsPosibleAtacar(llIllI))
                        llIllI.l1ll11(llIllI.lIl1ll, 3);
                    else if (ConquistarNido.EsPosibleAtacar(llIllI))
                        llIllI.l1ll11(llIllI.lIl1ll, 0);
                    else
                        llIllI.l1lIl1();

                    //Si ha apretado el botón para abandonar selección, desactiva todas las selecciones posibles menos la de la casilla en la que está el cursor
                    if (ll1II1I.ll11Ill(Keys.B) || ll1II1I.ll11Ill(Buttons.B))
                    {
                        llIllI.llll1ll();
                        llIllI.lIl1lI = null;
                        llIllI.lIl1l1 = null;
                    }

                    //Si al atender la entrada del jugador, comprueba que ya no le queda ninguna unidad con movimientos por hacer, establece sinMovimientos como true
                    if (!sinMovimientos)
                    {
                        int i;
                        for (i = 0; i < 100 && !(llIllI.lIlI1l[0, i] != null && llIllI.lIlI1l[0, i].puntosAccionVelocidadActual > 1 && llIllI.lIlI1l[0, i].numeroMovimientosActual != 0); i++);
                        if (i == 100)
                            sinMovimientos = true;
                    }

                }//Si estamos en estado de IA, seguimos los algortimos para su turno en la clase correspondiente
                else if (estado == ll1IIl.ll1II1)
                {
                    estado = inteligenciaArtificial.lIIlIII(llIllI);
                }
                //Si estamos en estado de pausa, atendemos las instrucciones del jugador: reanudar, salir sin guardar o guardar y salir
                else if (estado == ll1IIl.ll1I1l)
                {
                    switch (menuPartida.Actualizar())
                    {
                        //Si ha elegido salir, lanzamos el estado de salida
                        case -1:
                            menuPartida = null;
                            lll1I1.l1 = lIII.llllI;
                            break;
                        //Si ha elegido reanudar, retroceemos el estado del juego y reiniciamos en cronómetro de juego
                        case 1:
                            menuPartida = null;
                            estado = ll1IIl.ll1III;
                            llIllI.lIIlI1.Reanudar();
                            cancion.Resume();
                            pausado = false;
                            break;
                        //Si lo ha guardado y después ha salido, cambiamos el estado del juego
                        case -2:
                            menuPartida = null;
                            lll1I1.l1 = lIII.llll1;
                            break;
                    }
                }
                //Si estamos en estado de victoria o derrota, leemos la salida de la ventana correspondiente y actuamos en consecuencia
                else if (estado == ll1IIl.ll11ll || estado == ll1IIl.ll11lI)
                {
                    int opcion = ventanaInformacion.Actualizar();
                    //Si sigue siendo -1, no ha finalizado aún
                    if (!(opcion < 1))
                    {
                        //Si ha ganado y ha aceptado, marca el estado de salida
                        if (estado == ll1IIl.ll11ll)
                        {
                            //Si ha aceptado volver al menú, cambia el nivel del juego por el siguiente y actualiza el estado del juego para la salida
                            if (opcion == 1)
                            {
                                lll1I1.modoFacil = llIllI.modoFacil;
                                if (lll1I1.l1I == "Level01")
                                {
                                    lll1I1.l1I = "Level02";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level02")
                                {
                                    lll1I1.l1I = "Level03";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level03" && !Guide.IsTrialMode)
                                {
                                    lll1I1.l1I = "Level04";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level04")
                                {
                                    lll1I1.l1I = "Level05";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level05")
                                {
                                    lll1I1.l1I = "Level06";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level06")
                                {
                                    lll1I1.l1I = "Level07";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level07")
                                {
                                    lll1I1.l1I = "Level08";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level08")
                                {
                                    lll1I1.l1I = "Level09";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level09")
                                {
                                    lll1I1.l1I = "Level10";
                                    lll1I1.l1 = lIII.llll1;
                                }
                                else if (lll1I1.l1I == "Level10")
                                {
                                    estado = ll1IIl.lIll1I;
                                    pantallaFinal = new PantallaFinal(lll11I);
                                    cancion.Stop(AudioStopOptions.Immediate);
                                }
                                else
                                {
                                    lll1I1.l1 = lIII.llllI;
                                    estado = ll1IIl.ll11II;
                                }
                            }
                            else
                                lll1I1.l1 = lIII.llll1;
                        }
                        //Si está perdido
                        else
                        {
                            //Vuelve al menú principal
                            if (opcion == 1)
                            {
                                lll1I1.l1 = lIII.llllI;
                                estado = ll1IIl.ll11II;
                                ventanaInformacion = null;
                            }
                            else
                                lll1I1.l1 = lIII.llll1;
                        }
                    }
                }
                //Si la ventana informativa de nivel se ha cerrado, pasa a modo de espera y borra la ventana de memoria
                else if (estado == ll1IIl.ll1I1I)
                {
                    if (ventanaInformacion.Actualizar() == 1)
                    {
                        estado = ll1IIl.ll1III;
                        ventanaInformacion = null;
                    }
                }
                //Si el jugador ha elegido desbloquear el modo completo y se ha ganado, atenderemos lo que se marque en la ventana correspondiente
                else if (estado == ll1IIl.lIll1l)
                {
                    //Si el jugador ha elegido desbloquear el juego y tiene conexión, lanza la venta de compra de Xbox Live, siempre y cuando no esté aún abierta
                    switch(ventanaInformacion.Actualizar())
                    {
                        case 1:
                            try
                            {
                                if (!Guide.IsVisible && Guide.IsTrialMode && (Gamer.SignedInGamers[ll1II1I.ll11lll] != null && Gamer.SignedInGamers[ll1II1I.ll11lll].IsSignedInToLive))
                                {
                                    Guide.ShowMarketplace(ll1II1I.ll11lll);
                                }
                            }
                            catch { }
                            break;
                        //Si ha elegido cancelar, sale de la partida
                        case 2:
                            lll1I1.l1 = lIII.llllI;
                            ventanaInformacion = null;
                            estado = ll1IIl.ll11II;
                            break;
                    }
                    //Si ha comprado el juego, vuelve a la ventana de victoria
                    if (!Guide.IsTrialMode)
                    {
                        estado = ll1IIl.ll1III;
                        ventanaInformacion = null;
                        lll1I1.l11 = 4;
                    }
                }
                //Si estamos viendo los detalles de la unidad seleccionada
                else if (estado == ll1IIl.lIllII)
                {
                    if(ventanaDetalles.Actualizar()==1)
                    {
                        estado = ll1IIl.ll1III;
                        ventanaDetalles = null;
                    }
                }
                //Si estamos sobre un nido propio
                else if (estado == ll1IIl.lIlllI)
                {
                    int unidadElegida = menuNido.Actualizar();
                    //Si el resultado es -1, hemos salido del menú sin elegir unidad y se marca el estado de espera
                    if (unidadElegida == -1)
                    {
                        estado = ll1IIl.ll1III;
                        menuNido = null;
                    }
                    //Si hemos elegido una unidad y se tiene la cantidad de recursos necesaria, pasamos al estado de colocación de la unidad
                    else if (unidadElegida >= 0 && llIllI.lIlI11[0] >= Unidad.PrecioUnidad((UnidadTipo)unidadElegida))
                    {
                        estado = ll1IIl.lIlll1;
                        tipoUnidadSeleccionada = (UnidadTipo)unidadElegida;
                        //Movemos el cursor a la posición de colocación y ajustamos la cámara
                        llIllI.llIll11(llIllI.lIl1l1.posicion);
                    }
                }
                //En este estado, estamos esperando a que el jugador seleccione un octaedro en el que colocar una unidad
                else if (estado == ll1IIl.lIlll1)
                {
                    //Si ha elegido cancelar la selección, vuelve al estado espera
                    if (ll1II1I.ll11Ill(Keys.B) || ll1II1I.ll11Ill(Buttons.B))
                    {
                        estado = ll1IIl.ll11II;
                        llIllI.llll1ll();
                        menuNido = null;
                    }

                    //Si la casilla es posible y se tiene la cantidad de recursos necesaria, coloca la unidad y finaliza su turno
                    if (ll1II1I.ll11Ill(Keys.Space) || ll1II1I.ll11Ill(Buttons.A))
                    {
                        if (!(llIllI.l1llII(llIllI.lIl1ll).movimiento < 1))
                        {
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
                            llIllI.l11I11(new Unidad(0, llIllI.lIl1ll, MovimientosHexagono.Abajo, nombreUnidad, tipoUnidadSeleccionada));
                            llIllI.lIlI11[0] -= Unidad.PrecioUnidad(tipoUnidadSeleccionada);
                            //Muestra el cambio de la cantidad de recursos
                            llIllI.lIIlIl.Add(new IconosYTextos(llIllI.lIl1l1.posicion, new Vector2(70f, 5f), "-" + Unidad.PrecioUnidad(tipoUnidadSeleccionada), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3f));
                            //Pasa al estado de espera y termina su movimientos
                            estado = ll1IIl.ll11II;
                            menuNido = null;
                            llIllI.lllllI1(llIllI.lIl1ll).puntosAccionVelocidadActual = 0;
                            llIllI.llll1ll();

                        }
                    }

                    //Actualiza la posición del cursor con la entrada del jugador y los desplazamientos de cámara necesarios
                    llIllI.l11Ill(ll1II1I.lIlllll(), gameTime.ElapsedGameTime);
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);
                }
                //En este estado se está moviendo una unidad
                else if (estado == ll1IIl.ll1I11)
                {
                    estado = llIl1I.Actualizar();
                    //Si se ha apretado el botón correspondiente, se finaliza el movimiento
                    if (ll1II1I.ll11Ill(Keys.Space) || ll1II1I.ll11Ill(Buttons.A))
                    {
                        llIl1I.finalizarMovimiento();
                        estado = ll1IIl.ll11II;
                    }
                    //Si ha finalizado el movimiento, restaura tipo Movimiento y la permite seguir moviendo si le quedan puntos
                    if (estado == ll1IIl.ll11II)
                    {
                        llIl1I = null;
                        if (llIllI.lIl1lI != null && llIllI.lIl1lI.numeroMovimientosActual > 0)
                            llIllI.llllIl1(llIllI.lIl1lI);
                    }

                    //Actualiza la posición del cursor con la entrada del jugador y los desplazamientos de cámara necesarios
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al ataque cuerpo a cuerpo
                else if (estado == ll1IIl.ll111l)
                {
                    estado = llIlI1.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo Atacar
                    if (!(estado == ll1IIl.ll111l))
                        llIlI1 = null;
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al ataque a distancia
                else if (estado == ll1IIl.ll111I)
                {
                    estado = llIl1l.Actualizar();
                    //Cuando ha finalizado, anula la referencia del ataque cuerpo a cuerpo
                    if (!(estado == ll1IIl.ll111I))
                        llIlI1 = null;
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al recogido de recursos
                else if (estado == ll1IIl.ll1111)
                {
                    estado = llIl11.Actualizar();
                    //Cuando ha finalizado, anula la referencia del ataque cuerpo a cuerpo
                    if (!(estado == ll1IIl.ll1111))
                        llIlI1 = null;
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos al curado
                else if (estado == ll1IIl.lIllll)
                {
                    estado = llIIll.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo Curar
                    if (!(estado == ll1IIl.lIllll))
                        llIIll = null;
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);
                }
                //En este estado pasamos a la conquista de nidos
                else if (estado == ll1IIl.lIllI1)
                {
                    estado = llIIlI.Actualizar();
                    //Cuando ha finalizado, deshabilita el tipo ConquistarNido
                    if (!(estado == ll1IIl.lIllI1))
                        llIIlI = null;
                    llIllI.l1lIIl(ll1II1I.ll11111(), gameTime.ElapsedGameTime);
                }
                //Si estamos en el estado de aviso de fin de turno
                else if (estado == ll1IIl.ll11l1)
                {
                    switch (ventanaAdvertencia.Actualizar())
                    {
                        //Si se ha seleccionado aceptar, borra al memoria la ventana, canceela la selección y prepara el estado de finalización de turno
                        case 1:
                            llIllI.llll1ll();
                            llIllI.lIl1lI = null;
                            llIllI.lIl1l1 = null;
                            llIllI.l1lIl1();
                            estado = ll1IIl.ll11Il;
                            ventanaAdvertencia = null;
                            sinMovimientos = false;
                            fotogramaVentanaTurno = -9;
                            break;
                        //Si se ha elegido cancelar, borra la ventana y vuelve al estado de espera
                        case 2:
                            estado = ll1IIl.ll11II;
                            ventanaAdvertencia = null;
                            break;

                    }
                }
                //En este estado se avanza al siguiente turno
                else if (estado == ll1IIl.ll11Il)
                {
                    //Si es turno del jugador, pasa las estructuras al ejecurito correspondiente y actualiza los datos y sus estadísticas con Iniciar Turno
                    //Después avanza el turno y establece el estado de inicio del presente turno
                    if (jugadorActivo == 1)
                    {
                        Unidad.IniciarTurno(llIllI.lIlI1l, 0);
                        jugadorActivo = 0;
                        llIllI.llIlI11(0);
                        llIllI.llIlI11(1);
                        llIlIl++;
                        estado = ll1IIl.ll11I1;
                        //Comprueba si hay que centrar la cámara en la unidad logística o en la primera unidad (una de uno de los extremos) en la que se podría actuar distinta de la activa
                        if (!llIllI.l11lI1(llIllI.lIl1ll))
                            llIllI.l1l11I(llIllI.lIl1ll);
                        if (!llIllI.l11l1l(llIllI.lIl1ll))
                            llIllI.l1Illl(llIllI.lIl1ll);
                        //Muestra la ventana que avisará del cambio de turno y restaura la posición de la misma
                        ventanaAdvertencia = new VentanaAdvertencia(lll11I, lIlI11I.lIl1II1(CTex.Turno)+" "+llIlIl, lIlI11I.lIl1II1(CTex.Continuar), "");
                        fotogramaVentanaTurno = -10;
                    }
                    //Si es el turno de la IA, pasa las estructuras al ejecurito correspondiente y actualiza los datos y sus estadísticas con Iniciar Turno
                    //Después establece el jugador para el turno de IA y establece la posción del mapa en modo de espera para la IA
                    else
                    {
                        Unidad.IniciarTurno(llIllI.lIlI1l, 1);
                        jugadorActivo = 1;
                        estado = ll1IIl.ll1II1;
                        llIllI.llIlI11(0);
                        llIllI.llIlI11(1);
                        llIllI.llIlIIl(1);
                    }
                }
                //En este estado avanza la ventana de transición de fin de turno
                else if (estado == ll1IIl.ll11I1)
                {
                    int resultado = ventanaAdvertencia.Actualizar();
                    //Mientras devuelva -1 la ventana aún no ha finalizado
                    if (resultado != 1)
                    {
                    }
                    //Cuando esta ha finalizado, se elimina la ventana de memoria y la cámara restaura su posición en el centro del mapa
                    else
                    {
                        estado = ll1IIl.ll1III;
                        ventanaAdvertencia = null;
                        llIllI.llIlIIl(0);
                    }
                }
                //En este estado pasamos al modo de espera
                else if (estado == ll1IIl.ll11II)
                {
                    //Vuelve a la espera del jugador o de la IA según a quién le toque
                    if (jugadorActivo == 0)
                        estado = ll1IIl.ll1III;
                    else
                        estado = ll1IIl.ll1II1;
                }
                //Si el mapa general está abierto, elimina su referencia cuando vuelve al estado de espera
                else if (estado == ll1IIl.lIllIl)
                {
                    if (mapa.Actualizar() == 0)
                    {
                        estado = ll1IIl.ll11II;
                        mapa = null;
                    }
                }
                else if (estado == ll1IIl.lIll1I)
                {
                    switch (pantallaFinal.Actualizar())
                    {
                        case 1:
                            lll1I1.l1 = lIII.llllI;
                            estado = ll1IIl.ll11II;
                            break;
                    }
                }
                            
                //Actualiza los el movimiento de la cámara y las animaciones
                llIllI.lI1l11(gameTime.ElapsedGameTime);
                //Si pasa la velocidad de aparición, reinicia la ventana de fin de turno
                if (!(fotogramaVentanaTurno < -9))
                {
                    fotogramaVentanaTurno++;
                    if (!(fotogramaVentanaTurno < 45))
                        fotogramaVentanaTurno = 0;
                }
                if (cancion != null && cancion.IsStopped && estado != ll1IIl.ll11ll && estado != ll1IIl.ll11lI && estado != ll1IIl.lIll1I && cronometroMusica == null)
                {
                    cronometroMusica = new Cronometro();
                    cancion = ll1l11I.ll1IlIl.GetCue("Musica02");
                }
                else if (cronometroMusica != null && cronometroMusica.Tiempo().TotalSeconds > 2 && estado != ll1IIl.ll11ll && estado != ll1IIl.ll11lI && estado != ll1IIl.lIll1I && estado != ll1IIl.ll1I1l)
                {
                    cancion.Play();
                    cronometroMusica = null;
                }
            }
            else if(!pausado)
            {                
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

	        llIllI.llI1lII(spriteBatch, fuentePequena);

            hud.lI1lIl1(spriteBatch, llIlIl);
            
            //Si está en modo pausa, dibuja su menú
            if (menuPartida != null)
                menuPartida.Dibujar(spriteBatch);
            
            //Si está vigente la ventana de información de inicio o final de nivel, la dibuja
            else if (estado == ll1IIl.ll1I1I || estado==ll1IIl.ll11ll || estado==ll1IIl.ll11lI || estado==ll1IIl.lIll1l)
            {
                ventanaInformacion.Dibujar(spriteBatch);
            }

            //Si se está colocando una unidad, dibuja las opciones de cancelar y colocar junto con la frase de ayuda
            if (estado == ll1IIl.lIlll1)
            {
                spriteBatch.Draw(texturaBotones, new Vector2(280, 480), lIllllI.lIllI11(lIll1lI.lIll1Il), Color.White);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Cancelar), new Vector2(329f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Cancelar), new Vector2(330f, 485f), Color.Red);
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), lIllllI.lIllI11(lIll1lI.lIll1l1), Color.White);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Colocar), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Colocar), new Vector2(920f, 485f), Color.Red);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.FraseColocarUnidad), new Vector2(638f - fuenteNormal.MeasureString(lIlI11I.lIl1II1(CTex.FraseColocarUnidad)).X / 2f, 68f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.FraseColocarUnidad), new Vector2(638f - fuenteNormal.MeasureString(lIlI11I.lIl1II1(CTex.FraseColocarUnidad)).X / 2f, 70f), Color.Red);
            }
            //Dibuja el menú del nido, el mapa general y las ventanas activas
            if (estado == ll1IIl.lIlllI)
                menuNido.Dibujar(spriteBatch, llIllI.lIlI11[0]);
            if (estado == ll1IIl.lIllIl)
                mapa.Dibujar(spriteBatch);
            if (ventanaAdvertencia != null)
                ventanaAdvertencia.Dibujar(spriteBatch);
            if (ventanaDetalles != null)
                ventanaDetalles.Dibujar(spriteBatch);

            //Si se ha seleccionado un octaedro en el que hay una unidad del jugador a la que no se le puede dar ninguna orden y en el estado de espera, dibuja el indicado
            //que lanzará la ventana de detalles correspondiente
            if ((int)estado == 0 && ((llIllI.lllllI1(llIllI.lIl1ll) != null && llIllI.lllllI1(llIllI.lIl1ll).ejercito == 0 && llIllI.lllllI1(llIllI.lIl1ll) != llIllI.lIl1lI) ||
                (llIllI.llIllII(llIllI.lIl1ll) != null && (int)llIllI.llIllII(llIllI.lIl1ll).tipo == 0 && llIllI.llIllII(llIllI.lIl1ll).ejercito == 0)) && !Curar.EsPosibleCurar(llIllI))
            {
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), lIllllI.lIllI11(lIll1lI.lIll1l1), Color.White);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Seleccionar), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Seleccionar), new Vector2(920f, 485f), Color.Red);
            }
            //En caso contrario, si hay clicada una unidad con movimientos en el estado de espera, incica la que podría mover en ese momento
            else if ((int)estado == 0 && llIllI.l1llII(llIllI.lIl1ll).movimiento != 0)
            {
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), lIllllI.lIllI11(lIll1lI.lIll1l1), Color.White);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Mover), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.Mover), new Vector2(920f, 485f), Color.Red);
            }
            //Si no entra en ninguno de ellos y el jugador no puede mover más unidades, indica que se puede finalizar el turno
            else if (sinMovimientos && llIllI.lIIIl1 == -1 && estado == ll1IIl.ll1III)
            {
                spriteBatch.Draw(texturaBotones, new Vector2(870, 480), lIllllI.lIllI11(lIll1lI.lIll1II), Color.White);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.FinalizarTurno), new Vector2(919f, 484f), Color.Black);
                spriteBatch.DrawString(fuenteNormal, lIlI11I.lIl1II1(CTex.FinalizarTurno), new Vector2(920f, 485f), Color.Red);
            }

            //Dibuja la ventana de fin de turno según la velocidad indicada a la misma
            if (!(fotogramaVentanaTurno < 0))
            {
                spriteBatch.Draw(texturaPaneles, new Vector2(100, 100), new Rectangle(lIllllI.lIllI11(lIll1lI.lIlIIll).X + ((lIllllI.lIllI11(lIll1lI.lIlIIll).Width+1) * (fotogramaVentanaTurno / 5)),
                    lIllllI.lIllI11(lIll1lI.lIlIIll).Y, lIllllI.lIllI11(lIll1lI.lIlIIll).Width, lIllllI.lIllI11(lIll1lI.lIlIIll).Height), Color.White);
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
            lll11I.Unload();
            base.UnloadContent();
        }

        /// <summary>
        /// Libera la música correspondiente a la fase
        /// </summary>
        public void ll1IlI()
        {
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
            TimeSpan tiempoJuego = llIllI.lIIlI1.Tiempo();
            string minutos;
            string segundos;
            if (tiempoJuego.Minutes < 10)
                minutos = "0" + tiempoJuego.Minutes;
            else
                minutos = "" + tiempoJuego.Minutes;
            if (tiempoJuego.Seconds < 10)
                segundos = "0" + tiempoJuego.Seconds;
            else
                segundos = "" + tiempoJuego.Seconds;
                    
            return "\n\n\n          " + lIlI11I.lIl1II1(CTex.Turnos) + ": " + llIlIl +
                "                    " + lIlI11I.lIl1II1(CTex.Tiempo) + ": " + (int)tiempoJuego.TotalHours + ":" + minutos + ":" + segundos +
                "\n\n          " + lIlI11I.lIl1II1(CTex.HormigasPerdidas) + ": " + llIllI.lIIlII.unidadesPerdidas +
                "\n          " + lIlI11I.lIl1II1(CTex.HormigasEliminadas) + ": " + llIllI.lIIlII.unidadesEliminadas +
                "\n\n          " + lIlI11I.lIl1II1(CTex.RecursosRecogidos) + ": " + llIllI.lIIlII.recursosRecogidos;
        }
    }
}
