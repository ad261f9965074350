using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AntGeneral
{
    class AtacarADistancia
    {
        // Tablero en el que se esta jugando la partida
        lIll11 tablero;
        // Unidad que realiza el ataque
        Unidad atacante;
        // Unidad defensora
        Unidad defensor;
        // Tiempo de demora durante los ataques
        Cronometro tiempo;
        // Estado de la animacion
        int estado;


        public AtacarADistancia(Unidad uni_atacante, Unidad uni_defensor, lIll11 table)
        {
            this.tablero = table;
            this.atacante = uni_atacante;
            this.defensor = uni_defensor;
            estado = 0;
        }

        public ll1IIl Actualizar()
        {
            switch (estado)
            {
                case 0:
                    bool critico;
                    int ataque;

                    // Comprobar requisitos
                    if (!EsPosibleAtacar(atacante, defensor, tablero))
                    {
                        return ll1IIl.ll11II;
                    }

                    tiempo = new Cronometro();
                    estado = 1;

                    if (atacante.ejercito != 0)
                        tablero.l1l1I1(atacante.posicion);



                    // Calcular labores de animacion inmediatas
                    tablero.l1lIl1();
                    atacante.direccion = tablero.lI11l1(atacante.posicion, defensor.posicion);
                    tablero.lIl1lI = atacante;

                    return ll1IIl.ll111I;
                case 1:
                    if (tiempo.Tiempo().Seconds >= 1)
                    {
                        // Reproducir el sonido
                        ll1l11I.ll1IlIl.PlayCue("UnidadDistancia");

                        // Realizar ataque
                        critico = false;
                        ataque = Unidad.RealizarAtaqueDistancia(atacante, defensor, 0, ref critico, tablero.modoFacil);


                        // Añadir texto analogico del ataque
                        if (critico)
                            tablero.lIIlIl.Add(new IconosYTextos(defensor.posicion, new Vector2(35, -10), Cadenas.Texto(CTex.Critico), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                        if (ataque == 0)
                            tablero.lIIlIl.Add(new IconosYTextos(defensor.posicion, new Vector2(50, 5), Cadenas.Texto(CTex.Fallo), Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));
                        else
                            tablero.lIIlIl.Add(new IconosYTextos(defensor.posicion, new Vector2(70, 5), "" + ataque, Color.Red, Color.Black, new Vector2(0f, -0.5f), 3.0f));

                        // Reducir ataques, resistencia y velocidad
                        atacante.numeroAtaquesActual--;
                        atacante.puntosAccionVelocidadActual -= Unidad.CosteAtaque(atacante);
                        atacante.puntosAccionResistenciaActual -= Unidad.CosteAtaque(atacante);

                        // Eliminar unidad defensora y añadir restos
                        if (defensor.vida <= 0)
                        {
                            if (tablero.llIllII(defensor.posicion) == null)
                                tablero.lll1111(new Estructura(defensor.posicion, -1, EstructurasTipos.RecursoRestoHormiga, Unidad.RestosUnidad(defensor)));
                            else
                            {
                                tablero.llIllII(defensor.posicion).cantidad += Unidad.RestosUnidad(defensor);
                                tablero.llIllII(defensor.posicion).tipo = EstructurasTipos.RecursoRestoHormiga;
                            }
                            tablero.l111l1(defensor);
                        }

                        if (atacante.numeroMovimientosActual > 0 && atacante.ejercito == 0)
                        {
                            tablero.llll1ll();
                            tablero.llllIl1(atacante);
                        }


                        if (atacante.ejercito == 0)
                            return ll1IIl.ll11II;

                        // Pasar al siguiente estado
                        estado = 2;
                    }

                    return ll1IIl.ll111I;
                case 2:
                    if (tiempo.Tiempo().Seconds >= 2)
                    {
                        tablero.lIl1lI = null;
                        return ll1IIl.ll11II;
                    }
                    return ll1IIl.ll111I;
                default:
                    return ll1IIl.ll11II;
            }
        }

        public static bool EsPosibleAtacar(lIll11 tablero)
        {
            if (tablero.lIl1lI != null &&
                tablero.lIl1lI.tipoUnidad == UnidadTipo.HormigaHonda &&
                tablero.lllllI1(tablero.lIl1ll) != null &&
                tablero.lllllI1(tablero.lIl1ll).ejercito != tablero.lIl1lI.ejercito &&
                tablero.lIl1lI.numeroAtaquesActual > 0 &&
                tablero.lIl1lI.puntosAccionVelocidadActual >= Unidad.CosteAtaque(tablero.lIl1lI) &&
                tablero.lI1Il1(tablero.lIl1lI.posicion, tablero.lIl1ll) == 2)
            {
                return true;
            }
            return false;
        }
        public static bool EsPosibleAtacar(Unidad atacante, Unidad defensor, lIll11 tablero)
        {
            if (atacante != null &&
                atacante.tipoUnidad == UnidadTipo.HormigaHonda &&
                defensor != null &&
                defensor.ejercito != atacante.ejercito &&
                atacante.numeroAtaquesActual > 0 &&
                atacante.puntosAccionVelocidadActual >= Unidad.CosteAtaque(atacante) &&
                tablero.lI1Il1(atacante.posicion, defensor.posicion) == 2)
            {
                return true;
            }
            return false;
        }
    }


}
