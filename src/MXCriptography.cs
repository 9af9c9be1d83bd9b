/*
 * Generates Base64 key and IV strings and uses them to encrypt and decrypt UTF-8 text with
 * Rijndael. The class keeps no state, so the caller must pass the same key and IV strings to both
 * EncriptarCadena and DesencriptaCadena to recover the text. Encryption writes the text's bytes
 * through a CryptoStream into memory and returns Base64 ciphertext. Decryption reads them back
 * through a CryptoStream over the decoded bytes. Each method rethrows any failure as a plain
 * Exception carrying only the original message.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace RalbeLor
{
    public class MXCriptography
    {
        //Función para la generacion del initialization vector.
        public string GeneraIV()
        {
            try
            {
                Rijndael r = Rijndael.Create();
                r.GenerateIV();
                // With the default 128-bit block size the IV is 16 bytes, which encodes to 24
                // Base64 characters.
                return Convert.ToBase64String(r.IV);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        //Función para la generación del Key.
        public string GeneraKey()
        {
            try
            {
                Rijndael r = Rijndael.Create();
                // A 128-bit key is 16 bytes, so the returned string is 24 Base64 characters.
                r.KeySize = 128;
                RandomNumberGenerator rng = RandomNumberGenerator.Create();
                rng.GetBytes(r.Key);
                return Convert.ToBase64String(r.Key);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        //Función que encripta la cadena.
        public string EncriptarCadena(string Cadena, string key, string iv)
        {
            try
            {
                // Malformed Base64 or a key of the wrong length fails here or at CreateEncryptor
                // and is rewrapped by the catch.
                byte[] KeyValue = Convert.FromBase64String(key);
                byte[] IVValue = Convert.FromBase64String(iv);
                using Rijndael r = Rijndael.Create();
                r.BlockSize = 128;
                MemoryStream ms = new MemoryStream();
                using ICryptoTransform Encriptador = r.CreateEncryptor(KeyValue, IVValue);
                using CryptoStream cs = new CryptoStream(ms, Encriptador, CryptoStreamMode.Write);
                byte[] inputbyteArray = Encoding.UTF8.GetBytes(Cadena);
                cs.Write(inputbyteArray, 0, inputbyteArray.Length);
                // This writes the padded final block. Without it the last block never reaches ms.
                // For example, 5 UTF-8 bytes pad to 16, and exactly 16 bytes become 32.
                cs.FlushFinalBlock();
                byte[] output = ms.ToArray();
                ms.Close();
                cs.Close();
                return Convert.ToBase64String(output);                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        //Función que desencripta la cadena.
        public string DesencriptaCadena(string CadenaEncriptada, string key, string iv)
        {
            try
            {
                byte[] KeyValue = Convert.FromBase64String(key);
                byte[] IVValue = Convert.FromBase64String(iv);                
                byte[] inputbyteArray = Convert.FromBase64String(CadenaEncriptada);
                // Padded ciphertext is never shorter than its plaintext, so a buffer of the
                // ciphertext's length always holds the result.
                byte[] outputbyteArray = new byte[inputbyteArray.Length];
                using Rijndael r = Rijndael.Create();
                MemoryStream ms = new MemoryStream(inputbyteArray);
                using ICryptoTransform Desencriptador = r.CreateDecryptor(KeyValue, IVValue);
                using CryptoStream cs = new CryptoStream(ms, Desencriptador, CryptoStreamMode.Read);
                // This reads until the buffer fills or the stream ends, and returns the real
                // count. For example, 16 ciphertext bytes holding 5 plaintext bytes return 5.
                int Cadenabyte = cs.ReadAtLeast(outputbyteArray, outputbyteArray.Length, false);
                ms.Close();
                cs.Close();
                // Only the counted bytes are decoded, so unused zeros at the end of the buffer are
                // ignored.
                return Encoding.UTF8.GetString(outputbyteArray, 0, Cadenabyte);                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
