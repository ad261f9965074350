namespace AntGeneral
{
    //Realiza tiradas de dados, con un numero(nDados) de tiradas, la cara de cada dado(cDados) y el modificador que se le aplicara a el resultado total.
    public class Dados
    {
        //Variables
        public int numeroDados;
        public int carasDados;
        public int modificador;

        //Sencillo constructor que recibe los datos de el numero de dados a tirar, el numero de caras de los dados y el modificador de puntuacion que se aplicara a la tirada total.
        public Dados(int nDados,int cDados,int mod)
        {
            numeroDados = nDados;
            carasDados = cDados;
            modificador = mod;
        }

        //Devuelve el resultado de realizar la tirada de dados con los datos recibidos en el constructor.
        public int Tirada()
        {
            int total = modificador;
            for (int i=0;i<numeroDados;i++)
            {
                // The +1 lets a die show carasDados itself when Next's upper bound is exclusive.
                // Two 6-sided dice with modifier 3 give 5 to 15. With numeroDados 0 only the
                // modifier is returned.
                total += Aleatorio.generador.Next(1, carasDados + 1);
            }
            return total;
        }

    }
}
