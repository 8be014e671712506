using System;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

namespace dte
{
    /// <summary>
    /// Builds the electronic credit-assignment document: a cover sheet plus one signed DTECedido
    /// section and one signed Cesion section, all wrapped and then signed again as a whole under
    /// ID.
    /// </summary>
    public class AEC
    {
        #region PROPIEDADES

        /// <summary>
        /// Id necesario para la firma del AEC
        /// </summary>
        private object _ID;
        /// <summary>
        /// Null, DBNull or the literal text "null" all store DBNull, so an unset ID renders as an
        /// empty string in the ID attribute and the outer signature reference.
        /// </summary>
        public object ID
        {
            get
            {
                if (_ID == null)
                    _ID = DBNull.Value;
                return _ID;
            }
            set
            {
                const int MAX_LENGTH = 200;
                // Values are checked and stored as strings. The length check runs before Trim, so
                // surrounding spaces count toward the 200 limit.
                if (value == null)
                    _ID = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _ID = DBNull.Value;
                else //ENTONCES CHEQUEAR LO DEMAS
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("el ID del archivo electronico de cesion no puede estar vacío.");
                    if (value.ToString().Length > MAX_LENGTH)
                        throw new Exception("el ID del archivo electronico de cesion no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                    _ID = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// <para>Método que crea el AEC de cesion de crédito electrónico</para>
        /// </summary>
        /// <param name="car">Objeto con la carátula del AEC</param>
        /// <param name="aecdte">Objeto necesario para crear el objeto AECDTECedido</param>
        /// <param name="cesion">Objeto necesario para crear el objeto AECCesion</param>
        /// <param name="certificado">X509Certificate2 que representa el certificado digital con el que se firmará.</param>
        /// <returns>XmlDocument</returns>
        public XmlDocument CrearAEC(AEC_Caratula car, AEC_DTECedido aecdte, AEC_Cesion cesion, X509Certificate2 certificado)
        {
            // The XML is built by string concatenation; free-text values are escaped with
            // Helper.ConvertirCaracterXML.
            StringBuilder strXML = new StringBuilder();
            strXML.AppendLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            strXML.AppendLine("<AEC version=\"1.0\" xmlns=\"http://www.sii.cl/SiiDte\">");
            strXML.AppendLine("<DocumentoAEC ID=\"" + this.ID.ToString() + "\">");

            // The optional contact elements are left out when their property is DBNull, because
            // DBNull.ToString() returns an empty string.
            strXML.AppendLine("<Caratula version=\"1.0\">");
            strXML.AppendLine("<RutCedente>" + car.RutCedente.ToString() + "</RutCedente>");
            strXML.AppendLine("<RutCesionario>" + car.RutCesionario.ToString() + "</RutCesionario>");
            if (car.NombreContacto.ToString() != string.Empty)
                strXML.AppendLine("<NmbContacto>" + Helper.ConvertirCaracterXML(car.NombreContacto.ToString()) + "</NmbContacto>");
            if (car.TelefonoContacto.ToString() != string.Empty)
                strXML.AppendLine("<FonoContacto>" + car.TelefonoContacto.ToString() + "</FonoContacto>");
            if (car.EmailContacto.ToString() != string.Empty)
                strXML.AppendLine("<MailContacto>" + Helper.ConvertirCaracterXML(car.EmailContacto.ToString()) + "</MailContacto>");
            // Reading TimestampFirmaEnvio throws if it was never set, which stops the build before
            // any signing is done.
            strXML.AppendLine("<TmstFirmaEnvio>" + car.TimestampFirmaEnvio.ToString() + "</TmstFirmaEnvio>");
            strXML.AppendLine("</Caratula>");

            strXML.AppendLine("<Cesiones>");
            // Each section is signed on its own before it is embedded. The outer signature added
            // afterwards covers these inner signatures too, so they must be in place first.
            strXML.AppendLine(getDTECedido(aecdte, certificado).OuterXml); //Si se cedió más de un DTE anexar aquí con más de una etiqueta
            strXML.AppendLine(getCesion(cesion, certificado).OuterXml);
            strXML.AppendLine("</Cesiones>");


            strXML.AppendLine("</DocumentoAEC>");
            strXML.AppendLine("</AEC>");

            //Retorno
            XmlDocument DTECeder = new XmlDocument();
            // Whitespace is preserved so the inner signed sections keep the exact bytes that were
            // signed; reformatting them would invalidate their digests.
            DTECeder.PreserveWhitespace = true;
            DTECeder.LoadXml(strXML.ToString());
            // The outer signature must come last, because any later change to the document would
            // break it.
            Helper.FirmarDocumentoXml(ref DTECeder, certificado, this.ID.ToString());

            return DTECeder;
        }

        /// <summary>
        /// Wraps the assigned invoice, its images and its receipts in DocumentoDTECedido and signs
        /// it under IDDTECedido.
        /// </summary>
        private XmlDocument getDTECedido(AEC_DTECedido aecdte, X509Certificate2 certificado)
        {
            StringBuilder strXML = new StringBuilder();
            strXML.AppendLine("<DTECedido xmlns=\"http://www.sii.cl/SiiDte\" version=\"1.0\">"); //Esta etiqueta puede repetirse si se cedieron más de un DTE
            strXML.AppendLine("<DocumentoDTECedido ID=\"" + aecdte.IDDTECedido.ToString() + "\">");
            // DTE must be set; a null document fails here with a NullReferenceException. Only its
            // root element is inserted, without the XML declaration.
            strXML.AppendLine(aecdte.DTE.DocumentElement.OuterXml);
            // A null PDF string still emits an empty ImagenDTE element.
            strXML.AppendLine("<ImagenDTE>" + aecdte.PDFDTEBase64 + "</ImagenDTE>"); //Si no se posee PDF se remueve la linea
            // Recibos may be null, which means no receipts. Each receipt is inserted as its root
            // element, including any signature it already carries, without an XML declaration.
            if (aecdte.Recibos != null)
                foreach (XmlDocument x in aecdte.Recibos)
                    strXML.AppendLine(x.DocumentElement.OuterXml);
            strXML.AppendLine("<ImagenAR>" + aecdte.PDFReciboBase64 + "</ImagenAR>"); //Si no se posee PDF se remueve la linea
            strXML.AppendLine("<TmstFirma>" + aecdte.TimestampFirmaEnvio.ToString() + "</TmstFirma>");
            strXML.AppendLine("</DocumentoDTECedido>");
            strXML.AppendLine("</DTECedido>");

            XmlDocument temp = new XmlDocument();
            temp.PreserveWhitespace = true;
            // LoadXml fails unless the concatenated pieces form a single well-formed root, so each
            // inserted OuterXml must not carry its own XML declaration.
            temp.LoadXml(strXML.ToString());
            Helper.FirmarDocumentoXml(ref temp, certificado, aecdte.IDDTECedido.ToString());

            return temp;
        }

        /// <summary>
        /// Builds and signs the Cesion section. Element order follows the string sequence here and
        /// is the order the signed output will have.
        /// </summary>
        private XmlDocument getCesion(AEC_Cesion cesion, X509Certificate2 certificado)
        {
            StringBuilder strXML = new StringBuilder();
            strXML.AppendLine("<Cesion xmlns=\"http://www.sii.cl/SiiDte\" version=\"1.0\">");
            strXML.AppendLine("<DocumentoCesion ID=\"" + cesion.IDCesion.ToString() + "\">");
            // SeqCesion is written as given; nothing here checks it against earlier assignments.
            strXML.AppendLine("<SeqCesion>" + cesion.SecuenciaCesion.ToString() + "</SeqCesion>"); //Si es la primera vez es 1, luego se aumenta en 1 por cada cesion
            strXML.AppendLine("<IdDTE>");
            strXML.AppendLine("<TipoDTE>" + cesion.TipoDTE.ToString() + "</TipoDTE>");
            strXML.AppendLine("<RUTEmisor>" + cesion.RutEmisor.ToString() + "</RUTEmisor>");
            strXML.AppendLine("<RUTReceptor>" + cesion.RutReceptor.ToString() + "</RUTReceptor>");
            strXML.AppendLine("<Folio>" + cesion.Folio.ToString() + "</Folio>");
            strXML.AppendLine("<FchEmis>" + cesion.FechaEmision.ToString() + "</FchEmis>");
            strXML.AppendLine("<MntTotal>" + cesion.MontoTotal.ToString() + "</MntTotal>");
            strXML.AppendLine("</IdDTE>");
            strXML.AppendLine("<Cedente>");
            strXML.AppendLine("<RUT>" + cesion.RutCedente.ToString() + "</RUT>");
            strXML.AppendLine("<RazonSocial>" + Helper.ConvertirCaracterXML(cesion.RazonSocialNombreCedente.ToString()) + "</RazonSocial>");
            strXML.AppendLine("<Direccion>" + Helper.ConvertirCaracterXML(cesion.DireccionCedente.ToString()) + "</Direccion>");
            strXML.AppendLine("<eMail>" + Helper.ConvertirCaracterXML(cesion.EmailCedente.ToString()) + "</eMail>");
            // PersonasAutorizadas is enumerated without a null check, so it must be at least an
            // empty collection.
            foreach (AEC_Cesion_TablaAutorizados x in cesion.PersonasAutorizadas)
            {
                strXML.AppendLine("<RUTAutorizado>");
                strXML.AppendLine("<RUT>" + x.RutAutorizado.ToString() + "</RUT>");
                strXML.AppendLine("<Nombre>" + Helper.ConvertirCaracterXML(x.NombreAutorizado.ToString()) + "</Nombre>");
                strXML.AppendLine("</RUTAutorizado>");
            }
            strXML.AppendLine("<DeclaracionJurada>" + Helper.ConvertirCaracterXML(cesion.DeclaracionJurada.ToString()) + "</DeclaracionJurada>");
            strXML.AppendLine("</Cedente>");
            strXML.AppendLine("<Cesionario>");
            strXML.AppendLine("<RUT>" + cesion.RutCesionario.ToString() + "</RUT>");
            strXML.AppendLine("<RazonSocial>" + Helper.ConvertirCaracterXML(cesion.NombreCesionario.ToString()) + "</RazonSocial>");
            strXML.AppendLine("<Direccion>" + Helper.ConvertirCaracterXML(cesion.DireccionCesionario.ToString()) + "</Direccion>");
            strXML.AppendLine("<eMail>" + Helper.ConvertirCaracterXML(cesion.EmailCesionario.ToString()) + "</eMail>");
            strXML.AppendLine("</Cesionario>");
            strXML.AppendLine("<MontoCesion>" + cesion.MontoCesion.ToString() + "</MontoCesion>");
            strXML.AppendLine("<UltimoVencimiento>" + cesion.UltimoVencimiento.ToString() + "</UltimoVencimiento>");
            if (cesion.OtrasCondiciones.ToString() != string.Empty)
                strXML.AppendLine("<OtrasCondiciones>" + Helper.ConvertirCaracterXML(cesion.OtrasCondiciones.ToString()) + "</OtrasCondiciones>");
            strXML.AppendLine("<eMailDeudor>" + Helper.ConvertirCaracterXML(cesion.EmailDeudor.ToString()) + "</eMailDeudor>");
            strXML.AppendLine("<TmstCesion>" + cesion.TimeStamp.ToString() + "</TmstCesion>");
            strXML.AppendLine("</DocumentoCesion>");

            strXML.AppendLine("</Cesion>");

            XmlDocument temp = new XmlDocument();
            temp.PreserveWhitespace = true;
            temp.LoadXml(strXML.ToString());
            Helper.FirmarDocumentoXml(ref temp, certificado, cesion.IDCesion.ToString());

            return temp;
        }




        #endregion
    }
}
