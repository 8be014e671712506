/*
 * Signs recibos, both singly and inside an EnvioRecibos set, then reads them back and checks each
 * field. The cases include names with XML special characters and an optional contact block. Recibo
 * supplies a fully filled recibo for a given folio. Each test calls a create method on an
 * instance, takes the XML property it fills, and passes that to a fresh reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    public class ReciboTests
    {
        private static DetalleRecibo Recibo(int folio)
        {
            DetalleRecibo recibo = new DetalleRecibo();
            // The ID contains a space and reads back as "REC-40", so the space comes back as a
            // hyphen.
            recibo.IDRecibo = "REC " + folio;
            recibo.TipoDocumento = 33;
            recibo.Folio = folio;
            recibo.FechaDocumento = "2026-12-10";
            recibo.RutEmisor = Datos.RutEmisor;
            recibo.RutReceptor = "77222222-2";
            recibo.MontoTotal = 17850;
            recibo.Recinto = "Bodega central";
            recibo.RutFirma = "12345678-5";
            recibo.FechaFirmaRecibo = "2026-12-13T12:00:00";
            return recibo;
        }

        [Fact]
        public void UnReciboSeFirmaYLeeConTodosSusCampos()
        {
            DetalleRecibo recibo = Recibo(40);
            // The & and < in Recinto must survive signing and reading unchanged.
            recibo.Recinto = "Bodega & <Patio> 2";
            recibo.Certificado = Datos.Certificado();
            // crearReciboXML returns the signed document, which is checked for one signature. The
            // read below takes its input from ReciboXML.
            Assert.Equal(1, Datos.VerificarFirmas(recibo.crearReciboXML(recibo)));

            DetalleRecibo leido = new DetalleRecibo().leerReciboXML(recibo.ReciboXML, false);
            Assert.Equal("REC-40", leido.IDRecibo);
            Assert.Equal(33, Convert.ToInt32(leido.TipoDocumento));
            Assert.Equal("40", leido.Folio.ToString());
            Assert.Equal("2026-12-10", leido.FechaDocumento);
            Assert.Equal(Datos.RutEmisor, leido.RutEmisor);
            Assert.Equal("77222222-2", leido.RutReceptor);
            Assert.Equal("17850", leido.MontoTotal.ToString());
            Assert.Equal("Bodega & <Patio> 2", leido.Recinto);
            Assert.Equal("12345678-5", leido.RutFirma);
            Assert.Equal("2026-12-13T12:00:00", leido.FechaFirmaRecibo);
            Assert.Equal("El ID del recibo no puede estar vacío.", Assert.Throws<Exception>(() => leido.IDRecibo = "").Message);
            // A rejected TipoDocumento leaves the earlier value 33 in place.
            Assert.Throws<Exception>(() => leido.TipoDocumento = "99");
            Assert.Equal(33, Convert.ToInt32(leido.TipoDocumento));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UnEnvioDeDosRecibosSeFirmaYLee(bool conContacto)
        {
            EnvioRecibos envio = new EnvioRecibos();
            envio.IDEnvioRecibo = "SETREC1";
            envio.Certificado = Datos.Certificado();
            envio.Caratula = new EnvioRecibos_Caratula();
            envio.Caratula.RutResponde = "77222222-2";
            envio.Caratula.RutRecibe = Datos.RutEmisor;
            envio.Caratula.FechaFirma = "2026-12-13T12:30:00";
            // The contact fields are optional. Without them, the read carátula returns
            // DBNull.Value for the name and the mail.
            if (conContacto)
            {
                envio.Caratula.NombreContacto = "Ana Soto & <Ventas>";
                envio.Caratula.FonoContacto = "+56 2 2345 6789";
                envio.Caratula.MailContacto = "ana@example.cl";
            }
            envio.DetalleRecibos = new List<DetalleRecibo> { Recibo(41), Recibo(42) };
            // Three signatures for two recibos, which is consistent with one per recibo plus the
            // set's own.
            Assert.Equal(3, Datos.VerificarFirmas(envio.crearEnvioRecibo(envio)));

            EnvioRecibos leido = new EnvioRecibos().leerEnvioReciboXML(envio.EnvioReciboXML, false);
            Assert.Equal("SETREC1", leido.IDEnvioRecibo);
            Assert.Equal("77222222-2", leido.Caratula.RutResponde);
            Assert.Equal(Datos.RutEmisor, leido.Caratula.RutRecibe);
            Assert.Equal("2026-12-13T12:30:00", leido.Caratula.FechaFirma);
            Assert.Equal(conContacto ? "Ana Soto & <Ventas>" : (object)DBNull.Value, leido.Caratula.NombreContacto);
            Assert.Equal(conContacto ? "ana@example.cl" : (object)DBNull.Value, leido.Caratula.MailContacto);
            // The space in each IDRecibo comes back as a hyphen.
            Assert.Equal(new[] { "REC-41", "REC-42" }, leido.DetalleRecibos.Select(r => r.IDRecibo.ToString()).ToArray());
            Assert.Equal("Bodega central", leido.DetalleRecibos[1].Recinto);
        }
    }
}
