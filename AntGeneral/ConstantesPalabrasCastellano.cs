namespace AntGeneral
{
    //Constantes en español
    public enum CTex
    {
        //Constantes del mando y donde ESTA cada boton
        ControlesTitulo, BotonA1,BotonA2,BotonB,BotonX,BotonY,BotonStart,BotonBack,BotonLT,BotonRT,BotonLB,BotonRB,PadIzquierdo,PadDerecho,PadDigital,
        //Pantalla de elegir perfil
        PantallaElegirPerfil,
        //Constante de los menu de juego nombres
        Cargando,NuevaPartida,CargarPartida,GuardarPartida,AyudaYopciones,Salir,Idioma,Musica,EfectosSonido,Volver,
        //Constantes menu editor de nivel
        NuevoMapa,NumeroColumnas,NumeroFilas,
        //Menu opciones de juego
        Configuracion,Controles,Creditos,CargarMapa,GuardarMapa,SalirPartida,SalirEditor,
        //Idiomas
        Español,Ingles,
        //Menu campaña
        NuevaCampaña,Nivel,
        //Si o no en el juego
        Si,No,
        //Mensajes varios para el juego y el editor de mapas
        Continuar,Cancelar,Seleccionar,Atras,Cargar,Guardar,RanuraVacia,Fecha,AdvertenciaSobreescribir,AdvertenciaPartidaGuardada,AdvertenciaAlCargarPartida,
        /// <summary>
        /// Each member takes the next integer after the one before, so inserting a name shifts
        /// every later value.
        /// </summary>
        AdvertenciaNoPoderGuardar,AdvertenciaSalirPartida,AdvertenciaFinalizarTurno,
        //Fase de juego
        Turno,Hormigas,Recursos,Emboscada,Capturado,Fallo,Critico,Atacar,Recoger,
        Curar,Mover,FinalizarTurno,
        //Fin partida
        Victoria,Derrota,Turnos,Tiempo,HormigasPerdidas,HormigasEliminadas,RecursosRecogidos,ReiniciarNivel,Hormiguero,Comprar,Coste,Colocar,
        FraseColocarUnidad,
        //Tipos terreno
        Terreno,Tierra,Cesped,HierbaAlta,Piedra,Monticulo,Agua,Arena,
        //Descripcion de las unidades en la compra
        FuerzasColonia,FuerzasEnemigas,
        /// <summary>
        /// Same order as the first six members of UnidadTipo; HormigaReina and Araña have no entry
        /// here.
        /// </summary>
        HormigaObrera, HormigaSoldado, HormigaExploradora, HormigaGuerrera, HormigaMedico, HormigaHonda,
        //Descripcion de puntos de accion de unidades
        Vida, PAccion, Resistencia, Movimientos, Ataques, Ataque, Defensa, Vision,
        /// <summary>
        /// Abbreviations exist only for the first five stats above, not for Ataque, Defensa or
        /// Vision.
        /// </summary>
        Abr_Vida, Abr_PAccion, Abr_Resistencia, Abr_Movimientos, Abr_Ataques,
        //Descripcion de unidades para compra
        DescripcionObrera, DescripcionSoldado, DescripcionExploradora, DescripcionGuerrera, DescripcionMedico, DescripcionHonda,
        //Desbloquear juego
        DesbloquearJuego,
        //Desbloquear juego
        DesbloquearLinea1,DesbloquearLinea2,DesbloquearLinea3,DesbloquearMensaje,
        //Nivel final
        victoriaFinal1,
        //Creditos
        CreadoPor,CreadoAyuda,
        //Dispositivo desconectado
        AlmacenamientoDesconectadoTitulo,AlmacenamientoDesconectadoMensaje,AlmacenamientoDesconectadoOpcion,
        //opciones de dificultad
        Dificultad,Normal,Facil,
        //Ayuda,
        AyudaTitulo
        
    }
}
