/*
 * Builds RespuestaDTE documents in their two mutually exclusive forms, signs them, reads them back
 * and checks the values. One form answers received envelopes with per-document reception rows; the
 * other gives a result per document. Further tests cover clearing fields with null and the
 * exclusivity between the two lists. Respuesta builds the shared carátula, while Envio, Recepcion
 * and Resultado build the rows for each form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace dte.Tests
{
    public class RespuestaDTETests
    {
        private static RespuestaDTE Respuesta()
        {
            RespuestaDTE respuesta = new RespuestaDTE();
            // The space in "RESP 1" reads back as "RESP-1".
            respuesta.IDResultado = "RESP 1";
            respuesta.Caratula = new RespuestaDTE_Caratula();
            respuesta.Caratula.RutEmisor = "77222222-2";
            respuesta.Caratula.RutReceptor = Datos.RutEmisor;
            // IDRespuesta is set from an int but is expected to read back as the long 7L.
            respuesta.Caratula.IDRespuesta = 7;
            respuesta.Caratula.NumeroDetalles = 2;
            respuesta.Caratula.Contacto = "Ana Soto";
            respuesta.Caratula.FechaRespuesta = "2026-12-13T13:00:00";
            return respuesta;
        }

        private static TablaDocumentosIncluidosEnvio Recepcion(int folio)
        {
            TablaDocumentosIncluidosEnvio recepcion = new TablaDocumentosIncluidosEnvio();
            recepcion.TipoDocumento = 33;
            recepcion.Folio = folio;
            recepcion.FechaDocumento = "2026-12-10";
            recepcion.RutEmisor = Datos.RutEmisor;
            recepcion.RutReceptor = "77222222-2";
            // 1000 + folio gives each row a distinct total, for example 1004 for folio 4.
            recepcion.MontoTotal = 1000 + folio;
            recepcion.EstadoDocumento = 0;
            // With EstadoDocumento 0, this glosa reads back as "DTE Recibido Ok. DTE Recibido OK",
            // so the read glosa differs from the one set.
            recepcion.GlosaEstadoRecepcionDocumento = "DTE Recibido OK";
            return recepcion;
        }

        private static RespuestaDTE_RespuestaEnvios Envio(string nombre, int folio1, int folio2)
        {
            RespuestaDTE_RespuestaEnvios envio = new RespuestaDTE_RespuestaEnvios();
            envio.NombreArchivo = nombre;
            envio.FechaRecepcionEnvio = "2026-12-12T09:00:00";
            envio.CodigoEnvio = 5;
            // IDEnvio also has its space read back as a hyphen, as in "ENVIO-envio2.xml".
            envio.IDEnvio = "ENVIO " + nombre;
            envio.Digest = "9UyBZe51i6r1fBV+zc7di3bu714=";
            envio.RutEmisor = Datos.RutEmisor;
            envio.RutReceptor = "77222222-2";
            envio.EstadoRecepcionEnvio = 0;
            envio.GlosaEstadoRecepcion = "Envio Recibido Conforme";
            envio.NumeroDocumentos = 2;
            // Each envelope carries its own two reception rows, so the reader must keep each row
            // under the right envelope.
            envio.RecepcionDTE = new List<TablaDocumentosIncluidosEnvio> { Recepcion(folio1), Recepcion(folio2) };
            return envio;
        }

        private static RespuestaDTE_RespuestaDocumentos Resultado(int folio, int estado)
        {
            RespuestaDTE_RespuestaDocumentos resultado = new RespuestaDTE_RespuestaDocumentos();
            resultado.TipoDocumento = 33;
            resultado.Folio = folio;
            resultado.FechaDocumento = "2026-12-10";
            resultado.RutEmisor = Datos.RutEmisor;
            resultado.RutReceptor = "77222222-2";
            resultado.MontoTotal = 17850;
            resultado.CodigoEnvio = 5;
            resultado.EstadoDTE = estado;
            resultado.GlosaEstadoDTE = "Revisado";
            // A discrepancy code is set only for a non-zero state. State 0 leaves it unset, and it
            // reads back as DBNull.Value.
            if (estado != 0) resultado.CodigoMotivoRechazoDiscrepancia = 1;
            return resultado;
        }

        [Fact]
        public void UnaRespuestaDeRecepcionDeEnviosLeeCadaFilaBajoSuEnvio()
        {
            RespuestaDTE respuesta = Respuesta();
            respuesta.RespuestasEnvios = new List<RespuestaDTE_RespuestaEnvios> { Envio("envio1.xml", 1, 2), Envio("envio2.xml", 3, 4) };
            // Only RespuestasEnvios is set, so the read object has RespuestasDocumentos as null.
            Assert.Equal(1, Datos.VerificarFirmas(respuesta.crearRespuestaDTE(respuesta, Datos.Certificado())));

            RespuestaDTE leida = new RespuestaDTE().leerRespuestaDTE(respuesta.RespuestaXML, false);
            Assert.Equal("RESP-1", leida.IDResultado);
            Assert.Equal(7L, leida.Caratula.IDRespuesta);
            Assert.Equal("Ana Soto", leida.Caratula.Contacto);
            Assert.Equal("2026-12-13T13:00:00", leida.Caratula.FechaRespuesta);
            Assert.Null(leida.RespuestasDocumentos);
            Assert.Equal(2, leida.RespuestasEnvios.Count);
            RespuestaDTE_RespuestaEnvios segundo = leida.RespuestasEnvios[1];
            Assert.Equal("envio2.xml", segundo.NombreArchivo);
            Assert.Equal("ENVIO-envio2.xml", segundo.IDEnvio);
            Assert.Equal("9UyBZe51i6r1fBV+zc7di3bu714=", segundo.Digest);
            Assert.Equal("2026-12-12T09:00:00", segundo.FechaRecepcionEnvio);
            // Folios 1 and 2 under the first envelope and 3 and 4 under the second show that rows
            // are not merged across envelopes.
            Assert.Equal(new[] { "1", "2" }, leida.RespuestasEnvios[0].RecepcionDTE.Select(r => r.Folio.ToString()).ToArray());
            Assert.Equal(new[] { "3", "4" }, segundo.RecepcionDTE.Select(r => r.Folio.ToString()).ToArray());
            Assert.Equal("1004", segundo.RecepcionDTE[1].MontoTotal.ToString());
            // The reader prefixes the glosa that was set, as described in Recepcion.
            Assert.Equal("DTE Recibido Ok. DTE Recibido OK", segundo.RecepcionDTE[1].GlosaEstadoRecepcionDocumento);
        }

        [Fact]
        public void UnaRespuestaDeResultadosDeDocumentosSeFirmaYLee()
        {
            RespuestaDTE respuesta = Respuesta();
            // Only RespuestasDocumentos is set, so RespuestasEnvios reads back as null.
            respuesta.RespuestasDocumentos = new List<RespuestaDTE_RespuestaDocumentos> { Resultado(50, 0), Resultado(51, 1) };
            Assert.Equal(1, Datos.VerificarFirmas(respuesta.crearRespuestaDTE(respuesta, Datos.Certificado())));

            RespuestaDTE leida = new RespuestaDTE().leerRespuestaDTE(respuesta.RespuestaXML, false);
            Assert.Null(leida.RespuestasEnvios);
            Assert.Equal(new[] { "50", "51" }, leida.RespuestasDocumentos.Select(r => r.Folio.ToString()).ToArray());
            Assert.Equal("1", leida.RespuestasDocumentos[1].EstadoDTE.ToString());
            Assert.Equal(DBNull.Value, leida.RespuestasDocumentos[0].CodigoMotivoRechazoDiscrepancia);
            Assert.Equal("1", leida.RespuestasDocumentos[1].CodigoMotivoRechazoDiscrepancia.ToString());
            // Here the glosa round-trips unchanged, unlike the reception glosa.
            Assert.Equal(respuesta.RespuestasDocumentos[1].GlosaEstadoDTE, leida.RespuestasDocumentos[1].GlosaEstadoDTE);
            // An empty RutEmisor is rejected even on a carátula that was read back.
            Assert.Equal("El rut del emisor de la respuesta no puede estar vacío.", Assert.Throws<Exception>(() => leida.Caratula.RutEmisor = "").Message);
        }

        [Fact]
        public void LasGlosasYElIDDeRespuestaSeBorranConNull()
        {
            RespuestaDTE_Caratula caratula = Respuesta().Caratula;
            // Both null and the text "null" clear IDRespuesta to DBNull.Value. Setting 8 in
            // between shows that the string also clears an existing value.
            caratula.IDRespuesta = null;
            Assert.Equal(DBNull.Value, caratula.IDRespuesta);
            caratula.IDRespuesta = 8;
            caratula.IDRespuesta = "null";
            Assert.Equal(DBNull.Value, caratula.IDRespuesta);

            RespuestaDTE_RespuestaEnvios envio = Envio("envio1.xml", 1, 2);
            // Each glosa setter maps null to DBNull.Value.
            envio.GlosaEstadoRecepcion = null;
            Assert.Equal(DBNull.Value, envio.GlosaEstadoRecepcion);
            TablaDocumentosIncluidosEnvio recepcion = envio.RecepcionDTE[0];
            recepcion.GlosaEstadoRecepcionDocumento = null;
            Assert.Equal(DBNull.Value, recepcion.GlosaEstadoRecepcionDocumento);
            RespuestaDTE_RespuestaDocumentos resultado = Resultado(50, 0);
            resultado.GlosaEstadoDTE = null;
            Assert.Equal(DBNull.Value, resultado.GlosaEstadoDTE);
        }

        [Fact]
        public void LasDosListasDeResultadosSonExcluyentes()
        {
            RespuestaDTE respuesta = Respuesta();
            // Even empty lists count. Once one list is set, assigning the other throws, in either
            // order, with slightly different messages.
            respuesta.RespuestasEnvios = new List<RespuestaDTE_RespuestaEnvios>();
            Exception error = Assert.Throws<Exception>(() => respuesta.RespuestasDocumentos = new List<RespuestaDTE_RespuestaDocumentos>());
            Assert.Equal("No puede tener respuestas a documentos si existen respuestas a envios.\nSon Excluyentes", error.Message);

            RespuestaDTE otra = Respuesta();
            otra.RespuestasDocumentos = new List<RespuestaDTE_RespuestaDocumentos>();
            error = Assert.Throws<Exception>(() => otra.RespuestasEnvios = new List<RespuestaDTE_RespuestaEnvios>());
            Assert.Equal("No puede tener respuestas a envios si existen respuestas a documentos.\nSon excluyentes.", error.Message);
        }
    }
}
