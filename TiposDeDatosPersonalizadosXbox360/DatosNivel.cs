using System;

namespace TiposDeDatosPersonalizadosXbox360
{
    #region DatosNivel
    /// <summary>
    /// Una clase para extraer los datos de un nivel. Este es el Tipo de contenido.
    /// 
    /// Nota: para colocar un tipo personalizado en el pipeline de contenido se 
    ///necesitan dos proyectos en el archivo .sln. El principal es para
    /// la creación del nuevo tipo almacenado, se da click derecho en solución y
    /// se carga un proyecto existente, en este caso TiposDeDatosPersonalizados,
    /// o se crea uno nuevo dependiendo de que clase se quiera crear.
    /// Esto es importante de tomar en cuenta, pues cada vez que se añada un dato
    /// en esta clase o se edite sus funciones, se necesita compilarla. Esto
    /// generará un .dll que se copiará en el else del comando SetReference que  
    /// esta en Runtime.
    /// 
    /// El otro proyecto es para anotar los datos del nivel que se quieren procesar. Este
    /// captará los datos anotados de la clase DatosNivel en el .Content Pipeline.cs. En 
    /// este caso solo se añadieron los datos. Para poder guardar los datos en un archivo
    /// .xnb, click derecho en el proyecto que contiene los datos específicos de una parte
    /// (este no es el principal) y se incluye cada nivel en una carpeta llamada Niveles y 
    /// ahora se click derecho en cada nivel y se escoge la opción propiedades, se escoge la
    /// opción  Content Processor y se despliega, se escoge Level File TiposDeDatosPersonalizados
    /// que es el nombre dado en el ContentTypeWriter y se compila todo ésto para generar el .xnb.
    /// </summary>
    public class DatosNivel
    {
        /// <summary>
        /// Nothing in this class checks these counts against the length of plano or against any
        /// position below.
        /// </summary>
        public int numeroColumnas, numeroFilas; //Número de columnas y filas
        
        /// <summary>
        /// Array fields start out null when an instance is built in code and left unset, so readers
        /// should expect null as well as empty.
        /// </summary>
        public int[] plano; //Los datos del bloque, tipos de bloque
        //(como colinas, plano etc.).

        public DatosUnidades[] ejercito1; //Los datos de las cantidades de cada 
        //tropa predefinidas para el primer ejercito

        public DatosUnidades[] ejercito2; //Los datos de las cantidades de cada 
        //tropa predefinidas para el segundo ejercito

        //Los datos para las estructuras que se construiran
        public DatosEstructuras[] estructuras; 

        public int[] recursos; //Los recursos

        //Esta parte de aquí, es para poder dar al jugador las condiciones para ganar o para perder
        public int condVictoria; //Condicion de victoria
        /// <summary>
        /// These conditions and their info values are plain integer codes; this class gives them no
        /// meaning or range.
        /// </summary>
        public int condVictoriaInf; //Info de como ganar
        public int condDerrota; //Condicion de derrota
        public int condDerrotaInf; //Info de como perder

        public String[] descripcion; //Grupo de mensajes al principio para describir el nivel        
    }
    #endregion

    #region DatosEstructuras
    /// <summary>
    /// As a struct, reading an element out of estructuras yields a copy, so changes must be written
    /// back into the array.
    /// </summary>
    public struct DatosEstructuras
    {
        public Microsoft.Xna.Framework.Point posicion; //La posición de las estructuras
        public int tipo; //El tipo de estructura
        public int cantidad; //La cantidad de estructuras
        public int ejercito; //A que ejercito pertece
    }
    #endregion

    #region DatosUnidades
    /// <summary>
    /// A default DatosUnidades has a null nombre and zeroed numbers; copies behave as with
    /// DatosEstructuras.
    /// </summary>
    public struct DatosUnidades
    {
        public String nombre; //El nombre de la unidad
        public Microsoft.Xna.Framework.Point posicion; //La posición de cada unidad
        public int direccion; //La dirección de la cara de cada unidad.
        public int unidades; //La cantidad de unidades de esa tropa.
        public int tipo; //El tipo de tropa que es.
    }
    #endregion
}
