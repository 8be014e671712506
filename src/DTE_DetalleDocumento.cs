/*
 * Holds the values of one detail line of a document, with each property setter cleaning and
 * checking raw input before it is stored. Null, the text "null" and "" become an empty marker,
 * which is string.Empty except for UnidadMedida, where it is DBNull.Value. Text codes are
 * length-checked or cut and trimmed, whole amounts are parsed as Int64, and quantities, prices and
 * rates have their integer and decimal digits counted before being stored as text with a dot as
 * decimal mark. The verificarValoresVacios flag from the constructor decides whether empty names,
 * item amounts, and discount or surcharge amounts paired with a rate throw. Bad input surfaces as
 * a plain Exception with a Spanish message.
 */
using System;

namespace dte
{
    public class DTE_DetalleDocumento
    {
        /// <summary>
        /// Backing fields are typed object so each can hold either its cleaned value (trimmed
        /// string, long, short, date text or decimal text) or an empty marker; most getters replace
        /// a never-set null with string.Empty on first read.
        /// </summary>
        private object _NombreItem;
        private object _DescripcionAdicionalItem;

        private object _CantidadItem;
        private object _PrecioUnitarioItem;
        private object _MontoItem;
        private object _TipoDocumentoLiquidacion;

        private object _MontoBaseFaenamiento;
        private object _MontoBaseMargenComercializacion;
        private object _PrecioUnitarioNetoConsumidorFinal;

        private object _CantidadReferencia;
        private object _PrecioReferencia;

        private object _FechaElaboracion;
        private object _FechaVencimiento;

        private object _PrecioUnitarioOtraMoneda;
        private object _CodigoMoneda;
        private object _FactorConversion;
        private object _DescuentoOtraMoneda;
        private object _RecargoOtraMoneda;
        private object _MontoItemOtraMoneda;

        private object _TasaDescuento;
        private object _MontoDescuento;

        private object _TasaRecargo;
        private object _MontoRecargo;

        private object _CodigoImpuestoAdicional;

        private object _StandardTipoCodigo;
        private object _StandardCodigo;

        private object _IndicadorExencion;

        private object _UnidadMedida;
        private object _UnidadReferencia;

        /// <summary>
        /// Decimal mark used by the decimal setters. Incoming dots are rewritten to it before digit
        /// counting and decimal.Parse, and it is turned back into a dot in the stored text. It is
        /// read from Helper.Separador once, when the instance is created.
        /// </summary>
        string separador = Helper.Separador;
        /// <summary>
        /// When true, an empty NombreItem or MontoItem throws, and so does an empty MontoDescuento
        /// or MontoRecargo while its rate is set. When false, those empties are stored quietly. The
        /// constructor sets it from its argument.
        /// </summary>
        bool verificarValoresVacios = true;
        /// <summary>
        /// Only sets the empty-value check mode; every object-typed backing field starts null until
        /// its property is assigned or first read.
        /// </summary>
        public DTE_DetalleDocumento(bool verificarValoresVacios)
        {
            this.verificarValoresVacios = verificarValoresVacios;
        }

        /// <summary>
        /// Stored exactly as given: no trimming, length check or "null" handling, unlike the
        /// object-typed properties.
        /// </summary>
        public string NumeroLineaDetalle { get; set; }
        /// <summary>
        /// Text code of at most 10 characters. The "null" and "" tests use object.Equals, so they
        /// match only when value is itself a string; other types go straight to ToString and the
        /// length check.
        /// </summary>
        public object StandardTipoCodigo
        {
            get
            {
                if (_StandardTipoCodigo == null)
                    _StandardTipoCodigo = string.Empty;
                return _StandardTipoCodigo;
            }
            set
            {
                int maximaLongitud = 10;
                if (value == null)
                    _StandardTipoCodigo = string.Empty;
                else if (value.Equals("null"))
                    _StandardTipoCodigo = string.Empty;
                else if (value.Equals(""))
                    _StandardTipoCodigo = string.Empty;
                else
                {
                    // Length is measured before trimming, so "ABCDEFGHIJ " (11 characters) throws
                    // even though it would trim to 10.
                    if (value.ToString().Length > maximaLongitud)
                        throw new Exception("El tipo de código standard  no puede tener más de " + maximaLongitud.ToString() + " carácteres");
                    _StandardTipoCodigo = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Same handling as StandardTipoCodigo, with a 35-character limit measured on the untrimmed
        /// text.
        /// </summary>
        public object StandardCodigo
        {
            get
            {
                if (_StandardCodigo == null)
                    _StandardCodigo = string.Empty;
                return _StandardCodigo;
            }
            set
            {
                int maximaLongitud = 35;
                if (value == null)
                    _StandardCodigo = string.Empty;
                else if (value.Equals("null"))
                    _StandardCodigo = string.Empty;
                else if (value.Equals(""))
                    _StandardCodigo = string.Empty;
                else
                {
                    if (value.ToString().Length > maximaLongitud)
                        throw new Exception("El código standard (según tipo) no puede tener más de " + maximaLongitud.ToString() + " carácteres");
                    _StandardCodigo = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Code of at most 3 characters, checked before trimming: "AB  " has 4 characters and
        /// throws, although it trims to "AB".
        /// </summary>
        public object TipoDocumentoLiquidacion
        {
            get
            {
                if (_TipoDocumentoLiquidacion == null)
                    _TipoDocumentoLiquidacion = string.Empty;
                return _TipoDocumentoLiquidacion;
            }
            set
            {
                int maximaLongitud = 3;
                if (value == null)
                    _TipoDocumentoLiquidacion = string.Empty;
                else if (value.Equals("null"))
                    _TipoDocumentoLiquidacion = string.Empty;
                else if (value.Equals(""))
                    _TipoDocumentoLiquidacion = string.Empty;
                else
                {
                    if (value.ToString().Length > maximaLongitud)
                        throw new Exception("El código del tipo de documento de liquidación  no puede tener más de " + maximaLongitud.ToString() + " carácteres");
                    _TipoDocumentoLiquidacion = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Reads as string.Empty when unset or cleared, otherwise as a boxed short holding the
        /// numeric value of a member of Tipos.IndicadorExencion.
        /// </summary>
        public object IndicadorExencion
        {
            get
            {
                if (_IndicadorExencion == null)
                    _IndicadorExencion = string.Empty;
                return _IndicadorExencion;
            }
            set
            {

                // "null", "" and "0" all clear the indicator, so zero never reaches the enum
                // lookup below. The `|` operator evaluates both comparisons.
                if (value == null)
                    _IndicadorExencion = string.Empty;
                else if (value.ToString().Equals("null"))
                    _IndicadorExencion = string.Empty;
                else if (value.ToString().Equals("") | value.ToString() == "0")
                    _IndicadorExencion = string.Empty;
                else
                {
                    // The catch below replaces every failure, including the "no corresponde"
                    // exception thrown at the end of this block, with one generic message. Callers
                    // therefore see the same text for any rejected input.
                    try
                    {
                        Tipos.IndicadorExencion tempenum;
                        Boolean exento = false;
                        int valor = 0;
                        // Enum.TryParse is tried first, and it also accepts numeric strings, so a
                        // match counts only when it is a defined member of the enum.
                        if (Enum.TryParse(value.ToString(), out tempenum) && Enum.IsDefined(typeof(Tipos.IndicadorExencion), tempenum))
                        {
                            valor = (int)tempenum;
                            exento = true;
                        }
                        else if (!int.TryParse(value.ToString(), out valor))
                        {
                            try
                            {
                                tempenum = Tipos.GetValueFromDescription<Tipos.IndicadorExencion>(value.ToString());
                                valor = (int)tempenum;
                                exento = true;
                            }
                            catch { }
                        }
                        else
                        {
                            // Numeric text that Enum.TryParse accepted but IsDefined rejected also
                            // lands here, and is tested again with the same result. For example, a
                            // number that is no member of the enum leaves exento false and ends in
                            // the generic error.
                            if (Enum.IsDefined(typeof(Tipos.IndicadorExencion), valor))
                            {
                                exento = true;
                            }
                        }
                        // The matched member is kept as its number cast to short, not as the enum
                        // value or the original text.
                        if (exento)
                            _IndicadorExencion = (short)valor;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un indicador de exencion");

                    }
                    catch { throw new Exception("El indicador de exencion debe ser numérico, entero y menor a 32000"); }
                }
            }
        }
        /// <summary>
        /// Plain enum property with no validation; it holds the enum's default value until
        /// assigned.
        /// </summary>
        public Tipos.IndicadorAgenteRetendor IndicadorAgenteRetenedor { get; set; }
        /// <summary>
        /// Whole amount stored as a long after Int64.Parse. Negative values are accepted, and text
        /// with a decimal part such as "10.5" fails to parse.
        /// </summary>
        public object MontoBaseFaenamiento
        {
            get
            {
                if (_MontoBaseFaenamiento == null)
                    _MontoBaseFaenamiento = string.Empty;
                return _MontoBaseFaenamiento;
            }
            set
            {
                int maximaLongitud = 18;
                if (value == null)
                    _MontoBaseFaenamiento = string.Empty;
                else if (value.ToString().Equals("null"))
                    _MontoBaseFaenamiento = string.Empty;
                else if (value.ToString().Equals(""))
                    _MontoBaseFaenamiento = string.Empty;
                else
                {
                    // This bare catch also traps the length exception thrown inside the try, so
                    // the caller sees only the "numérico y entero" message.
                    try
                    {
                        long valor = Int64.Parse(value.ToString());
                        // The digit count comes from the parsed value's text, not the input.
                        // Leading zeros do not count ("000123" counts 3), a minus sign counts as
                        // one character, and a 19-digit value such as 1000000000000000000 is
                        // rejected.
                        if (valor.ToString().Length > maximaLongitud)
                            throw new Exception("El monto base de faenamiento no puede tener más de " + maximaLongitud.ToString() + " dígitos.");
                        _MontoBaseFaenamiento = valor;
                    }
                    catch { throw new Exception("El monto base de faenamiento debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Same parsing as MontoBaseFaenamiento, plus a check against negatives.
        /// </summary>
        public object MontoBaseMargenComercializacion
        {
            get
            {
                if (_MontoBaseMargenComercializacion == null)
                    _MontoBaseMargenComercializacion = string.Empty;
                return _MontoBaseMargenComercializacion;
            }
            set
            {
                int maximaLongitud = 18;
                if (value == null)
                    _MontoBaseMargenComercializacion = string.Empty;
                else if (value.ToString().Equals("null"))
                    _MontoBaseMargenComercializacion = string.Empty;
                else if (value.ToString().Equals(""))
                    _MontoBaseMargenComercializacion = string.Empty;
                else
                {
                    try
                    {
                        long valor = Int64.Parse(value.ToString());
                        // The negative and length rejections are both rethrown by the catch below
                        // with its generic message, so "-1" is reported as not numeric.
                        if (valor < 0)
                            throw new Exception("El monto base de los margenes de comercializacion no debe ser menor que cero.");
                        if (valor.ToString().Length > maximaLongitud)
                            throw new Exception("El monto base de los margenes de comercializacion no puede tener más de " + maximaLongitud.ToString() + " dígitos.");
                        _MontoBaseMargenComercializacion = valor;
                    }
                    catch { throw new Exception("El monto base de los margenes de comercializacion debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// Whole number parsed with Int64.Parse and stored as a long. Up to 18 characters of the
        /// long's text are allowed, there is no sign check, and every failure gets the catch's
        /// message.
        /// </summary>
        public object PrecioUnitarioNetoConsumidorFinal
        {
            get
            {
                if (_PrecioUnitarioNetoConsumidorFinal == null)
                    _PrecioUnitarioNetoConsumidorFinal = string.Empty;
                return _PrecioUnitarioNetoConsumidorFinal;
            }
            set
            {
                int maximaLongitud = 18;
                if (value == null)
                    _PrecioUnitarioNetoConsumidorFinal = string.Empty;
                else if (value.ToString().Equals("null"))
                    _PrecioUnitarioNetoConsumidorFinal = string.Empty;
                else if (value.ToString().Equals(""))
                    _PrecioUnitarioNetoConsumidorFinal = string.Empty;
                else
                {
                    try
                    {
                        long valor = Int64.Parse(value.ToString());
                        if (valor.ToString().Length > maximaLongitud)
                            throw new Exception("El precio unitario neto del consumidor final no puede tener más de " + maximaLongitud.ToString() + " dígitos.");
                        _PrecioUnitarioNetoConsumidorFinal = valor;
                    }
                    catch { throw new Exception("El precio unitario neto del consumidor final debe ser numérico y entero."); }
                }
            }
        }
        /// <summary>
        /// The getter throws only while the name was never assigned. Assigning null or "null"
        /// stores string.Empty, after which reads return empty without error.
        /// </summary>
        public object NombreItem
        {
            get
            {
                if (_NombreItem == null)
                    throw new Exception("El nombre del item no puede estar vacio.");
                return _NombreItem;
            }
            set
            {
                int maximaLongitud = 80;
                // As elsewhere, the "null" and "" tests use object.Equals and match only string
                // inputs.
                if (value == null)
                    _NombreItem = string.Empty;
                else if (value.Equals("null"))
                    _NombreItem = string.Empty;
                else if (value.Equals(""))
                {
                    // The empty value is stored before the check throws. A rejected "" therefore
                    // still leaves the name empty rather than unset, and later reads return it
                    // without throwing.
                    _NombreItem = string.Empty;
                    if (verificarValoresVacios)
                        throw new Exception("El nombre del item no puede estar vacío.");
                }
                else if (value.ToString().Length > maximaLongitud)
                    _NombreItem = value.ToString().Substring(0, maximaLongitud).Trim();
                else
                    _NombreItem = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Free text cut to its first 1000 characters and then trimmed. It is never rejected, and
        /// null, "null" and "" store string.Empty.
        /// </summary>
        public object DescripcionAdicionalItem
        {
            get
            {
                if (_DescripcionAdicionalItem == null)
                    _DescripcionAdicionalItem = string.Empty;
                return _DescripcionAdicionalItem;
            }
            set
            {
                int maximalongitud = 1000;
                if (value == null)
                    _DescripcionAdicionalItem = string.Empty;
                else if (value.Equals("null"))
                    _DescripcionAdicionalItem = string.Empty;
                else if (value.Equals(""))
                    _DescripcionAdicionalItem = string.Empty;
                else if (value.ToString().Length > maximalongitud)
                    _DescripcionAdicionalItem = value.ToString().Substring(0, maximalongitud).Trim();
                else
                    _DescripcionAdicionalItem = value.ToString().Trim();
            }
        }

        /// <summary>
        /// Reference quantity with at most 12 integer and 6 decimal digits. It is stored as decimal
        /// text with a dot, and negative values are accepted.
        /// </summary>
        public object CantidadReferencia
        {
            get
            {
                if (_CantidadReferencia == null)
                    _CantidadReferencia = string.Empty;
                return _CantidadReferencia;
            }
            set
            {
                // Digit counts before and after the decimal mark, taken from the input text rather
                // than the parsed number; any sign in the integer part counts as a character.
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 12;
                int maximalongitudDecimalesPermitida = 6;

                string mensajeEnteros = "La cantidad de referencia no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "La cantidad de referencia no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeCantidadReferencia = "La cantidad de referencia debe ser numérica.";

                // A null input is coalesced to "" here, so it takes the empty branch below. Every
                // dot becomes separador; with separador "," the input "1234.5" becomes "1234,5"
                // and splits into "1234" and "5", giving 4 integer digits and 1 decimal digit.
                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                // Only the first two parts are measured; anything after a second separator is left
                // for decimal.Parse to accept or reject.
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _CantidadReferencia = string.Empty;
                else if (value.ToString().Equals("null"))
                    _CantidadReferencia = string.Empty;
                else if (value.ToString().Equals(""))
                    _CantidadReferencia = string.Empty;
                else
                {
                    // Limits are checked on the text before parsing, so "0.1234567" fails on 7
                    // decimals even though it is a valid number.
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        // decimal.Parse uses the current culture, so the rewritten text parses as
                        // intended only when separador is that culture's decimal mark. The parsed
                        // value keeps the input's scale: "2.50" comes back as "2.50", with
                        // separador turned back into a dot.
                        decimal valor = decimal.Parse(value.ToString());
                        _CantidadReferencia = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeCantidadReferencia); }
                }
            }
        }
        /// <summary>
        /// Unit code of at most 4 characters. It is checked before trimming and rejected when too
        /// long, unlike UnidadMedida, which truncates.
        /// </summary>
        public object UnidadReferencia
        {
            get
            {
                if (_UnidadReferencia == null)
                    _UnidadReferencia = string.Empty;
                return _UnidadReferencia;
            }
            set
            {
                int maximaLongitud = 4;
                if (value == null)
                    _UnidadReferencia = string.Empty;
                else if (value.ToString().Equals("null"))
                    _UnidadReferencia = string.Empty;
                else if (value.ToString().Equals(""))
                    _UnidadReferencia = string.Empty;
                else
                {
                    if (value.ToString().Length > maximaLongitud)
                        throw new Exception("La unidad de medida de referencia no puede tener más de " + maximaLongitud.ToString() + " dígitos.");
                    else
                        _UnidadReferencia = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Same digit limits (12 and 6) and stored text form as CantidadReferencia. Negatives are
        /// accepted, and the minus sign counts toward the 12: "-123456789012" has 13 integer
        /// characters and is rejected.
        /// </summary>
        public object PrecioReferencia
        {
            get
            {
                if (_PrecioReferencia == null)
                    _PrecioReferencia = string.Empty;
                return _PrecioReferencia;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 12;
                int maximalongitudDecimalesPermitida = 6;

                string mensajeEnteros = "El precio de referencia no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "El precio de referencia no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajePrecioReferencia = "El precio de referencia debe ser numérico.";

                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _PrecioReferencia = string.Empty;
                else if (value.ToString().Equals("null"))
                    _PrecioReferencia = string.Empty;
                else if (value.ToString().Equals(""))
                    _PrecioReferencia = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _PrecioReferencia = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajePrecioReferencia); }
                }
            }
        }
        /// <summary>
        /// Item quantity with 12 integer and 6 decimal digits at most. It is stored as dot-decimal
        /// text and must not be negative.
        /// </summary>
        public object CantidadItem
        {
            get
            {
                if (_CantidadItem == null)
                    _CantidadItem = string.Empty;
                return _CantidadItem;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 12;
                int maximalongitudDecimalesPermitida = 6;

                string mensajeEnteros = "La cantidad del item no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "La cantidad del item no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeCantidadItem = "La cantidad del item debe ser numérica.";
                string mensajeCantidadItemMenorQueCero = "La cantidad del item no puede ser menor que cero.";

                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _CantidadItem = string.Empty;
                else if (value.ToString().Equals("null"))
                    _CantidadItem = string.Empty;
                else if (value.ToString().Equals(""))
                    _CantidadItem = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        // This exception is not a FormatException, so it escapes the catch below
                        // with its own message. For example, "-3" passes the digit checks (2
                        // integer characters) and then fails here.
                        if (valor < 0)
                            throw new Exception(mensajeCantidadItemMenorQueCero);
                        _CantidadItem = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeCantidadItem); }
                }
            }
        }
        /// <summary>
        /// Date stored as text in yyyy-MM-dd form, with any time part dropped. The input may be a
        /// DateTime or any text that DateTime.Parse accepts under the current culture.
        /// </summary>
        public object FechaElaboracion
        {
            get
            {
                if (_FechaElaboracion == null)
                    _FechaElaboracion = string.Empty;
                return _FechaElaboracion;
            }
            set
            {
                // The "" and "null" tests use object.Equals, so a DateTime value skips them and is
                // converted through ToString before being parsed again.
                if (value == null)
                    _FechaElaboracion = string.Empty;
                else if (value.Equals(""))
                    _FechaElaboracion = string.Empty;
                else if (value.Equals("null"))
                    _FechaElaboracion = string.Empty;
                else
                {
                    // The bare catch turns every parse failure into the same "formato de fecha"
                    // message.
                    try
                    {
                        _FechaElaboracion = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                    }
                    catch
                    {
                        throw new Exception("La fecha de elaboración debe estar en formato de fecha");
                    }
                }
            }
        }
        /// <summary>
        /// Same handling as FechaElaboracion. Nothing here compares this date with the elaboration
        /// date.
        /// </summary>
        public object FechaVencimiento
        {
            get
            {
                if (_FechaVencimiento == null)
                    _FechaVencimiento = string.Empty;
                return _FechaVencimiento;
            }
            set
            {
                if (value == null)
                    _FechaVencimiento = string.Empty;
                else if (value.Equals(""))
                    _FechaVencimiento = string.Empty;
                else if (value.Equals("null"))
                    _FechaVencimiento = string.Empty;
                else
                {
                    try
                    {
                        _FechaVencimiento = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                    }
                    catch
                    {
                        throw new Exception("La fecha de vencimiento debe estar en formato de fecha");
                    }
                }
            }
        }

        /// <summary>
        /// Unset or empty units read as DBNull.Value rather than string.Empty, so a caller
        /// comparing with string.Empty will not treat them as empty.
        /// </summary>
        public object UnidadMedida
        {
            get
            {
                if (_UnidadMedida == null)
                    _UnidadMedida = DBNull.Value;
                return _UnidadMedida;
            }
            set
            {
                int maximalongitud = 4;
                if (value == null)
                    _UnidadMedida = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _UnidadMedida = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _UnidadMedida = DBNull.Value;
                else if (value.ToString().Length > maximalongitud)
                    _UnidadMedida = value.ToString().Substring(0, maximalongitud).Trim();
                else
                    _UnidadMedida = value.ToString().Trim();
            }
        }
        /// <summary>
        /// Unit price with at most 12 integer and 6 decimal digits, stored as dot-decimal text.
        /// Negatives are rejected with their own message, because that exception is not caught as a
        /// FormatException.
        /// </summary>
        public object PrecioUnitarioItem
        {
            get
            {
                if (_PrecioUnitarioItem == null)
                    _PrecioUnitarioItem = string.Empty;
                return _PrecioUnitarioItem;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 12;
                int maximalongitudDecimalesPermitida = 6;

                string mensajeEnteros = "El precio unitario del ítem no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "El precio unitario del ítem no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajePrecioUnitarioItem = "El precio unitario del ítem debe ser numérico.";
                string mensajePrecioUnitarioItemMenorQueCero = "El precio unitario del ítem no puede ser menor que cero.";

                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _PrecioUnitarioItem = string.Empty;
                else if (value.ToString().Equals("null"))
                    _PrecioUnitarioItem = string.Empty;
                else if (value.ToString().Equals(""))
                    _PrecioUnitarioItem = string.Empty;
                else
                {
                    // With separador ",", "12.1234567" gives parts "12" and "1234567", so it fails
                    // here on 7 decimals before any parsing.
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        if (valor < 0)
                            throw new Exception(mensajePrecioUnitarioItemMenorQueCero);
                        _PrecioUnitarioItem = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajePrecioUnitarioItem); }
                }
            }
        }
        /// <summary>
        /// Price in another currency, allowing 14 integer and 4 decimal digits: "12.34567" fails on
        /// 5 decimals. Negatives are accepted.
        /// </summary>
        public object PrecioUnitarioOtraMoneda
        {
            get
            {
                if (_PrecioUnitarioOtraMoneda == null)
                    _PrecioUnitarioOtraMoneda = string.Empty;
                return _PrecioUnitarioOtraMoneda;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 14;
                int maximalongitudDecimalesPermitida = 4;

                string mensajeEnteros = "El precio unitario en otra moneda no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "El precio unitario en otra moneda no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajePrecioUnitarioOtraMoneda = "El precio unitario en otra moneda debe ser numérico.";

                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _PrecioUnitarioOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null"))
                    _PrecioUnitarioOtraMoneda = string.Empty;
                else if (value.ToString().Equals(""))
                    _PrecioUnitarioOtraMoneda = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _PrecioUnitarioOtraMoneda = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajePrecioUnitarioOtraMoneda); }
                }
            }
        }
        /// <summary>
        /// Currency code of at most 3 characters, measured before trimming. DBNull.Value also
        /// clears it, and the `|` means value.ToString() is evaluated in that test as well.
        /// </summary>
        public object CodigoMoneda
        {
            get
            {
                if (_CodigoMoneda == null)
                    _CodigoMoneda = string.Empty;
                return _CodigoMoneda;
            }
            set
            {
                int maximaLongitud = 3;
                if (value == null)
                    _CodigoMoneda = string.Empty;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _CodigoMoneda = string.Empty;
                else if (value.ToString() == string.Empty)
                    _CodigoMoneda = string.Empty;
                else
                {
                    if (value.ToString().Length > maximaLongitud)
                        throw new Exception("El código de la moneda no puede tener más de " + maximaLongitud.ToString() + " carácteres");
                    else
                        _CodigoMoneda = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Conversion factor with at most 6 integer and 4 decimal digits, for example "1234567.5"
        /// fails on 7 integers; stored as dot-decimal text.
        /// </summary>
        public object FactorConversion
        {
            get
            {
                // Unlike the other getters, this returns string.Empty without storing it, so the
                // field stays null until the setter runs.
                if (_FactorConversion == null)
                    return string.Empty;
                else
                    return _FactorConversion;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 6;
                int maximalongitudDecimalesPermitida = 4;

                string mensajeEnteros = "El factor de conversion no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "El factor de conversion no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeFactorConversion = "El factor de conversion debe ser numérico.";


                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _FactorConversion = string.Empty;
                else if (value.ToString().Equals("null"))
                    _FactorConversion = string.Empty;
                else if (value.ToString().Equals(""))
                    _FactorConversion = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _FactorConversion = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeFactorConversion); }
                }
            }
        }
        /// <summary>
        /// Discount in another currency, with 14 integer and 4 decimal digits and the same
        /// dot-decimal storage. No sign check is applied.
        /// </summary>
        public object DescuentoOtraMoneda
        {
            get
            {
                if (_DescuentoOtraMoneda == null)
                    _DescuentoOtraMoneda = string.Empty;
                return _DescuentoOtraMoneda;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 14;
                int maximalongitudDecimalesPermitida = 4;

                string mensajeEnteros = "El descuento en otra moneda no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "El descuento en otra moneda no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeDescuentoOtraMoneda = "El descuento en otra moneda debe ser numérico.";


                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _DescuentoOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null"))
                    _DescuentoOtraMoneda = string.Empty;
                else if (value.ToString().Equals(""))
                    _DescuentoOtraMoneda = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _DescuentoOtraMoneda = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeDescuentoOtraMoneda); }
                }
            }
        }
        /// <summary>
        /// Surcharge in another currency, with the same limits and handling as DescuentoOtraMoneda.
        /// </summary>
        public object RecargoOtraMoneda
        {
            get
            {
                if (_RecargoOtraMoneda == null)
                    _RecargoOtraMoneda = string.Empty;
                return _RecargoOtraMoneda;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 14;
                int maximalongitudDecimalesPermitida = 4;

                string mensajeEnteros = "El recargo en otra moneda no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "El recargo en otra moneda no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeRecargoOtraMoneda = "El recargo en otra moneda debe ser numérico.";


                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _RecargoOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null"))
                    _RecargoOtraMoneda = string.Empty;
                else if (value.ToString().Equals(""))
                    _RecargoOtraMoneda = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _RecargoOtraMoneda = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeRecargoOtraMoneda); }
                }
            }
        }
        /// <summary>
        /// Item amount in another currency, with 14 integer and 4 decimal digits. It is stored as
        /// given; nothing here derives or checks it against the unit price, quantity or conversion
        /// factor.
        /// </summary>
        public object MontoItemOtraMoneda
        {
            get
            {
                if (_MontoItemOtraMoneda == null)
                    _MontoItemOtraMoneda = string.Empty;
                return _MontoItemOtraMoneda;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 14;
                int maximalongitudDecimalesPermitida = 4;

                string mensajeEnteros = "El monto total del item en otra moneda no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "El monto total del item en otra moneda no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeMontoItemOtraMoneda = "El monto total del item en otra moneda debe ser numérico.";


                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _MontoItemOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null"))
                    _MontoItemOtraMoneda = string.Empty;
                else if (value.ToString().Equals(""))
                    _MontoItemOtraMoneda = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _MontoItemOtraMoneda = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeMontoItemOtraMoneda); }
                }
            }
        }

        /// <summary>
        /// Percentage rate limited only by digit count, 3 integer and 2 decimal: "999.99" passes
        /// and "12.345" fails. Its being non-empty switches on the empty-amount check in
        /// MontoDescuento.
        /// </summary>
        public object TasaDescuento
        {
            get
            {
                if (_TasaDescuento == null)
                    _TasaDescuento = string.Empty;
                return _TasaDescuento;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 3;
                int maximalongitudDecimalesPermitida = 2;

                string mensajeEnteros = "La tasa porcentual de descuento no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "La tasa porcentual de descuento no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeTasaDescuento = "La tasa porcentual de descuento debe ser numérica.";


                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _TasaDescuento = string.Empty;
                else if (value.ToString().Equals("null"))
                    _TasaDescuento = string.Empty;
                else if (value.ToString().Equals(""))
                    _TasaDescuento = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _TasaDescuento = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeTasaDescuento); }
                }
            }
        }
        /// <summary>
        /// Whole discount amount that, when the empty check is on, may not be left empty once
        /// TasaDescuento holds a value.
        /// </summary>
        public object MontoDescuento
        {
            get
            {
                // The empty value is stored before the check can throw, so only the first read of
                // a never-set amount can fail; later reads return empty.
                if (_MontoDescuento == null)
                {
                    _MontoDescuento = string.Empty;
                    if (verificarValoresVacios)
                        if (TasaDescuento.ToString() != string.Empty)
                            throw new Exception("Se ha especificado una Tasa de descuento, por lo tanto el monto del descuento no puede estar vacío");
                }
                return _MontoDescuento;
            }
            set
            {
                int maximaLongitud = 18;
                // null and "null" clear the amount without consulting the rate. Because they leave
                // string.Empty rather than null, the getter's check is skipped afterwards as well.
                if (value == null)
                    _MontoDescuento = string.Empty;
                else if (value.ToString().Equals("null"))
                    _MontoDescuento = string.Empty;
                else if (value.ToString().Equals(""))
                {
                    _MontoDescuento = string.Empty;
                    // The rate is read at assignment time, so it must already be set for an empty
                    // amount to be rejected. Assigning "" to the amount first and the rate
                    // afterwards passes both here and in the getter.
                    if (verificarValoresVacios)
                        if (TasaDescuento.ToString() != string.Empty)
                            throw new Exception("Se ha especificado una Tasa de descuento, por lo tanto el monto del descuento no puede estar vacío");
                }
                else
                {
                    try
                    {
                        // Whole number only, up to 18 characters of the long's text. Negatives are
                        // accepted, and the bare catch reports any failure, including the length
                        // exception, with the generic message.
                        long valor = Int64.Parse(value.ToString());
                        if (valor.ToString().Length > maximaLongitud)
                            throw new Exception("El monto del descuento no puede tener más de " + maximaLongitud.ToString() + " dígitos.");
                        _MontoDescuento = valor;
                    }
                    catch { throw new Exception("El monto del descuento debe ser numérico y entero."); }
                }
            }
        }

        /// <summary>
        /// Surcharge rate with the same 3-integer, 2-decimal limits as TasaDescuento. Its being
        /// non-empty switches on the empty check in MontoRecargo.
        /// </summary>
        public object TasaRecargo
        {
            get
            {
                if (_TasaRecargo == null)
                    _TasaRecargo = string.Empty;
                return _TasaRecargo;
            }
            set
            {
                int maximalongitudEnteros = 0;
                int maximalongitudDecimales = 0;

                int maximalongitudEnterosPermitida = 3;
                int maximalongitudDecimalesPermitida = 2;

                string mensajeEnteros = "La tasa de recargo no puede tener más de " + maximalongitudEnterosPermitida.ToString() + " enteros.";
                string mensajeDecimales = "La tasa de recargo no puede tener más de " + maximalongitudDecimalesPermitida.ToString() + " decimales";
                string mensajeTasaRecargo = "La tasa de recargo debe ser numérica.";


                value = (value ?? string.Empty).ToString().Replace(".", separador);
                string[] splited = value.ToString().Split(separador.ToCharArray());
                if (splited.GetLength(0) > 0)
                    maximalongitudEnteros = splited[0].Length;
                if (splited.GetLength(0) > 1)
                    maximalongitudDecimales = splited[1].Length;

                if (value == null)
                    _TasaRecargo = string.Empty;
                else if (value.ToString().Equals("null"))
                    _TasaRecargo = string.Empty;
                else if (value.ToString().Equals(""))
                    _TasaRecargo = string.Empty;
                else
                {
                    if (maximalongitudEnteros > maximalongitudEnterosPermitida)
                        throw new Exception(mensajeEnteros);
                    if (maximalongitudDecimales > maximalongitudDecimalesPermitida)
                        throw new Exception(mensajeDecimales);
                    try
                    {
                        decimal valor = decimal.Parse(value.ToString());
                        _TasaRecargo = valor.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeTasaRecargo); }
                }
            }
        }
        public object MontoRecargo
        {
            get
            {
                // As with MontoDescuento, the empty value is stored first, so only the first read
                // of a never-set amount can throw when a rate is present.
                if (_MontoRecargo == null)
                {
                    _MontoRecargo = string.Empty;
                    if (verificarValoresVacios)
                        if (TasaRecargo.ToString() != string.Empty)
                            throw new Exception("Se ha especificado una Tasa de recargo, por lo tanto el monto del recargo no puede estar vacío");
                }
                return _MontoRecargo;
            }
            set
            {
                int maximaLongitud = 18;
                // null and "null" clear the amount without checking TasaRecargo, and leave
                // string.Empty so the getter's check is skipped too.
                if (value == null)
                    _MontoRecargo = string.Empty;
                else if (value.ToString().Equals("null"))
                    _MontoRecargo = string.Empty;
                else if (value.ToString().Equals(""))
                {
                    _MontoRecargo = string.Empty;
                    // Depends on TasaRecargo having been assigned earlier; setting the rate after
                    // an empty amount does not trigger this rejection.
                    if (verificarValoresVacios)
                        if (TasaRecargo.ToString() != string.Empty)
                            throw new Exception("Se ha especificado una Tasa de recargo, por lo tanto el monto del recargo no puede estar vacío");
                }
                else
                {
                    try
                    {
                        // Parsed as a long and limited to 18 characters. Any failure, including
                        // the length exception, is reported with the catch's generic message.
                        long valor = Int64.Parse(value.ToString());
                        if (valor.ToString().Length > maximaLongitud)
                            throw new Exception("El monto del recargo no puede tener más de " + maximaLongitud.ToString() + " dígitos.");
                        _MontoRecargo = valor;
                    }
                    catch { throw new Exception("El monto del recargo debe ser numérico y entero."); }
                }
            }
        }

        /// <summary>
        /// Code of at most 6 characters, measured before trimming. "0" clears it just like null,
        /// "null" and "".
        /// </summary>
        public object CodigoImpuestoAdicional
        {
            get
            {
                if (_CodigoImpuestoAdicional == null)
                    _CodigoImpuestoAdicional = string.Empty;
                return _CodigoImpuestoAdicional;
            }
            set
            {
                int maximaLongitud = 6;
                if (value == null)
                    _CodigoImpuestoAdicional = string.Empty;
                else if (value.ToString().Equals("null"))
                    _CodigoImpuestoAdicional = string.Empty;
                else if (value.ToString().Equals("") || value.ToString() == "0")
                    _CodigoImpuestoAdicional = string.Empty;
                else
                {
                    if (value.ToString().Length > maximaLongitud)
                        throw new Exception("El código del impuesto adicional no puede tener más de " + maximaLongitud.ToString() + " carácteres");
                    else
                        _CodigoImpuestoAdicional = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// The getter throws only while the amount was never assigned. After null or "null" it
        /// returns string.Empty instead.
        /// </summary>
        public object MontoItem
        {
            get
            {
                if (_MontoItem == null)
                    throw new Exception("El monto del ítem de no puede estar vacío.");
                return _MontoItem;
            }
            set
            {
                int maximaLongitud = 18;
                if (value == null)
                    _MontoItem = string.Empty;
                else if (value.ToString().Equals("null"))
                    _MontoItem = string.Empty;
                else if (value.ToString().Equals(""))
                {
                    // The empty value is stored before the throw, so a rejected "" still leaves
                    // the amount empty and later reads do not throw.
                    _MontoItem = string.Empty;
                    if (verificarValoresVacios)
                        throw new Exception("El monto del ítem no puede estar vacío.");
                }
                else
                {
                    try
                    {
                        // Negatives are rejected, but the bare catch below replaces both that
                        // message and the length message with "debe ser numérico y entero"; for
                        // example, "-5" is reported as non-numeric.
                        long valor = Int64.Parse(value.ToString());
                        if (valor < 0)
                            throw new Exception("El monto del ítem no debe ser menor que cero.");
                        if (valor.ToString().Length > maximaLongitud)
                            throw new Exception("El monto del ítem no puede tener más de " + maximaLongitud.ToString() + " dígitos.");
                        _MontoItem = valor;
                    }
                    catch { throw new Exception("El monto del ítem debe ser numérico y entero."); }
                }
            }
        }

    }
}
