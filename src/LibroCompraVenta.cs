/*
 * Turns an in-memory book of purchase or sale documents into a signed XML document in the SiiDte
 * namespace, and reads such a document back into the same object model. To build, a caller fills
 * Caratula, the three lists, the three Incluir flags, EnvioID and TimeStampFirma, then calls
 * getLibroCompraVenta with the operation type and a certificate. That method pastes the text from
 * getCaratula, getTotalesSegmento, getTotalesPeriodo and getDetalle between the root and
 * EnvioLibro tags, parses the whole string, signs it through Helper and keeps the result in
 * LibroXML. To read, leerLibroCompraVentaXML returns a fresh instance filled from a document,
 * first adding a TmstFirma element to that document when it has none. It fills the caratula,
 * totals and detail only when soloXML is false. In both directions, COMPRA or VENTA picks the
 * field set: the writer branches on its parameter, the reader on the caratula's TipoOperacion
 * text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

namespace dte
{
    /// <summary>
    /// One class serves both as the input model for building and as the result of reading. There is
    /// no constructor, so a new instance starts with the three flags false and with Caratula, every
    /// list, LibroXML and both backing fields null. The EnvioID and TimeStampFirma getters
    /// therefore throw until each has been assigned.
    /// </summary>
    public class LibroCompraVenta
    {
        /// <summary>
        /// Holds either DBNull.Value or the timestamp re-formatted as text, never a DateTime. It is
        /// null only before the first assignment, which is the state the getter rejects.
        /// </summary>
        private object _TimeStampFirma;
        /// <summary>
        /// Holds DBNull.Value or the trimmed ID text. Null here means the property was never set,
        /// because assigning null stores DBNull.Value instead.
        /// </summary>
        private object _EnvioID;

        /// <summary>
        /// Set in two places. getLibroCompraVenta stores the signed document it returns.
        /// leerLibroCompraVentaXML stores, on the instance it creates, the very document object it
        /// was given, including any TmstFirma element it added.
        /// </summary>
        public XmlDocument LibroXML { get; set; }
        /// <summary>
        /// This flag and the next two decide whether getLibroCompraVenta asks for their section at
        /// all. A false flag skips the matching list entirely. A true flag with a null or empty
        /// list still adds nothing, because each builder returns empty output in that case. The
        /// reader never sets these flags, so a read instance has all three false.
        /// </summary>
        public bool IncluirResumenSegmento { get; set; }
        public bool IncluirResumenPeriodo { get; set; }
        public bool IncluirDetalle { get; set; }
        /// <summary>
        /// Required when building, because getCaratula reads its fields without checking the
        /// object. The reader assigns it only when soloXML is false, so after a soloXML read it
        /// stays null.
        /// </summary>
        public LCV_Caratula Caratula { get; set; }
        /// <summary>
        /// After a full read, each of these three lists is non-null and possibly empty, since the
        /// reader creates the list before looking for matching nodes.
        /// </summary>
        public List<LCV_TotalesSegmento> TotalesSegmento { get; set; }
        public List<LCV_TotalesPeriodo> TotalesPeriodo { get; set; }
        public List<LCV_Detalle> Detalle { get; set; }
        /// <summary>
        /// After a null-like assignment the getter returns DBNull.Value, whose ToString() is an
        /// empty string. getLibroCompraVenta would then write ID="" and pass that same empty string
        /// to the signing helper.
        /// </summary>
        public object EnvioID
        {
            get
            {
                // Throws only while the backing field is still null, that is, before any
                // assignment; every assignment either stores a value or throws.
                if (_EnvioID == null) throw new Exception("El ID del envio no puede estar vacío.");
                else return _EnvioID;
            }
            set
            {
                // The limit is checked on the untrimmed text, before Trim runs. Example: a
                // 48-character ID with one space on each side has length 50, passes, and is stored
                // as the 48 characters. A value of 50 characters plus two spaces has length 52 and
                // is rejected, even though its trimmed form would fit.
                int envioIdLength = 50;
                // Null becomes DBNull.Value rather than staying null, so after this assignment the
                // getter no longer throws.
                if (value == null) this._EnvioID = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) this._EnvioID = DBNull.Value;
                else
                {
                    // Equals("") matches only a value that is exactly an empty string.
                    // Whitespace-only text such as three spaces passes both checks and is stored
                    // as an empty string after Trim. A non-string value is stored through its
                    // ToString() text.
                    if (value.Equals("")) throw new Exception("El ID del envio no puede estar vacío.");
                    else if (value.ToString().Length > envioIdLength) throw new Exception("El ID del envio no puede tener más de " + envioIdLength.ToString() + " carácteres");
                    else this._EnvioID = value.ToString().Trim();
                }
            }
        }
        
        /// <summary>
        /// The getter behaves like the EnvioID getter. It throws only before the first assignment,
        /// and otherwise returns DBNull.Value or the normalized timestamp text, never null.
        /// </summary>
        public object TimeStampFirma
        {
            get
            {
                if (_TimeStampFirma == null) throw new Exception("El timestamp de la firma del libro no puede estar vacío.");
                else return _TimeStampFirma;
            }
            set
            {
                // Null, DBNull.Value and the text "null" all store DBNull.Value, which
                // getLibroCompraVenta writes as an empty TmstFirma element.
                if (value == null) this._TimeStampFirma = DBNull.Value;
                else
                {
                    // Only an exactly empty string is rejected here. Whitespace-only text reaches
                    // DateTime.Parse and fails there, with the format message instead.
                    if (value.Equals("")) throw new Exception("El timestamp de la firma del libro no puede estar vacío.");
                    else if (value == DBNull.Value | value.Equals("null")) this._TimeStampFirma = DBNull.Value;
                    else
                    {
                        try
                        {
                            // DateTime.Parse reads the text by the current culture's rules. The
                            // result is re-written with the pattern yyyy-MM-ddTHH:mm:ss: a
                            // four-digit year, two-digit month and day, a literal T, then 24-hour
                            // hours, minutes and seconds. Fractions of a second are dropped. An
                            // input with a UTC offset is converted to local time by Parse, so the
                            // stored text carries no offset.
                            this._TimeStampFirma = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch (Exception ex)
                        {
                            // Any parse failure, including FormatException, is re-thrown as a
                            // plain Exception with the original kept as InnerException. A caller
                            // catching FormatException will not see it directly.
                            throw new Exception("El timestamp de la firma del libro debe estar en formato datetime", innerException: ex);
                        }

                    }
                }
            }
        }
        // OPERACIONES PRINCIPALES
        public XmlDocument getLibroCompraVenta(LibroCompraVenta envioLibro, Tipos.TipoOperacion tipoLibro, X509Certificate2 certificado)
        {
            // All data comes from envioLibro, not from this instance; only LibroXML is written
            // back, and to this instance. The document is assembled as one text string and parsed
            // once at the end. Every section builder must therefore produce well-formed fragments
            // that can be pasted side by side.
            StringBuilder sbLibro = new StringBuilder();
            // LoadXml parses from a .NET string, so the ISO-8859-1 label does not affect parsing;
            // it stays in the document's XML declaration node.
            sbLibro.AppendLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            // The root carries the default SiiDte namespace. The section fragments are pasted as
            // text with no xmlns of their own, so once the whole string is parsed every child
            // element falls into this namespace. The reader's sii: XPath queries rely on that.
            sbLibro.AppendLine("<LibroCompraVenta xmlns=\"http://www.sii.cl/SiiDte\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" version=\"1.0\" xsi:schemaLocation=\"http://www.sii.cl/SiiDte LibroCV_v10.xsd\">");
            // The signing call below produces this escaped ID text again in exactly the same way,
            // so the ID attribute matches the value handed to the signer. Reading EnvioID throws
            // if it was never set.
            sbLibro.AppendLine("<EnvioLibro ID=\"" + Helper.ConvertirCaracterXML(envioLibro.EnvioID.ToString()) + "\">");
            // getCaratula returns a parsed document, and OuterXml turns it back into text for
            // pasting. The caratula is written unconditionally and comes first, ahead of the
            // optional sections.
            sbLibro.Append(getCaratula(envioLibro.Caratula).OuterXml);
            // When the list is null or empty, the builder returns an empty XmlDocument whose
            // OuterXml is an empty string. A true flag then adds nothing.
            if (envioLibro.IncluirResumenSegmento) sbLibro.Append(getTotalesSegmento(envioLibro.TotalesSegmento, tipoLibro).OuterXml);
            if (envioLibro.IncluirResumenPeriodo) sbLibro.Append(getTotalesPeriodo(envioLibro.TotalesPeriodo, tipoLibro).OuterXml);
            // getDetalle returns plain text rather than a document. Its output is a run of sibling
            // Detalle elements with no single root, which LoadXml would reject.
            if (envioLibro.IncluirDetalle) sbLibro.Append(getDetalle(envioLibro.Detalle, tipoLibro));
            // The TimeStampFirma getter either throws (never assigned) or returns a non-null
            // value, so the null-conditional does not change the result. A DBNull value writes an
            // empty element. TmstFirma goes last inside EnvioLibro, after any detail lines.
            sbLibro.AppendLine("<TmstFirma>" + envioLibro.TimeStampFirma?.ToString() + "</TmstFirma>");
            sbLibro.AppendLine("</EnvioLibro>");
            sbLibro.AppendLine("</LibroCompraVenta>");

            // PreserveWhitespace keeps the newline text nodes that AppendLine put between
            // elements. Without it, those whitespace-only nodes would be dropped on load, changing
            // the document that is then signed.
            XmlDocument documentoLibro = new XmlDocument();
            documentoLibro.PreserveWhitespace = true;
            // LoadXml throws XmlException if the assembled text is not well-formed. Only values
            // passed through Helper.ConvertirCaracterXML are escaped; every other value is
            // inserted as its raw text and must not contain markup characters.
            documentoLibro.LoadXml(sbLibro.ToString());

            // The document is passed by ref, so the helper may replace the instance. What is
            // stored and returned below is whatever documentoLibro refers to after the call.
            // Signing runs only after parsing, on the complete document including TmstFirma.
            Helper.FirmarDocumentoXml(ref documentoLibro, certificado, Helper.ConvertirCaracterXML(envioLibro.EnvioID.ToString()));
            // LibroXML and the return value are the same object, so changes made through one are
            // visible through the other.
            this.LibroXML = documentoLibro;
            return documentoLibro;
        }
        private XmlDocument getCaratula(LCV_Caratula car)
        {
            // Builds the Caratula fragment as its own small document, with Caratula as root and no
            // namespace. Its OuterXml therefore has no xmlns attribute, and the element takes on
            // the SiiDte default namespace once pasted under EnvioLibro.
            StringBuilder sbCaratula = new StringBuilder();
            sbCaratula.AppendLine("<Caratula>");
            // The two RUT values go through Helper.ConvertirCaracterXML. The other caratula
            // values, apart from CodAutRec, are written as their raw text.
            sbCaratula.AppendLine("<RutEmisorLibro>" + Helper.ConvertirCaracterXML(car.RutEmisorLibro.ToString()) + "</RutEmisorLibro>");
            sbCaratula.AppendLine("<RutEnvia>" + Helper.ConvertirCaracterXML(car.RutEnvia.ToString()) + "</RutEnvia>");
            // With ?. a null value yields null, and string concatenation treats null as empty. A
            // missing value therefore writes an empty PeriodoTributario element instead of
            // failing. The same holds for every ?.ToString() in this class.
            sbCaratula.AppendLine("<PeriodoTributario>" + car.PeriodoTributario?.ToString() + "</PeriodoTributario>");
            sbCaratula.AppendLine("<FchResol>" + car.FechaResolucion?.ToString() + "</FchResol>");
            sbCaratula.AppendLine("<NroResol>" + car.NumeroResolucion?.ToString() + "</NroResol>");
            // leerLibroCompraVentaXML later branches on the TipoOperacion text written here.
            // getLibroCompraVenta branches on its tipoLibro parameter, and nothing checks the two
            // against each other.
            sbCaratula.AppendLine("<TipoOperacion>" + car.TipoOperacion?.ToString() + "</TipoOperacion>");
            sbCaratula.AppendLine("<TipoLibro>" + car.TipoLibro?.ToString() + "</TipoLibro>");
            sbCaratula.AppendLine("<TipoEnvio>" + car.TipoEnvio?.ToString() + "</TipoEnvio>");
            // These three elements are optional. Each is written only when the value's text is
            // non-empty, and the reader assigns each only when its element is present.
            if (car.NumeroSegmento.ToString() != "") sbCaratula.AppendLine("<NroSegmento>" + car.NumeroSegmento?.ToString() + "</NroSegmento>");
            if (car.FolioNotificacion.ToString() != "") sbCaratula.AppendLine("<FolioNotificacion>" + car.FolioNotificacion?.ToString() + "</FolioNotificacion>");
            if (car.CodigoAutorizacionReemplazo.ToString() != "") sbCaratula.AppendLine("<CodAutRec>" + Helper.ConvertirCaracterXML(car.CodigoAutorizacionReemplazo.ToString()) + "</CodAutRec>");
            sbCaratula.AppendLine("</Caratula>");

            XmlDocument documentoCaratula = new XmlDocument();
            documentoCaratula.PreserveWhitespace = true;
            // Parsing the fragment here confirms it is well-formed before it is pasted; LoadXml
            // throws XmlException otherwise.
            documentoCaratula.LoadXml(sbCaratula.ToString());
            return documentoCaratula;
        }
        /// <summary>
        /// Segment totals. Purchases add TpoImp and the purchase-only fields. Sales use their own
        /// field set. An optional element is written only when its value's text is non-empty. If
        /// the list is null or empty, nothing is built and an empty document is returned.
        /// </summary>
        private XmlDocument getTotalesSegmento(List<LCV_TotalesSegmento> totSeg, Tipos.TipoOperacion tipoLibro)
        {
            // Elements are appended in a fixed sequence, and that sequence is their order in the
            // output. The reader looks children up by name, so this order does not affect reading.
            StringBuilder sbTotalesSegmento = new StringBuilder();
            if (totSeg != null)
            {
                if (totSeg.Count > 0)
                {
                    // One ResumenSegmento wraps one TotalesSegmento per list item, in list order.
                    // A list of three items yields three TotalesSegmento elements.
                    sbTotalesSegmento.AppendLine("<ResumenSegmento>");
                    foreach (LCV_TotalesSegmento totSeg0 in totSeg)
                    {
                        sbTotalesSegmento.AppendLine("<TotalesSegmento>");
                        // TpoDoc is written for every item whatever tipoLibro is. If tipoLibro is
                        // neither COMPRA nor VENTA, neither branch runs and each TotalesSegmento
                        // holds only TpoDoc.
                        sbTotalesSegmento.AppendLine("<TpoDoc>" + totSeg0.TipoDocumento?.ToString() + "</TpoDoc>");
                        // The purchase branch always writes TpoImp, TotDoc, TotMntExe, TotMntNeto,
                        // TotMntIVA and TotMntTotal, each empty when its value is null. Every
                        // other field here is optional.
                        if (tipoLibro == Tipos.TipoOperacion.COMPRA)
                        {
                            sbTotalesSegmento.AppendLine("<TpoImp>" + totSeg0.TipoImpuesto?.ToString() + "</TpoImp>");
                            sbTotalesSegmento.AppendLine("<TotDoc>" + totSeg0.CantidadTotalDocumentos?.ToString() + "</TotDoc>");
                            if (totSeg0.CantidadTotalAnulado.ToString() != "") sbTotalesSegmento.AppendLine("<TotAnulado>" + totSeg0.CantidadTotalAnulado?.ToString() + "</TotAnulado>");
                            if (totSeg0.CantidadDocumentosExentos.ToString() != "") sbTotalesSegmento.AppendLine("<TotOpExe>" + totSeg0.CantidadDocumentosExentos?.ToString() + "</TotOpExe>");
                            sbTotalesSegmento.AppendLine("<TotMntExe>" + totSeg0.TotalMontoExento?.ToString() + "</TotMntExe>");
                            sbTotalesSegmento.AppendLine("<TotMntNeto>" + totSeg0.TotalMontoNeto?.ToString() + "</TotMntNeto>");
                            if (totSeg0.CantidadDocumentosIVARecuperable.ToString() != "") sbTotalesSegmento.AppendLine("<TotOpIVARec>" + totSeg0.CantidadDocumentosIVARecuperable?.ToString() + "</TotOpIVARec>");
                            sbTotalesSegmento.AppendLine("<TotMntIVA>" + totSeg0.TotalMontoIVA?.ToString() + "</TotMntIVA>");
                            if (totSeg0.CantidadDocumentosActivoFijo.ToString() != "") sbTotalesSegmento.AppendLine("<TotOpActivoFijo>" + totSeg0.CantidadDocumentosActivoFijo?.ToString() + "</TotOpActivoFijo>");
                            if (totSeg0.TotalMontoNetoActivoFijo.ToString() != "") sbTotalesSegmento.AppendLine("<TotMntActivoFijo>" + totSeg0.TotalMontoNetoActivoFijo?.ToString() + "</TotMntActivoFijo>");
                            if (totSeg0.TotalMontoIVAActivoFijo.ToString() != "") sbTotalesSegmento.AppendLine("<TotMntIVAActivoFijo>" + totSeg0.TotalMontoIVAActivoFijo?.ToString() + "</TotMntIVAActivoFijo>");
                            // A null table and an empty table both write nothing. Each entry
                            // becomes one TotIVANoRec block with all three children present,
                            // possibly empty.
                            if (totSeg0.TablaIVANoRecuperable != null)
                            {
                                if (totSeg0.TablaIVANoRecuperable.Count > 0)
                                {
                                    foreach (LCV_TablaIVAnoRecuperable tabIVAnorec in totSeg0.TablaIVANoRecuperable)
                                    {
                                        sbTotalesSegmento.AppendLine("<TotIVANoRec>");
                                        sbTotalesSegmento.AppendLine("<CodIVANoRec>" + tabIVAnorec.CodigoIVANoRecuperable?.ToString() + "</CodIVANoRec>");
                                        sbTotalesSegmento.AppendLine("<TotOpIVANoRec>" + tabIVAnorec.CantidadDocumentosIVANoRecuperable?.ToString() + "</TotOpIVANoRec>");
                                        sbTotalesSegmento.AppendLine("<TotMntIVANoRec>" + tabIVAnorec.TotalMontoIVANoRecuperable?.ToString() + "</TotMntIVANoRec>");
                                        sbTotalesSegmento.AppendLine("</TotIVANoRec>");
                                    }
                                }
                            }
                            // Here TotOpIVAUsoComun and TotIVAUsoComun are each gated by their own
                            // value. The period writer instead gates both on the count.
                            if (totSeg0.CantidadDocumentosIVAUsoComun.ToString() != "") sbTotalesSegmento.AppendLine("<TotOpIVAUsoComun>" + totSeg0.CantidadDocumentosIVAUsoComun?.ToString() + "</TotOpIVAUsoComun>");
                            if (totSeg0.TotalMontoIVAUsoComun.ToString() != "") sbTotalesSegmento.AppendLine("<TotIVAUsoComun>" + totSeg0.TotalMontoIVAUsoComun?.ToString() + "</TotIVAUsoComun>");
                            // Each other-tax entry writes CodImp and TotMntImp unconditionally,
                            // and the reader requires both children in every TotOtrosImp block.
                            if (totSeg0.TablaImpuestosORecargos != null)
                            {
                                if (totSeg0.TablaImpuestosORecargos.Count > 0)
                                {
                                    foreach (LCV_TablaImpuestosRecargos tabImpRec in totSeg0.TablaImpuestosORecargos)
                                    {
                                        sbTotalesSegmento.AppendLine("<TotOtrosImp>");
                                        sbTotalesSegmento.AppendLine("<CodImp>" + tabImpRec.CodigoImpuestoRecargo?.ToString() + "</CodImp>");
                                        sbTotalesSegmento.AppendLine("<TotMntImp>" + tabImpRec.TotalMontoImpuestoRecargo?.ToString() + "</TotMntImp>");
                                        sbTotalesSegmento.AppendLine("</TotOtrosImp>");
                                    }
                                }
                            }
                            if (totSeg0.TotalImpuestoSinCredito.ToString() != "") sbTotalesSegmento.AppendLine("<TotImpSinCredito>" + totSeg0.TotalImpuestoSinCredito?.ToString() + "</TotImpSinCredito>");
                            sbTotalesSegmento.AppendLine("<TotMntTotal>" + totSeg0.TotalMontoTotal?.ToString() + "</TotMntTotal>");
                            if (totSeg0.TotalIVANoRetenido.ToString() != "") sbTotalesSegmento.AppendLine("<TotIVANoRetenido>" + totSeg0.TotalIVANoRetenido?.ToString() + "</TotIVANoRetenido>");
                            if (totSeg0.TotalTabacoPuros.ToString() != "") sbTotalesSegmento.AppendLine("<TotTabPuros>" + totSeg0.TotalTabacoPuros?.ToString() + "</TotTabPuros>");
                            if (totSeg0.TotalTabacoCigarrillos.ToString() != "") sbTotalesSegmento.AppendLine("<TotTabCigarrillos>" + totSeg0.TotalTabacoCigarrillos?.ToString() + "</TotTabCigarrillos>");
                            if (totSeg0.TotalTabacosElaborados.ToString() != "") sbTotalesSegmento.AppendLine("<TotTabElaborado>" + totSeg0.TotalTabacosElaborados?.ToString() + "</TotTabElaborado>");
                        }
                        else if (tipoLibro == Tipos.TipoOperacion.VENTA)
                        {
                            // The sale branch has no TpoImp. TotDoc, TotMntExe, TotMntNeto,
                            // TotMntIVA and TotMntTotal are always written; the rest are optional.
                            sbTotalesSegmento.AppendLine("<TotDoc>" + totSeg0.CantidadTotalDocumentos?.ToString() + "</TotDoc>");
                            if (totSeg0.CantidadTotalAnulado.ToString() != "") sbTotalesSegmento.AppendLine("<TotAnulado>" + totSeg0.CantidadTotalAnulado?.ToString() + "</TotAnulado>");
                            if (totSeg0.CantidadDocumentosExentos.ToString() != "") sbTotalesSegmento.AppendLine("<TotOpExe>" + totSeg0.CantidadDocumentosExentos?.ToString() + "</TotOpExe>");
                            sbTotalesSegmento.AppendLine("<TotMntExe>" + totSeg0.TotalMontoExento?.ToString() + "</TotMntExe>");
                            sbTotalesSegmento.AppendLine("<TotMntNeto>" + totSeg0.TotalMontoNeto?.ToString() + "</TotMntNeto>");
                            sbTotalesSegmento.AppendLine("<TotMntIVA>" + totSeg0.TotalMontoIVA?.ToString() + "</TotMntIVA>");
                            if (totSeg0.TotalIVAFueraPlazo.ToString() != "") sbTotalesSegmento.AppendLine("<TotIVAFueraPlazo>" + totSeg0.TotalIVAFueraPlazo?.ToString() + "</TotIVAFueraPlazo>");
                            if (totSeg0.TotalIVAPropio.ToString() != "") sbTotalesSegmento.AppendLine("<TotIVAPropio>" + totSeg0.TotalIVAPropio?.ToString() + "</TotIVAPropio>");
                            if (totSeg0.TotalIVATerceros.ToString() != "") sbTotalesSegmento.AppendLine("<TotIVATerceros>" + totSeg0.TotalIVATerceros?.ToString() + "</TotIVATerceros>");
                            if (totSeg0.TotalLey18211.ToString() != "") sbTotalesSegmento.AppendLine("<TotLey18211>" + totSeg0.TotalLey18211?.ToString() + "</TotLey18211>");
                            if (totSeg0.TablaImpuestosORecargos != null)
                            {
                                if (totSeg0.TablaImpuestosORecargos.Count > 0)
                                {
                                    foreach (LCV_TablaImpuestosRecargos tabImpRec in totSeg0.TablaImpuestosORecargos)
                                    {
                                        sbTotalesSegmento.AppendLine("<TotOtrosImp>");
                                        sbTotalesSegmento.AppendLine("<CodImp>" + tabImpRec.CodigoImpuestoRecargo?.ToString() + "</CodImp>");
                                        sbTotalesSegmento.AppendLine("<TotMntImp>" + tabImpRec.TotalMontoImpuestoRecargo?.ToString() + "</TotMntImp>");
                                        sbTotalesSegmento.AppendLine("</TotOtrosImp>");
                                    }
                                }
                            }
                            // The count gates both elements of the pair, and the amount is written
                            // whenever the count text is non-empty, even if the amount is null.
                            // Example: count "2" with a null amount writes TotOpIVARetTotal as 2
                            // plus an empty TotIVARetTotal. An empty count omits both, whatever
                            // the amount.
                            if (totSeg0.CantidadDocumentosIVARetenidoTotal.ToString() != "")
                            {
                                sbTotalesSegmento.AppendLine("<TotOpIVARetTotal>" + totSeg0.CantidadDocumentosIVARetenidoTotal?.ToString() + "</TotOpIVARetTotal>");
                                sbTotalesSegmento.AppendLine("<TotIVARetTotal>" + totSeg0.TotalMontoIVARetenidoTotal?.ToString() + "</TotIVARetTotal>");
                            }
                            // The same pairing rule applies to the partial-retention count and
                            // amount.
                            if (totSeg0.CantidadDocumentosIVARetenidoParcial.ToString() != "")
                            {
                                sbTotalesSegmento.AppendLine("<TotOpIVARetParcial>" + totSeg0.CantidadDocumentosIVARetenidoParcial?.ToString() + "</TotOpIVARetParcial>");
                                sbTotalesSegmento.AppendLine("<TotIVARetParcial>" + totSeg0.TotalMontoIVARetenidoParcial?.ToString() + "</TotIVARetParcial>");
                            }
                            if (totSeg0.TotalCreditoEmpresasConstructoras.ToString() != "") sbTotalesSegmento.AppendLine("<TotCredEC>" + totSeg0.TotalCreditoEmpresasConstructoras?.ToString() + "</TotCredEC>");
                            if (totSeg0.TotalMontoDepositoEnvases.ToString() != "") sbTotalesSegmento.AppendLine("<TotDepEnvase>" + totSeg0.TotalMontoDepositoEnvases?.ToString() + "</TotDepEnvase>");
                            // In the segment each liquidation child is optional. An entry whose
                            // three values all have empty text writes a TotLiquidaciones element
                            // with only newlines inside.
                            if (totSeg0.TablaLiquidaciones != null)
                            {
                                if (totSeg0.TablaLiquidaciones.Count > 0)
                                {
                                    foreach (LCV_TablaLiquidaciones tablasLiquidac in totSeg0.TablaLiquidaciones)
                                    {
                                        sbTotalesSegmento.AppendLine("<TotLiquidaciones>");
                                        if (tablasLiquidac.TotalValorNetoComisiones.ToString() != "") sbTotalesSegmento.AppendLine("<TotValComNeto>" + tablasLiquidac.TotalValorNetoComisiones?.ToString() + "</TotValComNeto>");
                                        if (tablasLiquidac.TotalValorExentoComisiones.ToString() != "") sbTotalesSegmento.AppendLine("<TotValComExe>" + tablasLiquidac.TotalValorExentoComisiones?.ToString() + "</TotValComExe>");
                                        if (tablasLiquidac.TotalValorIVAComisiones.ToString() != "") sbTotalesSegmento.AppendLine("<TotValComIVA>" + tablasLiquidac.TotalValorIVAComisiones?.ToString() + "</TotValComIVA>");
                                        sbTotalesSegmento.AppendLine("</TotLiquidaciones>");
                                    }
                                }
                            }
                            sbTotalesSegmento.AppendLine("<TotMntTotal>" + totSeg0.TotalMontoTotal?.ToString() + "</TotMntTotal>");
                            // Same pairing: TotIVANoRetenido follows its count here, whereas the
                            // purchase branch writes TotIVANoRetenido on its own value.
                            if (totSeg0.CantidadDocumentosIVANoRetenido.ToString() != "")
                            {
                                sbTotalesSegmento.AppendLine("<TotOpIVANoRetenido>" + totSeg0.CantidadDocumentosIVANoRetenido?.ToString() + "</TotOpIVANoRetenido>");
                                sbTotalesSegmento.AppendLine("<TotIVANoRetenido>" + totSeg0.TotalIVANoRetenido?.ToString() + "</TotIVANoRetenido>");
                            }
                            if (totSeg0.TotalMontoNoFacturable.ToString() != "") sbTotalesSegmento.AppendLine("<TotMntNoFact>" + totSeg0.TotalMontoNoFacturable?.ToString() + "</TotMntNoFact>");
                            if (totSeg0.TotalMontoPeriodo.ToString() != "") sbTotalesSegmento.AppendLine("<TotMntPeriodo>" + totSeg0.TotalMontoPeriodo?.ToString() + "</TotMntPeriodo>");
                            if (totSeg0.TotalExentoPasajesNacionales.ToString() != "") sbTotalesSegmento.AppendLine("<TotPsjNac>" + totSeg0.TotalExentoPasajesNacionales?.ToString() + "</TotPsjNac>");
                            if (totSeg0.TotalExentoPasajesInternacionales.ToString() != "") sbTotalesSegmento.AppendLine("<TotPsjInt>" + totSeg0.TotalExentoPasajesInternacionales?.ToString() + "</TotPsjInt>");
                        }
                        sbTotalesSegmento.AppendLine("</TotalesSegmento>");
                    }
                    sbTotalesSegmento.AppendLine("</ResumenSegmento>");
                }
            }
            // LoadXml would throw on an empty string, so an empty builder is left unparsed and an
            // empty XmlDocument is returned. Its OuterXml is an empty string, which appends
            // nothing in the caller.
            XmlDocument documentoTotalesSegmento = new XmlDocument();
            documentoTotalesSegmento.PreserveWhitespace = true;
            if (sbTotalesSegmento.Length > 0) documentoTotalesSegmento.LoadXml(sbTotalesSegmento.ToString());
            return documentoTotalesSegmento;
        }
        /// <summary>
        /// Works like getTotalesSegmento, including returning an empty document for a null or empty
        /// list, and produces ResumenPeriodo with one TotalesPeriodo per item. It differs in which
        /// purchase fields are optional and in writing every sale liquidation child.
        /// </summary>
        private XmlDocument getTotalesPeriodo(List<LCV_TotalesPeriodo> totPer, Tipos.TipoOperacion tipoLibro)
        {
            StringBuilder sbTotalesPeriodo = new StringBuilder();
            if (totPer != null) {
                if (totPer.Count > 0)
                {
                    // The wrapper is opened only after the null and count checks, so an empty list
                    // never produces an empty ResumenPeriodo element.
                    sbTotalesPeriodo.AppendLine("<ResumenPeriodo>");
                    foreach (LCV_TotalesPeriodo totPer0 in totPer)
                    {
                        sbTotalesPeriodo.AppendLine("<TotalesPeriodo>");
                        sbTotalesPeriodo.AppendLine("<TpoDoc>" + totPer0.TipoDocumento?.ToString() + "</TpoDoc>");
                        // In the purchase branch only TpoImp, TotDoc and TotMntTotal are
                        // unconditional. TotMntExe, TotMntNeto and TotMntIVA, which the segment
                        // always writes, are optional for the period.
                        if (tipoLibro == Tipos.TipoOperacion.COMPRA)
                        {
                            sbTotalesPeriodo.AppendLine("<TpoImp>" + totPer0.TipoImpuesto?.ToString() + "</TpoImp>");
                            sbTotalesPeriodo.AppendLine("<TotDoc>" + totPer0.CantidadTotalDocumentos?.ToString() + "</TotDoc>");
                            if (totPer0.CantidadTotalAnulado.ToString() != "") sbTotalesPeriodo.AppendLine("<TotAnulado>" + totPer0.CantidadTotalAnulado?.ToString() + "</TotAnulado>");
                            if (totPer0.CantidadDocumentosExentos.ToString() != "") sbTotalesPeriodo.AppendLine("<TotOpExe>" + totPer0.CantidadDocumentosExentos?.ToString() + "</TotOpExe>");
                            if (totPer0.TotalMontoExento.ToString() != "") sbTotalesPeriodo.AppendLine("<TotMntExe>" + totPer0.TotalMontoExento?.ToString() + "</TotMntExe>");
                            if (totPer0.TotalMontoNeto.ToString() != "") sbTotalesPeriodo.AppendLine("<TotMntNeto>" + totPer0.TotalMontoNeto?.ToString() + "</TotMntNeto>");
                            if (totPer0.CantidadDocumentosIVARecuperable.ToString() != "") sbTotalesPeriodo.AppendLine("<TotOpIVARec>" + totPer0.CantidadDocumentosIVARecuperable?.ToString() + "</TotOpIVARec>");
                            if (totPer0.TotalMontoIVA.ToString() != "") sbTotalesPeriodo.AppendLine("<TotMntIVA>" + totPer0.TotalMontoIVA?.ToString() + "</TotMntIVA>");
                            // The fixed-asset count gates all three fixed-asset elements. With an
                            // empty count the two amounts are skipped even when set, and with a
                            // non-empty count they are written even when null. The segment tests
                            // each of the three on its own value.
                            if (totPer0.CantidadDocumentosActivoFijo.ToString() != "")
                            {
                                sbTotalesPeriodo.AppendLine("<TotOpActivoFijo>" + totPer0.CantidadDocumentosActivoFijo?.ToString() + "</TotOpActivoFijo>");
                                sbTotalesPeriodo.AppendLine("<TotMntActivoFijo>" + totPer0.TotalMontoNetoActivoFijo?.ToString() + "</TotMntActivoFijo>");
                                sbTotalesPeriodo.AppendLine("<TotMntIVAActivoFijo>" + totPer0.TotalMontoIVAActivoFijo?.ToString() + "</TotMntIVAActivoFijo>");
                            }
                            if (totPer0.TablaIVANoRecuperable != null)
                            {
                                if (totPer0.TablaIVANoRecuperable.Count > 0)
                                {
                                    foreach (LCV_TablaIVAnoRecuperable tabIVAnorec in totPer0.TablaIVANoRecuperable)
                                    {
                                        sbTotalesPeriodo.AppendLine("<TotIVANoRec>");
                                        sbTotalesPeriodo.AppendLine("<CodIVANoRec>" + tabIVAnorec.CodigoIVANoRecuperable?.ToString() + "</CodIVANoRec>");
                                        sbTotalesPeriodo.AppendLine("<TotOpIVANoRec>" + tabIVAnorec.CantidadDocumentosIVANoRecuperable?.ToString() + "</TotOpIVANoRec>");
                                        sbTotalesPeriodo.AppendLine("<TotMntIVANoRec>" + tabIVAnorec.TotalMontoIVANoRecuperable?.ToString() + "</TotMntIVANoRec>");
                                        sbTotalesPeriodo.AppendLine("</TotIVANoRec>");
                                    }
                                }
                            }
                            // TotIVAUsoComun is written whenever the count is non-empty, following
                            // the same pairing rule. The segment gates the two separately.
                            if (totPer0.CantidadDocumentosIVAUsoComun.ToString() != "")
                            {
                                sbTotalesPeriodo.AppendLine("<TotOpIVAUsoComun>" + totPer0.CantidadDocumentosIVAUsoComun?.ToString() + "</TotOpIVAUsoComun>");
                                sbTotalesPeriodo.AppendLine("<TotIVAUsoComun>" + totPer0.TotalMontoIVAUsoComun?.ToString() + "</TotIVAUsoComun>");
                            }
                            // FctProp and TotCredIVAUsoComun are written only in the period
                            // totals; the segment writer has no equivalent.
                            if (totPer0.FactorProporcionalidadIVA.ToString() != "") sbTotalesPeriodo.AppendLine("<FctProp>" + totPer0.FactorProporcionalidadIVA?.ToString() + "</FctProp>");
                            if (totPer0.TotalCreditoIVAUsoComun.ToString() != "") sbTotalesPeriodo.AppendLine("<TotCredIVAUsoComun>" + totPer0.TotalCreditoIVAUsoComun?.ToString() + "</TotCredIVAUsoComun>");
                            if (totPer0.TablaImpuestosORecargos != null)
                            {
                                if (totPer0.TablaImpuestosORecargos.Count > 0)
                                {
                                    foreach (LCV_TablaImpuestosRecargos tabImpRec in totPer0.TablaImpuestosORecargos)
                                    {
                                        sbTotalesPeriodo.AppendLine("<TotOtrosImp>");
                                        sbTotalesPeriodo.AppendLine("<CodImp>" + tabImpRec.CodigoImpuestoRecargo?.ToString() + "</CodImp>");
                                        sbTotalesPeriodo.AppendLine("<TotMntImp>" + tabImpRec.TotalMontoImpuestoRecargo?.ToString() + "</TotMntImp>");
                                        // In the period, each TotOtrosImp entry may also carry
                                        // FctImpAdic and TotCredImp when their text is non-empty.
                                        // The reader takes only CodImp and TotMntImp from these
                                        // blocks.
                                        if (tabImpRec.FactorImpuestoAdicional.ToString() != "") sbTotalesPeriodo.AppendLine("<FctImpAdic>" + tabImpRec.FactorImpuestoAdicional?.ToString() + "</FctImpAdic>");
                                        if (tabImpRec.TotalCreditoImpuesto.ToString() != "") sbTotalesPeriodo.AppendLine("<TotCredImp>" + tabImpRec.TotalCreditoImpuesto?.ToString() + "</TotCredImp>");
                                        sbTotalesPeriodo.AppendLine("</TotOtrosImp>");
                                    }
                                }
                            }
                            if (totPer0.TotalImpuestoSinCredito.ToString() != "") sbTotalesPeriodo.AppendLine("<TotImpSinCredito>" + totPer0.TotalImpuestoSinCredito?.ToString() + "</TotImpSinCredito>");
                            sbTotalesPeriodo.AppendLine("<TotMntTotal>" + totPer0.TotalMontoTotal?.ToString() + "</TotMntTotal>");
                            if (totPer0.TotalIVANoRetenido.ToString() != "") sbTotalesPeriodo.AppendLine("<TotIVANoRetenido>" + totPer0.TotalIVANoRetenido?.ToString() + "</TotIVANoRetenido>");
                            if (totPer0.TotalTabacoPuros.ToString() != "") sbTotalesPeriodo.AppendLine("<TotTabPuros>" + totPer0.TotalTabacoPuros?.ToString() + "</TotTabPuros>");
                            if (totPer0.TotalTabacoCigarrillos.ToString() != "") sbTotalesPeriodo.AppendLine("<TotTabCigarrillos>" + totPer0.TotalTabacoCigarrillos?.ToString() + "</TotTabCigarrillos>");
                            if (totPer0.TotalTabacosElaborados.ToString() != "") sbTotalesPeriodo.AppendLine("<TotTabElaborado>" + totPer0.TotalTabacosElaborados?.ToString() + "</TotTabElaborado>");
                            // TotImpVehiculo is written only in the period totals.
                            if (totPer0.TotalImpuestoVehiculos.ToString() != "") sbTotalesPeriodo.AppendLine("<TotImpVehiculo>" + totPer0.TotalImpuestoVehiculos?.ToString() + "</TotImpVehiculo>");
                        }
                        else if (tipoLibro == Tipos.TipoOperacion.VENTA)
                        {
                            // The sale branch matches the segment's field for field, except for
                            // the liquidation entries below.
                            sbTotalesPeriodo.AppendLine("<TotDoc>" + totPer0.CantidadTotalDocumentos?.ToString() + "</TotDoc>");
                            if (totPer0.CantidadTotalAnulado.ToString() != "") sbTotalesPeriodo.AppendLine("<TotAnulado>" + totPer0.CantidadTotalAnulado?.ToString() + "</TotAnulado>");
                            if (totPer0.CantidadDocumentosExentos.ToString() != "") sbTotalesPeriodo.AppendLine("<TotOpExe>" + totPer0.CantidadDocumentosExentos?.ToString() + "</TotOpExe>");
                            sbTotalesPeriodo.AppendLine("<TotMntExe>" + totPer0.TotalMontoExento?.ToString() + "</TotMntExe>");
                            sbTotalesPeriodo.AppendLine("<TotMntNeto>" + totPer0.TotalMontoNeto?.ToString() + "</TotMntNeto>");
                            sbTotalesPeriodo.AppendLine("<TotMntIVA>" + totPer0.TotalMontoIVA?.ToString() + "</TotMntIVA>");
                            if (totPer0.TotalIVAFueraPlazo.ToString() != "") sbTotalesPeriodo.AppendLine("<TotIVAFueraPlazo>" + totPer0.TotalIVAFueraPlazo?.ToString() + "</TotIVAFueraPlazo>");
                            if (totPer0.TotalIVAPropio.ToString() != "") sbTotalesPeriodo.AppendLine("<TotIVAPropio>" + totPer0.TotalIVAPropio?.ToString() + "</TotIVAPropio>");
                            if (totPer0.TotalIVATerceros.ToString() != "") sbTotalesPeriodo.AppendLine("<TotIVATerceros>" + totPer0.TotalIVATerceros?.ToString() + "</TotIVATerceros>");
                            if (totPer0.TotalLey18211.ToString() != "") sbTotalesPeriodo.AppendLine("<TotLey18211>" + totPer0.TotalLey18211?.ToString() + "</TotLey18211>");
                            if (totPer0.TablaImpuestosORecargos != null)
                            {
                                if (totPer0.TablaImpuestosORecargos.Count > 0)
                                {
                                    foreach (LCV_TablaImpuestosRecargos tabImpRec in totPer0.TablaImpuestosORecargos)
                                    {
                                        sbTotalesPeriodo.AppendLine("<TotOtrosImp>");
                                        sbTotalesPeriodo.AppendLine("<CodImp>" + tabImpRec.CodigoImpuestoRecargo?.ToString() + "</CodImp>");
                                        sbTotalesPeriodo.AppendLine("<TotMntImp>" + tabImpRec.TotalMontoImpuestoRecargo?.ToString() + "</TotMntImp>");
                                        sbTotalesPeriodo.AppendLine("</TotOtrosImp>");
                                    }
                                }
                            }
                            if (totPer0.CantidadDocumentosIVARetenidoTotal.ToString() != "")
                            {
                                sbTotalesPeriodo.AppendLine("<TotOpIVARetTotal>" + totPer0.CantidadDocumentosIVARetenidoTotal?.ToString() + "</TotOpIVARetTotal>");
                                sbTotalesPeriodo.AppendLine("<TotIVARetTotal>" + totPer0.TotalMontoIVARetenidoTotal?.ToString() + "</TotIVARetTotal>");
                            }
                            if (totPer0.CantidadDocumentosIVARetenidoParcial.ToString() != "")
                            {
                                sbTotalesPeriodo.AppendLine("<TotOpIVARetParcial>" + totPer0.CantidadDocumentosIVARetenidoParcial?.ToString() + "</TotOpIVARetParcial>");
                                sbTotalesPeriodo.AppendLine("<TotIVARetParcial>" + totPer0.TotalMontoIVARetenidoParcial?.ToString() + "</TotIVARetParcial>");
                            }
                            if (totPer0.TotalCreditoEmpresasConstructoras.ToString() != "") sbTotalesPeriodo.AppendLine("<TotCredEC>" + totPer0.TotalCreditoEmpresasConstructoras?.ToString() + "</TotCredEC>");
                            if (totPer0.TotalMontoDepositoEnvases.ToString() != "") sbTotalesPeriodo.AppendLine("<TotDepEnvase>" + totPer0.TotalMontoDepositoEnvases?.ToString() + "</TotDepEnvase>");
                            if (totPer0.TablaLiquidaciones != null)
                            {
                                if (totPer0.TablaLiquidaciones.Count > 0)
                                {
                                    foreach (LCV_TablaLiquidaciones tablasLiquidac in totPer0.TablaLiquidaciones)
                                    {
                                        sbTotalesPeriodo.AppendLine("<TotLiquidaciones>");
                                        // Unlike the segment, all three liquidation children are
                                        // written for every entry, empty when the value is null.
                                        sbTotalesPeriodo.AppendLine("<TotValComNeto>" + tablasLiquidac.TotalValorNetoComisiones?.ToString() + "</TotValComNeto>");
                                        sbTotalesPeriodo.AppendLine("<TotValComExe>" + tablasLiquidac.TotalValorExentoComisiones?.ToString() + "</TotValComExe>");
                                        sbTotalesPeriodo.AppendLine("<TotValComIVA>" + tablasLiquidac.TotalValorIVAComisiones?.ToString() + "</TotValComIVA>");
                                        sbTotalesPeriodo.AppendLine("</TotLiquidaciones>");
                                    }
                                }
                            }
                            sbTotalesPeriodo.AppendLine("<TotMntTotal>" + totPer0.TotalMontoTotal?.ToString() + "</TotMntTotal>");
                            if (totPer0.CantidadDocumentosIVANoRetenido.ToString() != "")
                            {
                                sbTotalesPeriodo.AppendLine("<TotOpIVANoRetenido>" + totPer0.CantidadDocumentosIVANoRetenido?.ToString() + "</TotOpIVANoRetenido>");
                                sbTotalesPeriodo.AppendLine("<TotIVANoRetenido>" + totPer0.TotalIVANoRetenido?.ToString() + "</TotIVANoRetenido>");
                            }
                            if (totPer0.TotalMontoNoFacturable.ToString() != "") sbTotalesPeriodo.AppendLine("<TotMntNoFact>" + totPer0.TotalMontoNoFacturable?.ToString() + "</TotMntNoFact>");
                            if (totPer0.TotalMontoPeriodo.ToString() != "") sbTotalesPeriodo.AppendLine("<TotMntPeriodo>" + totPer0.TotalMontoPeriodo?.ToString() + "</TotMntPeriodo>");
                            if (totPer0.TotalExentoPasajesNacionales.ToString() != "") sbTotalesPeriodo.AppendLine("<TotPsjNac>" + totPer0.TotalExentoPasajesNacionales?.ToString() + "</TotPsjNac>");
                            if (totPer0.TotalExentoPasajesInternacionales.ToString() != "") sbTotalesPeriodo.AppendLine("<TotPsjInt>" + totPer0.TotalExentoPasajesInternacionales?.ToString() + "</TotPsjInt>");
                        }
                        sbTotalesPeriodo.AppendLine("</TotalesPeriodo>");
                    }
                    sbTotalesPeriodo.AppendLine("</ResumenPeriodo>");
                }
            }
            XmlDocument documentoTotalesPeriodo = new XmlDocument();
            documentoTotalesPeriodo.PreserveWhitespace = true;
            if (sbTotalesPeriodo.Length > 0) documentoTotalesPeriodo.LoadXml(sbTotalesPeriodo.ToString());
            return documentoTotalesPeriodo;
        }
        /// <summary>
        /// Produces the detail lines as raw text: one Detalle element per list item, with no
        /// wrapping element. The result has no single root, so it is returned as a string instead
        /// of a parsed document. A null or empty list returns an empty string.
        /// </summary>
        private string getDetalle(List<LCV_Detalle> det, Tipos.TipoOperacion tipoLibro)
        {
            StringBuilder sbDetalle = new StringBuilder();
            if (det != null)
            {
                if (det.Count > 0)
                {
                    foreach (LCV_Detalle det0 in det)
                    {
                        sbDetalle.AppendLine("<Detalle>");
                        // TpoDoc and NroDoc are always written; Emisor, Anulado and Operacion are
                        // optional. These five come before the branch, so they appear in both
                        // purchase and sale lines.
                        sbDetalle.AppendLine("<TpoDoc>" + det0.TipoDocumento?.ToString() + "</TpoDoc>");
                        if (det0.ExcepcionEmisorReceptor.ToString() != "") sbDetalle.AppendLine("<Emisor>" + det0.ExcepcionEmisorReceptor?.ToString() + "</Emisor>");
                        sbDetalle.AppendLine("<NroDoc>" + det0.NumeroDocumento?.ToString() + "</NroDoc>");
                        if (det0.FolioAnulado.ToString() != "") sbDetalle.AppendLine("<Anulado>" + det0.FolioAnulado?.ToString() + "</Anulado>");
                        if (det0.Operacion.ToString() != "") sbDetalle.AppendLine("<Operacion>" + det0.Operacion?.ToString() + "</Operacion>");
                        // The purchase branch always writes FchDoc, RUTDoc and MntTotal;
                        // everything else depends on a non-empty value.
                        if (tipoLibro == Tipos.TipoOperacion.COMPRA)
                        {
                            if (det0.TipoImpuesto.ToString() != "") sbDetalle.AppendLine("<TpoImp>" + det0.TipoImpuesto?.ToString() + "</TpoImp>");
                            if (det0.TasaImpuesto.ToString() != "") sbDetalle.AppendLine("<TasaImp>" + det0.TasaImpuesto?.ToString() + "</TasaImp>");
                            // NumInt and RznSoc are escaped because they are free text, while the
                            // amounts and codes are inserted raw.
                            if (det0.NumeroInterno.ToString() != "") sbDetalle.AppendLine("<NumInt>" + Helper.ConvertirCaracterXML(det0.NumeroInterno.ToString()) + "</NumInt>");
                            sbDetalle.AppendLine("<FchDoc>" + det0.FechaDocumento?.ToString() + "</FchDoc>");
                            if (det0.CodigoSucursal.ToString() != "") sbDetalle.AppendLine("<CdgSIISucur>" + det0.CodigoSucursal?.ToString() + "</CdgSIISucur>");
                            // RUTDoc is written for every line and is escaped.
                            sbDetalle.AppendLine("<RUTDoc>" + Helper.ConvertirCaracterXML(det0.RutAsociado.ToString()) + "</RUTDoc>");
                            if (det0.RazonSocial.ToString() != "") sbDetalle.AppendLine("<RznSoc>" + Helper.ConvertirCaracterXML(det0.RazonSocial.ToString()) + "</RznSoc>");
                            if (det0.MontoExento.ToString() != "") sbDetalle.AppendLine("<MntExe>" + det0.MontoExento?.ToString() + "</MntExe>");
                            if (det0.MontoNeto.ToString() != "") sbDetalle.AppendLine("<MntNeto>" + det0.MontoNeto?.ToString() + "</MntNeto>");
                            if (det0.MontoIVA.ToString() != "") sbDetalle.AppendLine("<MntIVA>" + det0.MontoIVA?.ToString() + "</MntIVA>");
                            if (det0.MontoNetoActivoFijo.ToString() != "") sbDetalle.AppendLine("<MntActivoFijo>" + det0.MontoNetoActivoFijo?.ToString() + "</MntActivoFijo>");
                            if (det0.MontoIVAActivoFijo.ToString() != "") sbDetalle.AppendLine("<MntIVAActivoFijo>" + det0.MontoIVAActivoFijo?.ToString() + "</MntIVAActivoFijo>");
                            // Per-line IVANoRec blocks carry only the code and the amount, not the
                            // document count that the totals blocks add.
                            if (det0.TablaIVANoRecuperable != null)
                            {
                                if (det0.TablaIVANoRecuperable.Count > 0)
                                {
                                    foreach (LCV_TablaIVAnoRecuperable ivaNoRecup in det0.TablaIVANoRecuperable)
                                    {
                                        sbDetalle.AppendLine("<IVANoRec>");
                                        sbDetalle.AppendLine("<CodIVANoRec>" + ivaNoRecup.CodigoIVANoRecuperable?.ToString() + "</CodIVANoRec>");
                                        sbDetalle.AppendLine("<MntIVANoRec>" + ivaNoRecup.TotalMontoIVANoRecuperable?.ToString() + "</MntIVANoRec>");
                                        sbDetalle.AppendLine("</IVANoRec>");
                                    }
                                }
                            }
                            if (det0.MontoIVAUsoComun.ToString() != "") sbDetalle.AppendLine("<IVAUsoComun>" + det0.MontoIVAUsoComun?.ToString() + "</IVAUsoComun>");
                            // Within each OtrosImp entry all three children are optional. An entry
                            // with all-empty values writes an OtrosImp element with nothing but
                            // newlines inside.
                            if (det0.TablaImpuestosRecargos != null)
                            {
                                if (det0.TablaImpuestosRecargos.Count > 0)
                                {
                                    foreach (LCV_TablaImpuestosRecargos tabImpRec in det0.TablaImpuestosRecargos)
                                    {
                                        sbDetalle.AppendLine("<OtrosImp>");
                                        if (tabImpRec.CodigoImpuestoRecargo.ToString() != "") sbDetalle.AppendLine("<CodImp>" + tabImpRec.CodigoImpuestoRecargo?.ToString() + "</CodImp>");
                                        if (tabImpRec.TasaImpuesto.ToString() != "") sbDetalle.AppendLine("<TasaImp>" + tabImpRec.TasaImpuesto?.ToString() + "</TasaImp>");
                                        if (tabImpRec.TotalMontoImpuestoRecargo.ToString() != "") sbDetalle.AppendLine("<MntImp>" + tabImpRec.TotalMontoImpuestoRecargo?.ToString() + "</MntImp>");
                                        sbDetalle.AppendLine("</OtrosImp>");
                                    }
                                }
                            }
                            if (det0.MontoSinDerechoCredito.ToString() != "") sbDetalle.AppendLine("<MntSinCred>" + det0.MontoSinDerechoCredito?.ToString() + "</MntSinCred>");
                            sbDetalle.AppendLine("<MntTotal>" + det0.MontoTotal?.ToString() + "</MntTotal>");
                            if (det0.MontoIVANoRetenido.ToString() != "") sbDetalle.AppendLine("<IVANoRetenido>" + det0.MontoIVANoRetenido?.ToString() + "</IVANoRetenido>");
                            if (det0.TotalTabacoPuros.ToString() != "") sbDetalle.AppendLine("<TabPuros>" + det0.TotalTabacoPuros?.ToString() + "</TabPuros>");
                            if (det0.TotalTabacoCigarrillos.ToString() != "") sbDetalle.AppendLine("<TabCigarrillos>" + det0.TotalTabacoCigarrillos?.ToString() + "</TabCigarrillos>");
                            if (det0.TotalTabacosElaborados.ToString() != "") sbDetalle.AppendLine("<TabElaborado>" + det0.TotalTabacosElaborados?.ToString() + "</TabElaborado>");
                            if (det0.ImpuestoVehiculos.ToString() != "") sbDetalle.AppendLine("<ImpVehiculo>" + det0.ImpuestoVehiculos?.ToString() + "</ImpVehiculo>");
                        }
                        else if (tipoLibro == Tipos.TipoOperacion.VENTA)
                        {
                            // The sale branch writes no TpoImp; FchDoc, RUTDoc and MntTotal are
                            // its unconditional elements.
                            if (det0.TasaImpuesto.ToString() != "") sbDetalle.AppendLine("<TasaImp>" + det0.TasaImpuesto?.ToString() + "</TasaImp>");
                            if (det0.NumeroInterno.ToString() != "") sbDetalle.AppendLine("<NumInt>" + Helper.ConvertirCaracterXML(det0.NumeroInterno.ToString()) + "</NumInt>");
                            if (det0.IndicadorServicioPeriodico.ToString() != "") sbDetalle.AppendLine("<IndServicio>" + det0.IndicadorServicioPeriodico?.ToString() + "</IndServicio>");
                            if (det0.VentaSinCosto.ToString() != "") sbDetalle.AppendLine("<IndSinCosto>" + det0.VentaSinCosto?.ToString() + "</IndSinCosto>");
                            sbDetalle.AppendLine("<FchDoc>" + det0.FechaDocumento?.ToString() + "</FchDoc>");
                            if (det0.CodigoSucursal.ToString() != "") sbDetalle.AppendLine("<CdgSIISucur>" + det0.CodigoSucursal?.ToString() + "</CdgSIISucur>");
                            sbDetalle.AppendLine("<RUTDoc>" + Helper.ConvertirCaracterXML(det0.RutAsociado.ToString()) + "</RUTDoc>");
                            if (det0.RazonSocial.ToString() != "") sbDetalle.AppendLine("<RznSoc>" + Helper.ConvertirCaracterXML(det0.RazonSocial.ToString()) + "</RznSoc>");
                            // NumId and Nacionalidad are escaped like the other free-text fields.
                            if (det0.IdentificadorReceptorExtranjero.ToString() != "") sbDetalle.AppendLine("<NumId>" + Helper.ConvertirCaracterXML(det0.IdentificadorReceptorExtranjero.ToString()) + "</NumId>");
                            if (det0.Nacionalidad.ToString() != "") sbDetalle.AppendLine("<Nacionalidad>" + Helper.ConvertirCaracterXML(det0.Nacionalidad.ToString()) + "</Nacionalidad>");
                            if (det0.TipoDocumentoReferencia.ToString() != "") sbDetalle.AppendLine("<TpoDocRef>" + det0.TipoDocumentoReferencia?.ToString() + "</TpoDocRef>");
                            if (det0.FolioDocumentoReferencia.ToString() != "") sbDetalle.AppendLine("<FolioDocRef>" + det0.FolioDocumentoReferencia?.ToString() + "</FolioDocRef>");
                            if (det0.MontoExento.ToString() != "") sbDetalle.AppendLine("<MntExe>" + det0.MontoExento?.ToString() + "</MntExe>");
                            if (det0.MontoNeto.ToString() != "") sbDetalle.AppendLine("<MntNeto>" + det0.MontoNeto?.ToString() + "</MntNeto>");
                            if (det0.MontoIVA.ToString() != "") sbDetalle.AppendLine("<MntIVA>" + det0.MontoIVA?.ToString() + "</MntIVA>");
                            if (det0.MontoIVAFueraPlazo.ToString() != "") sbDetalle.AppendLine("<IVAFueraPlazo>" + det0.MontoIVAFueraPlazo?.ToString() + "</IVAFueraPlazo>");
                            if (det0.MontoIVAPropio.ToString() != "") sbDetalle.AppendLine("<IVAPropio>" + det0.MontoIVAPropio?.ToString() + "</IVAPropio>");
                            if (det0.MontoIVATerceros.ToString() != "") sbDetalle.AppendLine("<IVATerceros>" + det0.MontoIVATerceros?.ToString() + "</IVATerceros>");
                            if (det0.MontoLey18211.ToString() != "") sbDetalle.AppendLine("<Ley18211>" + det0.MontoLey18211?.ToString() + "</Ley18211>");
                            if (det0.TablaImpuestosRecargos != null)
                            {
                                if (det0.TablaImpuestosRecargos.Count > 0)
                                {
                                    foreach (LCV_TablaImpuestosRecargos tabImpRec in det0.TablaImpuestosRecargos)
                                    {
                                        sbDetalle.AppendLine("<OtrosImp>");
                                        if (tabImpRec.CodigoImpuestoRecargo.ToString() != "") sbDetalle.AppendLine("<CodImp>" + tabImpRec.CodigoImpuestoRecargo?.ToString() + "</CodImp>");
                                        if (tabImpRec.TasaImpuesto.ToString() != "") sbDetalle.AppendLine("<TasaImp>" + tabImpRec.TasaImpuesto?.ToString() + "</TasaImp>");
                                        if (tabImpRec.TotalMontoImpuestoRecargo.ToString() != "") sbDetalle.AppendLine("<MntImp>" + tabImpRec.TotalMontoImpuestoRecargo?.ToString() + "</MntImp>");
                                        sbDetalle.AppendLine("</OtrosImp>");
                                    }
                                }
                            }
                            if (det0.MontoIVARetenidoTotal.ToString() != "") sbDetalle.AppendLine("<IVARetTotal>" + det0.MontoIVARetenidoTotal?.ToString() + "</IVARetTotal>");
                            if (det0.MontoIVARetenidoParcial.ToString() != "") sbDetalle.AppendLine("<IVARetParcial>" + det0.MontoIVARetenidoParcial?.ToString() + "</IVARetParcial>");
                            if (det0.CreditoEmpresasConstructoras.ToString() != "") sbDetalle.AppendLine("<CredEC>" + det0.CreditoEmpresasConstructoras?.ToString() + "</CredEC>");
                            if (det0.GarantiaEnvases.ToString() != "") sbDetalle.AppendLine("<DepEnvase>" + det0.GarantiaEnvases?.ToString() + "</DepEnvase>");
                            // Detail liquidations always write an escaped RutEmisor and the three
                            // commission values, each empty when null.
                            if (det0.TablaLiquidaciones != null)
                            {
                                if (det0.TablaLiquidaciones.Count > 0)
                                {
                                    foreach (LCV_TablaLiquidaciones tablaLiquidac in det0.TablaLiquidaciones)
                                    {
                                        sbDetalle.AppendLine("<Liquidaciones>");
                                        sbDetalle.AppendLine("<RutEmisor>" + Helper.ConvertirCaracterXML(tablaLiquidac.RutEmisor.ToString()) + "</RutEmisor>");
                                        sbDetalle.AppendLine("<ValComNeto>" + tablaLiquidac.TotalValorNetoComisiones?.ToString() + "</ValComNeto>");
                                        sbDetalle.AppendLine("<ValComExe>" + tablaLiquidac.TotalValorExentoComisiones?.ToString() + "</ValComExe>");
                                        sbDetalle.AppendLine("<ValComIVA>" + tablaLiquidac.TotalValorIVAComisiones?.ToString() + "</ValComIVA>");
                                        sbDetalle.AppendLine("</Liquidaciones>");
                                    }
                                }
                            }
                            sbDetalle.AppendLine("<MntTotal>" + det0.MontoTotal?.ToString() + "</MntTotal>");
                            if (det0.MontoIVANoRetenido.ToString() != "") sbDetalle.AppendLine("<IVANoRetenido>" + det0.MontoIVANoRetenido?.ToString() + "</IVANoRetenido>");
                            if (det0.MontoNoFacturable.ToString() != "") sbDetalle.AppendLine("<MntNoFact>" + det0.MontoNoFacturable?.ToString() + "</MntNoFact>");
                            if (det0.MontoPeriodo.ToString() != "") sbDetalle.AppendLine("<MntPeriodo>" + det0.MontoPeriodo?.ToString() + "</MntPeriodo>");
                            if (det0.MontoExentoPasajesNacionales.ToString() != "") sbDetalle.AppendLine("<PsjNac>" + det0.MontoExentoPasajesNacionales?.ToString() + "</PsjNac>");
                            if (det0.MontoExentoPasajesInternacionales.ToString() != "") sbDetalle.AppendLine("<PsjInt>" + det0.MontoExentoPasajesInternacionales?.ToString() + "</PsjInt>");
                        }
                        sbDetalle.AppendLine("</Detalle>");
                    }
                }
            }
            return sbDetalle.ToString();
        }
        /// <summary>
        /// Returns a new instance and leaves this one unchanged. The given document is modified
        /// when it lacks TmstFirma, and the new instance's LibroXML refers to that same document.
        /// With soloXML true, only EnvioID, TimeStampFirma and LibroXML are filled.
        /// </summary>
        public LibroCompraVenta leerLibroCompraVentaXML(XmlDocument libro, bool soloXML)
        {
            // XPath 1.0 cannot match default-namespace elements without a prefix, so the SiiDte
            // namespace is bound to sii for the queries below. The prefix is local to this
            // manager.
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(libro.NameTable);
            namespaceManager.AddNamespace("sii", "http://www.sii.cl/SiiDte");
            LibroCompraVenta libroCompraVenta = new LibroCompraVenta();

            // nodosBase is the list holding just the root element, and it is handed to every
            // Helper.BuscarNodoPorNombre lookup below.
            XmlNodeList nodosBase = libro.SelectNodes("/*", namespaceManager);
            // Assigning through the EnvioID setter applies its rules to the attribute text. An
            // empty ID or one over 50 characters throws, and the text "null" becomes DBNull.Value.
            libroCompraVenta.EnvioID = Helper.BuscarNodoPorNombre(nodosBase, "EnvioLibro").Attributes["ID"].Value;

            // When no TmstFirma is found, one is created in the caller's document before the
            // timestamp is read.
            if (Helper.BuscarNodoPorNombre(nodosBase, "TmstFirma") == null)
            {
                XmlNode envioLibro = (XmlNode)libro.SelectSingleNode("//sii:LibroCompraVenta//sii:EnvioLibro", namespaceManager);
                // Creating the element with EnvioLibro's namespace URI keeps it in the SiiDte
                // namespace. It is therefore serialized without an extra xmlns, like its siblings.
                XmlNode tmstFirmaNuevo = libro.CreateNode(XmlNodeType.Element, "TmstFirma", envioLibro.NamespaceURI);
                // The filler value is the local clock at read time, in the same pattern the
                // TimeStampFirma setter produces.
                tmstFirmaNuevo.InnerText = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                envioLibro.AppendChild(tmstFirmaNuevo);
                // The newline text node after it keeps the closing EnvioLibro tag on its own line,
                // as AppendLine does when building.
                envioLibro.AppendChild(libro.CreateTextNode("\n"));
            }
            // This lookup searches from the same root node that may just have received the new
            // child. The setter then re-parses the text, and a value DateTime.Parse cannot read
            // throws.
            libroCompraVenta.TimeStampFirma = Helper.BuscarNodoPorNombre(nodosBase, "TmstFirma").InnerText;
            // LibroXML is the caller's XmlDocument itself, not a copy, so later changes through
            // either reference are seen by both.
            libroCompraVenta.LibroXML = libro;
            // Everything below is skipped when soloXML is true, leaving Caratula and the three
            // lists null.
            if (!soloXML)
            {
                // CARATULA
                LCV_Caratula libroCompraVentaCaratula = new LCV_Caratula();
                // These eight caratula elements are treated as required: their InnerText is read
                // without a null test.
                libroCompraVentaCaratula.RutEmisorLibro = Helper.BuscarNodoPorNombre(nodosBase, "RutEmisorLibro").InnerText;
                libroCompraVentaCaratula.RutEnvia = Helper.BuscarNodoPorNombre(nodosBase, "RutEnvia").InnerText;
                libroCompraVentaCaratula.PeriodoTributario = Helper.BuscarNodoPorNombre(nodosBase, "PeriodoTributario").InnerText;
                libroCompraVentaCaratula.FechaResolucion = Helper.BuscarNodoPorNombre(nodosBase, "FchResol").InnerText;
                libroCompraVentaCaratula.NumeroResolucion = Helper.BuscarNodoPorNombre(nodosBase, "NroResol").InnerText;
                // The text stored here decides, for every totals and detail node below, which
                // field set is read.
                libroCompraVentaCaratula.TipoOperacion = Helper.BuscarNodoPorNombre(nodosBase, "TipoOperacion").InnerText;
                libroCompraVentaCaratula.TipoLibro = Helper.BuscarNodoPorNombre(nodosBase, "TipoLibro").InnerText;
                libroCompraVentaCaratula.TipoEnvio = Helper.BuscarNodoPorNombre(nodosBase, "TipoEnvio").InnerText;
                // Each optional element is looked up twice, once to test and once to read. When it
                // is absent, the property keeps its default.
                if (Helper.BuscarNodoPorNombre(nodosBase, "NroSegmento") != null) libroCompraVentaCaratula.NumeroSegmento = Helper.BuscarNodoPorNombre(nodosBase, "NroSegmento").InnerText;
                if (Helper.BuscarNodoPorNombre(nodosBase, "FolioNotificacion") != null) libroCompraVentaCaratula.FolioNotificacion = Helper.BuscarNodoPorNombre(nodosBase, "FolioNotificacion").InnerText;
                if (Helper.BuscarNodoPorNombre(nodosBase, "CodAutRec") != null) libroCompraVentaCaratula.CodigoAutorizacionReemplazo = Helper.BuscarNodoPorNombre(nodosBase, "CodAutRec").InnerText;
                libroCompraVenta.Caratula = libroCompraVentaCaratula;

                // Totales Segmento
                List<LCV_TotalesSegmento> seg_TotalesSegmento = new List<LCV_TotalesSegmento>();
                // The absolute path matches only TotalesSegmento elements directly under
                // ResumenSegmento under EnvioLibro. A document without ResumenSegmento yields an
                // empty list, not null.
                foreach (XmlNode nodoTotSeg in libro.SelectNodes("/sii:LibroCompraVenta/sii:EnvioLibro/sii:ResumenSegmento/sii:TotalesSegmento", namespaceManager))
                {
                    LCV_TotalesSegmento totalesSegmento = new LCV_TotalesSegmento();
                    // The XmlNode indexer returns the first child element with that name, or null.
                    // Required children such as TpoDoc are read without a check, so a missing one
                    // raises NullReferenceException and aborts the whole read.
                    totalesSegmento.TipoDocumento = nodoTotSeg["TpoDoc"].InnerText;
                    // The comparison is an ordinal, case-sensitive match against the text form of
                    // COMPRA. Any other text matches neither branch and leaves the item with only
                    // TipoDocumento set, even one differing only in letter case.
                    if (libroCompraVentaCaratula.TipoOperacion.ToString() == Tipos.TipoOperacion.COMPRA.ToString())
                    {
                        // In purchase segments TpoImp is read as optional. TotDoc, TotMntExe,
                        // TotMntNeto, TotMntIVA and TotMntTotal are required.
                        if (nodoTotSeg["TpoImp"] != null) totalesSegmento.TipoImpuesto = nodoTotSeg["TpoImp"].InnerText;
                        totalesSegmento.CantidadTotalDocumentos = nodoTotSeg["TotDoc"].InnerText;
                        if (nodoTotSeg["TotAnulado"] != null) totalesSegmento.CantidadTotalAnulado = nodoTotSeg["TotAnulado"].InnerText;
                        if (nodoTotSeg["TotOpExe"] != null) totalesSegmento.CantidadDocumentosExentos = nodoTotSeg["TotOpExe"].InnerText;
                        totalesSegmento.TotalMontoExento = nodoTotSeg["TotMntExe"].InnerText;
                        totalesSegmento.TotalMontoNeto = nodoTotSeg["TotMntNeto"].InnerText;
                        if (nodoTotSeg["TotOpIVARec"] != null) totalesSegmento.CantidadDocumentosIVARecuperable = nodoTotSeg["TotOpIVARec"].InnerText;
                        totalesSegmento.TotalMontoIVA = nodoTotSeg["TotMntIVA"].InnerText;
                        if (nodoTotSeg["TotOpActivoFijo"] != null) totalesSegmento.CantidadDocumentosActivoFijo = nodoTotSeg["TotOpActivoFijo"].InnerText;
                        if (nodoTotSeg["TotMntActivoFijo"] != null) totalesSegmento.TotalMontoNetoActivoFijo = nodoTotSeg["TotMntActivoFijo"].InnerText;
                        if (nodoTotSeg["TotMntIVAActivoFijo"] != null) totalesSegmento.TotalMontoIVAActivoFijo = nodoTotSeg["TotMntIVAActivoFijo"].InnerText;
                        List<LCV_TablaIVAnoRecuperable> seg_ListaIVAnoRecuperable = new List<LCV_TablaIVAnoRecuperable>();
                        // Only the TotIVANoRec entries of the current TotalesSegmento are read.
                        foreach(XmlNode nodoivaNoRec in nodoTotSeg.SelectNodes("sii:TotIVANoRec", namespaceManager))
                        {
                            LCV_TablaIVAnoRecuperable tabIVAnoRec = new LCV_TablaIVAnoRecuperable();
                            tabIVAnoRec.CodigoIVANoRecuperable = nodoivaNoRec["CodIVANoRec"].InnerText;
                            if (nodoivaNoRec["TotOpIVANoRec"] != null) tabIVAnoRec.CantidadDocumentosIVANoRecuperable = nodoivaNoRec["TotOpIVANoRec"].InnerText;
                            tabIVAnoRec.TotalMontoIVANoRecuperable = nodoivaNoRec["TotMntIVANoRec"].InnerText;
                            seg_ListaIVAnoRecuperable.Add(tabIVAnoRec);
                        }
                        // The list is assigned even when empty, so after a read a purchase
                        // segment's TablaIVANoRecuperable is never null.
                        totalesSegmento.TablaIVANoRecuperable = seg_ListaIVAnoRecuperable;
                        if (nodoTotSeg["TotOpIVAUsoComun"] != null) totalesSegmento.CantidadDocumentosIVAUsoComun = nodoTotSeg["TotOpIVAUsoComun"].InnerText;
                        if (nodoTotSeg["TotIVAUsoComun"] != null) totalesSegmento.TotalMontoIVAUsoComun = nodoTotSeg["TotIVAUsoComun"].InnerText;
                        List<LCV_TablaImpuestosRecargos> seg_ListaOtrosImpRecargos = new List<LCV_TablaImpuestosRecargos>();
                        // The other-tax blocks are read the same way, from the current segment.
                        // CodImp and TotMntImp must be present in every block.
                        foreach (XmlNode nodoOtrosImp in nodoTotSeg.SelectNodes("sii:TotOtrosImp", namespaceManager)) seg_ListaOtrosImpRecargos.Add(new LCV_TablaImpuestosRecargos() { CodigoImpuestoRecargo = nodoOtrosImp["CodImp"].InnerText, TotalMontoImpuestoRecargo = nodoOtrosImp["TotMntImp"].InnerText });
                        totalesSegmento.TablaImpuestosORecargos = seg_ListaOtrosImpRecargos;
                        if (nodoTotSeg["TotImpSinCredito"] != null) totalesSegmento.TotalImpuestoSinCredito = nodoTotSeg["TotImpSinCredito"].InnerText;
                        totalesSegmento.TotalMontoTotal = nodoTotSeg["TotMntTotal"].InnerText;
                        if (nodoTotSeg["TotIVANoRetenido"] != null) totalesSegmento.TotalIVANoRetenido = nodoTotSeg["TotIVANoRetenido"].InnerText;
                        if (nodoTotSeg["TotTabPuros"] != null) totalesSegmento.TotalTabacoPuros = nodoTotSeg["TotTabPuros"].InnerText;
                        if (nodoTotSeg["TotTabCigarrillos"] != null) totalesSegmento.TotalTabacoCigarrillos = nodoTotSeg["TotTabCigarrillos"].InnerText;
                        if (nodoTotSeg["TotTabElaborado"] != null) totalesSegmento.TotalTabacosElaborados = nodoTotSeg["TotTabElaborado"].InnerText;
                    }
                    else if (libroCompraVentaCaratula.TipoOperacion.ToString() == Tipos.TipoOperacion.VENTA.ToString())
                    {
                        // Sale segments require TotDoc, TotMntExe, TotMntNeto, TotMntIVA and
                        // TotMntTotal, and no TpoImp is read.
                        totalesSegmento.CantidadTotalDocumentos = nodoTotSeg["TotDoc"].InnerText;
                        if (nodoTotSeg["TotAnulado"] != null) totalesSegmento.CantidadTotalAnulado = nodoTotSeg["TotAnulado"].InnerText;
                        if (nodoTotSeg["TotOpExe"] != null) totalesSegmento.CantidadDocumentosExentos = nodoTotSeg["TotOpExe"].InnerText;
                        totalesSegmento.TotalMontoExento = nodoTotSeg["TotMntExe"].InnerText;
                        totalesSegmento.TotalMontoNeto = nodoTotSeg["TotMntNeto"].InnerText;
                        totalesSegmento.TotalMontoIVA = nodoTotSeg["TotMntIVA"].InnerText;
                        if (nodoTotSeg["TotIVAFueraPlazo"] != null) totalesSegmento.TotalIVAFueraPlazo = nodoTotSeg["TotIVAFueraPlazo"].InnerText;
                        if (nodoTotSeg["TotIVAPropio"] != null) totalesSegmento.TotalIVAPropio = nodoTotSeg["TotIVAPropio"].InnerText;
                        if (nodoTotSeg["TotIVATerceros"] != null) totalesSegmento.TotalIVATerceros = nodoTotSeg["TotIVATerceros"].InnerText;
                        if (nodoTotSeg["TotLey18211"] != null) totalesSegmento.TotalLey18211 = nodoTotSeg["TotLey18211"].InnerText;
                        List<LCV_TablaImpuestosRecargos> seg_ListaOtrosImpRecargos = new List<LCV_TablaImpuestosRecargos>();
                        foreach (XmlNode nodoOtrosImp in nodoTotSeg.SelectNodes("sii:TotOtrosImp", namespaceManager)) seg_ListaOtrosImpRecargos.Add(new LCV_TablaImpuestosRecargos() { CodigoImpuestoRecargo = nodoOtrosImp["CodImp"].InnerText, TotalMontoImpuestoRecargo = nodoOtrosImp["TotMntImp"].InnerText });
                        totalesSegmento.TablaImpuestosORecargos = seg_ListaOtrosImpRecargos;
                        // The count element decides whether the pair is read. When the count is
                        // present the amount element must be present too, or the read fails with
                        // NullReferenceException.
                        if (nodoTotSeg["TotOpIVARetTotal"] != null)
                        {
                            totalesSegmento.CantidadDocumentosIVARetenidoTotal = nodoTotSeg["TotOpIVARetTotal"].InnerText;
                            totalesSegmento.TotalMontoIVARetenidoTotal = nodoTotSeg["TotIVARetTotal"].InnerText;
                        }
                        if (nodoTotSeg["TotOpIVARetParcial"] != null)
                        {
                            totalesSegmento.CantidadDocumentosIVARetenidoParcial = nodoTotSeg["TotOpIVARetParcial"].InnerText;
                            totalesSegmento.TotalMontoIVARetenidoParcial = nodoTotSeg["TotIVARetParcial"].InnerText;
                        }
                        if (nodoTotSeg["TotCredEC"] != null) totalesSegmento.TotalCreditoEmpresasConstructoras = nodoTotSeg["TotCredEC"].InnerText;
                        if (nodoTotSeg["TotDepEnvase"] != null) totalesSegmento.TotalMontoDepositoEnvases = nodoTotSeg["TotDepEnvase"].InnerText;
                        List<LCV_TablaLiquidaciones> seg_ListaLiquidaciones = new List<LCV_TablaLiquidaciones>();
                        // Each liquidation child is optional in segment totals, as in the writer.
                        // An entry with none of them still adds an empty LCV_TablaLiquidaciones to
                        // the list.
                        foreach (XmlNode nodo in nodoTotSeg.SelectNodes("sii:TotLiquidaciones", namespaceManager))
                        {
                            LCV_TablaLiquidaciones tabLiquidaciones = new LCV_TablaLiquidaciones();
                            if (nodo["TotValComNeto"] != null) tabLiquidaciones.TotalValorNetoComisiones = nodo["TotValComNeto"].InnerText;
                            if (nodo["TotValComExe"] != null) tabLiquidaciones.TotalValorExentoComisiones = nodo["TotValComExe"].InnerText;
                            if (nodo["TotValComIVA"] != null) tabLiquidaciones.TotalValorIVAComisiones = nodo["TotValComIVA"].InnerText;
                            seg_ListaLiquidaciones.Add(tabLiquidaciones);
                        }
                        totalesSegmento.TablaLiquidaciones = seg_ListaLiquidaciones;
                        totalesSegmento.TotalMontoTotal = nodoTotSeg["TotMntTotal"].InnerText;
                        // The same pairing applies to TotOpIVANoRetenido and TotIVANoRetenido.
                        if (nodoTotSeg["TotOpIVANoRetenido"] != null)
                        {
                            totalesSegmento.CantidadDocumentosIVANoRetenido = nodoTotSeg["TotOpIVANoRetenido"].InnerText;
                            totalesSegmento.TotalIVANoRetenido = nodoTotSeg["TotIVANoRetenido"].InnerText;
                        }
                        if (nodoTotSeg["TotMntNoFact"] != null) totalesSegmento.TotalMontoNoFacturable = nodoTotSeg["TotMntNoFact"].InnerText;
                        if (nodoTotSeg["TotMntPeriodo"] != null) totalesSegmento.TotalMontoPeriodo = nodoTotSeg["TotMntPeriodo"].InnerText;
                        if (nodoTotSeg["TotPsjNac"] != null) totalesSegmento.TotalExentoPasajesNacionales = nodoTotSeg["TotPsjNac"].InnerText;
                        if (nodoTotSeg["TotPsjInt"] != null) totalesSegmento.TotalExentoPasajesInternacionales = nodoTotSeg["TotPsjInt"].InnerText;
                    }
                    // Each TotalesSegmento node adds exactly one item in document order, whether
                    // or not a branch matched.
                    seg_TotalesSegmento.Add(totalesSegmento);
                }
                libroCompraVenta.TotalesSegmento = seg_TotalesSegmento;

                // Totales Periodo
                List<LCV_TotalesPeriodo> seg_TotalesPeriodo = new List<LCV_TotalesPeriodo>();
                XmlNodeList totPer = libro.SelectNodes("/sii:LibroCompraVenta/sii:EnvioLibro/sii:ResumenPeriodo/sii:TotalesPeriodo", namespaceManager);
                // Period totals are read the same way as segment totals, with a fresh query over
                // ResumenPeriodo.
                foreach (XmlNode nodoTotPer in libro.SelectNodes("/sii:LibroCompraVenta/sii:EnvioLibro/sii:ResumenPeriodo/sii:TotalesPeriodo", namespaceManager))
                {
                    LCV_TotalesPeriodo totalesPeriodo = new LCV_TotalesPeriodo();
                    totalesPeriodo.TipoDocumento = nodoTotPer["TpoDoc"].InnerText;
                    if (libroCompraVentaCaratula.TipoOperacion.ToString() == Tipos.TipoOperacion.COMPRA.ToString())
                    {
                        // For purchase periods only TpoDoc, TotDoc and TotMntTotal are required.
                        // TotMntExe, TotMntNeto and TotMntIVA are optional, as in the period
                        // writer.
                        if (nodoTotPer["TpoImp"] != null) totalesPeriodo.TipoImpuesto = nodoTotPer["TpoImp"].InnerText;
                        totalesPeriodo.CantidadTotalDocumentos = nodoTotPer["TotDoc"].InnerText;
                        if (nodoTotPer["TotAnulado"] != null) totalesPeriodo.CantidadTotalAnulado = nodoTotPer["TotAnulado"].InnerText;
                        if (nodoTotPer["TotOpExe"] != null) totalesPeriodo.CantidadDocumentosExentos = nodoTotPer["TotOpExe"].InnerText;
                        if (nodoTotPer["TotMntExe"] != null) totalesPeriodo.TotalMontoExento = nodoTotPer["TotMntExe"].InnerText;
                        if (nodoTotPer["TotMntNeto"] != null) totalesPeriodo.TotalMontoNeto = nodoTotPer["TotMntNeto"].InnerText;
                        if (nodoTotPer["TotOpIVARec"] != null) totalesPeriodo.CantidadDocumentosIVARecuperable = nodoTotPer["TotOpIVARec"].InnerText;
                        if (nodoTotPer["TotMntIVA"] != null) totalesPeriodo.TotalMontoIVA = nodoTotPer["TotMntIVA"].InnerText;
                        // Each fixed-asset element is read on its own presence, though the period
                        // writer emits them together.
                        if (nodoTotPer["TotOpActivoFijo"] != null) totalesPeriodo.CantidadDocumentosActivoFijo = nodoTotPer["TotOpActivoFijo"].InnerText;
                        if (nodoTotPer["TotMntActivoFijo"] != null) totalesPeriodo.TotalMontoNetoActivoFijo = nodoTotPer["TotMntActivoFijo"].InnerText;
                        if (nodoTotPer["TotMntIVAActivoFijo"] != null) totalesPeriodo.TotalMontoIVAActivoFijo = nodoTotPer["TotMntIVAActivoFijo"].InnerText;
                        List<LCV_TablaIVAnoRecuperable> seg_ListaIVAnoRecuperable = new List<LCV_TablaIVAnoRecuperable>();
                        // As in the segment totals, each period gets only its own entries.
                        foreach (XmlNode nodoivaNoRec in nodoTotPer.SelectNodes("sii:TotIVANoRec", namespaceManager))
                        {
                            LCV_TablaIVAnoRecuperable tabIVAnoRec = new LCV_TablaIVAnoRecuperable();
                            tabIVAnoRec.CodigoIVANoRecuperable = nodoivaNoRec["CodIVANoRec"].InnerText;
                            if (nodoivaNoRec["TotOpIVANoRec"] != null) tabIVAnoRec.CantidadDocumentosIVANoRecuperable = nodoivaNoRec["TotOpIVANoRec"].InnerText;
                            tabIVAnoRec.TotalMontoIVANoRecuperable = nodoivaNoRec["TotMntIVANoRec"].InnerText;
                            seg_ListaIVAnoRecuperable.Add(tabIVAnoRec);
                        }
                        totalesPeriodo.TablaIVANoRecuperable = seg_ListaIVAnoRecuperable;
                        if (nodoTotPer["TotOpIVAUsoComun"] != null) totalesPeriodo.CantidadDocumentosIVAUsoComun = nodoTotPer["TotOpIVAUsoComun"].InnerText;
                        if (nodoTotPer["TotIVAUsoComun"] != null) totalesPeriodo.TotalMontoIVAUsoComun = nodoTotPer["TotIVAUsoComun"].InnerText;
                        // FctProp and TotCredIVAUsoComun are read only for purchase periods, the
                        // one place the writer produces them.
                        if (nodoTotPer["FctProp"] != null) totalesPeriodo.FactorProporcionalidadIVA = nodoTotPer["FctProp"].InnerText;
                        if (nodoTotPer["TotCredIVAUsoComun"] != null) totalesPeriodo.TotalCreditoIVAUsoComun = nodoTotPer["TotCredIVAUsoComun"].InnerText;
                        List<LCV_TablaImpuestosRecargos> seg_ListaOtrosImpRecargos = new List<LCV_TablaImpuestosRecargos>();
                        foreach (XmlNode nodoOtrosImp in nodoTotPer.SelectNodes("sii:TotOtrosImp", namespaceManager)) seg_ListaOtrosImpRecargos.Add(new LCV_TablaImpuestosRecargos() { CodigoImpuestoRecargo = nodoOtrosImp["CodImp"].InnerText, TotalMontoImpuestoRecargo = nodoOtrosImp["TotMntImp"].InnerText });
                        totalesPeriodo.TablaImpuestosORecargos = seg_ListaOtrosImpRecargos;
                        if (nodoTotPer["TotImpSinCredito"] != null) totalesPeriodo.TotalImpuestoSinCredito = nodoTotPer["TotImpSinCredito"].InnerText;
                        totalesPeriodo.TotalMontoTotal = nodoTotPer["TotMntTotal"].InnerText;
                        if (nodoTotPer["TotIVANoRetenido"] != null) totalesPeriodo.TotalIVANoRetenido = nodoTotPer["TotIVANoRetenido"].InnerText;
                        if (nodoTotPer["TotTabPuros"] != null) totalesPeriodo.TotalTabacoPuros = nodoTotPer["TotTabPuros"].InnerText;
                        if (nodoTotPer["TotTabCigarrillos"] != null) totalesPeriodo.TotalTabacoCigarrillos = nodoTotPer["TotTabCigarrillos"].InnerText;
                        if (nodoTotPer["TotTabElaborado"] != null) totalesPeriodo.TotalTabacosElaborados = nodoTotPer["TotTabElaborado"].InnerText;
                        // TotImpVehiculo is read only for purchase periods.
                        if (nodoTotPer["TotImpVehiculo"] != null) totalesPeriodo.TotalImpuestoVehiculos = nodoTotPer["TotImpVehiculo"].InnerText;
                    }
                    else if(libroCompraVentaCaratula.TipoOperacion.ToString() == Tipos.TipoOperacion.VENTA.ToString())
                    {
                        // Sale periods require the same five totals as sale segments.
                        totalesPeriodo.CantidadTotalDocumentos = nodoTotPer["TotDoc"].InnerText;
                        if (nodoTotPer["TotAnulado"] != null) totalesPeriodo.CantidadTotalAnulado = nodoTotPer["TotAnulado"].InnerText;
                        if (nodoTotPer["TotOpExe"] != null) totalesPeriodo.CantidadDocumentosExentos = nodoTotPer["TotOpExe"].InnerText;
                        totalesPeriodo.TotalMontoExento = nodoTotPer["TotMntExe"].InnerText;
                        totalesPeriodo.TotalMontoNeto = nodoTotPer["TotMntNeto"].InnerText;
                        totalesPeriodo.TotalMontoIVA = nodoTotPer["TotMntIVA"].InnerText;
                        if (nodoTotPer["TotIVAFueraPlazo"] != null) totalesPeriodo.TotalIVAFueraPlazo = nodoTotPer["TotIVAFueraPlazo"].InnerText;
                        if (nodoTotPer["TotIVAPropio"] != null) totalesPeriodo.TotalIVAPropio = nodoTotPer["TotIVAPropio"].InnerText;
                        if (nodoTotPer["TotIVATerceros"] != null) totalesPeriodo.TotalIVATerceros = nodoTotPer["TotIVATerceros"].InnerText;
                        if (nodoTotPer["TotLey18211"] != null) totalesPeriodo.TotalLey18211 = nodoTotPer["TotLey18211"].InnerText;
                        List<LCV_TablaImpuestosRecargos> seg_ListaOtrosImpRecargos = new List<LCV_TablaImpuestosRecargos>();
                        foreach (XmlNode nodoOtrosImp in nodoTotPer.SelectNodes("sii:TotOtrosImp", namespaceManager)) seg_ListaOtrosImpRecargos.Add(new LCV_TablaImpuestosRecargos() { CodigoImpuestoRecargo = nodoOtrosImp["CodImp"].InnerText, TotalMontoImpuestoRecargo = nodoOtrosImp["TotMntImp"].InnerText });
                        totalesPeriodo.TablaImpuestosORecargos = seg_ListaOtrosImpRecargos;
                        if (nodoTotPer["TotOpIVARetTotal"] != null)
                        {
                            totalesPeriodo.CantidadDocumentosIVARetenidoTotal = nodoTotPer["TotOpIVARetTotal"].InnerText;
                            totalesPeriodo.TotalMontoIVARetenidoTotal = nodoTotPer["TotIVARetTotal"].InnerText;
                        }
                        if (nodoTotPer["TotOpIVARetParcial"] != null)
                        {
                            totalesPeriodo.CantidadDocumentosIVARetenidoParcial = nodoTotPer["TotOpIVARetParcial"].InnerText;
                            totalesPeriodo.TotalMontoIVARetenidoParcial = nodoTotPer["TotIVARetParcial"].InnerText;
                        }
                        if (nodoTotPer["TotCredEC"] != null) totalesPeriodo.TotalCreditoEmpresasConstructoras = nodoTotPer["TotCredEC"].InnerText;
                        if (nodoTotPer["TotDepEnvase"] != null) totalesPeriodo.TotalMontoDepositoEnvases = nodoTotPer["TotDepEnvase"].InnerText;
                        List<LCV_TablaLiquidaciones> seg_ListaLiquidaciones = new List<LCV_TablaLiquidaciones>();
                        // The liquidation children are read as optional here, although the period
                        // writer always emits all three.
                        foreach (XmlNode nodoLiquidac in nodoTotPer.SelectNodes("sii:TotLiquidaciones", namespaceManager))
                        {
                            LCV_TablaLiquidaciones tabLiquidaciones = new LCV_TablaLiquidaciones();
                            if (nodoLiquidac["TotValComNeto"] != null) tabLiquidaciones.TotalValorNetoComisiones = nodoLiquidac["TotValComNeto"].InnerText;
                            if (nodoLiquidac["TotValComExe"] != null) tabLiquidaciones.TotalValorExentoComisiones = nodoLiquidac["TotValComExe"].InnerText;
                            if (nodoLiquidac["TotValComIVA"] != null) tabLiquidaciones.TotalValorIVAComisiones = nodoLiquidac["TotValComIVA"].InnerText;
                            seg_ListaLiquidaciones.Add(tabLiquidaciones);
                        }
                        totalesPeriodo.TablaLiquidaciones = seg_ListaLiquidaciones;
                        totalesPeriodo.TotalMontoTotal = nodoTotPer["TotMntTotal"].InnerText;
                        if (nodoTotPer["TotOpIVANoRetenido"] != null)
                        {
                            totalesPeriodo.CantidadDocumentosIVANoRetenido = nodoTotPer["TotOpIVANoRetenido"].InnerText;
                            totalesPeriodo.TotalIVANoRetenido = nodoTotPer["TotIVANoRetenido"].InnerText;
                        }
                        if (nodoTotPer["TotMntNoFact"] != null) totalesPeriodo.TotalMontoNoFacturable = nodoTotPer["TotMntNoFact"].InnerText;
                        if (nodoTotPer["TotMntPeriodo"] != null) totalesPeriodo.TotalMontoPeriodo = nodoTotPer["TotMntPeriodo"].InnerText;
                        if (nodoTotPer["TotPsjNac"] != null) totalesPeriodo.TotalExentoPasajesNacionales = nodoTotPer["TotPsjNac"].InnerText;
                        if (nodoTotPer["TotPsjInt"] != null) totalesPeriodo.TotalExentoPasajesInternacionales = nodoTotPer["TotPsjInt"].InnerText;
                    }
                    seg_TotalesPeriodo.Add(totalesPeriodo);
                }
                libroCompraVenta.TotalesPeriodo = seg_TotalesPeriodo;

                // Detalle
                List<LCV_Detalle> seg_Detalle = new List<LCV_Detalle>();
                // Detail lines are read from Detalle elements directly under EnvioLibro, one
                // LCV_Detalle per node.
                foreach (XmlNode nodoDet in libro.SelectNodes("/sii:LibroCompraVenta/sii:EnvioLibro/sii:Detalle", namespaceManager))
                {
                    LCV_Detalle libroDet = new LCV_Detalle();
                    // Only TpoDoc and NroDoc are required in every line; all other header fields
                    // are optional.
                    libroDet.TipoDocumento = nodoDet["TpoDoc"].InnerText;
                    if (nodoDet["Emisor"] != null) libroDet.ExcepcionEmisorReceptor = nodoDet["Emisor"].InnerText;
                    libroDet.NumeroDocumento = nodoDet["NroDoc"].InnerText;
                    if (nodoDet["Anulado"] != null) libroDet.FolioAnulado = nodoDet["Anulado"].InnerText;
                    if (nodoDet["Operacion"] != null) libroDet.Operacion = nodoDet["Operacion"].InnerText;
                    // In purchase lines every scalar field is optional when read. This includes
                    // FchDoc, RUTDoc and MntTotal, which the writer always emits.
                    if (libroCompraVentaCaratula.TipoOperacion.ToString() == Tipos.TipoOperacion.COMPRA.ToString())
                    {
                        if (nodoDet["TpoImp"] != null) libroDet.TipoImpuesto = nodoDet["TpoImp"].InnerText;
                        if (nodoDet["TasaImp"] != null) libroDet.TasaImpuesto = nodoDet["TasaImp"].InnerText;
                        if (nodoDet["NumInt"] != null) libroDet.NumeroInterno = nodoDet["NumInt"].InnerText;
                        if (nodoDet["FchDoc"] != null) libroDet.FechaDocumento = nodoDet["FchDoc"].InnerText;
                        if (nodoDet["CdgSIISucur"] != null) libroDet.CodigoSucursal = nodoDet["CdgSIISucur"].InnerText;
                        if (nodoDet["RUTDoc"] != null) libroDet.RutAsociado = nodoDet["RUTDoc"].InnerText;
                        if (nodoDet["RznSoc"] != null) libroDet.RazonSocial = nodoDet["RznSoc"].InnerText;
                        if (nodoDet["MntExe"] != null) libroDet.MontoExento = nodoDet["MntExe"].InnerText;
                        if (nodoDet["MntNeto"] != null) libroDet.MontoNeto = nodoDet["MntNeto"].InnerText;
                        if (nodoDet["MntIVA"] != null) libroDet.MontoIVA = nodoDet["MntIVA"].InnerText;
                        if (nodoDet["MntActivoFijo"] != null) libroDet.MontoNetoActivoFijo = nodoDet["MntActivoFijo"].InnerText;
                        if (nodoDet["MntIVAActivoFijo"] != null) libroDet.MontoIVAActivoFijo = nodoDet["MntIVAActivoFijo"].InnerText;
                        List<LCV_TablaIVAnoRecuperable> det_ListaIVAnoRec = new List<LCV_TablaIVAnoRecuperable>();
                        // Each line gets only its own IVANoRec blocks. Every block needs both
                        // CodIVANoRec and MntIVANoRec.
                        foreach (XmlNode nodoIVA in nodoDet.SelectNodes("sii:IVANoRec", namespaceManager)) det_ListaIVAnoRec.Add(new LCV_TablaIVAnoRecuperable() { CodigoIVANoRecuperable = nodoIVA["CodIVANoRec"].InnerText, TotalMontoIVANoRecuperable = nodoIVA["MntIVANoRec"].InnerText });
                        libroDet.TablaIVANoRecuperable = det_ListaIVAnoRec;
                        if (nodoDet["IVAUsoComun"] != null) libroDet.MontoIVAUsoComun = nodoDet["IVAUsoComun"].InnerText;
                        List<LCV_TablaImpuestosRecargos> det_ListaOtrosImpsRecargos = new List<LCV_TablaImpuestosRecargos>();
                        // Each OtrosImp block must contain CodImp, TasaImp and MntImp; a block
                        // missing any of them raises NullReferenceException.
                        foreach (XmlNode nodoOtrosImp in nodoDet.SelectNodes("sii:OtrosImp", namespaceManager)) det_ListaOtrosImpsRecargos.Add(new LCV_TablaImpuestosRecargos() { CodigoImpuestoRecargo = nodoOtrosImp["CodImp"].InnerText, TasaImpuesto = nodoOtrosImp["TasaImp"].InnerText, TotalMontoImpuestoRecargo = nodoOtrosImp["MntImp"].InnerText });
                        libroDet.TablaImpuestosRecargos = det_ListaOtrosImpsRecargos;
                        if (nodoDet["MntSinCred"] != null) libroDet.MontoSinDerechoCredito = nodoDet["MntSinCred"].InnerText;
                        if (nodoDet["MntTotal"] != null) libroDet.MontoTotal = nodoDet["MntTotal"].InnerText;
                        if (nodoDet["IVANoRetenido"] != null) libroDet.MontoIVANoRetenido = nodoDet["IVANoRetenido"].InnerText;
                        if (nodoDet["TabPuros"] != null) libroDet.TotalTabacoPuros = nodoDet["TabPuros"].InnerText;
                        if (nodoDet["TabCigarrillos"] != null) libroDet.TotalTabacoCigarrillos = nodoDet["TabCigarrillos"].InnerText;
                        if (nodoDet["TabElaborado"] != null) libroDet.TotalTabacosElaborados = nodoDet["TabElaborado"].InnerText;
                        if (nodoDet["ImpVehiculo"] != null) libroDet.ImpuestoVehiculos = nodoDet["ImpVehiculo"].InnerText;
                    }
                    else if(libroCompraVentaCaratula.TipoOperacion.ToString() == Tipos.TipoOperacion.VENTA.ToString())
                    {
                        // Sale lines also read every scalar field as optional.
                        if (nodoDet["TasaImp"] != null) libroDet.TasaImpuesto = nodoDet["TasaImp"].InnerText;
                        if (nodoDet["NumInt"] != null) libroDet.NumeroInterno = nodoDet["NumInt"].InnerText;
                        if (nodoDet["IndServicio"] != null) libroDet.IndicadorServicioPeriodico = nodoDet["IndServicio"].InnerText;
                        if (nodoDet["IndSinCosto"] != null) libroDet.VentaSinCosto = nodoDet["IndSinCosto"].InnerText;
                        if (nodoDet["FchDoc"] != null) libroDet.FechaDocumento = nodoDet["FchDoc"].InnerText;
                        if (nodoDet["CdgSIISucur"] != null) libroDet.CodigoSucursal = nodoDet["CdgSIISucur"].InnerText;
                        if (nodoDet["RUTDoc"] != null) libroDet.RutAsociado = nodoDet["RUTDoc"].InnerText;
                        if (nodoDet["RznSoc"] != null) libroDet.RazonSocial = nodoDet["RznSoc"].InnerText;
                        if (nodoDet["NumId"] != null) libroDet.IdentificadorReceptorExtranjero = nodoDet["NumId"].InnerText;
                        if (nodoDet["Nacionalidad"] != null) libroDet.Nacionalidad = nodoDet["Nacionalidad"].InnerText;
                        if (nodoDet["TpoDocRef"] != null) libroDet.TipoDocumentoReferencia = nodoDet["TpoDocRef"].InnerText;
                        if (nodoDet["FolioDocRef"] != null) libroDet.FolioDocumentoReferencia = nodoDet["FolioDocRef"].InnerText;
                        if (nodoDet["MntExe"] != null) libroDet.MontoExento = nodoDet["MntExe"].InnerText;
                        if (nodoDet["MntNeto"] != null) libroDet.MontoNeto = nodoDet["MntNeto"].InnerText;
                        if (nodoDet["MntIVA"] != null) libroDet.MontoIVA = nodoDet["MntIVA"].InnerText;
                        if (nodoDet["IVAFueraPlazo"] != null) libroDet.MontoIVAFueraPlazo = nodoDet["IVAFueraPlazo"].InnerText;
                        if (nodoDet["IVAPropio"] != null) libroDet.MontoIVAPropio = nodoDet["IVAPropio"].InnerText;
                        if (nodoDet["IVATerceros"] != null) libroDet.MontoIVATerceros = nodoDet["IVATerceros"].InnerText;
                        if (nodoDet["Ley18211"] != null) libroDet.MontoLey18211 = nodoDet["Ley18211"].InnerText;
                        List<LCV_TablaImpuestosRecargos> det_ListaOtrosImpsRecargos = new List<LCV_TablaImpuestosRecargos>();
                        // OtrosImp blocks in sale lines have the same three-child requirement as
                        // in purchase lines.
                        foreach (XmlNode nodoOtrosImp in nodoDet.SelectNodes("sii:OtrosImp", namespaceManager)) det_ListaOtrosImpsRecargos.Add(new LCV_TablaImpuestosRecargos() { CodigoImpuestoRecargo = nodoOtrosImp["CodImp"].InnerText, TasaImpuesto = nodoOtrosImp["TasaImp"].InnerText, TotalMontoImpuestoRecargo = nodoOtrosImp["MntImp"].InnerText });
                        libroDet.TablaImpuestosRecargos = det_ListaOtrosImpsRecargos;
                        if (nodoDet["IVARetTotal"] != null) libroDet.MontoIVARetenidoTotal = nodoDet["IVARetTotal"].InnerText;
                        if (nodoDet["IVARetParcial"] != null) libroDet.MontoIVARetenidoParcial = nodoDet["IVARetParcial"].InnerText;
                        if (nodoDet["CredEC"] != null) libroDet.CreditoEmpresasConstructoras = nodoDet["CredEC"].InnerText;
                        if (nodoDet["DepEnvase"] != null) libroDet.GarantiaEnvases = nodoDet["DepEnvase"].InnerText;
                        List<LCV_TablaLiquidaciones> det_ListaLiquidaciones = new List<LCV_TablaLiquidaciones>();
                        // Every Liquidaciones block must contain all four children. As with the
                        // other tables, only the blocks of this Detalle are read.
                        foreach (XmlNode nodoLiquidac in nodoDet.SelectNodes("sii:Liquidaciones", namespaceManager)) det_ListaLiquidaciones.Add(new LCV_TablaLiquidaciones() { RutEmisor = nodoLiquidac["RutEmisor"].InnerText, TotalValorNetoComisiones = nodoLiquidac["ValComNeto"].InnerText, TotalValorExentoComisiones = nodoLiquidac["ValComExe"].InnerText, TotalValorIVAComisiones = nodoLiquidac["ValComIVA"].InnerText });
                        libroDet.TablaLiquidaciones = det_ListaLiquidaciones;
                        if (nodoDet["MntTotal"] != null) libroDet.MontoTotal = nodoDet["MntTotal"].InnerText;
                        if (nodoDet["IVANoRetenido"] != null) libroDet.MontoIVANoRetenido = nodoDet["IVANoRetenido"].InnerText;
                        if (nodoDet["MntNoFact"] != null) libroDet.MontoNoFacturable = nodoDet["MntNoFact"].InnerText;
                        if (nodoDet["MntPeriodo"] != null) libroDet.MontoPeriodo = nodoDet["MntPeriodo"].InnerText;
                        if (nodoDet["PsjNac"] != null) libroDet.MontoExentoPasajesNacionales = nodoDet["PsjNac"].InnerText;
                        if (nodoDet["PsjInt"] != null) libroDet.MontoExentoPasajesInternacionales = nodoDet["PsjInt"].InnerText;
                    }
                    // Each Detalle node adds one item in document order. When no branch matches,
                    // only the header fields are filled.
                    seg_Detalle.Add(libroDet);
                }
                libroCompraVenta.Detalle = seg_Detalle;
            }
            // IncluirResumenSegmento, IncluirResumenPeriodo and IncluirDetalle stay false on the
            // returned instance. Passing it straight to getLibroCompraVenta emits only the
            // caratula and TmstFirma unless those flags are set first.
            return libroCompraVenta;
        }
    }
}
