/*
 * Builds an electronic tax document (DTE) in the SiiDte XML namespace, adds a signed TED stamp,
 * signs the whole document, and reads such a document back into objects. crearDTEXML takes a
 * header, item lines, optional global discounts or charges and references, an authorization and a
 * certificate. It writes the XML as text into a StringBuilder and parses it into three
 * XmlDocuments in turn: the unstamped document, the document with the TED built by
 * crearTimbreTEDXML, and a signed clone of that. leerDTEXML goes the other way, loading a DTE node
 * into a new instance and, unless only the XML is wanted, filling header, items, discounts,
 * references and stamp from its elements. Several single-letter codes are written as the first
 * letter of an enum member name and read back by matching that prefix.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using dte;

using System.Linq;

namespace dte
{
    /// <summary>
    /// Holds one document's parts and the XML forms made from them. The backing fields are filled
    /// either by crearDTEXML from the caller's objects or by leerDTEXML on a fresh instance. Only
    /// DTETimbradoFirmado, Certificado and Autorizacion have public setters.
    /// </summary>
    public class DTE
    {
        /// <summary>
        /// Serialized TED stamp. It is set by crearTimbreTEDXML when a document is built, or from
        /// the TED node when one is read, and stays null until one of them runs.
        /// </summary>
        private string _TimbreTED;
        /// <summary>
        /// Document as built before the stamp is added: header, items, discounts, references and
        /// commissions followed directly by TmstFirma, with no TED element.
        /// </summary>
        private XmlDocument _DTEsolo;
        /// <summary>
        /// Same text as _DTEsolo but with the TED inserted before TmstFirma. It stays unsigned
        /// because the signature is applied to a clone.
        /// </summary>
        private XmlDocument _DTETimbrado;
        /// <summary>
        /// Signed form returned by crearDTEXML. After leerDTEXML, this field and the two above
        /// refer to one shared XmlDocument, so a change made through one property is seen through
        /// the others.
        /// </summary>
        private XmlDocument _DTETimbradoFirmado;

        /// <summary>
        /// After crearDTEXML these hold the caller's own header and list objects, not copies, so
        /// later changes to those objects show through the properties. crearDTEXML can itself
        /// change the NombreItem of the item numbered 1.
        /// </summary>
        private DTE_EncabezadoDocumento _EncabezadoDocumento;
        private List<DTE_DetalleDocumento> _DetalleDocumento;
        private List<DTE_DescuentosRecargos> _DescuentoRecargos;
        private List<DTE_ReferenciaDocumento> _ReferenciaDocumento;

        /// <summary>
        /// Set by crearDTEXML. Its CAF text and LlavePrivada feed the stamp. leerDTEXML does not
        /// set it on the instance it returns.
        /// </summary>
        public Autorizacion Autorizacion { get; set; }

        public string TimbreTED
        {
            get { return _TimbreTED; }
        }

        public XmlDocument DTEsolo
        {
            get { return _DTEsolo; }
        }

        public XmlDocument DTETimbrado
        {
            get { return _DTETimbrado; }
        }

        public XmlDocument DTETimbradoFirmado
        {
            get { return _DTETimbradoFirmado; }
            set { _DTETimbradoFirmado = value; }
        }

        /// <summary>
        /// Assigned from the certificate argument of crearDTEXML. The signing step uses that
        /// argument directly, not this property.
        /// </summary>
        public X509Certificate2 Certificado { get; set; }

        public DTE_EncabezadoDocumento EncabezadoDocumento
        {
            get { return _EncabezadoDocumento; }
        }

        public List<DTE_DetalleDocumento> DetalleDocumento
        {
            get { return _DetalleDocumento; }
        }

        public List<DTE_DescuentosRecargos> DescuentoRecargos
        {
            get { return _DescuentoRecargos; }
        }

        public List<DTE_ReferenciaDocumento> ReferenciaDocumento
        {
            get { return _ReferenciaDocumento; }
        }

        /// <summary>
        /// Writes the document as text and then parses it in stages. The StringBuilder grows in a
        /// fixed order: Encabezado (IdDoc, Emisor, Receptor, optional Transporte, Totales, optional
        /// OtraMoneda), then one Detalle per item, DscRcgGlobal, Referencia and Comisiones.
        /// Optional elements are written only when the value's ToString() is non-empty, so an unset
        /// field must render as empty text; a field that prints as 0 still produces an element
        /// holding 0. Returns the signed document, which is also stored in DTETimbradoFirmado.
        /// </summary>
        public XmlDocument crearDTEXML(
            DTE_EncabezadoDocumento enc,
            List<DTE_DetalleDocumento> det,
            List<DTE_DescuentosRecargos> descRec,
            List<DTE_ReferenciaDocumento> refDoc,
            Autorizacion aut,
            X509Certificate2 certificado)
        {
            // These assignments run before the item check. A call that throws for missing items
            // therefore still replaces the certificate, authorization and header held by this
            // instance.
            Certificado = certificado;
            Autorizacion = aut;
            _EncabezadoDocumento = enc;

            // Null and empty item lists are rejected here, before any text is built; an empty list
            // would otherwise fail later, where the stamp reads det[0]. Both cases throw a plain
            // Exception.
            if (det == null) throw new Exception("El detalle del documento no puede ser nulo.");
            if (det.Count == 0) throw new Exception("El detalle del documento debe tener 1 o más ítems.");
            _DetalleDocumento = det;

            // Discounts and references may be null or empty. The writer checks both before looping
            // and emits nothing for them in either case.
            _DescuentoRecargos = descRec;
            _ReferenciaDocumento = refDoc;
            StringBuilder xmlDTE = new StringBuilder();

            xmlDTE.AppendLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            // The namespace declared on DTE is the default namespace for every element written
            // below. This is why the reader needs an XmlNamespaceManager prefix for its XPath
            // queries.
            xmlDTE.AppendLine("<DTE xmlns=\"http://www.sii.cl/SiiDte\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" version=\"1.0\">");

            // DTEid becomes the Documento ID attribute and is passed again to
            // Helper.FirmarDocumentoXml at the end, so both uses receive the same value.
            xmlDTE.AppendLine("<Documento ID=\"" + enc.DTEid + "\">");
            xmlDTE.AppendLine("<Encabezado>"); //PARTE 1 - ENCABEZADO

            // TipoDTE, Folio and FchEmis are written without checks. Fecha goes out as its text
            // form without reformatting, and the same text becomes FE in the stamp, so any
            // formatting has to be done before this call.
            xmlDTE.AppendLine("<IdDoc>");
            xmlDTE.AppendLine("<TipoDTE>" + enc.TipoDTE + "</TipoDTE>");
            xmlDTE.AppendLine("<Folio>" + enc.Folio + "</Folio>");
            xmlDTE.AppendLine("<FchEmis>" + enc.Fecha + "</FchEmis>");
            // Each optional element in this block follows one pattern: it is written as is when
            // the value's ToString() is non-empty and skipped otherwise.
            if (enc.IndicadorNoRebaja.ToString() != string.Empty) xmlDTE.AppendLine("<IndNoRebaja>" + enc.IndicadorNoRebaja + "</IndNoRebaja>");
            if (enc.TipoDespacho.ToString() != string.Empty) xmlDTE.AppendLine("<TipoDespacho>" + enc.TipoDespacho + "</TipoDespacho>");
            // IndTraslado and TpoImpresion are written only for the dispatch-guide type
            // Tipos.TipoDTE.GuiaDespachoElectronica. TipoDTE goes through Convert.ToInt32, so a
            // value that is not a number throws FormatException here.
            if (Convert.ToInt32(enc.TipoDTE) == (int)Tipos.TipoDTE.GuiaDespachoElectronica) xmlDTE.AppendLine("<IndTraslado>" + enc.TipoGuia + "</IndTraslado>");
            // TpoImpresion is the first character of the enum member's name. leerDTEXML maps it
            // back by picking the first member whose name starts with that character, so the round
            // trip holds only while each member's initial is distinct.
            if (Convert.ToInt32(enc.TipoDTE) == (int)Tipos.TipoDTE.GuiaDespachoElectronica) xmlDTE.AppendLine("<TpoImpresion>" + enc.TipoImpresion.ToString().Substring(0, 1) + "</TpoImpresion>");
            if (enc.IndicadorServicio.ToString() != string.Empty) xmlDTE.AppendLine("<IndServicio>" + enc.IndicadorServicio + "</IndServicio>");
            // MntBruto is written only when the value is not empty and is a number other than zero.
            if (enc.IndicadorMontosBrutos.ToString() != string.Empty && Convert.ToInt32(enc.IndicadorMontosBrutos) != 0) xmlDTE.AppendLine("<MntBruto>" + enc.IndicadorMontosBrutos + "</MntBruto>");
            if (enc.TipoTransaccionVenta.ToString() != string.Empty) xmlDTE.AppendLine("<TpoTranVenta>" + enc.TipoTransaccionVenta + "</TpoTranVenta>");
            if (enc.FormaPago.ToString() != string.Empty) xmlDTE.AppendLine("<FmaPago>" + enc.FormaPago + "</FmaPago>");
            if (enc.TerminosPagoDias.ToString() != string.Empty) xmlDTE.AppendLine("<TermPagoDias>" + enc.TerminosPagoDias + "</TermPagoDias>");
            // FchVenc is converted with Convert.ToDateTime, which parses strings with the current
            // culture, and rewritten as yyyy-MM-dd. Any time part is dropped, and text that does
            // not parse as a date throws FormatException.
            if (enc.FechaVencimiento.ToString() != string.Empty) xmlDTE.AppendLine("<FchVenc>" + Convert.ToDateTime(enc.FechaVencimiento).ToString("yyyy-MM-dd") + "</FchVenc>");
            xmlDTE.AppendLine("</IdDoc>");

            xmlDTE.AppendLine("<Emisor>");
            xmlDTE.AppendLine("<RUTEmisor>" + enc.RutEmisor + "</RUTEmisor>");
            // Free-text name and address fields pass through Helper.ConvertirCaracterXML before
            // being placed between tags. Codes, RUTs and amounts are concatenated as they are.
            xmlDTE.AppendLine("<RznSoc>" + Helper.ConvertirCaracterXML(enc.RazonSocialEmisor.ToString()) + "</RznSoc>");
            xmlDTE.AppendLine("<GiroEmis>" + Helper.ConvertirCaracterXML(enc.GiroEmisor.ToString()) + "</GiroEmis>");
            xmlDTE.AppendLine("<Acteco>" + enc.CodigoActividadEconomica + "</Acteco>");
            //a.	CODIGO DE TRASLADO: 5.- Factura de Feria - 6.- Venta a Zona Franca Primaria
            if (Convert.ToInt32(enc.TipoDTE) == (int)Tipos.TipoDTE.GuiaDespachoElectronica)
                if (enc.TipoEmisorTrasladoExcepcional.ToString() != string.Empty)
                {
                    // Reached only when both conditions hold: the dispatch-guide type and a
                    // non-empty TipoEmisorTrasladoExcepcional. FolioAut and FchAut are then
                    // written even when empty.
                    xmlDTE.AppendLine("<CdgTraslado>" + enc.TipoEmisorTrasladoExcepcional + "</CdgTraslado>");
                    xmlDTE.AppendLine("<FolioAut>" + enc.FolioAutorizacion + "</FolioAut>");
                    xmlDTE.AppendLine("<FchAut>" + enc.FechaFolioAutorizacion + "</FchAut>");
                }
            if (enc.CodigoSucursalSII.ToString() != string.Empty) xmlDTE.AppendLine("<CdgSIISucur>" + enc.CodigoSucursalSII + "</CdgSIISucur>");
            xmlDTE.AppendLine("<DirOrigen>" + Helper.ConvertirCaracterXML(enc.DireccionEmisor.ToString()) + "</DirOrigen>");
            xmlDTE.AppendLine("<CmnaOrigen>" + Helper.ConvertirCaracterXML(enc.ComunaEmisor.ToString()) + "</CmnaOrigen>");
            xmlDTE.AppendLine("<CiudadOrigen>" + Helper.ConvertirCaracterXML(enc.CiudadEmisor.ToString()) + "</CiudadOrigen>");
            if (enc.RutMandante.ToString() != string.Empty) xmlDTE.AppendLine("<RUTMandante>" + enc.RutMandante + "</RUTMandante>");
            xmlDTE.AppendLine("</Emisor>");

            xmlDTE.AppendLine("<Receptor>");
            xmlDTE.AppendLine("<RUTRecep>" + enc.RutReceptor + "</RUTRecep>");
            // Unlike the other receiver fields, the company name goes through
            // Helper.ConvertirCaracterSII. The stamp applies the same helper to its RSR copy of
            // this name.
            xmlDTE.AppendLine("<RznSocRecep>" + Helper.ConvertirCaracterSII(enc.RazonSocialReceptor.ToString()) + "</RznSocRecep>");
            xmlDTE.AppendLine("<GiroRecep>" + Helper.ConvertirCaracterXML(enc.GiroReceptor.ToString()) + "</GiroRecep>");
            xmlDTE.AppendLine("<DirRecep>" + Helper.ConvertirCaracterXML(enc.DireccionReceptor.ToString()) + "</DirRecep>");
            xmlDTE.AppendLine("<CmnaRecep>" + Helper.ConvertirCaracterXML(enc.ComunaReceptor.ToString()) + "</CmnaRecep>");
            xmlDTE.AppendLine("<CiudadRecep>" + Helper.ConvertirCaracterXML(enc.CiudadReceptor.ToString()) + "</CiudadRecep>");
            xmlDTE.AppendLine("</Receptor>");

            // Transporte is opened only when a driver name, a plate or a departure date is
            // present. Every other element inside it, including destination address, export codes,
            // weights and package count, is written only under that condition. For example, a
            // DireccionDestino set on its own produces no output.
            if ((enc.NombreChofer.ToString() != string.Empty || enc.Patente.ToString() != string.Empty) || enc.FechaSalida.ToString() != string.Empty)
            {
                xmlDTE.AppendLine("<Transporte>");
                if (enc.Patente.ToString() != string.Empty) xmlDTE.AppendLine("<Patente>" + Helper.ConvertirCaracterXML(enc.Patente.ToString()) + "</Patente>");
                if (enc.PatenteCarro.ToString() != string.Empty) xmlDTE.AppendLine("<PatenteCarro>" + Helper.ConvertirCaracterXML(enc.PatenteCarro.ToString()) + "</PatenteCarro>");
                if (enc.RutTransportista.ToString() != string.Empty) xmlDTE.AppendLine("<RUTTrans>" + enc.RutTransportista + "</RUTTrans>");
                // The Chofer group is keyed on the driver name alone; RUTChofer is then written
                // even when it is empty.
                if (enc.NombreChofer.ToString() != string.Empty)
                {
                    xmlDTE.AppendLine("<Chofer>");
                    xmlDTE.AppendLine("<RUTChofer>" + enc.RutChofer + "</RUTChofer>");
                    xmlDTE.AppendLine("<NombreChofer>" + Helper.ConvertirCaracterXML(enc.NombreChofer.ToString()) + "</NombreChofer>");
                    xmlDTE.AppendLine("</Chofer>");
                }
                if (enc.DireccionDestino.ToString() != string.Empty) xmlDTE.AppendLine("<DirDest>" + Helper.ConvertirCaracterXML(enc.DireccionDestino.ToString()) + "</DirDest>");
                if (enc.ComunaDestino.ToString() != string.Empty) xmlDTE.AppendLine("<CmnaDest>" + Helper.ConvertirCaracterXML(enc.ComunaDestino.ToString()) + "</CmnaDest>");
                if (enc.CiudadDestino.ToString() != string.Empty) xmlDTE.AppendLine("<CiudadDest>" + Helper.ConvertirCaracterXML(enc.CiudadDestino.ToString()) + "</CiudadDest>");
                // One FechaSalida value supplies both FchSalida (yyyy-MM-dd) and HraSalida
                // (HH:mm:ss); leerDTEXML joins them back with a space. A value whose time is 2:05
                // PM gives HraSalida 14:05:00. Text that does not parse as a date throws
                // FormatException.
                if (enc.FechaSalida.ToString() != string.Empty)
                {
                    xmlDTE.AppendLine("<FchSalida>" + Convert.ToDateTime(enc.FechaSalida).ToString("yyyy-MM-dd") + "</FchSalida>");
                    xmlDTE.AppendLine("<HraSalida>" + Convert.ToDateTime(enc.FechaSalida).ToString("HH:mm:ss") + "</HraSalida>");
                }
                if (enc.FechaLlegada.ToString() != string.Empty) xmlDTE.AppendLine("<FchLlegada>" + Convert.ToDateTime(enc.FechaLlegada).ToString("yyyy-MM-dd") + "</FchLlegada>");
                if (enc.CodigoModalidadVenta.ToString() != string.Empty) xmlDTE.AppendLine("<CodModVenta>" + Helper.ConvertirCaracterXML(enc.CodigoModalidadVenta.ToString()) + "</CodModVenta>");
                if (enc.ClausulaVentaExportacion.ToString() != string.Empty) xmlDTE.AppendLine("<CodClauVenta>" + Helper.ConvertirCaracterXML(enc.ClausulaVentaExportacion.ToString()) + "</CodClauVenta>");
                if (enc.TotalClausulaVentaExportacion.ToString() != string.Empty) xmlDTE.AppendLine("<TotClauVenta>" + enc.TotalClausulaVentaExportacion + "</TotClauVenta>");
                if (enc.CodigoViaTransporte.ToString() != string.Empty) xmlDTE.AppendLine("<CodViaTransp>" + enc.CodigoViaTransporte + "</CodViaTransp>");
                if (enc.CodigoPuertoEmbarque.ToString() != string.Empty) xmlDTE.AppendLine("<CodPtoEmbarque>" + enc.CodigoPuertoEmbarque + "</CodPtoEmbarque>");
                if (enc.CodigoPuertoDesembarque.ToString() != string.Empty) xmlDTE.AppendLine("<CodPtoDesemb>" + enc.CodigoPuertoDesembarque + "</CodPtoDesemb>");
                if (enc.Tara.ToString() != string.Empty) xmlDTE.AppendLine("<Tara>" + enc.Tara + "</Tara>");
                if (enc.CodigoUnidadMedidaTara.ToString() != string.Empty) xmlDTE.AppendLine("<CodUnidMedTara>" + enc.CodigoUnidadMedidaTara + "</CodUnidMedTara>");
                if (enc.TotalPesoBruto.ToString() != string.Empty) xmlDTE.AppendLine("<PesoBruto>" + enc.TotalPesoBruto + "</PesoBruto>");
                if (enc.CodigoUnidadPesoBruto.ToString() != string.Empty) xmlDTE.AppendLine("<CodUnidPesoBruto>" + enc.CodigoUnidadPesoBruto + "</CodUnidPesoBruto>");
                if (enc.TotalPesoNeto.ToString() != string.Empty) xmlDTE.AppendLine("<PesoNeto>" + enc.TotalPesoNeto + "</PesoNeto>");
                if (enc.CodigoUnidadPesoNeto.ToString() != string.Empty) xmlDTE.AppendLine("<CodUnidPesoNeto>" + enc.CodigoUnidadPesoNeto + "</CodUnidPesoNeto>");
                if (enc.TotalBultos.ToString() != string.Empty) xmlDTE.AppendLine("<TotBultos>" + enc.TotalBultos + "</TotBultos>");
                xmlDTE.AppendLine("</Transporte>");
            }

            xmlDTE.AppendLine("<Totales>");
            // TpoMoneda is emitted when the currency enum's underlying value is nonzero, using the
            // text from Tipos.GetDescription. A zero value means no currency element here and no
            // OtraMoneda block below. The reader turns the text back into the enum with
            // Tipos.GetValueFromDescription.
            if ((uint)enc.TipoMoneda != 0) xmlDTE.AppendLine("<TpoMoneda>" + Tipos.GetDescription(enc.TipoMoneda) + "</TpoMoneda>");
            if (enc.MontoNeto.ToString() != string.Empty) xmlDTE.AppendLine("<MntNeto>" + enc.MontoNeto + "</MntNeto>");
            if (enc.MontoExento.ToString() != string.Empty) xmlDTE.AppendLine("<MntExe>" + enc.MontoExento + "</MntExe>");
            if (enc.MontoBaseFaenamientoCarne.ToString() != string.Empty) xmlDTE.AppendLine("<MntBase>" + enc.MontoBaseFaenamientoCarne + "</MntBase>");
            if (enc.MontoBaseMargenesComercializacion.ToString() != string.Empty) xmlDTE.AppendLine("<MntMargenCom>" + enc.MontoBaseMargenesComercializacion + "</MntMargenCom>");
            if (enc.TasaIVA.ToString() != string.Empty) xmlDTE.AppendLine("<TasaIVA>" + enc.TasaIVA + "</TasaIVA>");
            if (enc.IVA.ToString() != string.Empty) xmlDTE.AppendLine("<IVA>" + enc.IVA + "</IVA>");
            if (enc.IVAPropio.ToString() != string.Empty) xmlDTE.AppendLine("<IVAProp>" + enc.IVAPropio + "</IVAProp>");
            if (enc.IVATercero.ToString() != string.Empty) xmlDTE.AppendLine("<IVATerc>" + enc.IVATercero + "</IVATerc>");
            // Each tax or withholding entry becomes one ImptoReten. TipoImp can be omitted, but
            // TasaImp and MontoImp are written for every entry even when empty. A null or empty
            // table writes nothing.
            if (enc.TablaImpuestosAdicORetenciones != null)
                if (enc.TablaImpuestosAdicORetenciones.Count > 0)
                {
                    foreach (DTE_TablaImpuestosAdicionalesRetenciones imp in enc.TablaImpuestosAdicORetenciones)
                    {
                        xmlDTE.AppendLine("<ImptoReten>");
                        if (imp.TipoImpuestoRetencionAdicional.ToString() != string.Empty) xmlDTE.AppendLine("<TipoImp>" + imp.TipoImpuestoRetencionAdicional + "</TipoImp>");
                        xmlDTE.AppendLine("<TasaImp>" + imp.TasaImpuestoRetencionAdicional + "</TasaImp>");
                        xmlDTE.AppendLine("<MontoImp>" + imp.ValorImpuestoRetencionAdicional + "</MontoImp>");
                        xmlDTE.AppendLine("</ImptoReten>");
                    }
                }
            if (enc.IVANoRetenido.ToString() != string.Empty) xmlDTE.AppendLine("<IVANoRet>" + enc.IVANoRetenido + "</IVANoRet>");
            if ((enc.ValorExentoComisionesOtrosCargos.ToString() != string.Empty || enc.ValorNetoComisionesOtrosCargos.ToString() != string.Empty) || enc.IVAComisionesOtrosCargos.ToString() != string.Empty)
            {
                // Written inside Totales when any of the three commission values is non-empty. The
                // same test is repeated after the references, so whenever it holds the output
                // carries two Comisiones elements with the same amounts.
                xmlDTE.AppendLine("<Comisiones>");
                if (enc.ValorNetoComisionesOtrosCargos.ToString() != string.Empty) xmlDTE.AppendLine("<ValComNeto>" + enc.ValorNetoComisionesOtrosCargos + "</ValComNeto>");
                if (enc.ValorExentoComisionesOtrosCargos.ToString() != string.Empty) xmlDTE.AppendLine("<ValComExe>" + enc.ValorExentoComisionesOtrosCargos + "</ValComExe>");
                if (enc.IVAComisionesOtrosCargos.ToString() != string.Empty) xmlDTE.AppendLine("<ValComIVA>" + enc.IVAComisionesOtrosCargos + "</ValComIVA>");
                xmlDTE.AppendLine("</Comisiones>");
            }
            if (enc.MontoNOFacturable.ToString() != string.Empty) xmlDTE.AppendLine("<MontoNF>" + enc.MontoNOFacturable + "</MontoNF>");
            // MntTotal has no emptiness check and is always written. The stamp's MNT uses the same
            // MontoTotal.
            xmlDTE.AppendLine("<MntTotal>" + enc.MontoTotal + "</MntTotal>");

            xmlDTE.AppendLine("</Totales>");
            //a.	Otra Moneda: exigible solo si en el resumen de totales aparece más de una Moneda por documento
            if ((uint)enc.TipoMoneda != 0)
            {
                // Uses the same nonzero-currency test as TpoMoneda in Totales, so the two always
                // appear together. Inside this block every amount except the tax table is written
                // without emptiness checks, so empty values produce empty elements.
                xmlDTE.AppendLine("<OtraMoneda>");
                xmlDTE.AppendLine("<TpoMoneda>" + Tipos.GetDescription(enc.TipoMoneda) + "</TpoMoneda>");
                xmlDTE.AppendLine("<TpoCambio>" + enc.TipoCambio + "</TpoCambio>");
                xmlDTE.AppendLine("<MntNetoOtrMnda>" + enc.MontoNetoOtraMoneda + "</MntNetoOtrMnda>");
                xmlDTE.AppendLine("<MntExeOtrMnda>" + enc.MontoExentoOtraMoneda + "</MntExeOtrMnda>");
                xmlDTE.AppendLine("<MntFaeCarneOtrMnda>" + enc.MontoBaseFaenamientoCarneOtraMoneda + "</MntFaeCarneOtrMnda>");
                xmlDTE.AppendLine("<MntMargComOtrMnda>" + enc.MontoBaseMargenesComercialesOtraMoneda + "</MntMargComOtrMnda>");
                xmlDTE.AppendLine("<IVAOtrMnda>" + enc.IVAOtraMoneda + "</IVAOtrMnda>");
                // Entries use the OtrMnda element names. Unlike ImptoReten, the type code is
                // written for every entry.
                if (enc.TablaImpuestosAdicORetencionesOtraMoneda != null)
                    if (enc.TablaImpuestosAdicORetencionesOtraMoneda.Count > 0)
                    {
                        foreach (DTE_TablaImpuestosAdicionalesRetenciones imp in enc.TablaImpuestosAdicORetencionesOtraMoneda)
                        {
                            xmlDTE.AppendLine("<ImpRetOtrMnda>");
                            xmlDTE.AppendLine("<TipoImpOtrMnda>" + imp.TipoImpuestoRetencionAdicional + "</TipoImpOtrMnda>");
                            xmlDTE.AppendLine("<TasaImpOtrMnda>" + imp.TasaImpuestoRetencionAdicional + "</TasaImpOtrMnda>");
                            xmlDTE.AppendLine("<VlrImpOtrMnda>" + imp.ValorImpuestoRetencionAdicional + "</VlrImpOtrMnda>");
                            xmlDTE.AppendLine("</ImpRetOtrMnda>");
                        }
                    }
                xmlDTE.AppendLine("<IVANoRetOtrMnda>" + enc.IVANoRetenidoOtraMoneda + "</IVANoRetOtrMnda>");
                xmlDTE.AppendLine("<MntTotOtrMnda>" + enc.MontoTotalOtraMoneda + "</MntTotOtrMnda>");
                xmlDTE.AppendLine("</OtraMoneda>");
            }


            xmlDTE.AppendLine("</Encabezado>"); //PARTE 1 - ENCABEZADO

            // One Detalle per item, in list order. NroLinDet is copied from the item and not
            // computed, so the caller has to number the lines.
            foreach (DTE_DetalleDocumento det2 in det)
            {
                xmlDTE.AppendLine("<Detalle>"); //PARTE 2 - DETALLE

                xmlDTE.AppendLine("<NroLinDet>" + det2.NumeroLineaDetalle + "</NroLinDet>");
                //a.	Codificación de Item por Estándar.
                if (det2.StandardTipoCodigo.ToString() != string.Empty)
                {
                    // The CdgItem group depends only on StandardTipoCodigo; VlrCodigo follows even
                    // when StandardCodigo is empty.
                    xmlDTE.AppendLine("<CdgItem>");
                    xmlDTE.AppendLine("<TpoCodigo>" + Helper.ConvertirCaracterXML(det2.StandardTipoCodigo.ToString()) + "</TpoCodigo>");
                    xmlDTE.AppendLine("<VlrCodigo>" + Helper.ConvertirCaracterXML(det2.StandardCodigo.ToString()) + "</VlrCodigo>");
                    xmlDTE.AppendLine("</CdgItem>");
                }
                //b.	BOLETA DE HONORARIOS: DOCUMENTO SUSCEPTIBLE DE SER CONVERTIDO A DTE: Tipo de Documento que respalda el Item (cuando constituya Liquidación)
                if (det2.TipoDocumentoLiquidacion.ToString() != string.Empty) xmlDTE.AppendLine("<TpoDocLiq>" + Helper.ConvertirCaracterXML(det2.TipoDocumentoLiquidacion.ToString()) + "</TpoDocLiq>");
                //c.	Indica si la línea de detalle es exenta o no afecta a impuesto, en caso de que en el documento exista otras líneas de detalle afectas y corresponda a facturas o boletas. De seleccionarse esta opción, en la línea de detalle, el campo de monto se debe completar con valores netos.
                if (!string.IsNullOrEmpty(det2.IndicadorExencion.ToString())) if (Convert.ToInt32(det2.IndicadorExencion) > 0) xmlDTE.AppendLine("<IndExe>" + det2.IndicadorExencion + "</IndExe>");
                // The Retenedor group appears only for the Retenedor member. IndAgente is the
                // first letter of that member's name, R, and the reader maps R back by prefix. The
                // three amounts inside are each written only when non-empty.
                if (det2.IndicadorAgenteRetenedor == Tipos.IndicadorAgenteRetendor.Retenedor)
                {
                    xmlDTE.AppendLine("<Retenedor>");
                    xmlDTE.AppendLine("<IndAgente>" + det2.IndicadorAgenteRetenedor.ToString().Substring(0, 1) + "</IndAgente>");
                    if (det2.MontoBaseFaenamiento.ToString() != string.Empty) xmlDTE.AppendLine("<MntBaseFaena>" + det2.MontoBaseFaenamiento + "</MntBaseFaena>");
                    if (det2.MontoBaseMargenComercializacion.ToString() != string.Empty) xmlDTE.AppendLine("<MntMargComer>" + det2.MontoBaseMargenComercializacion + "</MntMargComer>");
                    if (det2.PrecioUnitarioNetoConsumidorFinal.ToString() != string.Empty) xmlDTE.AppendLine("<PrcConsFinal>" + det2.PrecioUnitarioNetoConsumidorFinal + "</PrcConsFinal>");
                    xmlDTE.AppendLine("</Retenedor>");
                }

                if (Convert.ToInt32(det2.NumeroLineaDetalle.ToString()) == 1) det2.NombreItem = Helper.ConvertirCaracterSII(det2.NombreItem.ToString());
                xmlDTE.AppendLine("<NmbItem>" + Helper.ConvertirCaracterXML(det2.NombreItem.ToString()) + "</NmbItem>");
                if (det2.DescripcionAdicionalItem.ToString() != string.Empty) xmlDTE.AppendLine("<DscItem>" + Helper.ConvertirCaracterXML(det2.DescripcionAdicionalItem.ToString()) + "</DscItem>");
                if (det2.CantidadReferencia.ToString() != string.Empty) xmlDTE.AppendLine("<QtyRef>" + det2.CantidadReferencia + "</QtyRef>");
                if (det2.UnidadReferencia.ToString() != string.Empty) xmlDTE.AppendLine("<UnmdRef>" + det2.UnidadReferencia + "</UnmdRef>");
                if (det2.PrecioReferencia.ToString() != string.Empty) xmlDTE.AppendLine("<PrcRef>" + det2.PrecioReferencia + "</PrcRef>");
                if (det2.CantidadItem.ToString() != string.Empty) xmlDTE.AppendLine("<QtyItem>" + det2.CantidadItem + "</QtyItem>");
                if (det2.FechaElaboracion.ToString() != string.Empty) xmlDTE.AppendLine("<FchElabor>" + det2.FechaElaboracion + "</FchElabor>");
                if (det2.FechaVencimiento.ToString() != string.Empty) xmlDTE.AppendLine("<FchVencim>" + det2.FechaVencimiento + "</FchVencim>");
                if (det2.UnidadMedida.ToString() != string.Empty) xmlDTE.AppendLine("<UnmdItem>" + det2.UnidadMedida + "</UnmdItem>");
                if (det2.PrecioUnitarioItem.ToString() != string.Empty) xmlDTE.AppendLine("<PrcItem>" + det2.PrecioUnitarioItem + "</PrcItem>");
                if (det2.PrecioUnitarioOtraMoneda.ToString() != string.Empty)
                {
                    // This group is keyed on PrecioUnitarioOtraMoneda. Moneda, FctConv and
                    // MontoItemOtrMnda are then always written, and the discount and charge
                    // amounts only when present.
                    xmlDTE.AppendLine("<OtrMnda>");
                    xmlDTE.AppendLine("<PrcOtrMon>" + det2.PrecioUnitarioOtraMoneda + "</PrcOtrMon>");
                    xmlDTE.AppendLine("<Moneda>" + Helper.ConvertirCaracterXML(det2.CodigoMoneda.ToString()) + "</Moneda>");
                    xmlDTE.AppendLine("<FctConv>" + det2.FactorConversion + "</FctConv>");
                    if (det2.DescuentoOtraMoneda.ToString() != string.Empty) xmlDTE.AppendLine("<DctoOtrMnda>" + det2.DescuentoOtraMoneda + "</DctoOtrMnda>");
                    if (det2.RecargoOtraMoneda.ToString() != string.Empty) xmlDTE.AppendLine("<RecargoOtrMnda>" + det2.RecargoOtraMoneda + "</RecargoOtrMnda>");
                    xmlDTE.AppendLine("<MontoItemOtrMnda>" + det2.MontoItemOtraMoneda + "</MontoItemOtrMnda>");
                    xmlDTE.AppendLine("</OtrMnda>");
                }

                // Rate and amount are written as a pair keyed on the rate, so an item with an
                // empty TasaDescuento drops MontoDescuento even when it is set. The charge pair
                // below follows the same rule.
                if (det2.TasaDescuento.ToString() != string.Empty)
                {
                    xmlDTE.AppendLine("<DescuentoPct>" + det2.TasaDescuento + "</DescuentoPct>");
                    xmlDTE.AppendLine("<DescuentoMonto>" + det2.MontoDescuento + "</DescuentoMonto>");
                }
                if (det2.TasaRecargo.ToString() != string.Empty)
                {
                    xmlDTE.AppendLine("<RecargoPct>" + det2.TasaRecargo + "</RecargoPct>");
                    xmlDTE.AppendLine("<RecargoMonto>" + det2.MontoRecargo + "</RecargoMonto>");
                }
                //a.	CODIGOS DE IMPUESTOS ADICIONALES Y RETENCIONES EN LA LINEA DE DETALLES: Exigible Sólo para los DTE que indican “Puede tener Ítems con Impuestos Adicionales o de Retención por Ítem (Ver Anexo 4)”. En este campo se deben indicar los códigos correspondientes a los impuestos asociados al ítem según los códigos entregados por el SII
                if (det2.CodigoImpuestoAdicional.ToString() != string.Empty) xmlDTE.AppendLine("<CodImpAdic>" + Helper.ConvertirCaracterXML(det2.CodigoImpuestoAdicional.ToString()) + "</CodImpAdic>");
                // MontoItem is written for every item, with no emptiness check.
                xmlDTE.AppendLine("<MontoItem>" + det2.MontoItem + "</MontoItem>");
                xmlDTE.AppendLine("</Detalle>"); //PARTE 2 - DETALLE
            }

            //PARTE 3 - DESCUENTOS
            if (descRec != null)
                if (descRec.Count > 0)
                {
                    // Each global discount or charge gets one DscRcgGlobal. TpoMov is the first
                    // letter of the TipoMovimiento member name. TpoValor and ValorDR are written
                    // without checks; GlosaDR, ValorDROtrMnda and IndExeDR only when non-empty.
                    foreach (DTE_DescuentosRecargos desctoMasivo in descRec)
                    {
                        xmlDTE.AppendLine("<DscRcgGlobal>");
                        xmlDTE.AppendLine("<NroLinDR>" + desctoMasivo.NumeroLinea + "</NroLinDR>");
                        xmlDTE.AppendLine("<TpoMov>" + desctoMasivo.TipoMovimiento.ToString().Substring(0, 1) + "</TpoMov>");
                        if (desctoMasivo.Glosa.ToString() != string.Empty) xmlDTE.AppendLine("<GlosaDR>" + Helper.ConvertirCaracterXML(desctoMasivo.Glosa.ToString()) + "</GlosaDR>");
                        xmlDTE.AppendLine("<TpoValor>" + desctoMasivo.TipoValor + "</TpoValor>");
                        xmlDTE.AppendLine("<ValorDR>" + desctoMasivo.Valor + "</ValorDR>");
                        if (desctoMasivo.ValorOtraMoneda.ToString() != string.Empty) xmlDTE.AppendLine("<ValorDROtrMnda>" + desctoMasivo.ValorOtraMoneda + "</ValorDROtrMnda>");
                        if (desctoMasivo.IndicadorExencion.ToString() != string.Empty) xmlDTE.AppendLine("<IndExeDR>" + desctoMasivo.IndicadorExencion + "</IndExeDR>");
                        xmlDTE.AppendLine("</DscRcgGlobal>");
                    }
                }
            //PARTE 3 - DESCUENTOS

            //PARTE 4 - REFERENCIAS
            if (refDoc != null)
                if (refDoc.Count > 0)
                {
                    foreach (DTE_ReferenciaDocumento refe in refDoc)
                    {
                        xmlDTE.AppendLine("<Referencia>");
                        xmlDTE.AppendLine("<NroLinRef>" + refe.NumeroLineaReferencia + "</NroLinRef>");
                        // TpoDocRef becomes the literal SET when type and folio both print as 0
                        // and the upper-cased reason contains CASO. For example, type 0, folio 0
                        // and reason "caso 4" give SET, while type 0 with folio 5 writes 0.
                        // FolioRef and FchRef below are always written.
                        if (refe.TipoDocumentoReferencia.ToString() == "0" && refe.FolioReferencia.ToString() == "0" && refe.RazonReferencia.ToString().ToUpper().Contains("CASO")) xmlDTE.AppendLine("<TpoDocRef>SET</TpoDocRef>"); else xmlDTE.AppendLine("<TpoDocRef>" + refe.TipoDocumentoReferencia + "</TpoDocRef>");
                        if (refe.IndicadorGlobal.ToString() != string.Empty) xmlDTE.AppendLine("<IndGlobal>" + refe.IndicadorGlobal + "</IndGlobal>");
                        xmlDTE.AppendLine("<FolioRef>" + Helper.ConvertirCaracterXML(refe.FolioReferencia.ToString()) + "</FolioRef>");
                        if (refe.RUTOtroContribuyente.ToString() != string.Empty) xmlDTE.AppendLine("<RUTOtr>" + refe.RUTOtroContribuyente + "</RUTOtr>");
                        if (refe.IdentificacionAdicionalOtroContribuyente.ToString() != string.Empty) xmlDTE.AppendLine("<IdAdicOtr>" + Helper.ConvertirCaracterXML(refe.IdentificacionAdicionalOtroContribuyente.ToString()) + "</IdAdicOtr>");
                        xmlDTE.AppendLine("<FchRef>" + refe.FechaReferencia + "</FchRef>");
                        if (refe.CodigoReferencia.ToString() != string.Empty) xmlDTE.AppendLine("<CodRef>" + refe.CodigoReferencia + "</CodRef>");
                        if (refe.RazonReferencia.ToString() != string.Empty) xmlDTE.AppendLine("<RazonRef>" + Helper.ConvertirCaracterXML(refe.RazonReferencia.ToString()) + "</RazonRef>");
                        xmlDTE.AppendLine("</Referencia>");
                    }
                }
            //PARTE 4 - REFERENCIAS

            //PARTE 5 - COMISIONES
            if ((enc.ValorExentoComisionesOtrosCargos.ToString() != string.Empty || enc.ValorNetoComisionesOtrosCargos.ToString() != string.Empty) || enc.IVAComisionesOtrosCargos.ToString() != string.Empty)
            {
                // The commission group is written again at document level, with fixed line number
                // 1, movement C and a fixed gloss. Its amounts come from the same header fields as
                // the Comisiones inside Totales.
                xmlDTE.AppendLine("<Comisiones>");
                xmlDTE.AppendLine("<NroLinCom>1</NroLinCom>");
                xmlDTE.AppendLine("<TipoMovim>C</TipoMovim>");
                xmlDTE.AppendLine("<Glosa>Comision Intermediario</Glosa>");
                if (enc.ValorNetoComisionesOtrosCargos.ToString() != string.Empty) xmlDTE.AppendLine("<ValComNeto>" + enc.ValorNetoComisionesOtrosCargos + "</ValComNeto>");
                if (enc.ValorExentoComisionesOtrosCargos.ToString() != string.Empty) xmlDTE.AppendLine("<ValComExe>" + enc.ValorExentoComisionesOtrosCargos + "</ValComExe>");
                if (enc.IVAComisionesOtrosCargos.ToString() != string.Empty) xmlDTE.AppendLine("<ValComIVA>" + enc.IVAComisionesOtrosCargos + "</ValComIVA>");
                xmlDTE.AppendLine("</Comisiones>");
            }
            //PARTE 5 - COMISIONES
            
            XmlDocument doc = new XmlDocument();
            // PreserveWhitespace keeps the line breaks added by AppendLine as whitespace nodes, so
            // the loaded document has the same layout as the built text.
            doc.PreserveWhitespace = true;
            // The first parse closes the text with TmstFirma and the end tags by string
            // concatenation, leaving the StringBuilder unchanged. The builder still ends after the
            // commissions, so the TED can be appended to it next.
            doc.LoadXml(xmlDTE.ToString() + "<TmstFirma>" + enc.TimeStamp + "</TmstFirma>" + "</Documento></DTE>");
            // _DTEsolo is assigned before the stamp is built, so it already holds the new document
            // if a later step throws.
            _DTEsolo = doc;

            // The stamp is built only now, after the item loop, and is also stored in _TimbreTED.
            // aut.checkFolio runs after it. If that call throws, _DTEsolo and TimbreTED already
            // hold this document's values while DTETimbrado and DTETimbradoFirmado still hold
            // their earlier ones.
            string timbreTED = crearTimbreTEDXML(enc, det, aut);
            aut.checkFolio(enc.Folio.ToString(), enc.RutEmisor.ToString());

            // The TED goes in before TmstFirma, so in the stamped document it sits between the
            // commission group and the timestamp.
            xmlDTE.AppendLine(timbreTED.Trim());
            xmlDTE.AppendLine("<TmstFirma>" + enc.TimeStamp + "</TmstFirma>");

            xmlDTE.AppendLine("</Documento>");
            xmlDTE.AppendLine("</DTE>");

            XmlDocument doc2 = new XmlDocument();
            doc2.PreserveWhitespace = true;
            doc2.LoadXml(xmlDTE.ToString());
            _DTETimbrado = doc2;

            // doc3 is a copy of doc2, so DTETimbrado keeps the stamped document without the
            // signature.
            XmlDocument doc3 = (XmlDocument)doc2.Clone();
            // The signer receives doc3 by ref together with DTEid, the same value written as the
            // Documento ID. _DTETimbradoFirmado and the return value get whatever doc3 refers to
            // after the call.
            Helper.FirmarDocumentoXml(ref doc3, certificado, enc.DTEid);
            _DTETimbradoFirmado = doc3;
            return doc3;
        }

        /// <summary>
        /// Rebuilds from the parts of another DTE, taking the certificate separately rather than
        /// from dteCompleto.Certificado. The results are stored on this instance, not on
        /// dteCompleto. An instance returned by leerDTEXML has no Autorizacion, so one has to be
        /// assigned before passing it here, because the stamp reads aut.CAF and aut.LlavePrivada.
        /// </summary>
        public XmlDocument crearDTEXML(DTE dteCompleto, X509Certificate2 certificado)
        {
            return crearDTEXML(
                dteCompleto.EncabezadoDocumento,
                dteCompleto.DetalleDocumento,
                dteCompleto.DescuentoRecargos,
                dteCompleto.ReferenciaDocumento,
                dteCompleto.Autorizacion,
                certificado);
        }

        /// <summary>
        /// Builds the TED stamp: a DD block of key values, signed as one string with the
        /// authorization's private key, then wrapped together with that signature. DD is built with
        /// Append, not AppendLine, so the characters signed are exactly the ones placed in the TED,
        /// with no added line breaks. Any change to DD after FirmarTimbre would leave FRMT not
        /// matching it.
        /// </summary>
        private string crearTimbreTEDXML(DTE_EncabezadoDocumento enc, List<DTE_DetalleDocumento> det, Autorizacion aut)
        {
            // The receiver name and the first item name are cut to their first 40 characters
            // before conversion; a 55-character name keeps characters 1 to 40, and shorter values
            // pass unchanged. det[0] is the first list entry, not necessarily the item numbered 1.
            string RazonSocialReceptor = enc.RazonSocialReceptor.ToString();
            if (RazonSocialReceptor.Length > 40) RazonSocialReceptor = RazonSocialReceptor.Substring(0, 40);
            string NombreItem = det[0].NombreItem.ToString();
            if (NombreItem.Length > 40) NombreItem = NombreItem.Substring(0, 40);

            StringBuilder sbDD = new StringBuilder();
            sbDD.Append("<DD>");
            // RE, TD, F, FE, RR and MNT repeat values written in the body (RUTEmisor, TipoDTE,
            // Folio, FchEmis, RUTRecep and MntTotal) from the same header fields, so the stamp
            // agrees with the document.
            sbDD.Append("<RE>" + enc.RutEmisor + "</RE>");
            sbDD.Append("<TD>" + enc.TipoDTE + "</TD>");
            sbDD.Append("<F>" + enc.Folio + "</F>");
            sbDD.Append("<FE>" + enc.Fecha.ToString() + "</FE>");
            sbDD.Append("<RR>" + enc.RutReceptor + "</RR>");
            sbDD.Append("<RSR>" + Helper.ConvertirCaracterSII(RazonSocialReceptor) + "</RSR>");
            sbDD.Append("<MNT>" + enc.MontoTotal + "</MNT>");
            sbDD.Append("<IT1>" + Helper.ConvertirCaracterSII(NombreItem) + "</IT1>");
            // aut.CAF is appended as raw markup inside DD and so forms part of the signed text.
            sbDD.Append(aut.CAF);
            // TSTED uses the same TimeStamp as the document's TmstFirma.
            sbDD.Append("<TSTED>" + enc.TimeStamp + "</TSTED>");
            sbDD.Append("</DD>");

            // FirmarTimbre receives the finished DD string and aut.LlavePrivada. Its result is
            // placed in FRMT with the SHA1withRSA algorithm attribute.
            string FRMT = Helper.FirmarTimbre(sbDD.ToString(), aut.LlavePrivada);

            StringBuilder sbTED = new StringBuilder();
            sbTED.Append("<TED version=\"1.0\">");
            sbTED.Append(sbDD.ToString());
            sbTED.Append("<FRMT algoritmo=\"SHA1withRSA\">" + FRMT + "</FRMT>");
            sbTED.Append("</TED>");
            // The wrapped stamp is stored in _TimbreTED before being returned; this is how the
            // TimbreTED property gets its value after a build.
            _TimbreTED = sbTED.ToString();

            return sbTED.ToString();
        }

        /// <summary>
        /// Reads a DTE element into a new DTE instance and returns it, leaving this instance
        /// unchanged. documento must be the DTE element, since the header lookup takes
        /// documento["Documento"]. ns must map the prefix sii to the document namespace for the
        /// XPath queries. With soloXML true, only the three XmlDocument properties are set.
        /// </summary>
        public DTE leerDTEXML(XmlNode documento, XmlNamespaceManager ns, Boolean soloXML)
        {
            DTE d = new DTE();
            XmlDocument docCompleto = new XmlDocument();
            docCompleto.PreserveWhitespace = true;
            // The node is reparsed from OuterXml into a separate XmlDocument, so the returned
            // object shares no nodes with the caller's document. That one new XmlDocument is then
            // assigned to all three properties.
            docCompleto.LoadXml(documento.OuterXml);
            d.DTETimbradoFirmado = docCompleto;
            d._DTEsolo = docCompleto;
            d._DTETimbrado = docCompleto;

            if (!soloXML)
            {
                //PARTE ENCABEZADO
                DTE_EncabezadoDocumento ed = new DTE_EncabezadoDocumento(false);
                // Header values are looked up by name through Helper.BuscarNodoPorNombre, starting
                // from the children of documento. Each optional field performs the lookup twice,
                // once to test and once to read.
                XmlNodeList nodoDocumentoList = documento.ChildNodes;

                // The ID, TipoDTE, Folio and FchEmis are required: a missing node throws
                // NullReferenceException, and a non-integer TipoDTE throws FormatException in
                // int.Parse. Every other field is set only when its node is found, leaving
                // whatever value the object already holds.
                ed.DTEid = documento["Documento"].Attributes["ID"].Value;
                ed.TipoDTE = int.Parse(Helper.BuscarNodoPorNombre(nodoDocumentoList, "TipoDTE").InnerText);
                ed.Folio = Helper.BuscarNodoPorNombre(nodoDocumentoList, "Folio").InnerText;
                ed.Fecha = Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchEmis").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IndNoRebaja") != null) ed.IndicadorNoRebaja = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IndNoRebaja").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TipoDespacho") != null) ed.TipoDespacho = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TipoDespacho").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IndTraslado") != null) ed.TipoGuia = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IndTraslado").InnerText;
                // The single letter is mapped back to Tipos.TipoImpresionGuia by prefix.
                // Candidates come in Enum.GetValues order (ascending underlying value) and the
                // first one is used. A letter matching no member name makes ToArray()[0] throw
                // IndexOutOfRangeException.
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoImpresion") != null) ed.TipoImpresion = Enum.GetValues(typeof(Tipos.TipoImpresionGuia)).OfType<Tipos.TipoImpresionGuia>().Where(x => x.ToString().StartsWith(Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoImpresion").InnerText)).Select(x => x).ToArray()[0];
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IndServicio") != null) ed.IndicadorServicio = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IndServicio").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntBruto") != null) ed.IndicadorMontosBrutos = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntBruto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoTranVenta") != null) ed.TipoTransaccionVenta = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoTranVenta").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "FmaPago") != null) ed.FormaPago = Helper.BuscarNodoPorNombre(nodoDocumentoList, "FmaPago").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TermPagoDias") != null) ed.TerminosPagoDias = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TermPagoDias").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchVenc") != null) ed.FechaVencimiento = Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchVenc").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTEmisor") != null) ed.RutEmisor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTEmisor").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "RznSoc") != null) ed.RazonSocialEmisor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "RznSoc").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "GiroEmis") != null) ed.GiroEmisor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "GiroEmis").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "Acteco") != null) ed.CodigoActividadEconomica = Helper.BuscarNodoPorNombre(nodoDocumentoList, "Acteco").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CdgTraslado") != null) ed.TipoEmisorTrasladoExcepcional = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CdgTraslado").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "FolioAut") != null) ed.FolioAutorizacion = Helper.BuscarNodoPorNombre(nodoDocumentoList, "FolioAut").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchAut") != null) ed.FechaFolioAutorizacion = Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchAut").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CdgSIISucur") != null) ed.CodigoSucursalSII = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CdgSIISucur").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "DirOrigen") != null) ed.DireccionEmisor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "DirOrigen").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CmnaOrigen") != null) ed.ComunaEmisor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CmnaOrigen").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CiudadOrigen") != null) ed.CiudadEmisor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CiudadOrigen").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTMandante") != null) ed.RutMandante = Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTMandante").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTRecep") != null) ed.RutReceptor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTRecep").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "RznSocRecep") != null) ed.RazonSocialReceptor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "RznSocRecep").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "GiroRecep") != null) ed.GiroReceptor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "GiroRecep").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "DirRecep") != null) ed.DireccionReceptor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "DirRecep").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CmnaRecep") != null) ed.ComunaReceptor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CmnaRecep").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CiudadRecep") != null) ed.CiudadReceptor = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CiudadRecep").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "Patente") != null) ed.Patente = Helper.BuscarNodoPorNombre(nodoDocumentoList, "Patente").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "PatenteCarro") != null) ed.PatenteCarro = Helper.BuscarNodoPorNombre(nodoDocumentoList, "PatenteCarro").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTTrans") != null) ed.RutTransportista = Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTTrans").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "NombreChofer") != null) ed.NombreChofer = Helper.BuscarNodoPorNombre(nodoDocumentoList, "NombreChofer").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTChofer") != null) ed.RutChofer = Helper.BuscarNodoPorNombre(nodoDocumentoList, "RUTChofer").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "DirDest") != null) ed.DireccionDestino = Helper.BuscarNodoPorNombre(nodoDocumentoList, "DirDest").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CmnaDest") != null) ed.ComunaDestino = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CmnaDest").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CiudadDest") != null) ed.CiudadDestino = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CiudadDest").InnerText;
                // FchSalida and HraSalida are joined with a space into one FechaSalida, the
                // inverse of how the writer splits it. Without HraSalida, only the date is kept.
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchSalida") != null) ed.FechaSalida = Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchSalida").InnerText + (Helper.BuscarNodoPorNombre(nodoDocumentoList, "HraSalida") != null ? " " + Helper.BuscarNodoPorNombre(nodoDocumentoList, "HraSalida").InnerText : "");
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchLlegada") != null) ed.FechaLlegada = Helper.BuscarNodoPorNombre(nodoDocumentoList, "FchLlegada").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodModVenta") != null) ed.CodigoModalidadVenta = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodModVenta").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodClauVenta") != null) ed.ClausulaVentaExportacion = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodClauVenta").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TotClauVenta") != null) ed.TotalClausulaVentaExportacion = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TotClauVenta").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodViaTransp") != null) ed.CodigoViaTransporte = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodViaTransp").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodPtoEmbarque") != null) ed.CodigoPuertoEmbarque = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodPtoEmbarque").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodPtoDesemb") != null) ed.CodigoPuertoDesembarque = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodPtoDesemb").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "Tara") != null) ed.Tara = Helper.BuscarNodoPorNombre(nodoDocumentoList, "Tara").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodUnidMedTara") != null) ed.CodigoUnidadMedidaTara = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodUnidMedTara").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "PesoBruto") != null) ed.TotalPesoBruto = Helper.BuscarNodoPorNombre(nodoDocumentoList, "PesoBruto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodUnidPesoBruto") != null) ed.CodigoUnidadPesoBruto = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodUnidPesoBruto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "PesoNeto") != null) ed.TotalPesoNeto = Helper.BuscarNodoPorNombre(nodoDocumentoList, "PesoNeto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodUnidPesoNeto") != null) ed.CodigoUnidadPesoNeto = Helper.BuscarNodoPorNombre(nodoDocumentoList, "CodUnidPesoNeto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TotBultos") != null) ed.TotalBultos = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TotBultos").InnerText;
                // The TpoMoneda text is turned back into the enum through its description, the
                // inverse of Tipos.GetDescription used when writing.
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoMoneda") != null) ed.TipoMoneda = Tipos.GetValueFromDescription<Tipos.TipoMoneda>(Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoMoneda").InnerText);
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntNeto") != null) ed.MontoNeto = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntNeto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntExe") != null) ed.MontoExento = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntExe").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntBase") != null) ed.MontoBaseFaenamientoCarne = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntBase").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntMargenCom") != null) ed.MontoBaseMargenesComercializacion = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntMargenCom").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TasaIVA") != null) ed.TasaIVA = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TasaIVA").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVA") != null) ed.IVA = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVA").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVAProp") != null) ed.IVAPropio = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVAProp").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVATerc") != null) ed.IVATercero = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVATerc").InnerText;
                List<DTE_TablaImpuestosAdicionalesRetenciones> impRetList = new List<DTE_TablaImpuestosAdicionalesRetenciones>();
                // Tax rows are found with an XPath relative to documento; it needs the sii prefix
                // because every element is in the default document namespace. Inside each row, the
                // indexer finds direct children by name. The list is assigned even when empty, so
                // after a full read this table is not null.
                foreach (XmlNode nodoImpRet in documento.SelectNodes(".//sii:Documento/sii:Encabezado/sii:Totales/sii:ImptoReten", ns))
                {
                    DTE_TablaImpuestosAdicionalesRetenciones impRet = new DTE_TablaImpuestosAdicionalesRetenciones();
                    if (nodoImpRet["TipoImp"] != null) impRet.TipoImpuestoRetencionAdicional = nodoImpRet["TipoImp"].InnerText;
                    if (nodoImpRet["TasaImp"] != null) impRet.TasaImpuestoRetencionAdicional = nodoImpRet["TasaImp"].InnerText;
                    if (nodoImpRet["MontoImp"] != null) impRet.ValorImpuestoRetencionAdicional = nodoImpRet["MontoImp"].InnerText;
                    impRetList.Add(impRet);
                }
                ed.TablaImpuestosAdicORetenciones = impRetList;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVANoRet") != null) ed.IVANoRetenido = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVANoRet").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "ValComNeto") != null) ed.ValorNetoComisionesOtrosCargos = Helper.BuscarNodoPorNombre(nodoDocumentoList, "ValComNeto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "ValComExe") != null) ed.ValorExentoComisionesOtrosCargos = Helper.BuscarNodoPorNombre(nodoDocumentoList, "ValComExe").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "ValComIVA") != null) ed.IVAComisionesOtrosCargos = Helper.BuscarNodoPorNombre(nodoDocumentoList, "ValComIVA").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MontoNF") != null) ed.MontoNOFacturable = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MontoNF").InnerText;
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntTotal") != null) ed.MontoTotal = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntTotal").InnerText;
                // Foreign-currency values are read only when TpoMoneda exists. This mirrors the
                // writer, which emits OtraMoneda under the same currency condition.
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoMoneda") != null)
                {
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoMoneda") != null) ed.TipoMoneda = ed.TipoMoneda = Tipos.GetValueFromDescription<Tipos.TipoMoneda>(Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoMoneda").InnerText);
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoCambio") != null) ed.TipoCambio = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TpoCambio").InnerText;
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntNetoOtrMnda") != null) ed.MontoNetoOtraMoneda = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntNetoOtrMnda").InnerText;
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntExeOtrMnda") != null) ed.MontoExentoOtraMoneda = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntExeOtrMnda").InnerText;
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntFaeCarneOtrMnda") != null) ed.MontoBaseFaenamientoCarneOtraMoneda = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntFaeCarneOtrMnda").InnerText;
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntMargComOtrMnda") != null) ed.MontoBaseMargenesComercialesOtraMoneda = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntMargComOtrMnda").InnerText;
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVAOtrMnda") != null) ed.IVAOtraMoneda = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVAOtrMnda").InnerText;
                    // A fresh list is created instead of clearing impRetList, because the earlier
                    // list is already stored in TablaImpuestosAdicORetenciones and clearing it
                    // would empty that table.
                    impRetList = new List<DTE_TablaImpuestosAdicionalesRetenciones>();
                    foreach (XmlNode nodoImpRet in documento.SelectNodes(".//sii:Documento/sii:Encabezado/sii:OtraMoneda/sii:ImpRetOtrMnda", ns))
                    {
                        DTE_TablaImpuestosAdicionalesRetenciones impRet = new DTE_TablaImpuestosAdicionalesRetenciones();
                        if (nodoImpRet["TipoImpOtrMnda"] != null) impRet.TipoImpuestoRetencionAdicional = nodoImpRet["TipoImpOtrMnda"].InnerText;
                        if (nodoImpRet["TasaImpOtrMnda"] != null) impRet.TasaImpuestoRetencionAdicional = nodoImpRet["TasaImpOtrMnda"].InnerText;
                        if (nodoImpRet["VlrImpOtrMnda"] != null) impRet.ValorImpuestoRetencionAdicional = nodoImpRet["VlrImpOtrMnda"].InnerText;
                        impRetList.Add(impRet);
                    }
                    ed.TablaImpuestosAdicORetencionesOtraMoneda = impRetList;
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVANoRetOtrMnda") != null) ed.IVANoRetenidoOtraMoneda = Helper.BuscarNodoPorNombre(nodoDocumentoList, "IVANoRetOtrMnda").InnerText;
                    if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntTotOtrMnda") != null) ed.MontoTotalOtraMoneda = Helper.BuscarNodoPorNombre(nodoDocumentoList, "MntTotOtrMnda").InnerText;
                }
                
                // TmstFirma is read into TimeStamp. The writer puts this same value both in
                // TmstFirma and in the stamp's TSTED.
                if (Helper.BuscarNodoPorNombre(nodoDocumentoList, "TmstFirma") != null) ed.TimeStamp = Helper.BuscarNodoPorNombre(nodoDocumentoList, "TmstFirma").InnerText;
                d._EncabezadoDocumento = ed;

                //PARTE DETALLE
                List<DTE_DetalleDocumento> detList = new List<DTE_DetalleDocumento>();
                // Each Detalle becomes one DTE_DetalleDocumento, in document order. Direct
                // children of Detalle are read with the element indexer, which matches only
                // immediate children. Values nested inside CdgItem, Retenedor and OtrMnda are
                // looked up through Helper.BuscarNodoPorNombre on the item's child list.
                foreach (XmlNode detalleNode in documento.SelectNodes(".//sii:Documento/sii:Detalle", ns))
                {
                    DTE_DetalleDocumento doc = new DTE_DetalleDocumento(false);
                    if (detalleNode["NroLinDet"] != null) doc.NumeroLineaDetalle = detalleNode["NroLinDet"].InnerText;
                    if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "TpoCodigo") != null)
                    {
                        doc.StandardTipoCodigo = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "TpoCodigo").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "VlrCodigo") != null) doc.StandardCodigo = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "VlrCodigo").InnerText;
                    }
                    if (detalleNode["TpoDocLiq"] != null) doc.TipoDocumentoLiquidacion = detalleNode["TpoDocLiq"].InnerText;
                    if (detalleNode["IndExe"] != null) doc.IndicadorExencion = detalleNode["IndExe"].InnerText;
                    if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "IndAgente") != null)
                    {
                        // IndAgente's letter is matched by prefix against the
                        // Tipos.IndicadorAgenteRetendor member names, so R from the writer maps
                        // back to Retenedor. A letter matching no name throws
                        // IndexOutOfRangeException.
                        doc.IndicadorAgenteRetenedor = Enum.GetValues(typeof(Tipos.IndicadorAgenteRetendor)).OfType<Tipos.IndicadorAgenteRetendor>().Where(x => x.ToString().StartsWith(Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "IndAgente").InnerText)).Select(x => x).ToArray()[0];
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "MntBaseFaena") != null) doc.MontoBaseFaenamiento = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "MntBaseFaena").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "MntMargComer") != null) doc.MontoBaseMargenComercializacion = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "MntMargComer").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "PrcConsFinal") != null) doc.PrecioUnitarioNetoConsumidorFinal = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "PrcConsFinal").InnerText;
                    }
                    if (detalleNode["NmbItem"] != null) doc.NombreItem = detalleNode["NmbItem"].InnerText;
                    if (detalleNode["DscItem"] != null) doc.DescripcionAdicionalItem = detalleNode["DscItem"].InnerText;
                    if (detalleNode["QtyRef"] != null) doc.CantidadReferencia = detalleNode["QtyRef"].InnerText;
                    if (detalleNode["UnmdRef"] != null) doc.UnidadReferencia = detalleNode["UnmdRef"].InnerText;
                    if (detalleNode["PrcRef"] != null) doc.PrecioReferencia = detalleNode["PrcRef"].InnerText;
                    if (detalleNode["QtyItem"] != null) doc.CantidadItem = detalleNode["QtyItem"].InnerText;
                    if (detalleNode["FchElabor"] != null) doc.FechaElaboracion = detalleNode["FchElabor"].InnerText;
                    if (detalleNode["FchVencim"] != null) doc.FechaVencimiento = detalleNode["FchVencim"].InnerText;
                    if (detalleNode["UnmdItem"] != null) doc.UnidadMedida = detalleNode["UnmdItem"].InnerText;
                    if (detalleNode["PrcItem"] != null) doc.PrecioUnitarioItem = detalleNode["PrcItem"].InnerText;
                    if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "PrcOtrMon") != null)
                    {
                        doc.PrecioUnitarioOtraMoneda = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "PrcOtrMon").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "Moneda") != null) doc.CodigoMoneda = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "Moneda").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "FctConv") != null) doc.FactorConversion = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "FctConv").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "DctoOtrMnda") != null) doc.DescuentoOtraMoneda = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "DctoOtrMnda").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "RecargoOtrMnda") != null) doc.RecargoOtraMoneda = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "RecargoOtrMnda").InnerText;
                        if (Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "MontoItemOtrMnda") != null) doc.MontoItemOtraMoneda = Helper.BuscarNodoPorNombre(detalleNode.ChildNodes, "MontoItemOtrMnda").InnerText;
                    }

                    // Discount and charge amounts are read only when their rate element exists,
                    // the same pairing the writer uses.
                    if (detalleNode["DescuentoPct"] != null)
                    {
                        if (detalleNode["DescuentoPct"] != null) doc.TasaDescuento = detalleNode["DescuentoPct"].InnerText;
                        if (detalleNode["DescuentoMonto"] != null) doc.MontoDescuento = detalleNode["DescuentoMonto"].InnerText;
                    }
                    if (detalleNode["RecargoPct"] != null)
                    {
                        if (detalleNode["RecargoPct"] != null) doc.TasaRecargo = detalleNode["RecargoPct"].InnerText;
                        if (detalleNode["RecargoMonto"] != null) doc.MontoRecargo = detalleNode["RecargoMonto"].InnerText;
                    }
                    if (detalleNode["CodImpAdic"] != null) doc.CodigoImpuestoAdicional = detalleNode["CodImpAdic"].InnerText;
                    if (detalleNode["MontoItem"] != null) doc.MontoItem = detalleNode["MontoItem"].InnerText;
                    detList.Add(doc);
                }
                // Items, discounts and references are always assigned as lists, possibly empty. A
                // DTE from a full read can therefore be passed back to crearDTEXML without failing
                // the null check, though an empty item list still fails the Count check.
                d._DetalleDocumento = detList;

                //PARTE DESCUENTOS RECARGOS
                List<DTE_DescuentosRecargos> descList = new List<DTE_DescuentosRecargos>();
                foreach (XmlNode desctoNode in documento.SelectNodes(".//sii:Documento/sii:DscRcgGlobal", ns))
                {
                    DTE_DescuentosRecargos dr = new DTE_DescuentosRecargos();
                    if (desctoNode["NroLinDR"] != null) dr.NumeroLinea = desctoNode["NroLinDR"].InnerText;
                    // TpoMov is mapped back to Tipos.TipoDescuentoRecargo by name prefix, throwing
                    // IndexOutOfRangeException when no member matches.
                    if (desctoNode["TpoMov"] != null) dr.TipoMovimiento = Enum.GetValues(typeof(Tipos.TipoDescuentoRecargo)).OfType<Tipos.TipoDescuentoRecargo>().Where(x => x.ToString().StartsWith(desctoNode["TpoMov"].InnerText)).Select(x => x).ToArray()[0];
                    if (desctoNode["GlosaDR"] != null) dr.Glosa = desctoNode["GlosaDR"].InnerText;
                    if (desctoNode["TpoValor"] != null) dr.TipoValor = desctoNode["TpoValor"].InnerText;
                    if (desctoNode["ValorDR"] != null) dr.Valor = desctoNode["ValorDR"].InnerText;
                    if (desctoNode["ValorDROtrMnda"] != null) dr.ValorOtraMoneda = desctoNode["ValorDROtrMnda"].InnerText;
                    if (desctoNode["IndExeDR"] != null) dr.IndicadorExencion = desctoNode["IndExeDR"].InnerText;
                    descList.Add(dr);
                }
                d._DescuentoRecargos = descList;

                //PARTE REFERENCIA
                List<DTE_ReferenciaDocumento> refeList = new List<DTE_ReferenciaDocumento>();
                foreach (XmlNode refeNode in documento.SelectNodes(".//sii:Documento/sii:Referencia", ns))
                {
                    DTE_ReferenciaDocumento re = new DTE_ReferenciaDocumento(false);
                    if (refeNode["NroLinRef"] != null) re.NumeroLineaReferencia = refeNode["NroLinRef"].InnerText;
                    // TpoDocRef is copied as written, so a SET reference produced by the writer
                    // comes back as the text SET rather than 0.
                    if (refeNode["TpoDocRef"] != null) re.TipoDocumentoReferencia = refeNode["TpoDocRef"].InnerText;
                    if (refeNode["IndGlobal"] != null) re.IndicadorGlobal = refeNode["IndGlobal"].InnerText;
                    if (refeNode["FolioRef"] != null) re.FolioReferencia = refeNode["FolioRef"].InnerText;
                    if (refeNode["RUTOtr"] != null) re.RUTOtroContribuyente = refeNode["RUTOtr"].InnerText;
                    if (refeNode["IdAdicOtr"] != null) re.IdentificacionAdicionalOtroContribuyente = refeNode["IdAdicOtr"].InnerText;
                    if (refeNode["FchRef"] != null) re.FechaReferencia = refeNode["FchRef"].InnerText;
                    if (refeNode["CodRef"] != null) re.CodigoReferencia = refeNode["CodRef"].InnerText;
                    if (refeNode["RazonRef"] != null) re.RazonReferencia = refeNode["RazonRef"].InnerText;
                    refeList.Add(re);
                }
                d._ReferenciaDocumento = refeList; ;

                //PARTE DTE
                XmlNode nodoTED = documento.SelectNodes(".//sii:Documento/sii:TED", ns)[0];
                // The stored stamp is the node's serialized XML passed through
                // Helper.ReemplazarCaracterXML, not a stamp rebuilt from the parsed header.
                d._TimbreTED = Helper.ReemplazarCaracterXML(nodoTED.OuterXml);
            }
            return d;
        }
    }
}
