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



    class MenuPartida
    {
        private int opcion;
        private int submenu;

        private Texture2D texVentana;
        private Texture2D texBotones;
        private SpriteFont fuente;

        public int numeroOpciones;
        private MenuControles controles;

        private VentanaCargarGuardar cargarGuardar;
        private VentanaAdvertencia ventanaAdvertencia;
        private ContentManager contenedor;
        private Creditos creditos;

        private PartidaReal partidaActual;

        private bool cambios;
        private IAsyncResult resul = null;
        private IAsyncResult resul2 = null;
        private bool resul_ter = false;
        private bool modoNumero = false;
        private bool realiz_salvar;

        public MenuPartida(ContentManager conten, PartidaReal partida)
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

        public int Actualizar()
        {
            if (resul != null)
            {
                if (resul.IsCompleted)
                {
                    bool resu;
                    int? resulta = Guide.EndShowMessageBox(resul);

                    if (resulta != null)
                        resu = ((int)resulta == 0);
                    else
                        resu = false;

                    if (resu)
                    {
                        resul_ter = true;
                    }
                    resul = null;
                }
            }
            else if (resul_ter)
            {
                if (!Guide.IsVisible)
                {

                    resul2 = VentanaCargarGuardar.ElegirAlmacenamientoInicio(partidaActual.preferenciasJuego);

                    resul_ter = false;
                }
            }
            else if (resul2 != null)
            {
                if (resul2.IsCompleted)
                {
                    partidaActual.preferenciasJuego.almacenamiento = StorageDevice.EndShowSelector(resul2);
                    resul2 = null;

                    if (partidaActual.preferenciasJuego.almacenamiento != null && partidaActual.preferenciasJuego.almacenamiento.IsConnected)
                    {

                        if (realiz_salvar)
                            cargarGuardar = new VentanaCargarGuardar(contenedor, 0, partidaActual.preferenciasJuego.almacenamiento);
                        else
                            cargarGuardar = new VentanaCargarGuardar(contenedor, 1, partidaActual.preferenciasJuego.almacenamiento);
                    }
                }
            }
            else if (ventanaAdvertencia != null && cargarGuardar != null)
            {
                if (partidaActual.preferenciasJuego.almacenamiento == null || !partidaActual.preferenciasJuego.almacenamiento.IsConnected)
                {
                    ventanaAdvertencia = null;
                    submenu = 0;
                    opcion = 0;
                    cargarGuardar = null;
                }
                else if (cargarGuardar.tipoCoG == 1)
                {
                    if (ventanaAdvertencia.Actualizar() == 1)
                    {
                        cargarGuardar.ActualizarLista();
                        ventanaAdvertencia = null;
                    }
                }
                else
                {
                    switch (ventanaAdvertencia.Actualizar())
                    {
                        case 1:
                            partidaActual.preferenciasJuego.ultimoSave = cargarGuardar.NombreSave();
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
                if (controles.Actualizar() == 1)
                {
                    submenu = 2;
                    opcion = 0;
                    controles = null;
                }
            }
            else if (cargarGuardar != null)
            {
                switch (cargarGuardar.Actualizar())
                {
                    case -1:
                        submenu = 0;
                        opcion = 0;
                        cargarGuardar = null;
                        break;
                    case 1:
                        if (cargarGuardar.GuardarPartida(partidaActual.preferenciasJuego.ultimoSave, partidaActual.mapaActual, partidaActual.datosPartida))
                        {
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Etiquetas.Texto(CTex.AdvertenciaPartidaGuardada), Etiquetas.Texto(CTex.Continuar), "");
                        }
                        else
                        {
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Etiquetas.Texto(CTex.AdvertenciaNoPoderGuardar), Etiquetas.Texto(CTex.Continuar), "");
                        }
                        break;
                    case 2:
                        ventanaAdvertencia = new VentanaAdvertencia(contenedor, Etiquetas.Texto(CTex.AdvertenciaAlCargarPartida), Etiquetas.Texto(CTex.Continuar), Etiquetas.Texto(CTex.Cancelar));
                        break;
                }
            }
            else if (creditos != null)
            {
                if (creditos.Actualizar() == 1)
                {
                    opcion = 0;
                    creditos = null;
                }
            }
            else if (modoNumero)
            {
                if (Entradas.EntradaNuevaX(Keys.Right) || Entradas.EntradaNuevaX(Keys.Left) || Entradas.EntradaNuevaX(Buttons.LeftThumbstickLeft) || Entradas.EntradaNuevaX(Buttons.LeftThumbstickRight) || Entradas.EntradaX(Buttons.DPadRight) || Entradas.EntradaX(Buttons.DPadLeft))
                {
                    if (submenu == 1 && opcion == 1)
                    {
                        if (Entradas.EntradaNuevaX(Keys.Right) || Entradas.EntradaNuevaX(Buttons.LeftThumbstickRight) || Entradas.EntradaX(Buttons.DPadRight))
                            Sonidos.menuSubir();
                        else if (Entradas.EntradaNuevaX(Keys.Left) || Entradas.EntradaNuevaX(Buttons.LeftThumbstickLeft) || Entradas.EntradaX(Buttons.DPadLeft))
                            Sonidos.menuBajar();
                        cambios = true;
                    }
                    else if (submenu == 1 && opcion == 2)
                    {
                        if (Entradas.EntradaNuevaX(Keys.Right) || Entradas.EntradaNuevaX(Buttons.LeftThumbstickRight) || Entradas.EntradaX(Buttons.DPadRight))
                            Sonidos.efectosSonidoSubir();
                        else if (Entradas.EntradaNuevaX(Keys.Left) || Entradas.EntradaNuevaX(Buttons.LeftThumbstickLeft) || Entradas.EntradaX(Buttons.DPadLeft))
                            Sonidos.efectosSonidoBajar();
                        cambios = true;
                    }
                }
                if (Entradas.EntradaNuevaX(Buttons.A) || Entradas.EntradaNuevaX(Buttons.B) || Entradas.EntradaNuevaX(Buttons.Start))
                {
                    modoNumero = false;
                }
            }
            else
            {
                try
                {
                    if (Entradas.EntradaNuevaX(Buttons.Y) && Guide.IsVisible == false && Guide.IsTrialMode && Gamer.SignedInGamers[Entradas.jugadorIndex] != null && Gamer.SignedInGamers[Entradas.jugadorIndex].IsSignedInToLive == true)
                    {
                        Guide.ShowMarketplace(Entradas.jugadorIndex);
                    }
                }
                catch
                { }

                if (Entradas.EntradaX(Keys.Up) || Entradas.EntradaX(Buttons.LeftThumbstickUp) || Entradas.EntradaX(Buttons.DPadUp))
                {
                    opcion--;
                    Sonidos.bancoSonidos.PlayCue("MenuMover");
                }
                if (Entradas.EntradaX(Keys.Down) || Entradas.EntradaX(Buttons.LeftThumbstickDown) || Entradas.EntradaX(Buttons.DPadDown))
                {
                    opcion++;
                    Sonidos.bancoSonidos.PlayCue("MenuMover");
                }


                if (Entradas.EntradaNuevaX(Keys.Enter) || Entradas.EntradaNuevaX(Keys.Space) || Entradas.EntradaNuevaX(Buttons.A) || Entradas.EntradaNuevaX(Buttons.Start))
                {
                    Sonidos.bancoSonidos.PlayCue("MenuSeleccionar");
                    if (submenu == 0)
                    {
                        if (opcion == 0 && !Guide.IsTrialMode)
                        {
                            if (partidaActual.preferenciasJuego.almacenamiento == null || !partidaActual.preferenciasJuego.almacenamiento.IsConnected)
                            {
                                resul = VentanaCargarGuardar.DispositivoNoDisponibleMensaje(partidaActual.preferenciasJuego);
                                realiz_salvar = false;
                            }

                            if (partidaActual.preferenciasJuego.almacenamiento != null && partidaActual.preferenciasJuego.almacenamiento.IsConnected)
                            {
                                cargarGuardar = new VentanaCargarGuardar(contenedor, 1, partidaActual.preferenciasJuego.almacenamiento);
                            }
                        }
                        if (opcion == 1 && !Guide.IsTrialMode)
                        {
                            if (partidaActual.preferenciasJuego.almacenamiento == null || !partidaActual.preferenciasJuego.almacenamiento.IsConnected)
                            {
                                resul = VentanaCargarGuardar.DispositivoNoDisponibleMensaje(partidaActual.preferenciasJuego);
                                realiz_salvar = true;
                            }

                            if (partidaActual.preferenciasJuego.almacenamiento != null && partidaActual.preferenciasJuego.almacenamiento.IsConnected)
                            {
                                cargarGuardar = new VentanaCargarGuardar(contenedor, 0, partidaActual.preferenciasJuego.almacenamiento);
                            }
                        }
                        else if (opcion == 2)
                        {
                            opcion = 0;
                            submenu = 2;
                            numeroOpciones = 4;
                        }
                        else if (opcion == 3)
                        {
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Etiquetas.Texto(CTex.AdvertenciaSalirPartida), Etiquetas.Texto(CTex.Salir), Etiquetas.Texto(CTex.Volver));
                        }
                    }
                    else if (submenu == 1)
                    {
                        if (opcion == 0)
                        {
                            if (Etiquetas.idioma == Etiquetas.Idiomas.Español)
                                Etiquetas.cambiarIdioma(Etiquetas.Idiomas.Ingles);
                            else
                                Etiquetas.cambiarIdioma(Etiquetas.Idiomas.Español);
                            cambios = true;
                        }
                        else if (opcion == 1 || opcion == 2)
                        {
                            modoNumero = true;
                        }
                        else if (opcion == 3)
                        {
                            partidaActual.datosPartida.modoFacil = !partidaActual.datosPartida.modoFacil;
                        }
                    }
                    else if (submenu == 2)
                    {
                        if (opcion == 0)
                        {
                            opcion = 0;
                            submenu = 1;
                            numeroOpciones = 4;
                        }
                        else if (opcion == 1)
                        {
                            controles = new MenuControles(contenedor);
                        }
                        else if (opcion == 2)
                        {
                            creditos = new Creditos(contenedor);
                        }
                        else if (opcion == 3)
                        {
                            ventanaAdvertencia = new VentanaAdvertencia(contenedor, Etiquetas.Texto(CTex.AdvertenciaAlCargarPartida), Etiquetas.Texto(CTex.Continuar), Etiquetas.Texto(CTex.Volver));
                        }
                    }
                }
                else if (Entradas.EntradaNuevaX(Keys.B) || Entradas.EntradaNuevaX(Buttons.B))
                {
                    Sonidos.bancoSonidos.PlayCue("MenuSeleccionar");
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
                        if (cambios)
                        {
                            cambios = false;
                            partidaActual.preferenciasJuego.guardarCambios();
                        }
                    }
                }
            }

            if (opcion < 0)
                opcion = numeroOpciones - 1;
            else if (opcion >= numeroOpciones)
                opcion = 0;
            return 0;
        }

        public string EscribirOpcion(int numero)
        {
            if (submenu == 0)
            {
                switch (numero)
                {
                    case 0:
                        return Etiquetas.Texto(CTex.GuardarPartida);
                    case 1:
                        return Etiquetas.Texto(CTex.CargarPartida);
                    case 2:
                        return Etiquetas.Texto(CTex.AyudaYopciones);
                    case 3:
                        return Etiquetas.Texto(CTex.SalirPartida);

                }
            }
            else if (submenu == 1)
            {
                switch (numero)
                {

                    case 0:
                        if (Etiquetas.idioma == Etiquetas.Idiomas.Español)
                            return Etiquetas.Texto(CTex.Idioma) + ": " + Etiquetas.Texto(CTex.Español);
                        else
                            return Etiquetas.Texto(CTex.Idioma) + ": " + Etiquetas.Texto(CTex.Ingles);
                    case 1:
                        if (modoNumero && opcion == 1)
                        {
                            if (Sonidos.volumenMusica == 10)
                                return Etiquetas.Texto(CTex.Musica) + ": < " + Sonidos.volumenMusica + " >";
                            else
                                return Etiquetas.Texto(CTex.Musica) + ": < " + Sonidos.volumenMusica + " >";
                        }
                        else
                        {
                            if (Sonidos.volumenMusica == 10)
                                return Etiquetas.Texto(CTex.Musica) + ": " + Sonidos.volumenMusica;
                            else
                                return Etiquetas.Texto(CTex.Musica) + ":  " + Sonidos.volumenMusica;
                        }
                    case 2:
                        if (modoNumero && opcion == 2)
                        {
                            if (Sonidos.volumenSonidos == 10)
                                return Etiquetas.Texto(CTex.EfectosSonido) + ": < " + Sonidos.volumenSonidos + " >";
                            else
                                return Etiquetas.Texto(CTex.EfectosSonido) + ": < " + Sonidos.volumenSonidos + " >";
                        }
                        else
                        {
                            if (Sonidos.volumenSonidos == 10)
                                return Etiquetas.Texto(CTex.EfectosSonido) + ": " + Sonidos.volumenSonidos;
                            else
                                return Etiquetas.Texto(CTex.EfectosSonido) + ":  " + Sonidos.volumenSonidos;
                        }
                    case 3:
                        string textoDificultad = Etiquetas.Texto(CTex.Normal);
                        if(partidaActual.datosPartida.modoFacil)
                            textoDificultad = Etiquetas.Texto(CTex.Facil);
                        return Etiquetas.Texto(CTex.Dificultad)+": "+textoDificultad;

                }
            }
            else if (submenu == 2)
            {
                switch (numero)
                {

                    case 0:
                        return Etiquetas.Texto(CTex.Configuracion);
                    case 1:
                        return Etiquetas.Texto(CTex.Controles);
                    case 2:
                        return Etiquetas.Texto(CTex.Creditos);
                    case 3:
                        return Etiquetas.Texto(CTex.ReiniciarNivel);
                }
            }
            return "";
        }

        public void Dibujar(SpriteBatch coleccionSprites)
        {

            coleccionSprites.Draw(texVentana, new Vector2((int)(640 - ExtensionesRectangulo.fuenteSprites(ModoGrafico.PanelGrandeOp).Width / 2), 80), ExtensionesRectangulo.fuenteSprites(ModoGrafico.PanelGrandeOp), Color.White);
            Color color;
            for (int i = 0; i < numeroOpciones; i++)
            {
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

                coleccionSprites.DrawString(fuente, (EscribirOpcion(i)), new Vector2(638 - fuente.MeasureString(EscribirOpcion(i)).X / 2, 137 + (75 * i)), Color.Black);
                coleccionSprites.DrawString(fuente, (EscribirOpcion(i)), new Vector2(640 - fuente.MeasureString(EscribirOpcion(i)).X / 2, 135 + (75 * i)), color);

            }

            //Boton Volver
            coleccionSprites.Draw(texBotones, new Vector2(580, 460), ExtensionesRectangulo.fuenteSprites(ModoGrafico.BotonSalirO), Color.White);
            coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.Volver), new Vector2(628, 472), Color.Black);
            coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.Volver), new Vector2(630, 470), Color.Red);

            //Comprador Trial
            if (Guide.IsTrialMode)
            {
                coleccionSprites.Draw(texVentana, new Vector2(790, 130), ExtensionesRectangulo.fuenteSprites(ModoGrafico.PanelPequenoP), Color.White, 0f, new Vector2(0, 0), 0.5f, SpriteEffects.None, 1.0f);
                coleccionSprites.Draw(texBotones, new Vector2(810, 165), ExtensionesRectangulo.fuenteSprites(ModoGrafico.BotonDesbloquearO), Color.White);
                coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.DesbloquearLinea1), new Vector2(870, 142), Color.Black);
                coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.DesbloquearLinea1), new Vector2(870, 140), Color.White);
                coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.DesbloquearLinea2), new Vector2(870, 172), Color.Black);
                coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.DesbloquearLinea2), new Vector2(870, 170), Color.White);
                coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.DesbloquearLinea3), new Vector2(870, 202), Color.Black);
                coleccionSprites.DrawString(fuente, Etiquetas.Texto(CTex.DesbloquearLinea3), new Vector2(870, 200), Color.White);
            }

            //Otros dibujables
            if (controles != null)
                controles.Dibujar(coleccionSprites);
            else if (cargarGuardar != null)
                cargarGuardar.Dibujar(coleccionSprites);
            else if (creditos != null)
                creditos.Dibujar(coleccionSprites);

            if (ventanaAdvertencia != null)
                ventanaAdvertencia.Dibujar(coleccionSprites);
        }
    }
}
