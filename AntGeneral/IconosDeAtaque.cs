namespace AntGeneral
{
    class IconosDeAtaque
    {
        private Microsoft.Xna.Framework.Graphics.Texture2D texPaneles;
        private Microsoft.Xna.Framework.Graphics.Texture2D texFotos;
        private Microsoft.Xna.Framework.Graphics.SpriteFont spriteFuente;

        private Tablero tablero;

        private Microsoft.Xna.Framework.Vector2 posicionIconos;

        private Microsoft.Xna.Framework.Color colorSombraGeneral = new Microsoft.Xna.Framework.Color(30, 6, 6, 255);

        private Microsoft.Xna.Framework.Color colorGrisHorm = Microsoft.Xna.Framework.Color.SlateGray;

        // Constructor
        public IconosDeAtaque(Tablero table)
        {
            tablero = table;
        }


        // Load graphics content for the panel.
        public void CargarContenido(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            texPaneles = Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Graficos/Paneles");
            texFotos = Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Graficos/Fotos");
            spriteFuente = Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fuentes/NormalS14");

            posicionIconos.X = 640 - Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2;
            posicionIconos.Y = 525;
        }


        // Draws the information panel.
        public void Dibujar(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, int turno)
        {
            spriteBatch.Draw(texPaneles, posicionIconos, Rectangulos.RectanguloBoton(Acciones.IconosAtaques), Microsoft.Xna.Framework.Color.White);

            if (tablero.unidadSeleccionada != null)
            {
                DibujarUnidad(spriteBatch, tablero.unidadSeleccionada, posicionIconos + new Microsoft.Xna.Framework.Vector2(25, 15), false);
            }
            else if (tablero.estructuraSeleccionada != null)
            {
                DibujarEstructura(spriteBatch, tablero.estructuraSeleccionada, posicionIconos + new Microsoft.Xna.Framework.Vector2(25, 15), false);
            }

            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Terreno) + ": " + Cadenas.TextoTerreno(tablero.VerTipoTerreno(tablero.casillaSeleccionada)), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 9, 74), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Terreno) + ": " + Cadenas.TextoTerreno(tablero.VerTipoTerreno(tablero.casillaSeleccionada)), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 10, 75), colorSombraGeneral);
            if (tablero.VerUnidadTierra(tablero.casillaSeleccionada) != null && tablero.EsVisible(tablero.casillaSeleccionada, 0) && tablero.unidadSeleccionada != tablero.VerUnidadTierra(tablero.casillaSeleccionada))
            {
                DibujarUnidad(spriteBatch, tablero.VerUnidadTierra(tablero.casillaSeleccionada), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width - 25, 15), true);
            }

            if (tablero.VerEstructura(tablero.casillaSeleccionada) != null)
            {
                if (tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.Hormiguero && tablero.VerEstructura(tablero.casillaSeleccionada) != tablero.estructuraSeleccionada)
                {
                    DibujarEstructura(spriteBatch, tablero.VerEstructura(tablero.casillaSeleccionada), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width - 25, 15), true);
                }
                else if (tablero.EsVisible(tablero.casillaSeleccionada, 0) && (tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoRestoHormiga || tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoSemillas || tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoPipas))
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ":" + tablero.VerEstructura(tablero.casillaSeleccionada).cantidad, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 9, 94), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ":" + tablero.VerEstructura(tablero.casillaSeleccionada).cantidad, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 10, 95), colorSombraGeneral);
                }
            }

            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Turno) + ": " + turno, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Turno) + ": " + turno).X / 2, 27), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Turno) + ": " + turno, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Turno) + ": " + turno).X / 2, 28), colorSombraGeneral);

            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(269, 74), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(270, 75), colorSombraGeneral);
            spriteBatch.DrawString(spriteFuente, "" + tablero.recursos[0], posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.recursos[0]).X - 21, 74), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + tablero.recursos[0], posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.recursos[0]).X - 20, 75), colorSombraGeneral);

            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormigas) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(269, 94), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormigas) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(270, 95), colorSombraGeneral);
            spriteBatch.DrawString(spriteFuente, "" + tablero.estadisticas.numeroUnidades, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.estadisticas.numeroUnidades).X - 21, 94), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + tablero.estadisticas.numeroUnidades, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.estadisticas.numeroUnidades).X - 20, 95), colorSombraGeneral);
        }

        private void DibujarFichaUnidad(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Unidad unidin, Microsoft.Xna.Framework.Vector2 posiciononcita)
        {
            spriteBatch.Draw(texFotos, posiciononcita + new Microsoft.Xna.Framework.Vector2(33, 18), Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito), Microsoft.Xna.Framework.Color.White);
            if (unidin.ejercito == 0)
            {
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            else
            {
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidin.tipoUnidad) , posiciononcita + new Microsoft.Xna.Framework.Vector2(119, 34), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidin.tipoUnidad) , posiciononcita + new Microsoft.Xna.Framework.Vector2(120, 35), colorSombraGeneral);

            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Vida) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(32, 69), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Vida) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(33, 70), colorSombraGeneral);
            Microsoft.Xna.Framework.Color colorizacion;
            if (unidin.vida >= unidin.vidaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
            else if (unidin.vida > unidin.vidaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
            else if (unidin.vida > unidin.vidaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
            else colorizacion = Microsoft.Xna.Framework.Color.Red;
            spriteBatch.DrawString(spriteFuente, "" + unidin.vida, posiciononcita + new Microsoft.Xna.Framework.Vector2(164 - spriteFuente.MeasureString("" + unidin.vida).X, 69), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + unidin.vida, posiciononcita + new Microsoft.Xna.Framework.Vector2(165 - spriteFuente.MeasureString("" + unidin.vida).X, 70), colorizacion);
            spriteBatch.DrawString(spriteFuente, "/" + unidin.vidaMax, posiciononcita + new Microsoft.Xna.Framework.Vector2(166, 69), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "/" + unidin.vidaMax, posiciononcita + new Microsoft.Xna.Framework.Vector2(167, 70), colorSombraGeneral);
            if (unidin.ejercito == 0)
            {
                if (unidin.puntosAccionVelocidadActual >= unidin.puntosAccionVelocidadMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidin.puntosAccionVelocidadActual > unidin.puntosAccionVelocidadMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidin.puntosAccionVelocidadActual > unidin.puntosAccionVelocidadMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.PAccion) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(32, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.PAccion) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(33, 85), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionVelocidadActual, posiciononcita + new Microsoft.Xna.Framework.Vector2(164 - spriteFuente.MeasureString("" + unidin.puntosAccionVelocidadActual).X, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionVelocidadActual, posiciononcita + new Microsoft.Xna.Framework.Vector2(165 - spriteFuente.MeasureString("" + unidin.puntosAccionVelocidadActual).X, 85), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionVelocidadMax, posiciononcita + new Microsoft.Xna.Framework.Vector2(166, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionVelocidadMax, posiciononcita + new Microsoft.Xna.Framework.Vector2(167, 85), colorSombraGeneral);

                if (unidin.puntosAccionResistenciaActual >= unidin.puntosAccionResistenciaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidin.puntosAccionResistenciaActual > unidin.puntosAccionResistenciaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidin.puntosAccionResistenciaActual > unidin.puntosAccionResistenciaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Resistencia) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(32, 99), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Resistencia) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(33, 100), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionResistenciaActual, posiciononcita + new Microsoft.Xna.Framework.Vector2(164 - spriteFuente.MeasureString("" + unidin.puntosAccionResistenciaActual).X, 99), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionResistenciaActual, posiciononcita + new Microsoft.Xna.Framework.Vector2(165 - spriteFuente.MeasureString("" + unidin.puntosAccionResistenciaActual).X, 100), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionResistenciaMax, posiciononcita + new Microsoft.Xna.Framework.Vector2(166, 99), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionResistenciaMax, posiciononcita + new Microsoft.Xna.Framework.Vector2(167, 100), colorSombraGeneral);

                int subMov = Microsoft.Xna.Framework.MathHelper.Min(unidin.puntosAccionVelocidadActual / 2, unidin.numeroMovimientosActual);

                if (subMov >= unidin.numeroMovimientosPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subMov > unidin.numeroMovimientosPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subMov > unidin.numeroMovimientosPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Movimientos) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(202, 69), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Movimientos) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(203, 70), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posiciononcita + new Microsoft.Xna.Framework.Vector2(339 - spriteFuente.MeasureString("" + subMov).X, 69), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posiciononcita + new Microsoft.Xna.Framework.Vector2(340 - spriteFuente.MeasureString("" + subMov).X, 70), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroMovimientosPorTurno, posiciononcita + new Microsoft.Xna.Framework.Vector2(341, 69), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroMovimientosPorTurno, posiciononcita + new Microsoft.Xna.Framework.Vector2(342, 70), colorSombraGeneral);



                int subAt = Microsoft.Xna.Framework.MathHelper.Min(unidin.puntosAccionVelocidadActual / Unidad.CosteAtaque(unidin), unidin.numeroAtaquesActual);

                if (subAt >= unidin.numeroAtaquesPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subAt > unidin.numeroAtaquesPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subAt > unidin.numeroAtaquesPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Ataques) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(202, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Ataques) + ": ", posiciononcita + new Microsoft.Xna.Framework.Vector2(203, 85), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posiciononcita + new Microsoft.Xna.Framework.Vector2(339 - spriteFuente.MeasureString("" + subAt).X, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posiciononcita + new Microsoft.Xna.Framework.Vector2(340 - spriteFuente.MeasureString("" + subAt).X, 85), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroAtaquesPorTurno, posiciononcita + new Microsoft.Xna.Framework.Vector2(341, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroAtaquesPorTurno, posiciononcita + new Microsoft.Xna.Framework.Vector2(342, 85), colorSombraGeneral);
            }
        }

        private void DibujarFichaEstructura(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Estructura estID, Microsoft.Xna.Framework.Vector2 posiciononcita)
        {
            if (estID.ejercito == 0)
            {
                spriteBatch.Draw(texFotos, posiciononcita + new Microsoft.Xna.Framework.Vector2(33, 18), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito), Microsoft.Xna.Framework.Color.White);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            else
            {
                spriteBatch.Draw(texFotos, posiciononcita + new Microsoft.Xna.Framework.Vector2(33, 18), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito), Microsoft.Xna.Framework.Color.White);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posiciononcita + new Microsoft.Xna.Framework.Vector2(119, 34), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero) , posiciononcita + new Microsoft.Xna.Framework.Vector2(120, 35), colorSombraGeneral);
        }

        private void DibujarUnidad(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Unidad unidin, Microsoft.Xna.Framework.Vector2 posiciononcita, bool reverseMode)
        {
            Microsoft.Xna.Framework.Vector2 posin = posiciononcita + new Microsoft.Xna.Framework.Vector2(0, 0);
            if (!reverseMode)
            {
                spriteBatch.Draw(texFotos, posin + new Microsoft.Xna.Framework.Vector2(0, 0), Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito), Microsoft.Xna.Framework.Color.White);
                if (unidin.ejercito == 0)
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posin + new Microsoft.Xna.Framework.Vector2(85, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posin + new Microsoft.Xna.Framework.Vector2(86, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posin + new Microsoft.Xna.Framework.Vector2(85, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posin + new Microsoft.Xna.Framework.Vector2(86, 1), colorSombraGeneral);
                }
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidin.tipoUnidad), posin + new Microsoft.Xna.Framework.Vector2(85, 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidin.tipoUnidad), posin + new Microsoft.Xna.Framework.Vector2(86, 21), colorSombraGeneral);
            }
            else
            {
                spriteBatch.Draw(texFotos, posin + new Microsoft.Xna.Framework.Vector2(-Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito).Width, 0), Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito), Microsoft.Xna.Framework.Color.White);
                if (unidin.ejercito == 0)
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posin + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posin + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito).Width, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posin + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posin + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito).Width, 1), colorSombraGeneral);
                }
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidin.tipoUnidad), posin + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.NombreUnidad(unidin.tipoUnidad)).X - Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito).Width, 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidin.tipoUnidad), posin + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.NombreUnidad(unidin.tipoUnidad)).X - Rectangulos.RectanguloBarraVida(unidin.tipoUnidad, unidin.ejercito).Width, 21), colorSombraGeneral);
                posin.X -= 200;
            }
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Vida) + ": ", posin + new Microsoft.Xna.Framework.Vector2(0, 55), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Vida) + ": ", posin + new Microsoft.Xna.Framework.Vector2(1, 56), colorSombraGeneral);
            Microsoft.Xna.Framework.Color colorizacion;
            if (unidin.vida >= unidin.vidaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
            else if (unidin.vida > unidin.vidaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
            else if (unidin.vida > unidin.vidaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
            else colorizacion = Microsoft.Xna.Framework.Color.Red;
            spriteBatch.DrawString(spriteFuente, "" + unidin.vida, posin + new Microsoft.Xna.Framework.Vector2(70 - spriteFuente.MeasureString("" + unidin.vida).X, 55), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + unidin.vida, posin + new Microsoft.Xna.Framework.Vector2(71 - spriteFuente.MeasureString("" + unidin.vida).X, 56), colorizacion);
            spriteBatch.DrawString(spriteFuente, "/" + unidin.vidaMax, posin + new Microsoft.Xna.Framework.Vector2(70, 55), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "/" + unidin.vidaMax, posin + new Microsoft.Xna.Framework.Vector2(71, 56), colorSombraGeneral);
            if (unidin.ejercito == 0)
            {
                if (unidin.puntosAccionVelocidadActual >= unidin.puntosAccionVelocidadMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidin.puntosAccionVelocidadActual > unidin.puntosAccionVelocidadMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidin.puntosAccionVelocidadActual > unidin.puntosAccionVelocidadMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_PAccion) + ": ", posin + new Microsoft.Xna.Framework.Vector2(0, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_PAccion) + ": ", posin + new Microsoft.Xna.Framework.Vector2(1, 71), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionVelocidadActual, posin + new Microsoft.Xna.Framework.Vector2(70 - spriteFuente.MeasureString("" + unidin.puntosAccionVelocidadActual).X, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionVelocidadActual, posin + new Microsoft.Xna.Framework.Vector2(71 - spriteFuente.MeasureString("" + unidin.puntosAccionVelocidadActual).X, 71), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionVelocidadMax, posin + new Microsoft.Xna.Framework.Vector2(70, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionVelocidadMax, posin + new Microsoft.Xna.Framework.Vector2(71, 71), colorSombraGeneral);

                if (unidin.puntosAccionResistenciaActual >= unidin.puntosAccionResistenciaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidin.puntosAccionResistenciaActual > unidin.puntosAccionResistenciaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidin.puntosAccionResistenciaActual > unidin.puntosAccionResistenciaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Resistencia) + ": ", posin + new Microsoft.Xna.Framework.Vector2(0, 85), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Resistencia) + ": ", posin + new Microsoft.Xna.Framework.Vector2(1, 86), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionResistenciaActual, posin + new Microsoft.Xna.Framework.Vector2(70 - spriteFuente.MeasureString("" + unidin.puntosAccionResistenciaActual).X, 85), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidin.puntosAccionResistenciaActual, posin + new Microsoft.Xna.Framework.Vector2(71 - spriteFuente.MeasureString("" + unidin.puntosAccionResistenciaActual).X, 86), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionResistenciaMax, posin + new Microsoft.Xna.Framework.Vector2(70, 85), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.puntosAccionResistenciaMax, posin + new Microsoft.Xna.Framework.Vector2(71, 86), colorSombraGeneral);

                int subMov = Microsoft.Xna.Framework.MathHelper.Min(unidin.puntosAccionVelocidadActual / 2, unidin.numeroMovimientosActual);

                if (subMov >= unidin.numeroMovimientosPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subMov > unidin.numeroMovimientosPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subMov > unidin.numeroMovimientosPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Movimientos) + ": ", posin + new Microsoft.Xna.Framework.Vector2(110, 55), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Movimientos) + ": ", posin + new Microsoft.Xna.Framework.Vector2(111, 56), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posin + new Microsoft.Xna.Framework.Vector2(180 - spriteFuente.MeasureString("" + subMov).X, 55), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posin + new Microsoft.Xna.Framework.Vector2(181 - spriteFuente.MeasureString("" + subMov).X, 56), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroMovimientosPorTurno, posin + new Microsoft.Xna.Framework.Vector2(180, 55), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroMovimientosPorTurno, posin + new Microsoft.Xna.Framework.Vector2(181, 56), colorSombraGeneral);



                int subAt = Microsoft.Xna.Framework.MathHelper.Min(unidin.puntosAccionVelocidadActual / Unidad.CosteAtaque(unidin), unidin.numeroAtaquesActual);

                if (subAt >= unidin.numeroAtaquesPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subAt > unidin.numeroAtaquesPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subAt > unidin.numeroAtaquesPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Ataques) + ": ", posin + new Microsoft.Xna.Framework.Vector2(110, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Ataques) + ": ", posin + new Microsoft.Xna.Framework.Vector2(111, 71), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posin + new Microsoft.Xna.Framework.Vector2(180 - spriteFuente.MeasureString("" + subAt).X, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posin + new Microsoft.Xna.Framework.Vector2(181 - spriteFuente.MeasureString("" + subAt).X, 71), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroAtaquesPorTurno, posin + new Microsoft.Xna.Framework.Vector2(180, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidin.numeroAtaquesPorTurno, posin + new Microsoft.Xna.Framework.Vector2(181, 71), colorSombraGeneral);
            }
        }

        private void DibujarEstructura(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Estructura estID, Microsoft.Xna.Framework.Vector2 posiciononcita, bool reverseMode)
        {
            if (!reverseMode)
            {
                if (estID.ejercito == 0)
                {
                    spriteBatch.Draw(texFotos, posiciononcita + new Microsoft.Xna.Framework.Vector2(0, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito), Microsoft.Xna.Framework.Color.White);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(80, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(81, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.Draw(texFotos, posiciononcita + new Microsoft.Xna.Framework.Vector2(0, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito), Microsoft.Xna.Framework.Color.White);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(80, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(81, 1), colorSombraGeneral);
                }
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posiciononcita + new Microsoft.Xna.Framework.Vector2(80 , 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posiciononcita + new Microsoft.Xna.Framework.Vector2(81 , 21), colorSombraGeneral);
            }
            else
            {
                if (estID.ejercito == 0)
                {
                    spriteBatch.Draw(texFotos, posiciononcita + new Microsoft.Xna.Framework.Vector2(-Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito), Microsoft.Xna.Framework.Color.White);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posiciononcita + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.Draw(texFotos, posiciononcita + new Microsoft.Xna.Framework.Vector2(-Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito), Microsoft.Xna.Framework.Color.White);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posiciononcita + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 1), colorSombraGeneral);
                }
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posiciononcita + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Hormiguero)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posiciononcita + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Hormiguero)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estID.ejercito).Width, 21), colorSombraGeneral);
            }
        }
    }
}
