/*
 * Builds a signed LibroGuia XML document from a book envelope object and separate objects for its
 * cover data, segment and period summaries and detail rows. A caller fills LibroGuiasDespacho with
 * EnvioID, TimeStampFirma, Caratula and whichever of ResumenSegmento, ResumenPeriodo and Detalle
 * it wants, and sets the matching Incluir flags. It then calls getLibroGuias, which joins XML
 * text, parses it, signs it with the given certificate through Helper and keeps the result in
 * LibroXML. The data classes check and normalize each value in its setter and hold DBNull for a
 * missing value; the builders rely on this, because a value whose text is empty is either left out
 * or written as an empty element, depending on the field. The numeric setters share one routine:
 * set aside a leading minus, split on non-digits to count integer and decimal digits, parse a
 * decimal and reject negatives, raising plain Exception objects with Spanish messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace dte
{
    /// <summary>
    /// Holds one book's envelope data and builds the signed document from it. getLibroGuias reads
    /// every part from its envioLibro argument, not from this instance, but stores the result in
    /// this instance's LibroXML. Passing a different instance therefore fills this one's LibroXML
    /// with the other instance's book.
    /// </summary>
    public class LibroGuiasDespacho
    {
        /// <summary>
        /// Backing field for EnvioID. It stays null until the setter runs, which is what makes the
        /// getter throw, while assigning null stores DBNull instead.
        /// </summary>
        private object _EnvioID;
        /// <summary>
        /// Same scheme as _EnvioID: null means never assigned, DBNull means explicitly cleared, and
        /// any other value is the formatted timestamp string.
        /// </summary>
        private object _TimeStampFirma;

        /// <summary>
        /// Assigned by getLibroGuias to the same signed document it returns, so the two references
        /// are one object; it is null until a build succeeds unless a caller sets it.
        /// </summary>
        public XmlDocument LibroXML { get; set; }

        /// <summary>
        /// Para incluir el Resumen del Segmento
        /// </summary>
        public bool IncluirResumenSegmento { get; set; }
        /// <summary>
        /// Para incluir el Resumen del Periodo
        /// </summary>
        public bool IncluirResumenPeriodo { get; set; }
        /// <summary>
        /// Para incluir el Detalle del libro
        /// </summary>
        public bool IncluirDetalle { get; set; }

        /// <summary>
        /// Always read by getLibroGuias. A null Caratula makes getCaratula fail on its first member
        /// access.
        /// </summary>
        public LGD_Caratula Caratula { get; set; }
        /// <summary>
        /// Read only when IncluirResumenSegmento is true, and then it must be non-null, because
        /// getResumenSegmento reads its members without a null check.
        /// </summary>
        public LGD_ResumenSegmento ResumenSegmento { get; set; }
        /// <summary>
        /// Same pairing as ResumenSegmento, guarded by IncluirResumenPeriodo and read by
        /// getResumenPeriodo without a null check.
        /// </summary>
        public LGD_ResumenPeriodo ResumenPeriodo { get; set; }
        /// <summary>
        /// Read only when IncluirDetalle is true. Unlike the summaries, a null or empty list is
        /// accepted and adds no Detalle elements.
        /// </summary>
        public List<LGD_Detalle> Detalle { get; set; }
        /// <summary>
        /// Identificador del Envío del Libro
        /// </summary>
        public object EnvioID
        {
            // Reading before any assignment throws, so getLibroGuias stops before building
            // anything when no ID was given. After a null, "null" or DBNull assignment the getter
            // returns DBNull, whose ToString is an empty string, which gives ID="" in the output.
            get
            {
                if (_EnvioID == null)
                    throw (new Exception("El ID del envio no puede estar vacío."));
                return _EnvioID;
            }
            // Three outcomes: null, "null" and DBNull store DBNull; an empty string or text over
            // 50 characters throws; anything else is stored as trimmed text.
            set
            {
                int longitudMaxima = 50;

                // The | in the next test does not short-circuit, so both comparisons always run;
                // neither can throw here because value is already known to be non-null.
                if (value == null)
                    _EnvioID = DBNull.Value;
                else
                    if ((value.Equals("null")) | (value == DBNull.Value))
                        _EnvioID = DBNull.Value;
                    else
                    {
                        // object.Equals is called on value itself, so only a string instance
                        // matches "" or "null"; a number or other type skips both tests and is
                        // converted through ToString.
                        if (value.Equals(""))
                            throw (new Exception("El ID del envio no puede estar vacío."));
                        // Length is counted on the untrimmed text. A 49-character ID with two
                        // trailing spaces has 51 characters and throws, even though the stored
                        // value would have 49.
                        if (value.ToString().Length > longitudMaxima)
                            throw (new Exception("El ID del envio no puede tener más de " + longitudMaxima.ToString() + " carácteres"));

                        // The value is kept as a trimmed string, so a number assigned here is read
                        // back as text.
                        _EnvioID = value.ToString().Trim();
                    }
            }
        }
        /// <summary>
        /// Indica la fecha y hora en que se realizó la firma del libro de Guias, en el formato AAAA-MM-DDTHH:MM:SS.
        /// </summary>
        public object TimeStampFirma
        {
            get
            {
                // Throws only when the setter never ran. An explicit null leaves DBNull, which
                // getLibroGuias writes as an empty TmstFirma element.
                if (_TimeStampFirma == null)
                    throw (new Exception("El timestamp de la firma del libro no puede estar vacío."));
                return _TimeStampFirma;
            }
            set
            {
                if (value == null)
                {
                    _TimeStampFirma = DBNull.Value;
                }
                else
                {
                    // As in EnvioID, only an empty string instance matches; other types fall
                    // through to the "null"/DBNull test and then to parsing.
                    if (value.Equals(""))
                    {
                        throw (new Exception("El timestamp de la firma del libro no puede estar vacío."));
                    }
                    if ((value == DBNull.Value) | (value.Equals("null")))
                        _TimeStampFirma = DBNull.Value;
                    else
                    {
                        try
                        {
                            // DateTime.Parse uses the current culture, so the accepted input forms
                            // depend on the machine's settings. The custom format copies the
                            // literal T, zero-pads each part and drops fractional seconds; the ':'
                            // specifier prints the current culture's time separator.
                            _TimeStampFirma = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch (Exception ex)
                        {
                            // Any parse failure is rewrapped with the original exception kept as
                            // the inner exception, unlike the FechaResolucion setter, which drops
                            // it.
                            throw (new Exception("El timestamp de la firma del libro debe estar en formato datetime", ex));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Genera el DTE del Libro de Guías
        /// </summary>
        /// <param name="envioLibro"></param>
        /// <param name="certificado"></param>
        /// <returns></returns>
        public XmlDocument getLibroGuias(LibroGuiasDespacho envioLibro, X509Certificate2 certificado)
        {
            // The whole book is built as text and parsed once at the end. The Caratula and summary
            // fragments were already parsed on their own, so bad text in them throws early, while
            // detail text and the envelope values are checked only by the final LoadXml.
            StringBuilder xmlDocLibro = new StringBuilder();

            // The declaration names ISO-8859-1. LoadXml reads from a string and ignores the
            // declared encoding, but the declaration stays in the document and sets the encoding
            // used when the document is later saved to bytes.
            xmlDocLibro.AppendLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            // Every fragment appended below is written without a prefix or namespace of its own,
            // so when the text is parsed it takes on the default namespace declared here.
            xmlDocLibro.AppendLine("<LibroGuia xmlns=\"http://www.sii.cl/SiiDte\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" version=\"1.0\" xsi:schemaLocation=\"http://www.sii.cl/SiiDte LibroGuia_v10.xsd\">");
            // The ID passes through Helper.ConvertirCaracterXML before it is placed inside the
            // double-quoted attribute. Reading EnvioID throws if it was never assigned.
            xmlDocLibro.AppendLine("<EnvioLibro ID=\"" + Helper.ConvertirCaracterXML(
                envioLibro.EnvioID.ToString()) + "\">");
            // Caratula is always written first. The order of appends, Caratula, ResumenSegmento,
            // ResumenPeriodo, Detalle and then TmstFirma, is the element order in the output.
            xmlDocLibro.Append(getCaratula(envioLibro.Caratula).OuterXml);
            // Each flag only decides whether the part is included. When a flag is true, the
            // matching property must be set, or the builder throws on its first member read.
            if (envioLibro.IncluirResumenSegmento) xmlDocLibro.Append(getResumenSegmento(envioLibro.ResumenSegmento).OuterXml);
            if (envioLibro.IncluirResumenPeriodo) xmlDocLibro.Append(getResumenPeriodo(envioLibro.ResumenPeriodo).OuterXml);
            // getDetalle returns raw text rather than a parsed fragment, so its content is checked
            // only with the rest of the book.
            if (envioLibro.IncluirDetalle) xmlDocLibro.Append(getDetalle(envioLibro.Detalle));

            // The ?. does not guard against an unset timestamp, because the getter throws before
            // anything is returned. A DBNull value gives an empty element.
            xmlDocLibro.AppendLine("<TmstFirma>" + envioLibro.TimeStampFirma?.ToString() + "</TmstFirma>");
            xmlDocLibro.AppendLine("</EnvioLibro>");
            xmlDocLibro.AppendLine("</LibroGuia>");

            XmlDocument doc = new XmlDocument();
            // Keeping whitespace keeps the line breaks from AppendLine and from the fragments'
            // OuterXml as text nodes. The signature therefore covers exactly this layout, and any
            // later reformatting changes the signed content.
            doc.PreserveWhitespace = true;
            // This is where malformed text from the detail rows, the ID or the timestamp first
            // throws an XmlException, before any signing is attempted.
            doc.LoadXml(xmlDocLibro.ToString());

            // The parsed document is signed in place through ref, using the same converted ID text
            // written into the EnvioLibro attribute. LibroXML is assigned only after signing
            // returns, so a failure leaves its previous value.
            Helper.FirmarDocumentoXml(ref doc, certificado, Helper.ConvertirCaracterXML(envioLibro.EnvioID.ToString()));
            this.LibroXML = doc;
            return doc;
        }
        /// <summary>
        /// Genera el XmlDocument de la Carátula del Libro de Guías
        /// </summary>
        /// <param name="car"></param>
        /// <returns></returns>
        private XmlDocument getCaratula(LGD_Caratula car)
        {
            // Builds the Caratula as text and parses it on its own, so a bad value throws here on
            // a small fragment rather than later on the full book. The fragment has no namespace
            // yet; it takes on the SiiDte namespace when its OuterXml is parsed again inside
            // LibroGuia.
            StringBuilder caratulaXML = new StringBuilder();
            caratulaXML.AppendLine("<Caratula>");
            // Only the two RUT values pass through Helper.ConvertirCaracterXML. The other values
            // are written as raw ToString text; their setters restrict most of them to parsed
            // dates, decimals and enum values, but PeriodoTributario is free text of up to 7
            // characters.
            caratulaXML.AppendLine("<RutEmisorLibro>" + Helper.ConvertirCaracterXML(car.RutContribuyente.ToString()) + "</RutEmisorLibro>");
            caratulaXML.AppendLine("<RutEnvia>" + Helper.ConvertirCaracterXML(car.RutEnviador.ToString()) + "</RutEnvia>");
            // An unset or cleared period reads as DBNull, whose ToString is empty, so the element
            // is left out. Every other Caratula element except NroSegmento is written even when
            // empty.
            if (car.PeriodoTributario.ToString() != string.Empty) caratulaXML.AppendLine("<PeriodoTributario>" + car.PeriodoTributario?.ToString() + "</PeriodoTributario>");
            // An unset resolution date reads as DBNull and gives an empty FchResol element; the
            // element is not left out.
            caratulaXML.AppendLine("<FchResol>" + car.FechaResolucion?.ToString() + "</FchResol>");
            caratulaXML.AppendLine("<NroResol>" + car.NumeroResolucion?.ToString() + "</NroResol>");
            // TipoLibro and TipoEnvio are never empty, because their getters fall back to ESPECIAL
            // and TOTAL. The stored object prints as it was given: an enum member writes its name,
            // a name string writes itself, and a number accepted by Enum.IsDefined writes its
            // digits.
            caratulaXML.AppendLine("<TipoLibro>" + car.TipoLibro?.ToString() + "</TipoLibro>");
            caratulaXML.AppendLine("<TipoEnvio>" + car.TipoEnvio?.ToString() + "</TipoEnvio>");
            // NroSegmento follows the same DBNull rule as PeriodoTributario. Because the
            // NumeroSegmento setter also turns an empty string into DBNull, an empty input leaves
            // the element out instead of throwing.
            if (car.NumeroSegmento.ToString() != string.Empty) caratulaXML.AppendLine("<NroSegmento>" + car.NumeroSegmento?.ToString() + "</NroSegmento>");
            // FolioNotificacion is always written; an unset notification number gives an empty
            // element.
            caratulaXML.AppendLine("<FolioNotificacion>" + car.NumeroNotificacion?.ToString() + "</FolioNotificacion>");
            caratulaXML.AppendLine("</Caratula>");
            XmlDocument doc = new XmlDocument();
            // Whitespace is preserved so the line breaks written by AppendLine survive into
            // OuterXml and become text nodes in the signed book.
            doc.PreserveWhitespace = true;
            doc.LoadXml(caratulaXML.ToString());
            return doc;
        }
        /// <summary>
        /// Genera el XmlDocument del Resuemn del Segmento
        /// </summary>
        /// <param name="ResSeg"></param>
        /// <returns></returns>
        private XmlDocument getResumenSegmento(LGD_ResumenSegmento ResSeg)
        {
            // Uses the same text-then-parse approach as getCaratula. An optional total is skipped
            // when its text is empty, which for LGD_ResumenSegmento happens when the setter stored
            // DBNull or the field was never assigned, since the getter then returns DBNull.
            StringBuilder resumenSegmentoXML = new StringBuilder();
            resumenSegmentoXML.AppendLine("<ResumenSegmento>");
            if (ResSeg.TotalFoliosAnulados.ToString() != string.Empty) resumenSegmentoXML.AppendLine("<TotFolAnulado>" + ResSeg.TotalFoliosAnulados?.ToString() + "</TotFolAnulado>");
            if (ResSeg.TotalGuiasAnuladas.ToString() != string.Empty) resumenSegmentoXML.AppendLine("<TotGuiaAnulada>" + ResSeg.TotalGuiasAnuladas?.ToString() + "</TotGuiaAnulada>");
            // TotGuiaVenta and TotMntGuiaVta are always written. Their setters reject an empty
            // string but still accept null, which stores DBNull and gives an empty element here.
            resumenSegmentoXML.AppendLine("<TotGuiaVenta>" + ResSeg.TotalGuiasVenta?.ToString() + "</TotGuiaVenta>");
            resumenSegmentoXML.AppendLine("<TotMntGuiaVta>" + ResSeg.TotalMontoTotalGuiasVenta?.ToString() + "</TotMntGuiaVta>");
            // TotMntModificado is optional and is left out when unset or cleared, the same as the
            // two annulment totals above.
            if (ResSeg.TotalMontoTotalModificado.ToString() != string.Empty) resumenSegmentoXML.AppendLine("<TotMntModificado>" + ResSeg.TotalMontoTotalModificado?.ToString() + "</TotMntModificado>");

            // A null or empty table writes no TotTraslado elements. Otherwise each entry becomes
            // one TotTraslado block, in list order.
            if (ResSeg.TablaGuiasNOVenta != null)
                if (ResSeg.TablaGuiasNOVenta.Count > 0)
                {
                    foreach (LGD_TablaGuiasNoVenta guiaNOVenta in ResSeg.TablaGuiasNOVenta)
                    {
                        resumenSegmentoXML.AppendLine("<TotTraslado>");
                        resumenSegmentoXML.AppendLine("<TpoTraslado>" + guiaNOVenta.TipoGuiaNOVenta?.ToString() + "</TpoTraslado>");
                        resumenSegmentoXML.AppendLine("<CantGuia>" + guiaNOVenta.CantidadGuias?.ToString() + "</CantGuia>");
                        // MntGuia is optional for each entry. Leaving it out depends on
                        // LGD_TablaGuiasNoVenta.MontoGuias giving empty text; a null there would
                        // make ToString throw before the test.
                        if (guiaNOVenta.MontoGuias.ToString() != string.Empty) resumenSegmentoXML.AppendLine("<MntGuia>" + guiaNOVenta.MontoGuias?.ToString() + "</MntGuia>");
                        resumenSegmentoXML.AppendLine("</TotTraslado>");
                    }
                }
            resumenSegmentoXML.AppendLine("</ResumenSegmento>");
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(resumenSegmentoXML.ToString());
            return doc;
        }
        /// <summary>
        /// Genera el XmlDocument del Resumen del Periodo
        /// </summary>
        /// <param name="Resper"></param>
        /// <returns></returns>
        private XmlDocument getResumenPeriodo(LGD_ResumenPeriodo Resper)
        {
            // Writes the same child layout as getResumenSegmento under a ResumenPeriodo root. The
            // two methods are separate copies, so a layout change in one does not carry over to
            // the other.
            StringBuilder resumenPeriodoXML = new StringBuilder();
            resumenPeriodoXML.AppendLine("<ResumenPeriodo>");
            // Skipping depends on LGD_ResumenPeriodo's properties giving an object whose text is
            // empty when there is no value; a property that returns null would make ToString throw
            // here.
            if (Resper.TotalFoliosAnulados.ToString() != string.Empty) resumenPeriodoXML.AppendLine("<TotFolAnulado>" + Resper.TotalFoliosAnulados?.ToString() + "</TotFolAnulado>");
            if (Resper.TotalGuiasAnuladas.ToString() != string.Empty) resumenPeriodoXML.AppendLine("<TotGuiaAnulada>" + Resper.TotalGuiasAnuladas?.ToString() + "</TotGuiaAnulada>");
            // Both sales totals are always written, as in the segment summary, even when their
            // text is empty.
            resumenPeriodoXML.AppendLine("<TotGuiaVenta>" + Resper.TotalGuiasVenta?.ToString() + "</TotGuiaVenta>");
            resumenPeriodoXML.AppendLine("<TotMntGuiaVta>" + Resper.TotalMontoTotalGuiasVenta?.ToString() + "</TotMntGuiaVta>");
            if (Resper.TotalMontoTotalModificado.ToString() != string.Empty) resumenPeriodoXML.AppendLine("<TotMntModificado>" + Resper.TotalMontoTotalModificado?.ToString() + "</TotMntModificado>");

            // A null or empty table writes nothing; each entry gives one TotTraslado block, in
            // list order.
            if (Resper.TablaGuiasNOVenta != null)
                if (Resper.TablaGuiasNOVenta.Count > 0)
                {
                    foreach (LGD_TablaGuiasNoVenta guiaNOVenta in Resper.TablaGuiasNOVenta)
                    {
                        resumenPeriodoXML.AppendLine("<TotTraslado>");
                        resumenPeriodoXML.AppendLine("<TpoTraslado>" + guiaNOVenta.TipoGuiaNOVenta?.ToString() + "</TpoTraslado>");
                        resumenPeriodoXML.AppendLine("<CantGuia>" + guiaNOVenta.CantidadGuias?.ToString() + "</CantGuia>");
                        if (guiaNOVenta.MontoGuias.ToString() != string.Empty) resumenPeriodoXML.AppendLine("<MntGuia>" + guiaNOVenta.MontoGuias?.ToString() + "</MntGuia>");
                        resumenPeriodoXML.AppendLine("</TotTraslado>");
                    }
                }
            resumenPeriodoXML.AppendLine("</ResumenPeriodo>");
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(resumenPeriodoXML.ToString());
            return doc;
        }
        /// <summary>
        /// Genera el texto del Detalle del Libro
        /// </summary>
        /// <param name="det"></param>
        /// <returns></returns>
        private string getDetalle(List<LGD_Detalle> det)
        {
            // Returns plain text, not a parsed document. A null or empty list gives an empty
            // string, which getLibroGuias appends as nothing.
            StringBuilder detalleXML = new StringBuilder();
            if (det != null)
                if (det.Count > 0)
                {
                    foreach (LGD_Detalle detalle in det)
                    {
                        detalleXML.AppendLine("<Detalle>");
                        // Folio is the only element written for every entry. Each other element is
                        // skipped when its text is empty, and the ones that remain keep this fixed
                        // order.
                        detalleXML.AppendLine("<Folio>" + detalle.Folio?.ToString() + "</Folio>");
                        if (detalle.AnulacionModificacion.ToString() != string.Empty) detalleXML.AppendLine("<Anulado>" + detalle.AnulacionModificacion?.ToString() + "</Anulado>");
                        if (detalle.TipoGuia.ToString() != string.Empty) detalleXML.AppendLine("<TpoOper>" + detalle.TipoGuia?.ToString() + "</TpoOper>");
                        if (detalle.FechaGuia.ToString() != string.Empty) detalleXML.AppendLine("<FchDoc>" + detalle.FechaGuia?.ToString() + "</FchDoc>");
                        if (detalle.RutReceptor.ToString() != string.Empty) detalleXML.AppendLine("<RUTDoc>" + detalle.RutReceptor?.ToString() + "</RUTDoc>");
                        // Only the receiver's name passes through Helper.ConvertirCaracterXML. The
                        // other detail values go in as raw text, so a value containing '<' or '&'
                        // makes the final LoadXml in getLibroGuias throw.
                        if (detalle.RazonSocialReceptor.ToString() != string.Empty) detalleXML.AppendLine("<RznSoc>" + Helper.ConvertirCaracterXML(detalle.RazonSocialReceptor.ToString()) + "</RznSoc>");
                        if (detalle.MontoNeto.ToString() != string.Empty) detalleXML.AppendLine("<MntNeto>" + detalle.MontoNeto?.ToString() + "</MntNeto>");
                        if (detalle.TasaImpuesto.ToString() != string.Empty) detalleXML.AppendLine("<TasaImp>" + detalle.TasaImpuesto?.ToString() + "</TasaImp>");
                        if (detalle.MontoIVA.ToString() != string.Empty) detalleXML.AppendLine("<IVA>" + detalle.MontoIVA?.ToString() + "</IVA>");
                        if (detalle.MontoTotal.ToString() != string.Empty) detalleXML.AppendLine("<MntTotal>" + detalle.MontoTotal?.ToString() + "</MntTotal>");
                        if (detalle.MontoTotalModificado.ToString() != string.Empty) detalleXML.AppendLine("<MntModificado>" + detalle.MontoTotalModificado?.ToString() + "</MntModificado>");
                        if (detalle.TipoDocumentoRefencia.ToString() != string.Empty) detalleXML.AppendLine("<TpoDocRef>" + detalle.TipoDocumentoRefencia?.ToString() + "</TpoDocRef>");
                        if (detalle.FolioDocumentoReferencia.ToString() != string.Empty) detalleXML.AppendLine("<FolioDocRef>" + detalle.FolioDocumentoReferencia?.ToString() + "</FolioDocRef>");
                        if (detalle.FechaDocumentoReferencia.ToString() != string.Empty) detalleXML.AppendLine("<FchDocRef>" + detalle.FechaDocumentoReferencia?.ToString() + "</FchDocRef>");
                        detalleXML.AppendLine("</Detalle>");
                    }
                }
            return detalleXML.ToString();
        }
    }
    /// <summary>
    /// Información de la Carátula del Libro de Guías
    /// </summary>
    public class LGD_Caratula
    {
        /// <summary>
        /// Each backing field is null until it is first read or written. The getters replace null
        /// with DBNull, or with a default enum value, so reading a property also fills its field.
        /// </summary>
        private object _RutContribuyente;
        private object _RutEnviador;
        private object _PeriodoTributario;
        private object _FechaResolucion;
        private object _NumeroResolucion;
        private object _TipoLibro;
        private object _TipoEnvio;
        private object _NumeroSegmento;
        private object _NumeroNotificacion;
        /// <summary>
        /// Read from Helper.Separador once, when the instance is constructed. The numeric setters
        /// insert it in place of non-digits and then split on it to count integer and decimal
        /// digits.
        /// </summary>
        private string separador = Helper.Separador;

        /// <summary>
        /// Indica el Rut del contribuyente al cual pertenece el libro de Guías
        /// </summary>
        public object RutContribuyente
        {
            // Never returns null: an unset RUT reads as DBNull, which getCaratula writes as an
            // empty RutEmisorLibro element.
            get
            {
                if (_RutContribuyente == null)
                    _RutContribuyente = DBNull.Value;

                return _RutContribuyente;
            }
            set
            {
                // null, the text "null" and DBNull clear the value; an empty string or more than
                // 10 characters throws; anything else is kept as trimmed text. Unlike EnvioID,
                // "null" is compared on the ToString text, so any object whose text is "null" also
                // clears it.
                int longitudMaxima = 10;

                if (value == null)
                    _RutContribuyente = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutContribuyente = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw (new Exception("el rut del contribuyente no puede estar vacío."));
                    // Length is counted before trimming, so a 10-character RUT with a trailing
                    // space has 11 characters and throws.
                    if (value.ToString().Length > longitudMaxima)
                        throw (new Exception("el rut del contribuyente no puede tener más de " + longitudMaxima.ToString() + " carácteres"));

                    _RutContribuyente = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Indica el Rut del Usuario que representa legalmente al Contribuyente
        /// </summary>
        public object RutEnviador
        {
            get
            {
                // Same lazy DBNull default as RutContribuyente; an unset value gives an empty
                // RutEnvia element.
                if (_RutEnviador == null)
                    _RutEnviador = DBNull.Value;

                return _RutEnviador;
            }
            set
            {
                // Same rules as RutContribuyente: null-like values clear it, empty text or more
                // than 10 untrimmed characters throws, and anything else is kept trimmed.
                int longitudMaxima = 10;

                if (value == null)
                    _RutEnviador = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutEnviador = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw (new Exception("el rut del enviador no puede estar vacío."));
                    if (value.ToString().Length > longitudMaxima)
                        throw (new Exception("el rut del enviador no puede tener más de " + longitudMaxima.ToString() + " carácteres"));

                    _RutEnviador = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Indica el mes del envío del libro, se expresa en el formato AAAA-MM
        /// </summary>
        public object PeriodoTributario
        {
            get
            {
                if (_PeriodoTributario == null)
                    _PeriodoTributario = DBNull.Value;

                return _PeriodoTributario;
            }
            set
            {
                // Unlike the RUT setters, an empty string clears the value instead of throwing,
                // which lets getCaratula leave PeriodoTributario out. Only the length is checked:
                // any text up to 7 characters is kept after trimming, with no date parsing.
                int longitudMaxima = 7;

                if (value == null)
                    _PeriodoTributario = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _PeriodoTributario = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _PeriodoTributario = DBNull.Value;
                else
                {
                    // Counted before trimming, so a 7-character value with one leading space has 8
                    // characters and throws.
                    if (value.ToString().Length > longitudMaxima)
                        throw (new Exception("el periodo tributario no puede tener más de " + longitudMaxima.ToString() + " carácteres"));

                    _PeriodoTributario = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        ///  Indica la fecha de la Resolución del SII que aprueba la emisión de DTE en el formato AAAA-MM-DD
        /// </summary>
        public object FechaResolucion
        {
            get
            {
                // An unset date reads as DBNull and gives an empty FchResol element.
                if (_FechaResolucion == null)
                    _FechaResolucion = DBNull.Value;

                return _FechaResolucion;
            }
            set
            {
                if (value == null)
                    _FechaResolucion = DBNull.Value;
                else
                {
                    // "" throws, while "null" and DBNull are stored as DBNull.
                    if (value.ToString() == string.Empty && value != DBNull.Value)
                        throw (new Exception("La fecha de la resolución no puede estar vacía."));
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                        _FechaResolucion = DBNull.Value;
                    else
                    {
                        try
                        {
                            // DateTime.Parse follows the current culture, so the accepted day and
                            // month order depends on the machine. Whatever it accepts is stored as
                            // yyyy-MM-dd text, and any time part is dropped.
                            _FechaResolucion = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            // The message text is fixed, and the original parse exception is not
                            // kept as the inner exception.
                            throw (new Exception("La fecha de la resolución debe estar en formato dd-mm-aaaa"));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Indica el sequencial del timbraje de la Resolución del SII que aprueba la emisión de DTE
        /// </summary>
        public object NumeroResolucion
        {
            get
            {
                // An unset number reads as DBNull, which getCaratula writes as an empty NroResol
                // element.
                if (_NumeroResolucion == null)
                    _NumeroResolucion = DBNull.Value;

                return _NumeroResolucion;
            }
            set
            {
                // The numeric setters in this file share this routine and differ only in digit
                // limits and in whether an empty string throws or clears. A leading minus is set
                // aside, every non-digit becomes a break, the first piece's length counts as
                // integer digits and the second as decimals, then the text is parsed as decimal
                // and negatives are rejected. Example: 123456 is one piece of 6 digits and is
                // stored; 1234567 has 7 and throws.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 6;
                int maximoLongitudParteDecimal = 0;

                string mensajeVacioException = "El número de la resolución no puede estar vacío.";
                string mensajeMaximaLongitudParteEnteraException = "El número de la resolución no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El número de la resolución no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El número de la resolución debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El número de la resolución no puede ser menor que cero.";

                if (value == null)
                    _NumeroResolucion = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _NumeroResolucion = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw (new Exception(mensajeVacioException));

                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        // Replace removes every hyphen, not only the first. For example, -1-2
                        // becomes 12 with prefix "-", parses as -12 and is rejected as negative. A
                        // hyphen that is not the first character is turned into a break below
                        // instead.
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    // Split breaks on each character of separador. The two length checks below
                    // look only at the first two pieces, so any later pieces are not measured
                    // here.
                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    // The negative-value Exception is thrown inside the try but is not a
                    // FormatException, so it escapes with its own message. Only a parse failure
                    // becomes the not-numeric message.
                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        // The stored value is a decimal, not the input text, so getCaratula writes
                        // its ToString form; an input of 007 comes out as 7.
                        _NumeroResolucion = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
        /// <summary>
        /// Indica el tipo de libro de Guías que se enviará
        /// </summary>
        public object TipoLibro
        {
            get
            {
                // Never empty: an unset type is filled with ESPECIAL on first read and written
                // under that name.
                if (_TipoLibro == null)
                    _TipoLibro = Tipos.TipoLibroGD.ESPECIAL;

                return _TipoLibro;
            }
            set
            {
                // Enum.IsDefined accepts a member of Tipos.TipoLibroGD, a number of its underlying
                // type, or a member name string. A null value throws ArgumentNullException and a
                // value of any other type throws ArgumentException, so the custom message here is
                // never raised for those.
                if (!Enum.IsDefined(typeof(Tipos.TipoLibroGD), value))
                    throw (new Exception("El tipo de libro proporcionado no corresponde a ninguna de las opciones disponibles"));
                _TipoLibro = value;
            }
        }
        /// <summary>
        /// Indica cómo se realiza el envío del libro, Total, Parcial (Absoluto) o Parcial (Rectifica al anterior)
        /// </summary>
        public object TipoEnvio
        {
            get
            {
                // Never empty: an unset send type is filled with TOTAL on first read.
                if (_TipoEnvio == null)
                    _TipoEnvio = Tipos.TipoEnvioLGD.TOTAL;

                return _TipoEnvio;
            }
            set
            {
                // Same Enum.IsDefined rules as TipoLibro, checked against Tipos.TipoEnvioLGD. The
                // accepted object is stored as it was given, so its written form follows its type.
                if (!Enum.IsDefined(typeof(Tipos.TipoEnvioLGD), value))
                    throw (new Exception("El tipo de envio proporcionado no corresponde a ninguna de las opciones disponibles"));

                _TipoEnvio = value;
            }
        }
        /// <summary>
        /// Indica el número de segmento a ser rectificado, este dato se debe incluir únicamente cuando el Tipo de Envío del Libro sea “Parcial (Rectifica al anterior)”.
        /// </summary>
        public object NumeroSegmento
        {
            get
            {
                // An unset segment reads as DBNull, which makes getCaratula leave NroSegmento out.
                if (_NumeroSegmento == null)
                    _NumeroSegmento = DBNull.Value;

                return _NumeroSegmento;
            }
            set
            {
                // Same routine as NumeroResolucion with a 3-digit integer limit, but an empty
                // string clears the value as null does. Nothing here links the segment to
                // TipoEnvio; getCaratula writes it whenever it holds a number. Example: 12 is
                // stored as 12; 1000 has 4 digits and throws.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 3;
                int maximoLongitudParteDecimal = 0;

                string mensajeMaximaLongitudParteEnteraException = "El número de segmento no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El número de segmento no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El número de segmento debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El número de segmento no puede ser menor que cero.";

                if (value == null)
                    _NumeroSegmento = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _NumeroSegmento = DBNull.Value;
                else
                        if (value.ToString() == string.Empty)
                    _NumeroSegmento = DBNull.Value;
                else
                {
                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        _NumeroSegmento = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
        /// <summary>
        /// Indica el número de la notificación por la cual el Contribuyente informa que utilizará facturación electrónica
        /// </summary>
        public object NumeroNotificacion
        {
            get
            {
                // An unset number reads as DBNull and gives an empty FolioNotificacion element,
                // since getCaratula always writes that element.
                if (_NumeroNotificacion == null)
                    _NumeroNotificacion = DBNull.Value;

                return _NumeroNotificacion;
            }
            set
            {
                // Same routine with a 3-digit integer limit; here an empty string throws, while
                // null still clears the value. Example: 45 is stored as 45; 4500 has 4 digits and
                // throws.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 3;
                int maximoLongitudParteDecimal = 0;

                string mensajeVacioException = "El número de notificación no puede estar vacío.";
                string mensajeMaximaLongitudParteEnteraException = "El número de notificación no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El número de notificación no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El número de notificación debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El número de notificación no puede ser menor que cero.";

                if (value == null)
                    _NumeroNotificacion = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _NumeroNotificacion = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw (new Exception(mensajeVacioException));

                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        _NumeroNotificacion = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Información del Resumen del Segmento del Libro de Guías
    /// </summary>
    public class LGD_ResumenSegmento
    {
        /// <summary>
        /// Same lazy DBNull scheme as LGD_Caratula, except for the table, which has no default and
        /// stays null until assigned.
        /// </summary>
        private object _TotalFoliosAnulados;
        private object _TotalGuiasAnuladas;
        private object _TotalGuiasVenta;
        private object _TotalMontoTotalGuiasVenta;
        private object _TotalMontoTotalModificado;
        private List<LGD_TablaGuiasNoVenta> _TablaGuiasNOVenta;
        /// <summary>
        /// Read once from Helper.Separador at construction; the numeric setters of this class use
        /// it as their break mark.
        /// </summary>
        private string separador = Helper.Separador;

        /// <summary>
        /// Indica el total de folios de Guías que fueron anulados durante el periodo informado
        /// </summary>
        public object TotalFoliosAnulados
        {
            get
            {
                // Returns DBNull when unset, which makes getResumenSegmento leave TotFolAnulado
                // out.
                if (_TotalFoliosAnulados == null)
                    _TotalFoliosAnulados = DBNull.Value;

                return _TotalFoliosAnulados;
            }
            set
            {
                // 5 integer digits, no decimals, and an empty string clears the value. Example:
                // 99999 is stored; 100000 has 6 digits and throws.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 5;
                int maximoLongitudParteDecimal = 0;

                string mensajeMaximaLongitudParteEnteraException = "El total de folios anulados no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El total de folios anulados no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El total de folios anulados debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El total de folios anulados no puede ser menor que cero.";

                if (value == null)
                    _TotalFoliosAnulados = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _TotalFoliosAnulados = DBNull.Value;
                else
                        if (value.ToString() == string.Empty)
                    _TotalFoliosAnulados = DBNull.Value;
                else
                {
                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        _TotalFoliosAnulados = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
        /// <summary>
        /// Indica el total de documentos de Guías Anuladas durante el Periodo
        /// </summary>
        public object TotalGuiasAnuladas
        {
            get
            {
                // Returns DBNull when unset, so TotGuiaAnulada is left out.
                if (_TotalGuiasAnuladas == null)
                    _TotalGuiasAnuladas = DBNull.Value;

                return _TotalGuiasAnuladas;
            }
            set
            {
                // Same limits and empty-string behavior as TotalFoliosAnulados: 5 integer digits,
                // no decimals, and empty text clears the value.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 5;
                int maximoLongitudParteDecimal = 0;

                string mensajeMaximaLongitudParteEnteraException = "El total de guias anuladas no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El total de guias anuladas no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El total de guias anuladas debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El total de guias anuladas no puede ser menor que cero.";

                if (value == null)
                    _TotalGuiasAnuladas = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _TotalGuiasAnuladas = DBNull.Value;
                else
                        if (value.ToString() == string.Empty)
                    _TotalGuiasAnuladas = DBNull.Value;
                else
                {
                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        _TotalGuiasAnuladas = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
        /// <summary>
        /// Indica el total de documentos de Guía Despacho de Venta informados en el libro
        /// </summary>
        public object TotalGuiasVenta
        {
            get
            {
                // Returns DBNull when unset, which still gives an empty TotGuiaVenta element,
                // because that element is always written.
                if (_TotalGuiasVenta == null)
                    _TotalGuiasVenta = DBNull.Value;

                return _TotalGuiasVenta;
            }
            set
            {
                // 5 integer digits with no decimals. An empty string throws, but null, "null" and
                // DBNull still clear the value. Example: 250 is stored as 250; 250000 has 6 digits
                // and throws.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 5;
                int maximoLongitudParteDecimal = 0;

                string mensajeVacioException = "El total de las guias de venta no puede estar vacío.";
                string mensajeMaximaLongitudParteEnteraException = "El total de las guias de venta no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El total de las guias de venta no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El total de las guias de venta debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El total de las guias de venta no puede ser menor que cero.";

                if (value == null)
                    _TotalGuiasVenta = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _TotalGuiasVenta = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw (new Exception(mensajeVacioException));

                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        _TotalGuiasVenta = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
        /// <summary>
        ///  Indica el total del monto total de los documentos para los Casos en que el tipo de operación = 1
        /// </summary>
        public object TotalMontoTotalGuiasVenta
        {
            get
            {
                // Returns DBNull when unset, giving an empty TotMntGuiaVta element.
                if (_TotalMontoTotalGuiasVenta == null)
                    _TotalMontoTotalGuiasVenta = DBNull.Value;

                return _TotalMontoTotalGuiasVenta;
            }
            set
            {
                // Allows 18 integer digits, which fits within decimal's 28 to 29 significant
                // digits, so an 18-digit amount is stored without rounding. An empty string throws
                // here.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 18;
                int maximoLongitudParteDecimal = 0;

                string mensajeVacioException = "El total del monto total de las guias de venta no puede estar vacío.";
                string mensajeMaximaLongitudParteEnteraException = "El total del monto total de las guias de venta no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El total del monto total de las guias de venta no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El total del monto total de las guias de venta debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El total del monto total de las guias de venta no puede ser menor que cero.";

                if (value == null)
                    _TotalMontoTotalGuiasVenta = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _TotalMontoTotalGuiasVenta = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw (new Exception(mensajeVacioException));

                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        _TotalMontoTotalGuiasVenta = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
        /// <summary>
        /// Indica el total del monto total para los Documentos con Tipo de Operación = 3
        /// </summary>
        public object TotalMontoTotalModificado
        {
            get
            {
                // Returns DBNull when unset, so TotMntModificado is left out of the segment
                // summary.
                if (_TotalMontoTotalModificado == null)
                    _TotalMontoTotalModificado = DBNull.Value;

                return _TotalMontoTotalModificado;
            }
            set
            {
                // Same 18-digit limit as TotalMontoTotalGuiasVenta, but an empty string clears the
                // value, matching the element being optional.
                int longitudParteEntera = 0;
                int longitudParteDecimal = 0;
                int maximoLongitudParteEntera = 18;
                int maximoLongitudParteDecimal = 0;

                string mensajeMaximaLongitudParteEnteraException = "El total del monto total modificado no puede tener más de " + maximoLongitudParteEntera.ToString() + " enteros.";
                string mensajeMaximaLongitudParteDecimalException = "El total del monto total modificado no puede tener más de " + maximoLongitudParteDecimal.ToString() + " decimales";
                string mensajeNoNumericoException = "El total del monto total modificado debe ser numérico.";
                string mensajeNumeroMenorQueCeroException = "El total del monto total modificado no puede ser menor que cero.";

                if (value == null)
                    _TotalMontoTotalModificado = DBNull.Value;
                else
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _TotalMontoTotalModificado = DBNull.Value;
                else
                        if (value.ToString() == string.Empty)
                    _TotalMontoTotalModificado = DBNull.Value;
                else
                {
                    string prefijo = string.Empty;
                    //si el string numérico empieza con -
                    if (value.ToString().StartsWith("-"))
                    {
                        //remueve el -
                        value = value.ToString().Replace("-", "");
                        prefijo = "-";
                    }
                    //Reemplaza cualquier carácter que no sea número por el separador
                    value = Regex.Replace(value.ToString(), @"\D", separador);

                    string[] arregloNuevoCadenas = value.ToString().Split(separador.ToCharArray());

                    if (arregloNuevoCadenas.GetLength(0) > 0)
                        longitudParteEntera = arregloNuevoCadenas[0].Length;

                    if (arregloNuevoCadenas.GetLength(0) > 1)
                        longitudParteDecimal = arregloNuevoCadenas[1].Length;

                    if (longitudParteEntera > maximoLongitudParteEntera)
                        throw (new Exception(mensajeMaximaLongitudParteEnteraException));

                    if (longitudParteDecimal > maximoLongitudParteDecimal)
                        throw (new Exception(mensajeMaximaLongitudParteDecimalException));

                    try
                    {
                        decimal valorNumerico = decimal.Parse(prefijo + value.ToString());
                        if (valorNumerico < 0)
                            throw (new Exception(mensajeNumeroMenorQueCeroException));

                        _TotalMontoTotalModificado = valorNumerico;
                    }
                    catch (FormatException)
                    {
                        throw (new Exception(mensajeNoNumericoException));
                    }
                }
            }
        }
        /// <summary>
        /// Indica el tipo de documento (52) y el número de Guías para cada tipo de operación distinta de 1 (guías de venta)
        /// </summary>
        public List<LGD_TablaGuiasNoVenta> TablaGuiasNOVenta
        {
            // Returns the stored list itself, so changes made through it reach getResumenSegmento
            // directly.
            get { return _TablaGuiasNOVenta; }
            set
            {
                // Assigning null throws NullReferenceException at the Count read instead of
                // clearing the table. The limit is checked only here, so entries added to the list
                // after assignment are not counted and all become TotTraslado blocks. Example: a
                // list of 7 throws, while assigning 6 and then adding a seventh passes.
                if (value.Count > 6)
                    throw (new Exception("Sólo se permite hasta 6 elementos en el listado de tipos de guias NO venta."));

                _TablaGuiasNOVenta = value;
            }
        }
    }
}
