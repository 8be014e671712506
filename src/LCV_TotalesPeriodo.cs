/*
 * Holds the totals for one period as loosely typed values, and checks and normalises each value
 * when it is assigned. Every scalar property takes an object and converts it to text. It then
 * stores DBNull.Value for null or the text "null", or else a parsed int or long, a decimal's text,
 * or an enum code. Bad input raises System.Exception, which usually carries the specific reason as
 * InnerException. Getters are either required, which throw while the field was never assigned, or
 * optional, which return DBNull.Value. TotalMontoIVAUsoComun and TotalMontoIVARetenidoParcial read
 * the raw fields behind TipoImpuesto and CantidadDocumentosIVARetenidoParcial, so the order of
 * sets and reads changes what they accept.
 */
using System;
using System.Collections.Generic;

namespace dte
{
    /// <summary>
    /// Has no behaviour beyond its property accessors. A new instance starts with every field null.
    /// TipoDocumento, CantidadTotalDocumentos, TotalMontoExento, TotalMontoNeto, TotalMontoIVA and
    /// TotalMontoTotal therefore throw on read until their setters have run. TipoImpuesto reads as
    /// 1 and the remaining scalars read as DBNull.Value.
    /// </summary>
    public class LCV_TotalesPeriodo
    {
        /// <summary>
        /// The backing fields are typed object so that one field can mean three states: null (never
        /// assigned), DBNull.Value (cleared through null or "null"), or a boxed number or string.
        /// Any code that reads these values has to test for DBNull.Value before casting.
        /// </summary>
        private object _TipoDocumento;
        private object _TipoImpuesto;
        /// <summary>
        /// Counts are boxed as different types depending on their setter. CantidadTotalDocumentos,
        /// CantidadTotalAnulado, CantidadDocumentosExentos and CantidadDocumentosIVAUsoComun hold
        /// int. The other counts hold long. Unboxing to the wrong numeric type throws
        /// InvalidCastException, so a reader must know which kind each field carries.
        /// </summary>
        private object _CantidadTotalDocumentos;
        private object _CantidadTotalAnulado;
        private object _CantidadDocumentosExentos;
        /// <summary>
        /// Amount fields hold a boxed long when set from a number, which is why their setters allow
        /// 18 characters, well inside the range of long.
        /// </summary>
        private object _TotalMontoExento;
        private object _TotalMontoNeto;
        private object _CantidadDocumentosIVARecuperable;
        private object _TotalMontoIVA;
        private object _CantidadDocumentosActivoFijo;
        private object _TotalMontoNetoActivoFijo;
        private object _TotalMontoIVAActivoFijo;
        /// <summary>
        /// The list fields keep the exact instance the caller assigned, with no copy. Each getter
        /// returns null until a list has been set.
        /// </summary>
        private List<LCV_TablaIVAnoRecuperable> _TablaIVANoRecuperable;
        private object _CantidadDocumentosIVAUsoComun;
        private object _TotalMontoIVAUsoComun;
        /// <summary>
        /// Holds text and not a decimal. The setter stores the parsed number's string form with "."
        /// as the separator.
        /// </summary>
        private object _FactorProporcionalidadIVA;
        private object _TotalCreditoIVAUsoComun;
        private object _TotalIVAFueraPlazo;
        private object _TotalIVAPropio;
        private object _TotalIVATerceros;
        private object _TotalLey18211;
        /// <summary>
        /// Backs TablaImpuestosORecargos, the only list whose field name differs from its property
        /// name.
        /// </summary>
        private List<LCV_TablaImpuestosRecargos> _ImpuestosORecargos;
        private object _TotalImpuestoSinCredito;
        private object _CantidadDocumentosIVARetenidoTotal;
        /// <summary>
        /// Backs TotalMontoIVARetenidoTotal. The field name is shorter than the property name.
        /// </summary>
        private object _TotalMontoIVARetTotal;
        private object _CantidadDocumentosIVARetenidoParcial;
        private object _TotalMontoIVARetenidoParcial;
        /// <summary>
        /// Backs TotalCreditoEmpresasConstructoras.
        /// </summary>
        private object _TotalCreditoEC;
        private object _TotalMontoDepositoEnvases;
        private List<LCV_TablaLiquidaciones> _TablaLiquidaciones;
        private object _TotalMontoTotal;
        private object _CantidadDocumentosIVANoRetenido;
        private object _TotalIVANoRetenido;
        private object _TotalMontoNoFacturable;
        private object _TotalMontoPeriodo;
        private object _TotalExentoPasajesNacionales;
        private object _TotalExentoPasajesInternacionales;
        private object _TotalTabacoPuros;
        private object _TotalTabacoCigarrillos;
        private object _TotalTabacosElaborados;
        private object _TotalImpuestoVehiculos;

        /// <summary>
        /// Read from Helper.Separador once, when the instance is created. Only the
        /// FactorProporcionalidadIVA setter uses it, to split the input and to rebuild the stored
        /// text.
        /// </summary>
        private string separador = Helper.Separador;

        /// <summary>
        /// Required value stored as the int code of a Tipos.TipoDT member. The getter throws only
        /// while the field is null, that is, before any assignment. Assigning null or "null" stores
        /// DBNull.Value, which the getter then returns without error.
        /// </summary>
        public object TipoDocumento
        {
            get
            {
                if (_TipoDocumento == null)
                    throw new System.Exception("El tipo de documento no puede estar vacío.");

                return _TipoDocumento;
            }
            set
            {
                // The text comparison with "null" is exact and case-sensitive, as it is in every
                // setter here. "NULL" or " null" therefore do not clear the value and go on to
                // validation instead.
                if (value == null)
                    _TipoDocumento = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TipoDocumento = DBNull.Value;
                else
                {
                    // Empty text is rejected here, outside the try block. It reaches the caller
                    // with this message and not the general one below.
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El tipo de documento no puede estar vacío.");

                    try
                    {
                        // This Enum.TryParse overload is case-sensitive, so a member name must
                        // match its exact spelling. Other casings fall through to the integer and
                        // description branches.
                        Tipos.TipoDT result;
                        bool esValido = false;
                        int codigo = 0;

                        // Three forms are accepted, tried in order: the enum member name, a
                        // numeric code that is defined in Tipos.TipoDT, or the enum description.
                        // The stored value is always the int code. Enum.TryParse also accepts
                        // numeric strings, so its branch counts only when a member has that value;
                        // an undefined code such as "999" is rejected by the integer branch.
                        if (Enum.TryParse(value.ToString(), out result) && Enum.IsDefined(typeof(Tipos.TipoDT), result))
                        {
                            codigo = (int)result;
                            esValido = true;
                        }
                        else
                        {
                            // Reached when the text is neither a defined name nor a defined value.
                            // Text that parses as Int32 goes to the IsDefined check. Any other
                            // text goes to the description lookup, for example a label with spaces
                            // that matches no member name.
                            if (!Int32.TryParse(value.ToString(), out codigo))
                            {
                                try
                                {
                                    // Any failure of the description lookup is swallowed, so an
                                    // unknown text falls through to the exception below with esValido
                                    // still false.
                                    result = Tipos.GetValueFromDescription<Tipos.TipoDT>(value.ToString());
                                    codigo = (int)result;
                                    esValido = true;
                                }
                                catch
                                {

                                }
                            }
                            else
                            {
                                // A number is accepted only if Tipos.TipoDT defines it. For
                                // example, "999" leaves esValido false and ends in the exception
                                // below.
                                if (Enum.IsDefined(typeof(Tipos.TipoDT), codigo))
                                {
                                    esValido = true;
                                }
                            }
                        }

                        // codigo is assigned on every successful path, so the stored value is
                        // always an int, whatever form the caller used.
                        if (esValido)
                            _TipoDocumento = codigo;
                        else
                            throw new System.Exception("El valor proporcionado no corresponde a un indicador de exencion");
                    }
                    catch (System.Exception ex)
                    {
                        // Every exception in the try block ends here, including the unknown-value
                        // one thrown just above. Callers therefore always see this message for a
                        // rejected non-empty value, with the specific reason available as
                        // InnerException.
                        throw new System.Exception("El tipo de documento debe ser numérico, entero y menor a 2147 millones", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional with a default. When the field is unassigned, the getter writes 1 into it and
        /// returns 1. After that first read, the raw comparisons in TotalMontoIVAUsoComun also see
        /// 1. Assigning null or "null" stores DBNull.Value, and the getter returns that as it is,
        /// because only a null field triggers the default.
        /// </summary>
        public object TipoImpuesto
        {
            get
            {
                if (_TipoImpuesto == null)
                    _TipoImpuesto = 1;

                return _TipoImpuesto;
            }
            set
            {
                if (value == null)
                    _TipoImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TipoImpuesto = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TipoImpuesto = 1;
                else
                {
                    try
                    {
                        Tipos.TipoImpuesto result;
                        bool esValido = false;
                        int codigo = 0;

                        // The same three-way resolution as TipoDocumento, against
                        // Tipos.TipoImpuesto.
                        if (Enum.TryParse(value.ToString(), out result) && Enum.IsDefined(typeof(Tipos.TipoImpuesto), result))
                        {
                            codigo = (int)result;
                            esValido = true;
                        }
                        else
                        {
                            if (!Int32.TryParse(value.ToString(), out codigo))
                            {
                                try
                                {
                                    // Reached only for text that is neither a defined member name
                                    // nor an integer. An unknown description is swallowed by the
                                    // empty catch, and esValido stays false.
                                    result = Tipos.GetValueFromDescription<Tipos.TipoImpuesto>(value.ToString());
                                    codigo = (int)result;
                                    esValido = true;
                                }
                                catch
                                {

                                }
                            }
                            else
                            {
                                // An integer that Tipos.TipoImpuesto does not define is refused
                                // here, even though Enum.TryParse above would have parsed it.
                                if (Enum.IsDefined(typeof(Tipos.TipoImpuesto), codigo))
                                {
                                    esValido = true;
                                }
                            }
                        }

                        // The stored value is the int code. The comparisons in
                        // TotalMontoIVAUsoComun rely on this, because they compare its text with
                        // the LEY18211 code.
                        if (esValido)
                            _TipoImpuesto = codigo;
                        else
                            throw new System.Exception("El valor proporcionado no corresponde a un indicador de exencion");
                    }
                    catch (System.Exception ex)
                    {
                        // As in TipoDocumento, every failure inside the try is rethrown here with
                        // the original exception as InnerException. This includes the
                        // unknown-value exception.
                        throw new System.Exception("El tipo de impuesto debe ser numérico, entero y menor a 2147 millones", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Required count stored as a boxed int. It is rejected when empty, longer than ten
        /// characters, non-numeric, beyond Int32 or negative.
        /// </summary>
        public object CantidadTotalDocumentos
        {
            get
            {
                if (_CantidadTotalDocumentos == null)
                    throw new System.Exception("La cantidad de documentos no puede estar vacía.");

                return _CantidadTotalDocumentos;
            }
            set
            {
                // The limit counts characters of the text and not just digits. A sign or
                // surrounding spaces also count, so "-123" is four characters. Ten characters
                // still admit values above Int32.MaxValue, such as 9999999999, which Int32.Parse
                // rejects with OverflowException.
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadTotalDocumentos = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadTotalDocumentos = DBNull.Value;
                else
                {
                    // Empty text throws here, outside the try block, whereas null and "null" were
                    // turned into DBNull.Value above and pass.
                    if (value.ToString().Equals(""))
                        throw new System.Exception("La cantidad de documentos no puede estar vacía.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        int dTotal;

                        dTotal = Int32.Parse(value.ToString());

                        // This throw sits inside the try block. The caller receives the general
                        // message below, and the "no debe ser menor que cero" text appears only in
                        // InnerException.
                        if (dTotal < 0)
                            throw new System.Exception("La cantidad de documentos no debe ser menor que cero.");

                        _CantidadTotalDocumentos = dTotal;
                    }
                    catch (System.Exception ex)
                    {
                        // Wraps FormatException, OverflowException and the negative-value check
                        // alike. For example, "12a", "3000000000" and "-1" all end here with the
                        // same outer message.
                        throw new System.Exception("La cantidad de documentos debe ser numérica, entera y menor a 2147 millones", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional int count. Null, "null" and empty text all store DBNull.Value, and an
        /// unassigned field also reads as DBNull.Value, so reading never throws.
        /// </summary>
        public object CantidadTotalAnulado
        {
            get
            {
                if (_CantidadTotalAnulado == null)
                    return DBNull.Value;
                else
                    return _CantidadTotalAnulado;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadTotalAnulado = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadTotalAnulado = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _CantidadTotalAnulado = DBNull.Value;
                else
                {
                    // The length and range rules match CantidadTotalDocumentos: at most ten
                    // characters, a value that fits in Int32, and zero or more. Only the
                    // empty-text case differs, because here empty text clears the value.
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos anulados no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        int dAnuladas;

                        // Int32.Parse allows leading and trailing white space and a leading sign.
                        // " 7" is therefore stored as 7, provided the whole text is within ten
                        // characters.
                        dAnuladas = Int32.Parse(value.ToString());

                        if (dAnuladas < 0)
                            throw new System.Exception("La cantidad de documentos anulados no debe ser menor que cero.");

                        _CantidadTotalAnulado = dAnuladas;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos anulados debe ser numérica, entera y menor a 2147 millones", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as CantidadTotalAnulado. For example, "0" stores the int 0, and "-0" parses
        /// to 0 and passes the sign check.
        /// </summary>
        public object CantidadDocumentosExentos
        {
            get
            {
                if (_CantidadDocumentosExentos == null)
                    return DBNull.Value;
                else
                    return _CantidadDocumentosExentos;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadDocumentosExentos = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentosExentos = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _CantidadDocumentosExentos = DBNull.Value;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos exentos no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        int dExentos;

                        // The parse result is stored only after the sign check, so a rejected
                        // value leaves the previous content of the field unchanged.
                        dExentos = Int32.Parse(value.ToString());

                        if (dExentos < 0)
                            throw new System.Exception("La cantidad de documentos exentos no debe ser menor que cero.");

                        _CantidadDocumentosExentos = dExentos;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos exentos debe ser numérica, entera y menor a 2147 millones", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Required on read, but lenient on write. Empty text stores 0L instead of throwing, so
        /// only a never-assigned field makes the getter fail. Null or "null" store DBNull.Value,
        /// which the getter returns.
        /// </summary>
        public object TotalMontoExento
        {
            get
            {
                if (_TotalMontoExento == null)
                    throw new System.Exception("El total del monto exento no puede estar vacío.");

                return _TotalMontoExento;
            }
            set
            {
                // Eighteen characters hold at most 999999999999999999, which is below
                // long.MaxValue, so long.Parse cannot overflow once this length check has passed.
                // A longer string is rejected before parsing.
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoExento = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoExento = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TotalMontoExento = 0L;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del monto exento no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tExento;

                        // No sign check follows, so a negative amount such as "-500" is stored as
                        // -500L.
                        tExento = long.Parse(value.ToString());

                        _TotalMontoExento = tExento;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del monto exento debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as TotalMontoExento. It is required on read, empty text becomes 0L, negatives
        /// are kept, and at most 18 characters are allowed. For example, "" stores 0L and "-1"
        /// stores -1L.
        /// </summary>
        public object TotalMontoNeto
        {
            get
            {
                if (_TotalMontoNeto == null)
                    throw new System.Exception("El total del monto neto no puede estar vacío.");

                return _TotalMontoNeto;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoNeto = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoNeto = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TotalMontoNeto = 0L;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del monto neto no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tNeto;

                        tNeto = long.Parse(value.ToString());

                        _TotalMontoNeto = tNeto;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del monto neto debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional count parsed as long, not int as CantidadTotalDocumentos is. When the field is
        /// unset, the getter stores DBNull.Value into it as it returns, so later raw reads of the
        /// field see DBNull.Value rather than null.
        /// </summary>
        public object CantidadDocumentosIVARecuperable
        {
            get
            {
                if (_CantidadDocumentosIVARecuperable == null)
                    _CantidadDocumentosIVARecuperable = DBNull.Value;

                return _CantidadDocumentosIVARecuperable;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadDocumentosIVARecuperable = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentosIVARecuperable = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _CantidadDocumentosIVARecuperable = DBNull.Value;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos con IVA recuperable no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long dIVARecuperable;

                        // No sign check here. Ten characters fit well inside long, so "9999999999"
                        // is accepted even though the int-based counts reject it.
                        dIVARecuperable = long.Parse(value.ToString());

                        _CantidadDocumentosIVARecuperable = dIVARecuperable;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos con IVA recuperable debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read, where an unset field gives DBNull.Value, but strict on write. Empty
        /// text throws instead of clearing the value, and only null or "null" clear it.
        /// </summary>
        public object TotalIVAFueraPlazo
        {
            get
            {
                if (_TotalIVAFueraPlazo == null)
                    return DBNull.Value;
                else
                    return _TotalIVAFueraPlazo;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalIVAFueraPlazo = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalIVAFueraPlazo = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total de IVA fuera de plazo no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total de IVA fuera de plazo no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVAfplazo;

                        tIVAfplazo = long.Parse(value.ToString());

                        // Zero is allowed and only values below zero are rejected. That rejection
                        // reaches the caller wrapped by the catch below.
                        if (tIVAfplazo < 0)
                            throw new System.Exception("El total de IVA fuera de plazo no debe ser menor que cero.");

                        _TotalIVAFueraPlazo = tIVAfplazo;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total de IVA fuera de plazo debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Required on read like TotalMontoNeto. On write, empty text stores 0L, negative amounts
        /// are kept, and null or "null" store DBNull.Value, which satisfies the getter.
        /// </summary>
        public object TotalMontoIVA
        {
            get
            {
                if (_TotalMontoIVA == null)
                    throw new System.Exception("El total del monto del IVA recuperable no puede estar vacío.");

                return _TotalMontoIVA;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoIVA = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoIVA = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TotalMontoIVA = 0L;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del monto del IVA recuperable no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVA;

                        // With at most 18 characters, only malformed text such as "12.5" or "1e3"
                        // can fail here. Both end in the wrapped exception.
                        tIVA = long.Parse(value.ToString());

                        _TotalMontoIVA = tIVA;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del monto del IVA recuperable debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read, and a non-negative long on write. Empty text throws, while null or
        /// "null" clear the value to DBNull.Value.
        /// </summary>
        public object TotalIVAPropio
        {
            get
            {
                if (_TotalIVAPropio == null)
                    return DBNull.Value;
                else
                    return _TotalIVAPropio;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalIVAPropio = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalIVAPropio = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total de IVA propio no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total de IVA propio no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVApropio;

                        tIVApropio = long.Parse(value.ToString());

                        if (tIVApropio < 0)
                            throw new System.Exception("El total de IVA propio no debe ser menor que cero.");

                        _TotalIVAPropio = tIVApropio;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total de IVA propio debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Count stored as long with no sign check, so "-3" is stored as -3L. Empty text clears it
        /// to DBNull.Value, the same as null.
        /// </summary>
        public object CantidadDocumentosActivoFijo
        {
            get
            {
                if (_CantidadDocumentosActivoFijo == null)
                    return DBNull.Value;
                else
                    return _CantidadDocumentosActivoFijo;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadDocumentosActivoFijo = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentosActivoFijo = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _CantidadDocumentosActivoFijo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos de activo fijo no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long dActivoFijo;

                        dActivoFijo = long.Parse(value.ToString());

                        _CantidadDocumentosActivoFijo = dActivoFijo;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos de activo fijo debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as TotalIVAPropio. For example, "0" stores 0L, "" throws directly, and "-1"
        /// ends in the wrapped exception with the sign message inside.
        /// </summary>
        public object TotalIVATerceros
        {
            get
            {
                if (_TotalIVATerceros == null)
                    return DBNull.Value;
                else
                    return _TotalIVATerceros;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalIVATerceros = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalIVATerceros = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total de IVA a terceros no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total de IVA a terceros no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVAterceros;

                        tIVAterceros = long.Parse(value.ToString());

                        if (tIVAterceros < 0)
                            throw new System.Exception("El total de IVA a terceros no debe ser menor que cero.");

                        _TotalIVATerceros = tIVAterceros;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total de IVA a terceros debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Empty text clears this value to DBNull.Value, whereas TotalMontoNeto stores 0L for empty
        /// text. Negative amounts are kept as they are.
        /// </summary>
        public object TotalMontoNetoActivoFijo
        {
            get
            {
                if (_TotalMontoNetoActivoFijo == null)
                    return DBNull.Value;
                else
                    return _TotalMontoNetoActivoFijo;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoNetoActivoFijo = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoNetoActivoFijo = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TotalMontoNetoActivoFijo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del monto neto del activo fijo no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tNetoAF;

                        tNetoAF = long.Parse(value.ToString());

                        _TotalMontoNetoActivoFijo = tNetoAF;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del monto neto del activo fijo debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read. On write, empty text throws, negatives are rejected, and at most 18
        /// characters are allowed.
        /// </summary>
        public object TotalLey18211
        {
            get
            {
                if (_TotalLey18211 == null)
                    return DBNull.Value;
                else
                    return _TotalLey18211;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalLey18211 = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalLey18211 = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total de la Ley 18.211 no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total de la Ley 18.211 no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tLey18211;

                        tLey18211 = long.Parse(value.ToString());

                        if (tLey18211 < 0)
                            throw new System.Exception("El total de la Ley 18.211 no debe ser menor que cero.");

                        _TotalLey18211 = tLey18211;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total de la Ley 18.211 debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Empty text clears the value, as in TotalMontoNetoActivoFijo. Unlike that property,
        /// negative values are rejected here.
        /// </summary>
        public object TotalMontoIVAActivoFijo
        {
            get
            {
                if (_TotalMontoIVAActivoFijo == null)
                    return DBNull.Value;
                else
                    return _TotalMontoIVAActivoFijo;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoIVAActivoFijo = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoIVAActivoFijo = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TotalMontoIVAActivoFijo = DBNull.Value;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del IVA del activo fijo no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVAAF;

                        tIVAAF = long.Parse(value.ToString());

                        if (tIVAAF < 0)
                            throw new System.Exception("El total del IVA del activo fijo no debe ser menor que cero.");

                        _TotalMontoIVAActivoFijo = tIVAAF;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del IVA del activo fijo debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts at most five items, so a list of 5 passes and a list of 6 throws. Assigning null
        /// makes the Count read throw NullReferenceException, so this setter cannot reset the field
        /// to null.
        /// </summary>
        public List<LCV_TablaIVAnoRecuperable> TablaIVANoRecuperable
        {
            get
            {
                return _TablaIVANoRecuperable;
            }
            set
            {
                // The count is checked only when a list is assigned. Because the same instance is
                // kept, items the caller adds afterwards are not limited.
                if (value.Count > 5)
                    throw new System.Exception("No pueden existir mas de 5 ocurrencias en la tabla de IVA recuperable");

                _TablaIVANoRecuperable = value;
            }
        }

        /// <summary>
        /// Count stored as long. Empty text throws and negatives are rejected. Ten characters are
        /// allowed, so values up to 9999999999 pass, beyond the Int32 range of the int-based
        /// counts.
        /// </summary>
        public object CantidadDocumentosIVARetenidoTotal
        {
            get
            {
                if (_CantidadDocumentosIVARetenidoTotal == null)
                    return DBNull.Value;
                else
                    return _CantidadDocumentosIVARetenidoTotal;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadDocumentosIVARetenidoTotal = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentosIVARetenidoTotal = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("La cantidad de documentos con IVA retenido total no puede estar vacía.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos con IVA retenido total no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long dIVARetTotal;

                        dIVARetTotal = long.Parse(value.ToString());

                        if (dIVARetTotal < 0)
                            throw new System.Exception("La cantidad de documentos con IVA retenido total no debe ser menor que cero.");

                        _CantidadDocumentosIVARetenidoTotal = dIVARetTotal;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos con IVA retenido total debe ser numérica y entera.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read, and a non-negative long on write. Empty text is rejected, and clearing
        /// is possible only through null or "null".
        /// </summary>
        public object TotalMontoIVARetenidoTotal
        {
            get
            {
                if (_TotalMontoIVARetTotal == null)
                    return DBNull.Value;
                else
                    return _TotalMontoIVARetTotal;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoIVARetTotal = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoIVARetTotal = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El monto de IVA retenido total no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto de IVA retenido total no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVARetTotal;

                        tIVARetTotal = long.Parse(value.ToString());

                        if (tIVARetTotal < 0)
                            throw new System.Exception("El monto de IVA retenido total no debe ser menor que cero.");

                        _TotalMontoIVARetTotal = tIVARetTotal;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto de IVA retenido total debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// One of the int counts, where empty text clears the value. "2147483648" has ten
        /// characters, passes the length check, and then fails Int32.Parse, ending in the wrapped
        /// exception.
        /// </summary>
        public object CantidadDocumentosIVAUsoComun
        {
            get
            {
                if (_CantidadDocumentosIVAUsoComun == null)
                    return DBNull.Value;
                else
                    return _CantidadDocumentosIVAUsoComun;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadDocumentosIVAUsoComun = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentosIVAUsoComun = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _CantidadDocumentosIVAUsoComun = DBNull.Value;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos de IVA uso comun no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        int dUsoComun;

                        dUsoComun = Int32.Parse(value.ToString());

                        if (dUsoComun < 0)
                            throw new System.Exception("La cantidad de documentos de IVA uso comun no debe ser menor que cero.");

                        _CantidadDocumentosIVAUsoComun = dUsoComun;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos de IVA uso comun debe ser numérica, entera y menor a 2147 millones", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Its raw field also controls the TotalMontoIVARetenidoParcial getter. Any assigned
        /// number, including 0, makes that amount mandatory. Null or "null", stored as
        /// DBNull.Value, leave it optional.
        /// </summary>
        public object CantidadDocumentosIVARetenidoParcial
        {
            get
            {
                if (_CantidadDocumentosIVARetenidoParcial == null)
                    return DBNull.Value;
                else
                    return _CantidadDocumentosIVARetenidoParcial;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadDocumentosIVARetenidoParcial = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentosIVARetenidoParcial = DBNull.Value;
                else
                {
                    // Empty text throws rather than clearing. Assigning null or "null" is the only
                    // way to lift the requirement on TotalMontoIVARetenidoParcial once a count has
                    // been set.
                    if (value.ToString().Equals(""))
                        throw new System.Exception("La cantidad de documentos de IVA retenido parcial no puede estar vacía.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos de IVA retenido parcial no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long dIVARetParcial;

                        dIVARetParcial = long.Parse(value.ToString());

                        if (dIVARetParcial < 0)
                            throw new System.Exception("La cantidad de documentos de IVA retenido parcial no debe ser menor que cero.");

                        _CantidadDocumentosIVARetenidoParcial = dIVARetParcial;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos de IVA retenido parcial debe ser numérica y entera.", ex);
                    }
                }
            }
        }


        /// <summary>
        /// A value is required only when _TipoImpuesto holds the LEY18211 code. The getter and
        /// empty-text assignment both enforce that rule. Null or "null" assigned here store
        /// DBNull.Value without any check, and the getter then returns that DBNull.Value without
        /// checking either.
        /// </summary>
        public object TotalMontoIVAUsoComun
        {
            get
            {
                if (_TotalMontoIVAUsoComun == null)
                {
                    // This reads _TipoImpuesto directly and not through the property, so its
                    // default of 1 is not applied here. An unset, null or "null" tax type never
                    // equals the LEY18211 code, so the check passes.
                    if (Convert.ToString(_TipoImpuesto) == ((int)Tipos.TipoImpuesto.LEY18211).ToString())
                        throw new System.Exception("El monto total del IVA de uso común no puede estar vacío.");

                    // The getter caches DBNull.Value in the field. After one read with no amount,
                    // a TipoImpuesto later set to LEY18211 is no longer checked, because the field
                    // is no longer null.
                    _TotalMontoIVAUsoComun = DBNull.Value;
                }

                return _TotalMontoIVAUsoComun;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoIVAUsoComun = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoIVAUsoComun = DBNull.Value;
                else if (value.ToString().Equals(""))
                {
                    // The TipoImpuesto setter stores the numeric code (an int), so the code's text
                    // is compared.
                    if (Convert.ToString(_TipoImpuesto) == ((int)Tipos.TipoImpuesto.LEY18211).ToString())
                        throw new System.Exception("El monto total del IVA de uso común no puede estar vacío.");

                    _TotalMontoIVAUsoComun = DBNull.Value;
                }
                else
                {
                    // A non-empty value is checked the same way for every tax type: at most 18
                    // characters, a valid long, and zero or more.
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto total del IVA de uso común no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVAUsoComun;

                        tIVAUsoComun = long.Parse(value.ToString());

                        if (tIVAUsoComun < 0)
                            throw new System.Exception("El monto total del IVA de uso común no debe ser menor que cero.");

                        _TotalMontoIVAUsoComun = tIVAUsoComun;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto total del IVA de uso común debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional amount tied to CantidadDocumentosIVARetenidoParcial. The rule is checked only
        /// on read, so the two properties can be set in either order before the first read.
        /// </summary>
        public object TotalMontoIVARetenidoParcial
        {
            get
            {
                // An amount assigned as null or "null" holds DBNull.Value and not null, so it
                // skips this branch and returns without the count check. A count of 5, or even 0,
                // with the amount never assigned throws below.
                if (_TotalMontoIVARetenidoParcial == null)
                {
                    // The check reads the raw field. A count never assigned, or set to null (which
                    // holds DBNull.Value), allows the amount to be missing.
                    if (Convert.ToString(_CantidadDocumentosIVARetenidoParcial) != string.Empty)
                        throw new System.Exception("Debe indicar el monto del IVA retenido parcial cuando la cantidad de documentos con IVA retenido parcial no es nula");

                    // Not cached, so a count assigned later is still checked on the next read.
                    return DBNull.Value;
                }

                return _TotalMontoIVARetenidoParcial;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoIVARetenidoParcial = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoIVARetenidoParcial = DBNull.Value;
                else
                {
                    // Empty text throws instead of clearing. Only null or "null" store
                    // DBNull.Value here.
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El monto total de IVA retenido parcial no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto total de IVA retenido parcial no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVARetParcial;

                        tIVARetParcial = long.Parse(value.ToString());

                        if (tIVARetParcial < 0)
                            throw new System.Exception("El monto total de IVA retenido parcial no debe ser menor que cero.");

                        _TotalMontoIVARetenidoParcial = tIVARetParcial;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto total de IVA retenido parcial debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts up to two integer characters and three decimal characters, requires the value to
        /// be zero or more, and stores the number as text with "." as its separator. Null, "null"
        /// or empty text clear it to DBNull.Value.
        /// </summary>
        public object FactorProporcionalidadIVA
        {
            get
            {
                if (_FactorProporcionalidadIVA == null)
                    return DBNull.Value;
                else
                    return _FactorProporcionalidadIVA;
            }
            set
            {
                // Character counts of the integer and fractional parts, taken from the split
                // below. Both stay 0 for null or empty input, and the decimal count stays 0 when
                // there is no separator.
                int numeroMaximoDigitos_Entero = 0;
                int numeroMaximoDigitos_Decimal = 0;

                // The limits allow values such as "99.999" but not "100" or "0.1234".
                int NumeroMaximoParteEntera = 2;
                int NumeroMaximoParteDecimal = 3;

                string mensajeParteEntera = "El factor de proporcionalidad del IVA no puede tener más de " + NumeroMaximoParteEntera.ToString() + " enteros.";
                string mensajeParteDecimal = "El factor de proporcionalidad del IVA no puede tener más de " + NumeroMaximoParteDecimal.ToString() + " decimales";
                string mensajeNoNumerico = "El factor de proporcionalidad del IVA debe ser numérico.";
                string errorMenor = "El factor de proporcionalidad del IVA no puede ser menor que cero.";

                // Any "." in the input is first turned into separador, so a dot and separador are
                // both accepted as the decimal mark. The reassigned string is what the "null" and
                // empty checks below compare.
                if (value != null)
                    value = value.ToString().Replace(".", separador);
                // Every character of separador is a split point. With separador set to ",", the
                // text "12,345" splits into "12" and "345", giving 2 integer and 3 decimal
                // characters, which pass. "123,4" fails on the integer part and "1,2345" fails on
                // the decimal part.
                string[] strDecimal = (value ?? string.Empty).ToString().Split(separador.ToCharArray());

                if (strDecimal.GetLength(0) > 0)
                    numeroMaximoDigitos_Entero = strDecimal[0].Length;

                if (strDecimal.GetLength(0) > 1)
                    numeroMaximoDigitos_Decimal = strDecimal[1].Length;

                if (value == null)
                    _FactorProporcionalidadIVA = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _FactorProporcionalidadIVA = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _FactorProporcionalidadIVA = DBNull.Value;
                else
                {
                    // The integer count includes a minus sign, so "-1,5" counts two integer
                    // characters. A third part, as in "1,2,3", is not counted here and is left to
                    // decimal.Parse.
                    if (numeroMaximoDigitos_Entero > NumeroMaximoParteEntera)
                        throw new System.Exception(mensajeParteEntera);

                    if (numeroMaximoDigitos_Decimal > NumeroMaximoParteDecimal)
                        throw new System.Exception(mensajeParteDecimal);

                    try
                    {
                        decimal FProporcionalidadIVA;

                        // decimal.Parse reads the text with the current culture's number format.
                        // Whether the normalised text parses, and to what value, therefore depends
                        // on how that culture treats separador.
                        FProporcionalidadIVA = decimal.Parse(value.ToString());

                        // This exception is not a FormatException, so the catch below does not
                        // handle it. It reaches the caller as it is, with its own message.
                        if (FProporcionalidadIVA < 0)
                            throw new System.Exception(errorMenor);

                        // The stored value is the decimal's text with separador turned back into
                        // ".". A consumer receives a string rather than a decimal.
                        _FactorProporcionalidadIVA = FProporcionalidadIVA.ToString().Replace(separador, ".");
                    }
                    catch (System.FormatException)
                    {
                        // Only FormatException is translated into the not-numeric message. Other
                        // exceptions thrown inside the try, such as the negative-value one above,
                        // pass through unwrapped.
                        throw new System.Exception(mensajeNoNumerico);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read, and a non-negative long on write. Empty text throws, and null or
        /// "null" clear the value to DBNull.Value.
        /// </summary>
        public object TotalCreditoEmpresasConstructoras
        {
            get
            {
                if (_TotalCreditoEC == null)
                    return DBNull.Value;
                else
                    return _TotalCreditoEC;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalCreditoEC = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalCreditoEC = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El monto total del credito especial empresas constructoras no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto total del credito especial empresas constructoras no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tCreditoEC;

                        tCreditoEC = long.Parse(value.ToString());

                        if (tCreditoEC < 0)
                            throw new System.Exception("El monto total del credito especial empresas constructoras no debe ser menor que cero.");

                        _TotalCreditoEC = tCreditoEC;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto total del credito especial empresas constructoras debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Empty text throws, but negative values are accepted, so "-100" is stored as -100L.
        /// </summary>
        public object TotalCreditoIVAUsoComun
        {
            get
            {
                if (_TotalCreditoIVAUsoComun == null)
                    return DBNull.Value;
                else
                    return _TotalCreditoIVAUsoComun;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalCreditoIVAUsoComun = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalCreditoIVAUsoComun = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total del credito de IVA uso comun no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del credito de IVA uso comun no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVAusoComun;

                        tIVAusoComun = long.Parse(value.ToString());

                        _TotalCreditoIVAUsoComun = tIVAusoComun;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del credito de IVA uso comun debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read. On write, empty text is rejected and a non-negative long of up to 18
        /// characters is stored.
        /// </summary>
        public object TotalMontoDepositoEnvases
        {
            get
            {
                if (_TotalMontoDepositoEnvases == null)
                    return DBNull.Value;
                else
                    return _TotalMontoDepositoEnvases;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoDepositoEnvases = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoDepositoEnvases = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El monto total de deposito de envases no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto total de deposito de envases no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tDepositoEnvases;

                        tDepositoEnvases = long.Parse(value.ToString());

                        if (tDepositoEnvases < 0)
                            throw new System.Exception("El monto total de deposito de envases no debe ser menor que cero.");

                        _TotalMontoDepositoEnvases = tDepositoEnvases;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto total de deposito de envases debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Up to 20 items. Null is not accepted, and items added after assignment are not counted,
        /// as with TablaIVANoRecuperable.
        /// </summary>
        public List<LCV_TablaImpuestosRecargos> TablaImpuestosORecargos
        {
            get
            {
                return _ImpuestosORecargos;
            }
            set
            {
                if (value.Count > 20)
                    throw new System.Exception("Sólo se permite hasta 20 elementos en el listado de impuestos o recargos.");

                _ImpuestosORecargos = value;
            }
        }

        /// <summary>
        /// Up to 20 items, so 20 passes and 21 throws. A null list fails on the Count read.
        /// </summary>
        public List<LCV_TablaLiquidaciones> TablaLiquidaciones
        {
            get
            {
                return _TablaLiquidaciones;
            }
            set
            {
                if (value.Count > 20)
                    throw new System.Exception("No pueden existir mas de 20 ocurrencias para la tabla de liquidacion");

                _TablaLiquidaciones = value;
            }
        }

        /// <summary>
        /// Empty text clears the value to DBNull.Value instead of throwing. Negative values are
        /// rejected, with the reason wrapped as InnerException.
        /// </summary>
        public object TotalImpuestoSinCredito
        {
            get
            {
                if (_TotalImpuestoSinCredito == null)
                    return DBNull.Value;
                else
                    return _TotalImpuestoSinCredito;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalImpuestoSinCredito = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalImpuestoSinCredito = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TotalImpuestoSinCredito = DBNull.Value;
                else
                {
                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del moento de impuestos sin derecho a credito no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tImpuestoSC;

                        tImpuestoSC = long.Parse(value.ToString());

                        if (tImpuestoSC < 0)
                            throw new System.Exception("El total del moento de impuestos sin derecho a credito no debe ser menor que cero.");

                        _TotalImpuestoSinCredito = tImpuestoSC;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del moento de impuestos sin derecho a credito debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Required on read. On write, empty text throws, unlike TotalMontoNeto and
        /// TotalMontoExento, which store 0L, and negatives are rejected. Null or "null" store
        /// DBNull.Value, which then satisfies the getter.
        /// </summary>
        public object TotalMontoTotal
        {
            get
            {
                if (_TotalMontoTotal == null)
                    throw new System.Exception("El monto total no puede estar vacío.");

                return _TotalMontoTotal;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoTotal = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoTotal = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El monto total no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto total no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tTotal;

                        tTotal = long.Parse(value.ToString());

                        if (tTotal < 0)
                            throw new System.Exception("El monto total no debe ser menor que cero.");

                        _TotalMontoTotal = tTotal;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto total debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Count stored as long. Empty text throws, negatives are rejected, and at most ten
        /// characters are allowed.
        /// </summary>
        public object CantidadDocumentosIVANoRetenido
        {
            get
            {
                if (_CantidadDocumentosIVANoRetenido == null)
                    return DBNull.Value;
                else
                    return _CantidadDocumentosIVANoRetenido;
            }
            set
            {
                int numeroMaximoDigitos = 10;

                if (value == null)
                    _CantidadDocumentosIVANoRetenido = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _CantidadDocumentosIVANoRetenido = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("La cantidad de documentos con IVA no retenido no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("La cantidad de documentos con IVA no retenido no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long dNoRetenido;

                        dNoRetenido = long.Parse(value.ToString());

                        if (dNoRetenido < 0)
                            throw new System.Exception("La cantidad de documentos con IVA no retenido no debe ser menor que cero.");

                        _CantidadDocumentosIVANoRetenido = dNoRetenido;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("La cantidad de documentos con IVA no retenido debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read. On write, a non-negative long of up to 18 characters is required, and
        /// empty text throws.
        /// </summary>
        public object TotalIVANoRetenido
        {
            get
            {
                if (_TotalIVANoRetenido == null)
                    return DBNull.Value;
                else
                    return _TotalIVANoRetenido;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalIVANoRetenido = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalIVANoRetenido = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total del IVA no retenido no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del IVA no retenido no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tIVANoRetenido;

                        tIVANoRetenido = long.Parse(value.ToString());

                        if (tIVANoRetenido < 0)
                            throw new System.Exception("El total del IVA no retenido no debe ser menor que cero.");

                        _TotalIVANoRetenido = tIVANoRetenido;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del IVA no retenido debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Empty text throws, but negative values are stored as they are. For example, "-250"
        /// becomes -250L.
        /// </summary>
        public object TotalMontoNoFacturable
        {
            get
            {
                if (_TotalMontoNoFacturable == null)
                    return DBNull.Value;
                else
                    return _TotalMontoNoFacturable;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoNoFacturable = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoNoFacturable = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El monto total No facturable no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto total No facturable no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tMontoNF;

                        tMontoNF = long.Parse(value.ToString());

                        _TotalMontoNoFacturable = tMontoNF;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto total No facturable debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read, and a non-negative long on write. Empty text is rejected.
        /// </summary>
        public object TotalTabacoPuros
        {
            get
            {
                if (_TotalTabacoPuros == null)
                    return DBNull.Value;
                else
                    return _TotalTabacoPuros;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalTabacoPuros = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalTabacoPuros = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total de los tabacos en puro no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total de los tabacos en puro no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tTabacoPuros;

                        tTabacoPuros = long.Parse(value.ToString());

                        if (tTabacoPuros < 0)
                            throw new System.Exception("El total de los tabacos en puro no debe ser menor que cero.");

                        _TotalTabacoPuros = tTabacoPuros;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total de los tabacos en puro debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as TotalTabacoPuros. Zero and positive values of up to 18 characters are
        /// stored as long.
        /// </summary>
        public object TotalMontoPeriodo
        {
            get
            {
                if (_TotalMontoPeriodo == null)
                    return DBNull.Value;
                else
                    return _TotalMontoPeriodo;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalMontoPeriodo = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalMontoPeriodo = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El monto total del periodo no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El monto total del periodo no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tMotoPeriodo;

                        tMotoPeriodo = long.Parse(value.ToString());

                        if (tMotoPeriodo < 0)
                            throw new System.Exception("El monto total del periodo no debe ser menor que cero.");

                        _TotalMontoPeriodo = tMotoPeriodo;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El monto total del periodo debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read. On write, empty text and negatives are rejected, and null or "null"
        /// clear the value.
        /// </summary>
        public object TotalTabacoCigarrillos
        {
            get
            {
                if (_TotalTabacoCigarrillos == null)
                    return DBNull.Value;
                else
                    return _TotalTabacoCigarrillos;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalTabacoCigarrillos = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalTabacoCigarrillos = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total de los tabacos cigarrillos no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total de los tabacos cigarrillos no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tTabacoCigarrillos;

                        tTabacoCigarrillos = long.Parse(value.ToString());

                        if (tTabacoCigarrillos < 0)
                            throw new System.Exception("El total de los tabacos cigarrillos no debe ser menor que cero.");

                        _TotalTabacoCigarrillos = tTabacoCigarrillos;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total de los tabacos cigarrillos debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read, and a non-negative long on write. For example, "0" stores 0L and ""
        /// throws without wrapping.
        /// </summary>
        public object TotalExentoPasajesNacionales
        {
            get
            {
                if (_TotalExentoPasajesNacionales == null)
                    return DBNull.Value;
                else
                    return _TotalExentoPasajesNacionales;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalExentoPasajesNacionales = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalExentoPasajesNacionales = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total exento de la venta de pasajes nacionales no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total exento de la venta de pasajes nacionales no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tExentoPasajesN;

                        tExentoPasajesN = long.Parse(value.ToString());

                        if (tExentoPasajesN < 0)
                            throw new System.Exception("El total exento de la venta de pasajes nacionales no debe ser menor que cero.");

                        _TotalExentoPasajesNacionales = tExentoPasajesN;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total exento de la venta de pasajes nacionales debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same strict write rules as the other tobacco totals: not empty, at most 18 characters,
        /// and zero or more.
        /// </summary>
        public object TotalTabacosElaborados
        {
            get
            {
                if (_TotalTabacosElaborados == null)
                    return DBNull.Value;
                else
                    return _TotalTabacosElaborados;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalTabacosElaborados = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalTabacosElaborados = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total de los tabacos elaborados no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total de los tabacos elaborados no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tTabacosElaborados;

                        tTabacosElaborados = long.Parse(value.ToString());

                        if (tTabacosElaborados < 0)
                            throw new System.Exception("El total de los tabacos elaborados no debe ser menor que cero.");

                        _TotalTabacosElaborados = tTabacosElaborados;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total de los tabacos elaborados debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Optional on read, and a non-negative long on write. Empty text throws directly, outside
        /// the try block.
        /// </summary>
        public object TotalExentoPasajesInternacionales
        {
            get
            {
                if (_TotalExentoPasajesInternacionales == null)
                    return DBNull.Value;
                else
                    return _TotalExentoPasajesInternacionales;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalExentoPasajesInternacionales = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalExentoPasajesInternacionales = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total exento de la venta de pasajes internacionales no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total exento de la venta de pasajes internacionales no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tExentoPasajesI;

                        tExentoPasajesI = long.Parse(value.ToString());

                        if (tExentoPasajesI < 0)
                            throw new System.Exception("El total exento de la venta de pasajes internacionales no debe ser menor que cero.");

                        _TotalExentoPasajesInternacionales = tExentoPasajesI;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total exento de la venta de pasajes internacionales debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Empty text throws, but no sign check is made, so negative amounts are stored.
        /// </summary>
        public object TotalImpuestoVehiculos
        {
            get
            {
                if (_TotalImpuestoVehiculos == null)
                    return DBNull.Value;
                else
                    return _TotalImpuestoVehiculos;
            }
            set
            {
                int numeroMaximoDigitos = 18;

                if (value == null)
                    _TotalImpuestoVehiculos = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TotalImpuestoVehiculos = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new System.Exception("El total del impuesto a los vehiculos no puede estar vacío.");

                    if (value.ToString().Length > numeroMaximoDigitos)
                        throw new System.Exception("El total del impuesto a los vehiculos no puede tener más de " + numeroMaximoDigitos.ToString() + " dígitos.");

                    try
                    {
                        long tImpuestoVehiculos;

                        tImpuestoVehiculos = long.Parse(value.ToString());

                        _TotalImpuestoVehiculos = tImpuestoVehiculos;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("El total del impuesto a los vehiculos debe ser numérico y entero.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Sets nothing itself. Every field starts null, and separador is filled by its initializer
        /// from Helper.Separador.
        /// </summary>
        public LCV_TotalesPeriodo()
        {
        }
    }
}
