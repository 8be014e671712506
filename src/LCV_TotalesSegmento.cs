/*
 * Holds one segment of totals as boxed values. Each scalar property setter reads any object
 * through its ToString() and turns it into a checked int or long, or into DBNull.Value for absent
 * data. Setters follow one sequence: null or the exact text "null" becomes DBNull.Value; empty
 * text then throws, becomes DBNull.Value or takes a default; then come a length cap on the text,
 * parsing and, for most fields, a non-negative check, with parse and sign failures rethrown as a
 * plain Exception that wraps the cause. Getters tell a never-assigned field (backing field still
 * null) apart from an explicit null (DBNull.Value): some throw for the first, the rest report
 * DBNull.Value. TotalMontoIVAUsoComun reads TipoImpuesto, and TotalMontoIVARetenidoParcial reads
 * the partial-retention count, so those checks depend on what was assigned before the read, and
 * two of the lists are capped at 20 entries.
 */
using System;
using System.Collections.Generic;

namespace dte
{
    /// <summary>
    /// Every backing field starts null, which the getters read as "never assigned". The scalar
    /// setters store only DBNull.Value or a boxed number, never null, so once any assignment has
    /// run, a getter that throws on a null field stops throwing. Every rethrown error is a plain
    /// System.Exception, so a caller that wants the FormatException, OverflowException or sign
    /// message has to look at InnerException.
    /// </summary>
    public class LCV_TotalesSegmento
    {
        /// <summary>
        /// Holds the boxed int code of the document type, or DBNull.Value after a null assignment;
        /// it is never stored as the enum type itself.
        /// </summary>
        private object _TipoDocumento;
        /// <summary>
        /// Reading throws only while nothing has been assigned. Assigning null or "null" makes it
        /// read back as DBNull.Value instead of throwing.
        /// </summary>
        public object TipoDocumento
        {
            get
            {
                if (this._TipoDocumento == null)
                {
                    throw new Exception("El tipo de documento no puede estar vacío.");
                }
                return this._TipoDocumento;
            }

            set
            {
                // The comparison with "null" is exact and case-sensitive, so "NULL" or " null" go
                // on to parsing and end in the wrapped error below.
                if (value == null) { this._TipoDocumento = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TipoDocumento = DBNull.Value; }
                else
                {
                    // This check sits outside the try, so empty text raises this message directly.
                    // A single space is not empty and reaches the parsing branches instead.
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El tipo de documento no puede estar vacío.");
                    }
                    // Every exception thrown inside this block, including the "no corresponde" one
                    // below, is caught and rewrapped with the numeric-range message. The specific
                    // reason survives only as InnerException.
                    try
                    {
                        Tipos.TipoDT myTipo;
                        bool esValido = false;
                        // Whichever branch matches, only this int is stored, so a member name and
                        // its numeric text end up as the same boxed int.
                        int myTipoV = 0;
                        // First accepts an enum member name. Enum.TryParse also accepts numeric
                        // text, so it counts here only when a member has that value.
                        if (Enum.TryParse<Tipos.TipoDT>(value.ToString(), out myTipo) && Enum.IsDefined(typeof(Tipos.TipoDT), myTipo))
                        {
                            myTipoV = (int)myTipo;
                            esValido = true;
                        }
                        else
                        {
                            // Reached when the text is neither a member name nor a defined numeric
                            // value. For numeric text that names no member, Enum.TryParse succeeds
                            // but IsDefined fails, then int.TryParse succeeds and IsDefined fails
                            // again, so esValido stays false. Non-numeric text goes to the lookup
                            // below.
                            if (!int.TryParse(value.ToString(), out myTipoV))
                            {
                                // Any exception from Tipos.GetValueFromDescription is swallowed
                                // and leaves esValido false, so text that matches nothing ends in
                                // the throw further down rather than escaping with its own type.
                                try
                                {
                                    myTipo = Tipos.GetValueFromDescription<Tipos.TipoDT>(value.ToString());
                                    myTipoV = (int)myTipo;
                                    esValido = true;
                                }
                                catch
                                { }
                            }
                            else
                            {
                                // Numeric text that overflows int makes int.TryParse return false,
                                // so it is routed to the lookup above rather than to this check.
                                if (Enum.IsDefined(typeof(Tipos.TipoDT), myTipoV))
                                {
                                    esValido = true;
                                }
                            }
                        }

                        // The failing branch throws inside the try, so callers see the
                        // numeric-range message with this text as InnerException.
                        if (esValido)
                            this._TipoDocumento = myTipoV;
                        else throw new Exception("El valor proporcionado no corresponde a un tipo de documento");
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El tipo de documento debe ser numérico, entero y menor a 2147 millones", e);
                    }

                }
            }
        }

        /// <summary>
        /// Holds a boxed int from 0 to 9, or DBNull.Value after a null or "null" assignment.
        /// </summary>
        private object _TipoImpuesto;
        /// <summary>
        /// A read while the field is null stores the default 1 in the field, so the default becomes
        /// a real value from then on. The TotalMontoIVAUsoComun getter and setter read this
        /// property, so they can trigger that default without any caller touching TipoImpuesto.
        /// </summary>
        public object TipoImpuesto
        {
            get
            {
                if (this._TipoImpuesto == null)
                {
                    this._TipoImpuesto = 1;
                }
                return this._TipoImpuesto;
            }

            set
            {
                // A one-character limit means only a single character reaches int.Parse. Text such
                // as "-1" or "10" has length 2 and is rejected here, unwrapped, so a stored value
                // can only be 0 through 9.
                int largoCadena = 1;
                if (value == null) { this._TipoImpuesto = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TipoImpuesto = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._TipoImpuesto = 1; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El tipo de impuesto no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // A single non-digit such as "x" or " " makes int.Parse throw
                        // FormatException, which comes out wrapped in the message below.
                        int valor = int.Parse(value.ToString());
                        this._TipoImpuesto = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El tipo de impuesto debe ser numérico, entero y menor a 2147 millones", e);
                    }
                }
            }
        }

        /// <summary>
        /// Holds a boxed int, not a long, so a consumer unboxing the value must cast to int.
        /// </summary>
        private object _CantidadTotalDocumentos;
        /// <summary>
        /// Reading throws only while the field has never been assigned; after a null assignment it
        /// returns DBNull.Value.
        /// </summary>
        public object CantidadTotalDocumentos
        {
            get
            {
                if (this._CantidadTotalDocumentos == null)
                {
                    throw new Exception("La cantidad de documentos no puede estar vacía.");
                }
                return this._CantidadTotalDocumentos;
            }

            set
            {
                // The ten-character limit counts a sign and any white space. Ten-digit text such
                // as "9999999999" passes it but overflows int.Parse, which throws
                // OverflowException inside the try; the largest storable count is 2147483647.
                int largoCadena = 10;
                if (value == null) { this._CantidadTotalDocumentos = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadTotalDocumentos = DBNull.Value; }
                else
                {
                    // Unlike the optional counts below, empty text is an error here rather than
                    // DBNull.Value.
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("La cantidad de documentos no puede estar vacía.");
                    }
                    // This check is outside the try, so the length message reaches the caller
                    // directly, not wrapped.
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        int valor = int.Parse(value.ToString());
                        // Thrown inside the try, so the sign message is caught and rewrapped. For
                        // "-5": length 2 passes, int.Parse gives -5, this line throws, and the
                        // caller gets the numeric-range message with the sign message as
                        // InnerException.
                        if (valor < 0) throw new Exception("La cantidad de documentos no debe ser menor que cero.");
                        this._CantidadTotalDocumentos = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos debe ser numérica, entera y menor a 2147 millones", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed int or DBNull.Value.
        /// </summary>
        private object _CantidadTotalAnulado;
        /// <summary>
        /// A never-assigned field reads as DBNull.Value without being stored, and null, "null" and
        /// empty text all store DBNull.Value. Every absent form therefore reads back the same.
        /// </summary>
        public object CantidadTotalAnulado
        {
            get
            {
                if (this._CantidadTotalAnulado == null)
                {
                    return DBNull.Value;
                }
                else
                    return this._CantidadTotalAnulado;
            }

            set
            {
                // As with the total count, ten characters allow text that still overflows int;
                // that case ends in the wrapped message below.
                int largoCadena = 10;
                if (value == null) { this._CantidadTotalAnulado = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadTotalAnulado = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._CantidadTotalAnulado = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos anulados no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        int valor = int.Parse(value.ToString());
                        // A negative count fails inside the try and is reported wrapped in the
                        // numeric message.
                        if (valor < 0) throw new Exception("La cantidad de documentos anulados no debe ser menor que cero.");
                        this._CantidadTotalAnulado = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos anulados debe ser numérica, entera y menor a 2147 millones", e);
                    }
                }
            }
        }

        /// <summary>
        /// Holds a boxed int or DBNull.Value.
        /// </summary>
        private object _CantidadDocumentosExentos;
        /// <summary>
        /// Reads as DBNull.Value while never assigned, the same result that null, "null" or empty
        /// text give once assigned.
        /// </summary>
        public object CantidadDocumentosExentos
        {
            get
            {
                if (this._CantidadDocumentosExentos == null)
                {
                    return DBNull.Value;

                }
                else
                    return this._CantidadDocumentosExentos;
            }

            set
            {
                // Ten characters at most, parsed as int. For example "12345678901" is rejected by
                // length, while "3000000000" passes length and fails in int.Parse with an
                // overflow.
                int largoCadena = 10;
                if (value == null) { this._CantidadDocumentosExentos = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadDocumentosExentos = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._CantidadDocumentosExentos = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos exentos no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        int valor = int.Parse(value.ToString());
                        // The sign check lives in the try, so "-1" surfaces as the numeric message
                        // with the sign message inside.
                        if (valor < 0) throw new Exception("La cantidad de documentos exentos no debe ser menor que cero.");
                        this._CantidadDocumentosExentos = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos exentos debe ser numérica, entera y menor a 2147 millones", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoExento;
        /// <summary>
        /// Reading throws only while never assigned; assign null to mark it absent without the
        /// getter throwing.
        /// </summary>
        public object TotalMontoExento
        {
            get
            {
                if (this._TotalMontoExento == null)
                {
                    throw new Exception("El total del monto exento no puede estar vacío.");
                }
                return this._TotalMontoExento;
            }
            set
            {
                // Eighteen characters allow at most 999,999,999,999,999,999, below long.MaxValue
                // (9,223,372,036,854,775,807, 19 digits). The length check therefore stops
                // overflow first, and only format errors such as "12.5" or "1,000" reach the
                // catch.
                int largoCadena = 18;
                if (value == null) { this._TotalMontoExento = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoExento = DBNull.Value; }
                else
                {
                    // Empty text throws here instead of being read as zero or absent.
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total del monto exento no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total del monto exento no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // There is no sign check, so "-500" is stored as -500. A non-string input
                        // passes through ToString(): the decimal 1500m gives "1500" and parses,
                        // while 1500.50m gives "1500.50" and fails.
                        long valor = long.Parse(value.ToString());
                        this._TotalMontoExento = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total del monto exento debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoNeto;
        /// <summary>
        /// Like TotalMontoExento, this throws only when never assigned, and negative values are
        /// accepted.
        /// </summary>
        public object TotalMontoNeto
        {
            get
            {
                if (this._TotalMontoNeto == null)
                {
                    throw new Exception("El total del monto neto no puede estar vacío.");
                }
                return this._TotalMontoNeto;
            }
            set
            {
                // Eighteen characters keep any accepted text within long range, so failures here
                // are format errors, not overflow.
                int largoCadena = 18;
                if (value == null) { this._TotalMontoNeto = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoNeto = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total del monto neto no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total del monto neto no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // No sign check: negative text such as "-20000" is stored as given.
                        long valor = long.Parse(value.ToString());
                        this._TotalMontoNeto = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total del monto neto debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long, unlike the int used by most other counts, so unboxing must use long.
        /// </summary>
        private object _CantidadDocumentosIVARecuperable;
        /// <summary>
        /// The first read of a never-assigned field stores DBNull.Value, so later reads return the
        /// same stored value.
        /// </summary>
        public object CantidadDocumentosIVARecuperable
        {
            get
            {
                if (this._CantidadDocumentosIVARecuperable == null)
                {
                    this._CantidadDocumentosIVARecuperable = DBNull.Value;
                }
                return this._CantidadDocumentosIVARecuperable;
            }
            set
            {
                // Parsed as long, so ten-digit text such as "9999999999" is accepted here even
                // though the int-based counts reject it.
                int largoCadena = 10;
                if (value == null) { this._CantidadDocumentosIVARecuperable = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadDocumentosIVARecuperable = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._CantidadDocumentosIVARecuperable = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos con IVA recuperable no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // No sign check: a negative count is stored as given.
                        long valor = long.Parse(value.ToString());
                        this._CantidadDocumentosIVARecuperable = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos con IVA recuperable debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalIVAFueraPlazo;
        /// <summary>
        /// The getter treats a never-assigned field as absent, but the setter does not accept empty
        /// text as absent: only null or "null" store DBNull.Value.
        /// </summary>
        public object TotalIVAFueraPlazo
        {
            get
            {
                if (this._TotalIVAFueraPlazo == null)
                {
                    return DBNull.Value;
                }
                return this._TotalIVAFueraPlazo;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalIVAFueraPlazo = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalIVAFueraPlazo = DBNull.Value; }
                else
                {
                    // Empty text throws outside the try, so this message reaches the caller
                    // unwrapped.
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total de IVA fuera de plazo no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total de IVA fuera de plazo no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        // Zero is accepted; only values below zero fail, and they surface wrapped
                        // in the numeric message.
                        if (valor < 0) throw new Exception("El total de IVA fuera de plazo no debe ser menor que cero.");
                        this._TotalIVAFueraPlazo = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total de IVA fuera de plazo debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoIVA;
        /// <summary>
        /// Reading throws only while never assigned. The setter has no sign check, so negative
        /// amounts are stored.
        /// </summary>
        public object TotalMontoIVA
        {
            get
            {
                if (this._TotalMontoIVA == null)
                {
                    throw new Exception("El total del monto del IVA recuperable no puede estar vacío.");
                }
                return this._TotalMontoIVA;
            }
            set
            {
                // Eighteen characters, parsed as long; overflow cannot occur, only format errors.
                int largoCadena = 18;
                if (value == null) { this._TotalMontoIVA = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoIVA = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total del monto del IVA recuperable no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total del monto del IVA recuperable no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        this._TotalMontoIVA = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total del monto del IVA recuperable debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalIVAPropio;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalIVAPropio
        {
            get
            {
                if (this._TotalIVAPropio == null)
                {
                    return DBNull.Value;
                }
                return this._TotalIVAPropio;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalIVAPropio = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalIVAPropio = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total de IVA propio no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total de IVA propio no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // For "-1", long.Parse succeeds, the next line throws, and the catch
                        // rewraps it as the numeric message.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total de IVA propio no debe ser menor que cero.");
                        this._TotalIVAPropio = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total de IVA propio debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long (not int) or DBNull.Value.
        /// </summary>
        private object _CantidadDocumentosActivoFijo;
        /// <summary>
        /// Reads as DBNull.Value when never assigned; empty text also maps to DBNull.Value.
        /// </summary>
        public object CantidadDocumentosActivoFijo
        {
            get
            {
                if (this._CantidadDocumentosActivoFijo == null)
                {
                    return DBNull.Value;
                }
                return this._CantidadDocumentosActivoFijo;
            }
            set
            {
                // Parsed as long, so a ten-digit count such as "5000000000" is accepted even
                // though it exceeds int range.
                int largoCadena = 10;
                if (value == null) { this._CantidadDocumentosActivoFijo = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadDocumentosActivoFijo = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._CantidadDocumentosActivoFijo = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos de activo fijo no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // No sign check: negative text is stored as given.
                        long valor = long.Parse(value.ToString());
                        this._CantidadDocumentosActivoFijo = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos de activo fijo debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalIVATerceros;
        /// <summary>
        /// Optional on read, but the setter throws on empty text and on negative values; use null
        /// to mark it absent.
        /// </summary>
        public object TotalIVATerceros
        {
            get
            {
                if (this._TotalIVATerceros == null)
                {
                    return DBNull.Value;
                }
                return this._TotalIVATerceros;
            }
            set
            {
                // Eighteen characters keep long.Parse within range; non-digit text such as "1.5"
                // fails with a wrapped FormatException.
                int largoCadena = 18;
                if (value == null) { this._TotalIVATerceros = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalIVATerceros = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total de IVA a terceros no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total de IVA a terceros no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total de IVA a terceros no debe ser menor que cero.");
                        this._TotalIVATerceros = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total de IVA a terceros debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoNetoActivoFijo;
        /// <summary>
        /// Reads as DBNull.Value when never assigned; null, "null" and empty text all store
        /// DBNull.Value.
        /// </summary>
        public object TotalMontoNetoActivoFijo
        {
            get
            {
                if (this._TotalMontoNetoActivoFijo == null)
                {
                    return DBNull.Value;
                }
                return this._TotalMontoNetoActivoFijo;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalMontoNetoActivoFijo = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoNetoActivoFijo = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._TotalMontoNetoActivoFijo = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total del monto neto del activo fijo no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // No sign check, so negative amounts are stored as given.
                        long valor = long.Parse(value.ToString());
                        this._TotalMontoNetoActivoFijo = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total del monto neto del activo fijo debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalLey18211;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. Empty text throws instead of meaning absent,
        /// and negative values are rejected.
        /// </summary>
        public object TotalLey18211
        {
            get
            {
                if (this._TotalLey18211 == null)
                {
                    return DBNull.Value;
                }
                return this._TotalLey18211;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalLey18211 = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalLey18211 = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total de la Ley 18.211 no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total de la Ley 18.211 no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // Parsing and the sign check share this try, so both failures arrive under
                        // the same outer message.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total de la Ley 18.211 no debe ser menor que cero.");
                        this._TotalLey18211 = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total de la Ley 18.211 debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoIVAActivoFijo;
        /// <summary>
        /// Reads as DBNull.Value when never assigned; empty text stores DBNull.Value, while
        /// negative values are rejected.
        /// </summary>
        public object TotalMontoIVAActivoFijo
        {
            get
            {
                if (this._TotalMontoIVAActivoFijo == null)
                {
                    return DBNull.Value;
                }
                return this._TotalMontoIVAActivoFijo;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalMontoIVAActivoFijo = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoIVAActivoFijo = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._TotalMontoIVAActivoFijo = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total del IVA del activo fijo no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        // A negative value throws here and is rewrapped by the catch below.
                        if (valor < 0) throw new Exception("El total del IVA del activo fijo no debe ser menor que cero.");
                        this._TotalMontoIVAActivoFijo = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total del IVA del activo fijo debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// A plain auto-property with no entry limit, unlike the two capped lists. It starts as
        /// null and can be set to null.
        /// </summary>
        public List<LCV_TablaIVAnoRecuperable> TablaIVANoRecuperable
        {
            get; set;
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _CantidadDocumentosIVARetenidoTotal;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object CantidadDocumentosIVARetenidoTotal
        {
            get
            {
                if (this._CantidadDocumentosIVARetenidoTotal == null)
                {
                    return DBNull.Value;
                }
                return this._CantidadDocumentosIVARetenidoTotal;
            }
            set
            {
                int largoCadena = 10;
                if (value == null) { this._CantidadDocumentosIVARetenidoTotal = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadDocumentosIVARetenidoTotal = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("La cantidad de documentos con IVA retenido total no puede estar vacía.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos con IVA retenido total no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // Parsed as long, so ten-digit counts beyond int range are accepted.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("La cantidad de documentos con IVA retenido total no debe ser menor que cero.");
                        this._CantidadDocumentosIVARetenidoTotal = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos con IVA retenido total debe ser numérica y entera.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Backs TotalMontoIVARetenidoTotal even though the names differ.
        /// </summary>
        private object _TotalMontoIVARetTotal;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values, with an 18-character limit that keeps the text within long range.
        /// </summary>
        public object TotalMontoIVARetenidoTotal
        {
            get
            {
                if (this._TotalMontoIVARetTotal == null)
                {
                    return DBNull.Value;
                }
                return this._TotalMontoIVARetTotal;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalMontoIVARetTotal = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoIVARetTotal = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El monto de IVA retenido total no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto de IVA retenido total no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El monto de IVA retenido total no debe ser menor que cero.");
                        this._TotalMontoIVARetTotal = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto de IVA retenido total debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed int, unlike several neighbouring counts that store long.
        /// </summary>
        private object _CantidadDocumentosIVAUsoComun;
        /// <summary>
        /// Reads as DBNull.Value when never assigned; null, "null" and empty text all store
        /// DBNull.Value.
        /// </summary>
        public object CantidadDocumentosIVAUsoComun
        {
            get
            {
                if (this._CantidadDocumentosIVAUsoComun == null)
                {
                    return DBNull.Value;
                }
                return this._CantidadDocumentosIVAUsoComun;
            }
            set
            {
                // Parsed as int, so ten-digit text above 2147483647 passes the length check and
                // then fails with a wrapped overflow.
                int largoCadena = 10;
                if (value == null) { this._CantidadDocumentosIVAUsoComun = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadDocumentosIVAUsoComun = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._CantidadDocumentosIVAUsoComun = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos de IVA uso comun no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        int valor = int.Parse(value.ToString());
                        if (valor < 0) throw new Exception("La cantidad de documentos de IVA uso comun no debe ser menor que cero.");
                        this._CantidadDocumentosIVAUsoComun = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos de IVA uso comun debe ser numérica, entera y menor a 2147 millones", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value. The TotalMontoIVARetenidoParcial getter reads this
        /// field directly, not through the property.
        /// </summary>
        private object _CantidadDocumentosIVARetenidoParcial;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. Assigning a number here makes a later read of
        /// TotalMontoIVARetenidoParcial throw unless that amount has been set too.
        /// </summary>
        public object CantidadDocumentosIVARetenidoParcial
        {
            get
            {
                if (this._CantidadDocumentosIVARetenidoParcial == null)
                {
                    return DBNull.Value;
                }
                return this._CantidadDocumentosIVARetenidoParcial;
            }
            set
            {
                int largoCadena = 10;
                if (value == null) { this._CantidadDocumentosIVARetenidoParcial = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadDocumentosIVARetenidoParcial = DBNull.Value; }
                else
                {
                    // Empty text throws rather than clearing the count; assign null to clear it,
                    // which also lifts the requirement on the partial-retention amount.
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("La cantidad de documentos de IVA retenido parcial no puede estar vacía.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos de IVA retenido parcial no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("La cantidad de documentos de IVA retenido parcial no debe ser menor que cero.");
                        this._CantidadDocumentosIVARetenidoParcial = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos de IVA retenido parcial debe ser numérica y entera.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoIVAUsoComun;
        /// <summary>
        /// The getter and setter both read the TipoImpuesto property, so they can store its default
        /// 1 as a side effect when it was never assigned.
        /// </summary>
        public object TotalMontoIVAUsoComun
        {
            get
            {
                // The check runs only on the first read of a never-assigned field. If it passes,
                // DBNull.Value is stored, so a later change of TipoImpuesto to the LEY18211 code
                // no longer makes this getter throw.
                if (this._TotalMontoIVAUsoComun == null)
                {
                    // Compares text forms: TipoImpuesto holds the int code of the tax type.
                    if (this.TipoImpuesto.ToString() == ((int)Tipos.TipoImpuesto.LEY18211).ToString())
                        throw new Exception("El monto total del IVA de uso común no puede estar vacío.");

                    // Storing DBNull.Value here ends the never-assigned state.
                    this._TotalMontoIVAUsoComun = DBNull.Value;
                }
                return this._TotalMontoIVAUsoComun;
            }
            set
            {
                int largoCadena = 18;
                // Null and "null" store DBNull.Value without consulting TipoImpuesto, so only
                // empty text goes through the tax-type check.
                if (value == null) { this._TotalMontoIVAUsoComun = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoIVAUsoComun = DBNull.Value; }
                else if (value.ToString().Equals(""))
                {
                    // The check uses TipoImpuesto as it is at assignment time; changing the tax
                    // type afterwards does not re-run it.
                    if (this.TipoImpuesto.ToString() == ((int)Tipos.TipoImpuesto.LEY18211).ToString())
                        throw new Exception("El monto total del IVA de uso común no puede estar vacío.");

                    this._TotalMontoIVAUsoComun = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto total del IVA de uso común no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        // Zero passes, negatives fail and are rewrapped by the catch.
                        if (valor < 0) throw new Exception("El monto total del IVA de uso común no debe ser menor que cero.");
                        this._TotalMontoIVAUsoComun = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto total del IVA de uso común debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoIVARetenidoParcial;
        /// <summary>
        /// Reads the backing field of CantidadDocumentosIVARetenidoParcial when this amount was
        /// never assigned.
        /// </summary>
        public object TotalMontoIVARetenidoParcial
        {
            get
            {
                // Trace: count set to "3" stores 3L, Convert.ToString gives "3", which is not
                // empty, so reading this amount before assigning it throws. With the count never
                // set, Convert.ToString gives the empty string and the read returns DBNull.Value.
                if (this._TotalMontoIVARetenidoParcial == null)
                {
                    // Checks the raw backing field, not the property. A count that was never set,
                    // or was set to null (stored as DBNull.Value), lets the amount be missing.
                    if (Convert.ToString(this._CantidadDocumentosIVARetenidoParcial) != string.Empty)
                        throw new Exception("Debe indicar el monto del IVA retenido parcial cuando la cantidad de documentos con IVA retenido parcial no es nula");

                    // Not cached, so a count assigned later is still checked on the next read.
                    return DBNull.Value;
                }
                return this._TotalMontoIVARetenidoParcial;
            }
            set
            {
                int largoCadena = 18;
                // Assigning null stores DBNull.Value, which makes the field non-null, so the
                // getter then returns DBNull.Value without checking the count.
                if (value == null) { this._TotalMontoIVARetenidoParcial = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoIVARetenidoParcial = DBNull.Value; }
                else
                {
                    // Empty text throws; null is the way to mark this amount as absent.
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El monto total de IVA retenido parcial no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto total de IVA retenido parcial no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El monto total de IVA retenido parcial no debe ser menor que cero.");
                        this._TotalMontoIVARetenidoParcial = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto total de IVA retenido parcial debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// The list reference is stored as given, so the caller and this object share the same list
        /// instance.
        /// </summary>
        private List<LCV_TablaImpuestosRecargos> _ImpuestosORecargos;
        /// <summary>
        /// Starts as null; the getter returns the stored reference with no check.
        /// </summary>
        public List<LCV_TablaImpuestosRecargos> TablaImpuestosORecargos
        {
            get
            {
                return this._ImpuestosORecargos;
            }
            set
            {
                // Twenty entries are accepted and twenty-one throw. Assigning null fails at
                // value.Count with a NullReferenceException. Entries added to the list after it is
                // assigned are not counted against the limit.
                if (value.Count > 20) throw new Exception("Sólo se permite hasta 20 elementos en el listado de impuestos o recargos.");
                this._ImpuestosORecargos = value;
            }

        }

        /// <summary>
        /// Backs TotalCreditoEmpresasConstructoras.
        /// </summary>
        private object _TotalCreditoEC;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalCreditoEmpresasConstructoras
        {
            get
            {
                if (this._TotalCreditoEC == null)
                {
                    return DBNull.Value;
                }
                return this._TotalCreditoEC;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalCreditoEC = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalCreditoEC = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El monto total del credito especial empresas constructoras no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto total del credito especial empresas constructoras no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // Eighteen characters keep long.Parse within range, so only format errors
                        // and the sign check end in the catch.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El monto total del credito especial empresas constructoras no debe ser menor que cero.");
                        this._TotalCreditoEC = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto total del credito especial empresas constructoras debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoDepositoEnvases;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalMontoDepositoEnvases
        {
            get
            {
                if (this._TotalMontoDepositoEnvases == null)
                {
                    return DBNull.Value;
                }
                return this._TotalMontoDepositoEnvases;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalMontoDepositoEnvases = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoDepositoEnvases = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El monto total de deposito de envases no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto total de deposito de envases no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // The sign check sits inside the try, so a negative deposit total is
                        // reported wrapped in the numeric message.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El monto total de deposito de envases no debe ser menor que cero.");
                        this._TotalMontoDepositoEnvases = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto total de deposito de envases debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalImpuestoSinCredito;
        /// <summary>
        /// Reads as DBNull.Value when never assigned; null, "null" and empty text all store
        /// DBNull.Value.
        /// </summary>
        public object TotalImpuestoSinCredito
        {
            get
            {
                if (this._TotalImpuestoSinCredito == null)
                {
                    return DBNull.Value;
                }
                return this._TotalImpuestoSinCredito;
            }

            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalImpuestoSinCredito = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalImpuestoSinCredito = DBNull.Value; }
                else if (value.ToString().Equals("")) { this._TotalImpuestoSinCredito = DBNull.Value; }
                else
                {
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total del moento de impuestos sin derecho a credito no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        // A negative value throws here and comes out wrapped in the numeric
                        // message.
                        if (valor < 0) throw new Exception("El total del moento de impuestos sin derecho a credito no debe ser menor que cero.");
                        this._TotalImpuestoSinCredito = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total del moento de impuestos sin derecho a credito debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// The list reference is stored as given and shared with the caller.
        /// </summary>
        private List<LCV_TablaLiquidaciones> _TablaLiquidaciones;
        /// <summary>
        /// Starts as null and is returned as stored; only assignment enforces the limit.
        /// </summary>
        public List<LCV_TablaLiquidaciones> TablaLiquidaciones
        {
            get
            {
                return this._TablaLiquidaciones;
            }
            set
            {
                // Twenty entries pass and twenty-one throw; a null list fails at value.Count with
                // a NullReferenceException.
                if (value.Count > 20) throw new Exception("No pueden existir mas de 20 ocurrencias para la tabla de liquidacion");
                this._TablaLiquidaciones = value;
            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoTotal;
        /// <summary>
        /// Reading throws only while never assigned. Unlike TotalMontoExento and TotalMontoNeto,
        /// this setter rejects negative values.
        /// </summary>
        public object TotalMontoTotal
        {
            get
            {
                if (this._TotalMontoTotal == null)
                {
                    throw new Exception("El monto total no puede estar vacío.");
                }
                return this._TotalMontoTotal;
            }
            set
            {
                // Eighteen characters, parsed as long; "1.000" fails as a format error because no
                // group separators are accepted.
                int largoCadena = 18;
                if (value == null) { this._TotalMontoTotal = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoTotal = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El monto total no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto total no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El monto total no debe ser menor que cero.");
                        this._TotalMontoTotal = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto total debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Backs CantidadDocumentosIVANoRetenido, whose property is declared further down.
        /// </summary>
        private object _CantidadDocumentosIVANoRetenido;
        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalIVANoRetenido;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalIVANoRetenido
        {
            get
            {
                if (this._TotalIVANoRetenido == null)
                {
                    return DBNull.Value;
                }
                return this._TotalIVANoRetenido;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalIVANoRetenido = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalIVANoRetenido = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total del IVA no retenido no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total del IVA no retenido no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // Parsing and the sign check share this try, so both errors come out under
                        // the numeric message.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total del IVA no retenido no debe ser menor que cero.");
                        this._TotalIVANoRetenido = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total del IVA no retenido debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalTabacoPuros;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. Empty text throws unwrapped, negative values
        /// throw wrapped.
        /// </summary>
        public object TotalTabacoPuros
        {
            get
            {
                if (this._TotalTabacoPuros == null)
                {
                    return DBNull.Value;
                }
                return this._TotalTabacoPuros;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalTabacoPuros = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalTabacoPuros = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total de los tabacos en puro no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total de los tabacos en puro no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total de los tabacos en puro no debe ser menor que cero.");
                        this._TotalTabacoPuros = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total de los tabacos en puro debe ser numérico y entero.", e);
                    }
                }
            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalTabacoCigarrillos;
        /// <summary>
        /// Backs TotalTabacosElaborados, whose property is declared further down.
        /// </summary>
        private object _TotalTabacosElaborados;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalTabacoCigarrillos
        {
            get
            {
                if (this._TotalTabacoCigarrillos == null)
                {
                    return DBNull.Value;
                }
                return this._TotalTabacoCigarrillos;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalTabacoCigarrillos = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalTabacoCigarrillos = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total de los tabacos cigarrillos no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total de los tabacos cigarrillos no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // Eighteen characters keep this parse within long range, so only format
                        // errors such as "10.5" reach the catch alongside the sign check.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total de los tabacos cigarrillos no debe ser menor que cero.");
                        this._TotalTabacoCigarrillos = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total de los tabacos cigarrillos debe ser numérico y entero.", e);
                    }
                }
            }
        }

        /// <summary>
        /// Stores a boxed long in the field declared with TotalIVANoRetenido, or DBNull.Value.
        /// </summary>
        public object CantidadDocumentosIVANoRetenido
        {
            get
            {
                if (this._CantidadDocumentosIVANoRetenido == null)
                {
                    return DBNull.Value;
                }
                return this._CantidadDocumentosIVANoRetenido;
            }
            set
            {
                // Parsed as long, so ten-digit counts beyond int range such as "3000000000" are
                // accepted.
                int largoCadena = 10;
                if (value == null) { this._CantidadDocumentosIVANoRetenido = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._CantidadDocumentosIVANoRetenido = DBNull.Value; }
                else
                {
                    // Empty text throws here; null or "null" is the way to clear the count.
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("La cantidad de documentos con IVA no retenido no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("La cantidad de documentos con IVA no retenido no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("La cantidad de documentos con IVA no retenido no debe ser menor que cero.");
                        this._CantidadDocumentosIVANoRetenido = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("La cantidad de documentos con IVA no retenido debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalTabacosElaborados
        {
            get
            {
                if (this._TotalTabacosElaborados == null)
                {
                    return DBNull.Value;
                }
                return this._TotalTabacosElaborados;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalTabacosElaborados = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalTabacosElaborados = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total de los tabacos elaborados no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total de los tabacos elaborados no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // Both a parse failure and a negative value end in the catch, so the
                        // caller sees one message with the cause as InnerException.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total de los tabacos elaborados no debe ser menor que cero.");
                        this._TotalTabacosElaborados = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total de los tabacos elaborados debe ser numérico y entero.", e);
                    }
                }
            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoNoFacturable;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text but has no sign
        /// check.
        /// </summary>
        public object TotalMontoNoFacturable
        {
            get
            {
                if (this._TotalMontoNoFacturable == null)
                {
                    return DBNull.Value;
                }
                return this._TotalMontoNoFacturable;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalMontoNoFacturable = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoNoFacturable = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El monto total No facturable no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto total No facturable no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // No sign check: "-750" is stored as -750.
                        long valor = long.Parse(value.ToString());
                        this._TotalMontoNoFacturable = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto total No facturable debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalMontoPeriodo;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalMontoPeriodo
        {
            get
            {
                if (this._TotalMontoPeriodo == null)
                {
                    return DBNull.Value;
                }
                return this._TotalMontoPeriodo;
            }
            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalMontoPeriodo = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalMontoPeriodo = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El monto total del periodo no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El monto total del periodo no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        long valor = long.Parse(value.ToString());
                        // Zero is accepted; anything below zero is rewrapped by the catch.
                        if (valor < 0) throw new Exception("El monto total del periodo no debe ser menor que cero.");
                        this._TotalMontoPeriodo = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El monto total del periodo debe ser numérico y entero.", e);
                    }
                }

            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalExentoPasajesNacionales;
        /// <summary>
        /// Reads as DBNull.Value when never assigned. The setter rejects empty text and negative
        /// values.
        /// </summary>
        public object TotalExentoPasajesNacionales
        {
            get
            {
                if (this._TotalExentoPasajesNacionales == null)
                {
                    return DBNull.Value;
                }
                return this._TotalExentoPasajesNacionales;
            }

            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalExentoPasajesNacionales = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalExentoPasajesNacionales = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total exento de la venta de pasajes nacionales no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total exento de la venta de pasajes nacionales no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // A numeric input such as the int 1200 reaches this parse as "1200"; a
                        // fractional one such as 12.5m gives "12.5" and fails.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total exento de la venta de pasajes nacionales no debe ser menor que cero.");
                        this._TotalExentoPasajesNacionales = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total exento de la venta de pasajes nacionales debe ser numérico y entero.", e);
                    }
                }
            }
        }

        /// <summary>
        /// Holds a boxed long or DBNull.Value.
        /// </summary>
        private object _TotalExentoPasajesInternacionales;
        /// <summary>
        /// Follows the same rules as TotalExentoPasajesNacionales: DBNull.Value when never
        /// assigned, empty text and negatives rejected, 18 characters at most.
        /// </summary>
        public object TotalExentoPasajesInternacionales
        {
            get
            {
                if (this._TotalExentoPasajesInternacionales == null)
                {
                    return DBNull.Value;
                }
                return this._TotalExentoPasajesInternacionales;
            }

            set
            {
                int largoCadena = 18;
                if (value == null) { this._TotalExentoPasajesInternacionales = DBNull.Value; }
                else if (value.ToString().Equals("null")) { this._TotalExentoPasajesInternacionales = DBNull.Value; }
                else
                {
                    if (value.ToString().Equals(""))
                    {
                        throw new Exception("El total exento de la venta de pasajes internacionales no puede estar vacío.");
                    }
                    if (value.ToString().Length > largoCadena)
                    {
                        throw new Exception("El total exento de la venta de pasajes internacionales no puede tener más de " + largoCadena + " dígitos.");
                    }
                    try
                    {
                        // Parsing and the sign check share this try, so both failures come out
                        // under the outer message.
                        long valor = long.Parse(value.ToString());
                        if (valor < 0) throw new Exception("El total exento de la venta de pasajes internacionales no debe ser menor que cero.");
                        this._TotalExentoPasajesInternacionales = valor;
                    }
                    catch (Exception e)
                    {
                        throw new Exception("El total exento de la venta de pasajes internacionales debe ser numérico y entero.", e);
                    }
                }
            }
        }
    }
}
