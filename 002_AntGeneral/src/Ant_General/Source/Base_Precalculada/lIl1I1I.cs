using Microsoft.Xna.Framework;

namespace AntGeneral
{
    class IAHormigas
    {
        private lll1II jugador; private int indiceUnidad; private lIIIll1 caminoMovimiento; private lIIIll1 caminoActual;
        private lIIIll1 caminoDistancia; private Unidad unidadActual; private bool puedeMoverse = false; private int estado = 0; private int indiceBusqueda;
        private Point mejorPosicion; private int mejorCoste; private int indiceHerido; private Point[] mejorCamino; private int indiceObjetivo; private Point posicionObjetivo;
        private int valorObjetivo; private int casillaX; private int casillaY; private int mejorDistanciaHuida; private Point destinoHuida;
        private bool calculandoHuida = false; private int iteraciones = 0;

        public IAHormigas(lll1II jugador)
        {
            this.jugador = jugador;
            indiceUnidad = 0;

        }

        public ll1IIl CalcularTurno(lIll11 mapa)
        {
            if ((caminoMovimiento == null || caminoMovimiento.lII1lll())
                && (caminoActual == null || calculandoHuida || caminoActual.lII1I1l())
                && (caminoActual == null || !calculandoHuida || caminoActual.lII1I1I())
                && (caminoDistancia == null || caminoDistancia.lII1I11()))
            {
                iteraciones = 0;

                if (unidadActual != null && unidadActual.vida <= 0) unidadActual = null;

                while (indiceUnidad < 100 && unidadActual == null)
                {
                    if (mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceUnidad] != null) unidadActual = mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceUnidad];
                    indiceUnidad++;
                    estado = 0;
                }

                while (unidadActual != null)
                {
                    #region Ver si en laguna (0)
                    switch (estado)
                    {
                        case 0:
                            puedeMoverse = true;
                            MovimientosHexagono MovEntrada;
                            for (MovEntrada = MovimientosHexagono.Arriba; MovEntrada <= MovimientosHexagono.ArribaIzquierda; MovEntrada = (MovimientosHexagono)((int)MovEntrada + 1))
                                if (mapa.llIllII(mapa.lI111l(unidadActual.posicion, MovEntrada)) != null && mapa.llIllII(mapa.lI111l(unidadActual.posicion, MovEntrada)).tipo == TipoFilas.Arriba
                                    && mapa.llIllII(mapa.lI111l(unidadActual.posicion, MovEntrada)).ejercito == unidadActual.ejercito)
                                    break;

                            if (MovEntrada <= MovimientosHexagono.ArribaIzquierda)
                            {
                                MovimientosHexagono MovSalida;
                                for (MovSalida = MovimientosHexagono.Arriba; MovSalida <= MovimientosHexagono.ArribaIzquierda; MovSalida = (MovimientosHexagono)((int)MovSalida + 1))
                                    if (mapa.lllllI1(mapa.lI111l(mapa.lI111l(unidadActual.posicion, MovEntrada), MovSalida)) != null
                                        && mapa.lllllI1(mapa.lI111l(mapa.lI111l(unidadActual.posicion, MovEntrada), MovSalida)).ejercito == 1
                                        && mapa.lllllI1(mapa.lI111l(mapa.lI111l(unidadActual.posicion, MovEntrada), MovSalida)) != unidadActual)
                                        break;

                                if (MovSalida > MovimientosHexagono.ArribaIzquierda) puedeMoverse = false;
                            }
                            estado = 1;
                            break;
                    #endregion
                    #region Médico se cura (1-4)
                        case 1:
                            if (unidadActual.tipoUnidad == UnidadTipo.HormigaMedico && unidadActual.numeroAtaquesActual > 0 && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual.tipoUnidad))
                            {

                                mejorPosicion = unidadActual.posicion; mejorCoste = 1000; indiceHerido = -1; indiceBusqueda = 0;
                                estado = 2;
                            }
                            else estado = 10;
                            break;
                        case 2:
                            while (indiceBusqueda < 100)
                            {
                                if (mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda] != null && mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda].vida < mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda].vidaMax
                                    && mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda] != unidadActual && mapa.lI1Il1(unidadActual.posicion, mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda].posicion) <= 7)
                                {
                                    caminoActual = new lIIIll1(mapa, unidadActual.posicion, mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda].posicion, unidadActual, 30);
                                    estado = 3; return ll1IIl.ll1II1;
                                }
                                indiceBusqueda++;
                            }
                            estado = 4;
                            break;
                        case 3:
                            if (caminoActual.lIIII1I != new Point(-1, -1) && caminoActual.lIIII1l < mejorCoste)
                            {
                                mejorCoste = caminoActual.lIIII1l;
                                mejorPosicion = caminoActual.lIIII1I;
                                indiceHerido = indiceBusqueda;
                                mejorCamino = caminoActual.lIIIIII;
                            }
                            indiceBusqueda++; estado = 2; caminoActual = null;
                            break;
                        case 4:
                            if (mejorCoste < 1000)
                            {
                                if (mejorPosicion == unidadActual.posicion)
                                {
                                    jugador.llIIll = new Curar(unidadActual, mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceHerido], mapa);
                                    estado = 1; return ll1IIl.lIllll;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2 && puedeMoverse)
                                    {
                                        Point CasILibre = lIIIll1.lII11ll(mapa, unidadActual, mejorCamino);
                                        jugador.llIl1I = new Movimiento(unidadActual, CasILibre, mapa, mejorCamino);
                                        estado = 1; return ll1IIl.ll1I11;
                                    }
                                }
                            }
                            estado = 10;
                            break;
                    #endregion
                    #region Se va de vacaciones al nido (10-15)
                        case 10:

                            if (unidadActual.vida <= unidadActual.vidaMax / 4 && unidadActual.numeroMovimientosActual > 0
                                && unidadActual.puntosAccionVelocidadActual >= 2)
                            {

                                mejorPosicion = unidadActual.posicion; mejorCoste = 1000; indiceBusqueda = 0;
                                estado = 11;
                            }
                            else estado = 20;
                            break;
                        case 11:
                            while (indiceBusqueda < 100)
                            {
                                if (mapa.lIlI1I[indiceBusqueda] != null && mapa.lIlI1I[indiceBusqueda].tipo == TipoFilas.Arriba && mapa.lIlI1I[indiceBusqueda].ejercito == 1
                                    && mapa.lI1Il1(unidadActual.posicion, mapa.lIlI1I[indiceBusqueda].posicion) <= 15)
                                {
                                    caminoActual = new lIIIll1(mapa, unidadActual.posicion, mapa.lIlI1I[indiceBusqueda].posicion, unidadActual, 30);
                                    estado = 12; indiceBusqueda++; return ll1IIl.ll1II1;
                                }
                                else indiceBusqueda++;
                            }
                            estado = 13; indiceBusqueda = 0;
                            break;
                        case 12:
                            if (caminoActual.lIIII1I != new Point(-1, -1) && caminoActual.lIIII1l < mejorCoste)
                            {
                                mejorCoste = caminoActual.lIIII1l;
                                mejorPosicion = caminoActual.lIIII1I;
                                mejorCamino = caminoActual.lIIIIII;
                            }
                            caminoActual = null; estado = 11;
                            break;
                        case 13:
                            while (indiceBusqueda < 100)
                            {
                                if (mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda] != null
                                    && mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda].tipoUnidad == UnidadTipo.HormigaMedico
                                    && mapa.lI1Il1(unidadActual.posicion, mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda].posicion) <= 15)
                                {
                                    caminoActual = new lIIIll1(mapa, unidadActual.posicion, mapa.lIlI1l[(int)Ejercitos.Hormigas, indiceBusqueda].posicion, unidadActual, 30);
                                    estado = 14; indiceBusqueda++; return ll1IIl.ll1II1;
                                }
                                else indiceBusqueda++;
                            }
                            estado = 15;
                            break;
                        case 14:
                            if (caminoActual.lIIII1I != new Point(-1, -1) && caminoActual.lIIII1l < mejorCoste)
                            {
                                mejorCoste = caminoActual.lIIII1l;
                                mejorPosicion = caminoActual.lIIII1I;
                                mejorCamino = caminoActual.lIIIIII;
                            }
                            caminoActual = null;
                            estado = 13;
                            break;
                        case 15:
                            if (mejorCoste < 999)
                            {
                                Point DondeVoy = lIIIll1.lII11ll(mapa, unidadActual, mejorCamino);
                                if (DondeVoy != unidadActual.posicion && puedeMoverse)
                                {
                                    jugador.llIl1I = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                    estado = 1;
                                    return ll1IIl.ll1I11;
                                }
                            }
                            estado = 20; break;
                    #endregion
                    #region Se va a conquistar el nido (20-23)
                        case 20:

                            if (unidadActual.numeroAtaquesActual > 0 && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual))
                            {
                                indiceObjetivo = -1; posicionObjetivo = new Point(-1, -1); indiceBusqueda = 0;
                                estado = 21;
                            }
                            else estado = 30;
                            break;
                        case 21:
                            while (indiceBusqueda < 100)
                            {
                                if (mapa.lIlI1I[indiceBusqueda] != null && mapa.lIlI1I[indiceBusqueda].tipo == TipoFilas.Arriba && mapa.lIlI1I[indiceBusqueda].ejercito == (int)Ejercitos.Tierra
                                    && !mapa.llll11I((int)Ejercitos.Hormigas, mapa.lIlI1I[indiceBusqueda].posicion)
                                   )
                                {
                                    if (mapa.lI1Il1(unidadActual.posicion, mapa.lIlI1I[indiceBusqueda].posicion) <= unidadActual.puntosAccionVelocidadActual / 2 + 1)
                                    {
                                        caminoActual = new lIIIll1(mapa, unidadActual.posicion, mapa.lIlI1I[indiceBusqueda].posicion, unidadActual, 20);
                                        estado = 22; return ll1IIl.ll1II1;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            estado = 23;
                            break;
                        case 22:
                            if (caminoActual.lIIII1I != new Point(-1, -1) && caminoActual.lIIII1l < unidadActual.puntosAccionVelocidadActual)
                            {
                                indiceObjetivo = indiceBusqueda;
                                posicionObjetivo = caminoActual.lIIII1I;
                                mejorCamino = caminoActual.lIIIIII;
                            }
                            indiceBusqueda++;
                            caminoActual = null; estado = 21;
                            break;
                        case 23:
                            if (indiceObjetivo >= 0)
                            {
                                if (posicionObjetivo == unidadActual.posicion && !mapa.lllIlIl((int)Ejercitos.Hormigas, mapa.lIlI1I[indiceObjetivo].posicion))
                                {
                                    jugador.llIIlI = new ConquistarNido(unidadActual, mapa.lIlI1I[indiceObjetivo], mapa);
                                    estado = 1; return ll1IIl.lIllI1;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2 && puedeMoverse)
                                    {
                                        Point DondeVoy = lIIIll1.lII11ll(mapa, unidadActual, mejorCamino);
                                        if (DondeVoy != unidadActual.posicion)
                                        {
                                            jugador.llIl1I = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                            estado = 1;
                                            return ll1IIl.ll1I11;
                                        }
                                    }
                                }
                            }
                            estado = 30;
                            break;
                    #endregion
                    #region Ataca a distancia (30-33)
                        case 30:
                            if (unidadActual.tipoUnidad == UnidadTipo.HormigaHonda && unidadActual.numeroAtaquesActual > 0
                                && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual.tipoUnidad))
                            {
                                indiceObjetivo = -1; valorObjetivo = 99999; posicionObjetivo = new Point(-1, -1); indiceBusqueda = 0;
                                estado = 31;
                            }
                            else estado = 40;
                            break;
                        case 31:
                            while (indiceBusqueda < 100)
                            {
                                if (mapa.lIlI1l[0, indiceBusqueda] != null
                                    && mapa.llIIIll(mapa.lIlI1l[0, indiceBusqueda].posicion, 1))
                                {
                                    if ((mapa.lIlI1l[0, indiceBusqueda].tipoUnidad == UnidadTipo.HormigaGuerrera 
                                        || ValorUnidad(mapa.lIlI1l[0, indiceBusqueda]) <= valorObjetivo)
                                        && mapa.lI1Il1(unidadActual.posicion, mapa.lIlI1l[0, indiceBusqueda].posicion) <= unidadActual.puntosAccionVelocidadActual / 2 + 1)
                                    {
                                        caminoDistancia = new lIIIll1(mapa, unidadActual.posicion, mapa.lIlI1l[0, indiceBusqueda].posicion, unidadActual, 14);
                                        estado = 32; return ll1IIl.ll1II1;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            estado = 33;
                            break;
                        case 32:
                            if (caminoDistancia.lIIII1I != new Point(-1, -1) && caminoDistancia.lIIII1l <= unidadActual.puntosAccionVelocidadActual - Unidad.CosteAtaque(unidadActual.tipoUnidad)
                                && unidadActual.numeroMovimientosActual > 0 || caminoDistancia.lIIII1I == unidadActual.posicion)
                            {
                                indiceObjetivo = indiceBusqueda;
                                if (mapa.lIlI1l[0, indiceBusqueda].tipoUnidad == UnidadTipo.HormigaGuerrera) valorObjetivo = mapa.lIlI1l[0, indiceBusqueda].vida;
                                else valorObjetivo = ValorUnidad(mapa.lIlI1l[0, indiceBusqueda]);
                                posicionObjetivo = caminoDistancia.lIIII1I;
                                mejorCamino = caminoDistancia.lIIIIII;
                            }
                            indiceBusqueda++;
                            caminoDistancia = null; estado = 31;
                            break;
                        case 33:
                            if (indiceObjetivo >= 0)
                            {
                                if (posicionObjetivo == unidadActual.posicion)
                                {
                                    jugador.llIl1l = new AtacarADistancia(unidadActual, mapa.lIlI1l[0, indiceObjetivo], mapa);
                                    estado = 1; return ll1IIl.ll111I;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2
                                        && puedeMoverse)
                                    {
                                        Point DondeVoy = lIIIll1.lII11ll(mapa, unidadActual, mejorCamino);
                                        if (DondeVoy != unidadActual.posicion)
                                        {
                                            jugador.llIl1I = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                            estado = 1; 
                                            return ll1IIl.ll1I11;
                                        }
                                    }
                                }
                            }
                            estado = 40;
                            break;
                    #endregion
                    #region Ataca al enemigo(40-43 y 50-55)
                        case 40:
                            if (unidadActual.numeroAtaquesActual > 0 && unidadActual.puntosAccionVelocidadActual >= Unidad.CosteAtaque(unidadActual))
                            {
                                indiceObjetivo = -1; valorObjetivo = ValorUnidad(unidadActual) + (int)(ValorUnidad(unidadActual) * 0.5); posicionObjetivo = new Point(-1, -1); indiceBusqueda = 0;
                                estado = 41;
                            }
                            else estado = 50;
                            break;
                        case 41:
                            while (indiceBusqueda < 100)
                            {
                                if (mapa.lIlI1l[0, indiceBusqueda] != null
                                    && mapa.llIIIll(mapa.lIlI1l[0, indiceBusqueda].posicion, 1))
                                {
                                    if (ValorUnidad(mapa.lIlI1l[0, indiceBusqueda]) <= valorObjetivo
                                        && mapa.lI1Il1(unidadActual.posicion, mapa.lIlI1l[0, indiceBusqueda].posicion) <= unidadActual.puntosAccionVelocidadActual / 2 + 1)
                                    {
                                        caminoActual = new lIIIll1(mapa, unidadActual.posicion, mapa.lIlI1l[0, indiceBusqueda].posicion, unidadActual, 14);
                                        estado = 42; return ll1IIl.ll1II1;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            estado = 43;
                            break;
                        case 42:
                            if (caminoActual.lIIII1I != new Point(-1, -1) && caminoActual.lIIII1l <= unidadActual.puntosAccionVelocidadActual
                                && unidadActual.numeroMovimientosActual > 0 || caminoActual.lIIII1I == unidadActual.posicion)
                            {
                                indiceObjetivo = indiceBusqueda; valorObjetivo = ValorUnidad(mapa.lIlI1l[0, indiceBusqueda]); posicionObjetivo = caminoActual.lIIII1I; mejorCamino = caminoActual.lIIIIII;
                            }
                            indiceBusqueda++; caminoActual = null; estado = 41;
                            break;
                        case 43:
                            if (indiceObjetivo >= 0)
                            {
                                if (posicionObjetivo == unidadActual.posicion)
                                {
                                    jugador.llIlI1 = new Atacar(unidadActual, mapa.lIlI1l[0, indiceObjetivo], mapa);
                                    estado = 1; return ll1IIl.ll111l;
                                }
                                else
                                {
                                    if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual >= 2
                                        && puedeMoverse)
                                    {
                                        Point DondeVoy = lIIIll1.lII11ll(mapa, unidadActual, mejorCamino);
                                        if (DondeVoy != unidadActual.posicion)
                                        {
                                            jugador.llIl1I = new Movimiento(unidadActual, DondeVoy, mapa, mejorCamino);
                                            estado = 1; return ll1IIl.ll1I11;
                                        }
                                    }
                                }
                            }
                            estado = 50;
                            break;
                        case 50:
                            if (unidadActual.numeroMovimientosActual > 0 && unidadActual.puntosAccionVelocidadActual > 2)
                            {
                                indiceObjetivo = -1; valorObjetivo = ValorUnidad(unidadActual) + (int)(ValorUnidad(unidadActual) * 0.5); indiceBusqueda = 0; destinoHuida = new Point(-1, -1);
                                estado = 51;
                            }
                            else unidadActual = null;
                            break;
                        case 51:
                            while (indiceBusqueda < 100)
                            {
                                if (mapa.lIlI1l[0, indiceBusqueda] != null
                                    && mapa.llIIIll(mapa.lIlI1l[0, indiceBusqueda].posicion, 1))
                                {
                                    if (ValorUnidad(mapa.lIlI1l[0, indiceBusqueda]) > valorObjetivo
                                        && mapa.lI1Il1(unidadActual.posicion, mapa.lIlI1l[0, indiceBusqueda].posicion) <= 6)
                                    {
                                        caminoActual = new lIIIll1(mapa, mapa.lIlI1l[0, indiceBusqueda].posicion, unidadActual.posicion, mapa.lIlI1l[0, indiceBusqueda], 10);
                                        estado = 52; return ll1IIl.ll1II1;
                                    }
                                }
                                indiceBusqueda++;
                            }
                            casillaX = 0; casillaY = 0;
                            estado = 53;
                            break;
                        case 52:
                            if (!(caminoActual.lIIII1l > mapa.lIlI1l[0, indiceBusqueda].puntosAccionVelocidadMax))
                            {
                                indiceObjetivo = indiceBusqueda;
                                valorObjetivo = ValorUnidad(mapa.lIlI1l[0, indiceBusqueda]);
                                mejorCoste = caminoActual.lIIII1l; mejorCamino = caminoActual.lIIIIII;
                            }
                            indiceBusqueda++; caminoActual = null; estado = 51; mejorDistanciaHuida = mejorCoste; destinoHuida = new Point(-1, -1);
                            break;
                        case 53:
                            if (indiceObjetivo >= 0)
                            {
                                mapa.llll1ll();
                                mapa.llllIl1(unidadActual);
                                while (casillaY < mapa.lIlIlI)
                                {
                                    while (casillaX < mapa.lIlIll)
                                    {
                                        if (mapa.l1llII(casillaX, casillaY).movimiento > 0)
                                        {
                                            caminoActual = new lIIIll1(mapa, mapa.lIlI1l[0, indiceObjetivo].posicion, new Point(casillaX, casillaY), mapa.lIlI1l[0, indiceObjetivo], 20);
                                            estado = 54;
                                            calculandoHuida = true;
                                            mapa.llll1ll();
                                            return ll1IIl.ll1II1;
                                        }
                                        casillaX++;
                                    }
                                    casillaX = 0;
                                    casillaY++;
                                }
                                mapa.llll1ll();
                            }
                            calculandoHuida = false;
                            estado = 55;
                            break;
                        case 54:
                            if (caminoActual.lIIII1l > mejorDistanciaHuida)
                            {
                                mejorDistanciaHuida = caminoActual.lIIII1l;
                                destinoHuida = new Point(casillaX, casillaY);
                                mejorCamino = caminoActual.lIIIIII;
                            }
                            casillaX++; caminoActual = null; calculandoHuida = false; estado = 53;
                            break;
                        case 55:
                            if (destinoHuida != new Point(-1, -1) && puedeMoverse)
                            {
                                caminoMovimiento = new lIIIll1(mapa, unidadActual.posicion, destinoHuida, unidadActual, 12);
                                estado = 56; return ll1IIl.ll1II1;
                            }
                            else
                            {
                                unidadActual = null;
                            }
                            break;
                        case 56:
                            jugador.llIl1I = new Movimiento(unidadActual, destinoHuida, mapa, caminoMovimiento.lIIIIII);
                            caminoMovimiento = null;
                            estado = 1; return ll1IIl.ll1I11;
                        #endregion
                    }
                    if (iteraciones >= 10)return ll1IIl.ll1II1; 
                }
                if (unidadActual == null && indiceUnidad >= 100) { indiceUnidad = 0; return ll1IIl.ll11Il; }
                else return ll1IIl.ll1II1;
            }
            else return ll1IIl.ll1II1;
        }

        private int ValorUnidad(Unidad unidad)
        {
            int valor = 0;
            switch (unidad.tipoUnidad)
            {
                case UnidadTipo.HormigaObrera:
                    valor = 16;
                    break;
                case UnidadTipo.HormigaSoldado:
                    valor = 22;
                    break;
                case UnidadTipo.HormigaExploradora:
                    valor = 12;
                    break;
                case UnidadTipo.HormigaGuerrera:
                    valor = 26;
                    break;
                case UnidadTipo.HormigaMedico:
                    valor = 12;
                    break;
                case UnidadTipo.HormigaHonda:
                    valor = 14;
                    break;
                default:
                    valor = 5;
                    break;
            }

            return valor * unidad.vida;
        }
    }
}
