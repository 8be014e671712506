/*
 * Holds the data of a receipt acknowledgment for a document identified by type and folio, checking
 * each value as it is assigned. It also converts between that data and a signed Recibo XML
 * document in the SII namespace. Every data property is typed object and reads back DBNull.Value
 * when unset, and its setter turns null or the text "null" into DBNull. crearReciboXML reads
 * another instance's properties, builds the XML, has Helper sign it with that instance's
 * certificate, and keeps the result on the calling instance. leerReciboXML works the other way: it
 * parses XML into a new instance whose setters apply the same checks again.
 */
using System;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

namespace dte
{
    public class DetalleRecibo
    {
        /// <summary>
        /// Fixed legal statement set by the constructor; it has no property, and crearReciboXML
        /// writes it unchanged as the Declaracion element.
        /// </summary>
        private object _Declaracion;
        /// <summary>
        /// This field and the ones after it are typed object so each can hold either a checked
        /// value or DBNull.Value.
        /// </summary>
        private object _TipoDocumento;
        private object _Folio;
        private object _FechaDocumento;
        private object _RutEmisor;
        private object _RutReceptor;
        private object _MontoTotal;
        private object _Recinto;
        private object _RutFirma;
        private object _FechaFirmaRecibo;
        private object _IDRecibo;
        /// <summary>
        /// Backs ReciboXMLDoc; both crearReciboXML and leerReciboXML write it directly together
        /// with ReciboXML, while assigning the property alone leaves ReciboXML unchanged.
        /// </summary>
        private XmlDocument _ReciboXMLDoc;

        /// <summary>
        /// Serialized text of the signed or loaded receipt, kept apart from ReciboXMLDoc and not
        /// recomputed if that document is changed later.
        /// </summary>
        public string ReciboXML { get; set;  }

        public XmlDocument ReciboXMLDoc
        {
            get
            {
                return _ReciboXMLDoc;
            }
            set
            {
                _ReciboXMLDoc = value;
            }
        }

        /// <summary>
        /// Read by crearReciboXML when this instance is passed as recb; leerReciboXML never sets it
        /// on the instance it returns.
        /// </summary>
        public X509Certificate2 Certificado { get; set; }

        /// <summary>
        /// Only the declaration is set here; every other field stays null, so its getter returns
        /// DBNull.Value until assigned, or the current time for FechaFirmaRecibo.
        /// </summary>
        public DetalleRecibo()
        {
            _Declaracion = "El acuse de recibo que se declara en este acto, de acuerdo a lo dispuesto en la letra b) del Art. 4, y la letra c) del Art. 5 de la Ley 19.983, acredita que la entrega de mercaderias o servicio(s) prestado(s) ha(n) sido recibido(s).";           
        }

        /// <summary>
        /// Accepts an enum member name, a numeric string or an enum description, and stores the
        /// matching Tipos.TipoDTE value as an Int16.
        /// </summary>
        public object TipoDocumento
        {
            get
            {
                if (this._TipoDocumento == null)
                    return DBNull.Value;
                else
                    return this._TipoDocumento;
            }
            set
            {
                // null and the text "null" both clear the value to DBNull, while an empty string
                // is rejected.
                if (value == null)
                    this._TipoDocumento = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    this._TipoDocumento = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El tipo de documento del que se da acuse de recibo no puede estar vacío.");
                    try
                    {
                        Tipos.TipoDTE intTipoDTE;
                        bool isConv = false;
                        int intConv = 0;
                        // Enum.TryParse accepts both member names and numeric strings; IsDefined
                        // then rejects numbers that parse but match no member, and those fall
                        // through to the else branch.
                        if (Enum.TryParse(value.ToString(), out intTipoDTE) && Enum.IsDefined(typeof(Tipos.TipoDTE), intTipoDTE))
                        {
                            intConv = (int)intTipoDTE;
                            isConv = true;
                        }
                        else //Si no se pudo parsear, es porque se proporcionó un número, o la descripcion de la enumeración
                        {
                            int varNum = 0;
                            // A non-numeric string that is not a member name is tried as a
                            // description; if GetValueFromDescription throws, isConv stays false.
                            if (!int.TryParse(value.ToString(), out varNum))
                            {
                                //No se envío el número, entonces es la descripción de la enumeración, obtenemos el valor en la clase Tipos
                                try
                                {
                                    intTipoDTE = Tipos.GetValueFromDescription<Tipos.TipoDTE>(value.ToString());
                                    intConv = (int)intTipoDTE;
                                    isConv = true;
                                }
                                catch
                                { //Manejador de errores, si da error es porque no existe el valor que se proporcionó
                                }
                            }
                            else
                            {
                                //Se envío el número, comprobamos que exista en la enumeración
                                intConv = varNum;
                                // A number is accepted only if it is a defined member; otherwise
                                // isConv stays false and the value is rejected below.
                                if (Enum.IsDefined(typeof(Tipos.TipoDTE), varNum))
                                {
                                    isConv = true;
                                }
                            }
                        }
                        // Any exception inside the try, including the one thrown here for an
                        // unknown value, is replaced by the catch with the numeric message, so
                        // callers see that message for every rejected non-empty input.
                        if (isConv)
                            this._TipoDocumento = (Int16)intConv;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de documento");
                    }
                    catch
                    {
                        throw new Exception("El tipo de documento del que se da acuse de recibo debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        public object Folio
        {
            get
            {
                if (this._Folio == null)
                    return DBNull.Value;
                else
                    return this._Folio;
            }
            set
            {
                // The limit applies to the raw text before parsing, so leading zeros or a sign
                // count toward the 10 characters; for example "0000012345" is accepted and stored
                // as the Int64 12345.
                int size = 10;
                if (value == null)
                    this._Folio = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    this._Folio = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El folio del documento no puede estar vacío.");
                    if (value.ToString().Length > size)
                        throw new Exception("El folio del documento no puede tener más de " + size.ToString() + " dígitos.");
                    try
                    {
                        Int64 varFolio = Int64.Parse(value.ToString());
                        // This exception is also caught below, so "-5" surfaces with the "numérico
                        // y entero" message, the same as non-numeric text.
                        if (varFolio < 0)
                            throw new Exception("El folio del documento no debe ser menor que cero.");
                        this._Folio = varFolio;
                    }
                    catch
                    {
                        throw new Exception("El folio del documento debe ser numérico y entero.");
                    }
                }
            }
        }
        public object FechaDocumento
        {
            get
            {
                if (_FechaDocumento == null)
                    return DBNull.Value;
                else
                    return _FechaDocumento;
            }
            set
            {
                if (value == null)
                    this._FechaDocumento = DBNull.Value;
                else
                {
                    // Only an actual empty string matches here; it is checked before the DBNull
                    // and "null" cases.
                    if (value.Equals(""))
                        throw new Exception("La fecha del documento no puede estar vacía.");
                    // DBNull.Value is a single shared instance, so the reference comparison finds
                    // it; the | operator evaluates both sides, and value is known to be non-null
                    // at this point.
                    if (value == DBNull.Value | value.Equals("null"))
                        this._FechaDocumento = DBNull.Value;
                    else
                    {
                        try
                        {
                            // DateTime.Parse uses the current culture, so the machine's settings
                            // decide how an ambiguous day and month are read; the stored value is
                            // a yyyy-MM-dd string, the form written into FchEmis.
                            this._FechaDocumento = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            throw new Exception("La fecha del documento debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        public object RutEmisor
        {
            get
            {
                if (_RutEmisor == null)
                    return DBNull.Value;
                else
                    return _RutEmisor;
            }
            set
            {
                // The length is checked before trimming, so surrounding spaces count toward the 10
                // characters; the stored text is trimmed but not otherwise checked.
                int size = 10;
                if (value == null)
                    this._RutEmisor = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    this._RutEmisor = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El rut del emisor del documento no puede estar vacío.");
                    if (value.ToString().Length > size)
                        throw new Exception("El rut del emisor del documento no puede tener más de " + size.ToString() + " carácteres");
                    this._RutEmisor = value.ToString().Trim();
                }
            }
        }

        public object RutReceptor
        {
            get
            {
                if (_RutReceptor == null)
                    return DBNull.Value;
                else
                    return _RutReceptor;
            }
            set
            {
                // Same rules as RutEmisor: null, "null" or DBNull clear it, an empty string is
                // rejected, and up to 10 characters are allowed before trimming.
                int size = 10;
                if (value == null)
                    this._RutReceptor = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    this._RutReceptor = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El rut del receptor del documento no puede estar vacío.");
                    if (value.ToString().Length > size)
                        throw new Exception("El rut del receptor del documento no puede tener más de " + size.ToString() + " carácteres");
                    this._RutReceptor = value.ToString().Trim();
                }
            }
        }

        public object MontoTotal
        {
            get
            {
                if (_MontoTotal == null)
                    return DBNull.Value;
                else
                    return _MontoTotal;
            }
            set
            {
                // Up to 18 characters are parsed as Int64, which always fits; negatives and
                // non-integers such as "10.5" both end with the "numérico y entero" message,
                // because the catch replaces every inner exception.
                int size = 18;
                if (value == null)
                    this._MontoTotal = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    this._MontoTotal = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El monto total del documento no puede estar vacío.");
                    if (value.ToString().Length > size)
                        throw new Exception("El monto total del documento no puede tener más de " + size.ToString() + " dígitos.");
                    try
                    {
                        Int64 varMontoTotal = Int64.Parse(value.ToString());
                        if (varMontoTotal < 0)
                            throw new Exception("El monto total del documento no debe ser menor que cero.");
                        this._MontoTotal = varMontoTotal;
                    }
                    catch
                    {
                        throw new Exception("El monto total del documento debe ser numérico y entero.");
                    }
                }
            }
        }

        public object Recinto
        {
            get
            {
                if (_Recinto == null)
                    return DBNull.Value;
                else
                    return _Recinto;
            }
            set
            {
                // The 80-character limit applies before trimming; the text is XML-escaped only
                // later, in crearReciboXML.
                int size = 80;
                if (value == null)
                    this._Recinto = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    this._Recinto = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El recinto donde se materializa la recepción de mercaderías no puede estar vacío.");
                    if (value.ToString().Length > size)
                        throw new Exception("El recinto donde se materializa la recepción de mercaderías no puede tener más de " + size.ToString() + " carácteres");
                    this._Recinto = value.ToString().Trim();
                }
            }
        }

        public object RutFirma
        {
            get
            {
                if (_RutFirma == null)
                    return DBNull.Value;
                else
                    return _RutFirma;
            }
            set
            {
                // Same rules as the other RUT properties: cleared by null, "null" or DBNull, empty
                // rejected, 10 characters before trimming.
                int size = 10;
                if (value == null)
                    this._RutFirma = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    this._RutFirma = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El rut de quien firma el recibo no puede estar vacío.");
                    if (value.ToString().Length > size)
                        throw new Exception("El rut de quien firma el recibo no puede tener más de " + size.ToString() + " carácteres");
                    this._RutFirma = value.ToString().Trim();
                }
            }
        }

        public object FechaFirmaRecibo
        {
            get
            {
                // Reading while unset stores the current local time and keeps it, so the timestamp
                // is fixed at the first read; crearReciboXML's read sets it this way on the
                // instance passed as recb.
                if (this._FechaFirmaRecibo == null)
                    return this._FechaFirmaRecibo = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                else
                    return this._FechaFirmaRecibo;
            }
            set
            {
                // Assigning null, DBNull or "null" stores DBNull, after which the getter returns
                // DBNull instead of creating a timestamp.
                if (value == null)
                    this._FechaFirmaRecibo = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("La fecha de la firma del recibo no puede estar vacía.");
                    if (value == DBNull.Value | value.Equals("null"))
                        this._FechaFirmaRecibo = DBNull.Value;
                    else
                    {
                        try
                        {
                            // The parsed value is written as yyyy-MM-ddTHH:mm:ss with no time
                            // zone; a date-only input gives a time of 00:00:00.
                            this._FechaFirmaRecibo = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch
                        {
                            throw new Exception("La fecha de la firma del recibo debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        public object IDRecibo
        {
            get
            {
                if (_IDRecibo == null)
                    return DBNull.Value;
                else
                    return _IDRecibo;
            }
            set
            {
                // The 100-character check runs on the raw text; the steps after it never make it
                // longer.
                int size = 100;
                if (value == null)
                    this._IDRecibo = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value)
                    this._IDRecibo = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El ID del recibo no puede estar vacío.");
                    if (value.ToString().Length > size)
                        throw new Exception("El ID del recibo no puede tener más de " + size.ToString() + " carácteres");
                    // Spaces become hyphens, so "Recibo 1" is stored as "Recibo-1"; Trim then
                    // removes only other leading or trailing whitespace such as tabs.
                    this._IDRecibo = value.ToString().Replace(" ", "-").Trim();
                }
            }
        }

        /// <summary>
        /// Builds the receipt from recb's values, signs it with recb's certificate, and stores the
        /// signed result on this instance, not on recb. Recinto is escaped; the other values are
        /// concatenated as raw text, so they must already be valid XML content. Unset fields are DBNull, which prints as an
        /// empty element.
        /// </summary>
        public XmlDocument crearReciboXML(DetalleRecibo recb)
        {
            // Every getter read here returns DBNull instead of null, so the ?. operators never
            // short-circuit and Recinto.ToString() does not throw.
            StringBuilder sbRecibo = new StringBuilder();
            sbRecibo.AppendLine("<Recibo xmlns=\"http://www.sii.cl/SiiDte\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" version=\"1.0\">");
            // The same IDRecibo value is passed to Helper.FirmarDocumentoXml below, so the ID
            // attribute and the value given to the signer match.
            sbRecibo.AppendLine("<DocumentoRecibo ID=\"" + recb.IDRecibo?.ToString() + "\">");
            sbRecibo.AppendLine("<TipoDoc>" + recb.TipoDocumento?.ToString() + "</TipoDoc>");
            sbRecibo.AppendLine("<Folio>" + recb.Folio?.ToString() + "</Folio>");
            sbRecibo.AppendLine("<FchEmis>" + recb.FechaDocumento?.ToString() + "</FchEmis>");
            sbRecibo.AppendLine("<RUTEmisor>" + recb.RutEmisor?.ToString() + "</RUTEmisor>");
            sbRecibo.AppendLine("<RUTRecep>" + recb.RutReceptor?.ToString() + "</RUTRecep>");
            sbRecibo.AppendLine("<MntTotal>" + recb.MontoTotal?.ToString() + "</MntTotal>");
            sbRecibo.AppendLine("<Recinto>" + Helper.ConvertirCaracterXML(recb.Recinto.ToString()) + "</Recinto>");
            sbRecibo.AppendLine("<RutFirma>" + recb.RutFirma?.ToString() + "</RutFirma>");
            // _Declaracion is read from recb, whose constructor set it, not from this instance.
            sbRecibo.AppendLine("<Declaracion>" + recb._Declaracion?.ToString() + "</Declaracion>");
            // If recb has no timestamp yet, this read creates the current time and stores it on
            // recb.
            sbRecibo.AppendLine("<TmstFirmaRecibo>" + recb.FechaFirmaRecibo?.ToString() + "</TmstFirmaRecibo>");
            sbRecibo.AppendLine("</DocumentoRecibo>");
            sbRecibo.AppendLine("</Recibo>");

            XmlDocument docRecibo = new XmlDocument();
            // Whitespace is preserved before loading so the line breaks added by AppendLine stay
            // in the document that is signed and serialized to ReciboXML.
            docRecibo.PreserveWhitespace = true;
            docRecibo.LoadXml(sbRecibo.ToString());

            // The document is passed by ref, so the variable may point to another instance
            // afterwards; the lines below use whatever it holds after signing.
            Helper.FirmarDocumentoXml(ref docRecibo, recb.Certificado, recb.IDRecibo.ToString());
            
            // The result is stored on this instance; recb keeps its own ReciboXML and ReciboXMLDoc
            // unless this and recb are the same object.
            _ReciboXMLDoc = docRecibo;
            ReciboXML = docRecibo.OuterXml;

            return docRecibo;
        }

        public DetalleRecibo leerReciboXML(string reciboXML, bool soloXML)
        {
            // Whitespace is preserved so ReciboXML keeps the input's exact layout.
            XmlDocument docDocumentoRespuestaReciboXML = new XmlDocument();
            docDocumentoRespuestaReciboXML.PreserveWhitespace = true;
            docDocumentoRespuestaReciboXML.LoadXml(reciboXML);

            XmlNamespaceManager ns = new XmlNamespaceManager(docDocumentoRespuestaReciboXML.NameTable);
            // The sii prefix is bound to whatever namespace the root element uses, so the XPath
            // below matches the root even if its namespace differs.
            ns.AddNamespace("sii", docDocumentoRespuestaReciboXML.DocumentElement.NamespaceURI);
            // Values go into a new instance; this one is left unchanged, and the new one gets no
            // certificate.
            var detalleRecibo = new DetalleRecibo();
            detalleRecibo.ReciboXML = docDocumentoRespuestaReciboXML.OuterXml;
            detalleRecibo._ReciboXMLDoc = docDocumentoRespuestaReciboXML;

            // When soloXML is true only the raw XML and document are kept; the data properties
            // stay unset, so they read as DBNull and FechaFirmaRecibo reads as the current time.
            if (!soloXML)
            {
                // Selects the document element only; Helper.BuscarNodoPorNombre then looks up each
                // named node starting from that list.
                XmlNodeList lstEnvioXML = docDocumentoRespuestaReciboXML.SelectNodes("/sii:*", ns);
                // Each value passes through its property setter, so the same checks as manual
                // assignment apply and a bad value throws here; Declaracion is not read back, and
                // the new instance keeps its constructor text.
                detalleRecibo.IDRecibo = Helper.BuscarNodoPorNombre(lstEnvioXML, "DocumentoRecibo").Attributes["ID"].Value;
                detalleRecibo.TipoDocumento = Helper.BuscarNodoPorNombre(lstEnvioXML, "TipoDoc").InnerText;
                detalleRecibo.Folio = Helper.BuscarNodoPorNombre(lstEnvioXML, "Folio").InnerText;
                detalleRecibo.FechaDocumento = Helper.BuscarNodoPorNombre(lstEnvioXML, "FchEmis").InnerText;
                detalleRecibo.RutEmisor = Helper.BuscarNodoPorNombre(lstEnvioXML, "RUTEmisor").InnerText;
                detalleRecibo.RutReceptor = Helper.BuscarNodoPorNombre(lstEnvioXML, "RUTRecep").InnerText;
                detalleRecibo.MontoTotal = Helper.BuscarNodoPorNombre(lstEnvioXML, "MntTotal").InnerText;
                detalleRecibo.Recinto = Helper.BuscarNodoPorNombre(lstEnvioXML, "Recinto").InnerText;
                detalleRecibo.RutFirma = Helper.BuscarNodoPorNombre(lstEnvioXML, "RutFirma").InnerText;
                // A timestamp read from the XML is reformatted by the setter but keeps its time,
                // so the getter will not replace it with the current time.
                detalleRecibo.FechaFirmaRecibo = Helper.BuscarNodoPorNombre(lstEnvioXML, "TmstFirmaRecibo").InnerText;
            }

            return detalleRecibo;
        }
    }
}
