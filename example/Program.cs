/*
 * Loads a CAF and a PKCS#12 certificate from the three command-line arguments. It fills one
 * type-33 invoice header and two detail lines with fixed sample values and passes them to
 * DTE.crearDTEXML. The stamped and signed document that call returns is printed to standard output
 * as XML. The CAF and certificate are read before any document data is built, so an unreadable
 * file or a wrong password throws before the invoice is assembled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using dte;

namespace dte.Ejemplo
{
    /// <summary>
    /// Construye, timbra y firma una factura electrónica (tipo 33, dos líneas) con un CAF y un certificado, e imprime su XML.
    /// Uso: dotnet run --project example -- stubs/caf33.xml stubs/certificado.pfx clave
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exactly three arguments are required; any other count prints the usage line to
            // standard error and returns exit code 1 without reading any file.
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Uso: dotnet run --project example -- <caf.xml> <certificado.pfx> <clave>");
                return 1;
            }
            Autorizacion caf = new Autorizacion();
            caf.setAutorizacion(File.ReadAllText(args[0]));
            X509Certificate2 certificado = X509CertificateLoader.LoadPkcs12FromFile(args[1], args[2]);

            DTE_EncabezadoDocumento enc = new DTE_EncabezadoDocumento(true);
            enc.DTEid = "F1T33";
            enc.TipoDTE = 33;
            enc.Folio = 1;
            enc.Fecha = "2026-12-13";
            enc.RutEmisor = "76111111-6";
            enc.RazonSocialEmisor = "EMPRESA DE PRUEBA LTDA";
            enc.GiroEmisor = "Venta de artículos de oficina";
            enc.CodigoActividadEconomica = 523930;
            enc.DireccionEmisor = "Avenida Siempre Viva 123";
            enc.ComunaEmisor = "Santiago";
            enc.CiudadEmisor = "Santiago";
            enc.RutReceptor = "77222222-2";
            enc.RazonSocialReceptor = "Cliente de Prueba S.A.";
            enc.GiroReceptor = "Servicios";
            enc.DireccionReceptor = "Calle Uno 456";
            enc.ComunaReceptor = "Providencia";
            enc.CiudadReceptor = "Santiago";
            // The amounts agree with each other: net 15000 is the sum of the two line amounts, IVA
            // 2850 is 19% of 15000, and the total 17850 is 15000 + 2850.
            enc.MontoNeto = 15000;
            enc.TasaIVA = "19";
            enc.IVA = 2850;
            enc.MontoTotal = 17850;
            enc.TimeStamp = "2026-12-13T10:00:00";

            List<DTE_DetalleDocumento> detalle = new List<DTE_DetalleDocumento>();
            DTE_DetalleDocumento linea1 = new DTE_DetalleDocumento(true);
            linea1.NumeroLineaDetalle = "1";
            linea1.NombreItem = "Resma de papel carta";
            linea1.CantidadItem = 2;
            linea1.PrecioUnitarioItem = 5000;
            // The line amount is set explicitly and matches quantity times unit price, 2 × 5000 =
            // 10000; the second item gives 1 × 5000 = 5000.
            linea1.MontoItem = 10000;
            detalle.Add(linea1);
            DTE_DetalleDocumento linea2 = new DTE_DetalleDocumento(true);
            linea2.NumeroLineaDetalle = "2";
            linea2.NombreItem = "Caja de lápices";
            linea2.CantidadItem = 1;
            linea2.PrecioUnitarioItem = 5000;
            linea2.MontoItem = 5000;
            detalle.Add(linea2);

            DTE factura = new DTE();
            // The two nulls sit where the tests pass the global discount and reference lists, so
            // this invoice has neither.
            Console.WriteLine(factura.crearDTEXML(enc, detalle, null, null, caf, certificado).OuterXml);
            return 0;
        }
    }
}
