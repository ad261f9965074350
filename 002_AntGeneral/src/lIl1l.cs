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
        const int TiposDecoracion = 5;
        const int NumDecoraciones = 30;

        private Game1 juego;
        private SpriteBatch spriteBatch;
        public ContentManager contenido;
        private Texture2D texturaMenu, texturaBotones;
        private SpriteFont fuenteNormal, fuenteGrande, fuenteMediana;

        private Color colorSeleccionado = new Color(50, 40, 20, 255);
        private Color colorNormal = Color.Black;
        private bool guiaVisible = false, configuracionCambiada = false;
        private Decoracion[] decoraciones;
        private Random aleatorio;
        public int opcionSeleccionada;
        private int numOpciones;
        private Estado estado;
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

        private ll1lI1l ventanaControles;
        private Creditos creditos;
        private VentanaCargarGuardar ventanaCargarGuardar;

        private int nivelSeleccionado;

        private IAsyncResult resul = null;
        private IAsyncResult resul2 = null;
        private bool resul_ter = false;

        private struct Decoracion
        {
            public int tipo;
            public Vector2 posicion;
            public float rotacion, velocidad, escala;
        }

        private bool modoNumero = false;

        public MenuPrincipal(Game game)
            : base(game)
        {
            juego = (Game1)game;
            this.DrawOrder = 1;
            this.Visible = true;
            this.Enabled = true;
            contenido = new ContentManager(juego.Services, "Content");
        }

        public override void Initialize()
        {
            estado = Estado.Principal;

            opcionSeleccionada = 0;
            numOpciones = 4;

            musica = ll1l11I.ll1IlIl.GetCue("Musica04");
            musica.Play();

            decoraciones = new Decoracion[NumDecoraciones];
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

        public override void Update(GameTime gameTime)
        {
            int? result;
            int x;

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
                    juego.lll = StorageDevice.EndShowSelector(resul2);
                    resul2 = null;

                    if (juego.lll != null && juego.lll.IsConnected)
                    {
                        estado = Estado.CargarPartida;
                        ventanaCargarGuardar = new VentanaCargarGuardar(contenido, 0, juego.lll);
                    }
                }
            }
            else if (estado == Estado.Controles)
            {
                if (ventanaControles.ll1l1II() == 1)
                {
                    estado = Estado.Opciones;
                    opcionSeleccionada = 0;
                    this.ventanaControles = null;
                }
            }
            else if (estado == Estado.Creditos)
            {
                if (creditos.Actualizar() == 1)
                {
                    estado = Estado.Opciones;
                    opcionSeleccionada = 0;
                    this.creditos = null;
                }
            }
            else if (estado == Estado.CargarPartida)
            {
                x = ventanaCargarGuardar.Actualizar();

                if (x == -1)
                {
                    estado = Estado.Principal;
                    opcionSeleccionada = 0;
                    this.ventanaCargarGuardar = null;
                }
                else if (x == 2)
                {
                    juego.l1I = ventanaCargarGuardar.NombreSave(); //Accede al nombre del save
                    opcionSeleccionada = 0;
                    juego.l1 = lIII.l11l;
                }
            }
            else
            {
                if (modoNumero)
                {
                    if (ll1II1I.ll111Il(Keys.Right) || ll1II1I.ll111Il(Keys.Left) ||
                        ll1II1I.ll111Il(Buttons.DPadRight) || ll1II1I.ll111Il(Buttons.LeftThumbstickRight) ||
                        ll1II1I.ll111Il(Buttons.DPadLeft) || ll1II1I.ll111Il(Buttons.LeftThumbstickLeft))
                    {
                        if (estado == Estado.Configuracion && opcionSeleccionada == 1)
                        {
                            if (ll1II1I.ll11I1l(Keys.Right) || ll1II1I.ll11I1l(Buttons.LeftThumbstickRight) ||
                                ll1II1I.ll111Il(Buttons.DPadRight))
                                ll1l11I.ll1IlI1();
                            else if (ll1II1I.ll11I1l(Keys.Left) || ll1II1I.ll11I1l(Buttons.LeftThumbstickLeft) ||
                                ll1II1I.ll111Il(Buttons.DPadLeft))
                                ll1l11I.ll1Il1I();
                            configuracionCambiada = true;
                        }
                        else if (estado == Estado.Configuracion && opcionSeleccionada == 2)
                        {
                            if (ll1II1I.ll11I1l(Keys.Right) || ll1II1I.ll11I1l(Buttons.LeftThumbstickRight) ||
                                ll1II1I.ll111Il(Buttons.DPadRight))
                                ll1l11I.ll1IIll();
                            else if (ll1II1I.ll11I1l(Keys.Left) || ll1II1I.ll11I1l(Buttons.LeftThumbstickLeft) ||
                                ll1II1I.ll111Il(Buttons.DPadLeft))
                                ll1l11I.ll1IIl1();
                            configuracionCambiada = true;
                        }
                        else if (estado == Estado.NuevaPartida && opcionSeleccionada == 1)
                        {
                            if (ll1II1I.ll11I1l(Keys.Right) || ll1II1I.ll11I1l(Buttons.LeftThumbstickRight) ||
                                ll1II1I.ll111Il(Buttons.DPadRight))
                                nivelSeleccionado++;
                            else if (ll1II1I.ll11I1l(Keys.Left) || ll1II1I.ll11I1l(Buttons.LeftThumbstickLeft) ||
                                ll1II1I.ll111Il(Buttons.DPadLeft))
                                nivelSeleccionado--;
                            if (nivelSeleccionado < 1)
                                nivelSeleccionado = 1;
                            else if (nivelSeleccionado > 10)
                                nivelSeleccionado = 10;
                            else if (nivelSeleccionado > juego.l11)
                                nivelSeleccionado = juego.l11;
                            if (nivelSeleccionado > 3 && Guide.IsTrialMode)
                                nivelSeleccionado = 3;
                        }
                    }

                    if (ll1II1I.ll11Ill(Buttons.A) || ll1II1I.ll11Ill(Buttons.B) || ll1II1I.ll11Ill(Buttons.Start))
                    {
                        modoNumero = false;
                    }
                }
                else
                {
                    if (ll1II1I.ll11Ill(Keys.Escape))
                    {
                        juego.Exit();
                    }

                    if (ll1II1I.ll111Il(Keys.Up) || ll1II1I.ll111Il(Buttons.LeftThumbstickUp) ||
                        ll1II1I.ll111Il(Buttons.DPadUp))
                    {
                        opcionSeleccionada--;
                        if (opcionSeleccionada == -1)
                            opcionSeleccionada = numOpciones - 1;
                        ll1l11I.ll1IlIl.PlayCue("MenuMover");
                    }
                    if (ll1II1I.ll111Il(Keys.Down) || ll1II1I.ll111Il(Buttons.LeftThumbstickDown) ||
                        ll1II1I.ll111Il(Buttons.DPadDown))
                    {
                        opcionSeleccionada++;
                        if (opcionSeleccionada == numOpciones)
                            opcionSeleccionada = 0;
                        ll1l11I.ll1IlIl.PlayCue("MenuMover");
                    }

                    if (ll1II1I.ll11Ill(Keys.Enter) || ll1II1I.ll11Ill(Keys.Space) || ll1II1I.ll11Ill(Buttons.A) ||
                        ll1II1I.ll11Ill(Buttons.Start))
                    {
                        ll1l11I.ll1IlIl.PlayCue("MenuSeleccionar");
                        switch (estado)
                        {
                            case Estado.Principal:
                                if (opcionSeleccionada == 3)
                                {
                                    juego.l1 = lIII.l11l;
                                }
                                else if (opcionSeleccionada == 0)
                                {
                                    estado = Estado.NuevaPartida;
                                    opcionSeleccionada = 0;
                                }
                                else if (opcionSeleccionada == 1 && !Guide.IsTrialMode)
                                {
                                    if (juego.lll == null || !juego.lll.IsConnected)
                                    {
                                        resul = VentanaCargarGuardar.DispositivoNoDisponibleMensaje(juego);

                                    }
                                    if (juego.lll != null && juego.lll.IsConnected)
                                    {
                                        estado = Estado.CargarPartida;
                                        ventanaCargarGuardar = new VentanaCargarGuardar(contenido, 0, juego.lll);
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
                                    if (lIlI11I.lIlI111 == lIlI11I.Idiomas.Español)
                                        lIlI11I.lIl1IIl(lIlI11I.Idiomas.Ingles);
                                    else
                                        lIlI11I.lIl1IIl(lIlI11I.Idiomas.Español);

                                    configuracionCambiada = true;
                                }
                                else if (opcionSeleccionada == 1 || opcionSeleccionada == 2)
                                {
                                    modoNumero = true;
                                }
                                else if (opcionSeleccionada == 3)
                                {
                                    estado = Estado.Opciones;
                                    opcionSeleccionada = 0;
                                    if (configuracionCambiada)
                                    {
                                        configuracionCambiada = false;
                                        juego.lIlI();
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
                                    if (nivelSeleccionado < 10)
                                        juego.l1I = "Level0" + nivelSeleccionado;
                                    else
                                        juego.l1I = "Level10";
                                    opcionSeleccionada = 0;
                                    juego.l1 = lIII.l11l;

                                }
                                else if (opcionSeleccionada == 2)
                                {
                                    juego.modoFacil = !juego.modoFacil;
                                }
                                else if (opcionSeleccionada == 1)
                                {
                                    modoNumero = true;
                                }
                                break;
                            case Estado.Opciones:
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
                                    this.ventanaControles = new ll1lI1l(contenido);
                                }

                                break;
                        }
                    }

                    if (ll1II1I.ll11Ill(Keys.B) || ll1II1I.ll11Ill(Buttons.B))
                    {
                        ll1l11I.ll1IlIl.PlayCue("MenuSeleccionar");
                        switch (estado)
                        {
                            case Estado.Principal:
                                opcionSeleccionada = -1;
                                juego.l1 = lIII.l11l;
                                break;
                            case Estado.Configuracion:
                                estado = Estado.Opciones;
                                opcionSeleccionada = 0;
                                if (configuracionCambiada)
                                {
                                    configuracionCambiada = false;
                                    juego.lIlI();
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

                    try
                    {
                        if (ll1II1I.ll11Ill(Buttons.Y) && !Guide.IsVisible && Guide.IsTrialMode &&
                            Gamer.SignedInGamers[ll1II1I.ll11lll] != null &&
                            Gamer.SignedInGamers[ll1II1I.ll11lll].IsSignedInToLive)
                        {
                            Guide.ShowMarketplace(ll1II1I.ll11lll);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            for (x = 0; x < NumDecoraciones; x++)
            {
                decoraciones[x].posicion.X += decoraciones[x].velocidad;

                if (aleatorio.Next(0, 4) == 4)
                    decoraciones[x].rotacion -= 0.005f;
                if (aleatorio.Next(0, 4) == 4)
                    decoraciones[x].rotacion += 0.005f;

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

        public override void Draw(GameTime gameTime)
        {
            int x;

            spriteBatch.Begin();

            spriteBatch.Draw(texturaMenu, Vector2.Zero,
                        new Rectangle(0, 0, 1280, 720),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);

            for (x = 0; x < NumDecoraciones; x++)
            {
                Rectangle origen;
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
                spriteBatch.Draw(texturaMenu, decoraciones[x].posicion,
                            origen,
                            Color.White, decoraciones[x].rotacion,
                            new Vector2(215, 100), decoraciones[x].escala, SpriteEffects.None, 1);
            }

            spriteBatch.Draw(texturaMenu, new Vector2(308, 30),
                        new Rectangle(1280, 0, 668, 658),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(fuenteNormal, "Estudio Ejemplo 2012. Version 1.0", new Vector2(640 - fuenteNormal.MeasureString("Estudio Ejemplo 2012. Version 1.0").X / 2, 680), Color.Black);

            for (x = 0; x < numOpciones; x++)
            {
                Color color;
                SpriteFont fuente;
                if (opcionSeleccionada == x)
                {
                    if (x == 1 && estado == Estado.Principal && Guide.IsTrialMode)
                        color = Color.Gray;
                    else
                        color = colorSeleccionado;
                    fuente = fuenteGrande;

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
                spriteBatch.DrawString(fuente, TextoOpcion(x), new Vector2(639 - fuente.MeasureString(TextoOpcion(x)).X / 2, 338 + 80 * x), Color.White);
                spriteBatch.DrawString(fuente, TextoOpcion(x), new Vector2(640 - fuente.MeasureString(TextoOpcion(x)).X / 2, 340 + 80 * x), color);
            }

            if (ventanaCargarGuardar == null)
            {
                spriteBatch.Draw(texturaBotones, new Vector2(300 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.Seleccionar)).X - 50, 670),
                    lIllllI.lIllI11(lIll1lI.lIll1l1),
                    Color.White);

                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.Seleccionar), new Vector2(300 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.Seleccionar)).X - 2, 672), Color.Black);
                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.Seleccionar), new Vector2(300 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.Seleccionar)).X, 675), Color.White);

                spriteBatch.Draw(texturaBotones, new Vector2(970, 670),
                    lIllllI.lIllI11(lIll1lI.lIll1Il),
                    Color.White);

                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.Atras), new Vector2(1030 - 2, 672), Color.Black);
                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.Atras), new Vector2(1030, 675), Color.White);
            }
            if (Guide.IsTrialMode)
            {
                spriteBatch.Draw(texturaMenu, new Vector2(940, 95),
                            new Rectangle(1450, 350, 220, 170),
                            Color.White);
                spriteBatch.Draw(texturaBotones, new Vector2(1050 - lIllllI.lIllI11(lIll1lI.lIll1II).Width / 2, 100),
                            lIllllI.lIllI11(lIll1lI.lIll1II),
                            Color.White);
                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.DesbloquearLinea1), new Vector2(1050 - 2 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.DesbloquearLinea1)).X / 2, 152), Color.Black);
                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.DesbloquearLinea1), new Vector2(1050 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.DesbloquearLinea1)).X / 2, 155), Color.White);

                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.DesbloquearLinea2), new Vector2(1050 - 2 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.DesbloquearLinea2)).X / 2, 182), Color.Black);
                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.DesbloquearLinea2), new Vector2(1050 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.DesbloquearLinea2)).X / 2, 185), Color.White);

                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.DesbloquearLinea3), new Vector2(1050 - 2 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.DesbloquearLinea3)).X / 2, 212), Color.Black);
                spriteBatch.DrawString(fuenteMediana, lIlI11I.lIl1II1(CTex.DesbloquearLinea3), new Vector2(1050 - fuenteMediana.MeasureString(lIlI11I.lIl1II1(CTex.DesbloquearLinea3)).X / 2, 215), Color.White);
            }

            spriteBatch.Draw(texturaMenu, Vector2.Zero,
                        new Rectangle(0, 720, 1280, 720),
                        Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 1);

            if (ventanaControles != null)
                ventanaControles.ll1l1I1(spriteBatch);
            if (ventanaCargarGuardar != null)
                ventanaCargarGuardar.Dibujar(spriteBatch);
            if (creditos != null)
                creditos.Dibujar(spriteBatch);

            spriteBatch.End();
        }

        protected override void UnloadContent()
        {
            contenido.Unload();
            base.UnloadContent();
        }

        public void Descargar()
        {
            musica.Stop(AudioStopOptions.Immediate);
            musica = null;
            UnloadContent();
        }

        public string TextoOpcion(int opcion)
        {
            if (estado == Estado.Principal)
            {
                switch (opcion)
                {
                    case 0:
                        return lIlI11I.lIl1II1(CTex.NuevaPartida);
                    case 1:
                        return lIlI11I.lIl1II1(CTex.CargarPartida);
                    case 2:
                        return lIlI11I.lIl1II1(CTex.AyudaYopciones);
                    case 3:
                        return lIlI11I.lIl1II1(CTex.Salir);
                }
            }
            else if(estado == Estado.Configuracion)
            {
                switch (opcion)
                {
                    case 0:
                        if (lIlI11I.lIlI111 == lIlI11I.Idiomas.Español)
                            return lIlI11I.lIl1II1(CTex.Idioma) + ": " + lIlI11I.lIl1II1(CTex.Español);
                        else
                            return lIlI11I.lIl1II1(CTex.Idioma) + ": " + lIlI11I.lIl1II1(CTex.Ingles);
                    case 1:
                        if (modoNumero && opcionSeleccionada == 1)
                        {
                            if (ll1l11I.ll1l111 == 10)
                                return lIlI11I.lIl1II1(CTex.Musica) + ": < " + ll1l11I.ll1l111 + " >";
                            else
                                return lIlI11I.lIl1II1(CTex.Musica) + ": < " + ll1l11I.ll1l111 + " >";

                        }
                        else
                        {
                            if (ll1l11I.ll1l111 == 10)
                                return lIlI11I.lIl1II1(CTex.Musica) + ": " + ll1l11I.ll1l111 ;
                            else
                                return lIlI11I.lIl1II1(CTex.Musica) + ":  " + ll1l11I.ll1l111 ;
                        }
                    case 2:
                        if (modoNumero && opcionSeleccionada == 2)
                        {
                            if (ll1l11I.ll1Illl == 10)
                                return lIlI11I.lIl1II1(CTex.EfectosSonido) + ": < " + ll1l11I.ll1Illl + " >";
                            else
                                return lIlI11I.lIl1II1(CTex.EfectosSonido) + ": < " + ll1l11I.ll1Illl + " >";
                        }
                        else
                        {
                            if (ll1l11I.ll1Illl == 10)
                                return lIlI11I.lIl1II1(CTex.EfectosSonido) + ": " + ll1l11I.ll1Illl ;
                            else
                                return lIlI11I.lIl1II1(CTex.EfectosSonido) + ":  " + ll1l11I.ll1Illl ;
                        }
                    case 3:
                        return lIlI11I.lIl1II1(CTex.Volver);
                }
            }
            else if (estado == Estado.NuevaPartida)
            {

                switch (opcion)
                {
                    case 0:
                        return lIlI11I.lIl1II1(CTex.NuevaCampaña);
                    case 1:
                        if (modoNumero && opcionSeleccionada == 1)
                        {
                            return lIlI11I.lIl1II1(CTex.Nivel) + " < " + nivelSeleccionado + " >";
                        }
                        else
                        {
                            return lIlI11I.lIl1II1(CTex.Nivel) + " " + nivelSeleccionado;
                        }
                    case 2:
                        string dificultad = lIlI11I.lIl1II1(CTex.Normal);
                        if (juego.modoFacil)
                            dificultad = lIlI11I.lIl1II1(CTex.Facil);
                        return lIlI11I.lIl1II1(CTex.Dificultad) + ": " + dificultad;

                    case 3:
                        return lIlI11I.lIl1II1(CTex.Volver);
                }
            }
            else if (estado == Estado.Opciones)
            {
                switch (opcion)
                {
                    case 0:
                        return lIlI11I.lIl1II1(CTex.Configuracion);
                    case 1:
                        return lIlI11I.lIl1II1(CTex.Controles);
                    case 2:
                        return lIlI11I.lIl1II1(CTex.Creditos);
                    case 3:
                        return lIlI11I.lIl1II1(CTex.Volver);
                }
            }

            return "";
        }
    }
}
