using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using System.IO;

namespace AntGeneral
{
    /// <summary>
    /// Save/load window over four fixed slots, Save1.sav to Save4.sav, which map to archivos
    /// indexes 0 to 3. tipoCoG 1 means save and 0 means load.
    /// </summary>
    class VentanaCargarGuardar
    {
        /// <summary>
        /// Container name opened on the storage device. Saves and configuration both live under it.
        /// </summary>
        private const string NombreAlmacenamiento = "Ant General Save";

        #region Atributos(Variables)
        #region Texturas

        private Texture2D texCargarGuardar;//textura
        private Texture2D texBotones;//textura botones

        #endregion
        #region Fuentes
        private SpriteFont fuente;//Fuentes normales
        private SpriteFont fuenteTitulo;//Fuente del titulo de la ventana
        private SpriteFont fuenteBotones;//Fuente de los botones
        #endregion
        #region Conrol
        /// <summary>
        /// Index into archivos, from 0 to 3. The movement code keeps opcEnVentan &lt;= opcion &lt;=
        /// opcEnVentan + 3.
        /// </summary>
        private int opcion;//Opcion que eliges para cargar o guardar una partida
        /// <summary>
        /// First visible row of the four-row list. Dibujar offsets every row by this value.
        /// </summary>
        private int opcEnVentan;//Opcion que ocupa el primer lugar en la ventana de las opciones
        #endregion
        #region Contenedores
        private ContentManager contenedor;
        private VentanaAdvertencia ventanaAdvertencia;
        #endregion
        #region Atributos
        /// <summary>
        /// Null when there is no device or the container could not be opened. Otherwise it holds
        /// four entries, and a null entry is an empty slot.
        /// </summary>
        private InfoSave[] archivos;//Lista de archivos guardados
        /// <summary>
        /// 0 draws the load title and loads on confirm. 1 draws the save title and asks before
        /// overwriting.
        /// </summary>
        public int tipoCoG;//Tipo de ventana
        private StorageDevice device;//Dispositivo (Memory Unit)
        #endregion
        #endregion

        #region Clases privada
        /// <summary>
        /// Informacion necesaria de los archivos guardados
        /// </summary>
        private class InfoSave
        {
            /// <summary>
            /// Nombre del archivo
            /// </summary>
            public string nombre;//Nombre del archivo
            /// <summary>
            /// Nombre dle fichero del mapa
            /// </summary>
            public string mapa;//Mapa del archivo
            /// <summary>
            /// Turno en el que se ha guardado la partida
            /// </summary>
            public int turno;//Turno guardado
            /// <summary>
            /// Fecha en la que se ha guardado la partida
            /// </summary>
            public DateTime fecha;//Fecha

            /// <summary>
            /// Constructor de la clase
            /// </summary>
            /// <param name="nomb">Nombre del archivo</param>
            /// <param name="map">Nombre dle fichero del mapa</param>
            /// <param name="tur">Turno en el que se ha guardado la partida</param>
            /// <param name="fech">Fecha en la que se ha guardado la partida</param>
            public InfoSave(string nomb, string map, int tur, DateTime fech)
            {
                this.nombre = nomb;
                this.mapa = map;
                this.turno = tur;
                this.fecha = fech;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="contend">Content Manager en el que se cargaran las texturas necesarias</param>
        /// <param name="tipo">Tipo de ventana</param>
        /// <param name="devi">Tipo de dispositivo en el que se guardara la informacion (memory Unit, minidrive...)</param>
        public VentanaCargarGuardar(ContentManager contend, int tipo, StorageDevice devi)
        {
            // The device may be null. Every method that uses it checks for null and connection
            // first.
            this.device = devi;//Guardamos el device
            opcion = 0;//Comenzamos en la primera opcion
            opcEnVentan = 0;//La primera opcion esta en la ventana de opciones la primera
            this.contenedor = contend;//Guardamos el contenedor de contenidos
            CargarTexturas();//Cargamos las texturas para esta ventana
            this.tipoCoG = tipo;//Indicamos el tip de ventana

            //Cargamos la lista de ficheros del dispositivo
            archivos = ListadoArchivos(tipo);
        }

        #endregion

        #region Metodos
        #region Privados
        /// <summary>
        /// Cargas todas las texturas necesarias para esta ventana
        /// </summary>
        private void CargarTexturas()
        {
            texCargarGuardar = contenedor.Load<Texture2D>("Graficos/CargarGuardar");//Textura ventana
            texBotones = contenedor.Load<Texture2D>("Graficos/Botones");//Textura botones
            fuente = contenedor.Load<SpriteFont>("Fuentes/Normal14");//Fuente normal
            fuenteTitulo = contenedor.Load<SpriteFont>("Fuentes/Tipo30");//Fuente titulo
            fuenteBotones = contenedor.Load<SpriteFont>("Fuentes/Tipo22");//Fuente botones
        }
        #endregion

        #region Publicos
        /// <summary>
        /// Actualiza la ventana y se encarga de devolver toda la informacion necesaria
        /// </summary>
        /// <returns>int con los "codigos" de cada accion:
        /// <list type="number">
        ///     <listheader>
        ///         <description>SIGNIFICADO</description>
        ///     </listheader>
        ///     <item>
        ///         <description>-1 Volver</description>
        ///     </item>
        ///     <item>
        ///         <description>0 No hay opcion elegida aun</description>
        ///     </item>
        ///     <item>
        ///         <description>1 Save Elegido(SAVE)</description>
        ///     </item>
        ///     <item>
        ///         <description>2 Load Elegido(LOAD)</description>
        ///     </item>
        /// </list>
        /// </returns>
        public int Actualizar()
        {
            // Without a connected device or a loaded list, the window reports "back" so the caller
            // can close it.
            if (device == null || !device.IsConnected || archivos == null)
            {
                return -1;
            }
            else
            {
                // While the overwrite warning is open it takes all input. A result of 1 closes it
                // and reports the save as chosen. A result of 2 closes it and returns to the list.
                // Any other value keeps it open.
                if(ventanaAdvertencia != null)
                {
                    switch(ventanaAdvertencia.Actualizar())
                    {
                        case 1:
                            ventanaAdvertencia = null;
                            return 1;
                        case 2:
                            ventanaAdvertencia = null;
                            break;
                    }
                }
                else
                {
                #region Elegir
                    // Enter, Space, A and Start all confirm the selected slot.
                    if (ControlEntrada.Pulsado(Keys.Enter) || ControlEntrada.Pulsado(Keys.Space) || ControlEntrada.Pulsado(Buttons.A) || ControlEntrada.Pulsado(Buttons.Start))
                    {
                        //Sonido
                        //Selecc
                        ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");

                        //Ejecutamos la accion correspondiente
                        if (tipoCoG == 1)
                        {
                            // In save mode an occupied slot asks for confirmation first. Returning
                            // 0 keeps the window open until the warning answers.
                            if (archivos[opcion] != null)
                            {
                                ventanaAdvertencia = new VentanaAdvertencia(contenedor, Cadenas.Texto(CTex.AdvertenciaSobreescribir), Cadenas.Texto(CTex.Si), Cadenas.Texto(CTex.No));
                                return 0;
                            }
                            return 1;
                        }
                        else
                        {
                            // In load mode an empty slot ignores the press. The movement code
                            // below still runs in the same frame, and 0 is returned.
                            if (archivos[opcion] != null)
                                return 2;
                        }
                    }
                #endregion
                    #region Volver
                    else if (ControlEntrada.Pulsado(Keys.B) || ControlEntrada.Pulsado(Buttons.B))
                        {
                            //Sonido
                            //Selecc
                            ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");

                            //Volvemos sin ejecutar nada
                            return -1;
                        }
                    #endregion
                    #region Movimento

                    //Mover hacia arriba(opcion actual - 1)
                    if (ControlEntrada.PulsadoRepetido(Keys.Up) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickUp) || ControlEntrada.PulsadoRepetido(Buttons.DPadUp))
                    {
                        opcion--;

                        ///Sonido
                        ///Mover
                         ControlAudio.bancoSonido.PlayCue("MenuMover");
                    }
                    //Abajo(opcion actual + 1)
                    if (ControlEntrada.PulsadoRepetido(Keys.Down) || ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickDown) || ControlEntrada.PulsadoRepetido(Buttons.DPadDown))
                    {
                        opcion++;

                        ///Sonido
                        ///Mover
                         ControlAudio.bancoSonido.PlayCue("MenuMover");
                    }

                    
                    ///
                    ///Para acabar de gestionar bien el movimiento en la lista hay que gestionar que el cursor vaya dando la vuelta
                    ///si el cursor se sale por arriba vuelve a la ultima, y vicebersa
                    ///
                    if (opcion < 0)//Si nos sobrepasamos por "arriba"
                    {
                        opcion = archivos.Length - 1;
                        // Wrapping to the last entry puts it in the bottom visible row. For
                        // example, with 6 entries opcEnVentan becomes 2 and shows rows 2 to 5.
                        // With the four-slot list it stays 0.
                        opcEnVentan = archivos.Length - 4;
                        if (opcEnVentan < 0)
                            opcEnVentan = 0;//evitamos problemas si la lista es menor a 4
                    }
                    else if (opcion >= archivos.Length)//Sobrepasamos por "abajo"
                    {
                        // Wrapping to the first entry also resets the scroll to the top.
                        opcion = 0;//indicamos que vamos a la primera opcion
                        opcEnVentan = 0;//Indicamos que vamos a eliggir desde el primero
                    }
                    else if (opcion > opcEnVentan + 3)//Si se sale por abajo
                    {
                        opcEnVentan++;//Indicamos la posicion de la nueva opcion en la ventana, +1 = un poquito mas abajo
                    }
                    else if (opcion < opcEnVentan)//Si se sale por arriba
                    {
                        // Scrolls one row when the selection moves just above the first visible
                        // row.
                        opcEnVentan--;//Indicamos la posicion de la nueva opcion en la ventana, -1 = un poquito mas arriba
                    }

                    #endregion
                }//Fin else comprobar ventana advertencia
            }//Fin else comprobar si no esta activado
            // 0 tells the caller to keep the window open and call again next frame.
            return 0;
        }//Fin Actualizar

        /// <summary>
        /// Dibuja la ventana y todo lo que contiene
        /// </summary>
        /// <param name="coleccionSprites"></param>
        public void Dibujar(SpriteBatch coleccionSprites)
        {
            #region Base
            ///Dibujamos la base
            coleccionSprites.Draw(texCargarGuardar, new Vector2(348, 19), new Rectangle(0, 0, 582, 668), Color.White);

            string titulo;
            string accion;
            if (tipoCoG == 0)
            {
                titulo = Cadenas.Texto(CTex.CargarPartida);
                accion = Cadenas.Texto(CTex.Cargar);
            }
            else
            {
                titulo = Cadenas.Texto(CTex.GuardarPartida);
                accion = Cadenas.Texto(CTex.Guardar);
            }
            ///Dibujamos el titulo(CARGAR PARTIDA o GUARDAR PARTIDA) centrado


            coleccionSprites.DrawString(fuenteTitulo, titulo, new Vector2(638 - fuenteTitulo.MeasureString(titulo).X / 2, 73), Color.Black);
            // Drawn twice, 2 px apart: first a black shadow, then beige text on top, centred on x
            // = 640.
            coleccionSprites.DrawString(fuenteTitulo, titulo, new Vector2(640 - fuenteTitulo.MeasureString(titulo).X / 2, 75), Color.Beige);

            ///Dibujamos la ventana para cada opcion
            for (int i = 0; i < 4; i++)
            {
                // Four row backgrounds spaced 90 px apart, at y = 150, 240, 330 and 420.
                coleccionSprites.Draw(texCargarGuardar, new Vector2(418, (150 + 90 * i)), new Rectangle(0, 669, 444, 90), Color.White);
            }
            // The highlighted row is positioned relative to the scroll. For example, opcion 2 with
            // opcEnVentan 0 draws at y = 330.
            coleccionSprites.Draw(texCargarGuardar, new Vector2(418, ((opcion - opcEnVentan) * 90 + 150)), new Rectangle(0, 669, 444, 90), Color.Beige);
            #endregion

            #region Opciones
            ///Dibujamos los archivos guardados
            Color colForeCo;

            //Dibujamos solo la parte de la lista en la que estan los archivos que aparecen en la ventana
            for (int i = opcEnVentan; i < archivos.Length && i < opcEnVentan + 4; i++)
            {
                //Si es la elegida el color del texto sera uno, y si no sera otro
                if (i == opcion)
                    colForeCo = Color.White;
                else
                    colForeCo = Color.Black;

                // A null entry is an empty slot and gets the empty-slot label instead of save
                // details.
                if (archivos != null && archivos[i] != null)
                {
                    coleccionSprites.DrawString(fuente, archivos[i].nombre, new Vector2(430, (i - opcEnVentan) * 90 + 160), colForeCo);
                    coleccionSprites.DrawString(fuente, archivos[i].mapa, new Vector2(550, (i - opcEnVentan) * 90 + 160), colForeCo);
                    coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Turno) + ": " + archivos[i].turno, new Vector2(750, (i - opcEnVentan) * 90 + 160), colForeCo);
                    coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Fecha) + ": " + archivos[i].fecha, new Vector2(500, (i - opcEnVentan) * 90 + 200), colForeCo);
                }
                else
                    coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.RanuraVacia), new Vector2(550, (i - opcEnVentan) * 90 + 160), colForeCo);
            }
            //Dibujamos las opciones relativas a esta ventana

            //Decision(Cargar o Guardar)
            coleccionSprites.Draw(texBotones, new Vector2(393, 602), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);//Dibujamos el boton
            coleccionSprites.DrawString(fuenteBotones, accion, new Vector2(393 + 50, 604 + 4), Color.Black);//Escribimos el tipo de que realizara
            // Red text drawn 2 px right and 2 px down over the black copy, giving a shadow.
            coleccionSprites.DrawString(fuenteBotones, accion, new Vector2(393 + 2 + 50, 604 + 6), Color.Red);//Escribimos el tipo de que realizara
            //Volver
            coleccionSprites.Draw(texBotones, new Vector2(700, 602), Rectangulos.RectanguloBoton(Acciones.BotonVolver), Color.White);//Dibujamos el boton
            coleccionSprites.DrawString(fuenteBotones, Cadenas.Texto(CTex.Volver), new Vector2(700 + 50, 604 + 4), Color.Black);//Escribimos el tipo de que realizara
            coleccionSprites.DrawString(fuenteBotones, Cadenas.Texto(CTex.Volver), new Vector2(700 + 2 + 50, 604 + 6), Color.Red);//Escribimos el tipo de que realizara
            #endregion


            #region Extra
            //***Indicador-Scroll***
            //Manual de uso:  Si sigue habiendo archivos por encima sale la flecha, si no no sale
            //Arriba
            if (opcEnVentan > 0)
                coleccionSprites.Draw(texBotones, new Vector2(640 - Rectangulos.RectanguloBoton(Acciones.FlechaPanel).Width / 2, 122), Rectangulos.RectanguloBoton(Acciones.FlechaPanel), Color.White, 0f, Vector2.Zero, 1f,SpriteEffects.None,0f);

            //Abajo
            if(opcEnVentan + 3 < archivos.Length - 1)
                coleccionSprites.Draw(texBotones, new Vector2(640 - Rectangulos.RectanguloBoton(Acciones.FlechaPanel).Width / 2, 515), Rectangulos.RectanguloBoton(Acciones.FlechaPanel), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipVertically, 0f);//Abajo
            #endregion


            // Drawn last so the warning sits on top of the list.
            if (ventanaAdvertencia != null)
                ventanaAdvertencia.Dibujar(coleccionSprites);
        }//Fin Dibujar

        /// <summary>
        /// Devuelve una lista con los archivos y la informacion basica de la partida
        /// </summary>
        /// <param name="modo">Tipo de ventana: 0-Cargar; 1-Guardar</param>
        /// <returns>InfoSave[] con la informacion de cada archivo de Save</returns>
        private InfoSave[] ListadoArchivos(int modo)
        {
            // Null here makes Actualizar return -1 on its next call.
            if (device == null || !device.IsConnected)
                return null;

            InfoSave[] listado;
            ///Todos los archivos con opcion a elegir hasta 4
            //Abrimos el container o drive de almacenamiento(CONECTARSE)

            StorageContainer container = AbrirContenedor(device);

            ///Listado de archivos Save
            if (container != null)
            {
                listado = new InfoSave[4];
                // File numbers run from 1 to 4 and go into array slots 0 to 3. The empty catch
                // leaves a slot null when reading it throws, so one bad file never stops the other
                // slots from listing.
                for (int i = 1; i < 5; i++)
                {
                    try
                    {
                        if (container.FileExists("Save" + i + ".sav"))
                        {
                            SaveGame infoSaveT = CargarPartida("Save" + i + ".sav", container);
                            // CargarPartida signals any failure by returning a default SaveGame,
                            // and struct Equals compares field by field. So a file that is
                            // missing, unreadable or malformed leaves this slot null, and the
                            // window shows it as an empty slot.
                            if (!infoSaveT.Equals(new SaveGame()))
                            {
                                // The displayed name has no extension. For example, file 3 shows
                                // as "Save3", which NombreSave returns.
                                listado[i - 1] = new InfoSave("Save" + i, infoSaveT.mapa, infoSaveT.turno, infoSaveT.fecha);
                            }
                           
                        }
                    }
                    catch
                    {
                    }
                }
                // Every operation opens its own container and disposes it before returning. None
                // is kept between calls.
                container.Dispose();

                return listado;
            }
            else
            {
                return null;
            }
        }//Fin ListadoArchivos

        /// <summary>
        /// Actualiza la lista de archivos donibles en el device seleccionado
        /// </summary>
        public void ActualizarLista()
        {
            // Re-reads the four slots, so the list reflects files written since the window was
            // built.
            archivos = ListadoArchivos(tipoCoG);
        }//Fin ActualizarLista

        /// <summary>
        /// Guarda la partida en el fichero indicado
        /// </summary>
        /// <param name="mapa">Fichero del mapa actual (nombre.twm)</param>
        /// <param name="turno">Turno acual</param>
        /// <param name="tablero">Tablero con: UNIDADES; ESTRUCUTURAS; RECURSOS</param>
        /// <returns>bool con el resultado de guardar la partida</returns>
        public bool GuardarPartida(string mapa, int turno, Tablero tablero)
        {
            // Returns false on any failure. The caller gets no reason.
            if (device == null || !device.IsConnected)
                return false;

            //Abrimos el container o drive de almacenamiento(CONECTARSE)
            StorageContainer container = AbrirContenedor(device);

            if (container == null)
                return false;

            // The slot index maps to the same file names ListadoArchivos reads. For example,
            // opcion 2 writes "Save3.sav".
            string nombreSaveAct = "Save" + (opcion + 1) + ".sav";

            try
            {
                //Eliminamos el save
                if (container.FileExists(nombreSaveAct))
                {
                    // The old file is removed before the new one is created. If creation or
                    // serialization fails after this point, the slot no longer holds its previous
                    // save.
                    container.DeleteFile(nombreSaveAct);
                }

                //Creamos el archivo
                Stream stream;
                try
                {
                    stream = container.CreateFile(nombreSaveAct);
                } 
                catch
                {//Hay error, lo termiamos
                    container.Dispose();
                    return false;
                }

                //Si ha ido todo bien comenzamos a escribir...
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveGame));

                    // Army rows 0 and 1 of tablero.unidades become ejercito1 and ejercito2. The
                    // save date is the local time at the moment of writing.
                    serializer.Serialize(stream, new SaveGame(DateTime.Now, mapa, turno,                                           //Fecha; mapa; turno
                                                              SaveUnidad.convertir(tablero.unidades, 0), SaveUnidad.convertir(tablero.unidades, 1),//Unidades
                                                              SaveEstructura.convertir(tablero.estructuras),                                       //Estructuras
                                                              tablero.recursos,                                                                    //Recursos
                                                              tablero.cronometro.Tiempo().Ticks, tablero.estadisticas,                             //Tiempo y Estadisticas
                                                              tablero.modoFacil));
                }
                catch
                {
                    // The stream is closed before the container is disposed, on every path that
                    // opened it.
                    stream.Close();
                    container.Dispose();
                    return false;
                }
                //Cerramos el flujo de datos
                stream.Close();
            }
            catch
            {
                container.Dispose();
                return false;
            }

            container.Dispose();
            return true;
        }//Fin GuardarPartida

        /// <summary>
        /// Carga la partida en el fichero indicado
        /// </summary>
        /// <param name="fichero">Nombre del fichero(SaveX.sav)</param>
        /// <returns>SaveGame con los datos contenidos en el archivo o vacio si ha habido un error</returns>
        private SaveGame CargarPartida(string fichero, StorageContainer container)
        {
            // A default SaveGame is the failure value. Callers detect failure by comparing the
            // result with new SaveGame().
            SaveGame partida = new SaveGame();

            // This overload works on a container the caller already opened and never disposes it.
            // The caller owns the container, as ListadoArchivos does when it disposes after
            // reading all four slots.
            if (device == null || !device.IsConnected || container == null)
                return partida;

            try
            {

                if (container.FileExists(fichero))
                {
                    //Abrimos el stream de datos
                    Stream stream;
                    try
                    {
                        stream = container.OpenFile(fichero, FileMode.Open);
                    }
                    catch
                    {
                        return partida;
                    }
                    //intentamos leer
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(SaveGame));
                        partida = (SaveGame)serializer.Deserialize(stream);
                    }
                    catch
                    {
                        stream.Close();
                        // On a deserialization error the empty value is returned, never a partly
                        // read one.
                        return new SaveGame();
                    }

                    //Cerramos el stream de datos
                    stream.Close();
                }
            }
            catch
            {
                partida = new SaveGame();
            }

            return partida;
        }//Fin CargarPartida

        /// <summary>
        /// Carga la partida en el fichero indicado
        /// </summary>
        /// <param name="fichero">Nombre del fichero(SaveX.sav)</param>
        /// <returns>SaveGame con los datos contenidos en el archivo o vacio si ha habido un error</returns>
        public static SaveGame CargarPartida(string fichero, StorageDevice device)
        {
            // Unlike the instance overload, this one opens its own container and disposes it on
            // every exit.
            SaveGame partida = new SaveGame();

            if (device == null || !device.IsConnected)
                return partida;

            //Abrimos el container o drive de almacenamiento(CONECTARSE)
            StorageContainer container = AbrirContenedor(device);

            if (container == null)
                return partida;

            try
            {
                if (container.FileExists(fichero))
                {
                    //Abrimos el stream de datos
                    Stream stream;
                    try
                    {
                        stream = container.OpenFile(fichero, FileMode.Open);
                    }
                    catch
                    {
                        container.Dispose();
                        return partida;
                    }
                    //intentamos leer
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(SaveGame));
                        partida = (SaveGame)serializer.Deserialize(stream);
                    }
                    catch
                    {
                        stream.Close();
                        container.Dispose();
                        return new SaveGame();
                    }

                    //Cerramos el stream de datos
                    stream.Close();
                }
            }
            catch
            {
                partida = new SaveGame();
            }
            container.Dispose();
            return partida;
        }//FIN CargarPartida

        /// <summary>
        /// getNombre
        /// </summary>
        /// <returns>string nombre del archivo actual</returns>
        public string NombreSave()
        {
            // Precondition: the selected slot holds a save. Empty slots are null in archivos.
            return archivos[opcion].nombre;
        }//Fin NombreSave

        /// <summary>
        /// Guarda la Configuracion en el fichero indicado, necesita almacenamiento
        /// </summary>
        /// <param name="device">Medio almacenamiento en el que volcar la informacion(Memory Unit o minidrive)</param>
        /// <param name="fichero">Nombre del fichero(config.sav)</param>
        /// <param name="datos">Datos de configuracion</param>
        /// <returns>bool con el resultado de guardar la configuracion</returns>
        public static bool GuardarConfiguracion(string fichero, int[] datos, StorageDevice device)
        {
            // The configuration is stored as an XML-serialized int array, in the same container as
            // the saves.
            if (device == null || !device.IsConnected)
                return false;

            //Abrimos el container o drive de almacenamiento(CONECTARSE)
            StorageContainer container = AbrirContenedor(device);

            if (container == null)
                return false;
            
            try
            {
                //Eliminamos el save
                if (container.FileExists(fichero))
                {
                    // Like the save path, the previous file is gone before the new one is written.
                    container.DeleteFile(fichero);
                }

                //Creamos el archivo
                Stream stream;
                try
                {
                    stream = container.CreateFile(fichero);
                }
                catch
                {//Hay error, lo termiamos
                    container.Dispose();
                    return false;
                }

                //Si ha ido todo bien comenzamos a escribir...
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(int[]));
                    serializer.Serialize(stream, datos);
                }
                catch
                {
                    stream.Close();
                    container.Dispose();
                    return false ;
                }

                //Cerramos el flujo de datos
                stream.Close();
            }
            catch
            {
                container.Dispose();
                return false;
            }

            container.Dispose();
            return true;
        }//Fin GuardarConfiguracion

        /// <summary>
        /// Carga la configuracion
        /// </summary>
        /// <param name="device">Dispositivo del que cargar la infomacion(En nuestro caso minidrive o Memory Unit)</param>
        /// <returns>int[] con la informacion o null si hay un problema</returns>
        public static int[] CargarConfiguracion(string fichero, StorageDevice device)
        {
            if (device == null || !device.IsConnected)
                return null;

            //Abrimos el container o drive de almacenamiento(CONECTARSE)
            StorageContainer container = AbrirContenedor(device);
            // Stays null when the file is missing, cannot be opened or does not parse as an int
            // array.
            int[] miconfiguracion = null;

            if (container == null)
                return null;

            try
            {
                if (container.FileExists(fichero))
                {
                    //Abrimos el stream de datos
                    Stream stream;
                    try
                    {
                        stream = container.OpenFile(fichero, FileMode.Open);
                    } 
                    catch
                    {
                        container.Dispose();
                        return miconfiguracion;
                    }
                    //intentamos leer
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(int[]));
                        miconfiguracion = (int[])serializer.Deserialize(stream);
                    }
                    catch
                    {
                        // The stream is still closed below, and the method returns null.
                        miconfiguracion = null;
                    }

                    //Cerramos el stream de datos
                    stream.Close();
                }
            }
            catch
            {
                container.Dispose();
                return null;
            }

            container.Dispose();
            return miconfiguracion;
        }//Fin CargarConfiguracion

        /// <summary>
        /// Abre un StorageContainer con el device indicado
        /// </summary>
        /// <param name="device">Medio almacenamiento en el que volcar la informacion(Memory Unit o minidrive)</param>
        /// <returns>StorageContainer o null si hay error</returns>
        public static StorageContainer AbrirContenedor(StorageDevice device)
        {
            StorageContainer containert = null;
            try
            {
                // This blocks the calling thread until the container opens. The container name is
                // shared by saves and configuration, so changing it hides every file written under
                // the old name.
                IAsyncResult res = device.BeginOpenContainer(NombreAlmacenamiento, null, null);

                // Wait for the WaitHandle to become signaled.
                res.AsyncWaitHandle.WaitOne();


                containert = device.EndOpenContainer(res);

                // Close the wait handle.
                res.AsyncWaitHandle.Close();
                return containert;
            }
            catch
            {
                // containert is only non-null here if the exception came after EndOpenContainer
                // returned, that is, while closing the wait handle.
                if(containert != null)
                    containert.Dispose();
                return null;
            }
        }//Fin AbrirConenedor

        /// <summary>
        /// Informa que el dispositivo de guardar no esta disponible
        /// </summary>
        public static IAsyncResult DispositivoNoDisponibleMensaje(Game1 juegoActual)
        {
            // Returns null if showing the message throws, so callers must check before waiting on
            // the result.
            try
            {
                /// Show a message box prompting the user to choose between 
                /// trying a device again or selecting a new device
                return Guide.BeginShowMessageBox(ControlEntrada.mandoActivo, 
                    Cadenas.Texto(CTex.AlmacenamientoDesconectadoTitulo), 
                    Cadenas.Texto(CTex.AlmacenamientoDesconectadoMensaje),
                    new string[] { Cadenas.Texto(CTex.AlmacenamientoDesconectadoOpcion), Cadenas.Texto(CTex.Cancelar) },
                    0, MessageBoxIcon.None, null, null);
            }
            catch
            {
                return null;
            }

        }//Fin DispositivoNoDispoinbleMensaje

        /// <summary>
        /// Elegir almacenamiento al comienzo de la ejecucion
        /// </summary>
        public static IAsyncResult ElegirAlmacenamientoInicio(Game1 juegoActual)
        {
            // Returns null if the selector cannot be shown, so callers must check before waiting
            // on the result.
            try
            {
                ///Ensenamos al usuario el dialogo para elegir el dispositivo de guardar

                //Activamos el BeginShowSelector
                return StorageDevice.BeginShowSelector(ControlEntrada.mandoActivo, null, null);
            }
            catch
            {
                return null;
            }
        }//Fin ElegirAlmacenamientoInicio
        #endregion
        #endregion
    }//Fin clase VentanaCargarGuardar

    /// <summary>
    /// Clase con informacion(Struct) para guardar diferentes datos de tablero en un archivo para reemprender una partida
    /// </summary>
    public struct SaveGame
    {
        /// <summary>
        /// SaveGame is written and read with XmlSerializer, so its public field names and types
        /// form the file format. Renaming or retyping a field stops existing files from reading
        /// back into it.
        /// </summary>
        public DateTime fecha;      //Fecha
        public string mapa;         //Mapa usado
        public int turno;           //Turno
        public SaveUnidad[] ejercito1;//Unidades Ejercito 1
        public SaveUnidad[] ejercito2;//Unidades Ejercito 2
        public SaveEstructura[] estructuras;//Estructuras
        public int[] recursos;      //Recuros
        public long tiempojuego;    //Tiempo de juego
        public Estadisticas estadisticas;//Estadisticas
        /// <summary>
        /// Nullable, so a file without this element deserializes with null rather than false.
        /// </summary>
        public bool? modFacil;     //Modo de dificultad de la partida

        //Constructores
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="fech">DateTime con la fecha de guardado de la partida</param>
        /// <param name="map">string con el nombre del Mapa</param>
        /// <param name="tur">int con el numero de turno en el que se guardo la partida</param>
        /// <param name="ejer1">SaveUnidad[] con las unidades del ejercito 1</param>
        /// <param name="ejer2">SaveUnidad[] con las unidades del ejercito 2</param>
        /// <param name="estr">SaveEstructura[] con las estructuras del mapa</param>
        /// <param name="rec">int[] con los recursos que tenia el mapa</param>
        /// <param name="tiempo">long en ticks del tiempo que ha estado el jugador jugando en el mapa</param>
        /// <param name="estad">Estadisticas con todas las estadisticas</param>
        public SaveGame(DateTime fech, string map, int tur, SaveUnidad[] ejer1, SaveUnidad[] ejer2, SaveEstructura[] estr, int[] rec, long tiempo, Estadisticas estad, bool? mFacil)
        {
            fecha = fech;
            mapa = map;
            turno = tur;
            ejercito1 = ejer1;
            ejercito2 = ejer2;
            estructuras = estr;
            recursos = rec;
            tiempojuego = tiempo;
            estadisticas = estad;
            modFacil = mFacil;
        }//Fin Constructor SaveGame
    }//Fin Estructura SaveGame

    /// <summary>
    /// Datos de la Estructura de una Estructura para guardar en el archivo final mas sencilla
    /// </summary>
    public struct SaveEstructura
    {
        //Posicion en el mapa
        public Point posicion;
        //Tipo de estructura
        public EstructurasTipos tipo;
        public int cantidad;
        public int ejercito;

        //Constructores
        /// <summary>
        /// Constructor a partir de una Estructura
        /// </summary>
        /// <param name="estructura">Estructura de la que se copian los datos</param>
        public SaveEstructura(Estructura estructura)
        {
            this.posicion = estructura.posicion;
            this.tipo = estructura.tipo;
            this.cantidad = estructura.cantidad;
            this.ejercito = estructura.ejercito;
        }//Constructor

        /// <summary>
        /// Convertir una coleccion de Estructuras a totalmente SaveEstructuras
        /// </summary>
        /// <param name="estru"></param>
        /// <returns></returns>
        public static SaveEstructura[] convertir(Estructura[] estru)
        {
            //valores NO nuloss
            int contador = 0;
            // Two passes: count the non-null entries, then copy them. The result has no gaps, so
            // [a, null, b] gives a length-2 array.
            for (int i = 0; i < estru.Length; i++)
            {
                if (estru[i] != null)
                    contador++;
            }

            //creamos el arreglo
            SaveEstructura[] converti = new SaveEstructura[contador];
            // Reused as the write index for the copy pass.
            contador = 0;

            //convertimos
            for (int i = 0; i < estru.Length; i++)
            {
                if (estru[i] != null)
                {
                    converti[contador] = new SaveEstructura(estru[i]);
                    contador++;
                }
            }
            
            return converti;
        }//Fin coversor mutable
    }//Fin SaveEstrucuruta

    /// <summary>
    /// Datos de la Estructura de una Unidad para guardar en el archivo final mas sencilla
    /// </summary>
    public struct SaveUnidad
    {
        //Nombre
        public string nombre;
        //Posicion en el mapa
        public Point posicion;
        //Direccion en la que esta mirando la Unidad
        public MovimientosHexagono direccion;
        //Tipo de Unidad
        public UnidadTipo tipo;
        public int vida;
        public int resistenciaTurno;
        public int resistenciaTotal;
        public int numeroMovimeintos;
        public int numeroAtaques;

        //Constructores
        public SaveUnidad(Unidad unidad)
        {
            nombre = unidad.nombre;
            posicion = unidad.posicion;
            direccion = unidad.direccion;
            tipo = unidad.tipoUnidad;
            vida = unidad.vida;
            // resistenciaTurno stores the current speed action points and resistenciaTotal the
            // current resistance points. Whatever rebuilds units from a save must map them back
            // the same way.
            resistenciaTurno = unidad.puntosAccionVelocidadActual;
            resistenciaTotal = unidad.puntosAccionResistenciaActual;
            numeroAtaques = unidad.numeroAtaquesActual;
            numeroMovimeintos = unidad.numeroMovimientosActual;
        }//Fin constructores

        /// <summary>
        /// Convertir una coleccion de Unidades de un ejercito a totalmente SaveUnidades
        /// </summary>
        /// <param name="unid">Unidad[,]</param>
        /// <param name="ejer">numero ejercito</param>
        /// <returns></returns>
        public static SaveUnidad[] convertir(Unidad[,] unid, int ejer)
        {
            //valores NO nuloss
            int contador = 0;
            // For a two-row array, Length / Rank is the length of one row. For example, a 2x50
            // array has Length 100 and Rank 2, giving 50. This only equals the column count while
            // the array has exactly two rows.
            for (int i = 0; i < unid.Length / unid.Rank; i++)
            {
                if (unid[ejer, i] != null)
                    contador++;
            }

            //creamos el arreglo
            SaveUnidad[] converti = new SaveUnidad[contador];
            // Reused as the write index for the copy pass.
            contador = 0;

            //convertimos
            for (int i = 0; i < unid.Length / unid.Rank; i++)
            {
                if (unid[ejer, i] != null)
                {
                    converti[contador] = new SaveUnidad(unid[ejer, i]);
                    contador++;
                }
            }

            return converti;
        }//Fin coversor mutable
    }//Fin SaveUnidad
}//Fin AntGeneral
