/*
 * Holds the header of an electronic tax document as a set of loosely typed properties. Setters
 * parse, check and normalize each input, and getters either supply a default or throw when a
 * required value is missing. Most setters treat null, the text "null" and often the empty string
 * as absent and store string.Empty or DBNull.Value; valid input becomes an Int16 code, an int or
 * long amount, decimal text with a dot, a formatted date string or a DateTime. Coded fields accept
 * an enum member name, a defined integer or a description resolved through Tipos. Several
 * accessors read TipoDTE, TipoGuia or TipoEmisorTrasladoExcepcional, so TipoDTE must be set before
 * fields whose rules depend on the document type. The constructor's verificarValoresVacios flag
 * switches many of the emptiness rules on or off, and getters write defaults back into their
 * fields, so a read can change what later reads see.
 */
using System;
using System.Collections.Generic;

namespace dte
{
    /// <summary>
    /// Sección encabezado del documento encabezado del documento.
    /// </summary>
    public class DTE_EncabezadoDocumento
    {
        /// <summary>
        /// Every backing field starts null, which the getters take to mean "never assigned":
        /// required properties throw on null, and optional ones swap it for string.Empty or
        /// DBNull.Value. A setter that completes leaves a parsed value or one of those empty
        /// markers in the field.
        /// </summary>
        private object _CiudadEmisor = null;
        private object _ComunaEmisor = null ;
        private object _DireccionEmisor = null ;
        private object _CodigoSucursalSII = null ;
        private object _CodigoActividadEconomica = null;
        private object _GiroEmisor = null ;
        private object _RazonSocialEmisor = null ;
        private object _RazonSocialReceptor = null ;
        private object _GiroReceptor = null ;
        private object _DireccionReceptor = null ;
        private object _ComunaReceptor = null ;
        private object _CiudadReceptor = null ;
        private object _MontoNeto = null ;
        private object _TasaIVA = null;
        private object _Folio = null;
        private object _IVA = null;
        private object _MontoExento = null;
        private object _MontoTotal = null;
        private object _TipoEmisorTrasladoExcepcional = null;
        private object _FolioAutorizacion = null;
        private object _FechaFolioAutorizacion = null;
        private object _Fecha = null ;
        private object _RutEmisor = null;
        private object _IndicadorNoRebaja = null;
        private object _RutMandante = null;
        private object _RutReceptor = null ;
        private object _Patente = null ;
        private object _RutChofer = null;
        private object _NombreChofer = null;
        private object _DireccionDestino = null;
        private object _ComunaDestino = null;
        private object _CiudadDestino = null;
        private object _CodigoModalidadVenta = null;
        private object _ClausulaVentaExportacion = null;
        private object _TotalClausulaVentaExportacion = null;
        private object _CodigoViaTransporte = null;
        private object _CodigoPuertoEmbarque = null;
        private object _CodigoPuertoDesembarque = null;
        private object _Tara = null;
        private object _CodigoUnidadMedidaTara = null;
        private object _TotalPesoBruto = null;
        private object _CodigoUnidadPesoBruto = null;
        private object _TotalPesoNeto = null;
        private object _CodigoUnidadPesoNeto = null;
        private object _TotalBultos = null;
        private object _MontoBaseFaenamientoCarne = null;
        private object _MontoBaseMargenesComercializacion = null;
        private object _IVAPropio = null;
        private object _IVATercero = null;
        private object _IVANoRetenido = null;
        private object _ValorNetoComisiones = null;
        private object _ValorExentoComisiones = null;
        private object _IVAComisionesOtrosCargos = null;
        private object _MontoNOFacturable = null;
        private object _TipoCambio = null;
        private object _MontoNetoOtraMoneda = null;
        private object _MontoExentoOtraMoneda = null;
        private object _MontoBaseCarneOtraMoneda = null;
        private object _MontoBaseMargenesComercialesOtraMoneda = null;
        private object _IVAOtraMoneda = null;
        private object _IVANRotraMoneda = null;
        private object _MontoTotalOtraMoneda = null;
        private object _TimeStamp = null ;
        private object _TipoDTE = null;
        private object _TipoGuia = null;
        private object _TipoDespacho = null;
        private object _IndicadorServicio = null;
        private object _IndicadorMontosBrutos = null ;
        private object _FormaPago = null;
        /// <summary>
        /// The two tax tables have no initializer, so their getters return null until a list is
        /// assigned through the property.
        /// </summary>
        private List<DTE_TablaImpuestosAdicionalesRetenciones> _TablaImpuestosAdicORetenciones;
        private List<DTE_TablaImpuestosAdicionalesRetenciones> _TablaImpuestosAdicORetencionesOtraMoneda;
        private object _TipoTransaccionVenta = null;
        // Transporte
        private object _PatenteCarro = null ;
        private object _RutTransportista = null ;
        private object _FechaSalida = null;
        private object _FechaLlegada = null;
        // Formato de pago
        private object _TerminosPagoDias = null;
        private object _FechaVencimiento = null ;

        /// <summary>
        /// Read once, when the object is built, from Helper.Separador. The decimal setters replace
        /// dots with it before counting digits and parsing, then replace it with a dot again in the
        /// stored text.
        /// </summary>
        private string separador = dte.Helper.Separador;

        /// <summary>
        /// When false, the emptiness checks that depend on document or guía type are skipped.
        /// Fields such as Folio, RutEmisor, RutReceptor and MontoTotal still reject an empty string
        /// whatever this flag says.
        /// </summary>
        private bool verificarValoresVacios = true;
        /// <summary>
        /// Sets only the flag. The backing fields stay null, so any required getter read before its
        /// setter has run throws its "no puede estar vacío" message.
        /// </summary>
        public DTE_EncabezadoDocumento(bool verificarValoresVacios)
        {
            this.verificarValoresVacios = verificarValoresVacios;
        }
        /// <summary>
        /// Identificador del encabezado del documento
        /// </summary>
        public string DTEid
        {
            get;
            set;
        }
        /// <summary>
        /// Sección encabezado del Documento: Tipo de dte.
        /// </summary>
        public object TipoDTE         {
            // Throws only while the setter has never been called. A null or "null" assignment
            // stores string.Empty, which is returned here, and callers that pass it to
            // Convert.ToInt32 then fail with a FormatException instead of this message.
            get
            {
                if (_TipoDTE == null)
                    throw new Exception("El tipo de documento electrónico no puede estar vacío.");

                return _TipoDTE;
            }
            set
            {

                // Null and the literal text "null" clear the field instead of failing, while an
                // actual empty string is rejected just below, so clearing must be done with null.
                if (value == null) _TipoDTE = string.Empty;
                else if (value.ToString().Equals("null")) _TipoDTE = string.Empty;
                else
                {
                    if (value.ToString().Equals("")) throw new Exception("El tipo de documento electrónico no puede estar vacío.");
                    try
                    {
                        // The three locals collect the outcome of the lookup: existe becomes true
                        // only when one of the branches below finds a defined member, and codigo
                        // holds its integer value.
                        Tipos.TipoDTE tipoEnum;
                        bool existe = false;
                        int codigo = 0;                        

                        // Enum.TryParse accepts both member names and numeric text, and it
                        // succeeds for any number even when no member has that value. IsDefined is
                        // therefore needed to reject unknown numbers. Example:
                        // "GuiaDespachoElectronica" matches by name here and its value is kept.
                        if (Enum.TryParse<Tipos.TipoDTE>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.TipoDTE), tipoEnum))
                        {
                            codigo = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out codigo))
                        {
                            // Text that is neither a member name nor an integer is tried as a
                            // description through Tipos.GetValueFromDescription. Any exception
                            // from that lookup is swallowed and simply leaves existe false.
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.TipoDTE>(value.ToString());
                                codigo = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                        }
                        else
                        {
                            // Reached for integer text that did not pass the first test. IsDefined
                            // on the parsed integer decides, so a number with no matching member
                            // leaves existe false.
                            if (Enum.IsDefined(typeof(Tipos.TipoDTE), codigo))
                            {
                                existe = true;
                            }

                        }

                        // The code is stored boxed as Int16, which MontoExento relies on when it
                        // unboxes TipoDTE with an (Int16) cast. The surrounding catch replaces any
                        // exception from this block, including the one thrown here, with the
                        // numeric-format message, so callers see that text for unknown codes too.
                        if (existe)
                            _TipoDTE = (Int16)codigo;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de documento electronico");
                        
                    }
                    catch { throw new Exception("El tipo de documento electrónico debe ser numérico, entero y menor a 32000"); }
                } 
            }
        }
        /// <summary>
        /// Tipo de moneda
        /// </summary>
        public Tipos.TipoMoneda TipoMoneda
        {
            // A plain enum property with no checks; until assigned it holds the enum's zero value.
            get;
            set;
        }       
        /// <summary>
        /// Sección encabezado del Documento: Folio del documento electrónico
        /// </summary>
        public object Folio
        {
            // No setter path stores an empty marker here, so the getter throws until a folio has
            // actually been set.
            get
            {
                if (_Folio == null)
                    throw new Exception("El folio del documento no puede estar vacío.");
                return _Folio;
            }
            // A null value is not handled: value.ToString() throws a NullReferenceException before
            // any of the messages below can be chosen.
            set
            {
                int cantidadDigitos = 10;

                if (value.ToString().Equals("")) throw new Exception("El folio del documento no puede estar vacío.");
                int folio = 0;
                // int.TryParse rejects decimals, letters and anything outside int range, so a
                // value above 2147483647 fails here with the numeric message.
                if (!int.TryParse(value.ToString(), out folio)) throw new Exception("El folio del documento debe ser numérico, entero y menor a 10 dígitos.");
                if (folio < 0) throw new Exception("El folio del documento no debe ser menor que cero.");
                if (folio.ToString().Length > cantidadDigitos) throw new Exception("El folio del documento no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");
                // Stored as a boxed int, so leading zeros vanish: "00123" is kept as 123.
                _Folio = folio;
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Fecha del documento electrónico
        /// </summary>
        public object Fecha
        {
            // Throws until a date has been assigned; the setter never stores an empty marker.
            get
            {
                if (_Fecha == null)
                    throw new Exception("La fecha del documento no puede estar vacía.");
                return _Fecha;
            }
            set
            {
                // A null value fails inside this try as well, so it ends in the catch below with
                // the same message as unparsable text.
                try
                {
                    // Si el formato de fecha no es tipo datetime, se lanza la excepción exception

                    DateTime fecha = DateTime.Parse(value.ToString());
                    // Only the calendar date survives, as a yyyy-MM-dd string; any time of day in
                    // the input is dropped. DateTime.Parse follows the current culture, so the
                    // same day-month or month-day text can read differently on machines with
                    // different settings.
                    _Fecha = fecha.ToString("yyyy-MM-dd");
                }
                catch
                {
                    throw new Exception("La fecha debe estar en formato DateTime");
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Indicador de no rebaja para nota de crédito electrónica. Este dato solamente es válido en las
        /// Notas de crédito electrónica y no será considerado para ningún otro tipo de
        /// dte.
        /// </summary>
        public object IndicadorNoRebaja
        {
            // An unset indicator reads as string.Empty, but that default is returned without being
            // stored in the field.
            get
            {
                if (_IndicadorNoRebaja == null)
                    return string.Empty;

                return _IndicadorNoRebaja;
            }
            set
            {
                if (_IndicadorNoRebaja == null)
                    _IndicadorNoRebaja = string.Empty;

                try
                {
                    // Any integer text is accepted, with no range or enum check. Null, empty or
                    // non-integer input all reach the catch and its format message.
                    _IndicadorNoRebaja = int.Parse(value.ToString());
                }
                catch { throw new Exception("El formato de el indicador de no rebaja de notas de credito es incorrecto."); }
         
            }
        }
        /// <summary>
        /// Optional code checked against Tipos.TipoDespacho. Unlike the other coded fields it is
        /// stored as a boxed int rather than Int16, so readers should use Convert.ToInt32 instead
        /// of unboxing to a fixed type.
        /// </summary>
        public object TipoDespacho
        {
            get
            {
                // An unset field is replaced by string.Empty on first read, so later reads return
                // the same empty marker.
                if (_TipoDespacho == null)
                {
                    _TipoDespacho = string.Empty;
                }

                return _TipoDespacho;
            }
            set
            {
                // Null, "null" and the empty string all mean "no dispatch type" and store
                // string.Empty without error.
                if (value == null) _TipoDespacho = string.Empty;
                else if (value.ToString().Equals("null")) _TipoDespacho = string.Empty;
                else if (value.ToString().Equals("")) _TipoDespacho = string.Empty;
                else
                {
                    try
                    {
                        Tipos.TipoDespacho tipoEnum;
                        bool existe = false;
                        int tipoDespacho = 0;

                        // Uses the same three-way lookup as TipoDTE: a member name, a defined
                        // integer, or a description through Tipos.
                        if (Enum.TryParse<Tipos.TipoDespacho>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.TipoDespacho), tipoEnum))
                        {
                            tipoDespacho = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out tipoDespacho))
                        {
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.TipoDespacho>(value.ToString());
                                tipoDespacho = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                            
                        }
                        else
                        {
                            if(Enum.IsDefined(typeof(Tipos.TipoDespacho),tipoDespacho))
                            {
                                existe = true;
                            }
                            
                        }
                        // Kept as an int, not cast to Int16. An unknown value throws here, but the
                        // outer catch reports it with the numeric-format message.
                        if (existe)
                            _TipoDespacho = tipoDespacho;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de despacho");

                    }
                    catch { throw new Exception("El tipo de despacho debe ser numérico, entero y menor a 32000"); }
                }
            }
        }

        /// <summary>
        /// Guía type, required when TipoDTE is GuiaDespachoElectronica. The getter reads TipoDTE
        /// while no guía type is stored, and the setter reads it on an empty string, so TipoDTE
        /// must be set first or those paths throw the TipoDTE message.
        /// </summary>
        public object TipoGuia
        {
            get
            {
                if (_TipoGuia == null)
                {
                    // The field is set to string.Empty before the check, so for a guía document
                    // the first read of an unset type throws, and a later read returns the empty
                    // string without throwing.
                    _TipoGuia = string.Empty;
                    // Convert.ToInt32 works on the Int16 that TipoDTE stores. If TipoDTE was
                    // cleared to string.Empty, this conversion throws a FormatException instead.
                    if (Convert.ToInt32(TipoDTE) == (int)Tipos.TipoDTE.GuiaDespachoElectronica)
                        throw new Exception("El tipo de indicador de traslado de bienes no puede estar vacío.");
                }

                return _TipoGuia;
            }
            set
            {
                // Null and "null" clear the type without any document-type check. Only the
                // empty-string branch below enforces the guía rule.
                if (value == null) _TipoGuia = string.Empty;
                else if (value.ToString().Equals("null")) _TipoGuia = string.Empty;
                else if (value.ToString().Equals(""))
                {
                    _TipoGuia = string.Empty;
                    // Here the guía check also needs verificarValoresVacios, whereas the getter
                    // above applies it whatever the flag says. The field is cleared before a
                    // possible throw.
                    if (Convert.ToInt32(TipoDTE) == (int)Tipos.TipoDTE.GuiaDespachoElectronica)
                        if (verificarValoresVacios)
                            throw new Exception("El tipo de guía no puede estar vacío.");
                }
                else
                {
                    try
                    {
                        Tipos.TipoGuia tipoEnum;
                        bool existe = false;
                        int tipoGuia = 0;

                        // Same lookup as TipoDTE, against Tipos.TipoGuia: a member name, a defined
                        // integer or a description.
                        if (Enum.TryParse<Tipos.TipoGuia>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.TipoGuia), tipoEnum))
                        {
                            tipoGuia = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out tipoGuia))
                        {
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.TipoGuia>(value.ToString());
                                tipoGuia = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.TipoGuia), tipoGuia))
                            {
                                existe = true;
                            }

                        }

                        // Stored as Int16. TipoEmisorTrasladoExcepcional converts this value with
                        // Convert.ToInt32 to decide whether the export-guía rule applies.
                        if (existe)
                            _TipoGuia = (Int16)tipoGuia;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de guía");

                    }
                    catch { throw new Exception("El tipo de guía debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Plain enum property with no checks; until assigned it holds the enum's zero value.
        /// </summary>
        public Tipos.TipoImpresionGuia TipoImpresion
        {
            get;
            set;
        }
        /// <summary>
        /// Optional code against Tipos.IndicadorServicio. It uses the same absent markers and the
        /// same lookup as TipoDespacho, but it is stored as Int16.
        /// </summary>
        public object IndicadorServicio
        {
            get
            {
                // An unset field becomes string.Empty on first read, and that value is kept for
                // later reads.
                if (_IndicadorServicio == null)
                    _IndicadorServicio = string.Empty;
                return _IndicadorServicio;
            }
            set
            {
                // Null, "null" and empty input all clear the indicator; none of them throws.
                if (value == null) _IndicadorServicio = string.Empty;
                else if (value.ToString().Equals("null")) _IndicadorServicio = string.Empty;
                else if (value.ToString().Equals("")) _IndicadorServicio = string.Empty;
                else
                {
                    try
                    {
                        Tipos.IndicadorServicio tipoEnum;
                        bool existe = false;
                        int tipoNumero = 0;

                        // Member name first, then a defined integer, then a description through
                        // Tipos. The first that succeeds sets existe.
                        if (Enum.TryParse<Tipos.IndicadorServicio>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.IndicadorServicio), tipoEnum))
                        {
                            tipoNumero = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out tipoNumero))
                        {
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.IndicadorServicio>(value.ToString());
                                tipoNumero = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.IndicadorServicio), tipoNumero))
                            {
                                existe = true;
                            }

                        }

                        // Stored as Int16. An unmatched value throws here and is reported through
                        // the outer catch's numeric-format message.
                        if (existe)
                            _IndicadorServicio = (Int16)tipoNumero;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un indicador de servicio");


                    }
                    catch { throw new Exception("El indicador de servicio debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Defaults to 0 rather than to empty. An unset field or an empty string reads as 0, but
        /// null or "null" store string.Empty, so the getter can return either 0 or string.Empty for
        /// absent input.
        /// </summary>
        public object IndicadorMontosBrutos
        {
            get
            {
                // The zero default is written back into the field, so the getter returns the same
                // boxed int on every later read.
                if (_IndicadorMontosBrutos == null)                    
                    _IndicadorMontosBrutos = 0;
                
                return _IndicadorMontosBrutos;
            }
            set
            {
                // Null and "null" store string.Empty, unlike the empty string two branches below,
                // which stores 0.
                if (value == null) _IndicadorMontosBrutos = string.Empty;
                else if (value.ToString().Equals("null")) _IndicadorMontosBrutos = string.Empty;
                else if (value.ToString().Equals("")) _IndicadorMontosBrutos = 0;
                else
                {
                    try
                    {
                        Tipos.IndicadorMontosBrutos tipoEnum;
                        bool existe = false;
                        int tipoNumero = 0;

                        // Same lookup pattern, against Tipos.IndicadorMontosBrutos.
                        if (Enum.TryParse<Tipos.IndicadorMontosBrutos>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.IndicadorMontosBrutos), tipoEnum))
                        {
                            tipoNumero = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out tipoNumero))
                        {
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.IndicadorMontosBrutos>(value.ToString());
                                tipoNumero = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.IndicadorMontosBrutos), tipoNumero))
                            {
                                existe = true;
                            }

                        }

                        // A matched indicator is stored as Int16, so after a valid assignment the
                        // getter returns an Int16 rather than the int 0 default.
                        if (existe)
                            _IndicadorMontosBrutos = (Int16)tipoNumero;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un indicador de montos brutos");


                    }
                    catch { throw new Exception("El indicador de montos brutos debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Optional code against Tipos.TipoTransaccionVenta. Absent input of any kind stores
        /// string.Empty, and a valid code is stored as Int16.
        /// </summary>
        public object TipoTransaccionVenta
        {
            get
            {
                // The empty default is stored on first read and returned from then on.
                if (_TipoTransaccionVenta == null)
                    _TipoTransaccionVenta = string.Empty;
                return _TipoTransaccionVenta;
            }
            set
            {
                // Null, "null" and empty input clear the field without raising an error.
                if (value == null) _TipoTransaccionVenta = string.Empty;
                else if (value.ToString().Equals("null")) _TipoTransaccionVenta = string.Empty;
                else if (value.ToString().Equals("")) _TipoTransaccionVenta = string.Empty;
                else
                {
                    try
                    {

                        Tipos.TipoTransaccionVenta tipoEnum;
                        bool existe = false;
                        int tipoNumero = 0;

                        // Member name, then defined integer, then description through Tipos. Any
                        // other text leaves existe false.
                        if (Enum.TryParse<Tipos.TipoTransaccionVenta>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.TipoTransaccionVenta), tipoEnum))
                        {
                            tipoNumero = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out tipoNumero))
                        {
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.TipoTransaccionVenta>(value.ToString());
                                tipoNumero = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.TipoTransaccionVenta), tipoNumero))
                            {
                                existe = true;
                            }

                        }

                        // Stored as Int16. A rejected value surfaces through the catch below with
                        // its numeric-format message.
                        if (existe)
                            _TipoTransaccionVenta = (Int16)tipoNumero;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de venta");


                    }
                    catch { throw new Exception("El tipo de venta debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Optional payment-form code against Tipos.FormaPago. It follows the same rules as
        /// TipoTransaccionVenta: absent input is string.Empty and a matched code is an Int16.
        /// </summary>
        public object FormaPago
        {
            get
            {
                // Writes string.Empty into an unset field, so the first read fixes the empty
                // default.
                if (_FormaPago == null)
                    _FormaPago = string.Empty;
                return _FormaPago;
            }
            set
            {
                // Null, "null" and the empty string all clear the payment form without error.
                if (value == null) _FormaPago = string.Empty;
                else if (value.ToString().Equals("null")) _FormaPago = string.Empty;
                else if (value.ToString().Equals("")) _FormaPago = string.Empty;
                else
                {
                    try
                    {
                        Tipos.FormaPago tipoEnum;
                        bool existe = false;
                        int tipoNumero = 0;
                        
                        // Enum.TryParse takes a member name or numeric text. IsDefined then
                        // rejects numbers with no member.
                        if (Enum.TryParse<Tipos.FormaPago>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.FormaPago), tipoEnum))
                        {
                            tipoNumero = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out tipoNumero))
                        {
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.FormaPago>(value.ToString());
                                tipoNumero = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.FormaPago), tipoNumero))
                            {
                                existe = true;
                            }

                        }

                        // Stored as Int16. A failed lookup throws here, and the outer catch
                        // reports it with the numeric-format message.
                        if (existe)
                            _FormaPago = (Int16)tipoNumero;
                        else
                            throw new Exception("El valor proporcionado no corresponde a una forma de pago");
                        

                    }
                    catch { throw new Exception("La forma de pago debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Td123 REQUERIDO Cantidad de días de plazos de vencimiento para pago del documento.
        /// De no informar días de vencimiento de pago además de informar la(s)
        /// respectiva(s) fecha(s) de vencimiento de pago, se vasará en
        /// éstas para calcular el respectivo plazo de pago.
        /// Independiente del valor informado en este campo, si en el documento se
        /// informa Fecha de Vencimiento, se utilizará dicho valor para efectos de
        /// tener como fecha de vencimiento para el pago.
        /// </summary>
        public object TerminosPagoDias
        {
            // Uses DBNull.Value, not string.Empty, as its absent marker, so readers must expect
            // DBNull when no term was given.
            get
            {
                // The DBNull default is stored on first read, so later reads return the same
                // marker.
                if (_TerminosPagoDias == null)
                    
                    _TerminosPagoDias = DBNull.Value;

                return _TerminosPagoDias;
            }
            // Null, "null", DBNull.Value and empty text all store DBNull.Value. Anything else must
            // be a small non-negative whole number.
            set
            {
                int cantidadDigitos = 3;

                // Null is caught first because the next branch calls value.ToString(), which would
                // throw on null.
                if (value == null)
                     _TerminosPagoDias = DBNull.Value;
                else if (value.ToString().Equals("null")  || value == DBNull.Value)
                     _TerminosPagoDias = DBNull.Value;
                else if(value.ToString() == string.Empty)
                     _TerminosPagoDias = DBNull.Value;
                else
                {
                    // En el caso que el formato sea distinto de entero, se lanza la Exception

                    Int16 num = 0;
                    // The text is trimmed before Int16.TryParse, so " 30 " is accepted. Values
                    // outside the Int16 range, decimals or letters fail with the numeric message.
                    if (!Int16.TryParse(value.ToString().Trim(), out num)) throw new Exception("Los terminos de pago en dias debe ser numérico, entero y menor a 32000");
                    if (num < 0) throw new Exception("Los terminos de pago en dias no debe ser menor que cero.");
                    // At most three digits once negatives are excluded: 999 passes and 1000 fails.
                    if (num.ToString().Length > cantidadDigitos) throw new Exception("Los terminos de pago en dias no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");
                    // Stored widened to a boxed int, not as the Int16 used for parsing.
                    _TerminosPagoDias = (int)num;
                }
            }
        }

        /// <summary>
        /// Fecha de termino de pago.En el caso que se informe dia de termino de pago,
        /// para este campo se debe informa la fecha en que se cumple o cumplira el
        /// termino de pago indicado.En el caso que se informe mas de un
        /// vencimiento,la fecha de vencimiento del documento
        /// se informa en este.Formato ISO 8601:AAAA-MM-DD
        /// </summary>
        public object FechaVencimiento
        {
            // Absent due dates read as DBNull.Value, and the marker is stored on first read.
            get
            {
                if (_FechaVencimiento == null)

                    _FechaVencimiento = DBNull.Value;

                return _FechaVencimiento;
            }
            set
            {
                // Null, "null", DBNull.Value and empty text all mean "no due date" and store
                // DBNull.Value.
                if (value == null)
                    _FechaVencimiento = DBNull.Value;
                else if (value.ToString().Equals("null") || value==DBNull.Value)
                    _FechaVencimiento = DBNull.Value;
                else if(value.ToString()== string.Empty)
                    _FechaVencimiento = DBNull.Value;
                else
                {
                    // Stored as a DateTime, time of day included, unlike Fecha, which keeps only
                    // yyyy-MM-dd text. Parsing follows the current culture rather than a fixed
                    // pattern.
                    try
                    {
                        // Si el formato de fecha no es tipo datetime, se lanza la excepción exception

                        _FechaVencimiento = DateTime.Parse(value.ToString());

                    }
                    catch
                    {
                        // Any parse failure, whatever the input format, ends with this one
                        // message.
                        throw new Exception("La fecha de vencimiento debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Rut del emisor del documento electrónico
        /// </summary>
        public object RutEmisor
        {
            // Throws only while never assigned. A null or "null" assignment stores string.Empty,
            // which this getter then returns without error.
            get
            {
                if (_RutEmisor == null)
                    throw new Exception("El rut del emisor no puede estar vacío.");
                return _RutEmisor;
            }
            set
            {
                int cantidadDigitos = 10;
                // Null input is stored as empty. Dots and commas
                // are removed before the length check. For example "12.345.678-5" becomes
                // "12345678-5", which is 10 characters and at the limit.
                value = value?.ToString().Replace(".", "").Replace(",", "");
                // After the replacement, value is either null or a plain string, so the checks
                // below compare strings.
                if (value == null) _RutEmisor = string.Empty;
                else if (value.ToString().Equals("null")) _RutEmisor = string.Empty;
                else
                {
                    // The empty string is rejected even though null and "null" were accepted
                    // above; the flag verificarValoresVacios has no effect here.
                    if (value.ToString().Equals("")) throw new Exception("El rut del emisor no puede estar vacío.");
                    // No format or check-digit validation is done. Any text of up to ten
                    // characters is stored as given, without trimming.
                    if (value.ToString().Length > cantidadDigitos) throw new
                            Exception("El rut del emisor no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");
                    _RutEmisor = value;
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Razón Social del emisor del documento electrónico
        /// </summary>
        public object RazonSocialEmisor
        {
            // Throws until a name has been set; no setter path stores an empty marker for this
            // field.
            get
            {
                if (_RazonSocialEmisor == null)
                    throw new Exception("La razón social del emisor no puede estar vacía.");
                return _RazonSocialEmisor;
            }
            set
            {
                int cantidadCaracteres = 100;
                // value.Equals on a null value throws a NullReferenceException. The test matches
                // only an actual empty string, and whitespace-only text passes it.
                if (value.Equals(""))
                    throw new Exception("La razón social del emisor no puede estar vacía.");

                // Long names are cut to 100 characters before trimming, so the stored text can be
                // shorter than 100. Example: 105 characters starting with two spaces keep the
                // first 100, then lose the two spaces, leaving 98.
                if (value.ToString().Length > cantidadCaracteres)
                    _RazonSocialEmisor = value.ToString().Substring(0, cantidadCaracteres).Trim();
                else
                    _RazonSocialEmisor = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Giro de el emisor del documento electrónico
        /// </summary>
        public object GiroEmisor
        {
            // Throws until a value has been set; the setter has no path that stores an empty
            // marker.
            get
            {
                if (_GiroEmisor == null)
                    throw new Exception("El giro del emisor no puede estar vacío.");
                return _GiroEmisor;
            }
            set
            {
                // Long text is cut to 80 characters and then trimmed. Text made only of spaces
                // passes the empty check and is stored as an empty string.
                int cantidadCaracteres = 80;
                if (value.Equals(""))
                    throw new Exception("El giro del emisor no puede estar vacío.");

                // Because the substring is taken before Trim, leading spaces use up part of the
                // 80-character allowance.
                if (value.ToString().Length > cantidadCaracteres)
                    _GiroEmisor = value.ToString().Substring(0, cantidadCaracteres).Trim();
                else
                    _GiroEmisor = value.ToString().Trim();
            }
        }        
        /// <summary>
        /// Sección encabezado del Documento: Código de la actividad económica de el emisor del documento electrónico
        /// </summary>
        public object CodigoActividadEconomica
        {
            // Throws until a code has been set; a failed assignment leaves the previous value in
            // place.
            get
            {
                if (_CodigoActividadEconomica == null)
                    throw new Exception("El código de actividad economica no puede estar vacío");
                return _CodigoActividadEconomica;
            }
            set
            {
                int cantidadDigitos = 6;
                // Null input throws a NullReferenceException here, outside the try, before the
                // empty-string message.
                if (value.ToString().Equals("")) throw new Exception("El código de actividad economica no puede estar vacío.");

                // The range checks sit inside the try, so a negative or seven-digit code is
                // reported with the catch's generic numeric message, not its own text. Example:
                // "1234567" parses, fails the six-digit test and surfaces as "debe ser numérico,
                // entero.".
                try
                {
                    int actividadEconomica = int.Parse(value.ToString());
                    if (actividadEconomica < 0)
                        throw new Exception("El código de actividad economica no debe ser menor que cero.");
                    if (actividadEconomica.ToString().Length > cantidadDigitos)
                        throw new Exception("El código de actividad economica no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    // Stored as a boxed int; leading zeros in the input are not kept.
                    _CodigoActividadEconomica = actividadEconomica;
                }
                catch
                {
                    throw new Exception("El código de actividad economica debe ser numérico, entero.");
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Codigo del emisor excepcional de traslado
        /// </summary>
        public object TipoEmisorTrasladoExcepcional
        {
            get
            {
                // For guía types 8 and 9, with verificarValoresVacios on, this getter throws while
                // no value is stored. It reads TipoGuia, which in turn needs TipoDTE set.
                if(verificarValoresVacios && TipoGuia.ToString() != string.Empty)
                    if ((Convert.ToInt32(TipoGuia) == (int)Tipos.TipoGuia.Traslado_para_exportación_no_venta | Convert.ToInt32(TipoGuia) == (int)Tipos.TipoGuia.Venta_para_exportación) && Convert.ToString(_TipoEmisorTrasladoExcepcional) == string.Empty)
                        throw new Exception("Debe seleccionar un tipo de emisor de traslado excepcional para guias de exportación.");

                // An unset emitter type becomes string.Empty, so FolioAutorizacion and
                // FechaFolioAutorizacion can call ToString() on it and compare with the empty
                // string.
                if (_TipoEmisorTrasladoExcepcional == null)
                    _TipoEmisorTrasladoExcepcional = string.Empty;
                
                return _TipoEmisorTrasladoExcepcional;
            }
            set
            {
                // Null and "null" clear the field without the export-guía check, which only the
                // empty-string branch applies.
                if (value == null) _TipoEmisorTrasladoExcepcional = string.Empty;
                else if (value.ToString().Equals("null")) _TipoEmisorTrasladoExcepcional = string.Empty;
                else if (value.ToString().Equals(""))
                {
                    // The field is cleared before the check, so the empty value is already stored
                    // even when the setter then throws for an export guía.
                    _TipoEmisorTrasladoExcepcional = string.Empty;
                    // TipoGuia's getter is read here, and it reads TipoDTE when no guía type is
                    // stored. TipoDTE and TipoGuia should therefore be set before this field is
                    // cleared.
                    if(verificarValoresVacios && TipoGuia.ToString() != string.Empty)
                        if (Convert.ToInt32(TipoGuia) == (int)Tipos.TipoGuia.Traslado_para_exportación_no_venta | Convert.ToInt32(TipoGuia) == (int)Tipos.TipoGuia.Venta_para_exportación)
                            throw new Exception("El tipo de emisor de traslado excepcional no puede estar vacío.");
                }
                else
                {
                    try
                    {
                        Tipos.TipoEmisorTrasladoExcepcional tipoEnum;
                        bool existe = false;
                        int tipoNumero = 0;

                        // Same lookup as the other coded fields, against
                        // Tipos.TipoEmisorTrasladoExcepcional.
                        if (Enum.TryParse<Tipos.TipoEmisorTrasladoExcepcional>(value.ToString(), out tipoEnum) && Enum.IsDefined(typeof(Tipos.TipoEmisorTrasladoExcepcional), tipoEnum))
                        {
                            tipoNumero = (int)tipoEnum;
                            existe = true;
                        }
                        else if (!int.TryParse(value.ToString(), out tipoNumero))
                        {
                            try
                            {
                                tipoEnum = Tipos.GetValueFromDescription<Tipos.TipoEmisorTrasladoExcepcional>(value.ToString());
                                tipoNumero = (int)tipoEnum;
                                existe = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.TipoEmisorTrasladoExcepcional), tipoNumero))
                            {
                                existe = true;
                            }

                        }

                        // Stored as Int16. FolioAutorizacion and FechaFolioAutorizacion compare it
                        // with Contribuyente_autorizado through Convert.ToInt32.
                        if (existe)
                            _TipoEmisorTrasladoExcepcional = (Int16)tipoNumero;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de emisor de traslado excepcional");
                        

                    }
                    catch { throw new Exception("El tipo de emisor de traslado excepcional debe ser numérico, entero y menor a 32000"); }                    
                }                
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Codigo de autorizacion del SII
        /// </summary>
        public object FolioAutorizacion
        {
            get
            {
                // The getter reads TipoEmisorTrasladoExcepcional, so for guía types 8 and 9 it can
                // throw that property's exception first. When the emitter type is 4, this getter
                // throws while no folio is assigned.
                if (TipoEmisorTrasladoExcepcional.ToString() != string.Empty)
                    if (Convert.ToInt32(TipoEmisorTrasladoExcepcional) == (int)Tipos.TipoEmisorTrasladoExcepcional.Contribuyente_autorizado && Convert.ToString(_FolioAutorizacion) == string.Empty)
                        throw new Exception("Debe ingresar el folio de autorización del SII cuando el tipo de emisor de traslado excepcional es \"Contribuyente autorizado\"");

                // When no folio is assigned and the emitter-type rule does not apply, the field
                // becomes string.Empty and stays that way.
                if (_FolioAutorizacion == null)
                    _FolioAutorizacion = string.Empty;

                return _FolioAutorizacion;
            }
            set
            {
                // value.ToString() is inside the try here, so a null value ends in the catch
                // message rather than escaping as a NullReferenceException.
                try
                {
                    int folioAutorizacion = int.Parse(value.ToString());
                    // Five characters at most, counted on the parsed number: 99999 passes and
                    // 100000 fails. A minus sign counts too, so -9999 is the lowest value that
                    // fits. Every failure surfaces through the catch's numeric message.
                    if (folioAutorizacion.ToString().Length > 5)
                        throw new Exception("El folio de autorización no puede tener más de 5 digitos");

                    _FolioAutorizacion = folioAutorizacion;
                }
                catch { throw new Exception("El folio de autorización debe ser numerico"); }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Fecha de Codigo de autorizacion del SII
        /// </summary>
        public object FechaFolioAutorizacion
        {
            get
            {
                // Same rule as FolioAutorizacion: an emitter type of 4 makes a read throw while no
                // date is assigned.
                if (TipoEmisorTrasladoExcepcional.ToString() != string.Empty)
                    if (Convert.ToInt32(TipoEmisorTrasladoExcepcional) == (int)Tipos.TipoEmisorTrasladoExcepcional.Contribuyente_autorizado && Convert.ToString(_FechaFolioAutorizacion) == string.Empty)
                        throw new Exception("Debe ingresar el folio de autorización del SII cuando el tipo de emisor de traslado excepcional es \"Contribuyente autorizado\"");

                // An unset date becomes string.Empty once the emitter-type check has passed, and
                // later reads return it.
                if (_FechaFolioAutorizacion == null)
                    _FechaFolioAutorizacion = string.Empty;
                return _FechaFolioAutorizacion;
            }
            set
            {
                try
                {
                    // Parsing follows the current culture. A null or unparsable value, and a date
                    // outside the allowed range, all reach the catch and its DateTime message.
                    DateTime fechaAutorizacion = DateTime.Parse(value.ToString());
                    // Both ends are exclusive. A date exactly on either bound fails. An accepted date
                    // is stored as a "yyyy-MM-dd" string.
                    if (fechaAutorizacion > new DateTime(2003, 4, 1) & fechaAutorizacion < new DateTime(2050, 12, 31))
                        _FechaFolioAutorizacion = fechaAutorizacion.ToString("yyyy-MM-dd");
                    else
                        throw new Exception("La fecha debe estar entre 01-04-2003 y 31-12-2050");
                }
                catch { throw new Exception("La fecha del folio de autorización debe de tipo DateTime"); }

                
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Codigo de la sucursal del sii
        /// REQUERIDO - Usado para identificar la casa matriz o una sucursal del
        /// emisor, Este código o número será proporcionado por SII.
        /// </summary>
        public object CodigoSucursalSII
        {
            // Optional: an unset branch code reads as string.Empty rather than throwing, and that
            // default is stored.
            get
            {
                if (_CodigoSucursalSII == null)
                    _CodigoSucursalSII = string.Empty;
                return _CodigoSucursalSII;
            }
            set
            {
                int cantidadDigitos = 9;
                // Zero and negatives are rejected, and nine digits is the limit, so 999999999 is
                // the largest code accepted. Every failure, null input included, reaches the catch
                // and its generic numeric message.
                try
                {
                    int sucursalSII = int.Parse(value.ToString());
                    if (sucursalSII <= 0)
                        throw new Exception("El código de la sucursal SII no debe ser menor o igual a cero.");

                    if (sucursalSII.ToString().Length > cantidadDigitos)
                        throw new Exception("El código de la sucursal SII no puede tener más de " + cantidadDigitos.ToString() + " dígitos.");

                    // Stored as a boxed int, so "007" is kept as 7.
                    _CodigoSucursalSII = sucursalSII;
                }
                catch
                {
                    throw new Exception("El código de la sucursal SII debe ser numérico, entero.");
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Direccion de el emisor del documento electrónico
        /// </summary>
        public object DireccionEmisor
        {
            // The getter does not exempt the note types that the setter does. With
            // verificarValoresVacios on, the first read of an unset address throws, and since the
            // field is already string.Empty by then, a second read returns it.
            get
            {
                if (_DireccionEmisor == null)
                {
                    _DireccionEmisor = string.Empty;
                    if (verificarValoresVacios)
                        throw new Exception("La dirección del emisor no puede estar vacía.");
                }

                return _DireccionEmisor;
            }
            set
            {
                // Long addresses are cut to 60 characters and trimmed rather than rejected, unlike
                // ComunaEmisor, which throws past its limit. A null value makes value.Equals throw
                // a NullReferenceException.
                int cantidadCaracteres = 60;
                if (value.Equals(""))
                {
                    _DireccionEmisor = string.Empty;
                    // Empty addresses pass only for credit and debit notes and their export
                    // variants. TipoDTE is read here, so it must already hold a code or its getter
                    // throws; with the flag off it is not read at all.
                    if (verificarValoresVacios)
                        if (Convert.ToInt32(TipoDTE) == (int)Tipos.TipoDTE.NotaCreditoElectronica | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE))
                            _DireccionEmisor = string.Empty;
                        else
                            throw new Exception("La dirección del emisor no puede estar vacía.");
                }
                else if (value.ToString().Length > cantidadCaracteres)
                    _DireccionEmisor = value.ToString().Substring(0, cantidadCaracteres).Trim();
                else
                    _DireccionEmisor = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Comuna de el emisor del documento electrónico
        /// </summary>
        public object ComunaEmisor
        {
            get
            {
                // Same read rule as DireccionEmisor: with verificarValoresVacios on, only the
                // first read of an unset comuna throws, because the field is set to empty first.
                if (_ComunaEmisor == null)
                {
                    _ComunaEmisor = string.Empty;
                    if (verificarValoresVacios)
                        throw new Exception("La comuna del emisor no puede estar vacía.");
                }
                return _ComunaEmisor;
            }
            set
            {
                // Limit of 20 characters. Empty input follows the same note-type exemption as
                // DireccionEmisor and reads TipoDTE only when the flag is on.
                int cantidadCaracteres = 20;
                if (value.Equals(""))
                {
                    _ComunaEmisor = string.Empty;
                    if (verificarValoresVacios)
                        if (Convert.ToInt32(TipoDTE) == (int)Tipos.TipoDTE.NotaCreditoElectronica | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE))
                            _ComunaEmisor = string.Empty;
                        else
                            throw new Exception("La comuna del emisor no puede estar vacía.");

                }
                else
                {
                    // The limit is checked before Trim, so surrounding spaces count toward the 20
                    // characters, and longer text is rejected rather than cut.
                    if (value.ToString().Length > cantidadCaracteres)
                        throw new Exception("La comuna del emisor no puede tener más de " + cantidadCaracteres.ToString() + " carácteres");

                    _ComunaEmisor = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Ciudad de el emisor del documento electrónico
        /// </summary>
        public object CiudadEmisor
        {
            // Optional: an unset city reads as string.Empty without any document-type rule.
            get
            {
                if (_CiudadEmisor == null)
                    _CiudadEmisor = string.Empty;

                return _CiudadEmisor;
            }
            set
            {
                int cantidadCaracateres = 20;
                // Empty text is always accepted here. A null value throws a NullReferenceException
                // from value.Equals.
                if (value.Equals(""))
                    _CiudadEmisor = string.Empty;

                else
                {
                    // Length is checked on the untrimmed text, so 20 characters including padding
                    // is the most accepted.
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("La ciudad del emsior no puede tener más de " + cantidadCaracateres.ToString() + " carácteres");
                    _CiudadEmisor = value.ToString().Trim();
                }

            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Rut del mandante
        /// </summary>
        public object RutMandante
        {
            // Optional: an unset mandate RUT reads as string.Empty.
            get
            {
                if (_RutMandante == null)
                    _RutMandante = string.Empty;
                return _RutMandante;
            }
            set
            {
                int cantidadCaracateres = 10;
                // Dots and commas are stripped as in RutEmisor, but an empty string is accepted
                // and stored, since only the ten-character length is checked.
                value = value?.ToString().Replace(".", "").Replace(",", "");
                if (value == null) _RutMandante = string.Empty;
                else if (value.ToString().Equals("null")) _RutMandante = string.Empty;
                else
                {
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("El rut del mandante no puede tener más de "
                            + cantidadCaracateres.ToString() + " dígitos.");
                    _RutMandante = value;

                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Rut de el receptor del documento electrónico
        /// </summary>
        public object RutReceptor
        {
            // Throws while never assigned. Assigning null or "null" stores string.Empty, which
            // this getter then returns.
            get
            {
                if (_RutReceptor == null)
                    throw new Exception(
                   "El rut del receptor no puede estar vacío");
                return _RutReceptor;
            }
            set
            {
                int cantidadCaracateres = 10;
                // Same normalization as RutEmisor: separators are removed first, and null stays
                // null for the branch below.
                value = value?.ToString().Replace(".", "").Replace(",", "");
                if (value == null) _RutReceptor = string.Empty;
                else if (value.ToString().Equals("null")) _RutReceptor = string.Empty;
                else
                {
                    // Rejected even when verificarValoresVacios is off; the flag has no effect on
                    // this field.
                    if (value.ToString().Equals(""))
                        throw new Exception("El rut del receptor no puede estar vacío.");
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("El rut del receptor no puede tener más de " + cantidadCaracateres.ToString() + " dígitos.");
                    _RutReceptor = value;
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Razon social de el receptor del documento electrónico
        /// </summary>
        public object RazonSocialReceptor
        {
            // Required: throws until assigned, and the setter rejects empty text.
            get
            {
                if (_RazonSocialReceptor == null)
                    throw new Exception("La razón social del receptor no puede estar vacía.");
                return _RazonSocialReceptor;
            }
            set
            {
                // Long names are cut to 100 characters and trimmed, as for RazonSocialEmisor. Null
                // makes value.Equals throw a NullReferenceException.
                int cantidadCaracteres = 100;
                if (value.Equals(""))
                    throw new Exception("La razón social del receptor no puede estar vacía.");
                if (value.ToString().Length > cantidadCaracteres)
                    _RazonSocialReceptor = value.ToString().Substring(0, cantidadCaracteres).Trim();
                else
                    _RazonSocialReceptor = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Giro de el receptor del documento electrónico
        /// </summary>
        public object GiroReceptor
        {
            get
            {
                // Clears the field before the check, so with the flag on, an unset business line
                // throws once for most document types and reads as empty afterwards.
                if (_GiroReceptor == null)
                {
                    _GiroReceptor = string.Empty;
                    // Exempts five document types: credit and debit notes with their export
                    // variants, plus FacturaExportacion. The setter below uses the same list.
                    if (verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.NotaCreditoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.FacturaExportacion == Convert.ToInt32(TipoDTE))
                            _GiroReceptor = string.Empty;
                        else
                            throw new Exception("El giro del receptor no puede estar vacío.");
                }
                return _GiroReceptor;
            }
            set
            {
                // Long text is cut to 40 characters, then trimmed. An empty string reads TipoDTE
                // only when verificarValoresVacios is on.
                int cantidadCaracteres = 40;
                if (value.Equals(""))
                {
                    _GiroReceptor = string.Empty;
                    if (verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.NotaCreditoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.FacturaExportacion == Convert.ToInt32(TipoDTE))
                            _GiroReceptor = string.Empty;
                        else
                            throw new Exception("El giro del receptor no puede estar vacío.");

                }
                else if (value.ToString().Length > cantidadCaracteres)
                    _GiroReceptor = value.ToString().Substring(0, cantidadCaracteres).Trim();
                else
                    _GiroReceptor = value.ToString().Trim();
                    
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Direccion de el receptor del documento electrónico
        /// </summary>
        public object DireccionReceptor
        {
            get
            {
                // Exempts only the four note types, not FacturaExportacion, so an export invoice
                // with the flag on must have a receiver address.
                if (_DireccionReceptor == null)
                {
                    _DireccionReceptor = string.Empty;
                    if (verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.NotaCreditoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE))
                            _DireccionReceptor = string.Empty;
                        else
                            throw new Exception("La dirección del receptor no puede estar vacía.");
                }
                return _DireccionReceptor;
            }
            set
            {
                // Long addresses are cut to 70 characters and trimmed. Null makes value.Equals
                // throw a NullReferenceException.
                int cantidadCaracteres = 70;
                if (value.Equals(""))
                {
                    _DireccionReceptor = string.Empty;
                    // The empty value is stored before the check, so after a throw the field is
                    // already string.Empty.
                    if (verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.NotaCreditoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE))
                            _DireccionReceptor = string.Empty;
                        else
                            throw new Exception("La dirección del receptor no puede estar vacía.");
                }
                else if (value.ToString().Length > cantidadCaracteres)
                    _DireccionReceptor = value.ToString().Substring(0, cantidadCaracteres).Trim();
                else
                    _DireccionReceptor = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Comuna de el receptor del documento electrónico
        /// </summary>
        public object ComunaReceptor
        {
            get
            {
                // Uses the same five exempt types as GiroReceptor. Like the other required
                // addresses, only the first read of an unset value throws.
                if (_ComunaReceptor == null)
                {
                    _ComunaReceptor = string.Empty;
                    if (verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.NotaCreditoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.FacturaExportacion == Convert.ToInt32(TipoDTE))
                            _ComunaReceptor = string.Empty;
                        else
                            throw new Exception("La comuna del receptor no puede estar vacía.");
                }
                return _ComunaReceptor;
            }
            set
            {
                // Limit of 20 characters; empty text follows the five-type exemption when
                // verificarValoresVacios is on.
                int cantidadCaracteres = 20;
                if (value.Equals(""))
                {
                    _ComunaReceptor = string.Empty;
                    if (verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.NotaCreditoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaCreditoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoElectronica == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.NotaDebitoExportacion == Convert.ToInt32(TipoDTE) | (int)Tipos.TipoDTE.FacturaExportacion == Convert.ToInt32(TipoDTE) )
                            _ComunaReceptor = string.Empty;
                        else
                            throw new Exception("La comuna del receptor no puede estar vacía.");
                }
                else
                {
                    // Checked before Trim, and longer text is rejected rather than cut.
                    if (value.ToString().Length > cantidadCaracteres)
                        throw new Exception("La comuna del receptor no puede tener más de " + cantidadCaracteres.ToString() + " carácteres");

                    _ComunaReceptor = value.ToString().Trim();
                }
                
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Ciudad de el receptor del documento electrónico
        /// </summary>
        public object CiudadReceptor
        {
            get
            {
                // Required only for FacturaExportacion and only with the flag on; other document
                // types read an unset city as empty.
                if (_CiudadReceptor == null)
                {
                    _CiudadReceptor = string.Empty;
                    if(verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.FacturaExportacion == Convert.ToInt32(TipoDTE))
                            throw new Exception("La ciudad del receptor extrangero no puede estar vacía.");
                }
                return _CiudadReceptor;
            }
            set
            {
                // Empty text reads TipoDTE only when verificarValoresVacios is on, and it is
                // rejected only for export invoices.
                int cantidadCaracteres = 20;
                if (value.Equals(""))
                {
                    _CiudadReceptor = string.Empty;
                    if (verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.FacturaExportacion == Convert.ToInt32(TipoDTE))
                            throw new Exception("La ciudad del receptor extrangero no puede estar vacía.");
                    
                }
                else
                {
                    // The 20-character limit applies to the untrimmed text; longer input throws
                    // instead of being cut.
                    if (value.ToString().Length > cantidadCaracteres)
                        throw new Exception("La ciudad del receptor no puede tener más de " + cantidadCaracteres.ToString() + " carácteres");

                    _CiudadReceptor = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Patente del vehiculo.
        /// </summary>
        public object Patente
        {
            get
            {
                // Optional: an unset plate reads as string.Empty, and that default is stored.
                if (_Patente == null)
                    _Patente = string.Empty;
                return _Patente;
            }
            set
            {
                int cantidadCaracateres = 8;
                // value.Equals("null") is object equality, so it matches only a string "null". Any
                // other object goes on to the length check through ToString().
                if (value == null) _Patente = string.Empty;
                else if (value.Equals("null")) _Patente = string.Empty;
                else if (value.Equals("")) _Patente = string.Empty;
                else
                {
                    // Up to 8 characters counted before Trim; longer input is rejected, not cut.
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("La patente del transporte no puede tener más de " + cantidadCaracateres.ToString() + " carácteres");
                    _Patente = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Td123 OPCIONAL Identificación del vehículo usado en el transporte de los bienes. En el caso que se trate de un recorrido en un medio de
        /// transporte marítimo, deberá figura en este campo el nombre de la nave.
        /// </summary>
        public object PatenteCarro
        {
            get
            {
                // Optional transport fields use DBNull.Value, not string.Empty, as their absent
                // marker, so readers must expect DBNull.
                if (_PatenteCarro == null)
                    _PatenteCarro = DBNull.Value;
                return _PatenteCarro;
            }
            set
            {
                int cantidadCaracteres = 8;
                // Null, "null", DBNull.Value and empty text all store DBNull.Value.
                if (value == null) _PatenteCarro = DBNull.Value;
                else if (value.ToString().Equals("null") || value==DBNull.Value) _PatenteCarro = DBNull.Value;
                else if(value.ToString()== string.Empty) _PatenteCarro = DBNull.Value;
                else
                {
                    // Limit of 8 characters on the untrimmed text; longer input throws.
                    if (value.ToString().Length > cantidadCaracteres)
                        throw new Exception("La patente del carro del transporte no puede tener más de " + cantidadCaracteres.ToString() + " carácteres");
                    _PatenteCarro = value.ToString().Trim();


                }
            }
        }
        /// <summary>
        /// Td123 OPCIONAL Información del transportista propietario o arrendatario del vehículo que
        /// realizará el traslado.Formato: XXXXXXXXK donde siendo X = 0-9
        /// </summary>
        public object RutTransportista
        {
            get
            {
                // Absent carrier RUTs read as DBNull.Value, stored on first read.
                if (_RutTransportista == null)
                    _RutTransportista = DBNull.Value;
                return _RutTransportista;
            }
            set
            {
                int cantidadCaracateres = 10;

                // Null, "null", DBNull.Value and empty text all mean "no carrier".
                if (value == null) _RutTransportista = DBNull.Value;
                else if (value.ToString().Equals("null") || value==DBNull.Value) _RutTransportista = DBNull.Value;
                else if(value.ToString()== string.Empty) _RutTransportista = DBNull.Value;
                else
                {
                    // Unlike RutEmisor, dots and commas are not removed here, so a RUT written
                    // with two dots and a hyphen, twelve characters in all, is rejected.
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("El RUT del transportista no puede tener más de " + cantidadCaracateres.ToString() + " carácteres");
                    _RutTransportista = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Rut de el chofer del auto para el despacho
        /// </summary>
        public object RutChofer
        {
            get
            {
                // Optional: an unset driver RUT reads as string.Empty.
                if (_RutChofer == null)
                    _RutChofer = string.Empty;
                return _RutChofer;
            }
            set
            {
                int cantidadCaracateres = 10;
                // Only dots are removed here, not commas.
                value = value?.ToString().Replace(".", "");

                // After the dot removal value is null or a string, so the empty and "null" tests
                // compare strings.
                if (value == null) _RutChofer = string.Empty;
                else if (value.Equals("null") | value==DBNull.Value) _RutChofer = string.Empty;
                else if (value.Equals("")) _RutChofer = string.Empty;
                else
                {
                    // The ten-character limit is counted after dots are removed but before
                    // trimming.
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("El rut del chofer no puede tener más de " + cantidadCaracateres.ToString() + " carácteres");
                    _RutChofer = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Nombre chofer del auto para el despacho
        /// </summary>
        public object NombreChofer
        {
            get
            {
                // Optional: an unset driver name reads as string.Empty.
                if (_NombreChofer == null)
                    _NombreChofer = string.Empty;
                return _NombreChofer;
            }
            set
            {
                int cantidadCaracateres = 30;
                // Long names are cut to 30 characters and trimmed rather than rejected.
                if (value == null) _NombreChofer = string.Empty;
                else if (value.Equals("null")) _NombreChofer = string.Empty;
                else if (value.Equals("")) _NombreChofer = string.Empty;
                else if (value.ToString().Length > cantidadCaracateres)
                    _NombreChofer = value.ToString().Substring(0, cantidadCaracateres).Trim();
                else
                    _NombreChofer = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Direccion de destino chofer
        /// </summary>
        public object DireccionDestino
        {
            get
            {
                // Optional: an unset destination reads as string.Empty.
                if (_DireccionDestino == null)
                    _DireccionDestino = string.Empty;
                return _DireccionDestino;
            }
            set
            {
                int cantidadCaracateres = 70;
                // Null, "null" and empty clear the field; long text is cut to 70 characters and
                // trimmed.
                if (value == null)
                    _DireccionDestino = string.Empty;
                else if (value.Equals("null"))
                    _DireccionDestino = string.Empty;
                else if (value.Equals(""))
                    _DireccionDestino = string.Empty;
                else if (value.ToString().Length > cantidadCaracateres)
                    _DireccionDestino = value.ToString().Substring(0, cantidadCaracateres).Trim();
                else
                    _DireccionDestino = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Comuna de destino chofer
        /// </summary>
        public object ComunaDestino
        {
            get
            {
                // Optional: an unset destination comuna reads as string.Empty, and that default is
                // stored.
                if (_ComunaDestino == null)
                {
                    _ComunaDestino = string.Empty;
                }
                return _ComunaDestino;
            }
            set
            {
                int cantidadCaracateres = 20;                
                // Absent input clears the field; non-empty text must fit in 20 characters or the
                // setter throws.
                if (value == null) 
                    _ComunaDestino = string.Empty;
                else if (value.Equals("null")) 
                    _ComunaDestino = string.Empty;
                else if (value.Equals(""))
                {
                    _ComunaDestino = string.Empty;
                }
                else
                {
                    // Checked before Trim, so padding counts toward the 20 characters.
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("La comuna de destino no puede tener más de " + cantidadCaracateres.ToString() + " carácteres");
                    _ComunaDestino = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Ciudad de destino
        /// </summary>
        public object CiudadDestino
        {
            get
            {
                // Optional: an unset destination city reads as string.Empty.
                if (_CiudadDestino == null)
                    _CiudadDestino = string.Empty;
                return _CiudadDestino;
            }
            set
            {
                int cantidadCaracateres = 20;
                // Null, "null" and empty clear the field; longer text throws rather than being
                // cut.
                if (value == null) 
                    _CiudadDestino = string.Empty;
                else if (value.Equals("null")) 
                    _CiudadDestino = string.Empty;
                else if (value.Equals("")) 
                    _CiudadDestino = string.Empty;
                else
                {
                    // Limit of 20 characters on the untrimmed text.
                    if (value.ToString().Length > cantidadCaracateres)
                        throw new Exception("La ciudad de destino no puede tener más de " + cantidadCaracateres.ToString() + " carácteres");
                    _CiudadDestino = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Td123 OPCIONAL Información de fecha y hora de salida del transporte.
        /// </summary>
        public object FechaSalida
        {
            get
            {
                // Absent departure time reads as DBNull.Value, stored on first read.
                if (_FechaSalida == null)
                    _FechaSalida = DBNull.Value;
                return _FechaSalida;
            }
            set
            {
                // Null, "null", DBNull.Value and empty text store DBNull.Value.
                if (value == null)
                    _FechaSalida = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                      _FechaSalida = DBNull.Value;
                else if(value.ToString()== string.Empty)
                      _FechaSalida = DBNull.Value;
                else
                {
                    // Stored as a DateTime with its time of day, parsed according to the current
                    // culture.
                    try
                    {
                        // Si el formato de fecha no es tipo datetime, se lanza la excepción exception
                        _FechaSalida = DateTime.Parse(value.ToString());

                    }
                    catch 
                    { 
                        throw new Exception("La fecha de salida del transporte debe estar en formato dd-mm-aaaa"); 
                    }
                }
            }
        }
        /// <summary>
        /// Td123 OPCIONAL Información de fecha y hora de llegada del transporte.        
        /// </summary>
        public object FechaLlegada
        {
            get
            {
                // Absent arrival time reads as DBNull.Value.
                if (_FechaLlegada == null)
                    _FechaLlegada = DBNull.Value;
                return _FechaLlegada;
            }
            set
            {
                // Null, "null", DBNull.Value and empty text store DBNull.Value.
                if (value == null) 
                    _FechaLlegada = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value) 
                     _FechaLlegada = DBNull.Value;
                else if(value.ToString()== string.Empty) 
                     _FechaLlegada = DBNull.Value;
                else
                {
                    // Parsed on its own, with no comparison against FechaSalida, and stored as a
                    // DateTime.
                    try
                    {
                        // Si el formato de fecha no es tipo datetime, se lanza la excepción exception

                        _FechaLlegada = DateTime.Parse(value.ToString());
                    }
                    catch 
                    { 
                        throw new Exception("La fecha de llegada del transporte debe estar en formato dd-mm-aaaa"); 
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Código de venta de exportacion
        /// </summary>
        public object CodigoModalidadVenta
        {
            get
            {
                // Optional: an unset sale-mode code reads as string.Empty.
                if (_CodigoModalidadVenta == null)
                    _CodigoModalidadVenta = string.Empty;
                return _CodigoModalidadVenta;
            }
            set
            {
                // The equality tests match only string values; other objects go on to the length
                // check through ToString().
                if (value == null) { _CodigoModalidadVenta = string.Empty; }
                else if (value.Equals("null")) { _CodigoModalidadVenta = string.Empty; }
                else if (value.Equals("")) { _CodigoModalidadVenta = string.Empty; }
                else
                {
                    // Stored as trimmed text with no numeric check; any text of up to two
                    // characters is accepted.
                    int cantidadDigitos = 2;
                    if (value.ToString().Length > cantidadDigitos)
                        throw new Exception("La modalidad de venta de exportacion no puede tener más de " + cantidadDigitos.ToString() + " carácteres");

                    _CodigoModalidadVenta = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Clausula de venta de exportacion
        /// </summary>
        public object ClausulaVentaExportacion
        {
            get
            {
                // Optional: an unset clause reads as string.Empty.
                if (_ClausulaVentaExportacion == null)
                    _ClausulaVentaExportacion = string.Empty;
                return _ClausulaVentaExportacion;
            }
            set
            {
                if (value == null) { _ClausulaVentaExportacion = string.Empty; }
                else if (value.Equals("null")) { _ClausulaVentaExportacion = string.Empty; }
                else if (value.Equals("")) { _ClausulaVentaExportacion = string.Empty; }
                else
                {
                    // Plain text of up to two characters, trimmed; no lookup against a list of
                    // clauses.
                    int maxCaracteres = 2;
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("La clausula de venta de exportacion no puede tener más de " + maxCaracteres.ToString() + " carácteres");

                    _ClausulaVentaExportacion = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Total de la clausula de venta de exportacion
        /// </summary>
        public object TotalClausulaVentaExportacion
        {
            get
            {
                // Optional: an unset total reads as string.Empty.
                if (_TotalClausulaVentaExportacion == null)
                    _TotalClausulaVentaExportacion = string.Empty;
                return _TotalClausulaVentaExportacion;
            }
            set
            {
                // The digit counts are taken from the text before parsing, so they reflect what
                // the caller typed, not the parsed number.
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 16;
                int maximoDecimales = 2;
                string mensajeEnterosMaximos = "El total de la clausula de venta de exportacion no puede tener más de " + maximoEnteros.ToString() + " enteros.";
                string mensajeDecimalesMaximos = "El total de la clausula de venta de exportacion no puede tener más de " + maximoDecimales.ToString() + " decimales";
                string mensajeFormatoIncorrecto = "El total de la clausula de venta de exportacion debe ser numérico.";
                string mensajeValorMenorQue0 = "El total de la clausula de venta de exportacion no puede ser menor que cero.";

                // Dots become the configured separator before anything else. Example: with a
                // separator of ",", "1234.56" becomes "1234,56". A null value stays null.
                value = value?.ToString().Replace(".", this.separador);
                // Convert.ToString(null) yields an empty string, so the split is safe even for
                // null input. Only the first two pieces are measured: with the separator above,
                // "1234,56" gives 4 integer and 2 decimal characters.
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                // The emptiness tests run after the counts, so the counts are simply ignored for
                // absent input.
                if (value == null) _TotalClausulaVentaExportacion = string.Empty;
                else if (value.ToString().Equals("null")) _TotalClausulaVentaExportacion = string.Empty;
                else if (value.ToString().Equals("")) _TotalClausulaVentaExportacion = string.Empty;
                else
                {
                    // The integer count includes any minus sign, so "-123" counts as 4. Over 16
                    // integer or 2 decimal characters throws before parsing.
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnterosMaximos); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimalesMaximos); }
                    // Only a FormatException is translated. The negative-value exception and any
                    // OverflowException from decimal.Parse escape with their own messages.
                    try
                    {
                        decimal totalClausulaVentaExportacion = decimal.Parse(value.ToString());
                        if (totalClausulaVentaExportacion < decimal.Zero)
                            throw new System.Exception(mensajeValorMenorQue0);
                        // decimal keeps the scale of the input, so trailing zeros survive: a
                        // parsed 12.50 is stored as "12.50" once the separator is turned back into
                        // a dot.
                        _TotalClausulaVentaExportacion = totalClausulaVentaExportacion.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Codigo de via de transporte
        /// </summary>
        public object CodigoViaTransporte
        {
            get
            {
                // Optional: an unset transport route code reads as string.Empty.
                if (_CodigoViaTransporte == null)
                    _CodigoViaTransporte = string.Empty;

                return _CodigoViaTransporte;
            }
            set
            {
                // Absent input clears the field, and any other value must parse as a small
                // non-negative integer.
                int maximoDigitos = 2;
                if (value == null) { _CodigoViaTransporte = string.Empty; }
                else if (value.ToString().Equals("null")) { _CodigoViaTransporte = string.Empty; }
                else if (value.ToString().Equals("")) { _CodigoViaTransporte = string.Empty; }
                else
                {
                    try
                    {
                        // Int16.Parse fails above 32767, and the catch turns that, like every
                        // other failure here, into the numeric message.
                        int codigoViaTransporte = Int16.Parse(value.ToString());
                        if (codigoViaTransporte < 0)
                            throw new Exception("El código de via de transporte no debe ser menor que cero.");

                        // Measured on the parsed number, so leading zeros don't count: "007" is
                        // stored as 7.
                        if (codigoViaTransporte.ToString().Length > maximoDigitos)
                            throw new Exception("El código de via de transporte no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        _CodigoViaTransporte = codigoViaTransporte;
                    }
                    catch { throw new Exception("El código de via de transporte debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Codigo puerto de embarque
        /// TD33: Tabla 5.1
        /// TD34: Tabla 5.2
        /// TD56: Tabla 5.2
        /// </summary>
        public object CodigoPuertoEmbarque
        {
            get
            {
                // Optional: an unset port code reads as string.Empty.
                if (_CodigoPuertoEmbarque == null)
                    _CodigoPuertoEmbarque = string.Empty;
                return _CodigoPuertoEmbarque;
            }
            set
            {
                if (value == null) { _CodigoPuertoEmbarque = string.Empty; }
                else if (value.ToString().Equals("null")) { _CodigoPuertoEmbarque = string.Empty; }
                else if (value.ToString().Equals("")) { _CodigoPuertoEmbarque = string.Empty; }
                else
                {
                    int maximoDigitos = 4;
                    try
                    {
                        // Parsed as Int16, so codes above 32767 fail; all errors surface through
                        // the catch's numeric message.
                        int codigoPuertoEmbarque = Int16.Parse(value.ToString());
                        if (codigoPuertoEmbarque < 0)
                            throw new Exception("El código del puerto de embarque no debe ser menor que cero.");

                        // Four digits at most on the parsed value, so 9999 is the largest code,
                        // and leading zeros in the input are ignored.
                        if (codigoPuertoEmbarque.ToString().Length > maximoDigitos)
                            throw new Exception("El código del puerto de embarque no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        _CodigoPuertoEmbarque = codigoPuertoEmbarque;

                      
                    }
                    catch { throw new Exception("El código del puerto de embarque debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Codigo puerto de desembarque.
        /// TD33: Tabla 5.1
        /// TD34: Tabla 5.2
        /// TD56: Tabla 5.2
        /// </summary>
        public object CodigoPuertoDesembarque
        {
            get
            {
                // Optional: an unset port code reads as string.Empty.
                if (_CodigoPuertoDesembarque == null)
                    _CodigoPuertoDesembarque = string.Empty;
                return _CodigoPuertoDesembarque;
            }
            set
            {
                if (value == null) { _CodigoPuertoDesembarque = string.Empty; }
                else if (value.ToString().Equals("null")) { _CodigoPuertoDesembarque = string.Empty; }
                else if (value.ToString().Equals("")) { _CodigoPuertoDesembarque = string.Empty; }
                else
                {
                    int maximoDigitos = 4;
                    try
                    {
                        // Parsed as Int16; every failure surfaces through the catch below.
                        int codigoPuertoDesembarque = Int16.Parse(value.ToString());
                        if (codigoPuertoDesembarque < 0)
                            throw new Exception("El código del puerto de desembarque no debe ser menor que cero.");

                        // Unlike CodigoPuertoEmbarque, the length is taken from the raw text.
                        // "0007" fits, but "00007" is rejected although it also parses to 7.
                        if (value.ToString().Length > maximoDigitos)
                            throw new Exception("El código del puerto de desembarque no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        _CodigoPuertoDesembarque = codigoPuertoDesembarque;
                    }
                    catch { throw new Exception("El código del puerto de desembarque debe ser numérico, entero y menor a 32000"); }
                }
            }
        }

        /// <summary>
        /// Sección encabezado del Documento: tara
        /// Peso vacío, es decir sin mercancías ni contenido, de un
        /// ferrocarril, embarcación, tractor, remolque, contenedor, etc.
        /// </summary>
        public object Tara
        {
            get
            {
                // Optional: an unset tare reads as string.Empty.
                if (_Tara == null)
                    _Tara = string.Empty;
                return _Tara;
            }
            set
            {
                int maximoDigitos = 7;
                if (value == null) { _Tara = string.Empty; }
                else if (value.ToString().Equals("null")) { _Tara = string.Empty; }
                else if (value.ToString().Equals("")) { _Tara = string.Empty; }
                else
                {
                    try
                    {
                        // Parsed as int, so the range is wider than the Int16 codes; negatives are
                        // rejected.
                        int tara = int.Parse(value.ToString());
                        if (tara < 0)
                            throw new Exception("La tara no debe ser menor que cero.");

                        // The seven-digit limit is measured on the raw text, so leading zeros or a
                        // plus sign count toward it.
                        if (value.ToString().Length > maximoDigitos)
                            throw new Exception("La tara no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        _Tara = tara;
                    }
                    catch { throw new Exception("La tara debe ser numérica, entera y menor a 2147 millones"); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Unidad de medida de la tara
        /// </summary>
        public object CodigoUnidadMedidaTara
        {
            get
            {
                // Optional: an unset tare unit reads as string.Empty.
                if (_CodigoUnidadMedidaTara == null)
                    _CodigoUnidadMedidaTara = string.Empty;

                return _CodigoUnidadMedidaTara;
            }
            set
            {
                int maxDigitos = 2;

                if (value == null) { _CodigoUnidadMedidaTara = string.Empty; }
                else if (value.ToString().Equals("null")) { _CodigoUnidadMedidaTara = string.Empty; }
                else if (value.ToString().Equals("")) { _CodigoUnidadMedidaTara = string.Empty; }
                else
                {
                    try
                    {
                        // Int16 parse, with negatives rejected; all failures surface through the
                        // catch message.
                        int codigoUnidadMedidaTara = Int16.Parse(value.ToString());
                        if (codigoUnidadMedidaTara < 0)
                            throw new Exception("El código de la unidad de medida de la tara no debe ser menor que cero.");

                        // Two digits at most on the parsed value: "05" is accepted and stored as
                        // 5.
                        if (codigoUnidadMedidaTara.ToString().Length > maxDigitos)
                            throw new Exception("El código de la unidad de medida de la tara no puede tener más de " 
                                + maxDigitos.ToString() + " dígitos.");

                        _CodigoUnidadMedidaTara = codigoUnidadMedidaTara;
                    }
                    catch { throw new Exception("El código de la unidad de medida de la tara debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Peso bruto total de los bienes asociados al documento
        /// </summary>
        public object TotalPesoBruto
        {
            get
            {
                // Optional: an unset gross weight reads as string.Empty.
                if (_TotalPesoBruto == null)
                    _TotalPesoBruto = string.Empty;
                return _TotalPesoBruto;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 10;
                int maximoDecimales = 2;
                string mensajeEnteros = "El total del peso bruto no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El total del peso bruto no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El total del peso bruto debe ser numérico.";
                string mensajeValorMenorQue0 = "El total del peso bruto no puede ser menor que cero.";

                // Same separator handling as TotalClausulaVentaExportacion: dots become the
                // configured separator before digits are counted.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _TotalPesoBruto = string.Empty;
                else if (value.ToString().Equals("null")) _TotalPesoBruto = string.Empty;
                else if (value.ToString().Equals("")) _TotalPesoBruto = string.Empty;
                else
                {
                    // Up to 10 integer and 2 decimal characters, counted on the text; the minus
                    // sign counts as an integer character.
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        // Only FormatException is translated here; the negative-value and overflow
                        // exceptions escape with their own messages.
                        decimal totalPesoBruto = decimal.Parse(value.ToString());
                        if (totalPesoBruto < decimal.Zero)
                            throw new System.Exception(mensajeValorMenorQue0);
                        _TotalPesoBruto = totalPesoBruto.ToString().Replace(this.separador,".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Unidad de medida del peso bruto.
        /// REQUERIDO cuando se informa el campo 
        /// </summary>
        public object CodigoUnidadPesoBruto
        {
            get
            {
                // Optional: an unset gross-weight unit reads as string.Empty.
                if (_CodigoUnidadPesoBruto == null)
                    _CodigoUnidadPesoBruto = string.Empty;
                return _CodigoUnidadPesoBruto;
            }
            set
            {
                int maximoDigitos = 2;
                if (value == null) { _CodigoUnidadPesoBruto = string.Empty; }
                else if (value.ToString().Equals("null")) { _CodigoUnidadPesoBruto = string.Empty; }
                else if (value.ToString().Equals("")) { _CodigoUnidadPesoBruto = string.Empty; }
                else
                {
                    try
                    {
                        // Parsed as Int16, with negatives rejected inside the try.
                        int codigoUnidadPesoBruto = Int16.Parse(value.ToString());
                        if (codigoUnidadPesoBruto < 0)
                            throw new Exception("El código de la unidad de medida del peso bruto no debe ser menor que cero.");

                        // Measured on the raw text, not the parsed number, so " 12" (three
                        // characters) is rejected while "12" passes.
                        if (value.ToString().Length > maximoDigitos)
                            throw new Exception("El código de la unidad de medida del peso bruto no puede tener más de "
                                + maximoDigitos.ToString() + " dígitos.");

                        _CodigoUnidadPesoBruto = codigoUnidadPesoBruto;
                        
                    }
                    catch { throw new Exception("El código de la unidad de medida del peso bruto debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Peso neto total de los bienes asociados al documento
        /// </summary>
        public object TotalPesoNeto
        {
            get
            {
                // Optional: an unset net weight reads as string.Empty.
                if (_TotalPesoNeto == null)
                    _TotalPesoNeto = string.Empty;
                return _TotalPesoNeto;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 10;
                int maximoDecimales = 2;
                string mensajeEnteros = "El total del peso neto no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El total del peso neto no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El total del peso neto debe ser numérico.";
                string mensajeValorMenorQue0 = "El total del peso neto no puede ser menor que cero.";

                // Dots are replaced with the configured separator so the split below finds the
                // decimal part.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _TotalPesoNeto = string.Empty;
                else if (value.ToString().Equals("null")) _TotalPesoNeto = string.Empty;
                else if (value.ToString().Equals("")) _TotalPesoNeto = string.Empty;
                else
                {
                    // Limits of 10 integer and 2 decimal characters, as for the gross weight.
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        decimal totalPesoNeto = decimal.Parse(value.ToString());
                        if (totalPesoNeto < decimal.Zero)
                            throw new System.Exception(mensajeValorMenorQue0);
                        // Stored as text with a dot separator; trailing zeros from the input are
                        // kept.
                        _TotalPesoNeto = totalPesoNeto.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Unidad de medida del peso neto.
        /// REQUERIDO cuando se informa el campo 
        /// </summary>
        public object CodigoUnidadPesoNeto
        {
            get
            {
                // Optional: an unset net-weight unit reads as string.Empty.
                if (_CodigoUnidadPesoNeto == null)
                    _CodigoUnidadPesoNeto = string.Empty;
                return _CodigoUnidadPesoNeto;
            }
            set
            {
                int maximoDigitos = 2;
                if (value == null) { _CodigoUnidadPesoNeto = string.Empty; }
                else if (value.ToString().Equals("null")) { _CodigoUnidadPesoNeto = string.Empty; }
                else if (value.ToString().Equals("")) { _CodigoUnidadPesoNeto = string.Empty; }
                else
                {
                    try
                    {
                        // Parsed as Int16, and negatives are rejected.
                        int codigoUnidadPesoNeto = Int16.Parse(value.ToString());
                        if (codigoUnidadPesoNeto < 0)
                            throw new Exception("El código de la unidad de medida del peso neto no debe ser menor que cero.");

                        // Measured on the parsed number, unlike CodigoUnidadPesoBruto, so leading
                        // zeros don't count.
                        if (codigoUnidadPesoNeto.ToString().Length > maximoDigitos)
                            throw new Exception("El código de la unidad de medida del peso neto no puede tener más de "
                                + maximoDigitos.ToString() + " dígitos.");

                        _CodigoUnidadPesoNeto = codigoUnidadPesoNeto;
                        
                    }
                    catch { throw new Exception("El código de la unidad de medida del peso neto debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Codigo del total de bultos.
        /// </summary>
        public object TotalBultos
        {
            get
            {
                // Required only for FacturaExportacion with the flag on. The field is cleared
                // first, so only the first read of an unset total throws.
                if (_TotalBultos == null)
                {
                    _TotalBultos = string.Empty;
                    // TipoDTE is read only while no total is stored, so other document types never
                    // need it here.
                    if(verificarValoresVacios)
                        if ((int)Tipos.TipoDTE.FacturaExportacion == Convert.ToInt32(TipoDTE))
                            throw new Exception("El total de bultos no puede estar vacío.");
                }

                return _TotalBultos;
            }
            set
            {
                // The setter has no document-type rule; absent input clears the field even for
                // export invoices.
                int maxDigitos = 18;

                if (value == null) { _TotalBultos = string.Empty; }
                else if (value.ToString().Equals("null")) { _TotalBultos = string.Empty; }
                else if (value.ToString().Equals("")) { _TotalBultos = string.Empty; }
                else
                {
                    try
                    {
                        // Parsed as long, so values up to the long range parse; negatives are
                        // rejected.
                        long totalBultos = long.Parse(value.ToString());
                        if (totalBultos < 0) 
                            throw new Exception("El total de bultos no debe ser menor que cero.");

                        // At most 18 digits, so 999999999999999999 is the largest total; a
                        // 19-digit value parses but fails this check.
                        if (totalBultos.ToString().Length > maxDigitos) 
                            throw new Exception("El total de bultos no puede tener más de " 
                                + maxDigitos.ToString() + " dígitos.");

                        _TotalBultos = totalBultos;
                    }
                    catch { throw new Exception("El total de bultos debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto neto
        /// </summary>
        public object MontoNeto
        {
            get
            {
                // Optional: an unset net amount reads as string.Empty.
                if (_MontoNeto == null)
                    _MontoNeto = string.Empty;
                return _MontoNeto;
            }
            set
            {
                int maximoDigitos = 18;
                // Only the empty string clears the amount. Null throws a NullReferenceException
                // here, and "null" fails to parse.
                if (value.ToString().Equals("")) _MontoNeto = string.Empty;
                else
                {
                    try
                    {
                        // Negatives are accepted. The 18-character limit counts the minus sign, so
                        // the lowest accepted value has 17 digits.
                        long monto = long.Parse(value.ToString());
                        if (monto.ToString().Length > maximoDigitos)
                            throw new System.Exception("El monto neto no puede tener más de " + maximoDigitos.ToString() + " dígitos.");
                        _MontoNeto = monto;

                    }
                    catch { throw new Exception("El monto neto debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto de operaciones exentas del documento electrónico
        /// </summary>
        public object MontoExento
        {
            get
            {
                // The throw comes before the field is set, so unlike most required fields every
                // read keeps throwing until a value is assigned. This check ignores
                // verificarValoresVacios.
                if (_MontoExento == null)
                {
                    // (Int16)TipoDTE unboxes, which works only while TipoDTE holds the Int16 its
                    // setter stores. If TipoDTE was cleared to string.Empty, the cast throws an
                    // InvalidCastException.
                    if ((int)Tipos.TipoDTE.FacturaExentaElectronica == (Int16)TipoDTE | (int)Tipos.TipoDTE.FacturaExportacion == (Int16)TipoDTE | (int)Tipos.TipoDTE.NotaCreditoExportacion == (Int16)TipoDTE | (int)Tipos.TipoDTE.NotaDebitoExportacion == (Int16)TipoDTE)
                        throw new Exception("El monto exento no puede estar vacío");
                    _MontoExento = string.Empty;
                }
                return _MontoExento;
            }
            set
            {
                // Empty text is refused for exempt and export invoices and for export notes. Other
                // types store string.Empty. Null input throws a NullReferenceException.
                int maximoDigitos = 18;
                if (value.ToString().Equals(""))
                {
                    // TipoDTE is read only on the empty path, so a numeric amount can be set
                    // before the document type.
                    if ((int)Tipos.TipoDTE.FacturaExentaElectronica == (Int16)TipoDTE | (int)Tipos.TipoDTE.FacturaExportacion == (Int16)TipoDTE | (int)Tipos.TipoDTE.NotaCreditoExportacion == (Int16)TipoDTE | (int)Tipos.TipoDTE.NotaDebitoExportacion == (Int16)TipoDTE)
                        throw new Exception("El monto exento no puede estar vacío");
                    _MontoExento = string.Empty;

                }
                else
                {

                    try
                    {
                        // Parsed as long; negatives are allowed. More than 18 characters, minus
                        // sign included, throws.
                        long monto = long.Parse(value.ToString());
                        if (monto.ToString().Length > maximoDigitos)
                            throw new System.Exception("El monto exento no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        this._MontoExento = monto;
                    }
                    catch { throw new Exception("El monto exento debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto base carne
        /// </summary>
        public object MontoBaseFaenamientoCarne
        {
            get
            {
                // Optional: an unset amount reads as string.Empty.
                if (_MontoBaseFaenamientoCarne == null)
                    _MontoBaseFaenamientoCarne = string.Empty;
                return _MontoBaseFaenamientoCarne;
            }
            set
            {
                int maximoDigitos = 18;
                // Null, "null" and empty all clear the field. Other input must be a whole number
                // of at most 18 characters.
                if (value == null) { _MontoBaseFaenamientoCarne = string.Empty; }
                else if (value.ToString().Equals("null")) { _MontoBaseFaenamientoCarne = string.Empty; }
                else if (value.ToString().Equals("")) { _MontoBaseFaenamientoCarne = string.Empty; }
                else
                {
                    try
                    {
                        long montoCarne = long.Parse(value.ToString());
                        if (montoCarne.ToString().Length > maximoDigitos)
                            throw new System.Exception("El monto base de faenamiento de carne no puede tener más de "
                                + maximoDigitos.ToString() + " dígitos.");
                        _MontoBaseFaenamientoCarne = montoCarne;

                    }
                    catch { throw new Exception("El monto base de faenamiento de carne debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto base de los margenes de comercializacion
        /// </summary>
        public object MontoBaseMargenesComercializacion
        {
            get
            {
                // Optional: an unset amount reads as string.Empty.
                if (_MontoBaseMargenesComercializacion == null)
                    _MontoBaseMargenesComercializacion = string.Empty;
                return _MontoBaseMargenesComercializacion;
            }
            set
            {
                int maximoDigitos = 18;
                if (value == null) { _MontoBaseMargenesComercializacion = string.Empty; }
                else if (value.ToString().Equals("null")) { _MontoBaseMargenesComercializacion = string.Empty; }
                else if (value.ToString().Equals("")) { _MontoBaseMargenesComercializacion = string.Empty; }
                else
                {
                    try
                    {
                        // Parsed as long with no sign check; the 18-character limit includes any
                        // minus sign.
                        long montoMargenes = long.Parse(value.ToString());
                        if (montoMargenes.ToString().Length > maximoDigitos)
                            throw new System.Exception("El monto base de  los márgenes de comercialización no puede tener más de "
                                + maximoDigitos.ToString() + " dígitos.");
                        _MontoBaseMargenesComercializacion = montoMargenes;

                    }
                    catch { throw new Exception("El monto base de  los márgenes de comercialización debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Tasa de IVA
        /// </summary>
        public object TasaIVA
        {
            get
            {
                // Optional: an unset rate reads as string.Empty.
                if (_TasaIVA == null)
                    _TasaIVA = string.Empty;
                return _TasaIVA;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 3;
                int maximoDecimales = 2;
                string mensajeEnteros = "La Tasa del IVA no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "La Tasa del IVA no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "La Tasa del IVA debe ser numérica.";
                string mensajeValorMenorQue0 = "La Tasa del IVA no puede ser menor que cero.";

                // Dots become the configured separator. Example: with a separator of ",", "19.50"
                // becomes "19,50", giving 2 integer and 2 decimal characters, which fits; "19.505"
                // has 3 decimals and is rejected.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _TasaIVA = string.Empty;
                else if (value.ToString().Equals("null")) _TasaIVA = string.Empty;
                else if (value.ToString().Equals("")) _TasaIVA = string.Empty;
                else
                {
                    // Up to 3 integer and 2 decimal characters, checked on the text before
                    // parsing.
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        decimal tasaIVA = decimal.Parse(value.ToString());
                        if (tasaIVA < decimal.Zero)
                            throw new System.Exception(mensajeValorMenorQue0);
                        // Stored as text with a dot, keeping the input's trailing zeros. A
                        // negative rate throws its own message, which the FormatException catch
                        // does not change.
                        _TasaIVA = tasaIVA.ToString().Replace(this.separador , ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                        }
                        }
                    }
        }
        /// <summary>
        /// Sección encabezado del Documento: IVA
        /// </summary>
        public object IVA
        {
            get
            {
                // Optional: an unset IVA reads as string.Empty.
                if (_IVA == null)
                    _IVA = string.Empty;
                return _IVA;
            }
            set
            {
                int maximoDigitos = 18;
                // Only the empty string clears the IVA. Null throws a NullReferenceException, and
                // "null" fails to parse and reaches the catch.
                if (value.ToString().Equals("")) _IVA = string.Empty;
                else
                {
                    try
                    {
                        // Parsed as long; negatives are accepted, and the 18-character limit
                        // includes any minus sign.
                        long monto = long.Parse(value.ToString());
                        if (monto.ToString().Length > maximoDigitos)
                            throw new System.Exception("El IVA no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        this._IVA = monto;
                    }
                    catch { throw new Exception("El IVA debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: IVA propio
        /// </summary>
        public object IVAPropio
        {
            get
            {
                // Optional: an unset own-IVA amount reads as string.Empty.
                if (_IVAPropio == null)
                    _IVAPropio = string.Empty;
                return _IVAPropio;
            }
            set
            {
                int maximoDigitos = 18;
                if (value == null) { _IVAPropio = string.Empty; }
                else if (value.ToString().Equals("null")) { _IVAPropio = string.Empty; }
                else if (value.ToString().Equals("")) { _IVAPropio = string.Empty; }
                else
                {
                    try
                    {
                        // Whole numbers only, stored as long; the 18-character limit counts any
                        // sign.
                        long iva = long.Parse(value.ToString());
                        if (iva.ToString().Length > maximoDigitos)
                            throw new System.Exception("El IVA propio no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        this._IVAPropio = iva;
                    }
                    catch { throw new Exception("El IVA propio debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: IVA terceros
        /// </summary>
        public object IVATercero
        {
            get
            {
                // Optional: an unset third-party IVA reads as string.Empty.
                if (_IVATercero == null)
                    _IVATercero = string.Empty;
                return _IVATercero;
            }
            set
            {
                int maximoDigitos = 18;
                if (value == null) { _IVATercero = string.Empty; }
                else if (value.ToString().Equals("null")) { _IVATercero = string.Empty; }
                else if (value.ToString().Equals("")) { _IVATercero = string.Empty; }
                else
                {
                    try
                    {
                        // Whole numbers only, stored as long; every failure reaches the catch
                        // message.
                        long iva = long.Parse(value.ToString());
                        if (iva.ToString().Length > maximoDigitos)
                            throw new System.Exception("El iva de un tercero no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        this._IVATercero = iva;
                    }
                    catch { throw new Exception("El iva de un tercero debe ser numérico y entero."); }
                }

            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Tabla de impuestos adicionales o retenciones.
        /// </summary>
        public List<DTE_TablaImpuestosAdicionalesRetenciones> TablaImpuestosAdicORetenciones
        {
            // Returns null until a list has been assigned.
            get { return _TablaImpuestosAdicORetenciones; }
            set
            {
                // A null list throws a NullReferenceException on Count. The 20-item limit is
                // checked only when the list is assigned, and the list object is kept as given.
                if (value.Count > 20)
                    throw new Exception("Se pueden agregar hasta 20 impuestos o retenciones a la tabla.");
                _TablaImpuestosAdicORetenciones = value;
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: IVA no retenido
        /// </summary>
        public object IVANoRetenido
        {
            get
            {
                // Optional: an unset amount reads as string.Empty.
                if (_IVANoRetenido == null)
                    _IVANoRetenido = string.Empty;
                return _IVANoRetenido;
            }
            set
            {
                int maximoDigitos = 18;
                // The text "0" is treated like empty input and stored as string.Empty. "00" is not
                // equal to "0", so it parses and is stored as the long 0.
                if (value == null) { _IVANoRetenido = string.Empty; }
                else if (value.ToString().Equals("null")) { _IVANoRetenido = string.Empty; }
                else if (value.ToString().Equals("") || value.ToString() == "0") { _IVANoRetenido = string.Empty; }
                else
                {
                    try
                    {
                        // Parsed as long, so decimals are rejected; the 18-character limit
                        // includes any sign.
                        long ivaNoRetenido = long.Parse(value.ToString());
                        if (ivaNoRetenido.ToString().Length > maximoDigitos)
                            throw new System.Exception("El IVA no retenido no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        this._IVANoRetenido = ivaNoRetenido;
                    }
                    catch { throw new Exception("El IVA no retenido debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: valor neto comisiones y otros cargos
        /// </summary>
        public object ValorNetoComisionesOtrosCargos
        {
            get
            {
                // Backed by _ValorNetoComisiones; an unset value reads as string.Empty.
                if (_ValorNetoComisiones == null)
                    _ValorNetoComisiones = string.Empty;
                return _ValorNetoComisiones;
            }
            set
            {
                int maximoDigitos = 18;
                if (value == null) { _ValorNetoComisiones = string.Empty; }
                else if (value.ToString().Equals("null")) { _ValorNetoComisiones = string.Empty; }
                else if (value.ToString().Equals("")) { _ValorNetoComisiones = string.Empty; }
                else
                {
                    try
                    {
                        // Whole numbers only, stored as long; the 18-character limit counts the
                        // minus sign.
                        long comision = long.Parse(value.ToString());
                        if (comision.ToString().Length > maximoDigitos)
                            throw new Exception("El valor neto de comisiones y otros cargos no puede tener más de " + maximoDigitos.ToString() + " dígitos.");
                        _ValorNetoComisiones = comision;
                    }
                    catch { throw new Exception("El valor neto de comisiones y otros cargos debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: valor exento de las comisiones y cargos
        /// </summary>
        public object ValorExentoComisionesOtrosCargos
        {
            get
            {
                // Backed by _ValorExentoComisiones; an unset value reads as string.Empty.
                if (_ValorExentoComisiones == null)
                    _ValorExentoComisiones = string.Empty;
                return _ValorExentoComisiones;
            }
            set
            {
                int maximoDigitos = 18;
                if (value == null) { _ValorExentoComisiones = string.Empty; }
                else if (value.ToString().Equals("null")) { _ValorExentoComisiones = string.Empty; }
                else if (value.ToString().Equals("")) { _ValorExentoComisiones = string.Empty; }
                else
                {
                    try
                    {
                        // Parsed as long, with negatives allowed; every failure reaches the catch
                        // message.
                        long comision = long.Parse(value.ToString());
                        if (comision.ToString().Length > maximoDigitos)
                            throw new Exception("El valor exento de las comisiones u otros cargos no puede tener más de " + maximoDigitos.ToString() + " dígitos.");
                        _ValorExentoComisiones = comision;
                    }
                    catch { throw new Exception("El valor exento de las comisiones u otros cargos debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Iva de las comisiones y otros cargos.
        /// </summary>
        public object IVAComisionesOtrosCargos
        {
            get
            {
                // Optional: an unset value reads as string.Empty.
                if (_IVAComisionesOtrosCargos == null)
                    _IVAComisionesOtrosCargos = string.Empty;
                return _IVAComisionesOtrosCargos;
            }
            set
            {
                int maximoDigitos = 18;
                if (value == null) { _IVAComisionesOtrosCargos = string.Empty; }
                else if (value.ToString().Equals("null")) { _IVAComisionesOtrosCargos = string.Empty; }
                else if (value.ToString().Equals("")) { _IVAComisionesOtrosCargos = string.Empty; }
                else
                {
                    try
                    {
                        // Whole numbers only, stored as long, with at most 18 characters.
                        long ivacomision = long.Parse(value.ToString());
                        if (ivacomision.ToString().Length > maximoDigitos)
                            throw new Exception("El IVA de las comisiones u otros cargos no puede tener más de " + maximoDigitos.ToString() + " dígitos.");
                        _IVAComisionesOtrosCargos = ivacomision;
                    }
                    catch { throw new Exception("El IVA de las comisiones u otros cargos debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto total
        /// </summary>
        public object MontoTotal
        {
            get
            {
                // Throws until a total has been assigned; no setter path stores an empty marker
                // here.
                if (_MontoTotal == null)
                    throw new Exception("El monto total no puede ser nulo");
                return _MontoTotal;
            }
            set
            {
                int maximoDigitos = 18;
                // Empty text is always rejected, whatever verificarValoresVacios says. A null
                // value throws a NullReferenceException before this test.
                if (value.ToString().Equals("")) throw new Exception("El monto total no puede estar vacío.");
                try
                {
                    // Parsed as long with no sign check; any failure, the 18-character limit
                    // included, surfaces through the catch's message.
                    long monto = long.Parse(value.ToString());
                    if (monto.ToString().Length > maximoDigitos)
                        throw new System.Exception("El monto total no puede tener más de " + maximoDigitos.ToString() + " dígitos.");
                    _MontoTotal = monto;
                }
                catch { throw new Exception("El monto total debe ser numérico y entero."); }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto no facturable
        /// </summary>
        public object MontoNOFacturable
        {
            get
            {
                // Optional: an unset amount reads as string.Empty.
                if (_MontoNOFacturable == null)
                    _MontoNOFacturable = string.Empty;
                return _MontoNOFacturable;
            }
            set
            {
                int maximoDigitos = 18;
                if (value == null) { _MontoNOFacturable = string.Empty; }
                else if (value.ToString().Equals("null")) { _MontoNOFacturable = string.Empty; }
                else if (value.ToString().Equals("")) { _MontoNOFacturable = string.Empty; }
                else
                {
                    try
                    {
                        // Whole numbers only, stored as long; negatives pass.
                        long monto = long.Parse(value.ToString());
                        if (monto.ToString().Length > maximoDigitos)
                            throw new System.Exception("El monto no facturable no puede tener más de " + maximoDigitos.ToString() + " dígitos.");

                        _MontoNOFacturable = monto;
                    }
                    catch { throw new Exception("El monto no facturable debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Tipo de cambio
        /// </summary>
        public object TipoCambio
        {
            get
            {
                // Optional: an unset exchange rate reads as string.Empty.
                if (_TipoCambio == null)
                    _TipoCambio = string.Empty;
                return _TipoCambio;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 6;
                int maximoDecimales = 4;
                string mensajeEnteros = "El tipo de cambio no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El tipo de cambio no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El tipo de cambio debe ser numérico.";
                string mensajeValorMenorQue0 = "El tipo de cambio no puede ser menor que cero.";

                // Dots become the configured separator. Example: with a separator of ",",
                // "950.1234" becomes "950,1234", giving 3 integer and 4 decimal characters, the
                // most decimals allowed.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _TipoCambio = string.Empty;
                else if (value.ToString().Equals("null")) _TipoCambio = string.Empty;
                else if (value.ToString().Equals("")) _TipoCambio = string.Empty;
                else
                {
                    // Up to 6 integer and 4 decimal characters, measured on the text.
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        decimal tipoCambio = decimal.Parse(value.ToString());
                        if (tipoCambio < decimal.Zero)
                            throw new System.Exception(mensajeValorMenorQue0);
                        // Stored as text with a dot. Negative rates throw their own message, which
                        // the FormatException catch leaves unchanged.
                        _TipoCambio = tipoCambio.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto neto en otra moneda
        /// </summary>
        public object MontoNetoOtraMoneda
        {
            get
            {
                // Optional: an unset amount reads as string.Empty.
                if (_MontoNetoOtraMoneda == null)
                    _MontoNetoOtraMoneda = string.Empty;
                return _MontoNetoOtraMoneda;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 14;
                int maximoDecimales = 4;
                string mensajeEnteros = "El monto neto en otra moneda no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El monto neto en otra moneda no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El monto neto en otra moneda debe ser numérico.";

                // Same separator handling as TipoCambio, with limits of 14 integer and 4 decimal
                // characters.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _MontoNetoOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null")) _MontoNetoOtraMoneda = string.Empty;
                else if (value.ToString().Equals("")) _MontoNetoOtraMoneda = string.Empty;
                else
                {
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        // No negative check here, unlike TipoCambio or TasaIVA, so a negative
                        // amount is stored as text.
                        decimal monto = decimal.Parse(value.ToString());
                        _MontoNetoOtraMoneda = monto.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto exento en otra moneda
        /// </summary>
        public object MontoExentoOtraMoneda
        {
            get
            {
                // Optional: an unset amount reads as string.Empty.
                if (_MontoExentoOtraMoneda == null)
                    _MontoExentoOtraMoneda = string.Empty;
                return _MontoExentoOtraMoneda;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 14;
                int maximoDecimales = 4;
                string mensajeEnteros = "El monto exento en otra moneda no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El monto exento en otra moneda no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El monto exento en otra moneda debe ser numérico.";
                // Dots become the configured separator before the text is split into integer and
                // decimal parts.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _MontoExentoOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null")) _MontoExentoOtraMoneda = string.Empty;
                else if (value.ToString().Equals("")) _MontoExentoOtraMoneda = string.Empty;
                else
                {
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {

                        // Any decimal that parses is kept, negatives included, as text with a dot.
                        decimal monto = decimal.Parse(value.ToString());
                        _MontoExentoOtraMoneda = monto.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        ///Sección encabezado del Documento: Monto base para el faenamiento en otra moneda
        /// </summary>
        public object MontoBaseFaenamientoCarneOtraMoneda
        {
            get
            {
                // Backed by _MontoBaseCarneOtraMoneda; an unset value reads as string.Empty.
                if (_MontoBaseCarneOtraMoneda == null)
                    _MontoBaseCarneOtraMoneda = string.Empty;
                return _MontoBaseCarneOtraMoneda;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 14;
                int maximoDecimales = 4;
                string mensajeEnteros = "El monto base de faenamiento de carne en otra moneda no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El monto base de faenamiento de carne en otra moneda no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El monto base de faenamiento de carne en otra moneda debe ser numérico.";

                // Same decimal rules as the other foreign-currency amounts: up to 14 integer and 4
                // decimal characters.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _MontoBaseCarneOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null")) _MontoBaseCarneOtraMoneda = string.Empty;
                else if (value.ToString().Equals("")) _MontoBaseCarneOtraMoneda = string.Empty;
                else
                {
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {

                        // No sign check; the parsed value is stored as text with a dot.
                        decimal monto = decimal.Parse(value.ToString());
                        _MontoBaseCarneOtraMoneda = monto.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto base para los margenes comerciales en otra moneda
        /// </summary>
        public object MontoBaseMargenesComercialesOtraMoneda
        {
            get
            {
                // Optional: an unset value reads as string.Empty.
                if (_MontoBaseMargenesComercialesOtraMoneda == null)
                    _MontoBaseMargenesComercialesOtraMoneda = string.Empty;
                return _MontoBaseMargenesComercialesOtraMoneda;
            }
            set
            {
                // Unlike the other foreign-currency amounts, this one is a whole number: parsed as
                // long, up to 18 characters, with decimals rejected.
                int maximoDigitos = 18;
                if (value == null) { _MontoBaseMargenesComercialesOtraMoneda = string.Empty; }
                else if (value.ToString().Equals("null")) { _MontoBaseMargenesComercialesOtraMoneda = string.Empty; }
                else if (value.ToString().Equals("")) _MontoBaseMargenesComercialesOtraMoneda = string.Empty;
                else
                {
                    try
                    {
                        long montoMargenes = long.Parse(value.ToString());
                        if (montoMargenes.ToString().Length > maximoDigitos)
                            throw new System.Exception("El monto base de margenes comerciales en otra moneda no puede tener más de "
                                + maximoDigitos.ToString() + " dígitos.");
                        _MontoBaseMargenesComercialesOtraMoneda = montoMargenes;

                    }
                    catch { throw new Exception("El monto base de margenes comerciales en otra moneda debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: IVA en otra moneda
        /// </summary>
        public object IVAOtraMoneda
        {
            get
            {
                // Optional: an unset foreign-currency IVA reads as string.Empty.
                if (_IVAOtraMoneda == null)
                    _IVAOtraMoneda = string.Empty;
                return _IVAOtraMoneda;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 14;
                int maximoDecimales = 4;
                string mensajeEnteros = "El IVA en otra moneda no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El IVA en otra moneda no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El IVA en otra moneda debe ser numérico.";
                // Dots become the configured separator before counting; limits of 14 integer and 4
                // decimal characters.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _IVAOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null")) _IVAOtraMoneda = string.Empty;
                else if (value.ToString().Equals("")) _IVAOtraMoneda = string.Empty;
                else
                {
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        // Stored as text with a dot, trailing zeros kept; negatives are not
                        // rejected.
                        decimal monto = decimal.Parse(value.ToString());
                        _IVAOtraMoneda = monto.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Tabla de impuestos y retenciones en otra moneda
        /// </summary>
        public List<DTE_TablaImpuestosAdicionalesRetenciones> TablaImpuestosAdicORetencionesOtraMoneda
        {
            // Returns null until a list has been assigned.
            get { return _TablaImpuestosAdicORetencionesOtraMoneda; }
            set
            {
                // Same rule as the local-currency table: at most 20 entries, checked at
                // assignment, and a null list throws on Count.
                if (value.Count > 20)
                    throw new Exception("Se pueden agregar hasta 20 impuestos o retenciones a la tabla.");
                _TablaImpuestosAdicORetencionesOtraMoneda = value;
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: IVA no retenido en otra moneda
        /// </summary>
        public object IVANoRetenidoOtraMoneda
        {
            get
            {
                // Backed by _IVANRotraMoneda; an unset value reads as string.Empty.
                if (_IVANRotraMoneda == null)
                    _IVANRotraMoneda = string.Empty;
                return _IVANRotraMoneda;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 14;
                int maximoDecimales = 4;
                string mensajeEnteros = "El IVA no retenido en otra moneda no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El IVA no retenido en otra moneda no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El IVA no retenido en otra moneda debe ser numérico.";
                // Unlike IVANoRetenido, "0" is not treated as empty here: it parses and is stored
                // as the text "0".
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _IVANRotraMoneda = string.Empty;
                else if (value.ToString().Equals("null")) _IVANRotraMoneda = string.Empty;
                else if (value.ToString().Equals("")) _IVANRotraMoneda = string.Empty;
                else
                {
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        // Stored as text with a dot; negative values pass.
                        decimal monto = decimal.Parse(value.ToString());
                        _IVANRotraMoneda = monto.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: Monto total en otra moneda
        /// </summary>
        public object MontoTotalOtraMoneda
        {
            get
            {
                // Optional, unlike MontoTotal: an unset value reads as string.Empty.
                if (_MontoTotalOtraMoneda == null)
                    _MontoTotalOtraMoneda = string.Empty;
                return _MontoTotalOtraMoneda;
            }
            set
            {
                int enteros = 0;
                int decimales = 0;
                int maximoEnteros = 14;
                int maximoDecimales = 4;
                string mensajeEnteros = "El monto total en otra moneda no puede tener más de " + maximoEnteros.ToString()
                     + " enteros.";
                string mensajeDecimales = "El monto total en otra moneda no puede tener más de " + maximoDecimales.ToString()
                    + " decimales";
                string mensajeFormatoIncorrecto = "El monto total en otra moneda debe ser numérico.";
                // Dots become the configured separator; limits of 14 integer and 4 decimal
                // characters.
                value = value?.ToString().Replace(".", this.separador);
                string[] split = Convert.ToString(value).Split(this.separador.ToCharArray());
                if (split.GetLength(0) > 0)
                    enteros = split[0].Length;
                if (split.GetLength(0) > 1)
                    decimales = split[1].Length;

                if (value == null) _MontoTotalOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null")) _MontoTotalOtraMoneda = string.Empty;
                else if (value.ToString().Equals("")) _MontoTotalOtraMoneda = string.Empty;
                else
                {
                    if (enteros > maximoEnteros) { throw new System.Exception(mensajeEnteros); }
                    if (decimales > maximoDecimales) { throw new System.Exception(mensajeDecimales); }
                    try
                    {
                        // Any decimal that parses is kept, as text with a dot.
                        decimal monto = decimal.Parse(value.ToString());
                        _MontoTotalOtraMoneda = monto.ToString().Replace(this.separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(mensajeFormatoIncorrecto);
                    }
                }
            }
        }
        /// <summary>
        /// Sección encabezado del Documento: TimeStamp del encabezado
        /// </summary>
        public object TimeStamp
        {
            get
            {
                // Throws only while never assigned. A null or "null" assignment stores
                // string.Empty, which this getter then returns.
                if (_TimeStamp == null)
                    throw new Exception("El timestamp no puede estar vacío");
                return _TimeStamp;
            }
            set
            {
                int maximoCaracteres = 50;
                // Null and "null" clear the timestamp. The empty string is rejected just below.
                if (value == null) _TimeStamp = string.Empty;
                else if (value.Equals("null")) _TimeStamp = string.Empty;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El timestamp no puede estar vacío.");

                    try
                    {
                        // Parsed after trimming, according to the current culture; a parse failure
                        // reaches the catch message.
                        DateTime timeStamp = DateTime.Parse(value.ToString().Trim());
                        // Measures the culture's default rendering of the parsed value, not the
                        // input text; an error raised here is also reported with the catch
                        // message.
                        if (timeStamp.ToString().Length > maximoCaracteres)
                            throw new Exception("El timestamp no puede tener más de " + maximoCaracteres.ToString() + " carácteres");

                        // Stored as text to the second with a literal T between date and time and
                        // no time-zone part, so any offset in the input is not kept.
                        _TimeStamp = timeStamp.ToString("yyyy-MM-ddTHH:mm:ss");
                    }
                    catch { throw new Exception("El timestamp tiene que ser un valor datetime"); }
                }
            }
        }
    }
}
