/*
 * Defines the code tables used on electronic invoices, notes, dispatch guides, books and reception
 * responses as int-based enums, plus helpers that convert between a member, its Spanish
 * DescriptionAttribute label and its number. GetDescription reads the label off a member.
 * GetValueFromDescription and GetIntFromEnumOrDescription go the other way, scanning the enum's
 * fields by reflection and matching on the label or, failing that, the member name. The two
 * reverse helpers differ in case handling, in what they accept and in what they return.
 * getAlgoritmoCripto turns a TipoCripto into a signature algorithm name. No state is kept: every
 * call works only from its arguments and the enum metadata.
 */
namespace dte
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security.Cryptography;

    /// <summary>
    /// Tipos is static and top-level, which lets GetDescription be called as an extension on any
    /// enum value, for example Tipos.TipoDTE.FacturaElectronica.GetDescription() returns "Factura
    /// Electrónica". Every nested enum uses the default int underlying type. The helpers below
    /// depend on that when they turn members into numbers with Convert.ToInt32 and when they test
    /// raw integers with Enum.IsDefined.
    /// </summary>
    public static class Tipos
    {
        /// <summary>
        /// UnidadMedida is numbered 1 to 10 with no zero member, so default(UnidadMedida) is 0,
        /// which is not defined, and GetDescription returns null for it. Reverse example:
        /// GetIntFromEnumOrDescription&lt;UnidadMedida&gt;("quintal (100 kg.)") matches the QTAL
        /// label while ignoring case and returns 4.
        /// </summary>
        public enum UnidadMedida
        {
            [Description("Kilogramo")]       KG = 1,     // Kilogramo
            [Description("Unidades")]        UNID = 2,   // Unidades
            [Description("Tonelada")]        TON = 3,    // Tonelada
            [Description("Quintal (100 Kg.)")] QTAL = 4, // Quintal (100 Kg.)
            [Description("Metro Cúbico")]    M3 = 5,     // Metro cúbico
            [Description("Metro Ruma")]      MR = 6,     // Metro ruma
            [Description("Tonelada BDMT")]   TBDM = 7,   // Tonelada BDMT
            [Description("Tonelada BDU")]    TBDU = 8,   // Tonelada BDU
            [Description("Pulgada Pinera")]  PP = 9,     // Pulgada pinera
            [Description("Pulgada Maderera")]PM = 10     // Pulgada maderera
        }

        /// <summary>
        /// Product codes are grouped by hundreds. For every member, the code divided by 100 equals
        /// a value of ImpuestosConCambioSujeto: 1703 / 100 = 17 (Carne_Faenamiento), 3304 / 100 =
        /// 33 (Madera), 4807 / 100 = 48 (Berries) and 5002 / 100 = 50 (Medios_Prepago). A new
        /// product keeps that pairing only if its code falls in the hundred of its tax.
        /// </summary>
        public enum CodigoProductoCambioSujeto
        {
            /// <summary>
            /// The Faena block 1701–1706 and the Venta block 1801–1806 list the animals in the same
            /// order, so the last digit names the same species in both: 1703 and 1803 are both
            /// Porcino.
            /// </summary>
            [Description("Bovino (Faena)")] Bovino_Carne_Faena = 1701,
            [Description("Ovino (Faena)")] Ovino_Carne_Faena = 1702,
            [Description("Porcino (Faena)")] Porcino_Carne_Faena = 1703,
            [Description("Equino (Faena)")] Equino_Carne_Faena = 1704,
            [Description("Caprino (Faena)")] Caprino_Carne_Faena = 1705,
            [Description("Camélido (Faena)")] Camelido_Carne_Faena = 1706,
            [Description("Bovino (Venta)")] Bovino_Carne_Venta = 1801,
            [Description("Ovino (Venta)")] Ovino_Carne_Venta = 1802,
            [Description("Porcino (Venta)")] Porcino_Carne_Venta = 1803,
            [Description("Equino (Venta)")] Equino_Carne_Venta = 1804,
            [Description("Caprino (Venta)")] Caprino_Carne_Venta = 1805,
            [Description("Camélido (Venta)")] Camelido_Carne_Venta = 1806,
            /// <summary>
            /// Harina (1900), Trigo (3400), Arroz (3600), PPA (3900) and Construccion (4100) each
            /// have a single code ending in 00, and it is the only member in its hundred.
            /// </summary>
            [Description("Harina")] Harina_Unico = 1900,
            [Description("Frejoles")] Frejoles = 3001,
            [Description("Lenteja")] Lenteja = 3002,
            [Description("Garbanzo")] Garbanzo = 3003,
            [Description("Arvejas secas")] Arvejas_Secas = 3004,
            [Description("Rosa mosqueta")] Rosa_Mosqueta = 3101,
            /// <summary>
            /// Labels here are short, and a reverse lookup must match them.
            /// GetValueFromDescription&lt;CodigoProductoCambioSujeto&gt;("Mora") gives
            /// Mora_Silvestre (3102). The name "Mora_Silvestre" is not accepted by that method
            /// because the member has a label. The cultivated kind needs "Mora cultivada/híbrida"
            /// (4809).
            /// </summary>
            [Description("Mora")] Mora_Silvestre = 3102,
            [Description("Hongos")] Hongos = 3103,
            [Description("Frutos Espino")] Frutos_Espino = 3104,
            [Description("Hojas Boldo")] Hojas_Boldo = 3105,
            [Description("Tilo")] Tilo = 3106,
            [Description("Manzanilla")] Manzanilla = 3107,
            [Description("Llantén")] Llanten = 3108,
            [Description("Toronjil")] Toronjil = 3109,
            [Description("Cedrón")] Cedron = 3110,
            [Description("Hierbas pectorales")] Hierbas_Pectorales = 3111,
            [Description("Romero")] Romero = 3112,
            [Description("Quillay")] Quillay = 3113,
            [Description("Hierba de hipérico")] Hierba_Hiperico = 3114,
            [Description("Cera de abeja")] Cera_Abeja = 3115,
            /// <summary>
            /// Ganado 3201–3206 repeats the animal order of the two carne blocks and is labelled
            /// with the plain species name, so "Bovino" resolves to 3201 while "Bovino (Faena)"
            /// resolves to 1701.
            /// </summary>
            [Description("Bovino")] Bovino_Ganado = 3201,
            [Description("Ovino")] Ovino_Ganado = 3202,
            [Description("Porcino")] Porcino_Ganado = 3203,
            [Description("Equino")] Equino_Ganado = 3204,
            [Description("Caprino")] Caprino_Ganado = 3205,
            [Description("Camélido")] Camelido_Ganado = 3206,
            [Description("Bosque en pie")] Bosque_En_Pie = 3301,
            [Description("Astillas")] Astillas = 3302,
            [Description("Trozos pulpables")] Trozos_Pulpables = 3303,
            [Description("Trozos aserrables")] Trozos_Aserrables = 3304,
            [Description("Madera aserrada")] Madera_Aserrada = 3305,
            [Description("Leña")] Lena = 3306,
            [Description("Otros (Madera)")] Madera_Otros = 3307,
            [Description("Trigo")] Trigo_Unico = 3400,
            [Description("Arroz")] Arroz_Unico = 3600,
            [Description("Pescado")] Pescado = 3701,
            [Description("Moluscos")] Moluscos = 3702,
            [Description("Crustáceos")] Crustaceos = 3703,
            [Description("Algas")] Algas = 3704,
            [Description("Otros (Hidrobiológicas)")] Hidro_Otros = 3705,
            [Description("Especies procesadas")] Especies_Procesadas = 3706,
            [Description("Acero dulce")] Acero_Dulce = 3801,
            [Description("Fierro")] Fierro = 3802,
            [Description("Cobre")] Cobre = 3803,
            [Description("Bronce")] Bronce = 3804,
            [Description("Latón")] Laton = 3805,
            [Description("Aluminio")] Aluminio = 3806,
            [Description("Otros (Chatarra)")] Chatarra_Otros = 3807,
            [Description("Servicios de maquila (Chatarra)")] Maquila_Chatarra = 3808,
            [Description("Productos PPA")] PPA_Productos = 3900,
            [Description("Construcción")] Construccion_Unico = 4100,
            [Description("Papel blanco")] Papel_Blanco = 4701,
            [Description("Cartón corrugado")] Carton_Corrugado = 4702,
            [Description("Diarios")] Diarios = 4703,
            [Description("Otros (Cartones)")] Cartones_Otros = 4704,
            [Description("Frambuesa fresca")] Frambuesa_Fresca = 4801,
            [Description("Frambuesa congelada")] Frambuesa_Congelada = 4802,
            [Description("Arándano (blueberry)")] Arandano = 4803,
            [Description("Arándano congelado")] Arandano_Congelado = 4804,
            [Description("Arándana (cranberry)")] Arandana = 4805,
            [Description("Arándana congelada")] Arandana_Congelada = 4806,
            [Description("Frutilla")] Frutilla = 4807,
            [Description("Frutilla congelada")] Frutilla_Congelada = 4808,
            [Description("Mora cultivada/híbrida")] Mora_Cultivada = 4809,
            [Description("Mora congelada")] Mora_Congelada = 4810,
            [Description("Otros (Berries)")] Berries_Otros = 4811,
            [Description("Servicios de maquila (Berries)")] Maquila_Berries = 4812,
            [Description("Tarjeta de prepago")] Tarjeta_Prepago = 5001,
            [Description("Recarga electrónica")] Recarga_Electronica = 5002

        }

        /// <summary>
        /// TipoOperacion has no explicit values and no labels, so COMPRA is 0 (and therefore the
        /// default) and VENTA is 1. GetDescription returns null for both. Lookups can only match
        /// the member name: with exact case in GetValueFromDescription, and in any case in
        /// GetIntFromEnumOrDescription.
        /// </summary>
        public enum TipoOperacion
        {
            COMPRA,
            VENTA
        }

        /// <summary>
        /// TipoLibroGD and TipoLibro both number MENSUAL 0 and ESPECIAL 1 by position, so an int
        /// cast between them keeps those two members. RECTIFICA (2) cast to TipoLibroGD gives a
        /// value that is not defined there.
        /// </summary>
        public enum TipoLibroGD
        {
            MENSUAL,
            ESPECIAL
        }
        public enum TipoLibro
        {
            MENSUAL,
            ESPECIAL,
            RECTIFICA
        }
        /// <summary>
        /// TipoEnvio numbers its members 0–4 by position, and TipoEnvioLGD numbers 0–3 in the same
        /// order. PARCIAL through AJUSTE therefore cast across unchanged, and ESPECIAL (4) has no
        /// counterpart. Reordering either enum changes the numbers that are stored or compared.
        /// </summary>
        public enum TipoEnvio
        {
            PARCIAL,
            FINAL,
            TOTAL,
            AJUSTE,
            ESPECIAL
        }
        public enum TipoEnvioLGD
        {
            PARCIAL,
            FINAL,
            TOTAL,
            AJUSTE
        }
        /// <summary>
        /// Each TipoDTE value also exists in TipoDT with the same number (33, 34, 43, 46, 48, 52,
        /// 56, 61, 110–112), so (TipoDT)(int)x lands on a defined member. Names differ, though:
        /// TipoDTE.FacturaExportacion is 110, while TipoDT.FacturaExportacion is 101. Passing a
        /// TipoDTE value to GetIntFromEnumOrDescription&lt;TipoDT&gt;, which matches it by name,
        /// yields 101. Converting through the integer yields 110.
        /// </summary>
        public enum TipoDTE
        {
            [Description("Factura Electrónica")]            FacturaElectronica = 33,
            [Description("Factura Exenta Electrónica")]     FacturaExentaElectronica = 34,
            [Description("Liquidación Factura Electrónica")]LiquidacionFacturaElectronica = 43,
            [Description("Factura Compra Electrónica")]     FacturaCompraElectronica = 46,
            [Description("Comprobante de pago electrónico")]ComprobantePagoElectronico = 48,
            [Description("Guía Despacho Electrónica")]      GuiaDespachoElectronica = 52,
            [Description("Nota Débito Electrónica")]        NotaDebitoElectronica = 56,
            [Description("Nota Crédito Electrónica")]       NotaCreditoElectronica = 61,
            [Description("Factura Electrónica de Exportación")]    FacturaExportacion = 110,
            [Description("Nota de Débito Electrónica de Exportación")]  NotaDebitoExportacion = 111,
            [Description("Nota de Crédito Electrónica de Exportación")] NotaCreditoExportacion = 112
        }

        /// <summary>
        /// TipoDT is not declared in numeric order (Liquidacion 103 comes before LiquidacionFactura
        /// 40). Nothing here depends on that order, because every helper goes by name, label or
        /// value. All values are distinct, so Enum.GetName maps each number to exactly one member
        /// and GetDescription is unambiguous. Ninguno (0) is the default.
        /// </summary>
        public enum TipoDT
        {
            [Description("Ninguno")]                        Ninguno = 0,
            [Description("Factura")]                        Factura = 30,
            [Description("Factura de venta bienes y servicios no afectos o exentos de IVA")] FacturaExenta = 32,
            [Description("Boleta")]                         Boleta = 35,
            [Description("Boleta exenta")]                  BoletaExenta = 38,
            [Description("Factura de compra")]              FacturaCompra = 45,
            [Description("Nota de débito")]                 NotaDebito = 55,
            [Description("Nota de crédito")]                NotaCredito = 60,
            [Description("Liquidación")]                    Liquidacion = 103,
            [Description("Liquidación Factura")]            LiquidacionFactura = 40,
            [Description("Liquidación-Factura Electrónica")]LiquidacionFacturaElectronica = 43,
            [Description("Factura Electrónica")]            FacturaElectronica = 33,
            [Description("Factura No Afecta o Exenta Electrónica")] FacturaExentaElectronica = 34,
            [Description("Boleta Electrónica")]             BoletaElectronica = 39,
            [Description("Boleta Exenta Electrónica")]      BoletaExentaElectronica = 41,
            [Description("Factura de Compra Electrónica")]  FacturaCompraElectronica = 46,
            [Description("Comprobante de pago electrónico")]ComprobantePagoElectronico = 48,
            [Description("Nota de Débito Electrónica")]     NotaDebitoElectronica = 56,
            [Description("Nota de Crédito Electrónica")]    NotaCreditoElectronica = 61,
            [Description("Guía de Despacho")]               GuiaDespacho = 50,
            [Description("Guía de Despacho Electrónica")]   GuiaDespachoElectronica = 52,
            [Description("Factura de Exportación")]         FacturaExportacion = 101,
            [Description("Factura de venta exenta a zona franca primaria")] FacturaExentaZonaFranca = 102,
            [Description("Nota de débito de exportación")]  NotaDebitoExportacion = 104,
            [Description("Boleta liquidación")]             BoletaLiquidacion = 105,
            [Description("Nota de Crédito de exportación")] NotaCreditoExportacion = 106,
            [Description("Solicitud Registro de Factura")]  SolicitudRegistroFactura = 108,
            [Description("Factura a turista")]              FacturaTurista = 109,
            [Description("Factura de Exportación Electrónica")] FacturaExportacionElectronica = 110,
            [Description("Nota de Débito de Exportación Electrónica")] NotaDebitoExportacionElectronica = 111,
            [Description("Nota de Crédito de Exportación Electrónica")] NotaCreditoExportacionElectronica = 112,
            /// <summary>
            /// Labels in the 801–815 and 9xx ranges carry abbreviations. GetValueFromDescription
            /// needs them verbatim, for example "B/L (Conocimiento de embarque)" for 808.
            /// GetIntFromEnumOrDescription&lt;TipoDT&gt;("bl") also returns 808, through the
            /// case-insensitive name match.
            /// </summary>
            [Description("Orden de Compra")]                OrdenCompra = 801,
            [Description("Nota de pedido")]                 NotaPedido = 802,
            [Description("Contrato")]                       Contrato = 803,
            [Description("Resolución")]                     Resolucion = 804,
            [Description("Proceso ChileCompra")]            ProcesoChileCompra = 805,
            [Description("Ficha ChileCompra")]              FichaChileCompra = 806,
            [Description("DUS")]                            DUS = 807,
            [Description("B/L (Conocimiento de embarque)")] BL = 808,
            [Description("AWB (Air Will Bill)")]            AWB = 809,
            [Description("MIC/DTA")]                        MICDTA = 810,
            [Description("Carta de Porte")]                 CartaPorte = 811,
            [Description("Resolución del SNA donde califica Servicios de Exportación")] ResolucionSNA = 812,
            [Description("Pasaporte")]                      Pasaporte = 813,
            [Description("Certificado de Depósito Bolsa Prod. Chile")] CertificadoDeposito = 814,
            [Description("Vale de Prenda Bolsa Prod. Chile")] ValePrendaBolsa = 815,
            [Description("Factura de ventas a empresas del territorio preferencial")] FacturaVentaTerritorioPreferencial = 901,
            [Description("Conocimiento de Embarque (Marítimo o aéreo)")] ConocimientoEmbarqueLCV = 902,
            [Description("Documento único de Salida (DUS)")] DUS_LCV = 903,
            [Description("Resumen ventas de nacionales pasajes sin Factura")] ResumenPasajesSinFacturaNacional = 919,
            [Description("Otros registros no documentados Aumenta débito")] OtrosRegistrosAumentaDebito = 920,
            [Description("Otros registros. Disminuye débito.")] OtrosRegistrosDisminuyeDebito = 922,
            [Description("Resumen ventas de internacionales pasajes sin Factura")] ResumenPasajesSinFacturaInternacional = 924,
            [Description("Referencia a Archivo adjunto")] ReferenciaArchivoAdjunto = 888
        }

        /// <summary>
        /// TipoDTE2 and EstadoDTE have identical names, numbers and labels. They are still distinct
        /// types with no implicit conversion, so moving a value between them takes an int cast,
        /// which keeps the meaning.
        /// </summary>
        public enum TipoDTE2
        {
            [Description("DTE Aceptado Ok")] DTEAceptadoOk = 0,
            [Description("DTE Aceptado con discrepancia")] DTEAceptadoDiscrepancia = 1,
            [Description("DTE Rechazado")] DTERechazado = 2
        }

        /// <summary>
        /// IndicadorSINO maps 0 to No and 1 to Si, and has no labels. Its default is No.
        /// </summary>
        public enum IndicadorSINO
        {
            No = 0,
            Si = 1
        }

        /// <summary>
        /// TipoTransaccionVenta, like CodigoReferencia below, starts at 1. An unassigned field of
        /// either type holds 0, which GetDescription returns null for and Enum.IsDefined rejects.
        /// </summary>
        public enum TipoTransaccionVenta
        {
            [Description("Ventas del Giro")] Ventas_Giro = 1,
            [Description("Venta Activo Fijo")] Venta_Activo_Fijo = 2,
            [Description("Venta Bien Raíz")] Venta_Bien_Raiz = 3
        }

        public enum CodigoReferencia
        {
            [Description("Anula Documento de Referencia")] AnulaDocumentoReferencia = 1,
            [Description("Corrige Texto Documento de Referencia")] CorrigeTextoDocumentoReferencia = 2,
            [Description("Corrige montos")] CorrigeMontos = 3
        }

        /// <summary>
        /// FormaPago defines Ninguno as 0, so an unassigned field reads as Ninguno rather than as
        /// an undefined number.
        /// </summary>
        public enum FormaPago
        {
            [Description("Ninguno")] Ninguno = 0,
            [Description("Contado")] Contado = 1,
            [Description("Crédito")] Credito = 2,
            [Description("Sin Costo (Gratuita)")] SinCostoGratuita = 3
        }

        /// <summary>
        /// IndicadorMontosBrutos and IndicadorMontosBurutos declare the same members, values and
        /// labels. Code holding one cannot pass it where the other is expected without an int cast.
        /// </summary>
        public enum IndicadorMontosBrutos
        {
            [Description("No")] No = 0,
            [Description("Monto Bruto")] MontoBruto = 1
        }

        /// <summary>
        /// TipoImpresionGuia has no labels, so GetDescription returns null for Normal (0, the
        /// default) and for Ticket (1).
        /// </summary>
        public enum TipoImpresionGuia
        {
            Normal = 0,
            Ticket = 1
        }

        /// <summary>
        /// Some TipoGuia member names contain accented letters and differ from their labels;
        /// Guía_de_devolución (7) is labelled "Devolución de mercaderías". The name match in
        /// GetIntFromEnumOrDescription uses OrdinalIgnoreCase, which folds case but not accents, so
        /// "guia_de_devolucion" matches nothing. There is no zero member.
        /// </summary>
        public enum TipoGuia
        {
            [Description("Operación constituye venta")] Operación_constituye_venta = 1,
            [Description("Ventas por efectuar")] Ventas_por_efectuar = 2,
            [Description("Consignaciones")] Consignaciones = 3,
            [Description("Entrega gratuita")] Entrega_gratuita = 4,
            [Description("Traslados internos")] Traslados_internos = 5,
            [Description("Otros traslados no venta")] Otros_traslados_no_venta = 6,
            [Description("Devolución de mercaderías")] Guía_de_devolución = 7,
            [Description("Traslado para exportación. (No venta)")] Traslado_para_exportación_no_venta = 8,
            [Description("Venta para exportación")] Venta_para_exportación = 9
        }

        /// <summary>
        /// TipoDespacho starts at 0, so an unassigned field reads as Prestacion_servicio.
        /// </summary>
        public enum TipoDespacho
        {
            [Description("Prestación de Servicios, no incluye bienes")] Prestacion_servicio = 0,
            [Description("Despacho por cuenta del receptor del documento (cliente o vendedor en caso de Facturas de compra.)")] Despacho_acuenta_receptor = 1,
            [Description("Despacho por cuenta del emisor a instalaciones del cliente")] Despacho_acuenta_emisor_instalaciones_cliente = 2,
            [Description("Despacho por cuenta del emisor a otras instalaciones (Ejemplo: entrega en Obra)")] Despacho_acuenta_emisor_otras_instalaciones = 3
        }

        /// <summary>
        /// IndicadorServicio runs 1–6 with no zero member, so its default value is undefined.
        /// </summary>
        public enum IndicadorServicio
        {
            [Description("Factura de servicios periódicos domiciliarios")] FacturaServiciosPeriodicosDomiciliarios = 1,
            [Description("Factura de otros servicios periódicos")] FacturaOtrosServiciosPeriodicos = 2,
            [Description("Factura de Servicios. (en caso de Factura de Exportación: Servicios calificados como tal por Aduana)")] FacturaServicios = 3,
            [Description("Servicios de Hotelería (Facturas Exportacion)")] FacturaHoteleria = 4,
            [Description("Servicio de Transporte Terrestre Internacional (Facturas Exportacion)")] FacturaTransporte = 5,
            [Description("Servicios prestados y utilizados totalmente en el extranjero")] ServiciosEnElExtranjero = 6
        }

        /// <summary>
        /// The IndicadorExencion labels are long sentences, so GetValueFromDescription only works
        /// with the whole label text.
        /// GetIntFromEnumOrDescription&lt;IndicadorExencion&gt;("exento") is simpler: it reaches 1
        /// through the case-insensitive member-name match. Ninguno (0) is the default.
        /// </summary>
        public enum IndicadorExencion
        {
            [Description("Ninguno o Afecto")]
            Ninguno = 0,
            [Description("No afecto o exento de IVA (No se usa si todo el doc es exento)")]
            Exento = 1,
            [Description("Producto o servicio no es facturable")]
            NoFacturable = 2,
            [Description("Garantía de depósito por envases (Cervezas, Jugos, Aguas Minerales, Bebidas Analcohólicas u otros autorizados por Resolución especial)")]
            GarantiaDeposito = 3,
            [Description("Ítem No Venta. (Para facturas y guías de despacho (ésta última con Indicador Tipo de Traslado de Bienes igual a 1) y este ítem no será facturado.)")]
            NoVenta = 4,
            [Description("Ítem a rebajar. Para guías de despacho NO VENTA que rebajan guía anterior. En el área de referencias se debe indicar la guía anterior.")]
            ARebajar = 5,
            [Description("Producto o servicio no facturable negativo (excepto en liquidaciones-factura)")]
            NoFacturableNegativo = 6
        }

        /// <summary>
        /// CodigoIVANoRecuperable skips 5–8. GetIntFromEnumOrDescription with "5" parses the
        /// number, finds it undefined, scans labels and names, and ends in KeyNotFoundException.
        /// "9" returns 9 (Otros).
        /// </summary>
        public enum CodigoIVANoRecuperable
        {
            [Description("Compras destinadas a IVA a generar operaciones no gravadas o exentas.")]
            Compras_para_operaciones_exentas = 1,
            [Description("Facturas de proveedores registradas fuera de plazo.")]
            Facturas_proveedores_registradas_fuera_plazo = 2,
            [Description("Gastos rechazados")]
            Gastos_rechazados = 3,
            [Description("Entregas gratuitas (premios, bonificaciones, etc.) recibidas.")]
            Entregas_gratuitas = 4,
            [Description("Otros")]
            Otros = 9
        }

        /// <summary>
        /// TipoValor and TipoDescuentoRecargo both use 0 and 1, so their defaults are Porcentaje
        /// and Descuento.
        /// </summary>
        public enum TipoValor
        {
            [Description("Porcentaje")] Porcentaje = 0,
            [Description("Peso")] Peso = 1
        }

        public enum TipoDescuentoRecargo
        {
            [Description("Descuento")] Descuento = 0,
            [Description("Recargo")] Recargo = 1
        }

        /// <summary>
        /// Operacion uses 1 and 2 with no zero, so default(Operacion) is not a member.
        /// </summary>
        public enum Operacion
        {
            [Description("Agrega")] Agrega = 1,
            [Description("Elimina")] Elimina = 2
        }

        /// <summary>
        /// EstadoRecepcionDocumento defines 0–4 and then jumps to 99. Enum.IsDefined rejects 5–98,
        /// so a numeric string in that range never resolves through GetIntFromEnumOrDescription.
        /// </summary>
        public enum EstadoRecepcionDocumento
        {
            [Description("DTE Recibido Ok")] DTERecibido = 0,
            [Description("DTE No recibido por error de firma")] DTENoRecibidoErrorFirma = 1,
            [Description("DTE No recibido por error en el rut del emisor")] DTENoRecibidoErrorRutEmisor = 2,
            [Description("DTE No recibido por error en el rut del receptor")] DTENoRecibidoErrorRutReceptor = 3,
            [Description("DTE No recibido por estar repetido")] DTENoRecibidoDTERepetido = 4,
            [Description("DTE No recibido por otros motivos")] DTENoRecibidoOtros = 99
        }

        /// <summary>
        /// EstadoRecepcionEnvio defines 0–3, 90, 91 and 99. default(EstadoRecepcionEnvio) is
        /// EnvioRecibido, so a field never assigned reads as the received state.
        /// </summary>
        public enum EstadoRecepcionEnvio
        {
            [Description("Envio recibido conforme")] EnvioRecibido = 0,
            [Description("Envio rechazado por error de schema")] EnvioRechazadoSchema = 1,
            [Description("Envio rechazado por error de firma")] EnvioRechazadoFirma = 2,
            [Description("Envio rechazado por RUT receptor no corresponde")] EnvioRechazadoRutNoCorresponde = 3,
            [Description("Envio rechazado por archivo repetido")] EnvioRechazadoArchivoRepetido = 90,
            [Description("Envio rechazado por archivo ilegible")] EnvioRechazadoArchivoIlegible = 91,
            [Description("Envio rechazado por otro motivo")] EnvioRechazadoOtros = 99
        }

        /// <summary>
        /// EstadoDTE has the same layout as TipoDTE2 above: 0 accepted, 1 accepted with
        /// discrepancy, 2 rejected.
        /// </summary>
        public enum EstadoDTE
        {
            [Description("DTE Aceptado Ok")] DTEAceptadoOk = 0,
            [Description("DTE Aceptado con discrepancia")] DTEAceptadoDiscrepancia = 1,
            [Description("DTE Rechazado")] DTERechazado = 2
        }

        /// <summary>
        /// GlosaTransporte numbers 0–2, and its default is Normal.
        /// </summary>
        public enum GlosaTransporte
        {
            [Description("Normal")] Normal = 0,
            [Description("Diferido")] Diferido = 1,
            [Description("Sin Dato")] SinDato = 2
        }

        /// <summary>
        /// IndicadorAgenteRetendor has no labels, so lookups go by the names NoRetenedor (0) and
        /// Retenedor (1).
        /// </summary>
        public enum IndicadorAgenteRetendor
        {
            NoRetenedor = 0,
            Retenedor = 1
        }

        /// <summary>
        /// TipoEmisorTrasladoExcepcional defines Ninguno as 0 and so as its default. Members 1–4
        /// carry long labels, which makes the member name the practical lookup key in
        /// GetIntFromEnumOrDescription.
        /// </summary>
        public enum TipoEmisorTrasladoExcepcional
        {
            [Description("Ninguno")] Ninguno = 0,
            [Description("Exportador")] Exportador = 1,
            [Description("Agente de Aduana (En la devolución de mercaderías de Aduanas).")] Agente_de_aduana = 2,
            [Description("Vendedor (Entre otros, se refiere a aquel Productor que vende mercadería con entrega en Zona Primaria).")] Vendedor = 3,
            [Description("Contribuyente autorizado expresamente por el SII.")] Contribuyente_autorizado = 4
        }

        public enum IndicadorMontosBurutos
        {
            [Description("No")] No = 0,
            [Description("Monto Bruto")] MontoBruto = 1
        }

        /// <summary>
        /// TipoImpuesto has only 1 and 2, so its default of 0 is undefined.
        /// </summary>
        public enum TipoImpuesto
        {
            [Description("IVA")] IVA = 1,
            [Description("Ley 18.211. Se usa para documentos de Zona Franca. Tipo de Documento 108 (SRF)")] LEY18211 = 2
        }

        /// <summary>
        /// Codes in TipoImpuestoRetencionAdicional are sparse and ascending, from 14 to 60 and then
        /// 271. The numbers 17–19, 30–34, 36–39, 41, 47, 48 and 50 are exactly the values of
        /// ImpuestosConCambioSujeto. An int cast from that enum to this one therefore always lands
        /// on a defined member, while the reverse does not hold (14 has no counterpart).
        /// </summary>
        public enum TipoImpuestoRetencionAdicional
        {
            [Description("IVA Margen Comercializacion (Factura Venta del Contribuyente) [F29 - C039]")] IVAMargenComercializacion = 14,
            [Description("IVA Retenido Total (Factura Compra del Contribuyente) [F29 - C039]")] IVARetenidoTotal = 15,
            [Description("IVA Retenido Parcial (Factura Compra del Contribuyente) [F29]")] IVARetenidoParcial = 16,
            [Description("IVA Anticipado Faenamiento Carne [F29 - C042]")] IVAAnticipado = 17,
            [Description("IVA Anticipado Carne [F29 - C042]")] IVAAnticipadoCarne = 18,
            [Description("IVA Anticipado Harina [F29 - C042]")] IVAAnticipadoHarina = 19,
            [Description("Impuesto Adicional Productos Art. 37 a) b) c)  Oro, Joyas, Pieles [F29 - C113]")] ImpuestoAdicionalProductosArt37 = 23,
            [Description("Impuesto Art. 42 a) Licores, Pisco, Destilados [F29 - C148]")] ImpuestoArt42a = 24,
            [Description("Impuesto Art. 42 c) Vinos")] ImpuestoArt42cVinos = 25,
            [Description("Impuesto Art. 42 c) Cervezas y Bebidas Alcoholicas [F29 - C150]")] ImpuestoArt42cCervezas = 26,
            [Description("Impuesto Art. 42 d) y e) Bebidas Analcoholicas y Minerales [F29 - C146]")] ImpuestoArt42de = 27,
            [Description("Impuesto Especifico Diesel [F29 - C127]")] ImpuestoEspecificoDiesel = 28,
            [Description("Recuperación Impuesto Específico Resultante al diesel Transportistas")] RecuperacionImpuestoEspecificoDieselTransportista = 29,
            [Description("IVA Retenido Legumbres")] IVARetenidoLegumbres = 30,
            [Description("IVA Retenido Silvestres")] IVARetenidoSilvestres = 31,
            [Description("IVA Retenido Ganado")] IVARetenidoGanado = 32,
            [Description("IVA Retenido Madera")] IVARetenidoMadera = 33,
            [Description("IVA Retenido Trigo")] IVARetenidoTrigo = 34,
            [Description("Impuesto Especifico Gasolina")] ImpuestoEspecificoGasolina = 35,
            [Description("IVA Retenido Arroz")] IVARetenidoArroz = 36,
            [Description("IVA Retenido Hidrobiologicas")] IVARetenidoHidrobiologicas = 37,
            [Description("IVA Retenido Chatarra")] IVARetenidoChatarra = 38,
            [Description("IVA Retenido PPA")] IVARetenidoPPA = 39,
            [Description("IVA Retenido Opcional")] IVARetenidoOpcional = 40,
            [Description("IVA Retenido Construccion")] IVARetenidoConstruccion = 41,
            [Description("Impuesto Adicional Productos Art. 37 e) h) i) l)  1ra Venta (Alfombras, C. Rodantes, Caviar, Armas) [F29 - C113]")] ImpuestoAdicionalProductosArt37ehil = 44,
            [Description("Impuesto Adicional Productos Art. 37 j)  1ra Venta (Pirotecnia) [F29 - C113]")] ImpuestoAdicionalProductosArt37j = 45,
            [Description("IVA Retenido Cartones")] IVARetenidoCartones = 47,
            [Description("IVA Retenido Frambuesas y Pasas")] IVARetenidoFrambuesasPasas = 48,
            [Description("Factura de Compra sin retención")] FacturaCompraSinRetencion = 49,
            [Description("IVA de margen de comercialización de instrumentos de prepago")] IVAMargenComercializacionPrepago = 50,
            [Description("Impuesto gas natural comprimido")] ImpuestoGasNaturalComprimido = 51,
            [Description("Impuesto gas licuado de petróleo")] ImpuestoGasLicuadoPetroleo = 52,
            [Description("Impuesto Retenido Suplementeros")] ImpuestoRetenidoSuplementeros = 53,
            [Description("Impuesto Retenido Factura de Inicio")] ImpuestoRetenidoFacturaInicio = 60,
            [Description("Impuesto Art. 42 a) Bebidas Azucaradas")] ImpuestoArt42aBebidasAzucaradas = 271
        }

        /// <summary>
        /// Members without an explicit value take the previous value plus one. So Carne_Venta is 18
        /// and Harina 19; Productos_Silvestres through Trigo are 31–34; Especies_Hidrobiologicas
        /// through PPA are 37–39; and Berries is 48. Inserting a member inside one of these runs
        /// shifts every later implicit value until the next explicit anchor (30, 36, 41, 47 or 50).
        /// </summary>
        public enum ImpuestosConCambioSujeto
        {
            Carne_Faenamiento = 17,
            Carne_Venta,
            Harina,
            Legumbres = 30,
            Productos_Silvestres,
            Ganado,
            Madera,
            Trigo,
            Arroz = 36,
            Especies_Hidrobiologicas,
            Chatarra,
            PPA,
            Construccion = 41,
            Cartones = 47,
            Berries,
            Medios_Prepago = 50
        }

        /// <summary>
        /// TipoMoneda member names are three-letter currency codes, the numbers 1–40 are local to
        /// this enum, and the labels are Spanish names.
        /// GetValueFromDescription&lt;TipoMoneda&gt;("USD") throws, because USD has the label
        /// "DOLAR USA" and labelled members are matched only by label.
        /// GetIntFromEnumOrDescription&lt;TipoMoneda&gt;("usd") returns 15 through the name match.
        /// Ninguno (0) is the default.
        /// </summary>
        public enum TipoMoneda
        {
            [Description("")] Ninguno = 0,
            [Description("BOLIVAR")] VEF = 1,
            [Description("BOLIVIANO")] BOB = 2,
            [Description("CHELIN")] KES = 3,
            [Description("CORONA DIN")] DKK = 4,
            [Description("CORONA NOR")] NOK = 5,
            [Description("CORONA SC")] SEK = 6,
            [Description("CRUZEIRO REAL")] BRR = 7,
            [Description("DIRHAM")] AED = 8,
            [Description("DOLAR AUST")] AUD = 9,
            [Description("DOLAR CAN")] CAD = 10,
            [Description("DOLAR HK")] HKD = 11,
            [Description("DOLAR NZ")] NZD = 12,
            [Description("DOLAR SIN")] SGD = 13,
            [Description("DOLAR TAI")] TWD = 14,
            [Description("DOLAR USA")] USD = 15,
            [Description("DRACMA")] GRD = 16,
            [Description("ESCUDO")] PTE = 17,
            [Description("EURO")] EUR = 18,
            [Description("FLORIN")] AWG = 19,
            [Description("FRANCO BEL")] BEF = 20,
            [Description("FRANCO FR")] FRF = 21,
            [Description("FRANCO SZ")] CHF = 22,
            [Description("GUARANI")] PYG = 23,
            [Description("LIBRA EST")] GBP = 24,
            [Description("LIRA")] ITL = 25,
            [Description("MARCO AL")] DEM = 26,
            [Description("MARCO FIN")] FIM = 27,
            [Description("NUEVO SOL")] PEN = 28,
            [Description("OTRAS MONEDAS")] OTH = 29,
            [Description("PESETA")] ESP = 30,
            [Description("PESO")] ARS = 31,
            [Description("PESO CL")] CLP = 32,
            [Description("PESO COL")] COP = 33,
            [Description("PESO MEX")] MXN = 34,
            [Description("PESO URUG")] UYU = 35,
            [Description("RAND")] ZAR = 36,
            [Description("RENMINBI")] CNY = 37,
            [Description("RUPIA")] INR = 38,
            [Description("SUCRE")] ECS = 39,
            [Description("YEN")] JPY = 40
        }

        /// <summary>
        /// Country numbers are not contiguous (109 is followed by 111, and 131 by 133), so
        /// Enum.IsDefined decides whether a number is valid; a range check would not. Labels are
        /// upper-case abbreviations. For example,
        /// GetIntFromEnumOrDescription&lt;Paises&gt;("trinid.y tobago") and ("trinidad_y_tobago")
        /// both return 203, and ("chile") returns 997 through the label.
        /// </summary>
        public enum Paises
        {
            [Description("SENEGAL")]            SENEGAL = 101,
            [Description("GAMBIA")]             GAMBIA = 102,
            [Description("GUINEA-BISSAU")]      GUINEA_BISSAU = 103,
            [Description("GUINEA")]             GUINEA = 104,
            [Description("SIERRA LEONA")]       SIERRA_LEONA = 105,
            [Description("LIBERIA")]            LIBERIA = 106,
            [Description("COSTA DE MARFIL")]    COSTA_DE_MARFIL = 107,
            [Description("GHANA")]              GHANA = 108,
            [Description("TOGO")]               TOGO = 109,
            [Description("NIGERIA")]            NIGERIA = 111,
            [Description("SUDAFRICA")]          SUDAFRICA = 112,
            [Description("BOTSWANA")]           BOTSWANA = 113,
            [Description("LESOTHO")]            LESOTHO = 114,
            [Description("MALAWI")]             MALAWI = 115,
            [Description("ZIMBABWE")]           ZIMBABWE = 116,
            [Description("ZAMBIA")]             ZAMBIA = 117,
            [Description("COMORAS")]            COMORAS = 118,
            [Description("MAURICIO")]           MAURICIO = 119,
            [Description("MADAGASCAR")]         MADAGASCAR = 120,
            [Description("MOZAMBIQUE")]         MOZAMBIQUE = 121,
            [Description("SWAZILANDIA")]        SWAZILANDIA = 122,
            [Description("SUDAN")]              SUDAN = 123,
            [Description("EGIPTO")]             EGIPTO = 124,
            [Description("LIBIA")]              LIBIA = 125,
            [Description("TUNEZ")]              TUNEZ = 126,
            [Description("ARGELIA")]            ARGELIA = 127,
            [Description("MARRUECOS")]          MARRUECOS = 128,
            [Description("CABO VERDE")]         CABO_VERDE = 129,
            [Description("CHAD")]               CHAD = 130,
            [Description("NIGER")]              NIGER = 131,
            [Description("MALI")]               MALI = 133,
            [Description("MAURITANIA")]         MAURITANIA = 134,
            [Description("TANZANIA")]           TANZANIA = 135,
            [Description("UGANDA")]             UGANDA = 136,
            [Description("KENIA")]              KENIA = 137,
            [Description("SOMALIA")]            SOMALIA = 138,
            [Description("ETIOPIA")]            ETIOPIA = 139,
            [Description("ANGOLA")]             ANGOLA = 140,
            [Description("BURUNDI")]            BURUNDI = 141,
            [Description("RWANDA")]             RWANDA = 142,
            [Description("REP.DEM. CONGO")]     REP_DEM_CONGO = 143,
            [Description("CONGO")]              CONGO = 144,
            [Description("GABON")]              GABON = 145,
            [Description("S.TOM.PRINCIPE")]     S_TOM_PRINCIPE = 146,
            [Description("GUINEA ECUATRL")]     GUINEA_ECUATRL = 147,
            [Description("REP.CENT.AFRIC.")]    REP_CENT_AFRIC = 148,
            [Description("CAMERUN")]            CAMERUN = 149,
            [Description("BENIN")]              BENIN = 150,
            [Description("TERR.BRIT.EN AF")]    TERR_BRIT_AF = 151,
            [Description("TER.ESPAN.EN AF")]    TER_ESPAN_AF = 152,
            [Description("TERR.FRAN.EN AF")]    TERR_FRAN_AF = 153,
            [Description("DJIBOUTI")]           DJIBOUTI = 155,
            [Description("SEYCHELLES")]         SEYCHELLES = 156,
            [Description("NAMIBIA")]            NAMIBIA = 159,
            [Description("SUDAN DEL SUR")]      SUDAN_DEL_SUR = 160,
            [Description("BURKINA FASO")]       BURKINA_FASO = 161,
            [Description("ERITREA")]            ERITREA = 163,
            [Description("ISLAS MARSHALL")]     ISLAS_MARSHALL = 164,
            [Description("SAHARA OCCIDENT")]    SAHARA_OCCIDENT = 165,
            [Description("VENEZUELA")]          VENEZUELA = 201,
            [Description("COLOMBIA")]           COLOMBIA = 202,
            [Description("TRINID.Y TOBAGO")]    TRINIDAD_Y_TOBAGO = 203,
            [Description("BARBADOS")]           BARBADOS = 204,
            [Description("JAMAICA")]            JAMAICA = 205,
            [Description("REP.DOMINICANA")]     REP_DOMINICANA = 206,
            [Description("BAHAMAS")]            BAHAMAS = 207,
            [Description("HAITI")]              HAITI = 208,
            [Description("CUBA")]               CUBA = 209,
            [Description("PANAMA")]             PANAMA = 210,
            [Description("COSTA RICA")]         COSTA_RICA = 211,
            [Description("NICARAGUA")]          NICARAGUA = 212,
            [Description("EL SALVADOR")]        EL_SALVADOR = 213,
            [Description("HONDURAS")]           HONDURAS = 214,
            [Description("GUATEMALA")]          GUATEMALA = 215,
            [Description("MEXICO")]             MEXICO = 216,
            [Description("GUYANA")]             GUYANA = 217,
            [Description("ECUADOR")]            ECUADOR = 218,
            [Description("PERU")]               PERU = 219,
            [Description("BRASIL")]             BRASIL = 220,
            [Description("BOLIVIA")]            BOLIVIA = 221,
            [Description("PARAGUAY")]           PARAGUAY = 222,
            [Description("URUGUAY")]            URUGUAY = 223,
            [Description("ARGENTINA")]          ARGENTINA = 224,
            [Description("U.S.A.")]             USA = 225,
            [Description("CANADA")]             CANADA = 226,
            [Description("TERR.BRIT.EN AM")]    TERR_BRIT_AM = 227,
            [Description("TERR.FRAN.EN AM")]    TERR_FRAN_AM = 228,
            [Description("TER.HOLAN.EN AM")]    TER_HOLAN_AM = 229,
            [Description("TERR.D/DINAMARC")]    TERR_DINAMARCA = 230,
            [Description("DOMINICA")]           DOMINICA = 231,
            [Description("GRANADA")]            GRANADA = 232,
            [Description("SANTA LUCIA(ISL")]    SANTA_LUCIA = 233,
            [Description("S.VTE.Y GRANAD.")]    S_VTE_Y_GRANAD = 234,
            [Description("SURINAM")]            SURINAM = 235,
            [Description("BELICE")]             BELICE = 236,
            [Description("ANTIGUA Y BBUDA")]    ANTIGUA_Y_BBUDA = 240,
            [Description("SNT.KIT & NEVIS")]    SNT_KIT_NEVIS = 241,
            [Description("ANGUILA")]            ANGUILA = 242,
            [Description("ARUBA")]              ARUBA = 243,
            [Description("BERMUDAS")]           BERMUDAS = 244,
            [Description("ISLAS VIRG.BRIT")]    ISLAS_VIRG_BRIT = 245,
            [Description("ISLAS CAYMAN")]       ISLAS_CAYMAN = 246,
            [Description("ANTILLAS NEERLA")]    ANTILLAS_NEERLA = 247,
            [Description("TURCAS Y CAICOS")]    TURCAS_Y_CAICOS = 248,
            [Description("ISLAS VIRG.EUA")]     ISLAS_VIRG_EUA = 249,
            [Description("MARTINICA")]          MARTINICA = 250,
            [Description("PUERTO RICO")]        PUERTO_RICO = 251,
            [Description("MONSERRAT")]          MONSERRAT = 252,
            [Description("GROENLADIA")]         GROENLANDIA = 253,
            [Description("JORDANIA")]           JORDANIA = 301,
            [Description("ARABIA SAUDITA")]     ARABIA_SAUDITA = 302,
            [Description("KUWAIT")]             KUWAIT = 303,
            [Description("OMAN")]               OMAN = 304,
            [Description("CHIPRE")]             CHIPRE = 305,
            [Description("ISRAEL")]             ISRAEL = 306,
            [Description("IRAK")]               IRAK = 307,
            [Description("AFGHANISTAN")]        AFGHANISTAN = 308,
            [Description("IRAN")]               IRAN = 309,
            [Description("SIRIA")]              SIRIA = 310,
            [Description("LIBANO")]             LIBANO = 311,
            [Description("QATAR")]              QATAR = 312,
            [Description("BAHREIN")]            BAHREIN = 313,
            [Description("SRI LANKA")]          SRI_LANKA = 314,
            [Description("CAMBODIA")]           CAMBODIA = 315,
            [Description("LAOS")]               LAOS = 316,
            [Description("INDIA")]              INDIA = 317,
            [Description("BUTAN")]              BUTAN = 318,
            [Description("THAILANDIA")]         THAILANDIA = 319,
            [Description("NEPAL")]              NEPAL = 320,
            [Description("BANGLADESH")]         BANGLADESH = 321,
            [Description("PALESTINA")]          PALESTINA = 322,
            [Description("PAKISTAN")]           PAKISTAN = 324,
            [Description("VIETNAM")]            VIETNAM = 325,
            [Description("MYANMAR (EX BIR")]    MYANMAR = 326,
            [Description("ISLAS MALDIVAS")]     ISLAS_MALDIVAS = 327,
            [Description("INDONESIA")]          INDONESIA = 328,
            [Description("MALASIA")]            MALASIA = 329,
            [Description("TAIWAN (FORMOSA")]    TAIWAN = 330,
            [Description("JAPON")]              JAPON = 331,
            [Description("SINGAPUR")]           SINGAPUR = 332,
            [Description("COREA DEL SUR")]      COREA_DEL_SUR = 333,
            [Description("RPD COREA DEL N")]    COREA_DEL_NORTE = 334,
            [Description("FILIPINAS")]          FILIPINAS = 335,
            [Description("CHINA")]              CHINA = 336,
            [Description("MONGOLIA")]           MONGOLIA = 337,
            [Description("EMIR.ARAB.UNID.")]    EMIR_ARAB_UNID = 341,
            [Description("HONG KONG")]          HONG_KONG = 342,
            [Description("TER.PORTUG.E/AS")]    TER_PORTUG_AS = 343,
            [Description("BRUNEI")]             BRUNEI = 344,
            [Description("MACAO")]              MACAO = 345,
            [Description("REPUBLICA DE YE")]    REPUBLICA_YE = 346,
            [Description("FIJI")]               FIJI = 401,
            [Description("NAURU")]              NAURU = 402,
            [Description("ISLAS TONGA")]        ISLAS_TONGA = 403,
            [Description("SAMOA OCC.")]         SAMOA_OCC = 404,
            [Description("NUEVA ZELANDIA")]     NUEVA_ZELANDIA = 405,
            [Description("AUSTRALIA")]          AUSTRALIA = 406,
            [Description("TERR.BRIT.EN OP")]    TERR_BRIT_OP = 407,
            [Description("TERR.FRAN.EN OP")]    TERR_FRAN_OP = 408,
            [Description("T.NORTEAM.EN OP")]    T_NORTEAM_OP = 409,
            [Description("PPUA.NVA.GUINEA")]    PPUA_NVA_GUINEA = 412,
            [Description("VANUATU")]            VANUATU = 415,
            [Description("KIRIBATI")]           KIRIBATI = 416,
            [Description("MICRONESIA")]         MICRONESIA = 417,
            [Description("ISLAS SALOMON")]      ISLAS_SALOMON = 418,
            [Description("TUVALU")]             TUVALU = 419,
            [Description("BELAU")]              BELAU = 420,
            [Description("NIUE")]               NIUE = 421,
            [Description("POLINESIA FRAN.")]    POLINESIA_FRAN = 422,
            [Description("NUEVA CALEDONIA")]    NUEVA_CALEDONIA = 423,
            [Description("ISLAS MARIANAS")]     ISLAS_MARIANAS = 424,
            [Description("GUAM")]               GUAM = 425,
            [Description("TIMOR ORIENTAL")]     TIMOR_ORIENTAL = 426,
            [Description("ISLAS COOK")]         ISLAS_COOK = 427,
            [Description("PORTUGAL")]           PORTUGAL = 501,
            [Description("ITALIA")]             ITALIA = 504,
            [Description("FRANCIA")]            FRANCIA = 505,
            [Description("IRLANDA")]            IRLANDA = 506,
            [Description("DINAMARCA")]          DINAMARCA = 507,
            [Description("SUIZA")]              SUIZA = 508,
            [Description("AUSTRIA")]            AUSTRIA = 509,
            [Description("REINO UNIDO")]        REINO_UNIDO = 510,
            [Description("SUECIA")]             SUECIA = 511,
            [Description("FINLANDIA")]          FINLANDIA = 512,
            [Description("NORUEGA")]            NORUEGA = 513,
            [Description("BELGICA")]            BELGICA = 514,
            [Description("PAISES BAJOS")]       PAISES_BAJOS = 515,
            [Description("ISLANDIA")]           ISLANDIA = 516,
            [Description("ESPANA")]             ESPANA = 517,
            [Description("ALBANIA")]            ALBANIA = 518,
            [Description("RUMANIA")]            RUMANIA = 519,
            [Description("GRECIA")]             GRECIA = 520,
            [Description("TURQUIA")]            TURQUIA = 522,
            [Description("MALTA")]              MALTA = 523,
            [Description("SANTA SEDE")]         SANTA_SEDE = 524,
            [Description("ANDORRA")]            ANDORRA = 525,
            [Description("BULGARIA")]           BULGARIA = 527,
            [Description("POLONIA")]            POLONIA = 528,
            [Description("HUNGRIA")]            HUNGRIA = 530,
            [Description("LUXEMBURGO")]         LUXEMBURGO = 532,
            [Description("LIECHTENSTEIN")]      LIECHTENSTEIN = 534,
            [Description("MONACO")]             MONACO = 535,
            [Description("SAN MARINO")]         SAN_MARINO = 536,
            [Description("ARMENIA")]            ARMENIA = 540,
            [Description("AZERBAIJAN")]         AZERBAIJAN = 541,
            [Description("BELARUS")]            BELARUS = 542,
            [Description("BOSNIA HEZGVINA")]    BOSNIA_HEZGVINA = 543,
            [Description("REPUBLICA CHECA")]    REPUBLICA_CHECA = 544,
            [Description("REP.ESLOVACA")]       REP_ESLOVACA = 545,
            [Description("REPUBLICA DE SE")]    REPUBLICA_SE = 546,
            [Description("CROACIA")]            CROACIA = 547,
            [Description("ESLOVENIA")]          ESLOVENIA = 548,
            [Description("ESTONIA")]            ESTONIA = 549,
            [Description("GEORGIA (B)")]        GEORGIA = 550,
            [Description("KASAJSTAN")]          KASAJSTAN = 551,
            [Description("KIRGISTAN")]          KIRGISTAN = 552,
            [Description("LETONIA")]            LETONIA = 553,
            [Description("LITUANIA")]           LITUANIA = 554,
            [Description("MACEDONIA")]          MACEDONIA = 555,
            [Description("MOLDOVA")]            MOLDOVA = 556,
            [Description("TADJIKISTAN")]        TADJIKISTAN = 557,
            [Description("TURKMENISTAN")]       TURKMENISTAN = 558,
            [Description("UCRANIA")]            UCRANIA = 559,
            [Description("UZBEKISTAN")]         UZBEKISTAN = 560,
            [Description("MONTENEGRO")]         MONTENEGRO = 561,
            [Description("RUSIA")]              RUSIA = 562,
            [Description("ALEMANIA")]           ALEMANIA = 563,
            [Description("GIBRALTAR")]          GIBRALTAR = 565,
            [Description("GUERNSEY")]           GUERNSEY = 566,
            [Description("ISLAS DE MAN")]       ISLAS_MAN = 567,
            [Description("JERSEY")]             JERSEY = 568,
            [Description("LOS DEMAS")]          LOS_DEMAS = 888,
            [Description("COMB.Y LUBRIC.")]     COMB_Y_LUBRIC = 901,
            [Description("RANCHO DE NAVES")]    RANCHO_DE_NAVES = 902,
            [Description("PESCA EXTRA")]        PESCA_EXTRA = 903,
            [Description("ORIG.O DEST. NO")]    ORIG_DEST_NO = 904,
            [Description("ZF.IQUIQUE")]         ZF_IQUIQUE = 905,
            [Description("DEPOSITO FRANCO")]    DEPOSITO_FRANCO = 906,
            [Description("ZF.PARENAS")]         ZF_PARENAS = 907,
            [Description("ZF.ARICA-ZF IND")]    ZF_ARICA = 910,
            [Description("CHILE")]              CHILE = 997,
            [Description("NAC.REPUTADA")]       NAC_REPUTADA = 998,
            [Description("OTROS")]              OTROS = 999
        }

        /// <summary>
        /// TipoDocumentoEnvioSII numbers 0–2 from DTE onward, so its default is DTE.
        /// </summary>
        public enum TipoDocumentoEnvioSII
        {
            [Description("Documento Tributario Electrónico")] DTE = 0,
            [Description("Libro de compra o venta")] LibroCompraVenta = 1,
            [Description("Libro de Guias de despacho")] LibroGuias = 2
        }

        /// <summary>
        /// default(AmbienteSii) is PalenaServidorProduccion, so a field or setting left unassigned
        /// reads as the production member rather than the certification one.
        /// </summary>
        public enum AmbienteSii
        {
            [Description("Servidor de producción palena")] PalenaServidorProduccion = 0,
            [Description("Servidor de certificación y pruebas maullin")] MaullinServidorCertificacion = 1
        }

        /// <summary>
        /// FolioAnuladoGD runs 1–3 with no zero, while FolioAnulado uses 0 and 1. The two share
        /// only the value 1, and 0 is undefined in FolioAnuladoGD.
        /// </summary>
        public enum FolioAnuladoGD
        {
            [Description("Si el documento ha sido anulado previo a su envío al SII")] FOLIO_ANULADO = 1,
            [Description("Si el documento ha sido anulado posterior a su envío al SII")] ANULACION_POSTERIOR = 2,
            [Description("Si los productos han sido recibidos parcialmente (no se deben modificar los montos)")] RECEPCION_PARCIAL = 3
        }

        public enum FolioAnulado
        {
            [Description("No Anulado")] NoAnulado = 0,
            [Description("Anulado")] Anulado = 1
        }

        /// <summary>
        /// TipoCripto has no labels: RSA is 0 (the default) and DSA is 1. getAlgoritmoCripto below
        /// turns it into an algorithm name.
        /// </summary>
        public enum TipoCripto
        {
            RSA,
            DSA
        }

        /// <summary>
        /// TipoDocID has only 1 and 2, so its default is undefined.
        /// </summary>
        public enum TipoDocID
        {
            [Description("Pasaporte")] Pasaporte = 1,
            [Description("DNI / Cédula Nacional")] DNI = 2
        }

        /// <summary>
        /// getAlgoritmoCripto returns "SHA1withRSA" for RSA and "SHA1withDSA" for DSA. Any other
        /// number cast to TipoCripto matches neither case and gets back the value OSFirma started
        /// with, never null. A member added to TipoCripto needs its own case here.
        /// </summary>
        public static string getAlgoritmoCripto(TipoCripto tipo)
        {
            var OSFirma = "";
            switch (tipo)
            {
                case Tipos.TipoCripto.RSA:
                    OSFirma = "SHA1withRSA";
                    break;
                case Tipos.TipoCripto.DSA:
                    OSFirma = "SHA1withDSA";
                    break;
            }
            return OSFirma;
        }

        /// <summary>
        /// GetDescription goes from the value to its member name, from the name to the public
        /// static field, and from the field to the DescriptionAttribute. It returns null when the
        /// value has no name (for example (TipoDT)999) or when the member has no label (for example
        /// TipoOperacion.VENTA). Calling it on a null Enum reference throws NullReferenceException
        /// at GetType.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var type = value.GetType();
            // GetName returns null for numbers that match no member, which covers out-of-range
            // casts and the zero default of enums that start at 1.
            var name = Enum.GetName(type, value);
            if (name != null)
            {
                // GetField looks up the member by the name GetName just produced, so it finds the
                // enum's own static field.
                var field = type.GetField(name);
                if (field != null)
                {
                    // GetCustomAttribute returns the single DescriptionAttribute, if one is
                    // declared, and the as cast gives null when there is none.
                    var attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attribute != null)
                        return attribute.Description;
                }
            }

            // null is returned instead of the member name, so callers that display the result need
            // their own fallback for unlabelled or undefined values.
            return null;
        }
        /// <summary>
        /// GetValueFromDescription has no enum constraint on T, so the type is checked at run time
        /// and a non-enum T throws InvalidOperationException. Matching is ordinal and
        /// case-sensitive. A labelled member matches only by its label, and an unlabelled one only
        /// by its name. Example: GetValueFromDescription&lt;TipoDT&gt;("Boleta") returns Boleta
        /// (35), while "boleta" and "Boleta_" both throw KeyNotFoundException, as does a null
        /// description.
        /// </summary>
        public static T GetValueFromDescription<T>(string descripcion)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();

            // Fields are visited in the order reflection returns them, and the first match is
            // returned.
            foreach (var field in type.GetFields())
            {
                // The pattern both tests for a label and binds it, which chooses between the label
                // comparison and the name fallback for this field.
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    if (attribute.Description == descripcion)
                        return (T)field.GetValue(null);
                }
                else
                {
                    // This branch is reached only by fields without a label, such as every member
                    // of TipoCripto or TipoEnvio.
                    if (field.Name == descripcion)
                        return (T)field.GetValue(null);
                }
            }
            // The exception carries the enum type's full name but not the text that was searched
            // for.
            throw new KeyNotFoundException("No se encuentra un ítem que contenga la descripción proporcionada (" + typeof(T).ToString() + ")");
        }

        /// <summary>
        /// GetIntFromEnumOrDescription returns the numeric value and tries, in order: a T member,
        /// then an integer (or integer text) defined in T, then a label or member name compared
        /// without case. Example for TipoDT: TipoDT.Boleta gives 35, " 52 " gives 52, "factura
        /// electrónica" gives 33, and TipoDTE.FacturaElectronica gives 33 by name. Anything else
        /// throws.
        /// </summary>
        public static int GetIntFromEnumOrDescription<T>(object valor) where T : struct, Enum
        {
            // DBNull is handled alongside null so that a missing database column raises the same
            // ArgumentNullException.
            if (valor == null || valor == DBNull.Value)
                throw new ArgumentNullException(nameof(valor), "El valor proporcionado no puede ser nulo.");

            // A value that is already of type T is returned without an IsDefined check, so
            // (TipoDT)999 yields 999.
            if (valor is T enumValue)
                return Convert.ToInt32(enumValue);

            // The text is trimmed before parsing. A boxed int such as 33 also arrives here,
            // through its ToString form "33".
            if (int.TryParse(valor.ToString().Trim(), out int numeroEntero))
            {
                // An integer that T does not define is not rejected on the spot. It falls through
                // to the label and name scan, which normally ends in KeyNotFoundException.
                if (Enum.IsDefined(typeof(T), numeroEntero))
                    return numeroEntero;
            }

            // The same trimmed text is used for the label and name comparisons and appears in the
            // error message.
            string descripcion = valor.ToString().Trim();
            var tipo = typeof(T);

            // Public|Static limits the scan to the enum members themselves and leaves out the
            // instance field that holds an enum's underlying value.
            foreach (var campo in tipo.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                var atributo = Attribute.GetCustomAttribute(campo, typeof(DescriptionAttribute)) as DescriptionAttribute;
                // Within each field, the label is compared before the name, both with
                // OrdinalIgnoreCase, so case never matters here as it does in
                // GetValueFromDescription.
                if (atributo != null &&
                    string.Equals(atributo.Description, descripcion, StringComparison.OrdinalIgnoreCase))
                {
                    return Convert.ToInt32(campo.GetValue(null));
                }

                // The name fallback runs even when the field has a label, so
                // GetIntFromEnumOrDescription<TipoMoneda>("usd") reaches USD (15) although its
                // label is "DOLAR USA".
                if (string.Equals(campo.Name, descripcion, StringComparison.OrdinalIgnoreCase))
                {
                    return Convert.ToInt32(campo.GetValue(null));
                }
            }

            // Reached when no label or name matches, including a number that parsed but is not
            // defined in T.
            throw new KeyNotFoundException($"No se encontró un valor en el Enum '{typeof(T).Name}' que coincida con '{descripcion}'.");
        }
    }
}
