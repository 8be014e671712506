/*
 * Holds one detail row as Object-typed properties. Their setters check loosely typed input (text,
 * numbers, DBNull) and turn it into the value each field stores. Most getters return DBNull.Value
 * when nothing is stored. Null and the exact text "null" usually become DBNull. Amounts are
 * length-checked on their text and parsed to long. Coded fields are resolved against Tipos enums
 * by name, number or description and kept as numbers. The date and the tax rate are kept as
 * formatted strings. Failures surface as plain Exception with a Spanish message, often wrapping
 * the underlying error as InnerException. RazonSocial reads the stored TipoDocumento, and
 * FolioDocumentoReferencia reads TipoDocumentoReferencia, so those types should be assigned first.
 */
using System;
using System.Collections.Generic;

namespace dte
{
    /// <summary>
    /// Every backing field starts null. Getters that compare the field with null can tell "never
    /// assigned" apart from "assigned as null", which setters store as DBNull. TipoDocumento,
    /// NumeroDocumento and RazonSocial use that difference to throw only for values that were never
    /// given.
    /// </summary>
    public class LCV_Detalle
    {
        /// <summary>
        /// Null here means never assigned, and that makes the getter throw. An explicit null or
        /// "null" stores DBNull instead, and the getter then returns DBNull without complaint.
        /// </summary>
        private Object _TipoDocumento;
        public Object TipoDocumento
        {
            // After a successful set this returns a boxed int. The other enum-coded properties
            // below store a boxed short, so code reading them must unbox to the matching type.
            get { if (_TipoDocumento == null) throw new Exception("El tipo de documento no puede estar vac\xEDo."); return _TipoDocumento; }
            // Accepts a Tipos.TipoDT member name, a defined numeric value, or text that
            // Tipos.GetValueFromDescription matches. DBNull.Value has empty text, so passing it
            // does not store DBNull: it reaches the empty-text check below and throws.
            set
            {
                if (value == null) _TipoDocumento = DBNull.Value;
                else if (value.ToString().Equals("null")) _TipoDocumento = DBNull.Value;
                else
                {
                    // This exception is thrown outside the try, so it reaches the caller
                    // unwrapped, unlike every failure raised inside the try.
                    if (value.ToString().Equals("")) throw new Exception("El tipo de documento no puede estar vac\xEDo.");
                    else
                        try
                        {
                            Tipos.TipoDT enumerado;
                            bool isValid = false;
                            // int.TryParse below overwrites intvalue even when it fails, setting
                            // it to 0. Each branch that sets isValid therefore assigns intvalue
                            // itself before the final check.
                            int intvalue = 0;

                            // Enum.TryParse is case-sensitive here and accepts a member name or a
                            // numeric string, which counts only when a member has that value.
                            if (Enum.TryParse(value.ToString(), out enumerado) && Enum.IsDefined(typeof(Tipos.TipoDT), enumerado))
                            {
                                intvalue = (int)enumerado;
                                isValid = true;
                            }
                            else if (!int.TryParse(value.ToString(), out intvalue))
                            {
                                // Reached only when the text is not an integer and the name lookup
                                // failed. This last attempt matches the text against member
                                // descriptions. Any exception from that lookup is swallowed, so
                                // isValid stays false and the value is rejected below.
                                try
                                {
                                    enumerado = Tipos.GetValueFromDescription<Tipos.TipoDT>(value.ToString());
                                    intvalue = (int)enumerado;
                                    isValid = true;
                                }
                                catch { }
                            }
                            else
                            {
                                // An integer reaching this branch is accepted only if it is a
                                // defined member value. Otherwise isValid stays false.
                                if (Enum.IsDefined(typeof(Tipos.TipoDT), intvalue))
                                {
                                    isValid = true;
                                }
                            }

                            // Every throw inside the try, including the rejection just below, is
                            // caught and rethrown with the numeric-range message. Callers see that
                            // message and find the specific reason in InnerException.
                            if (isValid)
                                _TipoDocumento = intvalue;
                            else
                                throw new Exception("El valor proporcionado no corresponde a un tipo de documento");
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("El tipo de documento debe ser num\xE9rico, entero y menor a 2147 millones", ex);
                        }
                }
            }
        }

        /// <summary>
        /// Null until assigned. The getter maps that to DBNull, so unlike TipoDocumento this field
        /// may stay unset.
        /// </summary>
        private Object _ExcepcionEmisorReceptor;
        public Object ExcepcionEmisorReceptor
        {
            get { if (_ExcepcionEmisorReceptor == null) return DBNull.Value; else return _ExcepcionEmisorReceptor; }
            // Uses the same three-step resolution as TipoDocumento, against Tipos.IndicadorSINO.
            // Null and "null" store DBNull, but empty text throws, and so does DBNull.Value
            // because its text is empty.
            set
            {
                if (value == null) _ExcepcionEmisorReceptor = DBNull.Value;
                else if (value.ToString().Equals("null")) _ExcepcionEmisorReceptor = DBNull.Value;
                else
                {
                    if (value.ToString().Equals("")) throw new Exception("La excepcion de emisor/receptor no puede estar vac\xEDa.");
                    else
                        try
                        {
                            Tipos.IndicadorSINO enumerado;
                            bool isValid = false;
                            int intvalue = 0;

                            if (Enum.TryParse(value.ToString(), out enumerado) && Enum.IsDefined(typeof(Tipos.IndicadorSINO), enumerado))
                            {
                                intvalue = (int)enumerado;
                                isValid = true;
                            }
                            else if (!int.TryParse(value.ToString(), out intvalue))
                            {
                                try
                                {
                                    enumerado = Tipos.GetValueFromDescription<Tipos.IndicadorSINO>(value.ToString());
                                    intvalue = (int)enumerado;
                                    isValid = true;
                                }
                                catch { }
                            }
                            else
                            {
                                if (Enum.IsDefined(typeof(Tipos.IndicadorSINO), intvalue))
                                {
                                    isValid = true;
                                }
                            }

                            // The short cast keeps the member's numeric value. Readers get a boxed
                            // short, so unboxing it straight to int throws InvalidCastException.
                            if (isValid)
                                _ExcepcionEmisorReceptor = (short)intvalue;
                            else
                                throw new Exception("El valor proporcionado no corresponde a un tipo de exepcion de emisor o receptor");
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("La excepcion de emisor/receptor debe ser num\xE9rica, entera y menor a 32000", ex);
                        }
                }
            }
        }

        /// <summary>
        /// Required like TipoDocumento: the getter throws only while the field was never assigned.
        /// </summary>
        private Object _NumeroDocumento;
        public Object NumeroDocumento
        {
            get { if (_NumeroDocumento == null) throw new Exception("El n\xFAmero de documento o folio no puede estar vac\xEDo."); return _NumeroDocumento; }
            set
            {
                // The 10-character limit is checked on the raw text, so a minus sign or spaces
                // count. "0000000001" passes and is stored as 1L, while "12345678901" throws
                // before any parsing.
                int MaxLength = 10;
                if (value == null) _NumeroDocumento = DBNull.Value;
                else if (value.ToString().Equals("null")) _NumeroDocumento = DBNull.Value;
                else
                {
                    // Empty text throws, and DBNull.Value counts as empty text. Both this
                    // exception and the length exception are thrown outside the try and are not
                    // wrapped.
                    if (value.ToString().Equals("")) throw new Exception("El n\xFAmero de documento o folio no puede estar vac\xEDo.");
                    else if (value.ToString().Length > MaxLength) throw new Exception("El n\xFAmero de documento o folio no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                    else
                        try
                        {
                            // At most 10 characters always fit in a long, so the parse cannot
                            // overflow. A format error, or the negative check just below, becomes
                            // the InnerException of the "numérico y entero" message.
                            long d = long.Parse(value.ToString());
                            if (d < 0) throw new Exception("El n\xFAmero de documento o folio no debe ser menor que cero.");
                            _NumeroDocumento = d;
                        }
                        catch (Exception ex) { throw new Exception("El n\xFAmero de documento o folio debe ser num\xE9rico y entero.", ex); }
                }
            }
        }

        private Object _FolioAnulado;
        public Object FolioAnulado
        {
            get { if (_FolioAnulado == null) return DBNull.Value; else return _FolioAnulado; }
            set
            {
                // Accepts at most one character. "1" (or any value whose text is "1", such as the
                // int 1) and the written "A" mark the folio as annulled and are stored as "A".
                // Every other single character is stored as DBNull.
                int MaxLength = 1;
                // value.Equals compares string content for a string argument. For a non-string
                // such as the int 1 it is false, so such values skip these tests and are judged by
                // their text below. DBNull is matched by reference.
                if (value == null) _FolioAnulado = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _FolioAnulado = DBNull.Value;
                else if (value.Equals("")) _FolioAnulado = DBNull.Value;
                else
                {
                    // A longer value such as "AA" or the int 10 throws unwrapped. This check runs
                    // before the "1"/"A" test, so only single characters can reach it.
                    if (value.ToString().Length > MaxLength) throw new Exception("El indicador de folio anulado no puede tener m\xE1s de " + MaxLength.ToString() + " car\xE1cteres");
                    if (value.ToString().Equals("1") | value.ToString().Equals("A")) _FolioAnulado = "A"; else _FolioAnulado = DBNull.Value;
                }
            }
        }

        private Object _Operacion;
        public Object Operacion
        {
            // A never-assigned field is replaced with DBNull on the first read, so this getter
            // writes to the field.
            get { if (_Operacion == null) _Operacion = DBNull.Value; return _Operacion; }
            set
            {
                // Empty text stores the int 1 rather than DBNull. DBNull.Value has empty text, so
                // assigning DBNull also stores 1. That default is a boxed int, while values
                // resolved below are stored as boxed shorts.
                if (value == null) _Operacion = DBNull.Value;
                else if (value.ToString().Equals("null")) _Operacion = DBNull.Value;
                else if (value.ToString().Equals("")) _Operacion = 1;
                else
                {
                    try
                    {
                        Tipos.Operacion enumerado;
                        bool isValid = false;
                        int intvalue = 0;

                        // Resolution order matches TipoDocumento, against Tipos.Operacion: a name
                        // or defined number first, then a description, then a bare integer that
                        // must be a defined member.
                        if (Enum.TryParse(value.ToString(), out enumerado) && Enum.IsDefined(typeof(Tipos.Operacion), enumerado))
                        {
                            intvalue = (int)enumerado;
                            isValid = true;
                        }
                        else if (!int.TryParse(value.ToString(), out intvalue))
                        {
                            try
                            {
                                enumerado = Tipos.GetValueFromDescription<Tipos.Operacion>(value.ToString());
                                intvalue = (int)enumerado;
                                isValid = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.Operacion), intvalue))
                            {
                                isValid = true;
                            }
                        }

                        // Rejections here and swallowed description failures all reach the caller
                        // wrapped in the message about a whole number below 32000.
                        if (isValid)
                            _Operacion = (short)intvalue;
                        else
                            throw new Exception("El valor proporcionado no corresponde a una operacion a efectuar");
                    }
                    catch (Exception ex) { throw new Exception("La operaci\xF3n a efectuar debe ser num\xE9rica, entera y menor a 32000", ex); }
                }
            }
        }

        private Object _TipoImpuesto;
        public Object TipoImpuesto
        {
            get { if (_TipoImpuesto == null) return DBNull.Value; else return _TipoImpuesto; }
            set
            {
                // Optional: null, "null", empty text and DBNull all store DBNull. Other values
                // resolve against Tipos.TipoImpuesto and are stored as short.
                if (value == null) _TipoImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null")) _TipoImpuesto = DBNull.Value;
                else if (value.ToString().Equals("")) _TipoImpuesto = DBNull.Value;
                else
                {
                    try
                    {
                        Tipos.TipoImpuesto enumerado;
                        bool isValid = false;
                        int intvalue = 0;

                        if (Enum.TryParse(value.ToString(), out enumerado) && Enum.IsDefined(typeof(Tipos.TipoImpuesto), enumerado))
                        {
                            intvalue = (int)enumerado;
                            isValid = true;
                        }
                        else if (!int.TryParse(value.ToString(), out intvalue))
                        {
                            try
                            {
                                enumerado = Tipos.GetValueFromDescription<Tipos.TipoImpuesto>(value.ToString());
                                intvalue = (int)enumerado;
                                isValid = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.TipoImpuesto), intvalue))
                            {
                                isValid = true;
                            }
                        }

                        // Only values resolved to a defined Tipos.TipoImpuesto member are stored.
                        // Everything else ends in the wrapped exception below.
                        if (isValid)
                            _TipoImpuesto = (short)intvalue;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de impuesto");
                    }
                    catch (Exception ex) { throw new Exception("El tipo de impuesto debe ser num\xE9rico, entero y menor a 32000", ex); }
                }
            }
        }

        private Object _TasaImpuesto;
        public Object TasaImpuesto
        {
            get { if (_TasaImpuesto == null) return DBNull.Value; else return _TasaImpuesto; }
            set
            {
                // enteros and decimales count the characters before and after the first separator.
                // They are computed before the null checks. For null input Convert.ToString gives
                // an empty string, so both stay 0.
                int enteros = 0;
                int decimales = 0;
                int MaxLengthEnteros = 3;
                int MaxLengthDecimales = 2;
                string mensajeParteEntera = "La tasa de impuestos no puede tener m\xE1s de " + MaxLengthEnteros.ToString() + " enteros.";
                string mensajeParteDecimal = "La tasa de impuestos no puede tener m\xE1s de " + MaxLengthDecimales.ToString() + " decimales";
                string mensajeNoNumerico = "La tasa de impuestos debe ser num\xE9rica.";
                string errorMenor = "La tasa de impuestos no puede ser menor que cero.";

                // Each "." becomes the separator first, and any non-null input is turned into text
                // here. With separador ",", "19.5" becomes "19,5", giving enteros 2 and decimales
                // 1.
                if (value != null) value = value.ToString().Replace(".", separador);

                // Split treats each character of separador as a delimiter. Anything after a second
                // separator is left out of the counts.
                string[] numero = Convert.ToString(value).Split(separador.ToCharArray());

                if (numero.GetLength(0) > 0) enteros = numero[0].Length;
                if (numero.GetLength(0) > 1) decimales = numero[1].Length;

                if (value == null) _TasaImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null")) _TasaImpuesto = DBNull.Value;
                else if (value.ToString().Equals("")) _TasaImpuesto = DBNull.Value;
                else
                {
                    // At most 3 characters before the separator and 2 after, counted on text, so a
                    // minus sign counts. "100.25" passes, while "1000" and "5.125" throw. Both
                    // throws happen outside the try and are not wrapped.
                    if (enteros > MaxLengthEnteros) throw new Exception(mensajeParteEntera);
                    if (decimales > MaxLengthDecimales) throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // decimal.Parse uses the current culture. Only FormatException is turned
                        // into the non-numeric message; the negative-rate exception thrown here
                        // propagates as thrown.
                        decimal d = decimal.Parse(value.ToString());
                        if (d < 0) throw new Exception(errorMenor);
                        // The rate is stored as text, not as a decimal. d.ToString() formats with
                        // the current culture, and any separador in the result becomes ".". When
                        // that culture writes decimals with ",", the input "19,5" is stored as
                        // "19.5".
                        _TasaImpuesto = d.ToString().Replace(separador, ".");
                    }
                    catch (FormatException) { throw new Exception(mensajeNoNumerico); }
                }
            }
        }

        private Object _NumeroInterno;
        public Object NumeroInterno
        {
            get { if (_NumeroInterno == null) return DBNull.Value; else return _NumeroInterno; }
            set
            {
                // The 10-character limit applies to the untrimmed text, and trimming happens only
                // when storing. "  AB12  " (8 characters) is stored as "AB12". A value of only
                // spaces is stored as an empty string, not as DBNull.
                int MaxLength = 10;
                if (value == null) _NumeroInterno = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _NumeroInterno = DBNull.Value;
                else if (value.Equals("")) _NumeroInterno = DBNull.Value;
                else
                {
                    if (value.ToString().Length > MaxLength) throw new Exception("El n\xFAmero interno no puede tener m\xE1s de " + MaxLength.ToString() + " car\xE1cteres");
                    else _NumeroInterno = value.ToString().Trim();
                }
            }
        }

        private Object _IndicadorServicioPeriodico;
        public Object IndicadorServicioPeriodico
        {
            get { if (_IndicadorServicioPeriodico == null) return DBNull.Value; else return _IndicadorServicioPeriodico; }
            set
            {
                // Optional: null, "null", empty text and DBNull give DBNull. Other values resolve
                // against Tipos.IndicadorServicio with the same three attempts as the other coded
                // fields and are stored as short.
                if (value == null) _IndicadorServicioPeriodico = DBNull.Value;
                else if (value.ToString().Equals("null")) _IndicadorServicioPeriodico = DBNull.Value;
                else if (value.ToString().Equals("")) _IndicadorServicioPeriodico = DBNull.Value;
                else
                {
                    try
                    {
                        Tipos.IndicadorServicio enumerado;
                        bool isValid = false;
                        int intvalue = 0;

                        if (Enum.TryParse(value.ToString(), out enumerado) && Enum.IsDefined(typeof(Tipos.IndicadorServicio), enumerado))
                        {
                            intvalue = (int)enumerado;
                            isValid = true;
                        }
                        else if (!int.TryParse(value.ToString(), out intvalue))
                        {
                            try
                            {
                                enumerado = Tipos.GetValueFromDescription<Tipos.IndicadorServicio>(value.ToString());
                                intvalue = (int)enumerado;
                                isValid = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.IndicadorServicio), intvalue))
                            {
                                isValid = true;
                            }
                        }

                        // A rejected value leaves the previous content in place, because the field
                        // is assigned only after validation succeeds.
                        if (isValid)
                            _IndicadorServicioPeriodico = (short)intvalue;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un indicador de servicio periodico");
                    }
                    catch (Exception ex) { throw new Exception("El indicador de servicio periodico debe ser num\xE9rico, entero y menor a 32000", ex); }
                }
            }
        }

        private Object _FechaDocumento;
        public Object FechaDocumento
        {
            // A never-assigned field becomes DBNull on first read, as in Operacion.
            get { if (_FechaDocumento == null) _FechaDocumento = DBNull.Value; return _FechaDocumento; }
            set
            {
                // DBNull never equals "", so it passes the empty test and is caught by the
                // reference comparison that follows.
                if (value == null) _FechaDocumento = DBNull.Value;
                else if (value.Equals("")) _FechaDocumento = DBNull.Value;
                else if (value == DBNull.Value | value.Equals("null")) _FechaDocumento = DBNull.Value;
                else
                    try
                    {
                        // DateTime.Parse reads the text in the current culture, so day and month
                        // order follow that culture. A DateTime argument is first turned into text
                        // by ToString and then parsed back. The stored value is a string holding
                        // only year, month and day, so any time of day is dropped.
                        _FechaDocumento = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                    }
                    catch (Exception ex) { throw new Exception("La fecha del documento debe estar en formato datetime", ex); }
            }
        }

        private Object _VentaSinCosto;
        public Object VentaSinCosto
        {
            get { if (_VentaSinCosto == null) return DBNull.Value; else return _VentaSinCosto; }
            set
            {
                // Uses the same Tipos.IndicadorSINO resolution as ExcepcionEmisorReceptor. Unlike
                // that property, empty text and DBNull store DBNull here instead of throwing.
                if (value == null) _VentaSinCosto = DBNull.Value;
                else if (value.ToString().Equals("null")) _VentaSinCosto = DBNull.Value;
                else if (value.ToString().Equals("")) _VentaSinCosto = DBNull.Value;
                else
                {
                    try
                    {
                        Tipos.IndicadorSINO enumerado;
                        bool isValid = false;
                        int intvalue = 0;

                        if (Enum.TryParse(value.ToString(), out enumerado) && Enum.IsDefined(typeof(Tipos.IndicadorSINO), enumerado))
                        {
                            intvalue = (int)enumerado;
                            isValid = true;
                        }
                        else if (!int.TryParse(value.ToString(), out intvalue))
                        {
                            try
                            {
                                enumerado = Tipos.GetValueFromDescription<Tipos.IndicadorSINO>(value.ToString());
                                intvalue = (int)enumerado;
                                isValid = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.IndicadorSINO), intvalue))
                            {
                                isValid = true;
                            }
                        }

                        // As with the other coded fields, readers get a boxed short.
                        if (isValid)
                            _VentaSinCosto = (short)intvalue;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un indicador de venta sin costo");
                    }
                    catch (Exception ex) { throw new Exception("El indicador de venta sin costo debe ser num\xE9rico, entero y menor a 32000", ex); }
                }
            }
        }

        private Object _CodigoSucursal;
        public Object CodigoSucursal
        {
            get { if (_CodigoSucursal == null) return DBNull.Value; else return _CodigoSucursal; }
            set
            {
                // Up to 8 characters of raw text, parsed to an int rather than the long the amount
                // fields use. The largest accepted text, "99999999", fits easily in an int, so
                // this parse cannot overflow.
                int MaxLength = 8;

                if (value == null) _CodigoSucursal = DBNull.Value;
                else if (value.ToString().Equals("null")) _CodigoSucursal = DBNull.Value;
                else if (value.ToString().Equals("")) _CodigoSucursal = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El c\xF3digo de la sucursal no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        int sucurs = int.Parse(value.ToString());
                        // The negative check sits inside the try, so its message ends up as the
                        // InnerException of the wrapped error.
                        if (sucurs < 0) throw new Exception("El c\xF3digo de la sucursal no debe ser menor que cero.");
                        _CodigoSucursal = sucurs;
                    }
                    catch (Exception ex) { throw new Exception("El c\xF3digo de la sucursal debe ser num\xE9rico, entero y menor a 2147 millones", ex); }
            }
        }

        private Object _RutAsociado;
        public Object RutAsociado
        {
            // A never-assigned field becomes DBNull on first read.
            get { if (_RutAsociado == null) _RutAsociado = DBNull.Value; return _RutAsociado; }
            set
            {
                int MaxLength = 10;
                // Null, "null" and DBNull give DBNull, but an empty string throws, so an absent
                // value must be passed as null. The 10-character limit applies before trimming.
                // Only the trimmed text is stored, and its form is not checked further.
                if (value == null) _RutAsociado = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _RutAsociado = DBNull.Value;
                else
                {
                    if (value.Equals("")) throw new Exception("El rut del asociado no puede estar vac\xEDo.");
                    else if (value.ToString().Length > MaxLength) throw new Exception("El rut del asociado no puede tener m\xE1s de " + MaxLength.ToString() + " car\xE1cteres");
                    else _RutAsociado = value.ToString().Trim();
                }
            }
        }

        private Object _RazonSocial;
        public Object RazonSocial
        {
            // Checks only when nothing was ever stored, which includes an empty value given to the
            // setter. When TipoDocumento's value parses as an int, that int is cast to
            // Tipos.TipoDTE and its name is looked up. An int with no TipoDTE member turns into
            // its digits, so IsDefined fails and the name is demanded. If TipoDocumento holds
            // DBNull or is unset its text is empty and int.TryParse fails, so no name is demanded. The type is
            // validated against Tipos.TipoDT but this check uses Tipos.TipoDTE.
            get { if (_RazonSocial == null) { int enumerado; if (int.TryParse(Convert.ToString(_TipoDocumento), out enumerado)) if (!Enum.IsDefined(typeof(Tipos.TipoDTE), ((Tipos.TipoDTE)enumerado).ToString())) throw new Exception("Debe ingresar el nombre o raz\xF3n social cuando los documentos no son electr\xF3nicos"); } return _RazonSocial ?? DBNull.Value; }
            set
            {
                // TipoDocumento should be set before this property, because the empty-value branch
                // reads _TipoDocumento. An empty value never overwrites the field: it either
                // throws or leaves the previous content in place. Input longer than 50 characters
                // is cut to its first 50 rather than rejected, and that cut text is not trimmed.
                int MaxLength = 50;
                // Explicit null, "null" or DBNull store DBNull. That makes the field non-null and
                // turns off the getter's check. Only a field that was never stored, or received
                // only empty values, keeps the getter testing TipoDocumento.
                if (value == null) _RazonSocial = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _RazonSocial = DBNull.Value;
                else if (value.Equals("")) { int enume; if (int.TryParse(Convert.ToString(_TipoDocumento), out enume)) if (!Enum.IsDefined(typeof(Tipos.TipoDTE), ((Tipos.TipoDTE)enume).ToString())) throw new Exception("Debe ingresar el nombre o raz\xF3n social cuando los documentos no son electr\xF3nicos"); }
                else if (value.ToString().Length > MaxLength) _RazonSocial = value.ToString().Substring(0, MaxLength);
                else _RazonSocial = value.ToString().Trim();
            }
        }

        private Object _MontoExento;
        public Object MontoExento
        {
            // A never-assigned field becomes DBNull on first read, so this getter writes to the
            // field.
            get { if (_MontoExento == null) _MontoExento = DBNull.Value; return _MontoExento; }
            set
            {
                // The 18-character limit keeps every accepted text inside the long range (at most
                // 999999999999999999), so long.Parse cannot overflow. There is no sign check, so
                // "-500" is stored as -500, while MontoNeto rejects negatives.
                int MaxLength = 18;
                if (value == null) _MontoExento = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoExento = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoExento = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto exento no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoExento = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto exento debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoNeto;
        public Object MontoNeto
        {
            get { if (_MontoNeto == null) return DBNull.Value; else return _MontoNeto; }
            set
            {
                // Same 18-character text limit and long parse as MontoExento, but negative amounts
                // are refused below.
                int MaxLength = 18;
                if (value == null) _MontoNeto = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoNeto = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoNeto = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto neto no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        // The negative-amount exception is caught by the surrounding catch and
                        // rethrown with the "numérico y entero" message, with the specific message
                        // as InnerException.
                        if (d < 0) throw new Exception("El monto neto no debe ser menor que cero.");
                        _MontoNeto = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto neto debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _IdentificadorReceptorExtranjero;
        public Object IdentificadorReceptorExtranjero
        {
            get { if (_IdentificadorReceptorExtranjero == null) return DBNull.Value; else return _IdentificadorReceptorExtranjero; }
            set
            {
                // Free text of at most 20 characters, counted before trimming and stored trimmed.
                // Empty text and DBNull give DBNull.
                int MaxLength = 20;
                if (value == null) _IdentificadorReceptorExtranjero = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _IdentificadorReceptorExtranjero = DBNull.Value;
                else if (value.Equals("")) _IdentificadorReceptorExtranjero = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El identificador del receptor extrajero no puede tener m\xE1s de " + MaxLength.ToString() + " car\xE1cteres");
                else _IdentificadorReceptorExtranjero = value.ToString().Trim();
            }
        }

        private Object _MontoIVA;
        public Object MontoIVA
        {
            // A never-assigned field becomes DBNull on first read.
            get { if (_MontoIVA == null) _MontoIVA = DBNull.Value; return _MontoIVA; }
            set
            {
                int MaxLength = 18;
                if (value == null) _MontoIVA = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVA = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVA = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto del IVA recuperable no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        // Negatives are refused here. The refusal reaches the caller wrapped, as
                        // in MontoNeto.
                        if (d < 0) throw new Exception("El monto del IVA recuperable no debe ser menor que cero.");
                        _MontoIVA = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto del IVA recuperable debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _Nacionalidad;
        public Object Nacionalidad
        {
            get { if (_Nacionalidad == null) return DBNull.Value; else return _Nacionalidad; }
            set
            {
                // At most 3 characters, counted before trimming. The content is not checked
                // against any list of codes.
                int MaxLength = 3;

                if (value == null) _Nacionalidad = DBNull.Value;
                else if (value.Equals("null") | value == DBNull.Value) _Nacionalidad = DBNull.Value;
                else if (value.Equals("")) _Nacionalidad = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("La nacionalidad del extranjero no puede tener m\xE1s de " + MaxLength.ToString() + " car\xE1cteres");
                else _Nacionalidad = value.ToString().Trim();
            }
        }

        private Object _MontoNetoActivoFijo;
        public Object MontoNetoActivoFijo
        {
            get { if (_MontoNetoActivoFijo == null) return DBNull.Value; else return _MontoNetoActivoFijo; }
            set
            {
                // Same checks as MontoExento: up to 18 characters, whole number, and negative
                // values are accepted.
                int MaxLength = 18;
                if (value == null) _MontoNetoActivoFijo = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoNetoActivoFijo = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoNetoActivoFijo = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto neto del activo fijo no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoNetoActivoFijo = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto neto del activo fijo debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _TipoDocumentoReferencia;
        public Object TipoDocumentoReferencia
        {
            get { if (_TipoDocumentoReferencia == null) return DBNull.Value; else return _TipoDocumentoReferencia; }
            set
            {
                // Optional counterpart of TipoDocumento on the same Tipos.TipoDT enum. Empty text
                // and DBNull store DBNull instead of throwing, and a valid code is stored as short
                // rather than int. FolioDocumentoReferencia reads this property to decide whether
                // its folio may be empty.
                if (value == null) _TipoDocumentoReferencia = DBNull.Value;
                else if (value.ToString().Equals("null")) _TipoDocumentoReferencia = DBNull.Value;
                else if (value.ToString().Equals("")) _TipoDocumentoReferencia = DBNull.Value;
                else
                {
                    try
                    {
                        Tipos.TipoDT enumerado;
                        bool isValid = false;
                        int intvalue = 0;

                        if (Enum.TryParse(value.ToString(), out enumerado) && Enum.IsDefined(typeof(Tipos.TipoDT), enumerado))
                        {
                            intvalue = (int)enumerado;
                            isValid = true;
                        }
                        else if (!int.TryParse(value.ToString(), out intvalue))
                        {
                            try
                            {
                                enumerado = Tipos.GetValueFromDescription<Tipos.TipoDT>(value.ToString());
                                intvalue = (int)enumerado;
                                isValid = true;
                            }
                            catch { }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.TipoDT), intvalue))
                            {
                                isValid = true;
                            }
                        }

                        // Readers get a boxed short here, while TipoDocumento holds a boxed int
                        // for the same enum.
                        if (isValid)
                            _TipoDocumentoReferencia = (short)intvalue;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un tipo de documento de referencia");
                    }
                    catch (Exception ex) { throw new Exception("El tipo de documento de referencia debe ser num\xE9rico, entero y menor a 32000", ex); }
                }
            }
        }

        private Object _MontoIVAActivoFijo;
        public Object MontoIVAActivoFijo
        {
            get { if (_MontoIVAActivoFijo == null) return DBNull.Value; else return _MontoIVAActivoFijo; }
            set
            {
                // Up to 18 characters, whole number, and negative values are refused like
                // MontoIVA.
                int MaxLength = 18;
                if (value == null) _MontoIVAActivoFijo = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVAActivoFijo = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVAActivoFijo = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto del IVA en activo fijo no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        // The refusal is caught and wrapped by the surrounding catch, so callers
                        // see the "numérico y entero" message first.
                        if (d < 0) throw new Exception("El monto del IVA en activo fijo no debe ser menor que cero.");
                        _MontoIVAActivoFijo = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto del IVA en activo fijo debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _FolioDocumentoReferencia;
        public Object FolioDocumentoReferencia
        {
            get
            {
                // A never-set field becomes DBNull, whose text is empty, so the next line detects
                // a missing folio by comparing text.
                if (_FolioDocumentoReferencia == null) _FolioDocumentoReferencia = DBNull.Value;
                // TipoDocumentoReferencia returns DBNull (empty text) when no type is stored and a
                // boxed short otherwise. So this throws exactly when a reference type is set but
                // no folio is stored. A folio assigned as null or "null" stores DBNull and is
                // caught only here, on read.
                if (_FolioDocumentoReferencia.ToString() == string.Empty) if (TipoDocumentoReferencia.ToString() != string.Empty) throw new Exception("El folio del documento de referencia no puede estar vac\xEDo cuando el tipo de documento de referencia no es vacio.");
                return _FolioDocumentoReferencia;
            }
            set
            {
                // An empty value throws when a reference type is already stored, and DBNull.Value
                // counts as empty. Otherwise it leaves the field untouched, so an earlier folio is
                // not cleared. Set TipoDocumentoReferencia first for this check to apply at
                // assignment.
                int MaxLength = 10;
                if (value == null) _FolioDocumentoReferencia = DBNull.Value;
                else if (value.ToString().Equals("null")) _FolioDocumentoReferencia = DBNull.Value;
                else if (value.ToString().Equals(""))
                {
                    if (TipoDocumentoReferencia.ToString() != string.Empty) throw new Exception("El folio del documento de referencia no puede estar vac\xEDo cuando el tipo de documento de referencia no es vacio.");
                }
                else if (value.ToString().Length > MaxLength) throw new Exception("El folio del documento de referencia no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        // Up to 10 characters, parsed as a long, which cannot overflow at that
                        // length. Negatives are refused, and all parse errors are wrapped.
                        long d = long.Parse(value.ToString());
                        if (d < 0) throw new Exception("El folio del documento de referencia no debe ser menor que cero.");
                        _FolioDocumentoReferencia = d;
                    }
                    catch (Exception ex) { throw new Exception("El folio del documento de referencia debe ser num\xE9rico y entero.", ex); }
            }
        }

        private List<LCV_TablaIVAnoRecuperable> _TablaIVANoRecuperable;
        public List<LCV_TablaIVAnoRecuperable> TablaIVANoRecuperable
        {
            // Returns null, not DBNull, when nothing was assigned.
            get { return _TablaIVANoRecuperable; }
            set
            {
                // Accepts null and lists of up to 5 entries. The list reference itself is stored,
                // so entries added to it after assignment are not counted.
                if (value != null)
                    if (value.Count > 5) throw new Exception("No pueden existir mas de 5 ocurrencias para la tabla de iva no recuperable");
                _TablaIVANoRecuperable = value;
            }
        }

        private Object _MontoIVAUsoComun;
        public Object MontoIVAUsoComun
        {
            get { if (_MontoIVAUsoComun == null) return DBNull.Value; else return _MontoIVAUsoComun; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoIVAUsoComun = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVAUsoComun = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVAUsoComun = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto del IVA uso comun no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoIVAUsoComun = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto del IVA uso comun debe ser num\xE9rico y entero.", ex); }
            }
        }

        private List<LCV_TablaImpuestosRecargos> _TablaImpuestosRecargos;
        public List<LCV_TablaImpuestosRecargos> TablaImpuestosRecargos
        {
            get { return _TablaImpuestosRecargos; }
            // No size limit and no null check. The getter returns null when nothing was assigned.
            set { _TablaImpuestosRecargos = value; }
        }

        private Object _MontoIVAFueraPlazo;
        public Object MontoIVAFueraPlazo
        {
            get { if (_MontoIVAFueraPlazo == null) return DBNull.Value; else return _MontoIVAFueraPlazo; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted. Empty text and
                // DBNull store DBNull.
                int MaxLength = 18;
                if (value == null) _MontoIVAFueraPlazo = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVAFueraPlazo = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVAFueraPlazo = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto del IVA fuera de plazo no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoIVAFueraPlazo = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto del IVA fuera de plazo debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoIVAPropio;
        public Object MontoIVAPropio
        {
            get { if (_MontoIVAPropio == null) return DBNull.Value; else return _MontoIVAPropio; }
            set
            {
                int MaxLength = 18;
                if (value == null) _MontoIVAPropio = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVAPropio = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVAPropio = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto IVA propio no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        // Negatives are refused, and the refusal is wrapped by the catch below.
                        if (d < 0) throw new Exception("El monto IVA propio no debe ser menor que cero.");
                        _MontoIVAPropio = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto IVA propio debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoIVATerceros;
        public Object MontoIVATerceros
        {
            get { if (_MontoIVATerceros == null) return DBNull.Value; else return _MontoIVATerceros; }
            set
            {
                // Same checks as the other signed amounts: up to 18 characters, parsed as long,
                // and a negative value is kept as given.
                int MaxLength = 18;
                if (value == null) _MontoIVATerceros = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVATerceros = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVATerceros = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto IVA a terceros no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoIVATerceros = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto IVA a terceros debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoSinDerechoCredito;
        public Object MontoSinDerechoCredito
        {
            get { if (_MontoSinDerechoCredito == null) return DBNull.Value; else return _MontoSinDerechoCredito; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoSinDerechoCredito = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoSinDerechoCredito = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoSinDerechoCredito = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto sin derecho a credito no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoSinDerechoCredito = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto sin derecho a credito debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoLey18211;
        public Object MontoLey18211
        {
            get { if (_MontoLey18211 == null) return DBNull.Value; else return _MontoLey18211; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoLey18211 = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoLey18211 = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoLey18211 = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto Ley 18211 no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoLey18211 = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto Ley 18211 debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoTotal;
        public Object MontoTotal
        {
            get { if (_MontoTotal == null) return DBNull.Value; else return _MontoTotal; }
            set
            {
                // The total is not computed from the other amounts. Whatever the caller gives is
                // stored after the text-length and integer checks, and a negative total is
                // accepted.
                int MaxLength = 18;
                if (value == null) _MontoTotal = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoTotal = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoTotal = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto total no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoTotal = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto total debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoIVANoRetenido;
        public Object MontoIVANoRetenido
        {
            get { if (_MontoIVANoRetenido == null) return DBNull.Value; else return _MontoIVANoRetenido; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoIVANoRetenido = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVANoRetenido = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVANoRetenido = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto del IVA no retenido no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoIVANoRetenido = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto del IVA no retenido debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _TotalTabacoPuros;
        public Object TotalTabacoPuros
        {
            get { if (_TotalTabacoPuros == null) return DBNull.Value; else return _TotalTabacoPuros; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted. Empty text and
                // DBNull give DBNull.
                int MaxLength = 18;
                if (value == null) _TotalTabacoPuros = DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalTabacoPuros = DBNull.Value;
                else if (value.ToString().Equals("")) _TotalTabacoPuros = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El total de los tabacos en puro no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _TotalTabacoPuros = d;
                    }
                    catch (Exception ex) { throw new Exception("El total de los tabacos en puro debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _TotalTabacoCigarrillos;
        public Object TotalTabacoCigarrillos
        {
            get { if (_TotalTabacoCigarrillos == null) return DBNull.Value; else return _TotalTabacoCigarrillos; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _TotalTabacoCigarrillos = DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalTabacoCigarrillos = DBNull.Value;
                else if (value.ToString().Equals("")) _TotalTabacoCigarrillos = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El total de los tabacos cigarrillos no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _TotalTabacoCigarrillos = d;
                    }
                    catch (Exception ex) { throw new Exception("El total de los tabacos cigarrillos debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoIVARetenidoTotal;
        public Object MontoIVARetenidoTotal
        {
            get { if (_MontoIVARetenidoTotal == null) return DBNull.Value; else return _MontoIVARetenidoTotal; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoIVARetenidoTotal = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVARetenidoTotal = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVARetenidoTotal = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto de IVA retenido total no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoIVARetenidoTotal = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto de IVA retenido total debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _TotalTabacosElaborados;
        public Object TotalTabacosElaborados
        {
            get { if (_TotalTabacosElaborados == null) return DBNull.Value; else return _TotalTabacosElaborados; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _TotalTabacosElaborados = DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalTabacosElaborados = DBNull.Value;
                else if (value.ToString().Equals("")) _TotalTabacosElaborados = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El total de los tabacos elaborados no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _TotalTabacosElaborados = d;
                    }
                    catch (Exception ex) { throw new Exception("El total de los tabacos elaborados debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoIVARetenidoParcial;
        public Object MontoIVARetenidoParcial
        {
            // Unlike the neighbouring amounts, this getter writes DBNull into a never-assigned
            // field on first read.
            get { if (_MontoIVARetenidoParcial == null) _MontoIVARetenidoParcial = DBNull.Value; return _MontoIVARetenidoParcial; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoIVARetenidoParcial = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoIVARetenidoParcial = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoIVARetenidoParcial = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto total de IVA retenido parcial no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoIVARetenidoParcial = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto total de IVA retenido parcial debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _ImpuestoVehiculos;
        public Object ImpuestoVehiculos
        {
            get { if (_ImpuestoVehiculos == null) return DBNull.Value; else return _ImpuestoVehiculos; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _ImpuestoVehiculos = DBNull.Value;
                else if (value.ToString().Equals("null")) _ImpuestoVehiculos = DBNull.Value;
                else if (value.ToString().Equals("")) _ImpuestoVehiculos = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El impuesto a los vehiculos no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _ImpuestoVehiculos = d;
                    }
                    catch (Exception ex) { throw new Exception("El impuesto a los vehiculos debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _CreditoEmpresasConstructoras;
        public Object CreditoEmpresasConstructoras
        {
            get { if (_CreditoEmpresasConstructoras == null) return DBNull.Value; else return _CreditoEmpresasConstructoras; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _CreditoEmpresasConstructoras = DBNull.Value;
                else if (value.ToString().Equals("null")) _CreditoEmpresasConstructoras = DBNull.Value;
                else if (value.ToString().Equals("")) _CreditoEmpresasConstructoras = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El credito para empresas constructoras no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _CreditoEmpresasConstructoras = d;
                    }
                    catch (Exception ex) { throw new Exception("El credito para empresas constructoras debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _GarantiaEnvases;
        public Object GarantiaEnvases
        {
            get { if (_GarantiaEnvases == null) return DBNull.Value; else return _GarantiaEnvases; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _GarantiaEnvases = DBNull.Value;
                else if (value.ToString().Equals("null")) _GarantiaEnvases = DBNull.Value;
                else if (value.ToString().Equals("")) _GarantiaEnvases = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("La garant\xEDa por depositos de envases no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _GarantiaEnvases = d;
                    }
                    catch (Exception ex) { throw new Exception("La garant\xEDa por depositos de envases debe ser num\xE9rico y entero.", ex); }
            }
        }

        private List<LCV_TablaLiquidaciones> _TablaLiquidaciones;
        public List<LCV_TablaLiquidaciones> TablaLiquidaciones
        {
            // Returns null, not DBNull, when nothing was assigned.
            get { return _TablaLiquidaciones; }
            set
            {
                // Accepts null and lists of up to 20 entries. As with TablaIVANoRecuperable,
                // entries added to the stored list later are not checked.
                if (value != null)
                    if (value.Count > 20) throw new Exception("No pueden existir mas 20 ocurrencias para la tabla de liquidaciones");
                _TablaLiquidaciones = value;
            }
        }

        private Object _MontoNoFacturable;
        public Object MontoNoFacturable
        {
            get { if (_MontoNoFacturable == null) return DBNull.Value; else return _MontoNoFacturable; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoNoFacturable = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoNoFacturable = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoNoFacturable = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto no facturable no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoNoFacturable = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto no facturable debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoPeriodo;
        public Object MontoPeriodo
        {
            get { if (_MontoPeriodo == null) return DBNull.Value; else return _MontoPeriodo; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoPeriodo = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoPeriodo = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoPeriodo = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto del periodo no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoPeriodo = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto del periodo debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoExentoPasajesNacionales;
        public Object MontoExentoPasajesNacionales
        {
            get { if (_MontoExentoPasajesNacionales == null) return DBNull.Value; else return _MontoExentoPasajesNacionales; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted.
                int MaxLength = 18;
                if (value == null) _MontoExentoPasajesNacionales = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoExentoPasajesNacionales = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoExentoPasajesNacionales = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto por las ventas de pasajes nacionales no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoExentoPasajesNacionales = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto por las ventas de pasajes nacionales debe ser num\xE9rico y entero.", ex); }
            }
        }

        private Object _MontoExentoPasajesInternacionales;
        public Object MontoExentoPasajesInternacionales
        {
            get { if (_MontoExentoPasajesInternacionales == null) return DBNull.Value; else return _MontoExentoPasajesInternacionales; }
            set
            {
                // Up to 18 characters, whole number, and negatives are accepted. Empty text and
                // DBNull give DBNull.
                int MaxLength = 18;
                if (value == null) _MontoExentoPasajesInternacionales = DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoExentoPasajesInternacionales = DBNull.Value;
                else if (value.ToString().Equals("")) _MontoExentoPasajesInternacionales = DBNull.Value;
                else if (value.ToString().Length > MaxLength) throw new Exception("El monto por la venta de pasajes internacionales no puede tener m\xE1s de " + MaxLength.ToString() + " d\xEDgitos.");
                else
                    try
                    {
                        long d = long.Parse(value.ToString());
                        _MontoExentoPasajesInternacionales = d;
                    }
                    catch (Exception ex) { throw new Exception("El monto por la venta de pasajes internacionales debe ser num\xE9rico y entero.", ex); }
            }
        }

        /// <summary>
        /// Set from Helper.Separador when the instance is created, before any property setter can
        /// run. In this class only TasaImpuesto reads it, to count, parse and re-format the rate.
        /// </summary>
        private string separador = Helper.Separador;

    }
}
