/*
 * Holds a unit's board state (army, cell, facing, type, life, vision, two action-point pools and
 * the per-turn attack and move counters) together with the game's per-type rules. A unit is built
 * either with every value given or from a type, in which case valoresBasico fills the stats from a
 * fixed table. IniciarTurno calls InicioTurno for every unit of an army, which refills the
 * counters and regenerates action points. The static methods resolve melee and ranged attacks by
 * subtracting dice rolls and applying the result to the defender's vida. They also look up attack
 * cost, movement cost per terrain, remains and price by type.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
namespace AntGeneral
{
    public class Unidad
    {
        /// <summary>
        /// Every constructor sets this to -1; no code shown here assigns it another value.
        /// </summary>
        public int indice;
        /// <summary>
        /// Army number. Army 0 gets the favourable branch of the modoFacil attack rolls, and
        /// Movimiento compares against 0 for camera and sound.
        /// </summary>
        public int ejercito;
        public Point posicion;
        public MovimientosHexagono direccion;
        public UnidadTipo tipoUnidad;
        public UnidadClase clase;
        public string nombre;
        public int vidaMax;
        public int vida;
        public int rangoVision;
        /// <summary>
        /// The Resistencia pool is capped at puntosAccionResistenciaMax, and InicioTurno draws each
        /// turn's velocidad points from it. See InicioTurno for the refill rule.
        /// </summary>
        public int puntosAccionResistenciaMax;
        public int puntosAccionResistenciaActual;
        public int puntosAccionVelocidadMax;
        public int puntosAccionVelocidadActual;
        /// <summary>
        /// Rolled through Tirada in both attack methods: the attacker's ataque against the
        /// defender's defensa.
        /// </summary>
        public Dados ataque;
        public Dados defensa;
        /// <summary>
        /// Per-turn limits and what is left this turn. InicioTurno resets the Actual values, and
        /// Movimiento spends one move per move started. When both counters are still at their
        /// limits, InicioTurno treats the turn as idle and grants extra points.
        /// </summary>
        public int numeroAtaquesPorTurno;
        public int numeroAtaquesActual;
        public int numeroMovimientosPorTurno;
        public int numeroMovimientosActual;
        /// <summary>
        /// Copies every value as given, with no check that current values stay within their maxima;
        /// only indice is fixed, at -1.
        /// </summary>
        public Unidad(int ejer, Point posi, MovimientosHexagono direc, UnidadTipo tipo,
            UnidadClase clas, string nomb, int vidMax, int vid, int vision,
            int resiMax, int resistencia, int veloMax, int velocidad, Dados ataq, Dados defe,
            int ataqTurno, int ataqAct, int movTurno, int movAct)
        {
            this.indice = -1;
            this.ejercito = ejer;
            this.posicion = posi;
            this.direccion = direc;
            this.tipoUnidad = tipo;
            this.clase = clas;
            this.nombre = nomb;
            this.vidaMax = vidMax;
            this.vida = vid;
            this.rangoVision = vision;
            this.puntosAccionResistenciaMax = resiMax;
            this.puntosAccionResistenciaActual = resistencia;
            this.puntosAccionVelocidadMax = veloMax;
            this.puntosAccionVelocidadActual = velocidad;
            this.ataque = ataq;
            this.defensa = defe;
            this.numeroAtaquesPorTurno = ataqTurno;
            this.numeroAtaquesActual = ataqAct;
            this.numeroMovimientosPorTurno = movTurno;
            this.numeroMovimientosActual = movAct;
        }
        /// <summary>
        /// Builds a unit of the given type with full life and fresh counters, taken from
        /// valoresBasico.
        /// </summary>
        public Unidad(int ejer, Point posi, MovimientosHexagono dire, string nomb, UnidadTipo tipo)
        {
            this.indice = -1;
            this.ejercito = ejer;
            this.tipoUnidad = tipo;
            this.posicion = posi;
            this.direccion = dire;
            this.nombre = nomb;
            this.valoresBasico(tipo);
        }
        /// <summary>
        /// Same as the type constructor, then overrides vida. The assignment must come after
        /// valoresBasico, which would otherwise reset vida to vidaMax. The value is not checked
        /// against vidaMax.
        /// </summary>
        public Unidad(int ejer, Point posi, MovimientosHexagono dire, string nomb, UnidadTipo tipo, int vid)
        {
            this.indice = -1;
            this.ejercito = ejer;
            this.tipoUnidad = tipo;
            this.posicion = posi;
            this.direccion = dire;
            this.nombre = nomb;
            this.valoresBasico(tipo);
            this.vida = vid;
        }
        /// <summary>
        /// Fills clase, life, vision, action points, dice and per-turn counters for tipo, with each
        /// current value equal to its maximum. A tipo without a case leaves these at their
        /// defaults: zero numbers and null Dados. Every case shown sets clase to Tierra.
        /// </summary>
        void valoresBasico(UnidadTipo tipo)
        {
            switch (tipo)
            {
                case UnidadTipo.HormigaObrera:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 20;
                    this.vida = 20;
                    this.rangoVision = 3;
                    this.puntosAccionResistenciaMax = 40;
                    this.puntosAccionResistenciaActual = 40;
                    this.puntosAccionVelocidadMax = 8;
                    this.puntosAccionVelocidadActual = 8;
                    this.ataque = new Dados(2, 4, 2);
                    this.defensa = new Dados(1, 6, 0);
                    this.numeroAtaquesPorTurno = 1;
                    this.numeroAtaquesActual = 1;
                    this.numeroMovimientosPorTurno = 1;
                    this.numeroMovimientosActual = 1;
                    break;
                }
                // Soldado has 30 life against the Obrera's 20 and two attacks per turn, with the
                // same speed and pool.
                case UnidadTipo.HormigaSoldado:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 30;
                    this.vida = 30;
                    this.rangoVision = 3;
                    this.puntosAccionResistenciaMax = 40;
                    this.puntosAccionResistenciaActual = 40;
                    this.puntosAccionVelocidadMax = 8;
                    this.puntosAccionVelocidadActual = 8;
                    this.ataque = new Dados(3, 4, 2);
                    this.defensa = new Dados(2, 4, 0);
                    this.numeroAtaquesPorTurno = 2;
                    this.numeroAtaquesActual = 2;
                    this.numeroMovimientosPorTurno = 1;
                    this.numeroMovimientosActual = 1;
                    break;
                }
                // Exploradora trades life (15) for vision 4, a 60-point pool, speed 10 and two
                // moves per turn, the only ant type with more than one move.
                case UnidadTipo.HormigaExploradora:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 15;
                    this.vida = 15;
                    this.rangoVision = 4;
                    this.puntosAccionResistenciaMax = 60;
                    this.puntosAccionResistenciaActual = 60;
                    this.puntosAccionVelocidadMax = 10;
                    this.puntosAccionVelocidadActual = 10;
                    this.ataque = new Dados(1, 6, 2);
                    this.defensa = new Dados(1, 4, 0);
                    this.numeroAtaquesPorTurno = 1;
                    this.numeroAtaquesActual = 1;
                    this.numeroMovimientosPorTurno = 2;
                    this.numeroMovimientosActual = 2;
                    break;
                }
                // Guerrera has speed 6, below the 8 or 10 of the other ant types.
                case UnidadTipo.HormigaGuerrera:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 30;
                    this.vida = 30;
                    this.rangoVision = 3;
                    this.puntosAccionResistenciaMax = 40;
                    this.puntosAccionResistenciaActual = 40;
                    this.puntosAccionVelocidadMax = 6;
                    this.puntosAccionVelocidadActual = 6;
                    this.ataque = new Dados(3, 6, 3);
                    this.defensa = new Dados(2, 6, 2);
                    this.numeroAtaquesPorTurno = 1;
                    this.numeroAtaquesActual = 1;
                    this.numeroMovimientosPorTurno = 1;
                    this.numeroMovimientosActual = 1;
                    break;
                }
                case UnidadTipo.HormigaMedico:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 15;
                    this.vida = 15;
                    this.rangoVision = 3;
                    this.puntosAccionResistenciaMax = 40;
                    this.puntosAccionResistenciaActual = 40;
                    this.puntosAccionVelocidadMax = 8;
                    this.puntosAccionVelocidadActual = 8;
                    this.ataque = new Dados(1, 6, 2);
                    this.defensa = new Dados(1, 4, 0);
                    this.numeroAtaquesPorTurno = 1;
                    this.numeroAtaquesActual = 1;
                    this.numeroMovimientosPorTurno = 1;
                    this.numeroMovimientosActual = 1;
                    break;
                }
                case UnidadTipo.HormigaHonda:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 20;
                    this.vida = 20;
                    this.rangoVision = 3;
                    this.puntosAccionResistenciaMax = 40;
                    this.puntosAccionResistenciaActual = 40;
                    this.puntosAccionVelocidadMax = 8;
                    this.puntosAccionVelocidadActual = 8;
                    this.ataque = new Dados(1, 6, 2);
                    this.defensa = new Dados(1, 6, 0);
                    this.numeroAtaquesPorTurno = 1;
                    this.numeroAtaquesActual = 1;
                    this.numeroMovimientosPorTurno = 1;
                    this.numeroMovimientosActual = 1;
                    break;
                }
                case UnidadTipo.HormigaReina:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 50;
                    this.vida = 50;
                    this.rangoVision = 3;
                    this.puntosAccionResistenciaMax = 40;
                    this.puntosAccionResistenciaActual = 40;
                    this.puntosAccionVelocidadMax = 8;
                    this.puntosAccionVelocidadActual = 8;
                    this.ataque = new Dados(2, 4, 2);
                    this.defensa = new Dados(2, 4, 0);
                    this.numeroAtaquesPorTurno = 1;
                    this.numeroAtaquesActual = 1;
                    this.numeroMovimientosPorTurno = 1;
                    this.numeroMovimientosActual = 1;
                    break;
                }
                // Araña has 100 life, vision 4 and three attacks per turn, the highest of every
                // type here.
                case UnidadTipo.Araña:
                {
                    this.clase = UnidadClase.Tierra;
                    this.vidaMax = 100;
                    this.vida = 100;
                    this.rangoVision = 4;
                    this.puntosAccionResistenciaMax = 40;
                    this.puntosAccionResistenciaActual = 40;
                    this.puntosAccionVelocidadMax = 6;
                    this.puntosAccionVelocidadActual = 6;
                    this.ataque = new Dados(4, 6, 2);
                    this.defensa = new Dados(4, 4, 2);
                    this.numeroAtaquesPorTurno = 3;
                    this.numeroAtaquesActual = 3;
                    this.numeroMovimientosPorTurno = 1;
                    this.numeroMovimientosActual = 1;
                    break;
                }
            }
        }
        /// <summary>
        /// Regenerates action points and refills the counters. Unused speed points return to the
        /// pool, and a unit whose attack and move counters are both still full adds its full speed
        /// max on top. The pool is then held between half the speed max and the pool max, and the
        /// new speed is the smaller of the speed max and the pool. Example for an idle Obrera with
        /// pool 36 and 8 speed unused: 36+8+8=52, capped to 40, speed 8. With pool 0 and speed 0
        /// after moving, the pool is raised to 8/2=4, giving speed 4.
        /// </summary>
        public void InicioTurno()
        {
            if ((this.numeroAtaquesActual == this.numeroAtaquesPorTurno) && (this.numeroMovimientosActual == this.numeroMovimientosPorTurno))
            {
                this.puntosAccionResistenciaActual = this.puntosAccionResistenciaActual + puntosAccionVelocidadMax;
            }
            this.puntosAccionResistenciaActual = this.puntosAccionResistenciaActual + this.puntosAccionVelocidadActual;
            // The floor is checked first, and when it applies the pool max is not checked.
            if (this.puntosAccionResistenciaActual < (this.puntosAccionVelocidadMax / 2))
                this.puntosAccionResistenciaActual = this.puntosAccionVelocidadMax / 2;
            else
                if (this.puntosAccionResistenciaActual > this.puntosAccionResistenciaMax)
                    this.puntosAccionResistenciaActual = this.puntosAccionResistenciaMax;
            // Speed cannot exceed the pool, so a drained unit starts the turn with fewer than its
            // maximum points.
            this.puntosAccionVelocidadActual = Math.Min(this.puntosAccionVelocidadMax, this.puntosAccionResistenciaActual);
            this.numeroAtaquesActual = this.numeroAtaquesPorTurno;
            this.numeroMovimientosActual = this.numeroMovimientosPorTurno;
        }
        /// <summary>
        /// Calls InicioTurno for every non-null unit in the ejercito row, scanning
        /// Tablero.MaxUnidades slots, so the array's second dimension must be at least that long.
        /// </summary>
        public static void IniciarTurno(Unidad[,] unidades, int ejercito)
        {
            for (int i = 0; i < Tablero.MaxUnidades; i++)
            {
                if (unidades[ejercito, i] != null)
                    unidades[ejercito, i].InicioTurno();
            }
        }
        /// <summary>
        /// Resolves a melee attack: it lowers defensor.vida, never below 0, and returns the damage
        /// dealt, or 0 for a miss. A hit deals the attacker's Tirada minus the defender's Tirada,
        /// at least 1, doubled on a critical. critico reports whether the hit was critical and is
        /// left unchanged on a miss.
        /// </summary>
        public static int RealizarAtaque(Unidad atacante, Unidad defensor, int bondef, ref bool critico, bool modoFacil)
        {
            int ataque;
            if (!modoFacil)
            {
                // Next(100) returns 0 to 99, so rolls of 11 to 99 hit and rolls of 0 to 10 miss.
                if (Aleatorio.generador.Next(100) > 10) // Un 10% de fallo.
                {
                    ataque = atacante.ataque.Tirada();
                    ataque -= defensor.defensa.Tirada();
                    if (ataque <= 0)
                        ataque = 1;
                    // The critical check runs only after a hit and passes on rolls of 0 to 10.
                    if (Aleatorio.generador.Next(100) <= 10) // Un 10% de probabilidad de crítico.
                    {
                        ataque = ataque * 2;
                        critico = true;
                    }
                    else
                        critico = false;
                    defensor.vida = defensor.vida - ataque;
                    if (defensor.vida < 0)
                        defensor.vida = 0;
                }
                else
                    ataque = 0;
                return (ataque);
            }
            else
            {
                // In modoFacil the odds depend on the attacker's army. Army 0 misses less, gets +1
                // damage and crits more often; other armies miss more, lose 2 from their attack
                // roll and crit less.
                if (atacante.ejercito == 0)
                {
                    if (Aleatorio.generador.Next(100) > 5) // Un 5% de fallo.
                    {
                        ataque = atacante.ataque.Tirada();
                        // Example with attack roll 7 and defence roll 3: 7-3+1 = 5 here, against 4
                        // in the normal branch and 7-2-3 = 2 for other armies below.
                        ataque = ataque - defensor.defensa.Tirada() + 1; // Hecho así para que salga 1 al final si se quita 1 alguna vez.
                        if (ataque <= 0)
                            ataque = 1;
                        if (Aleatorio.generador.Next(100) <= 15) // Un 15% de probabilidad de crítico.
                        {
                            ataque = ataque * 2;
                            critico = true;
                        }
                        else
                            critico = false;
                        defensor.vida = defensor.vida - ataque;
                        if (defensor.vida < 0)
                            defensor.vida = 0;
                    }
                    else
                        ataque = 0;
                }
                else
                {
                    if (Aleatorio.generador.Next(100) > 15) // Un 15% de fallo.
                    {
                        // Example with attack roll 3 and defence roll 4: 3-2-4 = -3, raised to the
                        // minimum of 1.
                        ataque = atacante.ataque.Tirada() - 2;
                        ataque -= defensor.defensa.Tirada();
                        if (ataque <= 0)
                            ataque = 1;
                        if (Aleatorio.generador.Next(100) <= 5) // Un 5% de probabilidad de crítico.
                        {
                            ataque = ataque * 2;
                            critico = true;
                        }
                        else
                            critico = false;
                        defensor.vida = defensor.vida - ataque;
                        if (defensor.vida < 0)
                            defensor.vida = 0;
                    }
                    else
                        ataque = 0;
                }
                return (ataque);
            }
        }
        /// <summary>
        /// Ranged version of RealizarAtaque. The attack roll is multiplied before the defence roll
        /// is subtracted: by 3 against HormigaGuerrera and by 2 otherwise. Unlike RealizarAtaque,
        /// this method only ever sets critico to true, so the caller's value is kept when no
        /// critical occurs.
        /// </summary>
        public static int RealizarAtaqueDistancia(Unidad atacante, Unidad defensor, int bondef, ref bool critico, bool modoFacil)
        {
            int ataque;
            if (!modoFacil)
            {
                if (Aleatorio.generador.Next(100) > 10) // Un 10% de fallo.
                {
                    // Example with roll 5 and defence 4: against a Guerrera 5*3-4 = 11, against
                    // any other type 5*2-4 = 6.
                    if (defensor.tipoUnidad == UnidadTipo.HormigaGuerrera)
                        ataque = atacante.ataque.Tirada() * 3;
                    else
                        ataque = atacante.ataque.Tirada() * 2;
                    ataque -= defensor.defensa.Tirada();
                    if (ataque <= 0)
                        ataque = 1;
                    if (Aleatorio.generador.Next(100) <= 10) // Un 10% de probabilidad de crítico.
                    {
                        ataque = ataque * 2;
                        critico = true;
                    }
                    defensor.vida = defensor.vida - ataque;
                    if (defensor.vida < 0)
                        defensor.vida = 0;
                }
                else
                    ataque = 0;
                return (ataque);
            }
            else
            {
                if (atacante.ejercito == 0)
                {
                    if (Aleatorio.generador.Next(100) > 5) // Un 5% de fallo.
                    {
                        if (defensor.tipoUnidad == UnidadTipo.HormigaGuerrera)
                            ataque = atacante.ataque.Tirada() * 3;
                        else
                            ataque = atacante.ataque.Tirada() * 2;
                        // The +1 comes after the multiplier, so army 0 gains exactly one point
                        // whatever the target.
                        ataque = ataque - defensor.defensa.Tirada() + 1; // Hecho así para que salga 1 al final si se quita 1 alguna vez.
                        if (ataque <= 0)
                            ataque = 1;
                        if (Aleatorio.generador.Next(100) <= 15) // Un 15% de probabilidad de crítico.
                        {
                            ataque = ataque * 2;
                            critico = true;
                        }
                        defensor.vida = defensor.vida - ataque;
                        if (defensor.vida < 0)
                            defensor.vida = 0;
                    }
                    else
                        ataque = 0;
                }
                else
                {
                    if (Aleatorio.generador.Next(100) > 15) // Un 15% de fallo.
                    {
                        // For armies other than 0 the 2 is removed before multiplying, so it costs
                        // them 4 or 6 points. A roll of 5 against a Guerrera gives (5-2)*3 = 9,
                        // against 5*3 = 15 in the normal branch.
                        ataque = atacante.ataque.Tirada() - 2;
                        if (defensor.tipoUnidad == UnidadTipo.HormigaGuerrera)
                            ataque *= 3;
                        else
                            ataque *= 2;
                        ataque -= defensor.defensa.Tirada();
                        if (ataque <= 0)
                            ataque = 1;
                        if (Aleatorio.generador.Next(100) <= 5) // Un 5% de probabilidad de crítico.
                        {
                            ataque = ataque * 2;
                            critico = true;
                        }
                        defensor.vida = defensor.vida - ataque;
                        if (defensor.vida < 0)
                            defensor.vida = 0;
                    }
                    else
                        ataque = 0;
                }
                return (ataque);
            }
        }
        /// <summary>
        /// Attack cost by type: 3 for HormigaExploradora and 2 for every other type, including
        /// types without a case.
        /// </summary>
        public static int CosteAtaque(Unidad unidad)
        {
            return (Unidad.CosteAtaque(unidad.tipoUnidad));
        }
        public static int CosteAtaque(UnidadTipo tipo)
        {
            switch (tipo)
            {
                case UnidadTipo.HormigaObrera:
                    {
                        return (2);
                    }
                case UnidadTipo.HormigaSoldado:
                    {
                        return (2);
                    }
                case UnidadTipo.HormigaExploradora:
                    {
                        return (3);
                    }
                case UnidadTipo.HormigaMedico:
                    {
                        return (2);
                    }
                case UnidadTipo.HormigaGuerrera:
                    {
                        return (2);
                    }
                case UnidadTipo.HormigaHonda:
                    {
                        return (2);
                    }
                default:
                    {
                        return (2);
                    }
            }
        }
        /// <summary>
        /// Movement cost for a unit entering terrain; it delegates to the overload by tipo.
        /// </summary>
        public static int CosteMovimiento(Unidad unidad, TipoTerreno terreno)
        {
            return (Unidad.CosteMovimiento(unidad.tipoUnidad, terreno));
        }
        /// <summary>
        /// Tierra and Cesped cost 2 for every type, and Arena costs 3. HierbaAlta and Monticulo
        /// vary by type, and Exploradora pays least on both (3 and 4). Piedra, Agua and any terrain
        /// without a case cost 99999, far above any puntosAccionVelocidadMax set in valoresBasico
        /// (at most 10).
        /// </summary>
        public static int CosteMovimiento(UnidadTipo tipo, TipoTerreno terreno)
        {
            switch (terreno)
            {
                case TipoTerreno.Tierra:
                    {
                        return (2);
                    }
                case TipoTerreno.Cesped:
                    {
                        return (2);
                    }
                case TipoTerreno.HierbaAlta:
                    {
                        switch (tipo)
                        {
                            case UnidadTipo.HormigaObrera:
                                {
                                    return (4);
                                }
                            case UnidadTipo.HormigaSoldado:
                                {
                                    return (6);
                                }
                            case UnidadTipo.HormigaExploradora:
                                {
                                    return (3);
                                }
                            case UnidadTipo.HormigaMedico:
                                {
                                    return (4);
                                }
                            case UnidadTipo.HormigaHonda:
                                {
                                    return (4);
                                }
                            // Types without a case, such as Guerrera, Reina and Araña, pay 6 in
                            // HierbaAlta, the same as Soldado.
                            default:
                                {
                                    return (6);
                                }
                        }
                    }
                case TipoTerreno.Monticulo:
                    {
                        switch (tipo)
                        {
                            case UnidadTipo.HormigaExploradora:
                                {
                                    return (4);
                                }
                            default:
                                {
                                    return (6);
                                }
                        }
                    }
                case TipoTerreno.Piedra:
                    {
                        return (99999);
                    }
                case TipoTerreno.Agua:
                    {
                        return (99999);
                    }
                case TipoTerreno.Arena:
                    {
                        return (3);
                    }
            }
            return (99999);
        }
        /// <summary>
        /// Looks up a per-type amount, from 20 for Guerrera down to 8 for Exploradora. Types
        /// without a case, such as HormigaReina and Araña, get 10.
        /// </summary>
        public static int RestosUnidad(Unidad unidad)
        {
            return (Unidad.RestosUnidad(unidad.tipoUnidad));
        }
        public static int RestosUnidad(UnidadTipo tipo)
        {
            switch (tipo)
            {
                case UnidadTipo.HormigaObrera:
                    {
                        return (10);
                    }
                case UnidadTipo.HormigaSoldado:
                    {
                        return (15);
                    }
                case UnidadTipo.HormigaExploradora:
                    {
                        return (8);
                    }
                case UnidadTipo.HormigaGuerrera:
                    {
                        return (20);
                    }
                case UnidadTipo.HormigaMedico:
                    {
                        return (10);
                    }
                case UnidadTipo.HormigaHonda:
                    {
                        return (10);
                    }
                default:
                    {
                        return (10);
                    }
            }
        }
        public static int PrecioUnidad(Unidad unidad)
        {
            return (Unidad.PrecioUnidad(unidad.tipoUnidad));
        }
        /// <summary>
        /// Price per type, from 15 for Exploradora up to 60 for Guerrera. Types without a case,
        /// such as HormigaReina and Araña, get 20.
        /// </summary>
        public static int PrecioUnidad(UnidadTipo tipo)
        {
            switch (tipo)
            {
                case UnidadTipo.HormigaObrera:
                    {
                        return (20);
                    }
                case UnidadTipo.HormigaSoldado:
                    {
                        return (35);
                    }
                case UnidadTipo.HormigaExploradora:
                    {
                        return (15);
                    }
                case UnidadTipo.HormigaGuerrera:
                    {
                        return (60);
                    }
                case UnidadTipo.HormigaMedico:
                    {
                        return (40);
                    }
                case UnidadTipo.HormigaHonda:
                    {
                        return (35);
                    }
                default:
                    {
                        return (20);
                    }
            }
        }
        /// <summary>
        /// Builds a template unit of army 0 at Point.Zero with an empty name, so callers can read a
        /// type's base stats from valoresBasico without a placed unit.
        /// </summary>
        public static Unidad Caracteristicas(UnidadTipo tipo)
        {
            return (new Unidad(0, Point.Zero, MovimientosHexagono.Abajo, "", tipo));
        }
    }
}
