using System;
using Xunit;

namespace RalbeLor
{
    public class MXCriptographyTests
    {
        private readonly MXCriptography cripto = new MXCriptography();

        //Función que prueba que el IV son 16 bytes aleatorios.
        [Fact]
        public void GeneraIVDaDieciseisBytesAleatorios()
        {
            string iv = cripto.GeneraIV();
            Assert.Equal(16, Convert.FromBase64String(iv).Length);
            Assert.NotEqual(iv, cripto.GeneraIV());
        }

        //Función que prueba que la key son 16 bytes aleatorios.
        [Fact]
        public void GeneraKeyDaDieciseisBytesAleatorios()
        {
            string key = cripto.GeneraKey();
            Assert.Equal(16, Convert.FromBase64String(key).Length);
            Assert.NotEqual(key, cripto.GeneraKey());
        }

        //Función que prueba una respuesta conocida de AES-128-CBC con PKCS7.
        [Fact]
        public void EncriptarCadenaDaLaRespuestaConocida()
        {
            Assert.Equal("VpkUQtssH8KWiwGHffEYHQ==",
                cripto.EncriptarCadena("hello", "x5/V89YC+rjDMApRnqYQvA==", "uPLdDsKmTCeeBuSXA3xYxA=="));
        }

        //Función que prueba que el error interno vuelve como System.Exception con su mensaje.
        [Fact]
        public void EncriptarCadenaConKeyInvalidaLanzaException()
        {
            Exception ex = Assert.Throws<Exception>(() =>
                cripto.EncriptarCadena("hello", "AQIDBAU=", "uPLdDsKmTCeeBuSXA3xYxA=="));
            Assert.StartsWith("Specified key is not a valid size for this algorithm.", ex.Message);
        }

        //Función que prueba que una cadena de varios bloques y con acentos vuelve entera.
        [Fact]
        public void DesencriptaCadenaDevuelveLaCadenaEntera()
        {
            string key = cripto.GeneraKey();
            string iv = cripto.GeneraIV();
            string Cadena = "Una cadena bastante más larga que dieciséis bytes, con acentos: ñandú";
            Assert.Equal(Cadena, cripto.DesencriptaCadena(cripto.EncriptarCadena(Cadena, key, iv), key, iv));
        }
    }
}
