/*
 * Console demo that creates one key and IV pair, prints it, then runs every command-line argument
 * through encryption and decryption with that pair.
 */
using System;

namespace RalbeLor
{
    public class Program
    {
        //Función principal: encripta y desencripta cada argumento con una key y un IV nuevos.
        public static void Main(string[] args)
        {
            // Without arguments it prints usage and exits before any key is generated.
            if (args.Length == 0)
            {
                Console.WriteLine("Uso: dotnet run --project example -- \"hola\" \"otra cadena\"");
                return;
            }
            MXCriptography cripto = new MXCriptography();
            // One pair is shared by all arguments, so identical inputs give identical ciphertext.
            string key = cripto.GeneraKey();
            string iv = cripto.GeneraIV();
            Console.WriteLine("Key: " + key);
            Console.WriteLine("IV:  " + iv);
            foreach (string Cadena in args)
            {
                string CadenaEncriptada = cripto.EncriptarCadena(Cadena, key, iv);
                Console.WriteLine();
                Console.WriteLine("Cadena:        " + Cadena);
                Console.WriteLine("Encriptada:    " + CadenaEncriptada);
                // Decryption must use the same key and IV as encryption.
                Console.WriteLine("Desencriptada: " + cripto.DesencriptaCadena(CadenaEncriptada, key, iv));
            }
        }
    }
}
