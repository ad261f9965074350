namespace AntGeneral
{
    //Tipos de terreno de las casillas del tablero, y sus constantes, se usan en diferentes clases
    public enum TipoTerreno
    {
        Tierra, Cesped,HierbaAlta, Piedra, Monticulo,Agua,Arena
    }

    public enum IndiceCorto : short
    {
        Indice0, Indice1, Indice2, Indice3, Indice4, Indice5, Indice6, Indice7, Indice8, Indice9, Indice10, Indice11, Indice12, Indice13, Indice14, Indice15
    }
}
