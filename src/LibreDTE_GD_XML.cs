/*
 * Two data-holder classes check and normalize the values for a period summary and for one detail
 * row. Each property is typed object, and its setter turns null, DBNull, the literal "null" and,
 * for most properties, empty text into DBNull.Value. Other input is checked for digit counts,
 * sign, enum codes, length or date form, then stored in normalized form: a boxed decimal, an int
 * code, trimmed text or yyyy-MM-dd text. Getters lazily swap a null backing field for
 * DBNull.Value. Properties are independent of each other and need no call order; failures are
 * thrown as plain Exception with Spanish messages.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace dte
{
    /// <summary>
    /// Period totals: four boxed decimal totals (two limited to five digits, two to eighteen), one
    /// optional amount, and a list of at most six entries. Each setter checks its own value in
    /// isolation and never compares one total against another.
    /// </summary>
    public class LGD_ResumenPeriodo
    {
        /// <summary>
        /// The backing fields start null. Each getter replaces null with DBNull.Value on first
        /// read, so readers never see null for these totals.
        /// </summary>
        private object _TotalFoliosAnulados;
        private object _TotalGuiasAnuladas;
        private object _TotalGuiasVenta;
        private object _TotalMontoTotalGuiasVenta;
        private object _TotalMontoTotalModificado;
        /// <summary>
        /// Unlike the scalar fields, this list is never swapped for DBNull and stays null until a
        /// list is assigned.
        /// </summary>
        private List<LGD_TablaGuiasNoVenta> _TablaGuiasNOVenta;

        /// <summary>
        /// Optional count of whole numbers with at most five digits and no decimals. It is stored
        /// as a boxed decimal.
        /// </summary>
        public object TotalFoliosAnulados
        {
            get
            {
                // Writing DBNull back into the field means later reads take the same path without
                // re-checking.
                if (_TotalFoliosAnulados == null)
                    _TotalFoliosAnulados = DBNull.Value;
                return _TotalFoliosAnulados;
            }
            set
            {
                // parteEntera and parteDecimal receive the lengths of the first and second pieces
                // after the split below. A missing piece leaves its length at 0, so plain digit
                // text has zero decimals.
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 5;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El total de folios anulados no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El total de folios anulados no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El total de folios anulados debe ser numérico.";
                string errorMenor = "El total de folios anulados no puede ser menor que cero.";

                // These three branches clear the value instead of failing. DBNull.ToString() is
                // empty, so a DBNull would be cleared by the empty-text branch even without the
                // explicit test.
                if (value == null)
                    _TotalFoliosAnulados = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TotalFoliosAnulados = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TotalFoliosAnulados = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    // Every "-" in the text is removed, not only the leading one, and the sign
                    // returns only at parse time. So "-12" is measured as two digits and then
                    // rejected by the negative check, while in "1-2" the "-" is not leading and
                    // becomes a separator.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    // Every non-digit becomes the separator. "1,234" splits into "1" and "234",
                    // giving 3 decimals against a limit of 0, so it throws. A boxed 1500.00m
                    // prints as "1500.00" and fails the same way. A leading space leaves an empty
                    // first piece, so its digits count as decimals.
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    // Only the first two pieces are measured. Text with several non-digits, such
                    // as "1.2.3", passes the length checks and is left to decimal.Parse to accept
                    // or reject.
                    string[] totalFoliosAnulados = value.ToString().Split(separador.ToCharArray());
                    if (totalFoliosAnulados.GetLength(0) > 0)
                        parteEntera = totalFoliosAnulados[0].Length;
                    if (totalFoliosAnulados.GetLength(0) > 1)
                        parteDecimal = totalFoliosAnulados[1].Length;
                    // The digit limits are checked before parsing, so a long negative such as
                    // "-123456" fails on the digit count rather than on the sign.
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    // Only FormatException is translated into the "numérico" message. The
                    // negative-value exception thrown inside this try is not caught and reaches
                    // the caller unchanged.
                    try
                    {
                        // decimal.Parse uses the current culture, so the rewritten text with
                        // separador in place must be readable under that culture. The result is
                        // kept as a boxed decimal, not as text.
                        decimal TotalFoliosAnulados = decimal.Parse(cadenaImprimir + value.ToString());
                        if (TotalFoliosAnulados < 0)
                            throw new Exception(errorMenor);
                        _TotalFoliosAnulados = TotalFoliosAnulados;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional count with at most five whole digits and no decimals. Null, DBNull, "null" and
        /// empty text clear it.
        /// </summary>
        public object TotalGuiasAnuladas
        {
            get
            {
                if (_TotalGuiasAnuladas == null)
                    _TotalGuiasAnuladas = DBNull.Value;
                return _TotalGuiasAnuladas;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 5;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El total de guias anuladas no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El total de guias anuladas no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El total de guias anuladas debe ser numérico.";
                string errorMenor = "El total de guias anuladas no puede ser menor que cero.";

                // Clearing rules match the annulled-folio total: empty text is allowed and stores
                // DBNull.
                if (value == null)
                    _TotalGuiasAnuladas = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TotalGuiasAnuladas = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TotalGuiasAnuladas = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    // All minus signs are stripped here. The sign is only re-applied when parsing,
                    // where it triggers the negative check.
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    // Non-digits become separators, so "12.0" yields a one-digit decimal part and
                    // is rejected because this field allows none.
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] totalGuiaAnuladas = value.ToString().Split(separador.ToCharArray());
                    if (totalGuiaAnuladas.GetLength(0) > 0)
                        parteEntera = totalGuiaAnuladas[0].Length;
                    if (totalGuiaAnuladas.GetLength(0) > 1)
                        parteDecimal = totalGuiaAnuladas[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // A value that survives the digit checks but is negative after parsing,
                        // such as "-5", throws the "menor que cero" message.
                        decimal TotalGuiasAnuladas = decimal.Parse(cadenaImprimir + value.ToString());
                        if (TotalGuiasAnuladas < 0)
                            throw new Exception(errorMenor);
                        _TotalGuiasAnuladas = TotalGuiasAnuladas;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Required count of up to five whole digits. Unlike the annulled totals, empty text is
        /// rejected instead of cleared.
        /// </summary>
        public object TotalGuiasVenta
        {
            get
            {
                if (_TotalGuiasVenta == null)
                    _TotalGuiasVenta = DBNull.Value;
                return _TotalGuiasVenta;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 5;
                int maxParteDecimal = 0;
                string mensajeRequerido = "El total de las guias de venta no puede estar vacío.";
                string mensajeParteEntera = "El total de las guias de venta no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El total de las guias de venta no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El total de las guias de venta debe ser numérico.";
                string errorMenor = "El total de las guias de venta no puede ser menor que cero.";

                // The DBNull test comes before the required check. Because DBNull prints as empty
                // text, it would otherwise raise the "vacío" message instead of clearing the
                // value.
                if (value == null)
                    _TotalGuiasVenta = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TotalGuiasVenta = DBNull.Value;
                else
                {
                    // Only empty text reaches this check. Null, DBNull and "null" were already
                    // cleared above, so the field can still be left unset.
                    if (value.ToString() == string.Empty)
                        throw new Exception(mensajeRequerido);
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    // Whitespace counts as a non-digit. Text such as "1 000" splits into "1" and
                    // "000" and fails on decimals.
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] totalGuiasVenta = value.ToString().Split(separador.ToCharArray());
                    if (totalGuiasVenta.GetLength(0) > 0)
                        parteEntera = totalGuiasVenta[0].Length;
                    if (totalGuiasVenta.GetLength(0) > 1)
                        parteDecimal = totalGuiasVenta[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // The parsed value replaces any earlier one only after all checks pass. A
                        // failing assignment leaves the previous total in place.
                        decimal TotalGuiasVenta = decimal.Parse(cadenaImprimir + value.ToString());
                        if (TotalGuiasVenta < 0)
                            throw new Exception(errorMenor);
                        _TotalGuiasVenta = TotalGuiasVenta;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Required amount of up to eighteen whole digits and no decimals. Empty text is rejected,
        /// while null, DBNull and "null" clear it.
        /// </summary>
        public object TotalMontoTotalGuiasVenta
        {
            get
            {
                if (_TotalMontoTotalGuiasVenta == null)
                    _TotalMontoTotalGuiasVenta = DBNull.Value;
                return _TotalMontoTotalGuiasVenta;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                // Eighteen digits is far below the roughly 29-digit range of decimal, so parsing
                // text that passed this check cannot overflow.
                int maxParteEntera = 18;
                int maxParteDecimal = 0;
				string mensajeRequerido = "El total del monto total de las guias de venta no puede estar vacío.";
                string mensajeParteEntera = "El total del monto total de las guias de venta no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El total del monto total de las guias de venta no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El total del monto total de las guias de venta debe ser numérico.";
                string errorMenor = "El total del monto total de las guias de venta no puede ser menor que cero.";

                if (value == null)
                    _TotalMontoTotalGuiasVenta = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TotalMontoTotalGuiasVenta = DBNull.Value;
                else
                {
                    // Empty text throws the "vacío" message here. The optional totals in this
                    // class store DBNull instead.
                    if (value.ToString() == string.Empty)
                        throw new Exception(mensajeRequerido);
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] totalGuiasVenta = value.ToString().Split(separador.ToCharArray());
                    if (totalGuiasVenta.GetLength(0) > 0)
                        parteEntera = totalGuiasVenta[0].Length;
                    if (totalGuiasVenta.GetLength(0) > 1)
                        parteDecimal = totalGuiasVenta[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // Stored as a boxed decimal with no fractional digits, because any
                        // separator in the text has already been rejected.
                        decimal TotalMontoTotalGuiasVenta = decimal.Parse(cadenaImprimir + value.ToString());
                        if (TotalMontoTotalGuiasVenta < 0)
                            throw new Exception(errorMenor);
                        _TotalMontoTotalGuiasVenta = TotalMontoTotalGuiasVenta;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional amount of up to eighteen whole digits. Empty text stores DBNull rather than
        /// failing.
        /// </summary>
        public object TotalMontoTotalModificado
        {
            get
            {
                if (_TotalMontoTotalModificado == null)
                    _TotalMontoTotalModificado = DBNull.Value;
                return _TotalMontoTotalModificado;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 18;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El total del monto total modificado no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El total del monto total modificado no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El total del monto total modificado debe ser numérico.";
                string errorMenor = "El total del monto total modificado no puede ser menor que cero.";

                if (value == null)
                    _TotalMontoTotalModificado = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TotalMontoTotalModificado = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TotalMontoTotalModificado = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    // This local array has the property's name and hides the property inside the
                    // setter. All uses here refer to the array.
                    string[] TotalMontoTotalModificado = value.ToString().Split(separador.ToCharArray());
                    if (TotalMontoTotalModificado.GetLength(0) > 0)
                        parteEntera = TotalMontoTotalModificado[0].Length;
                    if (TotalMontoTotalModificado.GetLength(0) > 1)
                        parteDecimal = TotalMontoTotalModificado[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // The local decimal has the same name as the backing field. It shadows
                        // that field, which is why the assignment below needs this. to reach the
                        // field.
                        decimal _TotalMontoTotalModificado = decimal.Parse(cadenaImprimir + value.ToString());
                        if (_TotalMontoTotalModificado < 0)
                            throw new Exception(errorMenor);
                        this._TotalMontoTotalModificado = _TotalMontoTotalModificado;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the stored list as is, which may be null if nothing was ever assigned.
        /// </summary>
        public List<LGD_TablaGuiasNoVenta> TablaGuiasNOVenta
        {
            get
            {
                return _TablaGuiasNOVenta;
            }
            set
            {
                // The list must not be null, because Count is read without a check. Six items are
                // accepted and seven throw. The reference itself is stored, so items added to the
                // list afterwards are not counted against the limit.
                if (value.Count > 6)
                    throw new Exception("Sólo se permite hasta 6 elementos en el listado de tipos de guias NO venta.");
                _TablaGuiasNOVenta = value;
            }
        }
        /// <summary>
        /// separador is read once per instance from Helper.Separador. Field initializers run before
        /// any constructor body, so it is set before any setter runs even though it is declared
        /// last. It is used both as the regex replacement and as the split characters.
        /// </summary>
        private string separador = Helper.Separador;
    }

    /// <summary>
    /// One detail row: folio, annul/modify flag, type code, date, receiver data, amounts, tax rate
    /// and a referenced document. Each property is checked on its own, and none is compared against
    /// another.
    /// </summary>
    public class LGD_Detalle
    {
        /// <summary>
        /// As in the summary class, these fields start null and each getter swaps null for
        /// DBNull.Value on first read.
        /// </summary>
        private object _Folio;
        private object _AnulacionModificacion;
        private object _TipoGuia;
        private object _FechaGuia;
        private object _RutReceptor;
        private object _RazonSocialReceptor;
        private object _MontoNeto;
        private object _TasaImpuesto;
        private object _MontoIVA;
        private object _MontoTotal;
        private object _MontoTotalModificado;
        private object _TipoDocumentoRefencia;
        private object _FolioDocumentoReferencia;
        private object _FechaDocumentoReferencia;

        /// <summary>
        /// Required folio of up to ten whole digits, stored as a boxed decimal.
        /// </summary>
        public object Folio
        {
            get
            {
                if (_Folio == null)
                    _Folio = DBNull.Value;
                return _Folio;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 10;
                int maxParteDecimal = 0;
                string mensajeRequerido = "El número de folio del documento no puede estar vacío.";
                string mensajeParteEntera = "El número de folio del documento no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El número de folio del documento no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El número de folio del documento debe ser numérico.";
                string errorMenor = "El número de folio del documento no puede ser menor que cero.";

                if (value == null)
                    _Folio = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _Folio = DBNull.Value;
                else
                {
                    // Empty text is rejected. Null, DBNull and "null" were already cleared by the
                    // branches above.
                    if (value.ToString() == string.Empty)
                        throw new Exception(mensajeRequerido);
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    // The folio is split the same way as the amounts, so "12.5" has one decimal
                    // digit and fails against the limit of 0.
                    string[] folio = value.ToString().Split(separador.ToCharArray());
                    if (folio.GetLength(0) > 0)
                        parteEntera = folio[0].Length;
                    if (folio.GetLength(0) > 1)
                        parteDecimal = folio[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // A negative folio passes the digit checks and is rejected only after
                        // parsing.
                        decimal Folio = decimal.Parse(cadenaImprimir + value.ToString());
                        if (Folio < 0)
                            throw new Exception(errorMenor);
                        _Folio = Folio;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional code drawn from the FolioAnuladoGD enum. It accepts a description, an enum
        /// member or a number, and leaves DBNull when the code is zero or absent.
        /// </summary>
        public object AnulacionModificacion
        {
            get
            {
                if (_AnulacionModificacion == null)
                    _AnulacionModificacion = DBNull.Value;
                return _AnulacionModificacion;
            }
            // Unlike the other setters, the literal "null" is not cleared here and goes through
            // the lookup. A DBNull ends up as DBNull through its empty text.
            set
            {
                // no es necesario enviarlo, puede ser cero
                if (value == null)
                    _AnulacionModificacion = DBNull.Value;
                else if (value.ToString() == "0")
                    _AnulacionModificacion = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _AnulacionModificacion = DBNull.Value;
                else
                {
                    // si se envió una descripción, se obtiene su valor numérico
                    try
                    {
                        // A failed description lookup is ignored, and value keeps what the caller
                        // passed for the checks below.
                        value = Tipos.GetValueFromDescription<Tipos.FolioAnuladoGD>(value.ToString());
                    }
                    catch { }
                    // When value is a member of the enum, its numeric code is stored as text.
                    // Enum.IsDefined given a string checks member names, not digits.
                    if (Enum.IsDefined(typeof(Tipos.FolioAnuladoGD), value))
                        value = ((int)(Tipos.FolioAnuladoGD)value).ToString();
                    else
                    {
                        // valor holds the number when the text is digits. Anything that is not an
                        // int and not a defined member throws the "no corresponde" message.
                        int valor;
                        if (int.TryParse(value.ToString(), out valor))
                        {
                            // Casting an int to the enum and calling ToString gives the member
                            // name when it is defined and the bare digits otherwise. IsDefined on
                            // that string is therefore true only for defined codes, and an
                            // undefined n fails because the text of n is not a name.
                            if (!Enum.IsDefined(typeof(Tipos.FolioAnuladoGD), ((Tipos.FolioAnuladoGD)valor).ToString()))
                                throw new Exception("El valor de anulacion/modificación proporcionado no corresponde a ninguna de las opciones disponibles");
                            // On this path the code is stored as an int, while the member path
                            // above stores text. Readers of the property can receive either type.
                            value = valor;
                        }
                        else
                            throw new Exception("El valor de anulacion/modificación proporcionado no corresponde a ninguna de las opciones disponibles");
                    }
                    _AnulacionModificacion = value;
                }
            }
        }
		/// <summary>
		/// Optional guide type from the TipoGuia enum, stored as an int. Null, "null" and empty
		/// text clear it, and DBNull also clears it because its text is empty.
		/// </summary>
		public object TipoGuia
        {
            get
            {
                if (_TipoGuia == null)
                    _TipoGuia = DBNull.Value;
                return _TipoGuia;
            }
            set
            {
                // At most one character is allowed, so only single-character input can reach the
                // lookup.
                int maxCaracteres = 1;
                if (value == null)
                    _TipoGuia = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _TipoGuia = DBNull.Value;
                else if (value.ToString().Equals(""))
                    _TipoGuia = DBNull.Value;
                else
                {
                    // This length check sits outside the try block. Any name or description longer
                    // than one character fails here with the "dígitos" message and is not wrapped
                    // by the catch below.
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El tipo de guia no puede tener más de " + maxCaracteres + " dígitos.");
                    try
                        {
                            try
                            {
                                // A failed description lookup is swallowed, leaving value as
                                // given.
                                value = Tipos.GetValueFromDescription<Tipos.TipoGuia>(value.ToString());
                            }
                            catch { }
                            if (Enum.IsDefined(typeof(Tipos.TipoGuia), value))
                                value = ((int)(Tipos.TipoGuia)value).ToString();
                            else
                            {
                                int valor;
                                // Non-numeric text raises no error in this branch. It falls
                                // through to Int16.Parse below, whose failure the outer catch
                                // reports.
                                if (int.TryParse(value.ToString(), out valor))
                                {
                                    if (!Enum.IsDefined(typeof(Tipos.TipoGuia), ((Tipos.TipoGuia)valor).ToString()))
                                        throw new Exception("El tipo de guia no corresponde a ninguno de los códigos disponibles");
                                }
                            }
                            // With a single character, only 0 to 9 can parse, so the "menor que
                            // cero" check cannot fire. The Int16 result is widened to int before
                            // being stored.
                            int TipoGuia = Int16.Parse(value.ToString());
                            if (TipoGuia < 0)
                                throw new Exception("El tipo de guia no debe ser menor que cero.");
                            _TipoGuia = TipoGuia;
                        }
                    catch (Exception e)
                    {
                        // Every failure inside the try, including the "no corresponde" exception,
                        // is replaced by this one message. The original exception is kept as the
                        // inner exception.
                        throw new Exception("El tipo de guia debe ser numérico, entero y menor a 32000", e);
                    }
                }
            }
        }
        /// <summary>
        /// Optional date of the guide, stored as yyyy-MM-dd text. Null, DBNull, "null" and empty
        /// text leave it as DBNull.
        /// </summary>
        public object FechaGuia
        {
            get
            {
                if (_FechaGuia == null)
                    _FechaGuia = DBNull.Value;
                return _FechaGuia;
            }
            set
            {
                if (value == null)
                    _FechaGuia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _FechaGuia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _FechaGuia = DBNull.Value;
                else
                {
                    try
                    {
                        // DateTime.Parse reads the text under the current culture, so the accepted
                        // input order depends on that culture. Any time part is dropped when the
                        // date is formatted.
                        _FechaGuia = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                    }
                    catch
                    {
                        // Every parse failure is reported with this one message. The original
                        // exception is discarded.
                        throw new Exception("la fecha de la guia debe estar en formato aaaa-mm-dd");
                    }
                }
            }
        }
		    /// <summary>
		    /// Optional receiver identifier of at most ten characters. It is stored as trimmed text
		    /// with no further check of its content.
		    /// </summary>
		    public object RutReceptor
        {
            get
            {
                if (_RutReceptor == null)
                    _RutReceptor = DBNull.Value;
                return _RutReceptor;
            }
            set
            {
				int maxCaracteres = 10;
                if (value == null)
                    _RutReceptor = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _RutReceptor = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _RutReceptor = DBNull.Value;
                else
                {
                    // The length is measured before trimming. Padding therefore counts toward the
                    // ten-character limit, and padded input can fail even though the trimmed text
                    // would fit.
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El rut del receptor no puede tener más de " + maxCaracteres + " carácteres");
                    _RutReceptor = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Optional receiver name of at most fifty characters, stored trimmed.
        /// </summary>
        public object RazonSocialReceptor
        {
            get
            {
                if (_RazonSocialReceptor == null)
                    _RazonSocialReceptor = DBNull.Value;
                return _RazonSocialReceptor;
            }
            set
            {
                int maxCaracteres = 50;
                if (value == null)
                    _RazonSocialReceptor = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _RazonSocialReceptor = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _RazonSocialReceptor = DBNull.Value;
                else
                {
                    // As with the identifier, the limit applies to the untrimmed text, spaces
                    // included.
                    if (value.ToString().Length > maxCaracteres)
                        throw new Exception("El nombre o razón social del receptor no puede tener más de " + maxCaracteres + " carácteres");
                    _RazonSocialReceptor = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Optional net amount of up to eighteen whole digits with no decimals. Empty text stores
        /// DBNull.
        /// </summary>
        public object MontoNeto
        {
            get
            {
                if (_MontoNeto == null)
                    _MontoNeto = DBNull.Value;
                return _MontoNeto;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 18;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El monto neto no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El monto neto no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El monto neto debe ser numérico.";
                string errorMenor = "El monto neto no puede ser menor que cero.";

                if (value == null)
                    _MontoNeto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _MontoNeto = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _MontoNeto = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    // A boxed decimal carrying a scale, such as 100.00m, prints with a separator
                    // and is rejected by the zero-decimal limit.
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] montoNeto = value.ToString().Split(separador.ToCharArray());
                    if (montoNeto.GetLength(0) > 0)
                        parteEntera = montoNeto[0].Length;
                    if (montoNeto.GetLength(0) > 1)
                        parteDecimal = montoNeto[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // The parse result is stored as a boxed decimal. A negative amount is
                        // rejected after the digit checks.
                        decimal MontoNeto = decimal.Parse(cadenaImprimir + value.ToString());
                        if (MontoNeto < 0)
                            throw new Exception(errorMenor);
                        _MontoNeto = MontoNeto;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional tax rate with up to three whole digits and two decimals. It is the only amount
        /// in this row stored as text.
        /// </summary>
        public object TasaImpuesto
        {
            get
            {
                if (_TasaImpuesto == null)
                    _TasaImpuesto = DBNull.Value;
                return _TasaImpuesto;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 3;
                // With two decimals allowed, "19.5" splits into "19" and "5" and passes both
                // limits, while "19.555" has three decimals and throws.
                int maxParteDecimal = 2;
                string mensajeParteEntera = "La tasa del impuesto no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "La tasa del impuesto no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "La tasa del impuesto debe ser numérica.";
                string errorMenor = "La tasa del impuesto no puede ser menor que cero.";

                if (value == null)
                    _TasaImpuesto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TasaImpuesto = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TasaImpuesto = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] tasaImpuesto = value.ToString().Split(separador.ToCharArray());
                    if (tasaImpuesto.GetLength(0) > 0)
                        parteEntera = tasaImpuesto[0].Length;
                    if (tasaImpuesto.GetLength(0) > 1)
                        parteDecimal = tasaImpuesto[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        decimal TasaImpuesto = decimal.Parse(cadenaImprimir + value.ToString());
                        if (TasaImpuesto < 0)
                            throw new Exception(errorMenor);
                        // The parsed rate is printed under the current culture, and each
                        // occurrence of separador is changed to a dot. The stored value is
                        // therefore text with a dot as the decimal mark, not a decimal.
                        _TasaImpuesto = (TasaImpuesto.ToString().Replace(separador, "."));
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional tax amount of up to eighteen whole digits, no decimals, stored as a boxed
        /// decimal.
        /// </summary>
        public object MontoIVA
        {
            get
            {
                if (_MontoIVA == null)
                    _MontoIVA = DBNull.Value;
                return _MontoIVA;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 18;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El IVA no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El IVA no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El IVA debe ser numérico.";
                string errorMenor = "El IVA no puede ser menor que cero.";

                if (value == null)
                    _MontoIVA = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _MontoIVA = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _MontoIVA = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    // Same split as the other amounts, so "-0" strips to "0", parses to zero and
                    // is accepted.
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] montoIva = value.ToString().Split(separador.ToCharArray());
                    if (montoIva.GetLength(0) > 0)
                        parteEntera = montoIva[0].Length;
                    if (montoIva.GetLength(0) > 1)
                        parteDecimal = montoIva[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        decimal MontoIVA = decimal.Parse(cadenaImprimir + value.ToString());
                        if (MontoIVA < 0)
                            throw new Exception(errorMenor);
                        _MontoIVA = MontoIVA;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional total amount of up to eighteen whole digits, no decimals. Empty text clears it.
        /// </summary>
        public object MontoTotal
        {
            get
            {
                if (_MontoTotal == null)
                    _MontoTotal = DBNull.Value;
                return _MontoTotal;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 18;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El monto total no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El monto total no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El monto total debe ser numérico.";
                string errorMenor = "El monto total no puede ser menor que cero.";

                if (value == null)
                    _MontoTotal = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _MontoTotal = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _MontoTotal = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] montoTotal = value.ToString().Split(separador.ToCharArray());
                    if (montoTotal.GetLength(0) > 0)
                        parteEntera = montoTotal[0].Length;
                    if (montoTotal.GetLength(0) > 1)
                        parteDecimal = montoTotal[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // Negative totals are rejected here, after the digit checks have already
                        // passed.
                        decimal MontoTotal = decimal.Parse(cadenaImprimir + value.ToString());
                        if (MontoTotal < 0)
                            throw new Exception(errorMenor);
                        _MontoTotal = MontoTotal;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional modified total of up to eighteen whole digits, no decimals, stored as a boxed
        /// decimal.
        /// </summary>
        public object MontoTotalModificado
        {
            get
            {
                if (_MontoTotalModificado == null)
                    _MontoTotalModificado = DBNull.Value;
                return _MontoTotalModificado;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 18;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El monto total modificado no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El monto total modificado no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El monto total modificado debe ser numérico.";
                string errorMenor = "El monto total modificado no puede ser menor que cero.";

                if (value == null)
                    _MontoTotalModificado = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _MontoTotalModificado = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _MontoTotalModificado = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] montoTotalModificado = value.ToString().Split(separador.ToCharArray());
                    if (montoTotalModificado.GetLength(0) > 0)
                        parteEntera = montoTotalModificado[0].Length;
                    if (montoTotalModificado.GetLength(0) > 1)
                        parteDecimal = montoTotalModificado[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // Only the FormatException from this parse is rewrapped. The
                        // negative-value exception reaches the caller unchanged.
                        decimal MontoTotalModificado = decimal.Parse(cadenaImprimir + value.ToString());
                        if (MontoTotalModificado < 0)
                            throw new Exception(errorMenor);
                        _MontoTotalModificado = MontoTotalModificado;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
		/// <summary>
		/// Null, DBNull, "null" and empty text leave the optional reference type empty. Digit text
		/// is taken as the code.
		/// </summary>
		public object TipoDocumentoRefencia
        {
            // As with the other properties, an unset reference type reads as DBNull.Value, never
            // null.
            get
            {
                if (_TipoDocumentoRefencia == null)
                    _TipoDocumentoRefencia = DBNull.Value;
                return _TipoDocumentoRefencia;
            }
            set
            {
                // Accepted values are stored as their numeric code, whether given as a member, its
                // name or its number.
                int codigo;
                // The || operator short-circuits, so ToString is never called on null. DBNull is
                // tested before its empty text would be.
                if (value == null || value == DBNull.Value || value.ToString().Equals("null") || value.ToString().Equals(""))
                    _TipoDocumentoRefencia = DBNull.Value;
                else if (!Enum.IsDefined(typeof(Tipos.TipoDTE), int.TryParse(value.ToString(), out codigo) ? codigo : value))
                    throw new Exception("El tipo de documento de referencia proporcionado no corresponde a ninguna de las opciones disponibles");
                else
                    _TipoDocumentoRefencia = (int)Enum.Parse(typeof(Tipos.TipoDTE), value.ToString());
            }
        }
        /// <summary>
        /// Optional folio of the referenced document, up to ten whole digits and no decimals. Empty
        /// text stores DBNull.
        /// </summary>
        public object FolioDocumentoReferencia
        {
            get
            {
                if (_FolioDocumentoReferencia == null)
                    _FolioDocumentoReferencia = DBNull.Value;
                return _FolioDocumentoReferencia;
            }
            set
            {
                int parteEntera = 0;
                int parteDecimal = 0;
                int maxParteEntera = 10;
                int maxParteDecimal = 0;
                string mensajeParteEntera = "El folio del documento de referencia no puede tener más de " + maxParteEntera + " enteros.";
                string mensajeParteDecimal = "El folio del documento de referencia no puede tener más de " + maxParteDecimal + " decimales";
                string mensajeNoNumerico = "El folio del documento de referencia debe ser numérico.";
                string errorMenor = "El folio del documento de referencia no puede ser menor que cero.";

                if (value == null)
                    _FolioDocumentoReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _FolioDocumentoReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _FolioDocumentoReferencia = DBNull.Value;
                else
                {
                    // obtenemos la cadena para imprimir
                    string cadenaImprimir = string.Empty;
                    if (value.ToString().StartsWith("-"))
                    {
                        value = value.ToString().Replace("-", "");
                        cadenaImprimir = "-";
                    }
                    // A referenced folio written with separators, such as "1.000", splits into "1"
                    // and "000" and fails on decimals.
                    value = Regex.Replace(value.ToString(), @"\D", separador);
                    string[] datosFolioDocumentoReferencia = value.ToString().Split(separador.ToCharArray());
                    if (datosFolioDocumentoReferencia.GetLength(0) > 0)
                        parteEntera = datosFolioDocumentoReferencia[0].Length;
                    if (datosFolioDocumentoReferencia.GetLength(0) > 1)
                        parteDecimal = datosFolioDocumentoReferencia[1].Length;
                    if (parteEntera > maxParteEntera)
                        throw new Exception(mensajeParteEntera);
                    if (parteDecimal > maxParteDecimal)
                        throw new Exception(mensajeParteDecimal);
                    try
                    {
                        // Stored as a boxed decimal. A negative folio is rejected only after the
                        // digit checks.
                        decimal FolioDocumentoReferencia = decimal.Parse(cadenaImprimir + value.ToString());
                        if (FolioDocumentoReferencia < 0)
                            throw new Exception(errorMenor);
                        _FolioDocumentoReferencia = FolioDocumentoReferencia;
                    }
                    catch (FormatException)
                    {
                        throw new Exception(mensajeNoNumerico);
                    }
                }
            }
        }
        /// <summary>
        /// Optional date of the referenced document. Null, empty text, "null" and DBNull all leave
        /// DBNull.
        /// </summary>
        public object FechaDocumentoReferencia
        {
            get
            {
                if (_FechaDocumentoReferencia == null)
                    _FechaDocumentoReferencia = DBNull.Value;
                return _FechaDocumentoReferencia;
            }
            set
            {
                if (value == null)
                    _FechaDocumentoReferencia = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _FechaDocumentoReferencia = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _FechaDocumentoReferencia = DBNull.Value;
                else
                {
                    try
                    {
                        // Whatever input order DateTime.Parse accepts under the current culture,
                        // the stored text is always yyyy-MM-dd with the time dropped.
                        _FechaDocumentoReferencia = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                    }
                    catch
                    {
                        // Every parse failure is reported with this fixed message, and the
                        // original exception is discarded.
                        throw new Exception("La fecha del documento de referencia debe estar en formato dd-mm-aaaa");
                    }
                }
            }
        }
        // separador para partes enteras y decimales
        private string separador = Helper.Separador;
    }
}
