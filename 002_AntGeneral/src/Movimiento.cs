using Microsoft.Xna.Framework;
namespace AntGeneral
{
    class Movimiento
    {
        Tablero tablero;
        Unidad unidadMover;
        int estado;
        Cronometro tiempo;
        Point puntoDestino;
        Point[] recorrido;
        public Movimiento(Unidad unidad, Point destino, Tablero table, Point[] recorr)
        {
            this.tablero = table;
            this.unidadMover = unidad;
            this.puntoDestino = destino;
            this.estado = 0;
            this.recorrido = recorr;
        }
        public EstadoAccion Actualizar()
        {
            switch (this.estado)
            {
                case 0:
                    {
                        if (this.recorrido == null)
                            this.recorrido = this.tablero.CalcularRecorrido(this.unidadMover.posicion, this.puntoDestino, this.unidadMover);
                        this.unidadMover.numeroMovimientosActual -= 1;
                        this.tiempo = new Cronometro();
                        this.tablero.unidadMoviendose = this.unidadMover;
                        this.estado = 1;
                        return EstadoAccion.EnCurso;
                    }
                case 1:
                    {
                        if (tiempo.Tiempo().Milliseconds >= 400)
                        {
                            if (this.tablero.AvanzarPaso(this.unidadMover, this.recorrido, this.puntoDestino) > 0)
                            {
                                this.finalizarMovimiento();
                                return EstadoAccion.Terminada;
                            }
                            else
                            {
                                if ((this.unidadMover.ejercito == 0) || (tablero.CasillaVistaPor(this.unidadMover.posicion, 0)))
                                {
                                    if ((this.unidadMover.ejercito == 0) || (tablero.CasillaVistaPor(this.unidadMover.posicion, 0)))
                                    {
                                        if (!this.tablero.CasillaDescubierta(this.unidadMover.posicion))
                                            this.tablero.DescubrirCasilla(this.unidadMover.posicion);
                                        if (!this.tablero.CasillaRevelada(this.unidadMover.posicion))
                                            this.tablero.RevelarCasilla(this.unidadMover.posicion);
                                    }
                                    GestorSonido.bancoSonidos.PlayCue("UnidadAndar");
                                    this.tiempo = new Cronometro();
                                }
                            }
                        }
                        return EstadoAccion.EnCurso;
                    }
                default:
                    {
                        return EstadoAccion.Terminada;
                    }
            }
        }
        public void finalizarMovimiento()
        {
            while(this.tablero.AvanzarPaso(this.unidadMover, this.recorrido, this.puntoDestino) == 0);
            Point origen = this.unidadMover.posicion;
            this.unidadMover.posicion = this.recorrido[0];
            this.tablero.ActualizarPosicionUnidad(this.unidadMover, this.recorrido, origen);
            this.tablero.unidadMoviendose = null;
            this.tablero.ActualizarVision();
        }
    }
}
