/*
 * Defines value holders for document discounts and surcharges, document references, a submission
 * cover with per-type subtotals, and a receipt set with its cover, and builds and reads the
 * receipt-set XML. Most fields are object properties whose setters check and normalize input: most
 * setters treat null and the text "null" as a clear, storing DBNull.Value or string.Empty;
 * enum-backed fields accept a member name, a defined number or a description; failures throw
 * System.Exception with a Spanish message. EnvioRecibos.crearEnvioRecibo reads its
 * EnvioRecibos_Caratula and DetalleRecibo list, builds each receipt that has no XML using the
 * set's certificate, then signs the whole set through Helper. leerEnvioReciboXML goes the other
 * way and runs parsed values through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace dte
{
    public class DTE_DescuentosRecargos
    {
        /// <summary>
        /// Read from Helper.Separador when the instance is created. Valor and ValorOtraMoneda
        /// replace every "." in their input with it before splitting and parsing. Valor also turns
        /// it back into "." when storing.
        /// </summary>
        private string separador = Helper.Separador;

        /// <summary>
        /// A backing field left null means the property was never set. Cleared input is stored as
        /// DBNull.Value or string.Empty, which the getters treat as set. So in this class a
        /// throwing getter throws only for a field that was never assigned.
        /// </summary>
        private object _NumeroLinea,
            _TipoMovimiento,
            _Glosa,
            _TipoValor,
            _Valor,
            _ValorOtraMoneda,
            _IndicadorExencion;

        /// <summary>
        /// Line number of the discount or surcharge. It is stored as an int from 0 to 99, or as
        /// DBNull.Value when cleared with null or "null".
        /// </summary>
        public object NumeroLinea
        {
            get
            {
                if (_NumeroLinea == null)
                    throw new System.Exception("El número de línea no puede estar vacío.");
                return _NumeroLinea;
            }
            set
            {
                int pPrecisionDigitosEnteros = 2;

                if (value == null)
                    _NumeroLinea = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _NumeroLinea = DBNull.Value;
                else
                {
                    // Empty text is rejected here, while null and "null" clear the field above.
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El número de línea no puede estar vacío.");

                    // Every exception inside this try is caught and replaced with the generic
                    // message, including the negative and digit-count checks, so callers only ever
                    // see that text. Example: "7" stores 7. "100" (three digits), "-3" and a
                    // non-number rejected by int.Parse all end with the same message.
                    try
                    {
                        var v = int.Parse(value.ToString());
                        if (v < 0)
                            throw new System.Exception("El número de línea no debe ser menor que cero.");
                        // The digit count acts as the upper bound. With a limit of 2, the largest
                        // accepted value is 99.
                        if (v.ToString().Length > pPrecisionDigitosEnteros)
                            throw new System.Exception("El número de línea no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " dígitos.");
                        _NumeroLinea = v;
                    }
                    catch
                    {
                        throw new System.Exception("El número de línea debe ser numérico, entero y menor a 100");
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a Tipos.TipoDescuentoRecargo member name, a defined numeric value, or a text
        /// that Tipos.GetValueFromDescription resolves. It stores the input text as given, not the
        /// resolved number.
        /// </summary>
        public object TipoMovimiento
        {
            get
            {
                if (_TipoMovimiento == null)
                    throw new System.Exception("El tipo de movimiento (descuento o recargo) no puede estar vacío.");
                return _TipoMovimiento;
            }
            set
            {
                int pPrecisionDigitosEnteros = 50;

                if (value == null)
                    _TipoMovimiento = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _TipoMovimiento = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("El tipo de movimiento (descuento o recargo) no puede estar vacío.");

                    // The 50-character limit is checked on the raw text before any enum
                    // resolution.
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El tipo de movimiento (descuento o recargo) no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");

                    // Check if it's the enum value.
                    var validType = false;
                    // Each branch fills parsedInt, but only validType decides the outcome, and the
                    // stored value is still value.ToString().
                    int parsedInt = 0;
                    Tipos.TipoDescuentoRecargo parsedEnum;

                    // Enum.TryParse also accepts numeric text. A defined number therefore resolves
                    // here. An undefined number passes TryParse but fails IsDefined, drops to the
                    // int.TryParse test, and fails IsDefined again in the last branch.
                    if (Enum.TryParse(value.ToString(), out parsedEnum) && Enum.IsDefined(typeof(Tipos.TipoDescuentoRecargo), parsedEnum))
                    {
                        parsedInt = (int)parsedEnum;
                        validType = true;
                    }

                    // Check if it's the enum index
                    else if (!int.TryParse(value.ToString(), out parsedInt))
                    {
                        try
                        {
                            parsedEnum = Tipos.GetValueFromDescription<Tipos.TipoDescuentoRecargo>(value.ToString());
                            parsedInt = (int)parsedEnum;
                            validType = true;
                        }
                        catch
                        {
                            // Do nothing
                        }
                    }

                    // It's an enum index
                    else
                    {
                        if (Enum.IsDefined(typeof(Tipos.TipoDescuentoRecargo), parsedInt))
                        {
                            validType = true;
                        }
                    }

                    // Unresolved input throws with this message directly, because this setter has
                    // no outer catch.
                    if (validType)
                        _TipoMovimiento = value.ToString();
                    else
                        throw new System.Exception("El valor proporcionado no corresponde a un tipo de movimiento");
                }
            }
        }

        /// <summary>
        /// Optional free text of up to 45 characters. Unset, null, "null" and empty input all read
        /// back as string.Empty.
        /// </summary>
        public object Glosa
        {
            get
            {
                if (_Glosa == null)
                    return string.Empty;
                else
                    return _Glosa;
            }
            set
            {
                int pPrecisionDigitosEnteros = 45;

                if (value == null)
                    _Glosa = string.Empty;
                else if (value.Equals("null"))
                    _Glosa = string.Empty;
                else if (value.Equals(""))
                    _Glosa = string.Empty;
                else
                {
                    // Length is measured before Trim, so surrounding spaces count toward the 45.
                    // For example, 45 letters plus one trailing space are rejected, even though
                    // the trimmed text would fit.
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("La glosa del tipo del descuento o recargo no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _Glosa = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Holds only "%" or "$" once set. null and "null" store string.Empty, so the getter throws
        /// only when the property was never assigned.
        /// </summary>
        public object TipoValor
        {
            get
            {
                if (_TipoValor == null)
                    throw new System.Exception("El tipo de valor no puede estar vacío.");
                return _TipoValor;
            }
            set
            {
                int pPrecisionDigitosEnteros = 20;

                if (value == null)
                    _TipoValor = string.Empty;
                else if (value.Equals("null"))
                    _TipoValor = string.Empty;
                else
                {
                    // Equals on the object compares a string by value, so only an empty string is
                    // caught here. An enum value passes on to the symbol mapping below.
                    if (value.Equals(""))
                        throw new System.Exception("El tipo de valor no puede estar vacío.");

                    // The 20-character limit applies to the text form, so an enum member is
                    // measured by its name.
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El tipo de valor no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");


                    // The symbol is stored either way: "%" or "$" as given, and an enum member as its
                    // symbol. Any other input must be a Tipos.TipoValor or its description, and every
                    // member other than Porcentaje is stored as "$".
                    if (value.ToString() == "%")
                        _TipoValor = "%";
                    else if (value.ToString() == "$")
                        _TipoValor = "$";
                    else if ((value is Tipos.TipoValor ? (Tipos.TipoValor)value : Tipos.GetValueFromDescription<Tipos.TipoValor>(value.ToString())) == Tipos.TipoValor.Porcentaje)
                        _TipoValor = "%";
                    else
                        _TipoValor = "$";
                }
            }
        }

        /// <summary>
        /// Non-negative amount with at most 16 integer digits and 2 decimals. It is stored as text
        /// with "." as the decimal mark. Unset, null and "null" read back as string.Empty.
        /// </summary>
        public object Valor
        {
            get
            {
                if (_Valor == null)
                    return string.Empty;
                else
                    return _Valor;
            }
            set
            {
                int pIntegersCount = 0;
                int pDecimalsCount = 0;
                int pIntegersLimit = 16;
                int pDecimalsLimit = 2;

                string pIntegersLimitMessage = "El valor del descuento o recargo no puede tener más de " + pIntegersLimit.ToString() + " enteros.";
                string pDecimalsLimitMessage = "El valor del descuento o recargo no puede tener más de " + pDecimalsLimit.ToString() + " decimales";
                string pNotNumericValueMessage = "El valor del descuento o recargo debe ser numérico.";
                string pZeroValueMessage = "El valor del descuento o recargo no puede ser menor que cero.";

                string pEmptyValueMessage = "El valor del descuento o recargo no puede estar vacío.";

                // From here on, value is a string, so the Equals checks below compare text.
                // Splitting on the separator puts the integer part first and the decimal part
                // second. Example: "1234.5" splits into "1234" and "5", giving 4 integer digits
                // and 1 decimal.
                value = value?.ToString().Replace(".", separador);
                var decimals = (value ?? string.Empty).ToString().Split(separador.ToCharArray());

                // Counts are taken before the null check. For null, the empty text splits into one
                // empty part, so both counts stay 0.
                if (decimals.GetLength(0) > 0)
                    pIntegersCount = decimals[0].Length;
                if (decimals.GetLength(0) > 1)
                    pDecimalsCount = decimals[1].Length;

                if (value == null)
                    _Valor = string.Empty;
                else if (value.ToString().Equals("null"))
                    _Valor = string.Empty;
                else
                {
                    // An empty amount is an error here, while ValorOtraMoneda treats it as a
                    // clear.
                    if (value.ToString().Equals(""))
                        throw new System.Exception(pEmptyValueMessage);

                    // Digit limits are checked on the raw text before decimal.Parse runs. A
                    // leading minus sign counts as an integer digit, and "12.345" is rejected for
                    // its 3 decimals without being parsed.
                    if (pIntegersCount > pIntegersLimit)
                        throw new System.Exception(pIntegersLimitMessage);
                    if (pDecimalsCount > pDecimalsLimit)
                        throw new System.Exception(pDecimalsLimitMessage);

                    try
                    {
                        // decimal.Parse reads the text with the current culture after "." has been
                        // replaced by separador. Only FormatException becomes the "numeric"
                        // message. The negative check's own exception and any other parse
                        // exception, such as an overflow, pass through unchanged.
                        var d = decimal.Parse(value.ToString());
                        if (d < 0)
                            throw new System.Exception(pZeroValueMessage);
                        // The decimal is formatted with the current culture, and separador in that
                        // text is replaced by ".". The stored amount uses a dot wherever the
                        // culture writes its decimal mark as separador. ValorOtraMoneda stores the
                        // decimal itself instead.
                        _Valor = d.ToString().Replace(separador, ".");
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(pNotNumericValueMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Parsed like Valor, but with 14 integer and 4 decimal digits, and empty text clears the
        /// field. A parsed value is kept as a decimal, so the getter returns either string.Empty or
        /// a boxed decimal.
        /// </summary>
        public object ValorOtraMoneda
        {
            get
            {
                if (_ValorOtraMoneda == null)
                    return string.Empty;
                else
                    return _ValorOtraMoneda;
            }
            set
            {
                int pIntegersCount = 0;
                int pDecimalsCount = 0;
                int pIntegersLimit = 14;
                int pDecimalsLimit = 4;

                string pIntegersLimitMessage = "El valor en otra moneda no puede tener más de " + pIntegersLimit.ToString() + " enteros.";
                string pDecimalsLimitMessage = "El valor en otra moneda no puede tener más de " + pDecimalsLimit.ToString() + " decimales";
                string pNotNumericValueMessage = "El valor en otra moneda debe ser numérico.";
                string pZeroValueMessage = "El valor en otra moneda no puede ser menor que cero.";

                value = value?.ToString().Replace(".", separador);
                var decimals = (value ?? string.Empty).ToString().Split(separador.ToCharArray());

                if (decimals.GetLength(0) > 0)
                    pIntegersCount = decimals[0].Length;
                if (decimals.GetLength(0) > 1)
                    pDecimalsCount = decimals[1].Length;

                if (value == null)
                    _ValorOtraMoneda = string.Empty;
                else if (value.ToString().Equals("null"))
                    _ValorOtraMoneda = string.Empty;
                else if (value.ToString().Equals(""))
                    _ValorOtraMoneda = string.Empty;
                else
                {
                    // As in Valor, the limits apply to the text before parsing. "123.45678" has 5
                    // decimals and fails here.
                    if (pIntegersCount > pIntegersLimit)
                        throw new System.Exception(pIntegersLimitMessage);
                    if (pDecimalsCount > pDecimalsLimit)
                        throw new System.Exception(pDecimalsLimitMessage);

                    try
                    {
                        var d = decimal.Parse(value.ToString());
                        if (d < 0)
                            throw new System.Exception(pZeroValueMessage);
                        _ValorOtraMoneda = d;
                    }
                    catch (FormatException)
                    {
                        throw new System.Exception(pNotNumericValueMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Optional. null, "null", empty text and "0" all store string.Empty. Any other input must
        /// resolve to a Tipos.IndicadorExencion by name, defined number or description, and the
        /// original text is stored, not the resolved number.
        /// </summary>
        public object IndicadorExencion
        {
            get
            {
                if (_IndicadorExencion == null)
                    return string.Empty;
                else
                    return _IndicadorExencion;
            }
            set
            {
                if (value == null)
                    _IndicadorExencion = string.Empty;
                else if (value.ToString().Equals("null"))
                    _IndicadorExencion = string.Empty;
                else if (value.ToString().Equals("") || value.ToString() == "0")
                    _IndicadorExencion = string.Empty;

                else
                {
                    // Check if it's the enum value.
                    var validType = false;
                    int parsedInt = 0;
                    Tipos.IndicadorExencion parsedEnum;

                    // Uses the same three-step resolution as TipoMovimiento: first a name or
                    // defined number, then the integer check, then the description lookup.
                    if (Enum.TryParse(value.ToString(), out parsedEnum) && Enum.IsDefined(typeof(Tipos.IndicadorExencion), parsedEnum))
                    {
                        parsedInt = (int)parsedEnum;
                        validType = true;
                    }

                    // Check if it's the enum index
                    else if (!int.TryParse(value.ToString(), out parsedInt))
                    {
                        try
                        {
                            parsedEnum = Tipos.GetValueFromDescription<Tipos.IndicadorExencion>(value.ToString());
                            parsedInt = (int)parsedEnum;
                            validType = true;
                        }
                        catch
                        {
                            // Do nothing
                        }
                    }

                    // It's an enum index
                    else
                    {
                        if (Enum.IsDefined(typeof(Tipos.IndicadorExencion), parsedInt))
                        {
                            validType = true;
                        }
                    }

                    // An unresolved value throws this message directly, since there is no outer
                    // catch in this setter.
                    if (validType)
                        _IndicadorExencion = value.ToString();
                    else
                        throw new System.Exception("El valor proporcionado no corresponde a un indicador de exencion");
                }
            }
        }
    }

    /// <summary>
    /// Holds one reference to another document. Required fields throw from their getters when never
    /// set. Optional fields turn an unset value into string.Empty when read.
    /// </summary>
    public class DTE_ReferenciaDocumento
    {
        private object _NumeroLineaReferencia,
                        _TipoDocumentoReferencia,
                        _IndicadorGlobal,
                        _FolioReferencia,
                        _RUTOtroContribuyente,
                        _FechaReferencia,
                        _CodigoReferencia,
                        _RazonReferencia,
                        _IdentificacionAdicionalOtroContribuyente;

        /// <summary>
        /// Only CodigoReferencia reads this flag. When it is false, an unset or empty code no
        /// longer throws. The constructor always overwrites this initial value.
        /// </summary>
        private bool verificarValoresVacios = true;

        public DTE_ReferenciaDocumento(bool verificarValoresVacios)
        {
            this.verificarValoresVacios = verificarValoresVacios;
        }

        /// <summary>
        /// Max size: 2 - Num [1..40]
        /// </summary>
        public object NumeroLineaReferencia
        {
            // Throws only when the field was never set. Assigning null or "null" stores
            // string.Empty, which reads back without error.
            get
            {
                if (_NumeroLineaReferencia == null)
                    throw new System.Exception("El número de linea de la referencia no puede estar vacío.");
                return _NumeroLineaReferencia;
            }
            set
            {
                int pPrecisionDigitosEnteros = 2;

                if (value == null)
                    _NumeroLineaReferencia = string.Empty;

                else if (value.ToString().Equals("null"))
                    _NumeroLineaReferencia = string.Empty;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El número de linea de la referencia no puede estar vacío.");

                    // Every exception in the try is replaced by the generic message, including the
                    // check against 40. short.Parse throws OverflowException for text outside the
                    // short range, and that is caught the same way. Example: "41" fails the range
                    // check, while "12" is stored as the int 12.
                    try
                    {
                        int v = short.Parse(value.ToString());
                        if (v > 40)
                            throw new System.Exception("El número de linea de la referencia no puede ser mayor a 40");
                        if (v.ToString().Length > pPrecisionDigitosEnteros)
                            throw new System.Exception("El número de linea de la referencia no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " dígitos.");
                        _NumeroLineaReferencia = v;
                    }
                    catch
                    {
                        throw new System.Exception("El número de linea de la referencia debe ser numérico, entero y menor a 100");
                    }
                }
            }
        }


        /// <summary>
        /// Puede ser de tipo Tipos.TipoDT o string
        /// </summary>
        public object TipoDocumentoReferencia
        {
            // Throws only when the field was never set. The setter rejects null, blank text and
            // "null" outright, so once set the field holds either an int or a string of at most 3
            // characters.
            get
            {
                if (_TipoDocumentoReferencia == null)
                    throw new System.Exception("El tipo de documento de referencia no puede estar vacío.");
                return _TipoDocumentoReferencia;
            }
            set
            {
                if (value == null || string.IsNullOrWhiteSpace(value?.ToString()) || value.ToString().Equals("null"))
                    throw new Exception("El Tipo de Documento de Referencia es obligatorio y no puede estar vacío.");


                Tipos.TipoDT parsedEnum;
                bool isnumber = false;
                int parsedInt = 0;

                // Surrounding whitespace is removed before both the enum lookup and the length
                // check.
                string docType = value.ToString().Trim();

                // Check if it's the enum value.
                if (Enum.TryParse(docType, out parsedEnum) && Enum.IsDefined(typeof(Tipos.TipoDT), parsedEnum))
                {
                    parsedInt = (int)parsedEnum;
                    isnumber = true;
                }

                // Check if it's the enum index
                else if (!int.TryParse(docType, out parsedInt))
                {
                    try
                    {
                        parsedEnum = Tipos.GetValueFromDescription<Tipos.TipoDT>(docType);
                        parsedInt = (int)parsedEnum;
                        isnumber = true;
                    }
                    catch
                    {
                        // Do nothing
                    }
                }

                // It's an enum index
                else
                {
                    if (Enum.IsDefined(typeof(Tipos.TipoDT), parsedInt))
                    {
                        isnumber = true;
                    }
                }

                // A resolved type is stored as its int value, and anything else falls back to the
                // trimmed text. Example: "999", if it is not a defined member, parses as an int
                // but fails IsDefined, so it is stored as the string "999". "1000" is rejected for
                // its length.
                if (isnumber)
                    _TipoDocumentoReferencia = parsedInt;
                else
                {
                    if (docType.Length > 3)
                        throw new System.Exception("El tipo de documento de referencia no puede tener más de 3 carácteres");
                    _TipoDocumentoReferencia = docType;
                }
            }
        }


        /// <summary>
        /// Max size: 1 [0..1]
        /// </summary>
        public object IndicadorGlobal
        {
            // Reading an unset value writes string.Empty into the field as a side effect.
            get
            {
                if (_IndicadorGlobal == null)
                    _IndicadorGlobal = string.Empty;
                return _IndicadorGlobal;
            }
            set
            {
                int pPrecisionDigitosEnteros = 1;

                if (value == null)
                    _IndicadorGlobal = string.Empty;
                else if (value.Equals("null"))
                    _IndicadorGlobal = string.Empty;
                else if (value.Equals(""))
                    _IndicadorGlobal = string.Empty;
                else
                {
                    // At most one character, counted before Trim. So " 1" is rejected even though
                    // it trims to "1".
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El indicador global no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _IndicadorGlobal = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Max size: 18 (num. Doc Reference)
        /// </summary>
        public object FolioReferencia
        {
            get
            {
                if (_FolioReferencia == null)
                    throw new System.Exception("El folio de la referencia no puede estar vacío.");
                return _FolioReferencia;
            }
            // null and "null" store string.Empty, so the getter throws only for a folio that was
            // never assigned, while empty text is rejected here. The 18-character limit is counted
            // before Trim.
            set
            {
                int pPrecisionDigitosEnteros = 18;

                if (value == null)
                    _FolioReferencia = string.Empty;
                else if (value.Equals("null"))
                    _FolioReferencia = string.Empty;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("El folio de la referencia no puede estar vacío.");

                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El folio de la referencia no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _FolioReferencia = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Max size 10
        /// </summary>
        public object RUTOtroContribuyente
        {
            // Optional. Unset, null, "null" and empty input all read back as string.Empty, and
            // reading an unset value writes string.Empty into the field.
            get
            {
                if (_RUTOtroContribuyente == null)
                    _RUTOtroContribuyente = string.Empty;
                return _RUTOtroContribuyente;
            }
            set
            {
                int pPrecisionDigitosEnteros = 10;

                if (value == null)
                    _RUTOtroContribuyente = string.Empty;
                else if (value.Equals("null"))
                    _RUTOtroContribuyente = string.Empty;
                else if (value.Equals(""))
                    _RUTOtroContribuyente = string.Empty;
                else
                {
                    // The 10-character limit is counted on the untrimmed text.
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El RUT del otro contribuyente no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _RUTOtroContribuyente = value.ToString().Trim();
                }
            }
        }


        /// <summary>
        /// Max size 20
        /// </summary>
        public object IdentificacionAdicionalOtroContribuyente
        {
            // Handled like RUTOtroContribuyente, with a 20-character limit.
            get
            {
                if (_IdentificacionAdicionalOtroContribuyente == null)
                    _IdentificacionAdicionalOtroContribuyente = string.Empty;
                return _IdentificacionAdicionalOtroContribuyente;
            }
            set
            {
                int pPrecisionDigitosEnteros = 20;

                if (value == null)
                    _IdentificacionAdicionalOtroContribuyente = string.Empty;
                else if (value.Equals("null"))
                    _IdentificacionAdicionalOtroContribuyente = string.Empty;
                else if (value.Equals(""))
                    _IdentificacionAdicionalOtroContribuyente = string.Empty;
                else
                {
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El identificador adicional del otro contribuyente no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _IdentificacionAdicionalOtroContribuyente = value.ToString().Trim();
                }
            }
        }

        public object FechaReferencia
        {
            get
            {
                if (_FechaReferencia == null)
                    throw new System.Exception("La fecha del documento de refencia no puede estar vacía.");
                return _FechaReferencia;
            }
            // null and "null" store string.Empty, so the getter throws only when the field was
            // never assigned. Empty text throws before the "null" test is reached.
            set
            {
                if (value == null)
                    _FechaReferencia = string.Empty;
                else
                {

                    if (value.Equals(""))
                        throw new System.Exception("La fecha del documento de refencia no puede estar vacía.");

                    if (value.Equals("null"))
                        _FechaReferencia = string.Empty;
                    else
                    {
                        try
                        {
                            // Any text DateTime.Parse accepts under the current culture is
                            // rewritten as yyyy-MM-dd, and any time part is dropped. Every parse
                            // failure becomes the format message.
                            _FechaReferencia = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            throw new System.Exception("La fecha del documento de refencia debe estar en formato Datetime");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Max size: 1 (Tipos.CodigoReferencia: 1,2,3)
        /// </summary>
        public object CodigoReferencia
        {
            // With verificarValoresVacios false, an unset code reads back as string.Empty instead
            // of throwing.
            get
            {
                if (_CodigoReferencia == null)
                {
                    _CodigoReferencia = string.Empty;
                    if (verificarValoresVacios)
                        throw new System.Exception("El código de referencia no puede estar vacío.");
                }
                return _CodigoReferencia;
            }
            // null and "null" store string.Empty. Empty text throws only when
            // verificarValoresVacios is true; otherwise it leaves the previous value unchanged.
            set
            {
                if (value == null)
                    _CodigoReferencia = _CodigoReferencia = string.Empty;

                else if (value.ToString().Equals("null"))
                    _CodigoReferencia = string.Empty;
                else if (value.ToString().Equals(""))
                {
                    if (verificarValoresVacios)
                        throw new System.Exception("El código de referencia no puede estar vacío.");
                }
                else
                {
                    // A resolved code is stored as its int value. The outer catch replaces every
                    // failure, including the "not a codigo" exception thrown at the end of this
                    // block, with the generic numeric message.
                    try
                    {
                        // Check if it's the enum value.
                        var validType = false;
                        int parsedInt = 0;
                        Tipos.CodigoReferencia parsedEnum;

                        if (Enum.TryParse(value.ToString(), out parsedEnum) && Enum.IsDefined(typeof(Tipos.CodigoReferencia), parsedEnum))
                        {
                            parsedInt = (int)parsedEnum;
                            validType = true;
                        }

                        // Check if it's the enum index
                        else if (!int.TryParse(value.ToString(), out parsedInt))
                        {
                            try
                            {
                                parsedEnum = Tipos.GetValueFromDescription<Tipos.CodigoReferencia>(value.ToString());
                                parsedInt = (int)parsedEnum;
                                validType = true;
                            }
                            catch
                            {
                                // Do nothing
                            }
                        }

                        // It's an enum index
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.CodigoReferencia), parsedInt))
                            {
                                validType = true;
                            }
                        }

                        if (validType)
                            _CodigoReferencia = parsedInt;
                        else
                            throw new System.Exception("El valor proporcionado no corresponde a un codigo de referencia");

                    }
                    catch
                    {
                        throw new System.Exception("El código de referencia debe ser numérico, entero y menor a 10");
                    }


                }
            }
        }  

        /// <summary>
        /// Max size: 90
        /// </summary>
        public object RazonReferencia
        {
            get
            {
                if (_RazonReferencia == null)
                    _RazonReferencia = string.Empty;
                return _RazonReferencia;
            }
            // Text longer than 90 characters is cut to its first 90 and then trimmed, instead of
            // being rejected. If the cut ends in spaces, the stored reason is shorter than 90.
            set
            {
                int pPrecisionDigitosEnteros = 90;

                if (value == null)
                    _RazonReferencia = string.Empty;
                else if (value.Equals("null"))
                    _RazonReferencia = string.Empty;
                else if (value.Equals(""))
                    _RazonReferencia = string.Empty;
                else if (value.ToString().Length > pPrecisionDigitosEnteros)
                    _RazonReferencia = value.ToString().Substring(0, pPrecisionDigitosEnteros).Trim();
                else
                    _RazonReferencia = value.ToString().Trim();
            }
        }

    }

    /// <summary>
    /// Cover data for a submission: plain string RUT and resolution fields, a list of per-type
    /// subtotals, and two date fields normalized to text.
    /// </summary>
    public class EnvioDTE_Caratula
    {
        private object _TimeStamp,
           _FechaResolucion;


        public string RutEmisor { get; set; }
        public string RutEnvia { get; set; }
        public string RutReceptor { get; set; }
        public string NumeroResolucion { get; set; }

        public List<EnvioDTE_CaratulaSubTotales> Subtotales { get; set; }

        /// <summary>
        /// An unset timestamp takes the local time of the first read and keeps it, so later reads
        /// return the same text. After null, "null" or DBNull.Value is assigned, the getter returns
        /// DBNull.Value instead.
        /// </summary>
        public object TimeStamp
        {
            get
            {
                if (_TimeStamp == null)
                    _TimeStamp = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                return _TimeStamp;
            }
            set
            {
                if (value == null)
                    _TimeStamp = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("La marca de tiempo del Envio DTE no puede estar vacía.");

                    if (value == DBNull.Value || value.Equals("null"))
                        _TimeStamp = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Any text DateTime.Parse accepts under the current culture is
                            // rewritten in the yyyy-MM-ddTHH:mm:ss pattern. A failure of any kind
                            // becomes the format message.
                            _TimeStamp = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch
                        {
                            throw new System.Exception("La marca de tiempo del Envio DTE debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unset or cleared values read as DBNull.Value. A set value is date-only yyyy-MM-dd text,
        /// and any time part is dropped.
        /// </summary>
        public object FechaResolucion
        {
            get
            {
                if (_FechaResolucion == null)
                    return DBNull.Value;
                else
                    return _FechaResolucion;
            }
            set
            {
                if (value == null)
                    _FechaResolucion = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("La fecha de resolución del SII no puede estar vacía.");

                    if (value == DBNull.Value || value.Equals("null"))
                        _FechaResolucion = DBNull.Value;
                    else
                    {
                        try
                        {
                            _FechaResolucion = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            throw new System.Exception("La fecha de resolución del SII debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// One subtotal line of the cover: a document type and its count. Both return DBNull.Value
    /// until set.
    /// </summary>
    public class EnvioDTE_CaratulaSubTotales
    {
        private object _TipoDTE,
        _CantidadDocumentos;

        /// <summary>
        /// Max. 5 enteros
        /// </summary>
        public object TipoDTE
        {
            get
            {
                if (_TipoDTE == null)
                    return DBNull.Value;
                else
                    return _TipoDTE;
            }
            // Resolves the input against Tipos.TipoDTE by name, defined number or description, and
            // stores the number as a short. The closing catch turns every failure, including an
            // unknown type, into the generic numeric message.
            set
            {
                if (value == null)
                    _TipoDTE = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TipoDTE = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El tipo de documento no puede estar vacío.");

                    try
                    {
                        // Check if it's the enum value.
                        var validType = false;
                        int parsedInt = 0;
                        Tipos.TipoDTE parsedEnum;

                        if (Enum.TryParse(value.ToString(), out parsedEnum) && Enum.IsDefined(typeof(Tipos.TipoDTE), parsedEnum))
                        {
                            parsedInt = (int)parsedEnum;
                            validType = true;
                        }

                        // Check if it's the enum index
                        else if (!int.TryParse(value.ToString(), out parsedInt))
                        {
                            try
                            {
                                parsedEnum = Tipos.GetValueFromDescription<Tipos.TipoDTE>(value.ToString());
                                parsedInt = (int)parsedEnum;
                                validType = true;
                            }
                            catch
                            {
                                // Do nothing
                            }
                        }

                        // It's an enum index
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.TipoDTE), parsedInt))
                            {
                                validType = true;
                            }
                        }

                        if (validType)
                            _TipoDTE = (short)parsedInt;
                        else
                            throw new System.Exception("El valor proporcionado no corresponde a un tipo DTE");
                    }
                    catch (Exception)
                    {
                        throw new System.Exception("El tipo de documento debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        /// <summary>
        /// Max. 5 enteros
        /// </summary>
        public object CantidadDocumentos
        {
            get
            {
                if (_CantidadDocumentos == null)
                    return DBNull.Value;
                else
                    return _CantidadDocumentos;
            }
            // short.Parse limits the count to the short range, so anything above 32767 throws
            // OverflowException. That, negative values and non-numbers all become the generic
            // message. The result is stored as an int.
            set
            {
                int pPrecisionDigitosEnteros = 5;

                if (value == null)
                    _CantidadDocumentos = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentos = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("La cantidad de documentos del subtotal del envio no puede estar vacía.");

                    try
                    {
                        int v = short.Parse(value.ToString());
                        if (v < 0)
                            throw new System.Exception("La cantidad de documentos del subtotal del envio no debe ser menor que cero.");
                        if (v.ToString().Length > pPrecisionDigitosEnteros)
                            throw new System.Exception("La cantidad de documentos del subtotal del envio no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " dígitos.");
                        _CantidadDocumentos = v;
                    }
                    catch (Exception)
                    {
                        throw new System.Exception("La cantidad de documentos del subtotal del envio debe ser numérica, entera y menor a 32000");
                    }
                }
            }
        }
    }

    /// <summary>
    /// A set of receipts: its cover, its receipt details, the signing certificate and, after
    /// creation or reading, the XML both as text and as an XmlDocument.
    /// </summary>
    public class EnvioRecibos
    {
        private object _IDEnvioRecibo;

        public string EnvioReciboXML { get; set; }
        public XmlDocument EnvioReciboXMLDoc { get; set; }
        public X509Certificate2 Certificado { get; set; }
        public EnvioRecibos_Caratula Caratula { get; set; }
        public List<DetalleRecibo> DetalleRecibos { get; set; }

        /// <summary>
        /// Written as the SetRecibos ID attribute and passed to the signing helper. Unset or
        /// cleared values read as DBNull.Value.
        /// </summary>
        public object IDEnvioRecibo
        {
            get
            {
                if (_IDEnvioRecibo == null)
                    return DBNull.Value;
                else
                    return _IDEnvioRecibo;
            }
            set
            {
                int pPrecisionDigitosEnteros = 100;

                if (value == null)
                    _IDEnvioRecibo = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _IDEnvioRecibo = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("El ID del envio recibo no puede estar vacío.");

                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El ID del envio recibo no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");


                    // The 100-character limit is checked first, then each space becomes a hyphen.
                    // For example, "SET 01" is stored as "SET-01".
                    _IDEnvioRecibo = value.ToString().Replace(" ", "-").Trim();
                }
            }
        }

        /// <summary>
        /// Builds the receipt-set XML from envRecb, signs it with envRecb.Certificado, and stores
        /// the signed result on this instance, which is a different object unless envRecb is this.
        /// Caratula and DetalleRecibos must be non-null on envRecb. FechaFirma fills itself with
        /// the current time if never set.
        /// </summary>
        public XmlDocument crearEnvioRecibo(EnvioRecibos envRecb)
        {
            // The certificate is checked first, because both the final signature and any receipt
            // built below need it.
            if (envRecb.Certificado == null)
                throw new Exception("Debe incluir el certificado junto con el EnvioRecibos");

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            sb.AppendLine("<EnvioRecibos xmlns=\"http://www.sii.cl/SiiDte\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.sii.cl/SiiDte EnvioRecibos_v10.xsd\" version=\"1.0\">");
            // An unset ID prints as an empty attribute, because DBNull.Value converts to an empty
            // string. The same value is passed to Helper.FirmarDocumentoXml below.
            sb.AppendLine("<SetRecibos ID=\"" + envRecb.IDEnvioRecibo?.ToString() + "\">");
            sb.AppendLine("<Caratula version=\"1.0\">");
            // Both RUTs are written as they are. An unset RUT renders as an empty element.
            sb.AppendLine("<RutResponde>" + envRecb.Caratula.RutResponde?.ToString() + "</RutResponde>");
            sb.AppendLine("<RutRecibe>" + envRecb.Caratula.RutRecibe?.ToString() + "</RutRecibe>");
            // DBNull.Value converts to an empty string, so a contact field that was never set, or
            // that was cleared, omits its element entirely. Calling ToString on a null field here
            // would throw.
            if (envRecb.Caratula.NombreContacto.ToString() != string.Empty)
                sb.AppendLine("<NmbContacto>" + Helper.ConvertirCaracterXML(envRecb.Caratula.NombreContacto.ToString()) + "</NmbContacto>");
            if (envRecb.Caratula.FonoContacto.ToString() != string.Empty)
                sb.AppendLine("<FonoContacto>" + Helper.ConvertirCaracterXML(envRecb.Caratula.FonoContacto.ToString()) + "</FonoContacto>");
            if (envRecb.Caratula.MailContacto.ToString() != string.Empty)
                sb.AppendLine("<MailContacto>" + Helper.ConvertirCaracterXML(envRecb.Caratula.MailContacto.ToString()) + "</MailContacto>");
            // Reading FechaFirma stamps the current local time if it was never set, so the cover
            // carries a timestamp unless it was explicitly cleared.
            sb.AppendLine("<TmstFirmaEnv>" + envRecb.Caratula.FechaFirma?.ToString() + "</TmstFirmaEnv>");
            sb.AppendLine("</Caratula>");

            // Crear los detalles de los recibos
            foreach (var detRecb in envRecb.DetalleRecibos)
            {
                // A blank line goes before every receipt except the first. IndexOf finds each
                // receipt's first position in the list.
                if (envRecb.DetalleRecibos.IndexOf(detRecb) > 0)
                    sb.AppendLine("");

                // Si no existe el XML del recibo, armarlo primero
                if (detRecb.ReciboXML == null)
                {
                    detRecb.Certificado = envRecb.Certificado; // Se necesita para firmar el XML
                    detRecb.crearReciboXML(detRecb);
                }

                // ReciboXML is appended as raw text, so it must be a well-formed element, or
                // LoadXml below throws. A receipt that already has XML is reused without being
                // rebuilt or re-signed.
                sb.Append(detRecb.ReciboXML);
            }

            sb.AppendLine("</SetRecibos>");
            sb.AppendLine("</EnvioRecibos>");

            var xmlSoporte = new XmlDocument();
            // Whitespace is kept exactly as built, so the loaded document, the signing call and
            // the OuterXml saved below all share the same text layout, including the blank lines
            // between receipts.
            xmlSoporte.PreserveWhitespace = true;
            xmlSoporte.LoadXml(sb.ToString());

            // La firma se pone dentro de la etiqueta <SetRecibos>
            Helper.FirmarDocumentoXml(ref xmlSoporte, envRecb.Certificado, envRecb.IDEnvioRecibo.ToString());
            // Both forms are saved on this instance after the signing call, from the document that
            // the helper received by reference.
            EnvioReciboXMLDoc = xmlSoporte;
            EnvioReciboXML = xmlSoporte.OuterXml;
            return xmlSoporte;

        }

        /// <param name="soloXML">Si true, sólo deserializa el xml sin preocuparse del contenido visual</param>
        public EnvioRecibos leerEnvioReciboXML(string envioReciboXML, bool soloXML)
        {
            // Parses the text into a new EnvioRecibos and returns it, leaving this instance
            // unchanged. With soloXML true, only the two XML fields are filled, and the cover,
            // details and ID stay unset.
            var docEnvRecb = new XmlDocument();
            docEnvRecb.PreserveWhitespace = true;
            docEnvRecb.LoadXml(envioReciboXML);

            XmlNamespaceManager xmlnm = new XmlNamespaceManager(docEnvRecb.NameTable);
            // The "sii" prefix is bound to whatever namespace the root element uses, so the XPath
            // queries below follow the document's own namespace.
            xmlnm.AddNamespace("sii", docEnvRecb.DocumentElement.NamespaceURI);

            EnvioRecibos env = new EnvioRecibos();
            env.EnvioReciboXML = docEnvRecb.OuterXml;
            env.EnvioReciboXMLDoc = docEnvRecb;

            if (!soloXML)
            {
                // nodeList holds the root element, and Helper.BuscarNodoPorNombre finds each named
                // node starting from it.
                var nodeList = docEnvRecb.SelectNodes("/sii:*", xmlnm);
                // Values go through the property setters, so they get the same length checks,
                // trimming and space-to-hyphen replacement as values set in code. An over-long
                // value throws here.
                env.IDEnvioRecibo = Helper.BuscarNodoPorNombre(nodeList, "SetRecibos").Attributes["ID"].Value;

                env.Caratula = new EnvioRecibos_Caratula();
                env.Caratula.RutResponde = Helper.BuscarNodoPorNombre(nodeList, "RutResponde").InnerText;
                env.Caratula.RutRecibe = Helper.BuscarNodoPorNombre(nodeList, "RutRecibe").InnerText;
                // Contact elements are optional, so each is read only when found. A missing one
                // stays unset and reads back as DBNull.Value.
                if (Helper.BuscarNodoPorNombre(nodeList, "NmbContacto") != null) env.Caratula.NombreContacto = Helper.BuscarNodoPorNombre(nodeList, "NmbContacto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "FonoContacto") != null) env.Caratula.FonoContacto = Helper.BuscarNodoPorNombre(nodeList, "FonoContacto").InnerText;
                if (Helper.BuscarNodoPorNombre(nodeList, "MailContacto") != null) env.Caratula.MailContacto = Helper.BuscarNodoPorNombre(nodeList, "MailContacto").InnerText;
                env.Caratula.FechaFirma = Helper.BuscarNodoPorNombre(nodeList, "TmstFirmaEnv").InnerText;

                List<DetalleRecibo> det = new List<DetalleRecibo>();

                // Only Recibo elements under SetRecibos under an EnvioRecibos element are taken,
                // in document order. Each one is parsed from its own OuterXml by a fresh
                // DetalleRecibo.
                foreach (XmlNode node in docEnvRecb.SelectNodes(".//sii:EnvioRecibos/sii:SetRecibos/sii:Recibo", xmlnm))
                {
                    det.Add(new DetalleRecibo().leerReciboXML(node.OuterXml, false));
                }

                env.DetalleRecibos = det;
            }

            return env;
        }
    }

    /// <summary>
    /// Cover of a receipt set. Every getter except FechaFirma returns DBNull.Value for a field that
    /// was never set or was cleared. crearEnvioRecibo reads each field through ToString.
    /// </summary>
    public class EnvioRecibos_Caratula
    {
        private object _RutResponde,
            _RutRecibe,
            _NombreContacto,
            _FonoContacto,
            _MailContacto,
            _FechaFirma;

        public object RutResponde
        {
            get
            {
                if (_RutResponde == null)
                    return DBNull.Value;
                else
                    return _RutResponde;
            }
            // null, "null" and DBNull.Value clear the field, and empty text throws. Up to 10
            // characters are kept after Trim, counted before trimming.
            set
            {
                int pPrecisionDigitosEnteros = 10;

                if (value == null)
                    _RutResponde = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _RutResponde = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("El rut responde (receptor DTE) no puede estar vacío.");

                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El rut responde (receptor DTE) no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _RutResponde = value.ToString().Trim();
                }
            }
        }

        public object RutRecibe
        {
            get
            {
                if (_RutRecibe == null)
                    return DBNull.Value;
                else
                    return _RutRecibe;
            }
            // Follows the same rules as RutResponde, with the same 10-character limit.
            set
            {
                int pPrecisionDigitosEnteros = 10;

                if (value == null)
                    _RutRecibe = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _RutRecibe = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("El rut recibe (emisor DTE) no puede estar vacío.");

                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El rut recibe (emisor DTE) no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _RutRecibe = value.ToString().Trim();
                }
            }
        }

        public object NombreContacto
        {
            get
            {
                if (_NombreContacto == null)
                    return DBNull.Value;
                else
                    return _NombreContacto;
            }
            // Optional. Empty text clears the field just as null does, which leaves the element
            // out of the built XML. The 40-character limit is counted before Trim.
            set
            {
                int pPrecisionDigitosEnteros = 40;

                if (value == null)
                    _NombreContacto = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _NombreContacto = DBNull.Value;
                else if (value.Equals(""))
                    _NombreContacto = DBNull.Value;
                else
                {
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El nombre del contacto no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _NombreContacto = value.ToString().Trim();
                }
            }
        }

        public object FonoContacto
        {
            get
            {
                if (_FonoContacto == null)
                    return DBNull.Value;
                else
                    return _FonoContacto;
            }
            // Handled like NombreContacto, also with a 40-character limit.
            set
            {
                int pPrecisionDigitosEnteros = 40;

                if (value == null)
                    _FonoContacto = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _FonoContacto = DBNull.Value;
                else if (value.Equals(""))
                    _FonoContacto = DBNull.Value;
                else
                {
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El fono de contacto no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _FonoContacto = value.ToString().Trim();
                }
            }
        }

        public object MailContacto
        {
            get
            {
                if (_MailContacto == null)
                    return DBNull.Value;
                else
                    return _MailContacto;
            }
            // Handled like NombreContacto, with an 80-character limit.
            set
            {
                int pPrecisionDigitosEnteros = 80;

                if (value == null)
                    _MailContacto = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _MailContacto = DBNull.Value;
                else if (value.Equals(""))
                    _MailContacto = DBNull.Value;
                else
                {
                    if (value.ToString().Length > pPrecisionDigitosEnteros)
                        throw new System.Exception("El email de contacto no puede tener más de " + pPrecisionDigitosEnteros.ToString() + " carácteres");
                    _MailContacto = value.ToString().Trim();
                }
            }
        }

        public object FechaFirma
        {
            // An unset value takes the local time of the first read and keeps it. A set built
            // without a signing time therefore gets the time crearEnvioRecibo first reads this
            // property.
            get
            {
                if (_FechaFirma == null)
                    _FechaFirma = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                return _FechaFirma;
            }
            set
            {
                if (value == null)
                    _FechaFirma = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new System.Exception("La fecha de la firma no puede estar vacía.");

                    if (value == DBNull.Value || value.Equals("null"))
                        _FechaFirma = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Parsed with the current culture and rewritten in the
                            // yyyy-MM-ddTHH:mm:ss pattern. Any failure becomes the format message.
                            _FechaFirma = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch
                        {
                            throw new System.Exception("La fecha de la firma debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }
    }
}
