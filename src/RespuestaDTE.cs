/*
 * Builds and reads the XML reply that acknowledges received electronic tax documents. One reply
 * can report either whole envelopes with the documents inside them, or single documents, but never
 * both. crearRespuestaDTE writes the reply as escaped text from a filled RespuestaDTE, loads it
 * into an XmlDocument and signs it through Helper. leerRespuestaDTE goes the other way: it parses
 * the XML into a new instance, and every value passes through the same validating setters.
 * RespuestaDTE_Caratula holds the header fields; each one is kept as an object, with DBNull.Value
 * standing for an unset value.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace dte
{
    /// <summary>
    /// Holds one reply: the result ID, its header, and one of two mutually exclusive lists. After
    /// crearRespuestaDTE runs it also holds the signed XML, both as text and as a document.
    /// </summary>
    public class RespuestaDTE
    {

        #region Propiedades publicas
        /// <summary>
        /// Serialized text of the last signed or parsed document. It is set together with the
        /// backing field of RespuestaXMLDoc.
        /// </summary>
        public String RespuestaXML { get; set; }
        public XmlDocument RespuestaXMLDoc {
            get { return _RespuestaXMLDoc; }
            set { _RespuestaXMLDoc = value; }

        }


        /// <summary>
        /// This field is internal so that leerRespuestaDTE can fill it directly on the new instance
        /// it builds.
        /// </summary>
        internal XmlDocument _RespuestaXMLDoc;
        /// <summary>
        /// The getter returns DBNull.Value while the field is unset, so callers should test for
        /// DBNull rather than null.
        /// </summary>
        public object IDResultado
        {
            get
            {
                if (_IDResultado == null) return DBNull.Value; else return _IDResultado;
            }
            set
            {
                // The 100-character limit is checked on the raw value, before spaces are replaced
                // and the value is trimmed.
                int maxLarge = 100;

                // A null value, the literal text "null" or DBNull all clear the ID to DBNull
                // instead of raising an error.
                if (value == null) _IDResultado = DBNull.Value;
                else if (value.Equals("null") | (value.Equals(DBNull.Value))) _IDResultado = DBNull.Value;
                else
                {
                    if (value.Equals("")) throw new Exception("El ID de la respuesta no puede estar vacío.");
                    if (value.ToString().Length > maxLarge) throw new Exception("El ID de la respuesta no puede tener más de " + maxLarge.ToString() + " carácteres");
                    // Spaces become dashes before trimming, so only other leading or trailing
                    // whitespace is removed. For example, "Resp 01" is stored as "Resp-01". The
                    // stored value is used both as the Resultado ID attribute and as the value
                    // passed to the signing call.
                    _IDResultado = value.ToString().Replace(" ", "-").Trim();
                }

            }
        }
        /// <summary>
        /// Reading the header before it has been assigned throws. crearRespuestaDTE therefore fails
        /// early when a reply has no header.
        /// </summary>
        public RespuestaDTE_Caratula Caratula {
            get { if (_Caratula == null) throw new Exception("La caratula de la RespuestaDTE no puede estar vacía"); return _Caratula; }
            set { _Caratula = value; }
        }

        public List <RespuestaDTE_RespuestaEnvios> RespuestasEnvios {
            get { return _RespuestasEnvios; }
            set
            {
                // This check enforces the rule that the two lists exclude each other. Any non-null
                // document list blocks the assignment, even an empty one, and the document-list
                // setter mirrors the check.
                if (_RespuestasDocumentos != null) throw new Exception("No puede tener respuestas a envios si existen respuestas a documentos.\nSon excluyentes.");
                _RespuestasEnvios = value;
            }
        }
        public List<RespuestaDTE_RespuestaDocumentos> RespuestasDocumentos
        {
            get { return _RespuestasDocumentos; }
            set
            {
                if (_RespuestasEnvios != null) throw new Exception("No puede tener respuestas a documentos si existen respuestas a envios.\nSon Excluyentes");
                _RespuestasDocumentos = value;
            }
        }
        
        

        private RespuestaDTE_Caratula _Caratula;
        private object _IDResultado;
        private List <RespuestaDTE_RespuestaEnvios> _RespuestasEnvios;
        private List<RespuestaDTE_RespuestaDocumentos> _RespuestasDocumentos;

        /// <summary>
        /// Reads every value from the respuesta argument, but stores the resulting document and its
        /// text on this instance. Calling it on the same object that is passed in keeps the two
        /// together. Text built with StringBuilder is parsed with LoadXml, so any markup error
        /// fails here before signing.
        /// </summary>
        public XmlDocument crearRespuestaDTE(RespuestaDTE respuesta, X509Certificate2 certificado)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<RespuestaDTE xmlns=\"http://www.sii.cl/SiiDte\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" version=\"1.0\" xsi:schemaLocation=\"http://www.sii.cl/SiiDte RespuestaEnvioDTE_v10.xsd\">");
            // Every interpolated value goes through EscaparXml, so a character such as '&' or '<'
            // in a field cannot break the markup or make LoadXml throw.
            sb.AppendLine("<Resultado ID=\"" + EscaparXml(respuesta.IDResultado) + "\">");

            sb.AppendLine("<Caratula version=\"1.0\">");
            sb.AppendLine("<RutResponde>" + EscaparXml(respuesta.Caratula.RutEmisor) + "</RutResponde>");
            sb.AppendLine("<RutRecibe>" + EscaparXml(respuesta.Caratula.RutReceptor) + "</RutRecibe>");
            sb.AppendLine("<IdRespuesta>" + EscaparXml(respuesta.Caratula.IDRespuesta) + "</IdRespuesta>");
            sb.AppendLine("<NroDetalles>" + EscaparXml(respuesta.Caratula.NumeroDetalles) + "</NroDetalles>");
            // An unset contact field returns DBNull.Value, whose ToString() is the empty string.
            // In that case the optional element is left out entirely instead of being written
            // empty.
            if (respuesta.Caratula.Contacto.ToString() != String.Empty)
                sb.AppendLine("<NmbContacto>" + EscaparXml(respuesta.Caratula.Contacto) + "</NmbContacto>");

            if (respuesta.Caratula.TelefonoContacto.ToString() != String.Empty)
                sb.AppendLine("<FonoContacto>" + EscaparXml(respuesta.Caratula.TelefonoContacto) + "</FonoContacto>");

            if (respuesta.Caratula.EmailContacto.ToString() != String.Empty)
                sb.AppendLine("<MailContacto>" + EscaparXml(respuesta.Caratula.EmailContacto) + "</MailContacto>");

            // FechaRespuesta fills itself with the current local time on first read, so this
            // timestamp is the moment of signing unless a date was set earlier.
            sb.AppendLine("<TmstFirmaResp>" + EscaparXml(respuesta.Caratula.FechaRespuesta) + "</TmstFirmaResp>");

            sb.AppendLine("</Caratula>");

            // Only one of the two lists can be non-null because of the setters, so at most one of
            // the two loops below produces elements.
            if (respuesta.RespuestasEnvios != null)
            {
                foreach(RespuestaDTE_RespuestaEnvios resultadoEnvio in respuesta.RespuestasEnvios)
                {
                    sb.AppendLine("<RecepcionEnvio>");

                    sb.AppendLine("<NmbEnvio>" + EscaparXml(resultadoEnvio.NombreArchivo) + "</NmbEnvio>");
                    sb.AppendLine("<FchRecep>" + EscaparXml(resultadoEnvio.FechaRecepcionEnvio) + "</FchRecep>");
                    sb.AppendLine("<CodEnvio>" + EscaparXml(resultadoEnvio.CodigoEnvio) + "</CodEnvio>");
                    sb.AppendLine("<EnvioDTEID>" + EscaparXml(resultadoEnvio.IDEnvio) + "</EnvioDTEID>");
                    sb.AppendLine("<Digest>" + EscaparXml(resultadoEnvio.Digest) + "</Digest>");
                    sb.AppendLine("<RutEmisor>" + EscaparXml(resultadoEnvio.RutEmisor) + "</RutEmisor>");
                    sb.AppendLine("<RutReceptor>" + EscaparXml(resultadoEnvio.RutReceptor) + "</RutReceptor>");
                    sb.AppendLine("<EstadoRecepEnv>" + EscaparXml(resultadoEnvio.EstadoRecepcionEnvio) + "</EstadoRecepEnv>");
                    sb.AppendLine("<RecepEnvGlosa>" + EscaparXml(resultadoEnvio.GlosaEstadoRecepcion) + "</RecepEnvGlosa>");

                    // The document count is written only when its string form is non-empty, in the
                    // same way as the optional header fields.
                    if (resultadoEnvio.NumeroDocumentos.ToString() != String.Empty)
                        sb.AppendLine("<NroDTE>" + EscaparXml(resultadoEnvio.NumeroDocumentos) + "</NroDTE>");

                    // The RecepcionDTE list is enumerated without a null check, so each envelope
                    // reply needs an assigned list, even if that list is empty.
                    foreach(TablaDocumentosIncluidosEnvio recepcion in resultadoEnvio.RecepcionDTE)
                    {
                        sb.AppendLine("<RecepcionDTE>");

                        sb.AppendLine("<TipoDTE>" + EscaparXml(recepcion.TipoDocumento) + "</TipoDTE>");
                        sb.AppendLine("<Folio>" + EscaparXml(recepcion.Folio) + "</Folio>");
                        sb.AppendLine("<FchEmis>" + EscaparXml(recepcion.FechaDocumento) + "</FchEmis>");
                        sb.AppendLine("<RUTEmisor>" + EscaparXml(recepcion.RutEmisor) + "</RUTEmisor>");
                        sb.AppendLine("<RUTRecep>" + EscaparXml(recepcion.RutReceptor) + "</RUTRecep>");
                        sb.AppendLine("<MntTotal>" + EscaparXml(recepcion.MontoTotal) + "</MntTotal>");
                        sb.AppendLine("<EstadoRecepDTE>" + EscaparXml(recepcion.EstadoDocumento) + "</EstadoRecepDTE>");
                        sb.AppendLine("<RecepDTEGlosa>" + EscaparXml(recepcion.GlosaEstadoRecepcionDocumento) + "</RecepDTEGlosa>");

                        sb.AppendLine("</RecepcionDTE>");
                    }

                    sb.AppendLine("</RecepcionEnvio>");
                }
            }

            if (respuesta.RespuestasDocumentos != null)
            {
                foreach (RespuestaDTE_RespuestaDocumentos resDoc in respuesta.RespuestasDocumentos)
                {
                    sb.AppendLine("<ResultadoDTE>");
                    sb.AppendLine("<TipoDTE>" + EscaparXml(resDoc.TipoDocumento) + "</TipoDTE>");
                    sb.AppendLine("<Folio>" + EscaparXml(resDoc.Folio) + "</Folio>");
                    sb.AppendLine("<FchEmis>" + EscaparXml(resDoc.FechaDocumento) + "</FchEmis>");
                    sb.AppendLine("<RUTEmisor>" + EscaparXml(resDoc.RutEmisor) + "</RUTEmisor>");
                    sb.AppendLine("<RUTRecep>" + EscaparXml(resDoc.RutReceptor) + "</RUTRecep>");
                    sb.AppendLine("<MntTotal>" + EscaparXml(resDoc.MontoTotal) + "</MntTotal>");
                    sb.AppendLine("<CodEnvio>" + EscaparXml(resDoc.CodigoEnvio) + "</CodEnvio>");
                    sb.AppendLine("<EstadoDTE>" + EscaparXml(resDoc.EstadoDTE) + "</EstadoDTE>");
                    sb.AppendLine("<EstadoDTEGlosa>" + EscaparXml(resDoc.GlosaEstadoDTE) + "</EstadoDTEGlosa>");

                    // The rejection or discrepancy code is optional and is left out when its
                    // string form is empty.
                    if (resDoc.CodigoMotivoRechazoDiscrepancia.ToString() != String.Empty)
                        sb.AppendLine("<CodRchDsc>" + EscaparXml(resDoc.CodigoMotivoRechazoDiscrepancia) + "</CodRchDsc>");

                    sb.AppendLine("</ResultadoDTE>");
                }

            }
            sb.AppendLine("</Resultado>");
            sb.AppendLine("</RespuestaDTE>");

            XmlDocument ret = new XmlDocument();
            // Whitespace is preserved so that the line breaks from AppendLine stay in the loaded
            // document. The text stored in RespuestaXML then matches the nodes that were signed.
            ret.PreserveWhitespace = true;
            ret.LoadXml(sb.ToString());


            // The signature is applied to the loaded document in place, through the ref argument.
            // The same IDResultado value that went into the Resultado ID attribute is passed
            // along.
            Helper.FirmarDocumentoXml(ref ret, certificado, respuesta.IDResultado.ToString());

            _RespuestaXMLDoc = ret;
            RespuestaXML = ret.OuterXml;
            return ret;
        }

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with entities. A null value
        /// gives null, which string concatenation turns into an empty element body. DBNull gives an
        /// empty string.
        /// </summary>
        private static string EscaparXml(object valor)
        {
            return valor == null ? null : SecurityElement.Escape(valor.ToString());
        }

        /// <summary>
        /// Returns a new RespuestaDTE and leaves this instance unchanged. With soloXML set to true,
        /// only the raw XML and the document are filled, and no fields are validated. With soloXML
        /// set to false, every value is parsed and passed through the property setters, so an
        /// invalid value such as an RUT longer than 10 characters throws during reading.
        /// </summary>
        public RespuestaDTE leerRespuestaDTE(String respuestaXML, bool soloXML)
        {
            XmlDocument _xDoc = new XmlDocument();
            _xDoc.PreserveWhitespace = true;
            _xDoc.LoadXml(respuestaXML);

            XmlNamespaceManager xDocNamespaceManager = new XmlNamespaceManager(_xDoc.NameTable);
            // The prefix "sii" is bound to whatever namespace the root element declares, which
            // lets the XPath queries below match elements in that default namespace.
            xDocNamespaceManager.AddNamespace("sii", _xDoc.DocumentElement.NamespaceURI);

            RespuestaDTE respuesta = new RespuestaDTE();
            respuesta.RespuestaXML = _xDoc.OuterXml;
            respuesta._RespuestaXMLDoc = _xDoc;

            if (!soloXML)
            {

                // The list passed to Helper.BuscarNodoPorNombre is the result of selecting the
                // root element only.
                XmlNodeList nodeList = _xDoc.SelectNodes("/sii:*", xDocNamespaceManager);
                // The Resultado element and its ID attribute must be present. If the helper
                // returns null here, the chained attribute access throws, while the header fields
                // below are optional.
                respuesta.IDResultado = Helper.BuscarNodoPorNombre(nodeList, "Resultado").Attributes["ID"].Value;

                RespuestaDTE_Caratula caratula = new RespuestaDTE_Caratula();
                // A header element that is missing leaves its property unset, so the getter later
                // returns DBNull.Value.
                if (Helper.BuscarNodoPorNombre(nodeList, "RutResponde") != null) caratula.RutEmisor = Helper.BuscarNodoPorNombre(nodeList, "RutResponde").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "RutRecibe") != null) caratula.RutReceptor = Helper.BuscarNodoPorNombre(nodeList, "RutRecibe").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "IdRespuesta") != null) caratula.IDRespuesta = Helper.BuscarNodoPorNombre(nodeList, "IdRespuesta").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "NroDetalles") != null) caratula.NumeroDetalles = Helper.BuscarNodoPorNombre(nodeList, "NroDetalles").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "NmbContacto") != null) caratula.Contacto = Helper.BuscarNodoPorNombre(nodeList, "NmbContacto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "FonoContacto") != null) caratula.TelefonoContacto = Helper.BuscarNodoPorNombre(nodeList, "FonoContacto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "MailContacto") != null) caratula.EmailContacto = Helper.BuscarNodoPorNombre(nodeList, "MailContacto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "TmstFirmaResp") != null) caratula.FechaRespuesta = Helper.BuscarNodoPorNombre(nodeList, "TmstFirmaResp").InnerText;


                // The header is assigned before the lists. The two list blocks that follow are
                // independent, so a document holding both kinds of result makes the second
                // assignment throw.
                respuesta.Caratula = caratula;

                if (Helper.BuscarNodoPorNombre(nodeList, "RecepcionEnvio") != null)
                {
                    List<RespuestaDTE_RespuestaEnvios> respEnvios = new List<RespuestaDTE_RespuestaEnvios>();
                    // The relative XPath finds RecepcionEnvio children of Resultado anywhere below
                    // the root. The order of the results follows document order.
                    foreach (XmlNode nodeRespEnvio in _xDoc.SelectNodes(".//sii:Resultado/sii:RecepcionEnvio", xDocNamespaceManager))
                    {
                        RespuestaDTE_RespuestaEnvios envio = new RespuestaDTE_RespuestaEnvios();

                        // The string indexer returns the first child element whose Name matches.
                        // Because the file uses an unprefixed default namespace, the plain local
                        // names match.
                        if (nodeRespEnvio["NmbEnvio"] != null) envio.NombreArchivo = nodeRespEnvio["NmbEnvio"].InnerText;
                        if (nodeRespEnvio["FchRecep"] != null) envio.FechaRecepcionEnvio = nodeRespEnvio["FchRecep"].InnerText;
                        if (nodeRespEnvio["CodEnvio"] != null) envio.CodigoEnvio = nodeRespEnvio["CodEnvio"].InnerText;
                        if (nodeRespEnvio["EnvioDTEID"] != null) envio.IDEnvio = nodeRespEnvio["EnvioDTEID"].InnerText;
                        if (nodeRespEnvio["Digest"] != null) envio.Digest = nodeRespEnvio["Digest"].InnerText;
                        if (nodeRespEnvio["RutEmisor"] != null) envio.RutEmisor = nodeRespEnvio["RutEmisor"].InnerText;
                        if (nodeRespEnvio["RutReceptor"] != null) envio.RutReceptor = nodeRespEnvio["RutReceptor"].InnerText;
                        if (nodeRespEnvio["EstadoRecepEnv"] != null) envio.EstadoRecepcionEnvio = nodeRespEnvio["EstadoRecepEnv"].InnerText;
                        if (nodeRespEnvio["RecepEnvGlosa"] != null) envio.GlosaEstadoRecepcion = nodeRespEnvio["RecepEnvGlosa"].InnerText;
                        if (nodeRespEnvio["NroDTE"] != null) envio.NumeroDocumentos = nodeRespEnvio["NroDTE"].InnerText;

                        List<TablaDocumentosIncluidosEnvio> tablaDocsIncEnvs = new List<TablaDocumentosIncluidosEnvio>();
                        // Document rows are searched only under the current envelope, so each
                        // envelope keeps its own RecepcionDTE list, which may be empty.
                        foreach (XmlNode nodeTablDocInc in nodeRespEnvio.SelectNodes("sii:RecepcionDTE", xDocNamespaceManager))
                        {
                            TablaDocumentosIncluidosEnvio tablaDocInc = new TablaDocumentosIncluidosEnvio();
                            if (nodeTablDocInc["TipoDTE"] != null) tablaDocInc.TipoDocumento = nodeTablDocInc["TipoDTE"].InnerText;
                            if (nodeTablDocInc["Folio"] != null) tablaDocInc.Folio = nodeTablDocInc["Folio"].InnerText;
                            if (nodeTablDocInc["FchEmis"] != null) tablaDocInc.FechaDocumento = nodeTablDocInc["FchEmis"].InnerText;
                            if (nodeTablDocInc["RUTEmisor"] != null) tablaDocInc.RutEmisor = nodeTablDocInc["RUTEmisor"].InnerText;
                            if (nodeTablDocInc["RUTRecep"] != null) tablaDocInc.RutReceptor = nodeTablDocInc["RUTRecep"].InnerText;
                            if (nodeTablDocInc["MntTotal"] != null) tablaDocInc.MontoTotal = nodeTablDocInc["MntTotal"].InnerText;
                            if (nodeTablDocInc["EstadoRecepDTE"] != null) tablaDocInc.EstadoDocumento = nodeTablDocInc["EstadoRecepDTE"].InnerText;
                            if (nodeTablDocInc["RecepDTEGlosa"] != null) tablaDocInc.GlosaEstadoRecepcionDocumento = nodeTablDocInc["RecepDTEGlosa"].InnerText;
                            tablaDocsIncEnvs.Add(tablaDocInc);
                        }
                        envio.RecepcionDTE = tablaDocsIncEnvs;
                        respEnvios.Add(envio);
                    }
                    respuesta.RespuestasEnvios = respEnvios;
                }
                
                if (Helper.BuscarNodoPorNombre(nodeList,"ResultadoDTE")!= null)
                {
                    List<RespuestaDTE_RespuestaDocumentos> respDocs = new List<RespuestaDTE_RespuestaDocumentos>();
                    // This is the single-document variant. It is reached only when the helper
                    // finds a ResultadoDTE node.
                    foreach (XmlNode nodeRespDoc in _xDoc.SelectNodes(".//sii:Resultado/sii:ResultadoDTE", xDocNamespaceManager))
                    {
                        RespuestaDTE_RespuestaDocumentos respDoc = new RespuestaDTE_RespuestaDocumentos();

                        if (nodeRespDoc["TipoDTE"] != null) respDoc.TipoDocumento = nodeRespDoc["TipoDTE"].InnerText;
                        if (nodeRespDoc["Folio"] != null) respDoc.Folio = nodeRespDoc["Folio"].InnerText;
                        if (nodeRespDoc["FchEmis"] != null) respDoc.FechaDocumento = nodeRespDoc["FchEmis"].InnerText;
                        if (nodeRespDoc["RUTEmisor"] != null) respDoc.RutEmisor = nodeRespDoc["RUTEmisor"].InnerText;
                        if (nodeRespDoc["RUTRecep"] != null) respDoc.RutReceptor = nodeRespDoc["RUTRecep"].InnerText;
                        if (nodeRespDoc["MntTotal"] != null) respDoc.MontoTotal = nodeRespDoc["MntTotal"].InnerText;
                        if (nodeRespDoc["CodEnvio"] != null) respDoc.CodigoEnvio = nodeRespDoc["CodEnvio"].InnerText;
                        if (nodeRespDoc["EstadoDTE"] != null) respDoc.EstadoDTE = nodeRespDoc["EstadoDTE"].InnerText;
                        if (nodeRespDoc["EstadoDTEGlosa"] != null) respDoc.GlosaEstadoDTE = nodeRespDoc["EstadoDTEGlosa"].InnerText;
                        if (nodeRespDoc["CodRchDsc"] != null) respDoc.CodigoMotivoRechazoDiscrepancia = nodeRespDoc["CodRchDsc"].InnerText;

                        respDocs.Add(respDoc);
                    }
                    respuesta.RespuestasDocumentos = respDocs;
                }

            }
            return respuesta;
        }

        #endregion
    }

    /// <summary>
    /// Header of a reply. Each property stores an object and exposes DBNull.Value when unset. The
    /// setters validate or normalise the input, so the same rules apply whether a value comes from
    /// code or from parsed XML.
    /// </summary>
    public class RespuestaDTE_Caratula
    {
        /// <summary>
        /// Backing fields start as null, and the getters turn that null into DBNull.Value. Only
        /// FechaRespuesta treats null differently.
        /// </summary>
        private object _RutEmisor;
        private object _RutReceptor;
        private object _IDRespuesta;
        private object _NumeroDetalles;
        private object _Contacto;
        private object _TelefonoContacto;
        private object _EmailContacto;
        private object _FechaRespuesta;


        public object RutEmisor
        {
            get
            {
                if (_RutEmisor == null) return DBNull.Value; else return _RutEmisor;
            }
            set
            {
                // The 10-character limit is checked on the untrimmed input, so surrounding spaces
                // count toward it.
                int maxLarge = 10;

                if (value == null) _RutEmisor = DBNull.Value;
                else if (value.Equals("null") | (value.Equals(DBNull.Value))) _RutEmisor = DBNull.Value;
                else
                {
                    // Unlike the contact fields, an empty RUT is rejected instead of being stored
                    // as DBNull.
                    if (value.Equals("")) throw new Exception("El rut del emisor de la respuesta no puede estar vacío.");
                    if (value.ToString().Length > maxLarge) throw new Exception("El rut del emisor de la respuesta no puede tener más de " + maxLarge.ToString() + " carácteres");
                    _RutEmisor = value.ToString().Trim();
                }

            }
        }
        public object RutReceptor
        {
            get
            {
                if (_RutReceptor == null) return DBNull.Value; else return _RutReceptor;
            }
            set
            {
                int maxLarge = 10;

                if (value == null) _RutReceptor = DBNull.Value;
                else if (value.Equals("null") | (value.Equals(DBNull.Value))) _RutReceptor = DBNull.Value;
                else
                {
                    if (value.Equals("")) throw new Exception("El rut del receptor de la respuesta no puede estar vacío.");
                    if (value.ToString().Length > maxLarge) throw new Exception("El rut del receptor de la respuesta no puede tener más de " + maxLarge.ToString() + " carácteres");
                    _RutReceptor = value.ToString().Trim();
                }

            }
        }
        public object IDRespuesta
        {
            get
            {
                if (_IDRespuesta == null) return DBNull.Value; else return _IDRespuesta;
            }
            set
            {
                // The ID is cut to its first 10 characters before any other check. For example,
                // "12345678901" becomes "1234567890", so the length exception below never fires
                // for string input.
                int maxLarge = 10;

                // Truncar el ID si viene mas largo que 10 dígitos:
                if (value?.ToString().Length > 10) value = value.ToString().Substring(0, 10);
                if (value?.ToString().Length > maxLarge) value = value.ToString().Substring(0, maxLarge);

                // Data transform
                if (value == null) _IDRespuesta = DBNull.Value;
                else if (value.ToString().Equals("null")) _IDRespuesta = DBNull.Value;
                else
                {
                    if (value.ToString().Equals("")) throw new Exception("El ID de la respuesta no puede estar vacío.");
                    if (value.ToString().Length > maxLarge) throw new Exception("El ID de la respuesta no puede tener más de " + maxLarge.ToString() + " dígitos.");

                    // The value is stored as an Int64, not as the original text, so "0042" is
                    // serialized later as "42".
                    try
                    {
                        Int64 Val = Int64.Parse(value.ToString());
                        if (Val < 0) throw new Exception("El ID de la respuesta no debe ser menor que cero.");
                        _IDRespuesta = Val;
                    }
                    catch
                    {
                        throw new Exception("El ID de la respuesta debe ser numérico y entero.");
                    }
                }
            }
        }
        public object NumeroDetalles
        {
            get
            {
                if (_NumeroDetalles == null) return DBNull.Value; else return _NumeroDetalles;
            }
            set
            {
                // The 4-character limit applies to the text form, so the largest accepted count is
                // 9999.
                int maxLarge = 4;

                if (value == null) _NumeroDetalles = DBNull.Value;
                else if (value.ToString().Equals("null")) _NumeroDetalles = DBNull.Value;
                else
                {
                    if (value.ToString().Equals("")) throw new Exception("El numero de detalles no puede estar vacío.");
                    if (value.ToString().Length > maxLarge) throw new Exception("El numero de detalles no puede tener más de " + maxLarge.ToString() + " dígitos.");

                    try
                    {
                        // Parsing goes through Int16, but the result is stored as an int. Leading
                        // zeros are lost in the same way, so "007" becomes 7.
                        int Val = Int16.Parse(value.ToString());
                        if (Val < 0) throw new Exception("El numero de detalles no debe ser menor que cero.");
                        _NumeroDetalles = Val;
                    }
                    catch
                    {
                        throw new Exception("El numero de detalles debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }
        public object Contacto
        {
            get
            {
                if (_Contacto == null) return DBNull.Value; else return _Contacto;
            }
            set
            {
                int maxLarge = 40;

                if (value == null) _Contacto = DBNull.Value;
                else if (value.Equals("null") | (value.Equals(DBNull.Value))) _Contacto = DBNull.Value;
                else if (value.Equals("")) _Contacto = DBNull.Value;
                else
                {
                    // A name over 40 characters is silently truncated to its first 40 characters,
                    // and only names within the limit are trimmed. A 45-character name keeps
                    // characters 1 to 40 as they are.
                    if (value.ToString().Length > maxLarge) _Contacto = value.ToString().Substring(0, maxLarge);
                    else _Contacto = value.ToString().Trim();
                }

            }
        }
        public object TelefonoContacto
        {
            get
            {
                if (_TelefonoContacto == null) return DBNull.Value; else return _TelefonoContacto;
            }
            set
            {
                int maxLarge = 40;

                if (value == null) _TelefonoContacto = DBNull.Value;
                else if (value.Equals("null") | (value.Equals(DBNull.Value))) _TelefonoContacto = DBNull.Value;
                else if (value.Equals("")) _TelefonoContacto = DBNull.Value;
                else
                {
                    // Phone and email use the same 40-character limit as the contact name, but an
                    // overlong value throws instead of being truncated.
                    if (value.ToString().Length > maxLarge) throw new Exception("El teléfono del contacto no puede tener más de " + maxLarge.ToString() + " carácteres");
                    _TelefonoContacto = value.ToString().Trim();
                }

            }
        }
        public object EmailContacto
        {
            get
            {
                if (_EmailContacto == null) return DBNull.Value; else return _EmailContacto;
            }
            set
            {
                int maxLarge = 40;

                if (value == null) _EmailContacto = DBNull.Value;
                else if (value.Equals("null") | (value.Equals(DBNull.Value))) _EmailContacto = DBNull.Value;
                else if (value.Equals("")) _EmailContacto = DBNull.Value;
                else
                {
                    if (value.ToString().Length > maxLarge) throw new Exception("El email del contacto no puede tener más de " + maxLarge.ToString() + " carácteres");
                    _EmailContacto = value.ToString().Trim();
                }

            }
        }
        public object FechaRespuesta
        {
            get
            {
                //Fecha por defecto es la fecha actual
                if (_FechaRespuesta == null) _FechaRespuesta = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                return _FechaRespuesta;
            }
            set
            {
                // Setting null stores DBNull.Value. Because that value is not null, the getter
                // then returns DBNull instead of the current time.
                if (value == null) _FechaRespuesta = DBNull.Value;
                else
                {
                    if (value.Equals("")) throw new Exception("La fecha de la respuesta no puede estar vacía.");

                    if (value == DBNull.Value | value.Equals("null")) _FechaRespuesta = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Any text that DateTime.Parse accepts under the current culture is
                            // normalised to the yyyy-MM-ddTHH:mm:ss form, and parse failures are
                            // reported with the fixed message below.
                            _FechaRespuesta = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch
                        {
                            throw new Exception("La fecha de la respuesta debe estar en formato dd-mm-aaaa");
                        }
                    }
                }

            }
        }
    }

}
