/*
 * Renders an information panel for a turn-based ant board game: a background strip, the player's
 * current selection on its left, whatever occupies the selected tile on its right, and the turn
 * number, terrain, resource stock and ant count in between. Every value is read from the shared
 * Tablero at draw time; the class keeps only textures, a font and the panel's position, and writes
 * nothing back to the board. CargarContenido has to run before Dibujar, since it loads the
 * textures and font and computes the anchor that every other offset is relative to. Each text is
 * drawn twice, a slate-gray pass one pixel up and left and then a dark pass on top, which gives an
 * outlined look. The unit and structure helpers take a reverseMode flag: false lays content out
 * rightwards from the anchor, and true mirrors it to the anchor's left so the right-hand slot
 * lines up against the panel's right edge.
 */
namespace AntGeneral
{
    /// <summary>
    /// Keeps no game state of its own; everything that changes between frames comes from the
    /// Tablero given at construction.
    /// </summary>
    class IconosDeAtaque
    {
        /// <summary>
        /// Sheet holding the panel background; the region drawn is chosen by
        /// Rectangulos.RectanguloBoton(Acciones.IconosAtaques), whose width also drives most
        /// horizontal offsets in Dibujar.
        /// </summary>
        private Microsoft.Xna.Framework.Graphics.Texture2D texPaneles;
        /// <summary>
        /// Sheet of portraits; unit regions come from Rectangulos.RectanguloBarraVida and anthill
        /// regions from Rectangulos.RectanguloTipo.
        /// </summary>
        private Microsoft.Xna.Framework.Graphics.Texture2D texFotos;
        /// <summary>
        /// Single font for every string, also used with MeasureString to right-align and center
        /// values.
        /// </summary>
        private Microsoft.Xna.Framework.Graphics.SpriteFont spriteFuente;

        /// <summary>
        /// Board read on every draw for the selection, the selected tile, resources and statistics;
        /// assigned once in the constructor.
        /// </summary>
        private Tablero tablero;

        /// <summary>
        /// Top-left corner of the panel on screen, to which every offset in Dibujar is added; it
        /// stays at (0,0) until CargarContenido sets it.
        /// </summary>
        private Microsoft.Xna.Framework.Vector2 posicionIconos;

        /// <summary>
        /// Despite its name, this dark red is the colour of the top, readable pass of every label;
        /// the gray pass underneath shows only as a thin edge.
        /// </summary>
        private Microsoft.Xna.Framework.Color colorSombraGeneral = new Microsoft.Xna.Framework.Color(30, 6, 6, 255);

        /// <summary>
        /// Drawn first and one pixel up and left of the dark pass, so it peeks out as an outline
        /// along the top and left of each glyph.
        /// </summary>
        private Microsoft.Xna.Framework.Color colorGrisHorm = Microsoft.Xna.Framework.Color.SlateGray;

        // Constructor
        public IconosDeAtaque(Tablero table)
        {
            // Only the reference is kept here; nothing is loaded, so CargarContenido still has to
            // be called before any drawing.
            tablero = table;
        }


        // Load graphics content for the panel.
        public void CargarContenido(Microsoft.Xna.Framework.Content.ContentManager Content)
        {
            // Asset names are resolved relative to the ContentManager's root directory.
            texPaneles = Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Graficos/Paneles");
            texFotos = Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Graficos/Fotos");
            spriteFuente = Content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fuentes/NormalS14");

            // Centers the panel horizontally on x = 640 by subtracting half its source width: for
            // a panel 800 wide, X becomes 640 - 400 = 240. Width is an int, so an odd width drops
            // the half pixel, e.g. 801 also gives 400.
            posicionIconos.X = 640 - Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2;
            // Fixed vertical placement; changing it moves the whole panel and its contents,
            // because every draw offset is relative to posicionIconos.
            posicionIconos.Y = 525;
        }


        // Draws the information panel.
        public void Dibujar(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, int turno)
        {
            // Background goes first so that, with sprites rendered in call order, all later
            // portraits and text appear over it.
            spriteBatch.Draw(texPaneles, posicionIconos, Rectangulos.RectanguloBoton(Acciones.IconosAtaques), Microsoft.Xna.Framework.Color.White);

            // The left slot shows the player's own selection: a selected unit takes precedence
            // over a selected structure, and when neither is set the slot stays empty. Both use
            // normal mode, anchored 25,15 inside the panel.
            if (tablero.unidadSeleccionada != null)
            {
                DibujarUnidad(spriteBatch, tablero.unidadSeleccionada, posicionIconos + new Microsoft.Xna.Framework.Vector2(25, 15), false);
            }
            else if (tablero.estructuraSeleccionada != null)
            {
                DibujarEstructura(spriteBatch, tablero.estructuraSeleccionada, posicionIconos + new Microsoft.Xna.Framework.Vector2(25, 15), false);
            }

            // Terrain name of the selected tile, starting just right of the panel's horizontal
            // center (width/2 + 9 for the gray pass, +10 for the dark one).
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Terreno) + ": " + Cadenas.TextoTerreno(tablero.VerTipoTerreno(tablero.casillaSeleccionada)), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 9, 74), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Terreno) + ": " + Cadenas.TextoTerreno(tablero.VerTipoTerreno(tablero.casillaSeleccionada)), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 10, 75), colorSombraGeneral);
            // A ground unit on the selected tile is shown on the right only when it exists,
            // EsVisible accepts the tile for 0, and it is not already the unit in the left slot,
            // so the same unit never appears twice.
            if (tablero.VerUnidadTierra(tablero.casillaSeleccionada) != null && tablero.EsVisible(tablero.casillaSeleccionada, 0) && tablero.unidadSeleccionada != tablero.VerUnidadTierra(tablero.casillaSeleccionada))
            {
                // Anchored 25 pixels in from the panel's right edge and drawn in reverse mode, so
                // the portrait ends at that anchor and its labels extend leftwards.
                DibujarUnidad(spriteBatch, tablero.VerUnidadTierra(tablero.casillaSeleccionada), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width - 25, 15), true);
            }

            // Structure details for the selected tile: an anthill gets a portrait card, a resource
            // pile gets its remaining quantity, and any other type shows nothing.
            if (tablero.VerEstructura(tablero.casillaSeleccionada) != null)
            {
                // Anthills are shown without the visibility check that the unit and resource cases
                // use; one that is already estructuraSeleccionada is skipped here, and in the
                // else-if branch the type test then fails because it is an anthill, so nothing
                // more is drawn for it.
                if (tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.Hormiguero && tablero.VerEstructura(tablero.casillaSeleccionada) != tablero.estructuraSeleccionada)
                {
                    // Same reverse-mode anchor as the ground unit, 25 pixels in from the right
                    // edge.
                    DibujarEstructura(spriteBatch, tablero.VerEstructura(tablero.casillaSeleccionada), posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width - 25, 15), true);
                }
                else if (tablero.EsVisible(tablero.casillaSeleccionada, 0) && (tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoRestoHormiga || tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoSemillas || tablero.VerEstructura(tablero.casillaSeleccionada).tipo == EstructurasTipos.RecursoPipas))
                {
                    // Quantity is drawn only for the three resource types and only on tiles
                    // EsVisible accepts for 0, placed one row (20 pixels) under the terrain line.
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ":" + tablero.VerEstructura(tablero.casillaSeleccionada).cantidad, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 9, 94), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ":" + tablero.VerEstructura(tablero.casillaSeleccionada).cantidad, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 + 10, 95), colorSombraGeneral);
                }
            }

            // Centers the turn text on the panel: x = width/2 - textWidth/2. With a panel 800 wide
            // and text measuring 80 pixels, the gray pass starts at 400 - 40 = 360.
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Turno) + ": " + turno, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Turno) + ": " + turno).X / 2, 27), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Turno) + ": " + turno, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Turno) + ": " + turno).X / 2, 28), colorSombraGeneral);

            // The stock label sits at a fixed x of 270 (dark pass); its value is positioned
            // separately so that digits right-align whatever their count.
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(269, 74), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Recursos) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(270, 75), colorSombraGeneral);
            // Right-aligns tablero.recursos[0] so it ends 20 pixels left of the panel center (21
            // for the gray pass): x = width/2 - textWidth - 20. With width 800 and a value
            // measuring 30 pixels, x = 400 - 30 - 20 = 350.
            spriteBatch.DrawString(spriteFuente, "" + tablero.recursos[0], posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.recursos[0]).X - 21, 74), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + tablero.recursos[0], posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.recursos[0]).X - 20, 75), colorSombraGeneral);

            // Ant count row, the same layout as the resource row but 20 pixels lower.
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormigas) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(269, 94), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormigas) + ": ", posicionIconos + new Microsoft.Xna.Framework.Vector2(270, 95), colorSombraGeneral);
            // Value is tablero.estadisticas.numeroUnidades, right-aligned against the same edge as
            // the resource value, so the two numbers form a column.
            spriteBatch.DrawString(spriteFuente, "" + tablero.estadisticas.numeroUnidades, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.estadisticas.numeroUnidades).X - 21, 94), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + tablero.estadisticas.numeroUnidades, posicionIconos + new Microsoft.Xna.Framework.Vector2(Rectangulos.RectanguloBoton(Acciones.IconosAtaques).Width / 2 - spriteFuente.MeasureString("" + tablero.estadisticas.numeroUnidades).X - 20, 95), colorSombraGeneral);
        }

        /// <summary>
        /// Larger card layout for a unit. It places the portrait at 33,18 and the side and name at
        /// x 120, then the stat rows in two columns whose values right-align against x 165 and x
        /// 340, with each "/max" part starting right after its value. Health is shown for any side;
        /// the other four stats appear only for army 0.
        /// </summary>
        private void DibujarFichaUnidad(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Unidad unidad, Microsoft.Xna.Framework.Vector2 posicion)
        {
            // The source region is chosen by unit type and army, so each side's units can use
            // different art.
            spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(33, 18), Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito), Microsoft.Xna.Framework.Color.White);
            // Army 0 is labelled as colony forces; any other value is labelled as enemy forces.
            if (unidad.ejercito == 0)
            {
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            else
            {
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            // The unit name comes from its type and sits on the second header row, 20 pixels below
            // the side label.
            spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidad.tipoUnidad) , posicion + new Microsoft.Xna.Framework.Vector2(119, 34), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidad.tipoUnidad) , posicion + new Microsoft.Xna.Framework.Vector2(120, 35), colorSombraGeneral);

            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Vida) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(32, 69), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Vida) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(33, 70), colorSombraGeneral);
            // Health colour: GreenYellow at or above the maximum, Yellow above half, Orange above
            // a quarter, Red otherwise. With vidaMax 20, health 15 is Yellow, 8 is Orange, and 5
            // is Red because it is not above 20 / 4 = 5.
            Microsoft.Xna.Framework.Color colorizacion;
            if (unidad.vida >= unidad.vidaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
            else if (unidad.vida > unidad.vidaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
            else if (unidad.vida > unidad.vidaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
            else colorizacion = Microsoft.Xna.Framework.Color.Red;
            // Right-aligns current health so it ends at x 165 (164 for the gray pass) whatever its
            // digit count; only this dark pass takes the threshold colour.
            spriteBatch.DrawString(spriteFuente, "" + unidad.vida, posicion + new Microsoft.Xna.Framework.Vector2(164 - spriteFuente.MeasureString("" + unidad.vida).X, 69), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + unidad.vida, posicion + new Microsoft.Xna.Framework.Vector2(165 - spriteFuente.MeasureString("" + unidad.vida).X, 70), colorizacion);
            // The "/max" text starts where the right-aligned value ends, so current and maximum
            // read as one "12/20" string.
            spriteBatch.DrawString(spriteFuente, "/" + unidad.vidaMax, posicion + new Microsoft.Xna.Framework.Vector2(166, 69), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "/" + unidad.vidaMax, posicion + new Microsoft.Xna.Framework.Vector2(167, 70), colorSombraGeneral);
            // Action points, endurance, moves and attacks are drawn only for army 0; enemy cards
            // stop after health.
            if (unidad.ejercito == 0)
            {
                // Same four-step colour scale as health, applied to the speed action points
                // against their maximum.
                if (unidad.puntosAccionVelocidadActual >= unidad.puntosAccionVelocidadMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidad.puntosAccionVelocidadActual > unidad.puntosAccionVelocidadMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidad.puntosAccionVelocidadActual > unidad.puntosAccionVelocidadMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.PAccion) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(32, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.PAccion) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(33, 85), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionVelocidadActual, posicion + new Microsoft.Xna.Framework.Vector2(164 - spriteFuente.MeasureString("" + unidad.puntosAccionVelocidadActual).X, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionVelocidadActual, posicion + new Microsoft.Xna.Framework.Vector2(165 - spriteFuente.MeasureString("" + unidad.puntosAccionVelocidadActual).X, 85), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionVelocidadMax, posicion + new Microsoft.Xna.Framework.Vector2(166, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionVelocidadMax, posicion + new Microsoft.Xna.Framework.Vector2(167, 85), colorSombraGeneral);

                // Same scale again for endurance points against their maximum.
                if (unidad.puntosAccionResistenciaActual >= unidad.puntosAccionResistenciaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidad.puntosAccionResistenciaActual > unidad.puntosAccionResistenciaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidad.puntosAccionResistenciaActual > unidad.puntosAccionResistenciaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Resistencia) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(32, 99), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Resistencia) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(33, 100), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionResistenciaActual, posicion + new Microsoft.Xna.Framework.Vector2(164 - spriteFuente.MeasureString("" + unidad.puntosAccionResistenciaActual).X, 99), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionResistenciaActual, posicion + new Microsoft.Xna.Framework.Vector2(165 - spriteFuente.MeasureString("" + unidad.puntosAccionResistenciaActual).X, 100), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionResistenciaMax, posicion + new Microsoft.Xna.Framework.Vector2(166, 99), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionResistenciaMax, posicion + new Microsoft.Xna.Framework.Vector2(167, 100), colorSombraGeneral);

                // Usable moves are limited both by moves left and by speed points at two per move.
                // With 5 points and 3 moves left, 5 / 2 truncates to 2 (the result is an int), so
                // 2 is shown.
                int subMov = Microsoft.Xna.Framework.MathHelper.Min(unidad.puntosAccionVelocidadActual / 2, unidad.numeroMovimientosActual);

                // Coloured against the per-turn move count: with 4 per turn, 4 is GreenYellow, 3
                // Yellow, 2 Orange, and 1 or 0 Red.
                if (subMov >= unidad.numeroMovimientosPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subMov > unidad.numeroMovimientosPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subMov > unidad.numeroMovimientosPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Movimientos) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(202, 69), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Movimientos) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(203, 70), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posicion + new Microsoft.Xna.Framework.Vector2(339 - spriteFuente.MeasureString("" + subMov).X, 69), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posicion + new Microsoft.Xna.Framework.Vector2(340 - spriteFuente.MeasureString("" + subMov).X, 70), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroMovimientosPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(341, 69), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroMovimientosPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(342, 70), colorSombraGeneral);



                // Usable attacks are limited by attacks left and by how many times
                // Unidad.CosteAtaque fits into the speed points. With 7 points, a cost of 3 and 1
                // attack left, the result is min(7 / 3 = 2, 1) = 1.
                int subAt = Microsoft.Xna.Framework.MathHelper.Min(unidad.puntosAccionVelocidadActual / Unidad.CosteAtaque(unidad), unidad.numeroAtaquesActual);

                // Coloured against the per-turn attack count with the same half and quarter
                // thresholds as moves.
                if (subAt >= unidad.numeroAtaquesPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subAt > unidad.numeroAtaquesPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subAt > unidad.numeroAtaquesPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Ataques) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(202, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Ataques) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(203, 85), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posicion + new Microsoft.Xna.Framework.Vector2(339 - spriteFuente.MeasureString("" + subAt).X, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posicion + new Microsoft.Xna.Framework.Vector2(340 - spriteFuente.MeasureString("" + subAt).X, 85), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroAtaquesPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(341, 84), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroAtaquesPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(342, 85), colorSombraGeneral);
            }
        }

        /// <summary>
        /// Card layout for a structure that matches the unit card's header: the anthill portrait at
        /// 33,18 and two rows at x 120, first the side and then the anthill label. No stats are
        /// drawn.
        /// </summary>
        private void DibujarFichaEstructura(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Estructura estructura, Microsoft.Xna.Framework.Vector2 posicion)
        {
            // Both branches draw the same portrait, chosen by army through RectanguloTipo; only
            // the side label differs.
            if (estructura.ejercito == 0)
            {
                spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(33, 18), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito), Microsoft.Xna.Framework.Color.White);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            else
            {
                spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(33, 18), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito), Microsoft.Xna.Framework.Color.White);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(119, 14), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(120, 15), colorSombraGeneral);
            }
            // The second row always shows the anthill label, whatever the structure's tipo.
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posicion + new Microsoft.Xna.Framework.Vector2(119, 34), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero) , posicion + new Microsoft.Xna.Framework.Vector2(120, 35), colorSombraGeneral);
        }

        /// <summary>
        /// Compact unit card used for both panel slots. In normal mode the portrait sits at
        /// posicion with the side and name to its right at x 86. In reverse mode the portrait ends
        /// at posicion and that header text is right-aligned to its left. A stat block follows in
        /// both modes: health for any side, and four more rows for army 0 only.
        /// </summary>
        private void DibujarUnidad(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Unidad unidad, Microsoft.Xna.Framework.Vector2 posicion, bool reverseMode)
        {
            // Normal mode: portrait at the anchor itself, with the labels 85/86 pixels to its
            // right.
            if (!reverseMode)
            {
                spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(0, 0), Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito), Microsoft.Xna.Framework.Color.White);
                if (unidad.ejercito == 0)
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(85, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(86, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(85, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(86, 1), colorSombraGeneral);
                }
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidad.tipoUnidad), posicion + new Microsoft.Xna.Framework.Vector2(85, 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidad.tipoUnidad), posicion + new Microsoft.Xna.Framework.Vector2(86, 21), colorSombraGeneral);
            }
            else
            {
                // Shifts the portrait left by its own width so its right edge lands on posicion; a
                // 64-pixel portrait covers x -64 to 0 relative to the anchor.
                spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(-Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito).Width, 0), Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito), Microsoft.Xna.Framework.Color.White);
                if (unidad.ejercito == 0)
                {
                    // Right-aligns the side label to end 10 pixels left of the portrait (11 for
                    // the gray pass): x = -10 - textWidth - portraitWidth. With a 64-pixel
                    // portrait and a 120-pixel label, x is -194.
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito).Width, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito).Width, 1), colorSombraGeneral);
                }
                // The name row uses the same right-alignment, 20 pixels lower.
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidad.tipoUnidad), posicion + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.NombreUnidad(unidad.tipoUnidad)).X - Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito).Width, 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.NombreUnidad(unidad.tipoUnidad), posicion + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.NombreUnidad(unidad.tipoUnidad)).X - Rectangulos.RectanguloBarraVida(unidad.tipoUnidad, unidad.ejercito).Width, 21), colorSombraGeneral);
                // Moves the anchor 200 pixels left so the stat block, which always grows
                // rightwards from it to about x 181 plus the "/max" text, sits under the reversed
                // header. posicion is a Vector2 struct passed by value, so the caller's position
                // is unaffected.
                posicion.X -= 200;
            }
            // Abbreviated labels here; values right-align against x 71 (70 for the gray pass), and
            // the "/max" text starts at 70/71.
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Vida) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(0, 55), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Vida) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(1, 56), colorSombraGeneral);
            Microsoft.Xna.Framework.Color colorizacion;
            // Same health colour thresholds as the larger card.
            if (unidad.vida >= unidad.vidaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
            else if (unidad.vida > unidad.vidaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
            else if (unidad.vida > unidad.vidaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
            else colorizacion = Microsoft.Xna.Framework.Color.Red;
            spriteBatch.DrawString(spriteFuente, "" + unidad.vida, posicion + new Microsoft.Xna.Framework.Vector2(70 - spriteFuente.MeasureString("" + unidad.vida).X, 55), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "" + unidad.vida, posicion + new Microsoft.Xna.Framework.Vector2(71 - spriteFuente.MeasureString("" + unidad.vida).X, 56), colorizacion);
            spriteBatch.DrawString(spriteFuente, "/" + unidad.vidaMax, posicion + new Microsoft.Xna.Framework.Vector2(70, 55), colorGrisHorm);
            spriteBatch.DrawString(spriteFuente, "/" + unidad.vidaMax, posicion + new Microsoft.Xna.Framework.Vector2(71, 56), colorSombraGeneral);
            // Only army 0 gets the action, endurance, move and attack rows.
            if (unidad.ejercito == 0)
            {
                // Speed points use the same full, half and quarter thresholds as health.
                if (unidad.puntosAccionVelocidadActual >= unidad.puntosAccionVelocidadMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidad.puntosAccionVelocidadActual > unidad.puntosAccionVelocidadMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidad.puntosAccionVelocidadActual > unidad.puntosAccionVelocidadMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_PAccion) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(0, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_PAccion) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(1, 71), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionVelocidadActual, posicion + new Microsoft.Xna.Framework.Vector2(70 - spriteFuente.MeasureString("" + unidad.puntosAccionVelocidadActual).X, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionVelocidadActual, posicion + new Microsoft.Xna.Framework.Vector2(71 - spriteFuente.MeasureString("" + unidad.puntosAccionVelocidadActual).X, 71), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionVelocidadMax, posicion + new Microsoft.Xna.Framework.Vector2(70, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionVelocidadMax, posicion + new Microsoft.Xna.Framework.Vector2(71, 71), colorSombraGeneral);

                // Endurance points, same colour scale.
                if (unidad.puntosAccionResistenciaActual >= unidad.puntosAccionResistenciaMax) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (unidad.puntosAccionResistenciaActual > unidad.puntosAccionResistenciaMax / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (unidad.puntosAccionResistenciaActual > unidad.puntosAccionResistenciaMax / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Resistencia) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(0, 85), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Resistencia) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(1, 86), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionResistenciaActual, posicion + new Microsoft.Xna.Framework.Vector2(70 - spriteFuente.MeasureString("" + unidad.puntosAccionResistenciaActual).X, 85), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + unidad.puntosAccionResistenciaActual, posicion + new Microsoft.Xna.Framework.Vector2(71 - spriteFuente.MeasureString("" + unidad.puntosAccionResistenciaActual).X, 86), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionResistenciaMax, posicion + new Microsoft.Xna.Framework.Vector2(70, 85), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.puntosAccionResistenciaMax, posicion + new Microsoft.Xna.Framework.Vector2(71, 86), colorSombraGeneral);

                // Same usable-moves formula as the larger card: min(speed points / 2, moves left).
                int subMov = Microsoft.Xna.Framework.MathHelper.Min(unidad.puntosAccionVelocidadActual / 2, unidad.numeroMovimientosActual);

                if (subMov >= unidad.numeroMovimientosPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subMov > unidad.numeroMovimientosPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subMov > unidad.numeroMovimientosPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                // Second column starts at x 110, with values right-aligned to 181.
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Movimientos) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(110, 55), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Movimientos) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(111, 56), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posicion + new Microsoft.Xna.Framework.Vector2(180 - spriteFuente.MeasureString("" + subMov).X, 55), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subMov, posicion + new Microsoft.Xna.Framework.Vector2(181 - spriteFuente.MeasureString("" + subMov).X, 56), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroMovimientosPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(180, 55), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroMovimientosPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(181, 56), colorSombraGeneral);



                // Same usable-attacks formula as the larger card: min(speed points / attack cost,
                // attacks left).
                int subAt = Microsoft.Xna.Framework.MathHelper.Min(unidad.puntosAccionVelocidadActual / Unidad.CosteAtaque(unidad), unidad.numeroAtaquesActual);

                if (subAt >= unidad.numeroAtaquesPorTurno) colorizacion = Microsoft.Xna.Framework.Color.GreenYellow;
                else if (subAt > unidad.numeroAtaquesPorTurno / 2) colorizacion = Microsoft.Xna.Framework.Color.Yellow;
                else if (subAt > unidad.numeroAtaquesPorTurno / 4) colorizacion = Microsoft.Xna.Framework.Color.Orange;
                else colorizacion = Microsoft.Xna.Framework.Color.Red;
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Ataques) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(110, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Abr_Ataques) + ": ", posicion + new Microsoft.Xna.Framework.Vector2(111, 71), colorSombraGeneral);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posicion + new Microsoft.Xna.Framework.Vector2(180 - spriteFuente.MeasureString("" + subAt).X, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "" + subAt, posicion + new Microsoft.Xna.Framework.Vector2(181 - spriteFuente.MeasureString("" + subAt).X, 71), colorizacion);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroAtaquesPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(180, 70), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, "/" + unidad.numeroAtaquesPorTurno, posicion + new Microsoft.Xna.Framework.Vector2(181, 71), colorSombraGeneral);
            }
        }

        /// <summary>
        /// Compact structure header. Normal mode puts the anthill portrait at posicion with two
        /// label rows at x 81; reverse mode ends the portrait at posicion and right-aligns the
        /// labels to its left. Only the side, the anthill portrait and the anthill label are drawn,
        /// with no stats.
        /// </summary>
        private void DibujarEstructura(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Estructura estructura, Microsoft.Xna.Framework.Vector2 posicion, bool reverseMode)
        {
            if (!reverseMode)
            {
                // Both army branches make the same portrait call; only the side label differs.
                if (estructura.ejercito == 0)
                {
                    spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(0, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito), Microsoft.Xna.Framework.Color.White);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(80, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(81, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(0, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito), Microsoft.Xna.Framework.Color.White);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(80, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(81, 1), colorSombraGeneral);
                }
                // The second row always shows the anthill label, whatever the structure's tipo.
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posicion + new Microsoft.Xna.Framework.Vector2(80 , 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posicion + new Microsoft.Xna.Framework.Vector2(81 , 21), colorSombraGeneral);
            }
            else
            {
                if (estructura.ejercito == 0)
                {
                    // Portrait shifted left by its own width so its right edge meets the anchor,
                    // as in DibujarUnidad.
                    spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(-Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito), Microsoft.Xna.Framework.Color.White);
                    // The side label ends 10 pixels left of the portrait: x = -10 - textWidth -
                    // portraitWidth, with one pixel less for the gray pass.
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasColonia), posicion + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasColonia)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 1), colorSombraGeneral);
                }
                else
                {
                    spriteBatch.Draw(texFotos, posicion + new Microsoft.Xna.Framework.Vector2(-Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 0), Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito), Microsoft.Xna.Framework.Color.White);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 0), colorGrisHorm);
                    spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.FuerzasEnemigas), posicion + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.FuerzasEnemigas)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 1), colorSombraGeneral);
                }
                // The anthill label gets the same right-alignment on the second row, 20 pixels
                // lower.
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posicion + new Microsoft.Xna.Framework.Vector2(-11 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Hormiguero)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 20), colorGrisHorm);
                spriteBatch.DrawString(spriteFuente, Cadenas.Texto(CTex.Hormiguero), posicion + new Microsoft.Xna.Framework.Vector2(-10 - spriteFuente.MeasureString(Cadenas.Texto(CTex.Hormiguero)).X - Rectangulos.RectanguloTipo(Acciones.Hormiguero, estructura.ejercito).Width, 21), colorSombraGeneral);
            }
        }
    }
}
