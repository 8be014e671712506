/*
 * Round-trips libros de compra y venta. Each test builds a signed libro with segment totals,
 * period totals and detail lines, reads it back from its XML, and checks that the values survive.
 * Other tests exercise the setters and getters of the LCV classes on their own: which values are
 * rejected and which read back as DBNull.Value. Libro drives construction, signing and reading.
 * VerificarComun holds the assertions shared by the sales and purchases variants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    public class LibroCompraVentaTests
    {
        /// <summary>
        /// The carátula shared by every libro here. Only the operation varies, and the same
        /// operation is also passed to getLibroCompraVenta.
        /// </summary>
        private static LCV_Caratula Caratula(Tipos.TipoOperacion operacion)
        {
            LCV_Caratula caratula = new LCV_Caratula();
            caratula.RutEmisorLibro = Datos.RutEmisor;
            caratula.RutEnvia = "12345678-5";
            caratula.PeriodoTributario = "2026-11";
            caratula.FechaResolucion = "2014-08-22";
            caratula.NumeroResolucion = 80;
            caratula.TipoOperacion = operacion;
            caratula.TipoLibro = Tipos.TipoLibro.MENSUAL;
            caratula.TipoEnvio = Tipos.TipoEnvio.TOTAL;
            return caratula;
        }

        private static LCV_TablaImpuestosRecargos OtroImpuesto(int monto)
        {
            // Code 24 at a rate of 31.5. For the base line, its 315 is the part of the 12215 total
            // left after the 10000 net and 1900 IVA.
            return new LCV_TablaImpuestosRecargos { CodigoImpuestoRecargo = 24, TasaImpuesto = "31.5", TotalMontoImpuestoRecargo = monto };
        }

        private static LCV_Detalle Linea(int folio, bool anulada)
        {
            LCV_Detalle linea = new LCV_Detalle();
            linea.TipoDocumento = 33;
            linea.NumeroDocumento = folio;
            linea.FechaDocumento = "2026-11-15";
            linea.RutAsociado = "77222222-2";
            // An annulled line sets FolioAnulado to 1, which reads back as "A", and a zero total.
            // It returns before the name, rates, amounts and tax table are set.
            if (anulada) { linea.FolioAnulado = 1; linea.MontoTotal = 0; return linea; }
            linea.RazonSocial = "Cliente & Cía";
            linea.TasaImpuesto = "19";
            linea.MontoNeto = 10000;
            linea.MontoIVA = 1900;
            // 12215 = 10000 net + 1900 IVA + 315 from the other-tax table.
            linea.MontoTotal = 12215;
            linea.TablaImpuestosRecargos = new List<LCV_TablaImpuestosRecargos> { OtroImpuesto(315) };
            return linea;
        }

        /// <summary>
        /// Fills the libro with the caller's segment and period totals for type 33, plus one extra
        /// pair for type 61. It places the caller's line before an annulled folio 101, signs the
        /// libro, checks for one signature, and returns what leerLibroCompraVentaXML reads from the
        /// reparsed XML. Callers pass pre-filled objects, so type-specific fields they set before
        /// the call are kept.
        /// </summary>
        private static LibroCompraVenta Libro(Tipos.TipoOperacion operacion, LCV_TotalesSegmento segmento, LCV_TotalesPeriodo periodo, LCV_Detalle primera)
        {
            LibroCompraVenta libro = new LibroCompraVenta();
            libro.EnvioID = "LIBRO1";
            libro.TimeStampFirma = "2026-12-13T14:00:00";
            libro.IncluirResumenSegmento = true;
            libro.IncluirResumenPeriodo = true;
            libro.IncluirDetalle = true;
            libro.Caratula = Caratula(operacion);
            LCV_TotalesSegmento notasSegmento = new LCV_TotalesSegmento();
            LCV_TotalesPeriodo notasPeriodo = new LCV_TotalesPeriodo();
            // dynamic lets the same assignments run on both totals types. Every row gets 2
            // documents, 1 of them annulled, and the same amounts as the base detail line.
            foreach (dynamic totales in new object[] { segmento, periodo, notasSegmento, notasPeriodo })
            {
                // ReferenceEquals picks out the two rows created here and gives them 61, while the
                // caller's rows get 33.
                totales.TipoDocumento = ReferenceEquals(totales, notasSegmento) || ReferenceEquals(totales, notasPeriodo) ? 61 : 33;
                totales.CantidadTotalDocumentos = 2;
                totales.CantidadTotalAnulado = 1;
                totales.TotalMontoExento = 0;
                totales.TotalMontoNeto = 10000;
                totales.TotalMontoIVA = 1900;
                totales.TotalMontoTotal = 12215;
            }
            // Only the type-33 rows get a tax table. The type-61 rows are expected to read back
            // with empty tables, not null ones.
            segmento.TablaImpuestosORecargos = new List<LCV_TablaImpuestosRecargos> { new LCV_TablaImpuestosRecargos { CodigoImpuestoRecargo = 24, TotalMontoImpuestoRecargo = 315 } };
            periodo.TablaImpuestosORecargos = new List<LCV_TablaImpuestosRecargos> { new LCV_TablaImpuestosRecargos { CodigoImpuestoRecargo = 24, TotalMontoImpuestoRecargo = 315 } };
            libro.TotalesSegmento = new List<LCV_TotalesSegmento> { segmento, notasSegmento };
            libro.TotalesPeriodo = new List<LCV_TotalesPeriodo> { periodo, notasPeriodo };
            libro.Detalle = new List<LCV_Detalle> { primera, Linea(101, true) };
            // getLibroCompraVenta receives the same instance it is called on, and LibroXML is read
            // from that instance afterwards.
            libro.getLibroCompraVenta(libro, operacion, Datos.Certificado());
            Assert.Equal(1, Datos.VerificarFirmas(libro.LibroXML));
            // Reparsing OuterXml means the reader works on a fresh document rather than on the
            // signed instance.
            return new LibroCompraVenta().leerLibroCompraVentaXML(Datos.Cargar(libro.LibroXML.OuterXml), false);
        }

        /// <summary>
        /// Index 0 of each totals list is the type-33 row and index 1 is the type-61 row, following
        /// the order Libro used. In the detail list, index 0 is the caller's line and index 1 is
        /// the annulled folio.
        /// </summary>
        private static void VerificarComun(LibroCompraVenta leido)
        {
            Assert.Equal("LIBRO1", leido.EnvioID);
            Assert.Equal("2026-12-13T14:00:00", leido.TimeStampFirma);
            Assert.Equal(Datos.RutEmisor, leido.Caratula.RutEmisorLibro);
            Assert.Equal("2026-11", leido.Caratula.PeriodoTributario);
            Assert.Equal("MENSUAL", leido.Caratula.TipoLibro.ToString());
            Assert.Equal("61", leido.TotalesSegmento[1].TipoDocumento.ToString());
            Assert.Empty(leido.TotalesSegmento[1].TablaImpuestosORecargos);
            Assert.Empty(leido.TotalesPeriodo[1].TablaImpuestosORecargos);
            // dynamic again covers both totals types. Values are compared through ToString, so the
            // check does not depend on the type the reader stores.
            foreach (dynamic totales in new object[] { leido.TotalesSegmento[0], leido.TotalesPeriodo[0] })
            {
                Assert.Equal("33", totales.TipoDocumento.ToString());
                Assert.Equal("2", totales.CantidadTotalDocumentos.ToString());
                Assert.Equal("1", totales.CantidadTotalAnulado.ToString());
                Assert.Equal("12215", totales.TotalMontoTotal.ToString());
                LCV_TablaImpuestosRecargos otro = Assert.Single((List<LCV_TablaImpuestosRecargos>)totales.TablaImpuestosORecargos);
                Assert.Equal("315", otro.TotalMontoImpuestoRecargo.ToString());
            }
            Assert.Equal(2, leido.Detalle.Count);
            LCV_Detalle primera = leido.Detalle[0], anulada = leido.Detalle[1];
            Assert.Equal("100", primera.NumeroDocumento.ToString());
            Assert.Equal("Cliente & Cía", primera.RazonSocial);
            Assert.Equal("12215", primera.MontoTotal.ToString());
            // A line never marked as annulled reads back as DBNull.Value rather than null.
            Assert.Equal(DBNull.Value, primera.FolioAnulado);
            Assert.Equal("31.5", Assert.Single(primera.TablaImpuestosRecargos).TasaImpuesto.ToString());
            // The annulled line was set with 1 and reads back as "A". Its tax table is an empty
            // list.
            Assert.Equal("A", anulada.FolioAnulado);
            Assert.Empty(anulada.TablaImpuestosRecargos);
        }

        [Fact]
        public void UnLibroDeVentasSeFirmaYLee()
        {
            LCV_Detalle primera = Linea(100, false);
            // Liquidaciones go on the detail line and, below, on the period totals only, so the
            // segment row must read back with an empty list.
            primera.TablaLiquidaciones = new List<LCV_TablaLiquidaciones> { new LCV_TablaLiquidaciones { RutEmisor = "88333333-3", TotalValorNetoComisiones = 500, TotalValorExentoComisiones = 0, TotalValorIVAComisiones = 95 } };
            LCV_TotalesPeriodo periodo = new LCV_TotalesPeriodo();
            periodo.TablaLiquidaciones = new List<LCV_TablaLiquidaciones> { new LCV_TablaLiquidaciones { TotalValorNetoComisiones = 500, TotalValorExentoComisiones = 0, TotalValorIVAComisiones = 95 } };
            // A fresh segment row is enough for sales, because Libro fills in its shared fields.
            LibroCompraVenta leido = Libro(Tipos.TipoOperacion.VENTA, new LCV_TotalesSegmento(), periodo, primera);

            VerificarComun(leido);
            Assert.Equal("VENTA", leido.Caratula.TipoOperacion.ToString());
            Assert.Empty(leido.TotalesSegmento[0].TablaLiquidaciones);
            Assert.Equal("95", Assert.Single(leido.TotalesPeriodo[0].TablaLiquidaciones).TotalValorIVAComisiones.ToString());
            Assert.Empty(leido.TotalesPeriodo[1].TablaLiquidaciones);
            LCV_TablaLiquidaciones liquidacion = Assert.Single(leido.Detalle[0].TablaLiquidaciones);
            Assert.Equal("88333333-3", liquidacion.RutEmisor);
            Assert.Equal("500", liquidacion.TotalValorNetoComisiones.ToString());
            Assert.Empty(leido.Detalle[1].TablaLiquidaciones);
        }

        [Fact]
        public void UnLibroDeComprasSeFirmaYLee()
        {
            LCV_Detalle primera = Linea(100, false);
            // TipoImpuesto is set on the line and on both totals rows before Libro adds the shared
            // fields.
            primera.TipoImpuesto = 1;
            primera.TablaIVANoRecuperable = new List<LCV_TablaIVAnoRecuperable> { new LCV_TablaIVAnoRecuperable { CodigoIVANoRecuperable = 1, TotalMontoIVANoRecuperable = 190 } };
            LCV_TotalesSegmento segmento = new LCV_TotalesSegmento();
            segmento.TipoImpuesto = 1;
            LCV_TotalesPeriodo periodo = new LCV_TotalesPeriodo();
            periodo.TipoImpuesto = 1;
            // The period table uses code 4, different from the line's code 1, so the assertions
            // can tell which table was read.
            periodo.TablaIVANoRecuperable = new List<LCV_TablaIVAnoRecuperable> { new LCV_TablaIVAnoRecuperable { CodigoIVANoRecuperable = 4, CantidadDocumentosIVANoRecuperable = 1, TotalMontoIVANoRecuperable = 190 } };
            periodo.FactorProporcionalidadIVA = "0.6";
            periodo.TotalCreditoIVAUsoComun = 300;
            periodo.TotalImpuestoVehiculos = 50;
            LibroCompraVenta leido = Libro(Tipos.TipoOperacion.COMPRA, segmento, periodo, primera);

            VerificarComun(leido);
            Assert.Equal("COMPRA", leido.Caratula.TipoOperacion.ToString());
            Assert.Empty(leido.TotalesSegmento[0].TablaIVANoRecuperable);
            LCV_TotalesPeriodo periodoLeido = leido.TotalesPeriodo[0];
            Assert.Equal("4", Assert.Single(periodoLeido.TablaIVANoRecuperable).CodigoIVANoRecuperable.ToString());
            Assert.Empty(leido.TotalesPeriodo[1].TablaIVANoRecuperable);
            // Replacing Helper.Separador with a dot makes the comparison independent of the
            // decimal separator in the value read back.
            Assert.Equal("0.6", periodoLeido.FactorProporcionalidadIVA.ToString().Replace(Helper.Separador, "."));
            Assert.Equal("300", periodoLeido.TotalCreditoIVAUsoComun.ToString());
            Assert.Equal("50", periodoLeido.TotalImpuestoVehiculos.ToString());
            Assert.Equal("190", Assert.Single(leido.Detalle[0].TablaIVANoRecuperable).TotalMontoIVANoRecuperable.ToString());
            Assert.Empty(leido.Detalle[1].TablaIVANoRecuperable);
            // The annulled type-33 line has no name, so it reads back as DBNull.Value, matching
            // the rule checked in ElFolioAnuladoYLaRazonSocialSiguenSusReglas.
            Assert.Equal(DBNull.Value, leido.Detalle[1].RazonSocial);
        }

        [Fact]
        public void UnLibroSinTmstFirmaSeLeeConLaHoraActual()
        {
            // Builds a minimal libro with no include flags, totals or detail. The TmstFirma
            // element is then deleted from the signed XML before reading.
            LibroCompraVenta libro = new LibroCompraVenta();
            libro.EnvioID = "LIBRO2";
            libro.TimeStampFirma = "2026-12-13T14:00:00";
            libro.Caratula = Caratula(Tipos.TipoOperacion.VENTA);
            XmlDocument doc = Datos.Cargar(libro.getLibroCompraVenta(libro, Tipos.TipoOperacion.VENTA, Datos.Certificado()).OuterXml);
            XmlNode tmst = doc.SelectSingleNode("//sii:TmstFirma", Datos.Sii(doc));
            tmst.ParentNode.RemoveChild(tmst);

            LibroCompraVenta leido = new LibroCompraVenta().leerLibroCompraVentaXML(doc, false);
            Assert.Equal("LIBRO2", leido.EnvioID);
            // Without TmstFirma, the reader is expected to fill in the current local time, so the
            // parsed value must fall within five minutes of now.
            Assert.True(DateTime.Now - DateTime.Parse(leido.TimeStampFirma.ToString()) < TimeSpan.FromMinutes(5));
            Assert.Equal("VENTA", leido.Caratula.TipoOperacion.ToString());
            // No detail was set, and the read libro holds an empty list rather than null.
            Assert.Empty(leido.Detalle);
        }

        [Fact]
        public void ElFolioAnuladoYLaRazonSocialSiguenSusReglas()
        {
            LCV_Detalle linea = new LCV_Detalle();
            // FolioAnulado accepts "A" or 1, and both read back as "A". Any other value, such as
            // "X", reads back as DBNull.Value.
            linea.FolioAnulado = "A";
            Assert.Equal("A", linea.FolioAnulado);
            linea.FolioAnulado = "X";
            Assert.Equal(DBNull.Value, linea.FolioAnulado);
            linea.FolioAnulado = 1;
            Assert.Equal("A", linea.FolioAnulado);

            // With type 33 and no name, RazonSocial reads as DBNull.Value. With type 30, the
            // getter throws, so the name is required only for the types the message calls
            // non-electronic.
            linea.TipoDocumento = 33;
            Assert.Equal(DBNull.Value, linea.RazonSocial);
            LCV_Detalle papel = new LCV_Detalle();
            papel.TipoDocumento = 30;
            Assert.Equal("Debe ingresar el nombre o razón social cuando los documentos no son electrónicos", Assert.Throws<Exception>(() => papel.RazonSocial).Message);
            // An empty TipoDocumento is rejected with its own message.
            Assert.Equal("El tipo de documento no puede estar vacío.", Assert.Throws<Exception>(() => papel.TipoDocumento = "").Message);
        }

        [Fact]
        public void LosCodigosNoDefinidosSeRechazanYLosTotalesExigenSegunSuTipo()
        {
            // Each of these setters rejects a code outside its accepted set.
            Assert.Throws<Exception>(() => new LCV_Detalle().TipoDocumento = "99");
            Assert.Throws<Exception>(() => new LCV_TablaIVAnoRecuperable().CodigoIVANoRecuperable = "99");
            Assert.Throws<Exception>(() => new LCV_TotalesSegmento().TipoDocumento = "99");
            Assert.Throws<Exception>(() => new LCV_TablaImpuestosRecargos().CodigoImpuestoRecargo = "999");

            LCV_TotalesPeriodo periodo = new LCV_TotalesPeriodo();
            // With no TipoImpuesto set, the IVA uso común total reads as DBNull.Value. After
            // TipoImpuesto is set to 2, an empty value is rejected.
            Assert.Equal(DBNull.Value, periodo.TotalMontoIVAUsoComun);
            periodo.TipoImpuesto = 2;
            Assert.Equal("El monto total del IVA de uso común no puede estar vacío.", Assert.Throws<Exception>(() => periodo.TotalMontoIVAUsoComun = "").Message);
            // The partial-retention total depends on its document count. With the count null, the
            // total reads as DBNull.Value. With a count of 3 and no total, the getter throws.
            periodo.CantidadDocumentosIVARetenidoParcial = null;
            Assert.Equal(DBNull.Value, periodo.TotalMontoIVARetenidoParcial);
            periodo.CantidadDocumentosIVARetenidoParcial = 3;
            Assert.Throws<Exception>(() => periodo.TotalMontoIVARetenidoParcial);

            LCV_TotalesSegmento segmento = new LCV_TotalesSegmento();
            // On segment totals, TipoImpuesto 2 makes the IVA uso común getter throw when nothing
            // was set, with the same message the period setter uses.
            segmento.TipoImpuesto = 2;
            Assert.Equal("El monto total del IVA de uso común no puede estar vacío.", Assert.Throws<Exception>(() => segmento.TotalMontoIVAUsoComun).Message);
        }
    }
}
