/*
 * Builds a stamped and signed invoice through Datos.Factura and wraps it in an AEC with its
 * carátula, ceded document and cession. The whole AEC is signed with the test certificate. The
 * test then checks that every signature in the result verifies, and that the main values, the
 * escaped text and the element order read back as they were set. Finally it checks two setter
 * rejections on the cession object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace dte.Tests
{
    public class AECTests
    {
        [Fact]
        public void UnAECDeUnaFacturaDeLaBibliotecaVerificaSusCuatroFirmas()
        {
            DTE factura = Datos.Factura(60);

            AEC_Caratula caratula = new AEC_Caratula();
            caratula.RutCedente = Datos.RutEmisor;
            caratula.RutCesionario = "96666666-6";
            // The & and angle brackets check escaping on write: InnerText must give back exactly
            // these characters, neither raw markup nor double-escaped entities.
            caratula.NombreContacto = "Ana Soto & <Cía>";
            caratula.TimestampFirmaEnvio = "2026-12-13T16:00:00";

            AEC_DTECedido cedido = new AEC_DTECedido();
            cedido.IDDTECedido = "DTECEDIDO1";
            // The ceded document is the invoice's own signed XML; the test later finds its
            // Documento ID, T33F60, inside DocumentoDTECedido.
            cedido.DTE = factura.DTETimbradoFirmado;
            cedido.TimestampFirmaEnvio = "2026-12-13T16:00:00";

            AEC_Cesion cesion = new AEC_Cesion();
            cesion.IDCesion = "CESION1";
            cesion.SecuenciaCesion = 1;
            cesion.TipoDTE = 33;
            cesion.RutEmisor = Datos.RutEmisor;
            cesion.RutReceptor = "77222222-2";
            cesion.Folio = 60;
            cesion.FechaEmision = "2026-12-13";
            // 17910 is the invoice total Datos.Encabezado produces for folio 60: 17850 + 60.
            cesion.MontoTotal = 17910;
            cesion.RutCedente = Datos.RutEmisor;
            cesion.RazonSocialNombreCedente = "Empresa de Prueba";
            cesion.DireccionCedente = "Avenida Siempre Viva 123";
            cesion.EmailCedente = "cedente@example.cl";
            cesion.PersonasAutorizadas = new List<AEC_Cesion_TablaAutorizados>
            {
                new AEC_Cesion_TablaAutorizados { RutAutorizado = "12345678-5", NombreAutorizado = "Juan Pérez" },
                new AEC_Cesion_TablaAutorizados { RutAutorizado = "11111111-1", NombreAutorizado = "Luisa Rojas" }
            };
            cesion.RutCesionario = "96666666-6";
            cesion.NombreCesionario = "Factoring <Prueba> & Cía";
            cesion.DireccionCesionario = "Calle Dos 789";
            cesion.EmailCesionario = "cesionario@example.cl";
            cesion.MontoCesion = 17910;
            cesion.UltimoVencimiento = "2027-01-13";
            cesion.OtrasCondiciones = "Pago a 30 días";
            cesion.EmailDeudor = "deudor@example.cl";
            cesion.TimeStamp = "2026-12-13T16:00:00";

            AEC aec = new AEC();
            aec.ID = "AEC1";
            XmlDocument doc = aec.CrearAEC(caratula, cedido, cesion, Datos.Certificado());
            // Exactly four Signature elements are expected, each verified in place on a reparsed
            // copy.
            Assert.Equal(4, Datos.VerificarFirmas(doc));

            XmlNamespaceManager ns = Datos.Sii(doc);
            Assert.Equal("AEC1", doc.SelectSingleNode("/sii:AEC/sii:DocumentoAEC/@ID", ns).Value);
            Assert.Equal("96666666-6", Datos.Texto(doc, "//sii:DocumentoAEC/sii:Caratula/sii:RutCesionario"));
            Assert.Equal("Ana Soto & <Cía>", Datos.Texto(doc, "//sii:DocumentoAEC/sii:Caratula/sii:NmbContacto"));
            Assert.Equal("T33F60", doc.SelectSingleNode("//sii:DocumentoDTECedido/sii:DTE/sii:Documento/@ID", ns).Value);
            Assert.Equal("2026-12-13T16:00:00", Datos.Texto(doc, "//sii:DocumentoDTECedido/sii:TmstFirma"));
            string cesionXPath = "//sii:Cesion/sii:DocumentoCesion/";
            Assert.Equal("60", Datos.Texto(doc, cesionXPath + "sii:IdDTE/sii:Folio"));
            Assert.Equal("17910", Datos.Texto(doc, cesionXPath + "sii:IdDTE/sii:MntTotal"));
            // Both authorized persons must come out, in the order of the list.
            Assert.Equal(new[] { "Juan Pérez", "Luisa Rojas" }, doc.SelectNodes(cesionXPath + "sii:Cedente/sii:RUTAutorizado/sii:Nombre", ns).OfType<XmlNode>().Select(n => n.InnerText).ToArray());
            Assert.Equal("Factoring <Prueba> & Cía", Datos.Texto(doc, cesionXPath + "sii:Cesionario/sii:RazonSocial"));
            Assert.Equal("17910", Datos.Texto(doc, cesionXPath + "sii:MontoCesion"));
            XmlNode condiciones = doc.SelectSingleNode(cesionXPath + "sii:OtrasCondiciones", ns);
            Assert.Equal("Pago a 30 días", condiciones.InnerText);
            // Checking the second sibling on each side pins OtrasCondiciones between
            // UltimoVencimiento and eMailDeudor in the written order.
            Assert.Equal("UltimoVencimiento", condiciones.PreviousSibling.PreviousSibling.LocalName);
            Assert.Equal("eMailDeudor", condiciones.NextSibling.NextSibling.LocalName);

            // The setters validate at assignment, even after the document was built: type 52 is
            // refused for a cession and an empty amount is refused, each with its own message.
            Assert.Equal("El tipo de documento no es apto para cesión", Assert.Throws<Exception>(() => cesion.TipoDTE = 52).Message);
            Assert.Equal("El monto de la cesión no puede estar vacío.", Assert.Throws<Exception>(() => cesion.MontoCesion = "").Message);
        }
    }
}
