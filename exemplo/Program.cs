/*
 * Reads a text, a line and a column from the arguments, runs each display call of the IT_BRAVERIA
 * driver once, and prints each call's boolean result.
 */
using System;
using IT_ABS;

namespace Exemplo
{
    // Does the PDV's part: loads the keyboard driver and sends it the text given.
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("uso: exemplo TEXTO LINHA COLUNA");
                return 1;
            }
            string texto = args[0];
            // int.Parse throws on a non-numeric line or column, ending the program before the
            // driver is created.
            int linha = int.Parse(args[1]);
            int coluna = int.Parse(args[2]);

            // Creating the driver already sends FC E5 D4 to the keyboard.
            DLL_TEC tec = new IT_BRAVERIA.IT_BRAVERIA();
            Console.WriteLine("ExibirTexto: " + tec.ExibirTexto(texto));
            Console.WriteLine("ExibirTexto(linha, coluna): " + tec.ExibirTexto(texto, linha, coluna));
            Console.WriteLine("Posicionar: " + tec.Posicionar(linha, coluna));
            Console.WriteLine("Limpar(linha): " + tec.Limpar(linha));
            Console.WriteLine("Limpar: " + tec.Limpar());
            Console.WriteLine("Apagar: " + tec.Apagar());
            return 0;
        }
    }
}
