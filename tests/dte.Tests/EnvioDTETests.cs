/*
 * Builds EnvioDTE envelopes around DTEs made by the shared Datos helpers, signs them and reads
 * them back. The tests check the carátula, the per-type subtotals and the included documents.
 * Envio sets every field the envelope needs before crearEnvioDTEXML runs. Each test then inspects
 * EnvioDTEFirmado or the object that leerEnvioDTEXML returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    public class EnvioDTETests
    {
        /// <summary>
        /// Takes the included documents as object because DTEincluidos accepts either a
        /// List&lt;DTE&gt; or a List&lt;string&gt; of XML, as the error message asserted below
        /// states.
        /// </summary>
        private static EnvioDTE Envio(object incluidos)
        {
            EnvioDTE envio = new EnvioDTE();
            envio.IDEnvioDTE = "ENVIO1";
            envio.Certificado = Datos.Certificado();
            envio.Caratula = new EnvioDTE_Caratula { RutEmisor = Datos.RutEmisor, RutEnvia = "12345678-5", RutReceptor = "60803000-K", NumeroResolucion = "0" };
            envio.Caratula.FechaResolucion = "2014-08-22";
            // A fixed TimeStamp lets the round-trip test compare the value it reads back exactly.
            envio.Caratula.TimeStamp = "2026-12-13T11:00:00";
            envio.DTEincluidos = incluidos;
            // crearEnvioDTEXML receives the same instance it is called on, and EnvioDTEFirmado is
            // read from that instance afterwards.
            envio.crearEnvioDTEXML(envio);
            return envio;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void UnEnvioDeTresDTESeFirmaYLee(bool comoTexto)
        {
            List<DTE> dtes = new List<DTE> { Datos.Factura(20), Datos.Guia(21), Datos.Factura(22) };
            // The false case passes the DTE objects and the true case passes their signed XML
            // text, so both accepted input forms go through the same signing and reading path.
            object incluidos = comoTexto ? dtes.Select(d => d.DTETimbradoFirmado.OuterXml).ToList() : dtes;
            XmlDocument firmado = Envio(incluidos).EnvioDTEFirmado;
            // Four signatures for three documents, which is consistent with one per document plus
            // the envelope's own.
            Assert.Equal(4, Datos.VerificarFirmas(firmado));

            // Whichever form was signed, the DTEincluidos of the read envelope is cast to
            // List<DTE> below.
            EnvioDTE leido = new EnvioDTE().leerEnvioDTEXML(firmado.OuterXml, false);
            Assert.Equal("ENVIO1", leido.IDEnvioDTE);
            Assert.Equal(Datos.Texto(firmado, "/sii:EnvioDTE/*[local-name()='Signature']//*[local-name()='DigestValue']"), leido.Digest);
            Assert.Equal(Datos.RutEmisor, leido.Caratula.RutEmisor);
            Assert.Equal("2014-08-22", leido.Caratula.FechaResolucion);
            Assert.Equal("2026-12-13T11:00:00", leido.Caratula.TimeStamp);
            // Factura, Guia, Factura gives subtotals of type 33 then 52, with counts 2 and 1.
            Assert.Equal(new object[] { (short)33, (short)52 }, leido.Caratula.Subtotales.Select(s => s.TipoDTE).ToArray());
            Assert.Equal(new object[] { 2, 1 }, leido.Caratula.Subtotales.Select(s => s.CantidadDocumentos).ToArray());
            List<DTE> leidos = (List<DTE>)leido.DTEincluidos;
            Assert.Equal(new object[] { 20, 21, 22 }, leidos.Select(d => d.EncabezadoDocumento.Folio).ToArray());
            Assert.Equal(new object[] { 17870L, 17871L, 17872L }, leidos.Select(d => d.EncabezadoDocumento.MontoTotal).ToArray());
        }

        [Fact]
        public void LosSubtotalesCuentanPorTipoEnElOrdenEnQueAparecen()
        {
            EnvioDTE envio = Envio(new List<DTE> { Datos.Guia(30), Datos.Factura(31), Datos.Guia(32), Datos.Guia(33) });
            // Guia, Factura, Guia, Guia gives 52 first with 3 documents, then 33 with 1. There is
            // one subtotal per type, ordered by first appearance and not by code.
            Assert.Equal(new object[] { "52", "33" }, envio.Caratula.Subtotales.Select(s => s.TipoDTE.ToString()).ToArray());
            Assert.Equal(new object[] { 3, 1 }, envio.Caratula.Subtotales.Select(s => s.CantidadDocumentos).ToArray());
            Assert.Equal("3", Datos.Texto(envio.EnvioDTEFirmado, "//sii:Caratula/sii:SubTotDTE[sii:TpoDTE='52']/sii:NroDTE"));
            // The setter rejects a list of any other element type.
            Exception error = Assert.Throws<Exception>(() => envio.DTEincluidos = new List<XmlDocument>());
            Assert.Equal("El valor proporcionado debe ser de tipo List<DTE> o List<string>.", error.Message);
        }
    }
}
