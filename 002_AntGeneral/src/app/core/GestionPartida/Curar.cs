using Microsoft.Xna.Framework;
using TiposDeDatosPersonalizados;

namespace AntGeneral
{
    class Curar
    {
        private Tablero tablero;
        private Unidad medico;
        private Unidad paciente;
        private Cronometro tiempo;

        private int estado;

        public Curar (Unidad uni_medica, Unidad uni_curar, Tablero table)
        {
            this.tablero = table;
            this.medico = uni_medica;
            this.paciente = uni_curar;
            
            this.estado = 0;
        }

        public Cerebro Actualizar ()
        {
            switch (this.estado) {
                case 0:												// Curando
                    if (!Curar.EsPosibleCurar (this.medico, this.paciente, this.tablero)) {
                        return Cerebro.Ninguna;
                    }
                    this.tiempo = new Cronometro ();
                    this.estado = 1;
                    if (this.medico.ejercito != 0 && this.tablero.CeldaDentro (this.paciente.posicion, 0))
                        {
                        this.tablero.DesactivarCelda (this.medico.posicion);
                    }
                    this.tablero.LimpiarAlcance ();
                    this.medico.direccion = this.tablero.Direccion (this.medico.posicion, this.paciente.posicion);
                    return Cerebro.Terminada;
                    
                case 1:
                    if (this.tiempo.Tiempo ().Seconds >= 1 || !this.tablero.CeldaDentro (this.paciente.posicion, 0)) {
                        int vidaCurada = 5;
                        if (this.paciente.vidaMax - this.paciente.vida <= vidaCurada)
                            {
                            vidaCurada = this.paciente.vidaMax - this.paciente.vida;
                        }
                        this.paciente.vida += vidaCurada;
                        this.medico.puntosAccionVelocidadActual = this.medico.puntosAccionVelocidadActual - Unidad.CosteAtaque (this.medico);
                        this.medico.puntosAccionResistenciaActual = this.medico.puntosAccionResistenciaActual - Unidad.CosteAtaque (this.medico);
                        this.medico.numeroAtaquesActual--;
                        if (this.medico.numeroMovimientosActual > 0 && this.medico.ejercito == 0)
                            {
                            this.tablero.ConseguirPosibilidadMovimiento ();
                            this.tablero.ConseguirPosibilidadAtaque (this.medico);
                        }
                        if (this.tablero.CeldaDentro (this.paciente.posicion, 0))
                            {
                            ConData.soundBank.PlayCue ("UnidadCurar");
                            this.tablero.listaTextos.Add (new IconosYTextos(this.paciente.posicion, new Vector2(70, 5), "" + vidaCurada, Color.Green, Color.Black, new Vector2(0, -0.5f), 3));
                        }
                        return Cerebro.Ninguna;
                    }
                    return Cerebro.Terminada;
                    
                default:
                    return Cerebro.Ninguna;
            }
        }
        
        public static bool EsPosibleCurar (Tablero tablero)
        {
            if (tablero.unidadSeleccionada != null
                && tablero.unidadSeleccionada.tipoUnidad == UnidadTipo.HormigaMedico
                && tablero.DevolverUnidad (tablero.cursor) != null
                && tablero.DevolverUnidad (tablero.cursor).ejercito == tablero.unidadSeleccionada.ejercito
                && tablero.unidadSeleccionada.numeroAtaquesActual > 0
                && tablero.unidadSeleccionada.puntosAccionVelocidadActual >= Unidad.CosteAtaque (tablero.unidadSeleccionada)
                && tablero.Distancia (tablero.unidadSeleccionada.posicion, tablero.cursor) == 1
                && tablero.DevolverUnidad (tablero.cursor).vida < tablero.DevolverUnidad (tablero.cursor).vidaMax)
                {
                return true;
            }
            else
                return false;
        }
        
        public static bool EsPosibleCurar (Unidad medico, Unidad paciente, Tablero tablero)
        {
            if (medico != null
                && medico.tipoUnidad == UnidadTipo.HormigaMedico
                && paciente != null
                && paciente.ejercito == medico.ejercito
                && medico.numeroAtaquesActual > 0
                && medico.puntosAccionVelocidadActual >= Unidad.CosteAtaque (medico)
                && tablero.Distancia (medico.posicion, paciente.posicion) == 1
                && paciente.vida < paciente.vidaMax)
                {
                return true;
            }
            else
                return false;
        }
    }
}
