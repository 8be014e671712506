/*
 * Holds eleven header values as untyped objects, each validated and normalized by its property
 * setter. Text is length-checked and trimmed, dates are reparsed into year-month or year-month-day
 * strings, numbers become int, and the three type values must name a member of their Tipos enum.
 * Null or the text "null" is stored as DBNull.Value. Required getters throw only when a field was
 * never assigned, TipoEnvio falls back to TOTAL, and the optional fields read as DBNull.Value.
 * NumeroSegmento and FolioNotificacion read TipoEnvio to decide whether empty input is allowed, so
 * TipoEnvio should be assigned before them.
 */
using System;
using System.Security.Cryptography;


namespace dte
{
    public class LCV_Caratula
    {
        /// <summary>
        /// Every backing field starts as null, meaning never assigned. Setters never store null:
        /// they store DBNull.Value, a trimmed string, a formatted date string, an int or the enum
        /// value as passed, so getters can tell an unset field from one that was set to empty.
        /// </summary>
        private object _RutEmisorLibro = null;
        private object _RutEnvia = null;
        private object _PeriodoTributario = null;
        private object _FechaResolucion = null;
        private object _NumeroResolucion = null;
        private object _TipoOperacion = null;
        private object _TipoLibro = null;
        private object _TipoEnvio = null;
        private object _NumeroSegmento = null;
        private object _FolioNotificacion = null;
        private object _CodigoAutorizacionReemplazo = null;

        public object RutEmisorLibro
        {
            get
            {
                // Only a never-assigned field throws here; after a null or "null" assignment the
                // getter returns DBNull.Value instead.
                if (_RutEmisorLibro == null)
                    throw new Exception("El rut del emisor  no puede estar vacío.");
                return _RutEmisorLibro;
            }
            set
            {
                Int32 max_long = 10;

                // The "null" and empty comparisons use object Equals, so they only match when a
                // string is passed; any other value type skips them and goes straight to ToString.
                if (value == null)
                    _RutEmisorLibro = DBNull.Value;
                else if (value.Equals("null"))
                    _RutEmisorLibro = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El rut del emisor  no puede estar vacío.");
                    // Length is measured before trimming, so surrounding spaces count:
                    // "1234567-89" (10 characters) passes, but the same text with one trailing
                    // space (11) throws even though the trimmed value would fit.
                    if (value.ToString().Length > max_long)
                        throw new Exception("El rut del emisor  no puede tener más de " + max_long.ToString() + " carácteres");
                    else
                        _RutEmisorLibro = value.ToString().Trim();
                }
            }
        }


        public object RutEnvia
        {
            get
            {
                if (_RutEnvia == null)
                    throw new Exception("El rut del usuario SII que hace el envio no puede estar vacío.");
                return _RutEnvia;
            }
            set
            {
                // Same rules as RutEmisorLibro: 10-character limit checked on the untrimmed text,
                // and the trimmed text is stored.
                Int32 max_long = 10;

                if (value == null)
                    _RutEnvia = DBNull.Value;
                else if (value.Equals("null"))
                    _RutEnvia = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El rut del usuario SII que hace el envio no puede estar vacío.");
                    if (value.ToString().Length > max_long)
                        throw new Exception("El rut del usuario SII que hace el envio no puede tener más de " + max_long.ToString() + " carácteres");
                    else
                        _RutEnvia = value.ToString().Trim();
                }
            }
        }


        public object PeriodoTributario
        {
            get
            {
                if (_PeriodoTributario == null)
                    throw new Exception("El periodo tributario no puede estar vacío.");
                return _PeriodoTributario;
            }
            set
            {
                if (value == null)
                    _PeriodoTributario = DBNull.Value;
                else
                {
                    // Here empty text is rejected before the "null" check. DBNull.Value is not
                    // special-cased, so its empty ToString reaches DateTime.Parse and surfaces as
                    // the format exception below.
                    if (value.Equals(""))
                        throw new Exception("El periodo tributario no puede estar vacío.");
                    if (value.Equals("null"))
                        _PeriodoTributario = DBNull.Value;
                    else
                    {
                        try
                        {
                            // DateTime.Parse reads the text using the current culture. Only year
                            // and month are kept, so any day or time in the input is discarded,
                            // and the stored value is a string rather than a DateTime.
                            _PeriodoTributario = DateTime.Parse(value.ToString()).ToString("yyyy-MM");
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("El periodo tributario debe estar en formato datetime", ex);
                        }
                    }
                }
            }
        }


        public object FechaResolucion
        {
            get
            {
                if (_FechaResolucion == null)
                    throw new Exception("La fecha de la resolucion no puede estar vacía.");
                return _FechaResolucion;
            }
            set
            {
                if (value == null)
                    _FechaResolucion = DBNull.Value;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("La fecha de la resolucion no puede estar vacía.");
                    // DBNull.Value is a singleton, so this reference comparison detects it, and it
                    // is stored as is instead of being parsed.
                    if (value == DBNull.Value || value.Equals("null"))
                        _FechaResolucion = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Keeps year, month and day as text; any time of day in the input is
                            // dropped.
                            _FechaResolucion = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("La fecha de la resolucion debe estar en formato datetime", ex);
                        }
                    }
                }
            }
        }


        public object NumeroResolucion
        {
            get
            {
                if (_NumeroResolucion == null)
                    throw new Exception("El numero de la resolución no puede estar vacío.");
                return _NumeroResolucion;
            }
            set
            {
                Int32 max_long = 6;

                if (value == null)
                    _NumeroResolucion = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _NumeroResolucion = DBNull.Value;
                else
                {
                    if (value.ToString().Equals(""))
                        throw new Exception("El numero de la resolución no puede estar vacío.");
                    // The length test runs on the text before parsing, so leading zeros and a
                    // minus sign count. "000042" (6 characters) is stored as 42, while "1234567"
                    // throws the length message without reaching int.Parse.
                    if (value.ToString().Length > max_long)
                        throw new Exception("El numero de la resolución no puede tener más de " + max_long.ToString() + " dígitos.");
                    else
                    {
                        try
                        {
                            // Non-numeric text such as "12a" fails here and is rethrown with the
                            // original exception as inner. The result is stored as an int, not a
                            // string.
                            int num = int.Parse(value.ToString());
                            _NumeroResolucion = num;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("El numero de la resolución debe ser numérico, entero y menor a 2147 millones", ex);
                        }
                    }
                }
            }
        }


        public object TipoOperacion
        {
            get
            {
                if (_TipoOperacion == null)
                    throw new Exception("El tipo de operacion no puede estar vacia");
                return _TipoOperacion;
            }
            set
            {
                // Enum.IsDefined accepts a member of this exact enum, its underlying integer or
                // its name string. A null value or a value of another enum type makes it throw its
                // own exception instead of this one. The value is stored exactly as passed, so a
                // name string stays a string.
                if (!Enum.IsDefined(typeof(Tipos.TipoOperacion), value))
                    throw new Exception("El tipo de operacion proporcionado no corresponde a ninguna de las opciones disponibles");

                _TipoOperacion = value;
            }
        }


        public object TipoLibro
        {
            get
            {
                if (_TipoLibro == null)
                    throw new Exception("El tipo de libro proporcionado no corresponde a ninguna de las opciones disponibles");
                return _TipoLibro;
            }
            set
            {
                // Same enum check as TipoOperacion, against Tipos.TipoLibro; the value is stored
                // unconverted.
                if (!Enum.IsDefined(typeof(Tipos.TipoLibro), value))
                    throw new Exception("El tipo de libro proporcionado no corresponde a ninguna de las opciones disponibles");

                _TipoLibro = value;
            }
        }


        public object TipoEnvio
        {
            get
            {
                // The TOTAL default is written back to the field, so it sticks once read. Any
                // read, including the ones inside NumeroSegmento and FolioNotificacion, fixes an
                // unset TipoEnvio to TOTAL.
                if (_TipoEnvio == null)
                    _TipoEnvio = Tipos.TipoEnvio.TOTAL;
                return _TipoEnvio;
            }
            set
            {
                if (!Enum.IsDefined(typeof(Tipos.TipoEnvio), value))
                    throw new Exception("El tipo de envio proporcionado no corresponde a ninguna de las opciones disponibles");

                _TipoEnvio = value;
            }
        }


        public object NumeroSegmento
        {
            get
            {
                if (_NumeroSegmento == null)
                {
                    // The comparison uses ToString text, so it matches whether TipoEnvio holds the
                    // enum member or its name string.
                    if (TipoEnvio.ToString() == Tipos.TipoEnvio.PARCIAL.ToString())
                        throw new Exception("El número de segmento no puede estar vacío cuando el tipo de envio es PARCIAL");
                    // Outside PARCIAL an unset segment number is optional and reads as
                    // DBNull.Value without being stored.
                    return DBNull.Value;
                }
                else
                    return _NumeroSegmento;
            }
            set
            {
                // The 3-character limit applies before parsing: "7" and "007" both become 7, while
                // "1000" throws the length message.
                Int32 max_long = 3;

                if (value == null)
                    _NumeroSegmento = DBNull.Value;
                else if (value.ToString().Equals("null") || value == DBNull.Value)
                    _NumeroSegmento = DBNull.Value;
                else if (value.ToString().Equals(""))
                {
                    // Empty text is rejected only if TipoEnvio is already PARCIAL at assignment
                    // time. Assigning this before TipoEnvio lets empty pass, and the read also
                    // sets TipoEnvio to TOTAL as a side effect.
                    if (TipoEnvio.ToString() == Tipos.TipoEnvio.PARCIAL.ToString())
                        throw new Exception("El número de segmento no puede estar vacío cuando el tipo de envio es PARCIAL");
                    _NumeroSegmento = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Length > max_long)
                        throw new Exception("El numero de segmento no puede tener más de " + max_long.ToString() + " dígitos.");
                    else
                    {
                        try
                        {
                            int num = int.Parse(value.ToString());
                            _NumeroSegmento = num;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("El numero de segmento debe ser numérico, entero y menor a 2147 millones", ex);
                        }
                    }
                }
            }
        }


        public object FolioNotificacion
        {
            get
            {
                if (_FolioNotificacion == null)
                {
                    // Same rule as NumeroSegmento, but triggered by ESPECIAL: an unset folio
                    // throws only under that send type and otherwise reads as DBNull.Value.
                    if (TipoEnvio.ToString() == Tipos.TipoEnvio.ESPECIAL.ToString())
                        throw new Exception("El folio de notificacion no puede estar vacío cuando el tipo de envio es ESPECIAL");
                    return DBNull.Value;
                }
                else
                    return _FolioNotificacion;
            }
            set
            {
                Int32 max_long = 10;

                // Any text containing "Registrar" is stored unchanged and skips the empty, length
                // and numeric checks. This branch runs first, so it tests for null itself.
                if (value != null && value.ToString().Contains("Registrar"))
                    _FolioNotificacion = value;
                else if (value == null)
                    _FolioNotificacion = DBNull.Value;
                else if (value.ToString().Equals("null"))
                    _FolioNotificacion = DBNull.Value;
                else if (value.ToString().Equals(""))
                {
                    // Like NumeroSegmento, this depends on TipoEnvio being assigned first.
                    if (TipoEnvio.ToString() == Tipos.TipoEnvio.ESPECIAL.ToString())
                        throw new Exception("El folio de notificacion no puede estar vacío cuando el tipo de envio es ESPECIAL");
                    _FolioNotificacion = DBNull.Value;
                }
                else
                {
                    // Ten characters allow up to 9999999999, but int.Parse overflows above
                    // 2147483647. So "2147483648" passes the length check and then fails in the
                    // catch below with the numeric message.
                    if (value.ToString().Length > max_long)
                        throw new Exception("El folio de notificacion no puede tener más de " + max_long.ToString() + " dígitos.");
                    else
                    {
                        try
                        {
                            int num = int.Parse(value.ToString());
                            _FolioNotificacion = num;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("El folio de notificacion debe ser numérico, entero y menor a 2147 millones", ex);
                        }
                    }
                }
            }
        }


        public object CodigoAutorizacionReemplazo
        {
            get
            {
                // Optional field: an unassigned code reads as DBNull.Value instead of throwing.
                if (_CodigoAutorizacionReemplazo == null)
                    return DBNull.Value;
                return _CodigoAutorizacionReemplazo;
            }
            set
            {
                Int32 max_long = 10;

                // Null, "null", DBNull.Value and empty text all store DBNull.Value here. Unlike
                // the required fields, empty input is treated as absent rather than rejected.
                if (value == null)
                    _CodigoAutorizacionReemplazo = DBNull.Value;
                else if (value.Equals("null") || value == DBNull.Value)
                    _CodigoAutorizacionReemplazo = DBNull.Value;
                else if (value.Equals(""))
                    _CodigoAutorizacionReemplazo = DBNull.Value;
                else
                {
                    // As in the RUT setters, length is counted before trimming, so surrounding
                    // spaces count toward the 10-character limit.
                    if (value.ToString().Length > max_long)
                        throw new Exception("El codigo de autorizacion de reemplazo de libro electrónico no puede tener más de " + max_long.ToString() + " carácteres");
                    else
                        _CodigoAutorizacionReemplazo = value.ToString().Trim();
                }
            }
        }

    }
}
