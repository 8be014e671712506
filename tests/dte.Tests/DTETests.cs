/*
 * Exercises the document classes end to end. It builds invoices and guides through Datos, verifies
 * their signatures, reparses the signed XML with leerDTEXML and compares each read value with what
 * was set. It also checks that a read document given its CAF rebuilds to identical XML. The
 * remaining tests cover setter validation and the code and description conversions of Tipos, and
 * one of them switches the current culture and restores it before leaving.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    public class DTETests
    {
        /// <summary>
        /// Reads from a fresh parse of the serialized text, with whitespace preserved by
        /// Datos.Cargar, so the reader sees the document as stored rather than the in-memory one
        /// that was signed.
        /// </summary>
        private static DTE Leer(XmlDocument firmado)
        {
            XmlDocument doc = Datos.Cargar(firmado.OuterXml);
            return new DTE().leerDTEXML(doc.DocumentElement, Datos.Sii(doc), false);
        }

        [Fact]
        public void UnaFacturaSeConstruyeFirmaYLeeConTodosSusValores()
        {
            DTE factura = Datos.Factura(10);
            // A freshly built invoice carries exactly one signature, and it must verify.
            Assert.Equal(1, Datos.VerificarFirmas(factura.DTETimbradoFirmado));

            DTE leida = Leer(factura.DTETimbradoFirmado);
            DTE_EncabezadoDocumento enc = leida.EncabezadoDocumento;
            Assert.Equal("T33F10", enc.DTEid);
            Assert.Equal(33, Convert.ToInt32(enc.TipoDTE));
            Assert.Equal(10, enc.Folio);
            Assert.Equal("2026-12-13", enc.Fecha);
            // The & in the issuer name and the &, < and > in the receptor name must survive
            // writing and reading unchanged.
            Assert.Equal("Empresa de Prueba & Cía", enc.RazonSocialEmisor);
            Assert.Equal(Datos.RazonSocialReceptor, enc.RazonSocialReceptor);
            Assert.Equal("Providencia", enc.ComunaReceptor);
            Assert.Equal(15000L, enc.MontoNeto);
            Assert.Equal("19", enc.TasaIVA);
            // Datos.Encabezado sets the total to 17850 + folio, so folio 10 gives 17860.
            Assert.Equal(17860L, enc.MontoTotal);
            Assert.Equal("2026-12-13T10:00:00", enc.TimeStamp);
            DTE_TablaImpuestosAdicionalesRetenciones impuesto = Assert.Single(enc.TablaImpuestosAdicORetenciones);
            Assert.Equal((short)24, impuesto.TipoImpuestoRetencionAdicional);
            Assert.Equal("31.5", impuesto.TasaImpuestoRetencionAdicional);
            Assert.Equal(1000L, impuesto.ValorImpuestoRetencionAdicional);

            Assert.Equal(2, leida.DetalleDocumento.Count);
            Assert.Equal(Datos.NombreItem1, leida.DetalleDocumento[0].NombreItem);
            Assert.Equal("Lápiz", leida.DetalleDocumento[1].NombreItem);
            Assert.Equal("Caja de 12", leida.DetalleDocumento[1].DescripcionAdicionalItem);
            Assert.Equal("10000", leida.DetalleDocumento[0].MontoItem.ToString());

            DTE_DescuentosRecargos descuento = Assert.Single(leida.DescuentoRecargos);
            Assert.Equal("Descuento", descuento.TipoMovimiento);
            Assert.Equal("%", descuento.TipoValor);
            Assert.Equal("Descuento cliente", descuento.Glosa);
            Assert.Equal("10", descuento.Valor.ToString());

            DTE_ReferenciaDocumento referencia = Assert.Single(leida.ReferenciaDocumento);
            Assert.Equal("7", referencia.FolioReferencia.ToString());
            Assert.Equal("2026-12-01", referencia.FechaReferencia.ToString());
            Assert.Equal("Corrige montos", referencia.RazonReferencia);
            Assert.Equal(factura.TimbreTED, leida.TimbreTED);
        }

        [Fact]
        public void UnaGuiaLeeSuTransporteConLaHoraDeSalida()
        {
            DTE leida = Leer(Datos.Guia(11).DTETimbradoFirmado);
            // Datos.Guia sets the departure as the text "2026-12-13 14:05:00"; it must read back
            // as a DateTime that keeps the hour and minute.
            Assert.Equal(new DateTime(2026, 12, 13, 14, 5, 0), leida.EncabezadoDocumento.FechaSalida);
            Assert.Equal((short)5, leida.EncabezadoDocumento.TipoGuia);
            Assert.Equal("Juan Pérez", leida.EncabezadoDocumento.NombreChofer);
            Assert.Equal("AB1234", leida.EncabezadoDocumento.Patente);
        }

        [Fact]
        public void UnDTELeidoConSuAutorizacionSeConstruyeIgualConLaSegundaForma()
        {
            Autorizacion caf = Datos.Caf();
            DTE factura = Datos.Factura(12, caf);
            // Datos.Factura passes the given CAF through, and the built document keeps that same
            // instance.
            Assert.Same(caf, factura.Autorizacion);
            string original = factura.DTETimbradoFirmado.OuterXml;

            DTE leida = Leer(factura.DTETimbradoFirmado);
            leida.Autorizacion = caf;
            DTE otra = new DTE();
            // Rebuilding from the read document and from the original object must both give the
            // first build's exact text; RSA PKCS#1 v1.5 signatures are deterministic, so equal
            // input yields equal signatures.
            Assert.Equal(original, otra.crearDTEXML(leida, Datos.Certificado()).OuterXml);
            Assert.Equal(factura.TimbreTED, otra.TimbreTED);
            Assert.Equal(original, new DTE().crearDTEXML(factura, Datos.Certificado()).OuterXml);
        }

        [Fact]
        public void ElCafRechazaUnFolioFueraDeRangoYOtroEmisor()
        {
            Autorizacion caf = Datos.Caf();
            // The CAF's range accepts folio 100 and rejects 101, and an issuer RUT other than the
            // authorized one is refused.
            caf.checkFolio("100", Datos.RutEmisor);
            Assert.Equal("El folio no esta dentro del rango autorizado", Assert.Throws<Exception>(() => caf.checkFolio("101", Datos.RutEmisor)).Message);
            Assert.Equal("El rut de la empresa autorizada no es el mismo que el de la empresa emisora", Assert.Throws<Exception>(() => caf.checkFolio("1", "99999999-9")).Message);
            // Folio 0 fails with the same range message during Datos.Factura.
            Assert.Equal("El folio no esta dentro del rango autorizado", Assert.Throws<Exception>(() => Datos.Factura(0)).Message);
        }

        [Fact]
        public void ElTipoDeValorSeEscribeComoSimbolo()
        {
            DTE_DescuentosRecargos porcentaje = new DTE_DescuentosRecargos();
            // TipoValor accepts an enum member, the symbol or the description, and in each case
            // shown it stores the symbol; an unknown description throws KeyNotFoundException.
            porcentaje.TipoValor = Tipos.TipoValor.Porcentaje;
            Assert.Equal("%", porcentaje.TipoValor);
            porcentaje.TipoValor = "$";
            Assert.Equal("$", porcentaje.TipoValor);
            porcentaje.TipoValor = Tipos.TipoValor.Peso;
            Assert.Equal("$", porcentaje.TipoValor);
            porcentaje.TipoValor = "Porcentaje";
            Assert.Equal("%", porcentaje.TipoValor);
            Assert.Throws<KeyNotFoundException>(() => porcentaje.TipoValor = "Dólar");
            // The symbol is also what is written into TpoValor of the global discount.
            Assert.Equal("%", Datos.Texto(Datos.Factura(13).DTETimbradoFirmado, "//sii:DscRcgGlobal/sii:TpoValor"));
        }

        [Fact]
        public void UnaGuiaDeExportacionLlevaSuTrasladoExcepcionalEnUnaCulturaMesPrimero()
        {
            CultureInfo cultura = CultureInfo.CurrentCulture;
            // The invariant culture serves as the month-first culture of the test name; the
            // previous culture is restored in finally even when an assertion fails.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                DTE_EncabezadoDocumento enc = Datos.Encabezado(52, 14);
                // Guide type 8 with an exceptional-transfer emitter must write CdgTraslado,
                // FolioAut and FchAut under Emisor.
                enc.TipoGuia = 8;
                // Clearing IndicadorMontosBrutos must leave MntBruto out of the document.
                enc.IndicadorMontosBrutos = null;
                enc.TipoEmisorTrasladoExcepcional = 4;
                enc.FolioAutorizacion = 123;
                enc.FechaFolioAutorizacion = "2020-05-01";
                DTE guia = new DTE();
                XmlDocument doc = guia.crearDTEXML(enc, Datos.Detalle(), null, null, Datos.Caf(52), Datos.Certificado());
                Assert.Equal("4", Datos.Texto(doc, "//sii:Emisor/sii:CdgTraslado"));
                Assert.Equal("123", Datos.Texto(doc, "//sii:Emisor/sii:FolioAut"));
                Assert.Equal("2020-05-01", Datos.Texto(doc, "//sii:Emisor/sii:FchAut"));
                Assert.Null(doc.SelectSingleNode("//sii:MntBruto", Datos.Sii(doc)));

                DTE_EncabezadoDocumento sinEmisor = Datos.Encabezado(52, 15);
                sinEmisor.TipoGuia = 9;
                // With type 9 and no emitter set, reading TipoEmisorTrasladoExcepcional throws, so
                // this requirement is enforced when the value is read.
                Assert.Equal("Debe seleccionar un tipo de emisor de traslado excepcional para guias de exportación.", Assert.Throws<Exception>(() => sinEmisor.TipoEmisorTrasladoExcepcional).Message);
            }
            finally { CultureInfo.CurrentCulture = cultura; }
        }

        [Fact]
        public void UnCodigoNumericoNoDefinidoSeRechazaYUnEmisorExcepcionalVacioNoSeExige()
        {
            DTE_EncabezadoDocumento enc = Datos.Encabezado(33, 16);
            // Numeric text with no matching enum member is refused by each of these setters.
            Assert.Throws<Exception>(() => enc.TipoDTE = "99");
            Assert.Throws<Exception>(() => enc.TipoDespacho = "7");
            Assert.Throws<Exception>(() => enc.TipoGuia = "10");
            Assert.Throws<Exception>(() => new DTE_TablaImpuestosAdicionalesRetenciones().TipoImpuestoRetencionAdicional = "999");
            // A refused assignment leaves the earlier value, 33, in place.
            Assert.Equal(33, Convert.ToInt32(enc.TipoDTE));

            // For an invoice, the exceptional emitter defaults to empty text and may be set to
            // empty without error.
            Assert.Equal("", enc.TipoEmisorTrasladoExcepcional);
            enc.TipoEmisorTrasladoExcepcional = "";
            Assert.Equal("", enc.TipoEmisorTrasladoExcepcional);
        }

        [Fact]
        public void UnCampoObligatorioVacioSeRechaza()
        {
            DTE_EncabezadoDocumento enc = new DTE_EncabezadoDocumento(true);
            // Required fields reject empty text at assignment, each with a field-specific message.
            Assert.Equal("El rut del emisor no puede estar vacío.", Assert.Throws<Exception>(() => enc.RutEmisor = "").Message);
            Assert.Equal("El folio del documento no puede estar vacío.", Assert.Throws<Exception>(() => enc.Folio = "").Message);
        }

        [Fact]
        public void LosTiposTraducenDescripcionesYCodigos()
        {
            Assert.Equal("Ventas del Giro", Tipos.GetDescription(Tipos.TipoTransaccionVenta.Ventas_Giro));
            // GetDescription gives null for a number with no member and for COMPRA, and empty text
            // for Ninguno.
            Assert.Null(Tipos.GetDescription((Tipos.TipoDTE)99));
            Assert.Null(Tipos.GetDescription(Tipos.TipoOperacion.COMPRA));
            Assert.Equal("", Tipos.GetDescription(Tipos.TipoMoneda.Ninguno));
            Assert.Equal(Tipos.TipoValor.Porcentaje, Tipos.GetValueFromDescription<Tipos.TipoValor>("Porcentaje"));
            // GetValueFromDescription is case-sensitive, and a type argument that is not an enum
            // throws InvalidOperationException.
            Assert.Throws<KeyNotFoundException>(() => Tipos.GetValueFromDescription<Tipos.TipoValor>("porcentaje"));
            Assert.Throws<InvalidOperationException>(() => Tipos.GetValueFromDescription<int>("1"));
            // GetIntFromEnumOrDescription accepts an int, numeric text with surrounding spaces, or
            // a name or description in any letter case; "PESO" and "peso cl" resolve to different
            // codes, 31 and 32.
            Assert.Equal(32, Tipos.GetIntFromEnumOrDescription<Tipos.TipoMoneda>(32));
            Assert.Equal(32, Tipos.GetIntFromEnumOrDescription<Tipos.TipoMoneda>(" 32 "));
            Assert.Equal(32, Tipos.GetIntFromEnumOrDescription<Tipos.TipoMoneda>("peso cl"));
            Assert.Equal(32, Tipos.GetIntFromEnumOrDescription<Tipos.TipoMoneda>("clp"));
            Assert.Equal(31, Tipos.GetIntFromEnumOrDescription<Tipos.TipoMoneda>("PESO"));
            // DBNull is refused with ArgumentNullException, and numeric text with no member, such
            // as 105 for TipoDTE, is refused with KeyNotFoundException.
            Assert.Throws<ArgumentNullException>(() => Tipos.GetIntFromEnumOrDescription<Tipos.TipoMoneda>(DBNull.Value));
            Assert.Throws<KeyNotFoundException>(() => Tipos.GetIntFromEnumOrDescription<Tipos.TipoDTE>("105"));
        }
    }
}
