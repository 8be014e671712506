/*
 * Supplies the fixtures the tests share. It finds the stubs folder by walking up from the test
 * binaries and loads the certificate and CAF found there. It builds a standard header, two detail
 * lines, a complete invoice and a dispatch guide from fixed values, with header totals that depend
 * on the folio. It also reparses XML with whitespace kept, binds the prefix "sii" for XPath,
 * verifies every signature of a document, and reads a node's text, failing by assertion when the
 * node is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    /// <summary>
    /// Datos comunes de las pruebas: el CAF y el certificado de stubs/, y los documentos que construye la biblioteca.
    /// </summary>
    public static class Datos
    {
        public const string RutEmisor = "76111111-6";
        /// <summary>
        /// These texts mix &amp;, &lt;, &gt; and non-ASCII letters so that every build exercises
        /// escaping and non-ASCII text.
        /// </summary>
        public const string RazonSocialReceptor = "Ñandú & <Hijos> Ltda.";
        public const string NombreItem1 = "Café & té <surtido> año";

        public static string Stub(string nombre)
        {
            // Climbs one directory at a time until one holds stubs; if none does up to the root,
            // GetDirectoryName returns null and Path.Combine throws ArgumentNullException.
            string carpeta = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(carpeta, "stubs"))) carpeta = Path.GetDirectoryName(carpeta);
            return Path.Combine(carpeta, "stubs", nombre);
        }

        public static X509Certificate2 Certificado()
        {
            return X509CertificateLoader.LoadPkcs12FromFile(Stub("certificado.pfx"), "prueba123");
        }

        /// <summary>El CAF de stubs/; para otro tipo se cambia su TD (sólo para probar).</summary>
        public static Autorizacion Caf(int tipo = 33)
        {
            Autorizacion caf = new Autorizacion();
            // Only the exact text <TD>33</TD> is replaced, so for the default tipo 33 the CAF text
            // passes unchanged.
            caf.setAutorizacion(File.ReadAllText(Stub("caf33.xml")).Replace("<TD>33</TD>", "<TD>" + tipo + "</TD>"));
            return caf;
        }

        public static DTE_EncabezadoDocumento Encabezado(int tipo, int folio)
        {
            DTE_EncabezadoDocumento enc = new DTE_EncabezadoDocumento(true);
            // The id has the form T{tipo}F{folio}, e.g. T33F10, which the tests find as the
            // Documento ID.
            enc.DTEid = "T" + tipo + "F" + folio;
            enc.TipoDTE = tipo;
            enc.Folio = folio;
            enc.Fecha = "2026-12-13";
            enc.RutEmisor = RutEmisor;
            enc.RazonSocialEmisor = "Empresa de Prueba & Cía";
            enc.GiroEmisor = "Venta de artículos";
            enc.CodigoActividadEconomica = 523930;
            enc.DireccionEmisor = "Avenida Siempre Viva 123";
            enc.ComunaEmisor = "Santiago";
            enc.CiudadEmisor = "Santiago";
            enc.RutReceptor = "77222222-2";
            enc.RazonSocialReceptor = RazonSocialReceptor;
            enc.GiroReceptor = "Servicios";
            enc.DireccionReceptor = "Calle Uno 456";
            enc.ComunaReceptor = "Providencia";
            enc.CiudadReceptor = "Santiago";
            enc.MontoNeto = 15000;
            enc.TasaIVA = "19";
            enc.IVA = 2850;
            // Net 15000 plus IVA 2850 gives 17850, and adding the folio makes each total distinct,
            // e.g. 17860 for folio 10 and 17910 for folio 60.
            enc.MontoTotal = 17850 + folio;
            enc.TimeStamp = "2026-12-13T10:00:00";
            return enc;
        }

        public static List<DTE_DetalleDocumento> Detalle()
        {
            DTE_DetalleDocumento linea1 = new DTE_DetalleDocumento(true);
            linea1.NumeroLineaDetalle = "1";
            linea1.NombreItem = NombreItem1;
            linea1.CantidadItem = 2;
            linea1.PrecioUnitarioItem = 5000;
            // Amounts match quantity times price, 2 × 5000 = 10000 and 1 × 5000 = 5000, summing to
            // the header's net 15000.
            linea1.MontoItem = 10000;
            DTE_DetalleDocumento linea2 = new DTE_DetalleDocumento(true);
            linea2.NumeroLineaDetalle = "2";
            linea2.NombreItem = "Lápiz";
            linea2.DescripcionAdicionalItem = "Caja de 12";
            linea2.CantidadItem = 1;
            linea2.PrecioUnitarioItem = 5000;
            linea2.MontoItem = 5000;
            return new List<DTE_DetalleDocumento> { linea1, linea2 };
        }

        /// <summary>Factura (33) con dos líneas, descuento global en %, una referencia y un impuesto adicional.</summary>
        public static DTE Factura(int folio, Autorizacion caf = null)
        {
            DTE_EncabezadoDocumento enc = Encabezado(33, folio);
            DTE_TablaImpuestosAdicionalesRetenciones impuesto = new DTE_TablaImpuestosAdicionalesRetenciones();
            impuesto.TipoImpuestoRetencionAdicional = 24;
            impuesto.TasaImpuestoRetencionAdicional = "31.5";
            impuesto.ValorImpuestoRetencionAdicional = 1000;
            // One additional tax, code 24, with its rate given as text with a dot, "31.5", and a
            // value of 1000.
            enc.TablaImpuestosAdicORetenciones = new List<DTE_TablaImpuestosAdicionalesRetenciones> { impuesto };

            DTE_DescuentosRecargos descuento = new DTE_DescuentosRecargos();
            descuento.NumeroLinea = 1;
            descuento.TipoMovimiento = "Descuento";
            descuento.Glosa = "Descuento cliente";
            descuento.TipoValor = "%";
            descuento.Valor = "10";

            DTE_ReferenciaDocumento referencia = new DTE_ReferenciaDocumento(true);
            referencia.NumeroLineaReferencia = 1;
            referencia.TipoDocumentoReferencia = 33;
            referencia.FolioReferencia = "7";
            referencia.FechaReferencia = "2026-12-01";
            referencia.CodigoReferencia = 3;
            referencia.RazonReferencia = "Corrige montos";

            DTE factura = new DTE();
            // A CAF passed in is used as given; otherwise a fresh one is loaded.
            factura.crearDTEXML(enc, Detalle(), new List<DTE_DescuentosRecargos> { descuento },
                new List<DTE_ReferenciaDocumento> { referencia }, caf ?? Caf(), Certificado());
            return factura;
        }

        /// <summary>Guía de despacho (52) con datos de transporte y hora de salida.</summary>
        public static DTE Guia(int folio)
        {
            DTE_EncabezadoDocumento enc = Encabezado(52, folio);
            enc.TipoGuia = 5;
            enc.TipoDespacho = 2;
            enc.Patente = "AB1234";
            enc.RutChofer = "12345678-5";
            enc.NombreChofer = "Juan Pérez";
            enc.DireccionDestino = "Bodega Sur 1";
            // The departure is given as date and time text, which the guide test reads back as a
            // DateTime.
            enc.FechaSalida = "2026-12-13 14:05:00";
            DTE guia = new DTE();
            // Guides use the CAF from stubs retyped to 52.
            guia.crearDTEXML(enc, Detalle(), null, null, Caf(52), Certificado());
            return guia;
        }

        public static XmlDocument Cargar(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Whitespace is kept because signature digests cover the exact text; dropping it would
            // change the canonical bytes and fail verification.
            doc.PreserveWhitespace = true;
            doc.LoadXml(xml);
            return doc;
        }

        public static XmlNamespaceManager Sii(XmlDocument doc)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("sii", "http://www.sii.cl/SiiDte");
            return ns;
        }

        /// <summary>
        /// Verifica en su lugar cada firma del documento, cargado de nuevo desde su texto; devuelve cuántas hay. El contexto
        /// de cada firma es el elemento que la contiene, así SignedInfo se canoniza con los espacios de nombres de su lugar.
        /// </summary>
        public static int VerificarFirmas(XmlDocument documento)
        {
            // Verifying a reparsed copy checks the serialized form rather than the in-memory
            // document that was signed.
            XmlDocument doc = Cargar(documento.OuterXml);
            XmlNodeList firmas = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            // A document with no signature fails here instead of counting zero.
            Assert.NotEqual(0, firmas.Count);
            foreach (XmlElement firma in firmas)
            {
                SignedXml signedXml = new SignedXml((XmlElement)firma.ParentNode);
                signedXml.LoadXml(firma);
                // CheckSignature with no key argument uses the key carried in the signature's
                // KeyInfo.
                Assert.True(signedXml.CheckSignature(), "No verifica la firma de " + firma.ParentNode.Name);
            }
            return firmas.Count;
        }

        public static string Texto(XmlDocument doc, string xpath)
        {
            XmlNode nodo = doc.SelectSingleNode(xpath, Sii(doc));
            // A missing node fails with the XPath in the message instead of a
            // NullReferenceException on InnerText.
            Assert.True(nodo != null, "Falta " + xpath);
            return nodo.InnerText;
        }
    }
}
