using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace dte
{
    /// <summary>
    /// Funciones comunes: búsqueda de nodos, conversión de caracteres, timbre y firma de documentos.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Separador decimal de la cultura actual; los setters reemplazan "." por él antes de decimal.Parse.
        /// </summary>
        public static string Separador
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        /// <summary>
        /// Busca en los nodos y en todo lo que cuelga de ellos el elemento con el nombre dado (tal como está escrito,
        /// con su prefijo), el más cercano a la raíz primero y, a igual profundidad, en orden del documento.
        /// Devuelve null si no existe.
        /// </summary>
        public static XmlNode BuscarNodoPorNombre(XmlNodeList nodos, string nombre)
        {
            List<XmlNode> nivel = new List<XmlNode>();
            foreach (XmlNode nodo in nodos) nivel.Add(nodo);
            while (nivel.Count > 0)
            {
                List<XmlNode> siguiente = new List<XmlNode>();
                foreach (XmlNode nodo in nivel)
                {
                    if (nodo.NodeType != XmlNodeType.Element) continue;
                    if (nodo.Name == nombre) return nodo;
                    foreach (XmlNode hijo in nodo.ChildNodes) siguiente.Add(hijo);
                }
                nivel = siguiente;
            }
            return null;
        }

        // Un & que ya inicia una entidad no se vuelve a escapar, así aplicar la conversión dos veces no cambia nada.
        private static readonly Regex ampersandSuelto = new Regex("&(?!(amp|lt|gt|quot|apos|#[0-9]+|#x[0-9a-fA-F]+);)");

        /// <summary>
        /// Escapa &amp; &lt; &gt; " y ' para texto y atributos XML.
        /// </summary>
        public static string ConvertirCaracterXML(string texto)
        {
            return ConvertirCaracterSII(texto).Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /// <summary>
        /// El texto tal como va en el timbre (TED): sólo &amp; &lt; y &gt; escapados, igual que en el documento guardado.
        /// </summary>
        public static string ConvertirCaracterSII(string texto)
        {
            return ampersandSuelto.Replace(texto, "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// Quita del XML del timbre la declaración del espacio de nombres que OuterXml agrega a su etiqueta de inicio.
        /// </summary>
        public static string ReemplazarCaracterXML(string texto)
        {
            return texto.Replace(" xmlns=\"http://www.sii.cl/SiiDte\"", "");
        }

        /// <summary>
        /// Firma SHA1withRSA del texto DD (bytes ISO-8859-1) con la llave privada RSASK del CAF, en base64.
        /// </summary>
        public static string FirmarTimbre(string dd, string llavePrivada)
        {
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportFromPem(llavePrivada);
                byte[] firma = rsa.SignData(Encoding.Latin1.GetBytes(dd), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
                return Convert.ToBase64String(firma);
            }
        }

        /// <summary>
        /// Firma XML (RSA-SHA1, digest SHA1, C14N) con referencia "#" + id (id vacío: todo el documento), agregada como
        /// último hijo del elemento raíz, con la llave RSA y el certificado en KeyInfo.
        /// </summary>
        public static void FirmarDocumentoXml(ref XmlDocument doc, X509Certificate2 certificado, string id)
        {
            doc.PreserveWhitespace = true;
            SignedXml signedXml = new SignedXml(doc);
            signedXml.SigningKey = certificado.GetRSAPrivateKey();
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;

            Reference referencia = new Reference(string.IsNullOrEmpty(id) ? "" : "#" + id);
            referencia.DigestMethod = SignedXml.XmlDsigSHA1Url;
            if (string.IsNullOrEmpty(id)) referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(referencia);

            KeyInfo keyInfo = new KeyInfo();
            keyInfo.AddClause(new RSAKeyValue(certificado.GetRSAPublicKey()));
            keyInfo.AddClause(new KeyInfoX509Data(certificado));
            signedXml.KeyInfo = keyInfo;

            signedXml.ComputeSignature();
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
        }
    }
}
