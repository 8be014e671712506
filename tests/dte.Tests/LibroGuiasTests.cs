/*
 * Builds a signed libro de guías de despacho and checks its XML directly, element by element,
 * instead of reading it back through a reader. A second test exercises the validation of the
 * non-sale guide rows. NoVenta and Linea supply the repeated rows, and getLibroGuias produces the
 * document the assertions inspect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    public class LibroGuiasTests
    {
        private static List<LGD_TablaGuiasNoVenta> NoVenta()
        {
            // Two rows. The first has a numeric type, count and amount. The second has a named
            // type, a count given as text and no amount; it is expected to be written as
            // TpoTraslado 3 and CantGuia 2, with no amount element.
            return new List<LGD_TablaGuiasNoVenta>
            {
                new LGD_TablaGuiasNoVenta { TipoGuiaNOVenta = 5, CantidadGuias = 3, MontoGuias = 45000 },
                new LGD_TablaGuiasNoVenta { TipoGuiaNOVenta = "Consignaciones", CantidadGuias = "2" }
            };
        }

        /// <summary>
        /// anulado is typed object so that both null and 1 can be passed.
        /// </summary>
        private static LGD_Detalle Linea(int folio, object anulado)
        {
            LGD_Detalle linea = new LGD_Detalle();
            linea.Folio = folio;
            linea.AnulacionModificacion = anulado;
            linea.TipoGuia = 1;
            linea.FechaGuia = "2026-11-20";
            linea.RutReceptor = "77222222-2";
            linea.RazonSocialReceptor = "Cliente & <Guía>";
            // Amounts scale with the folio: folio 3 gives 3000 net, 570 IVA and a 3570 total.
            linea.MontoNeto = 1000 * folio;
            linea.TasaImpuesto = "19";
            linea.MontoIVA = 190 * folio;
            linea.MontoTotal = 1190 * folio;
            return linea;
        }

        [Fact]
        public void UnLibroDeGuiasSeFirmaConCadaValorEnSuElemento()
        {
            LibroGuiasDespacho libro = new LibroGuiasDespacho();
            libro.EnvioID = "GUIAS1";
            libro.TimeStampFirma = "2026-12-13T15:00:00";
            // All three include flags are turned on together, so both resumen sections and the
            // detail are written.
            libro.IncluirResumenSegmento = libro.IncluirResumenPeriodo = libro.IncluirDetalle = true;
            libro.Caratula = new LGD_Caratula();
            libro.Caratula.RutContribuyente = Datos.RutEmisor;
            libro.Caratula.RutEnviador = "12345678-5";
            libro.Caratula.PeriodoTributario = "2026-11";
            libro.Caratula.FechaResolucion = "2014-08-22";
            libro.Caratula.NumeroResolucion = 80;
            libro.Caratula.TipoLibro = Tipos.TipoLibroGD.ESPECIAL;
            libro.Caratula.TipoEnvio = Tipos.TipoEnvioLGD.TOTAL;
            libro.Caratula.NumeroNotificacion = 7;
            libro.ResumenSegmento = new LGD_ResumenSegmento { TotalGuiasAnuladas = 1, TotalGuiasVenta = 2, TotalMontoTotalGuiasVenta = 3570 };
            libro.ResumenSegmento.TablaGuiasNOVenta = NoVenta();
            libro.ResumenPeriodo = new LGD_ResumenPeriodo { TotalFoliosAnulados = 1, TotalGuiasVenta = 2, TotalMontoTotalGuiasVenta = 3570 };
            libro.ResumenPeriodo.TablaGuiasNOVenta = NoVenta();
            // Folio 2 is the only annulled line.
            libro.Detalle = new List<LGD_Detalle> { Linea(1, null), Linea(2, 1), Linea(3, null) };
            // The reference type is given as a string, as an enum member and as null, covering
            // each form the property accepts.
            libro.Detalle[0].TipoDocumentoRefencia = "33";
            libro.Detalle[1].TipoDocumentoRefencia = Tipos.TipoDTE.FacturaExentaElectronica;
            libro.Detalle[2].TipoDocumentoRefencia = null;

            XmlDocument doc = libro.getLibroGuias(libro, Datos.Certificado());
            Assert.Equal(1, Datos.VerificarFirmas(doc));
            XmlNamespaceManager ns = Datos.Sii(doc);
            // Each value is looked up by its output element name. For example, RutContribuyente
            // appears as RutEmisorLibro and NumeroNotificacion as FolioNotificacion.
            Assert.Equal("GUIAS1", doc.SelectSingleNode("//sii:EnvioLibro/@ID", ns).Value);
            Assert.Equal(Datos.RutEmisor, Datos.Texto(doc, "//sii:Caratula/sii:RutEmisorLibro"));
            Assert.Equal("ESPECIAL", Datos.Texto(doc, "//sii:Caratula/sii:TipoLibro"));
            Assert.Equal("7", Datos.Texto(doc, "//sii:Caratula/sii:FolioNotificacion"));
            Assert.Equal("1", Datos.Texto(doc, "//sii:ResumenSegmento/sii:TotGuiaAnulada"));
            Assert.Equal("1", Datos.Texto(doc, "//sii:ResumenPeriodo/sii:TotFolAnulado"));
            // Both resumen sections receive the same NoVenta rows, so they are checked the same
            // way.
            foreach (string resumen in new[] { "ResumenSegmento", "ResumenPeriodo" })
            {
                Assert.Equal("3570", Datos.Texto(doc, "//sii:" + resumen + "/sii:TotMntGuiaVta"));
                XmlNodeList traslados = doc.SelectNodes("//sii:" + resumen + "/sii:TotTraslado", ns);
                Assert.Equal(2, traslados.Count);
                // The first row writes type, count and amount, in that order.
                Assert.Equal(new[] { "5", "3", "45000" }, traslados[0].ChildNodes.OfType<XmlElement>().Select(e => e.InnerText).ToArray());
                // The second row has only two child elements, because no MontoGuias was set.
                Assert.Equal(new[] { "TpoTraslado", "CantGuia" }, traslados[1].ChildNodes.OfType<XmlElement>().Select(e => e.LocalName).ToArray());
                Assert.Equal(new[] { "3", "2" }, traslados[1].ChildNodes.OfType<XmlElement>().Select(e => e.InnerText).ToArray());
            }
            XmlNodeList detalle = doc.SelectNodes("//sii:EnvioLibro/sii:Detalle", ns);
            Assert.Equal(3, detalle.Count);
            Assert.Equal("2", detalle[1]["Folio"].InnerText);
            // The annulled line writes Anulado as 1, while the other lines have no Anulado element
            // at all.
            Assert.Equal("1", detalle[1]["Anulado"].InnerText);
            Assert.Null(detalle[0]["Anulado"]);
            Assert.Equal("3570", detalle[2]["MntTotal"].InnerText);
            Assert.Equal("33", detalle[0]["TpoDocRef"].InnerText);
            // The enum member is written as 34.
            Assert.Equal("34", detalle[1]["TpoDocRef"].InnerText);
            Assert.Null(detalle[2]["TpoDocRef"]);
            // InnerText undoes the escaping, so the name compares equal to the original containing
            // & and <.
            Assert.Equal("Cliente & <Guía>", detalle[2]["RznSoc"].InnerText);
            Assert.Equal("2026-12-13T15:00:00", Datos.Texto(doc, "//sii:EnvioLibro/sii:TmstFirma"));
            // An empty envelope ID is rejected.
            Assert.Equal("El ID del envio no puede estar vacío.", Assert.Throws<Exception>(() => libro.EnvioID = "").Message);
        }

        [Fact]
        public void LasGuiasNoVentaSiguenSusReglas()
        {
            // Seven rows, one more than the six the resumen setters allow.
            List<LGD_TablaGuiasNoVenta> siete = Enumerable.Range(0, 7).Select(i => new LGD_TablaGuiasNoVenta { TipoGuiaNOVenta = 6, CantidadGuias = i }).ToList();
            string mensaje = "Sólo se permite hasta 6 elementos en el listado de tipos de guias NO venta.";
            Assert.Equal(mensaje, Assert.Throws<Exception>(() => new LGD_ResumenSegmento().TablaGuiasNOVenta = siete).Message);
            Assert.Equal(mensaje, Assert.Throws<Exception>(() => new LGD_ResumenPeriodo().TablaGuiasNOVenta = siete).Message);

            LGD_TablaGuiasNoVenta fila = new LGD_TablaGuiasNoVenta();
            // The count must be a whole number, so text is rejected. An empty value gives the
            // empty-value message whether it is set or read while unset.
            Assert.Equal("La cantidad de guías NO venta debe ser numérica y entera.", Assert.Throws<Exception>(() => fila.CantidadGuias = "tres").Message);
            Assert.Equal("La cantidad de guías NO venta no puede estar vacía.", Assert.Throws<Exception>(() => fila.CantidadGuias = "").Message);
            Assert.Equal("La cantidad de guías NO venta no puede estar vacía.", Assert.Throws<Exception>(() => fila.CantidadGuias).Message);
            // Types 1 and 42 are rejected, while types 5 and 6 are accepted above.
            Assert.Throws<Exception>(() => fila.TipoGuiaNOVenta = 1);
            Assert.Throws<Exception>(() => fila.TipoGuiaNOVenta = 42);
            // An unset amount reads as DBNull.Value, which is why the second NoVenta row produces
            // no amount element.
            Assert.Equal(DBNull.Value, fila.MontoGuias);
        }
    }
}
