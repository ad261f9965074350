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
        private int opcion;
        private Texture2D texVentana,texBotones,texFotos;
        private SpriteFont fuente,fuenteBotones,fuenteTitulo;
        private VentanaDetalles detalles;
        private int[] unidades;
        public int numeroOpciones; //numero de unidades que se mostraran en el panel
        private int opcEnVentan; 
        
        private ContentManager conten;
        private bool modoFacil;
        public MenuNido(int tipo, bool modFacil) 
        { 
            opcion=0;
            opcEnVentan = 0;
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
            conten = contenedor;
	    }
        public int Actualizar()
        {
            if(detalles!=null)
            {
                if(detalles.Actualizar()==1)
                    detalles=null;
            }
            else
            {
                if (InputManager.TeclaNueva(Keys.Enter)||
                    InputManager.TeclaNueva(Keys.Space)||
                    InputManager.BotonNuevo(Buttons.A)||
                    InputManager.BotonNuevo(Buttons.Start))
                    {
                        SoundManager.Single.PlayCue("MenuSeleccionar");
                        return unidades[opcion];
                    }
                if(InputManager.TeclaNueva(Keys.B)||
                    InputManager.BotonNuevo(Buttons.B))
                    {
                        SoundManager.Single.PlayCue("MenuSeleccionar");
                        return -1;
                    }
                if (InputManager.TeclaRepetida(Keys.Up)||
                    InputManager.BotonRepetido(Buttons.LeftThumbstickUp)||
                    InputManager.BotonRepetido(Buttons.DPadUp))
                    {
                        opcion--;
                        SoundManager.Single.PlayCue("MenuMover");
                    }
                if (InputManager.TeclaRepetida(Keys.Down)||
                    InputManager.BotonRepetido(Buttons.LeftThumbstickDown)||
                    InputManager.BotonRepetido(Buttons.DPadDown))
                {
                    opcion++;
                    SoundManager.Single.PlayCue("MenuMover");
                }
                if(opcion<0)
                {
                    opcion=numeroOpciones-1;
                    opcEnVentan=numeroOpciones-3;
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

                if (InputManager.TeclaNueva(Keys.X)||
                    InputManager.BotonNuevo(Buttons.X))
                {
                    detalles=new VentanaDetalles(conten,(UnidadTipo)unidades[opcion],0, modoFacil);
                }
                
            }
            
            return -2;
        }

        public void Dibujar(SpriteBatch coleccionSprites,int recursos)
        {
            coleccionSprites.Draw(texVentana, new Vector2(640-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,360-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), CRect.rectMenu(ElemMenu.ventanaMenu), Color.White);
		    coleccionSprites.DrawString(fuenteTitulo, CText.texto(CTex.Hormiguero), new Vector2(640-fuenteTitulo.MeasureString(CText.texto(CTex.Hormiguero)).X/2,380-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Black);
                
            coleccionSprites.Draw(texVentana, new Vector2(640-CRect.rectMenu(ElemMenu.opcMenu).Width/2,(opcion-opcEnVentan)*127+85+360-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), CRect.rectMenu(ElemMenu.opcMenu), Color.White);    
            for(int i=opcEnVentan;i<unidades.Length&&i<opcEnVentan+3;i++)
            {   
                coleccionSprites.Draw(texFotos, new Vector2(673-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,(i-opcEnVentan)*127+100+360-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), CRect.rectAntFotos((UnidadTipo)unidades[i],0), Color.White);
                coleccionSprites.DrawString(fuente, CText.nombreUnidad((UnidadTipo)unidades[i]), new Vector2(765-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,(i-opcEnVentan)*127+95+360-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Black);
                if(Unidad.PrecioUnidad((UnidadTipo)unidades[i])>recursos)
                    coleccionSprites.DrawString(fuente, CText.texto(CTex.Coste)+": "+Unidad.PrecioUnidad((UnidadTipo)unidades[i]), new Vector2(890-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,(i-opcEnVentan)*127+145+360-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Red);
                else
                    coleccionSprites.DrawString(fuente, CText.texto(CTex.Coste)+": "+Unidad.PrecioUnidad((UnidadTipo)unidades[i]), new Vector2(890-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,(i-opcEnVentan)*127+145+360-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Black);
            
            }
            coleccionSprites.Draw(texBotones, new Vector2(660-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,835-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), CRect.rectMenu(ElemMenu.botonComprar), Color.White);    
            coleccionSprites.DrawString(fuenteBotones, CText.texto(CTex.Comprar), new Vector2(708-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,842-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Black);
            coleccionSprites.DrawString(fuenteBotones, CText.texto(CTex.Comprar), new Vector2(710-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,840-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Red);
            coleccionSprites.Draw(texBotones, new Vector2(660-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,885-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), CRect.rectMenu(ElemMenu.botonVolver), Color.White);    
            coleccionSprites.DrawString(fuenteBotones, CText.texto(CTex.Volver), new Vector2(708-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,892-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Black);
            coleccionSprites.DrawString(fuenteBotones, CText.texto(CTex.Volver), new Vector2(710-CRect.rectMenu(ElemMenu.ventanaMenu).Width/2,890-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Red);
		    coleccionSprites.DrawString(fuente, CText.texto(CTex.Recursos), new Vector2(660,850-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Black);
		    coleccionSprites.DrawString(fuente, ""+recursos, new Vector2(700,880-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), Color.Black);
            
            if(opcEnVentan>0)
                coleccionSprites.Draw(texBotones, new Vector2(520-CRect.rectMenu(ElemMenu.flechaMenu).Width,395-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), CRect.rectMenu(ElemMenu.flechaMenu), Color.White);
            if(opcEnVentan+2<numeroOpciones-1)
                coleccionSprites.Draw(texBotones, new Vector2(760,395-CRect.rectMenu(ElemMenu.ventanaMenu).Height/2), CRect.rectMenu(ElemMenu.flechaMenu), Color.White,0,Vector2.Zero,1,SpriteEffects.FlipVertically,1);
                
            
            if(detalles!=null)
		        detalles.Dibujar(coleccionSprites);

        }
    }
}
