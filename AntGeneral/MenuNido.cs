/*
 * Runs the nest's unit-purchase menu: the constructor picks which unit types a nest level offers,
 * and CargarTexturas loads the assets and keeps the ContentManager. Each frame Actualizar reads
 * input and returns a code, and Dibujar paints the panel. A scrolling window shows three rows at a
 * time. Actualizar returns -2 while the menu stays open, -1 when the player backs out, or the
 * chosen unit type id to buy. While a details window is open it takes all input and is drawn on
 * top.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
namespace AntGeneral
{
    internal class MenuNido 
    {
        /// <summary>
        /// Index into unidades of the highlighted row, not a unit type id.
        /// </summary>
        private int opcion;
        private Texture2D texVentana,texBotones,texFotos;
        private SpriteFont fuente,fuenteBotones,fuenteTitulo;
        private VentanaDetalles detalles;
        /// <summary>
        /// Unit type ids in display order; Actualizar returns one of these values, not a row index.
        /// </summary>
        private int[] unidades;
        public int numeroOpciones; //numero de unidades que se mostraran en el panel
        /// <summary>
        /// Index of the first of the three visible rows; Actualizar keeps opcion between
        /// opcEnVentan and opcEnVentan+2.
        /// </summary>
        private int opcEnVentan; 
        
        private ContentManager conten;
        private bool modoFacil;
        public MenuNido(int tipo, bool modFacil) 
        { 
            opcion=0;
            opcEnVentan = 0;
            // Each nest level adds one offer, and levels 3 to 5 add ids 4, 5 and then 3, so ids
            // are not in numeric order. Any tipo outside 0 to 5 leaves unidades null and
            // numeroOpciones at 0.
            switch(tipo)
            {
                case 0:
                    unidades = new int[] {0};
                    numeroOpciones = 1;
                    break;
                case 1:
                    unidades = new int[] {0,1};
                    numeroOpciones = 2;
                    break;
                case 2:
                    unidades = new int[] {0,1,2};
                    numeroOpciones = 3;
                    break;
                case 3:
                    unidades = new int[] { 0, 1, 2, 4 };
                    numeroOpciones = 4;
                    break;
                case 4:
                    unidades = new int[] { 0, 1, 2, 4, 5 };
                    numeroOpciones = 5;
                    break;
                case 5:
                    unidades = new int[] { 0, 1, 2, 4, 5, 3 };
                    numeroOpciones = 6;
                    break;
            }
            modoFacil = modFacil;
        }

	    //Cargamos todas las texturas que vamos a necesitar en el menu
	    public void CargarTexturas (ContentManager contenedor)
	    {
		    texVentana=contenedor.Load<Texture2D>("Graficos/Paneles");
		    texBotones=contenedor.Load<Texture2D>("Graficos/Botones");
		    texFotos=contenedor.Load<Texture2D>("Graficos/Fotos");
		    fuente=contenedor.Load<SpriteFont>("Fuentes/Normal14");
		    fuenteBotones=contenedor.Load<SpriteFont>("Fuentes/Normal18");
		    fuenteTitulo=contenedor.Load<SpriteFont>("Fuentes/Tipo22");
            // The ContentManager is kept here because a details window built in Actualizar loads
            // its own content, so this method must run before X is pressed.
            conten = contenedor;
	    }
        public int Actualizar()
        {
            // An open details window takes every input, and the menu never returns a choice until
            // that window's Actualizar reports 1 and it is dropped.
            if(detalles!=null)
            {
                if(detalles.Actualizar()==1)
                    detalles=null;
            }
            else
            {
                // Confirm and back are checked before movement, so a press in the same frame as an
                // arrow acts on the row shown last frame.
                if (ControlEntrada.Pulsado(Keys.Enter)||
                    ControlEntrada.Pulsado(Keys.Space)||
                    ControlEntrada.Pulsado(Buttons.A)||
                    ControlEntrada.Pulsado(Buttons.Start))
                    {
                        ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                        return unidades[opcion];
                    }
                if(ControlEntrada.Pulsado(Keys.B)||
                    ControlEntrada.Pulsado(Buttons.B))
                    {
                        ControlAudio.bancoSonido.PlayCue("MenuSeleccionar");
                        return -1;
                    }
                if (ControlEntrada.PulsadoRepetido(Keys.Up)||
                    ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickUp)||
                    ControlEntrada.PulsadoRepetido(Buttons.DPadUp))
                    {
                        opcion--;
                        ControlAudio.bancoSonido.PlayCue("MenuMover");
                    }
                if (ControlEntrada.PulsadoRepetido(Keys.Down)||
                    ControlEntrada.PulsadoRepetido(Buttons.LeftThumbstickDown)||
                    ControlEntrada.PulsadoRepetido(Buttons.DPadDown))
                {
                    opcion++;
                    ControlAudio.bancoSonido.PlayCue("MenuMover");
                }
                // The first two branches wrap the selection around and jump the window; the last
                // two scroll it one row. For example, with 5 options, Up from row 0 gives opcion 4
                // and opcEnVentan 2, so rows 2 to 4 show. Down from row 4 gives 0 and 0. With
                // opcEnVentan 0, moving to row 3 sets opcEnVentan to 1.
                if(opcion<0)
                {
                    opcion=numeroOpciones-1;
                    opcEnVentan=numeroOpciones-3;
                    // With fewer than three options, numeroOpciones-3 is negative, so the window
                    // stays at the top.
                    if(opcEnVentan<0)
                        opcEnVentan=0;
                }
                else if (opcion>numeroOpciones-1)
                {
                    opcion=0;
                    opcEnVentan=0;
                }
                else if (opcion>opcEnVentan+2)
                {
                    opcEnVentan++;
                }
                else if(opcion<opcEnVentan)
                {
                    opcEnVentan--;
                }

                // Checked after the scroll update, so the details window opens for the row that is
                // highlighted now, passing the unit type id rather than the row index.
                if (ControlEntrada.Pulsado(Keys.X)||
                    ControlEntrada.Pulsado(Buttons.X))
                {
                    detalles=new VentanaDetalles(conten,(UnidadTipo)unidades[opcion],0, modoFacil);
                }
                
            }
            
            // -2 means no choice yet and covers every frame that did not return above, including
            // frames with a details window open.
            return -2;
        }

        public void Dibujar(SpriteBatch coleccionSprites,int recursos)
        {
            // The panel is centred on the point (640, 360), and every later position is offset
            // from the panel's top edge, 360 minus half its height.
            coleccionSprites.Draw(texVentana, new Vector2(640-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,360-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Rectangulos.RectanguloBoton(Acciones.VentanaMenu), Color.White);
		    coleccionSprites.DrawString(fuenteTitulo, Cadenas.Texto(CTex.Hormiguero), new Vector2(640-fuenteTitulo.MeasureString(Cadenas.Texto(CTex.Hormiguero)).X/2,380-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Black);
                
            // The highlight bar moves in 127-pixel steps by the selected row's place within the
            // visible window, not by its index in the list.
            coleccionSprites.Draw(texVentana, new Vector2(640-Rectangulos.RectanguloBoton(Acciones.OpcMenu).Width/2,(opcion-opcEnVentan)*127+85+360-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Rectangulos.RectanguloBoton(Acciones.OpcMenu), Color.White);    
            // At most three rows are drawn, starting at opcEnVentan and stopping early at the end
            // of the list.
            for(int i=opcEnVentan;i<unidades.Length&&i<opcEnVentan+3;i++)
            {   
                coleccionSprites.Draw(texFotos, new Vector2(673-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,(i-opcEnVentan)*127+100+360-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Rectangulos.RectanguloBarraVida((UnidadTipo)unidades[i],0), Color.White);
                coleccionSprites.DrawString(fuente, Cadenas.NombreUnidad((UnidadTipo)unidades[i]), new Vector2(765-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,(i-opcEnVentan)*127+95+360-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Black);
                // A price above the current resources is drawn in red to show that the player
                // cannot afford the unit.
                if(Unidad.PrecioUnidad((UnidadTipo)unidades[i])>recursos)
                    coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Coste)+": "+Unidad.PrecioUnidad((UnidadTipo)unidades[i]), new Vector2(890-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,(i-opcEnVentan)*127+145+360-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Red);
                else
                    coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Coste)+": "+Unidad.PrecioUnidad((UnidadTipo)unidades[i]), new Vector2(890-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,(i-opcEnVentan)*127+145+360-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Black);
            
            }
            coleccionSprites.Draw(texBotones, new Vector2(660-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,835-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Rectangulos.RectanguloBoton(Acciones.BotonAceptar), Color.White);    
            // Each button label is drawn twice, black shifted 2 pixels right and down then red, so
            // the black copy shows as a shadow.
            coleccionSprites.DrawString(fuenteBotones, Cadenas.Texto(CTex.Comprar), new Vector2(708-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,842-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Black);
            coleccionSprites.DrawString(fuenteBotones, Cadenas.Texto(CTex.Comprar), new Vector2(710-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,840-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Red);
            coleccionSprites.Draw(texBotones, new Vector2(660-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,885-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Rectangulos.RectanguloBoton(Acciones.BotonVolver), Color.White);    
            coleccionSprites.DrawString(fuenteBotones, Cadenas.Texto(CTex.Volver), new Vector2(708-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,892-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Black);
            coleccionSprites.DrawString(fuenteBotones, Cadenas.Texto(CTex.Volver), new Vector2(710-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Width/2,890-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Red);
		    coleccionSprites.DrawString(fuente, Cadenas.Texto(CTex.Recursos), new Vector2(660,850-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Black);
		    coleccionSprites.DrawString(fuente, ""+recursos, new Vector2(700,880-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Color.Black);
            
            // An upward arrow appears only when rows are hidden above the window.
            if(opcEnVentan>0)
                coleccionSprites.Draw(texBotones, new Vector2(520-Rectangulos.RectanguloBoton(Acciones.FlechaPanel).Width,395-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Rectangulos.RectanguloBoton(Acciones.FlechaPanel), Color.White);
            // The arrow is flipped to point down and appears only when the last visible row,
            // opcEnVentan+2, is before the last option.
            if(opcEnVentan+2<numeroOpciones-1)
                coleccionSprites.Draw(texBotones, new Vector2(760,395-Rectangulos.RectanguloBoton(Acciones.VentanaMenu).Height/2), Rectangulos.RectanguloBoton(Acciones.FlechaPanel), Color.White,0,Vector2.Zero,1,SpriteEffects.FlipVertically,1);
                
            
            // Drawn last so the details window covers the menu.
            if(detalles!=null)
		        detalles.Dibujar(coleccionSprites);

        }
    }
}
