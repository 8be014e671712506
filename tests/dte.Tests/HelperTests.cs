/*
 * Checks the timbre and the signature of a single DTE built by Datos.Factura. The FRMT value must
 * verify with the CAF public key over the DD element exactly as saved, and the document must carry
 * one valid signature.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ElFRMTDelTimbreVerificaConLaLlavePublicaDelCafSobreElDDGuardado()
        {
            DTE factura = Datos.Factura(5);
            MemoryStream guardado = new MemoryStream();
            factura.DTETimbradoFirmado.Save(guardado);
            // The saved bytes are decoded as Latin-1 because the declaration asserted next names
            // ISO-8859-1, so Ñ and ú map byte for byte.
            string texto = Encoding.Latin1.GetString(guardado.ToArray());
            Assert.Contains("encoding=\"ISO-8859-1\"", texto);

            int inicio = texto.IndexOf("<DD>");
            // Takes the text from the first <DD> through its closing tag, inclusive, keeping the
            // escaped entities exactly as they were serialized.
            string dd = texto.Substring(inicio, texto.IndexOf("</DD>") - inicio + "</DD>".Length);
            Assert.Contains("<RSR>Ñandú &amp; &lt;Hijos&gt; Ltda.</RSR>", dd);
            XmlDocument doc = Datos.Cargar(texto);
            string frmt = Datos.Texto(doc, "//sii:TED/sii:FRMT");

            using (RSA rsa = RSA.Create())
            {
                rsa.ImportFromPem(Datos.Caf().LlavePublica);
                // Verification runs over the Latin-1 bytes of that DD text, using SHA-1 and PKCS#1
                // v1.5 padding.
                Assert.True(rsa.VerifyData(Encoding.Latin1.GetBytes(dd), Convert.FromBase64String(frmt), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
            }
        }

        [Fact]
        public void LaFirmaDelDocumentoVerifica()
        {
            Assert.Equal(1, Datos.VerificarFirmas(Datos.Factura(6).DTETimbradoFirmado));
        }
    }
}
