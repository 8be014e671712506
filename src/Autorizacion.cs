/*
 * Loads an authorization XML document, keeping its CAF element text, key strings, issuing RUT and
 * folio range, and then checks whether a given folio and emitting RUT match them. setAutorizacion
 * must run before checkFolio, because checkFolio parses the range and RUT that only
 * setAutorizacion fills in.
 */
using System;
using System.Xml; 
using System.Text;

using System.Security;
using System.Security.Cryptography;




namespace dte
{
    public class Autorizacion
    {
        /// <summary>
        /// Raw text of the CAF element, exposed read-only through CAF and filled only by
        /// setAutorizacion.
        /// </summary>
        private string _CAF;

        public string CAF
        {
            get { return _CAF; }
        }


        private string FolioDesde { get; set; }

        private string FolioHasta { get; set; }

        private DateTime Fecha { get; set; }

        private string ModuloRSA { get; set; }

        private string ExponenteRSA { get; set; }

        private string IdentificadorLlavePublica { get; set; }

        private Tipos.TipoCripto TipoCriptografia { get; set; }

        private string Firma { get; set; }

        public string LlavePrivada { get; set; }

        public string LlavePublica { get; set; }

        private string RazonSocialEmpresa { get; set; }



        public void setAutorizacion(string autorizacionSII_XMLstring)
        {

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            // PreserveWhitespace keeps whitespace nodes, so the fallback below re-serializes the
            // CAF element with OuterXml including them.
            xmlDoc.LoadXml(autorizacionSII_XMLstring);



            // All child elements of the root AUTORIZACION. Each value below is the InnerText of
            // the node that Helper.BuscarNodoPorNombre returns from this list for the given name.
            XmlNodeList xnList = xmlDoc.SelectNodes("/AUTORIZACION/*");
            
            RutEmpresa = Helper.BuscarNodoPorNombre(xnList, "RE").InnerText;
            RazonSocialEmpresa = Helper.BuscarNodoPorNombre(xnList, "RS").InnerText;
            // TD is parsed with int.Parse and cast to Tipos.TipoDTE, and FA is parsed with
            // DateTime.Parse. Malformed text in either throws at that point, leaving the
            // properties assigned after it unset.
            TipoDTE = (Tipos.TipoDTE)int.Parse(Helper.BuscarNodoPorNombre(xnList, "TD").InnerText);
            FolioDesde = Helper.BuscarNodoPorNombre(xnList, "D").InnerText;
            FolioHasta = Helper.BuscarNodoPorNombre(xnList, "H").InnerText;
            Fecha = DateTime.Parse(Helper.BuscarNodoPorNombre(xnList, "FA").InnerText);
            ModuloRSA = Helper.BuscarNodoPorNombre(xnList, "M").InnerText;
            ExponenteRSA = Helper.BuscarNodoPorNombre(xnList, "E").InnerText;
            IdentificadorLlavePublica = Helper.BuscarNodoPorNombre(xnList, "IDK").InnerText;
            Firma = Helper.BuscarNodoPorNombre(xnList, "FRMA").InnerText;
            LlavePrivada = Helper.BuscarNodoPorNombre(xnList, "RSASK").InnerText;
            LlavePublica = Helper.BuscarNodoPorNombre(xnList, "RSAPUBK").InnerText;


            // The CAF is cut straight from the input string, from the first "<CAF" up to and
            // including the first "</CAF>". Its text therefore stays exactly as received, instead
            // of as XmlDocument would re-serialize it.
            int indexStart = autorizacionSII_XMLstring.IndexOf("<CAF");
            int indexEnd = autorizacionSII_XMLstring.IndexOf("</CAF>") + "</CAF>".Length;
            if (indexStart > -1 && indexEnd > -1)
            {
                _CAF = autorizacionSII_XMLstring.Substring(indexStart, indexEnd - indexStart);
            }
            else
            {
                _CAF = xmlDoc.SelectSingleNode("/AUTORIZACION/CAF").OuterXml;
            }


        }

        /// <summary>
        /// Reassembles an AUTORIZACION text from CAF and the two key strings, placing each key
        /// between its begin and end marker lines. AppendLine puts every part on its own line.
        /// </summary>
        private string getAutorizacionXML()
        {
            StringBuilder XMLstring = new StringBuilder();
            XMLstring.AppendLine("<AUTORIZACION>");
            XMLstring.AppendLine(CAF);
            XMLstring.AppendLine("<RSASK>:----- BEGIN RSA PRIVATE KEY-----");
            XMLstring.AppendLine(LlavePrivada);
            XMLstring.AppendLine("-----END RSA PRIVATE KEY-----");
            XMLstring.AppendLine("</RSASK>");
            XMLstring.AppendLine("");
            XMLstring.AppendLine("<RSAPUBK>:----- BEGIN PUBLIC KEY-----");
            XMLstring.AppendLine(LlavePublica);
            XMLstring.AppendLine("-----END PUBLIC KEY-----");
            XMLstring.AppendLine("</RSAPUBK>");
            XMLstring.AppendLine("</AUTORIZACION>");
            return XMLstring.ToString();
        }

        private string RutEmpresa { get; set; }

        private Tipos.TipoDTE TipoDTE { get; set; }

        public void checkFolio(string folio, string rutEmisor)
        {
            try
            {
                // The range is inclusive at both ends: with D as 1 and H as 100, folio "100"
                // passes and "101" throws. Non-numeric text or values outside int throw during
                // parsing.
                int FolioD = int.Parse(FolioDesde);
                int FolioH = int.Parse(FolioHasta);
                int Folio = int.Parse(folio);
                if (!(Folio >= FolioD && Folio <= FolioH))
                    throw new Exception("El folio no esta dentro del rango autorizado");
                // Exact, case-sensitive comparison, so the emitting RUT must be written exactly as
                // RE was in the authorization.
                if (!RutEmpresa.Equals(rutEmisor))
                    throw new Exception("El rut de la empresa autorizada no es el mismo que el de la empresa emisora");
                
            }
            catch (Exception e)
            {
                // Every failure, parse errors included, is rethrown as a plain Exception carrying
                // only the message. Callers cannot tell the error types apart, and the original
                // stack trace is lost.
                throw new Exception(e.Message);
            }
        }

    }



    

}
