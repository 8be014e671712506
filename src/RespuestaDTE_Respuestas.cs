/*
 * Validates and normalizes the fields of DTE reception responses. RespuestaDTE_RespuestaEnvios
 * describes one received envío and, through RecepcionDTE, holds a list of
 * TablaDocumentosIncluidosEnvio rows for its documents. RespuestaDTE_RespuestaDocumentos describes
 * the result for a single document. Each Object-typed setter turns null and the text "null" into
 * DBNull.Value, applies its own emptiness, length, numeric or enum rules, and stores trimmed text,
 * a boxed number or a formatted date string; getters report a never-set field as DBNull.Value,
 * except FechaRecepcionEnvio, which fills in the current time. A state must be set before its
 * glosa, and once NumeroDocumentos holds a value the list must be assigned before RecepcionDTE is
 * read; rejected input raises a plain Exception and leaves the previous value in place.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;

namespace dte
{
    /// <summary>
    /// Holds one envío's reception data plus its per-document rows. Each setter writes its field
    /// only as its last step, after every check has passed, so a throwing assignment never leaves a
    /// half-normalized value behind.
    /// </summary>
    public class RespuestaDTE_RespuestaEnvios
    {

        /// <summary>
        /// Backing list for RecepcionDTE. It stays null until the getter creates it or the setter
        /// assigns one. Because the setter also accepts null, a later read either builds a fresh
        /// empty list or throws, depending on NumeroDocumentos.
        /// </summary>
        private List<TablaDocumentosIncluidosEnvio> _TablaDocumentosIncluidosEnvio;

        /// <summary>
        /// These fields have three states: null means never assigned, DBNull.Value means explicitly
        /// cleared, and anything else is a value that passed validation. Only the
        /// FechaRecepcionEnvio getter tells null and DBNull apart; every other getter reports both
        /// as DBNull.Value.
        /// </summary>
        private Object _NombreArchivo;
        private Object _FechaRecepcionEnvio;
        private Object _CodigoEnvio;
        private Object _IDEnvio;
        private Object _Digest;
        private Object _RutEmisor;
        private Object _RutReceptor;
        private Object _EstadoRecepcionEnvio;
        private Object _GlosaEstadoRecepcion;
        private Object _NumeroDocumentos;

        //Atributos principales del envio

        #region Propiedades EnvioRecibos/@Envio

        public Object NombreArchivo
        {
            get
            {
                // An unset field reads as DBNull.Value rather than null. Other code relies on
                // this: DBNull.Value.ToString() is empty, and the glosa setters and RecepcionDTE
                // use that empty text as their "not set" test.
                if (_NombreArchivo == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _NombreArchivo;
                }
            }
            set
            {
                // The 80-character limit is measured on the untrimmed text, so surrounding spaces
                // count toward it. For example, an 80-character name with one trailing space (81
                // characters) is rejected, even though trimming would bring it back to 80.
                int l = 80;
                // Three inputs clear the field: null, the literal string "null" and DBNull.Value.
                // Equals("null") is true only when value is a string, and DBNull.Value is a
                // singleton, so == matches it by reference.
                if (value == null)
                {
                    _NombreArchivo = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _NombreArchivo = DBNull.Value;
                }
                else
                {
                    // Only the exact empty string is rejected. Whitespace-only text passes both
                    // checks and is stored as an empty string after Trim. Non-string values are
                    // accepted through their ToString form.
                    if (value.Equals("")) //AUTO
                        throw new Exception("El nombre del archivo recibido no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El nombre del archivo recibido no puede tener más de " + l.ToString() + " carácteres");

                    _NombreArchivo = value.ToString().Trim();
                }
            }
        }

        public Object FechaRecepcionEnvio
        {
            // The first read of a never-assigned field fixes the current local time as the
            // reception timestamp and keeps it, so later reads return the same text. A field
            // cleared to DBNull is not null, so it stays DBNull and is never filled in.
            get
            {
                if (_FechaRecepcionEnvio == null)
                    _FechaRecepcionEnvio = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                return _FechaRecepcionEnvio;
            }
            set
            {
                if (value == null)
                {
                    _FechaRecepcionEnvio = DBNull.Value;
                }
                else
                {
                    // The empty-text check runs before the "null"/DBNull check.
                    // DBNull.Value.Equals("") is false, so DBNull still reaches the clearing
                    // branch below.
                    if (value.Equals("")) //AUTO
                        throw new Exception("La fecha de recepción del envio no puede estar vacía.");
                    if (value == DBNull.Value || value.Equals("null"))
                    {
                        _FechaRecepcionEnvio = DBNull.Value;
                    }
                    else
                    {
                        try
                        {
                            // DateTime.Parse follows the current culture, so which day/month order
                            // it accepts depends on the machine, not on the dd-mm-aaaa wording of
                            // the message. The value is stored as a string in the getter's format,
                            // not as a DateTime, and date-only input gets a 00:00:00 time. Any
                            // parse failure surfaces as the format message.
                            _FechaRecepcionEnvio = DateTime.Parse((String)value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch
                        {
                            throw new Exception("La fecha de recepción del envio debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        public Object CodigoEnvio
        {
            get
            {
                if (_CodigoEnvio == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _CodigoEnvio;
                }
            }
            set
            {
                // Text longer than 10 characters is cut to its last 10 before any other check. For
                // example, "123456789012345" becomes "6789012345", which is then parsed and stored
                // as 6789012345L.
                int l = 10;
                //El codigo del envio se guarda en la tabla de compras que usa el IFolioDTE como key
                //Los ultimos 10 digitos de ese numero son los que corresponden a el TrackID asignado en SII
                if (value != null && value.ToString().Length > l)
                    value = value.ToString().Substring(value.ToString().Length - l, l);

                // "null" is tested on the ToString form here. DBNull.Value.ToString() is empty, so
                // passing DBNull.Value reaches the empty-text check and throws; assign null or
                // "null" to clear this property.
                if (value == null)
                {
                    _CodigoEnvio = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _CodigoEnvio = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El código del envío no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El código del envío no puede tener más de " + l.ToString() + " dígitos.");
                    try
                    {
                        if (value.ToString().Length > l) //Solo en el caso de que se use el IFolioDTE como codigo de envio
                            value = value.ToString().Substring(value.ToString().Length - l);

                        // long.Parse uses the current culture's integer style, so a sign and
                        // surrounding whitespace are allowed. The negative-value exception is
                        // thrown inside the try, so the catch replaces it and callers see the
                        // "numérico y entero" message for negative input as well.
                        if (long.Parse(value.ToString()) < 0L)
                            throw new Exception("El código del envío no debe ser menor que cero.");

                        // The code is stored as a boxed long, so leading zeros are lost: "0012345"
                        // is stored as 12345L. Code reading it back must unbox with (long).
                        _CodigoEnvio = long.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El código del envío debe ser numérico y entero.");
                    }
                }
            }
        }

        public Object IDEnvio
        {
            get
            {
                if (_IDEnvio == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _IDEnvio;
                }
            }
            set
            {
                // Unlike NombreArchivo, empty text here clears the field instead of throwing.
                int l = 80;
                if (value == null)
                {
                    _IDEnvio = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _IDEnvio = DBNull.Value;
                }
                else if (value.Equals(""))
                {
                    _IDEnvio = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Length > l)
                        throw new Exception("El ID del envio no puede tener más de " + l.ToString() + " carácteres");

                    // Spaces become hyphens before Trim runs, so Trim removes only other leading
                    // or trailing whitespace, such as tabs. For example, "ENV 01 " is stored as
                    // "ENV-01-". The 80-character limit is checked first, and the replacement does
                    // not change the length.
                    _IDEnvio = value.ToString().Replace(" ", "-").Trim();
                }
            }
        }

        public Object Digest
        {
            get
            {
                if (_Digest == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _Digest;
                }
            }
            // No length or format rule applies: any non-empty value is stored as trimmed text, and
            // empty text clears the field like null does.
            set 
            {
                if (value == null)
                {
                    _Digest = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _Digest = DBNull.Value;
                }
                else if (value.Equals(""))
                {
                    _Digest = DBNull.Value;
                }
                else
                    _Digest = value.ToString().Trim();
            }
        }

        public Object RutEmisor
        {
            get
            {
                if (_RutEmisor == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _RutEmisor;
                }
            }
            set
            {
                // The 10-character limit is measured on the untrimmed text. No format or
                // check-digit validation happens here; any text of up to 10 characters is accepted
                // and stored trimmed.
                int l = 10;
                if (value == null)
                {
                    _RutEmisor = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _RutEmisor = DBNull.Value;
                }
                else
                {

                    if (value.Equals("")) //AUTO
                        throw new Exception("El rut del emisor del envio no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El rut del emisor del envio no puede tener más de " + l.ToString() + " carácteres");

                    _RutEmisor = value.ToString().Trim();
                }
            }
        }

        public Object RutReceptor
        {
            get
            {
                if (_RutReceptor == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _RutReceptor;
                }
            }
            set
            {
                // Same rules as RutEmisor: up to 10 characters counted before trimming, empty text
                // rejected, and null, "null" or DBNull clears.
                int l = 10;
                if (value == null)
                {
                    _RutReceptor = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _RutReceptor = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("El rut del receptor no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El rut del receptor no puede tener más de " + l.ToString() + " carácteres");

                    _RutReceptor = value.ToString().Trim();
                }
            }
        }

        public Object EstadoRecepcionEnvio
        {
            get
            {
                if (_EstadoRecepcionEnvio == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _EstadoRecepcionEnvio;
                }
            }
            set
            {
                // "null" is tested on the ToString form, so DBNull.Value (whose text is empty)
                // reaches the empty-text check and throws rather than clearing.
                if (value == null)
                {
                    _EstadoRecepcionEnvio = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _EstadoRecepcionEnvio = DBNull.Value;
                }
                else
                {

                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El estado de la recepción del envío no puede estar vacío.");
                    try
                    {
                        // The input is resolved in three tries. First as an enum member name,
                        // matched case-sensitively; Enum.TryParse also accepts numeric text, so a
                        // defined number such as "1" already succeeds here. Then, if the text is
                        // not an integer, by member description through
                        // Tipos.GetValueFromDescription. Finally, for an integer, by checking that
                        // some member has that value. An integer with no matching member fails
                        // every try.
                        Tipos.EstadoRecepcionEnvio tipoDocumento;
                        bool esEstadoValido = false;
                        int valorEstado = 0;
                        //Si el valor corresponde a algun nombre definido del enum
                        if (Enum.TryParse(value.ToString(), out tipoDocumento) && Enum.IsDefined(typeof(Tipos.EstadoRecepcionEnvio), tipoDocumento))
                        {
                            valorEstado = (int)tipoDocumento;
                            esEstadoValido = true;
                        }
                        //Si el valor corresponde a un numero cualquiera..
                        else if (!int.TryParse(value.ToString(), out valorEstado))
                        {
                            //Si el valor corresponde a una descripcion definida...
                            try
                            {
                                tipoDocumento = Tipos.GetValueFromDescription<Tipos.EstadoRecepcionEnvio>(value.ToString());
                                valorEstado = (int)tipoDocumento;
                                esEstadoValido = true;
                            }
                            catch
                            {
                                //Nada.. dejamos el estadoValido false y el error es lanzado mas abajo
                            }
                        }
                        //sino, corresponde a un numero
                        else
                        {
                            // A number that is not a defined value of Tipos.EstadoRecepcionEnvio
                            // leaves esEstadoValido false, so the throw below runs.
                            if (Enum.IsDefined(typeof(Tipos.EstadoRecepcionEnvio), valorEstado) == true)
                            {
                                esEstadoValido = true;
                            }
                        }

                        // The state is stored as a boxed short holding the member's numeric value,
                        // not the enum or its name. GlosaEstadoRecepcion later rebuilds the member
                        // from this number. The "no corresponde" exception is thrown inside the
                        // try, so the catch replaces it with its own message.
                        if (esEstadoValido)
                            _EstadoRecepcionEnvio = (short)valorEstado;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un Estado de recepcion de envio");
                    }
                    catch
                    {
                        throw new Exception("El estado de la recepción del envío debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        public Object GlosaEstadoRecepcion
        {
            get
            {
                if (_GlosaEstadoRecepcion == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _GlosaEstadoRecepcion;
                }
            }
            set 
            {
                // EstadoRecepcionEnvio reads as DBNull.Value when unset or cleared, and its text
                // is empty. So the glosa can only be assigned after the state, even when assigning
                // null, because this check runs before any null handling.
                if (this.EstadoRecepcionEnvio.ToString() == string.Empty)
                    throw new Exception("No se puede guardar la glosa de un estado de recepcion que no se ha especificado.\nIndique el estado de recepcion del envio antes de continuar.");
                // Enum.Parse accepts the numeric text of the stored short. For example, a stored 2
                // reads as "2" and yields the member whose value is 2.
                Tipos.EstadoRecepcionEnvio enumEstado = (Tipos.EstadoRecepcionEnvio)Enum.Parse(typeof(Tipos.EstadoRecepcionEnvio), this.EstadoRecepcionEnvio.ToString());
                // The state's description is prefixed unless the text already contains it. For
                // example, description "D" with value "x" gives "D. x". Null, "null" and DBNull
                // get no prefix, so the checks below clear the glosa.
                if(value != null && !value.Equals("null") && value != DBNull.Value && !value.ToString().Contains(Tipos.GetDescription(enumEstado)))
                    value = Tipos.GetDescription(enumEstado) + ". " + value.ToString();
                // The 256-character limit applies to the text after the description prefix is
                // added. For a 20-character description, the free text can be at most 234
                // characters: 256 minus 20 minus the two added characters (period and space).
                int l = 256;
                if (value == null)
                {
                    _GlosaEstadoRecepcion = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _GlosaEstadoRecepcion = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("La glosa del estado de la recepción no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("La glosa del estado de la recepción no puede tener más de " + l.ToString() + " carácteres");

                    // Trim runs after the length check, so a glosa that trims down to 256
                    // characters or fewer is still rejected if its untrimmed form is longer.
                    _GlosaEstadoRecepcion = value.ToString().Trim();
                }
            }
        }

        public Object NumeroDocumentos
        {
            get
            {
                if (_NumeroDocumentos == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _NumeroDocumentos;
                }
            }
            set
            {
                // With at most 4 characters, "9999" is the largest count accepted. "-999" fits the
                // length but is rejected as negative, and the catch reports it with the numeric
                // message.
                int d = 4;
                if (value == null)
                {
                    _NumeroDocumentos = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _NumeroDocumentos = DBNull.Value;
                }
                else if (value.ToString().Equals(""))
                {
                    _NumeroDocumentos = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Length > d)
                        throw new Exception("La cantidad de documentos incluidos en el envio no puede tener más de " + d.ToString() + " dígitos.");
                    try
                    {
                        // short.Parse limits the range, but the value is stored as a boxed int, so
                        // code reading it back must unbox with (int), not (short).
                        int x = short.Parse(value.ToString());
                        if (x < 0)
                            throw new Exception("La cantidad de documentos incluidos en el envio no debe ser menor que cero.");

                        _NumeroDocumentos = x;
                    }
                    catch
                    {
                        throw new Exception("La cantidad de documentos incluidos en el envio debe ser numérica, entera y menor a 32000");
                    }
                }
            }
        }

        #endregion

        #region Propiedades RespuestaDTE/RecepcionEnvio

        public List<TablaDocumentosIncluidosEnvio> RecepcionDTE
        {
            get
            {
                // If no list exists yet and NumeroDocumentos has any value, reading throws. So
                // when a count is set, the list must first be assigned through the setter.
                if (_TablaDocumentosIncluidosEnvio == null)
                {
                    // The count's text is empty only when it is DBNull. A count of 0 reads as "0",
                    // so even zero requires an assigned list. With no count, the first read
                    // creates and keeps an empty list that callers can Add to.
                    if (NumeroDocumentos.ToString() != string.Empty)
                        throw new Exception("Si ha especificado el numero de documentos, debe incluir esos documentos en la tabla.");
                    _TablaDocumentosIncluidosEnvio = new List<TablaDocumentosIncluidosEnvio>();
                }
                return _TablaDocumentosIncluidosEnvio;
            }
            set
            {
                // Stores the given reference as is, with no check that its Count matches
                // NumeroDocumentos. Assigning null makes the next read rebuild the list or throw.
                _TablaDocumentosIncluidosEnvio = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the result for one document, with the same null/DBNull conventions, validation order
    /// and plain Exception messages as RespuestaDTE_RespuestaEnvios.
    /// </summary>
    public class RespuestaDTE_RespuestaDocumentos
    {
        //Atributos del ResultadoDTE

        private Object _TipoDocumento;
        /// <summary>
        /// The numeric fields end up boxed as different types: _Folio, _MontoTotal and _CodigoEnvio
        /// hold long; _TipoDocumento and _EstadoDTE hold short; _CodigoMotivoRechazoDiscrepancia
        /// holds int. Unboxing to any other numeric type throws, so readers must cast to the exact
        /// type.
        /// </summary>
        private Object _Folio;
        private Object _FechaDocumento;
        private Object _RutEmisor;
        private Object _RutReceptor;
        private Object _MontoTotal;
        private Object _CodigoEnvio;
        private Object _EstadoDTE;
        private Object _GlosaEstadoDTE;
        private Object _CodigoMotivoRechazoDiscrepancia;


        #region Propiedades ResultadoDTE

        public Object TipoDocumento
        {
            get
            {
                if (_TipoDocumento == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _TipoDocumento;
                }
            }
            set
            {
                if (value == null)
                {
                    _TipoDocumento = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _TipoDocumento = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El tipo de documento no puede estar vacío.");

                    try
                    {
                        // Uses the same three-step resolution as EstadoRecepcionEnvio, here
                        // against Tipos.TipoDTE: member name or defined number, then description,
                        // then a defined-value check. Every failure, including an undefined
                        // number, ends with the catch's "menor a 32000" message.
                        Tipos.TipoDTE tipoDocumento;
                        bool esTipoValido = false;
                        int valorTipo = 0;
                        //Si el valor corresponde a algun nombre definido del enum
                        if (Enum.TryParse(value.ToString(), out tipoDocumento) && Enum.IsDefined(typeof(Tipos.TipoDTE), tipoDocumento))
                        {
                            valorTipo = (int)tipoDocumento;
                            esTipoValido = true;
                        }
                        //Si el valor corresponde a un numero cualquiera..
                        else if (!int.TryParse(value.ToString(), out valorTipo))
                        {
                            //Si el valor corresponde a una descripcion definida...
                            try
                            {
                                tipoDocumento = Tipos.GetValueFromDescription<Tipos.TipoDTE>(value.ToString());
                                valorTipo = (int)tipoDocumento;
                                esTipoValido = true;
                            }
                            catch
                            {
                                //Nada.. dejamos el estadoValido false y el error es lanzado mas abajo
                            }
                        }
                        //sino, corresponde a un numero
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.TipoDTE), valorTipo) == true)
                            {
                                esTipoValido = true;
                            }
                        }

                        // The document type is stored as a boxed short holding the member's
                        // numeric value.
                        if (esTipoValido)
                            _TipoDocumento = (short)valorTipo;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un Tipo de documento");
                    }
                    catch
                    {
                        throw new Exception("El tipo de documento debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        public Object Folio
        {
            get
            {
                if (_Folio == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _Folio;
                }
            }
            set
            {
                // A folio of at most 10 characters can reach 9,999,999,999, which is beyond int's
                // 2,147,483,647, so it is parsed as long. "-123456789" is exactly 10 characters
                // and parses, but it is rejected as negative and reported with the numeric
                // message.
                int d = 10;
                if (value == null)
                {
                    _Folio = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _Folio = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El folio del documento no puede estar vacío.");

                    if (value.ToString().Length > d)
                        throw new Exception("El folio del documento no puede tener más de " + d.ToString() + " dígitos.");
                    try
                    {
                        long x = long.Parse(value.ToString());
                        if (x < 0L)
                            throw new Exception("El folio del documento no debe ser menor que cero.");

                        _Folio = x;
                    }
                    catch
                    {
                        throw new Exception("El folio del documento debe ser numérico y entero.");
                    }
                }
            }
        }

        public Object FechaDocumento
        {
            get
            {
                if (_FechaDocumento == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _FechaDocumento;
                }
            }
            set
            {
                if (value == null)
                {
                    _FechaDocumento = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("La fecha de emisión del documento no puede estar vacía.");
                    if (value == DBNull.Value || value.Equals("null"))
                    {
                        _FechaDocumento = DBNull.Value;
                    }
                    else
                    {
                        try
                        {
                            // Only the date part is kept: any time in the input is dropped, and
                            // the value is stored as yyyy-MM-dd text. Which input orders parse
                            // depends on the current culture.
                            _FechaDocumento = DateTime.Parse((String)value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            throw new Exception("La fecha de emisión del documento debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        public Object RutEmisor
        {
            get
            {
                if (_RutEmisor == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _RutEmisor;
                }
            }
            set
            {
                // The 10-character limit counts untrimmed text; empty text throws, and null,
                // "null" or DBNull clears.
                int l = 10;
                if (value == null)
                {
                    _RutEmisor = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _RutEmisor = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("El rut del emisor no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El rut del emisor no puede tener más de " + l.ToString() + " carácteres");

                    _RutEmisor = value.ToString().Trim();
                }
            }
        }

        public Object RutReceptor
        {
            get
            {
                if (_RutReceptor == null)
                {
                    return (DBNull)DBNull.Value;
                }
                else
                {
                    return _RutReceptor;
                }
            }
            set
            {
                int l = 10;
                if (value == null)
                {
                    _RutReceptor = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _RutReceptor = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("El rut del receptor no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El rut del receptor no puede tener más de " + l.ToString() + " carácteres");

                    _RutReceptor = value.ToString().Trim();
                }
            }
        }

        public Object MontoTotal
        {
            get
            {
                if (_MontoTotal == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _MontoTotal;
                }
            }
            set
            {
                // An 18-character limit keeps long.Parse from overflowing, because the largest
                // 18-digit number is below long.MaxValue (about 9.22e18). Text with a decimal
                // point or group separators, such as "100.5", fails the parse, so only whole
                // amounts are stored.
                int l = 18;
                if (value == null)
                {
                    _MontoTotal = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _MontoTotal = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El monto total del DTE no puede estar vacío.");

                    if (value.ToString().Length > l)
                        throw new Exception("El monto total del DTE no puede tener más de " + l.ToString() + " dígitos.");
                    try
                    {
                        long x = long.Parse(value.ToString());
                        if (x < 0L)
                            throw new Exception("El monto total del DTE no debe ser menor que cero.");

                        _MontoTotal = x;
                    }
                    catch
                    {
                        throw new Exception("El monto total del DTE debe ser numérico y entero.");
                    }
                }
            }
        }

        public Object CodigoEnvio
        {
            get
            {
                if (_CodigoEnvio == null)
                {
                    return (DBNull)DBNull.Value;
                }
                else
                {
                    return _CodigoEnvio;
                }
            }
            set
            {
                // Input longer than 10 characters is truncated to its last 10, as in
                // RespuestaDTE_RespuestaEnvios.CodigoEnvio. Here, though, empty text clears the
                // field instead of throwing, and DBNull.Value, whose ToString() is empty, also
                // clears.
                int l = 10;
                //El codigo del envio se guarda en la tabla de compras que usa el IFolioDTE como key
                //Los ultimos 10 digitos de ese numero son los que corresponden a el TrackID asignado en SII
                if (value != null && value.ToString().Length > l)
                    value = value.ToString().Substring(value.ToString().Length - l, l);

                if (value == null)
                {
                    _CodigoEnvio = (DBNull)DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _CodigoEnvio = (DBNull)DBNull.Value;
                }
                else if (value.ToString().Equals("")) //AUTO
                {
                    _CodigoEnvio = (DBNull)DBNull.Value;
                }
                else
                {
                    if (value.ToString().Length > l)
                        throw new Exception("El código del envio no puede tener más de " + l.ToString() + " dígitos.");
                    try
                    {
                        // The text is parsed twice, once for the sign check and once for the
                        // stored long. A negative code is rejected, but the catch reports it with
                        // the "numérico y entero" message.
                        if (long.Parse(value.ToString()) < 0L)
                            throw new Exception("El código del envio no debe ser menor que cero.");

                        _CodigoEnvio = long.Parse(value.ToString());
                    }
                    catch
                    {
                        throw new Exception("El código del envio debe ser numérico y entero.");
                    }
                }
            }
        }

        public Object EstadoDTE
        {
            get
            {
                if (_EstadoDTE == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _EstadoDTE;
                }
            }
            set
            {
                // "null" is tested on the ToString form, so DBNull.Value reaches the empty-text
                // check and throws rather than clearing.
                if (value == null)
                {
                    _EstadoDTE = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _EstadoDTE = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El estado de un documento no puede estar vacío.");
                    try
                    {
                        // The state is resolved against Tipos.EstadoDTE by the same steps used for
                        // the envío state: member name or defined number first, then description,
                        // then a defined-value check on a plain integer.
                        Tipos.EstadoDTE tipoDocumento;
                        bool esEstadoValido = false;
                        int valorEstado = 0;
                        //Si el valor corresponde a algun nombre definido del enum
                        if (Enum.TryParse(value.ToString(), out tipoDocumento) && Enum.IsDefined(typeof(Tipos.EstadoDTE), tipoDocumento))
                        {
                            valorEstado = (int)tipoDocumento;
                            esEstadoValido = true;
                        }
                        //Si el valor corresponde a un numero cualquiera..
                        else if (!int.TryParse(value.ToString(), out valorEstado))
                        {
                            //Si el valor corresponde a una descripcion definida...
                            try
                            {
                                tipoDocumento = Tipos.GetValueFromDescription<Tipos.EstadoDTE>(value.ToString());
                                valorEstado = (int)tipoDocumento;
                                esEstadoValido = true;
                            }
                            catch
                            {
                                //Nada.. dejamos el estadoValido false y el error es lanzado mas abajo
                            }
                        }
                        //sino, corresponde a un numero
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.EstadoDTE), valorEstado) == true)
                            {
                                esEstadoValido = true;
                            }
                        }

                        // The state is stored as a boxed short, and GlosaEstadoDTE turns it back
                        // into a Tipos.EstadoDTE member through its numeric text.
                        if (esEstadoValido)
                            _EstadoDTE = (short)valorEstado;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un Estado de DTE");
                    }
                    catch
                    {
                        throw new Exception("El estado de un documento debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        public Object GlosaEstadoDTE
        {
            get
            {
                if (_GlosaEstadoDTE == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _GlosaEstadoDTE;
                }
            }
            set
            {
                // An unset or cleared EstadoDTE reads as DBNull.Value with empty text. So
                // EstadoDTE must be assigned before this property, even when the glosa is being
                // set to null.
                if (this.EstadoDTE.ToString() == string.Empty)
                    throw new Exception("No se puede guardar la glosa de un estado de recepcion que no se ha especificado.\nIndique el estado de recepcion del documento antes de continuar.");
                // The stored short's text, such as "3", is parsed back by Enum.Parse into the
                // member with that value, and that member supplies the description for the prefix.
                Tipos.EstadoDTE enumEstado = (Tipos.EstadoDTE)Enum.Parse(typeof(Tipos.EstadoDTE), this.EstadoDTE.ToString());
                // The state's description is prefixed unless already present; null, "null" and
                // DBNull get none. For example, description "D" with "x" gives "D. x".
                if (value != null && !value.Equals("null") && value != DBNull.Value && !value.ToString().Contains(Tipos.GetDescription(enumEstado)))
                    value = Tipos.GetDescription(enumEstado) + ". " + value.ToString();
                // The 256-character limit counts the added prefix, so long free text that would
                // fit on its own can be rejected once the description is prepended.
                int l = 256;
                if (value == null)
                {
                    _GlosaEstadoDTE = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _GlosaEstadoDTE = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("La glosa del estado DTE no puede estar vacía.");
                    if (value.ToString().Length > l)
                        throw new Exception("La glosa del estado DTE no puede tener más de " + l.ToString() + " carácteres");

                    _GlosaEstadoDTE = value.ToString().Trim();
                }
            }
        }

        public Object CodigoMotivoRechazoDiscrepancia
        {
            get
            {
                if (_CodigoMotivoRechazoDiscrepancia == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _CodigoMotivoRechazoDiscrepancia;
                }
            }
            set
            {
                // A 3-character limit allows codes 0 to 999. "-99" fits the length but is rejected
                // as negative, through the numeric message. The code is stored as a boxed int,
                // although it is parsed with short.Parse.
                int d = 3;
                if (value == null)
                {
                    _CodigoMotivoRechazoDiscrepancia = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _CodigoMotivoRechazoDiscrepancia = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El código del rechazo o discrepancia no puede estar vacío.");

                    if (value.ToString().Length > d)
                        throw new Exception("El código del rechazo o discrepancia no puede tener más de " + d.ToString() + " dígitos.");
                    try
                    {
                        int x = short.Parse(value.ToString());
                        if (x < 0)
                            throw new Exception("El código del rechazo o discrepancia no debe ser menor que cero.");

                        _CodigoMotivoRechazoDiscrepancia = x;
                    }
                    catch
                    {
                        throw new Exception("El código del rechazo o discrepancia debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Row type for RespuestaDTE_RespuestaEnvios.RecepcionDTE, with one instance per document in
    /// the envío. It uses the same null/DBNull conventions, and its state is resolved against
    /// Tipos.EstadoRecepcionDocumento.
    /// </summary>
    public class TablaDocumentosIncluidosEnvio
    {
        private Object _TipoDocumento;
        private Object _Folio;
        private Object _FechaDocumento;
        private Object _RutEmisor;
        private Object _RutReceptor;
        private Object _MontoTotal;
        private Object _EstadoDocumento;
        /// <summary>
        /// Backs GlosaEstadoRecepcionDocumento; no property in this class is named after it.
        /// </summary>
        private Object _GlosaEstadoDTE;

        public Object TipoDocumento
        {
            get
            {
                if (_TipoDocumento == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _TipoDocumento;
                }
            }
            set
            {
                // Unlike RespuestaDTE_RespuestaDocumentos.TipoDocumento, this setter accepts any
                // whole number from 0 to 999 without checking it against an enum, and it stores a
                // boxed int, not a short. Enum names or descriptions are rejected here because
                // short.Parse fails on them.
                int d = 3;
                if (value == null)
                {
                    _TipoDocumento = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _TipoDocumento = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El tipo de documento no puede estar vacío.");

                    if (value.ToString().Length > d)
                        throw new Exception("El tipo de documento no puede tener más de " + d.ToString() + " dígitos.");
                    try
                    {
                        int x = short.Parse(value.ToString());
                        if (x < 0)
                            throw new Exception("El tipo de documento no debe ser menor que cero.");

                        _TipoDocumento = x;
                    }
                    catch
                    {
                        throw new Exception("El tipo de documento debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        public Object Folio
        {
            get
            {
                if (_Folio == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _Folio;
                }
            }
            set
            {
                // The same folio rules as in RespuestaDTE_RespuestaDocumentos apply: up to 10
                // characters, parsed as long, negatives rejected through the numeric message.
                int d = 10;
                if (value == null)
                {
                    _Folio = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _Folio = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El folio del documento no puede estar vacío.");

                    if (value.ToString().Length > d)
                        throw new Exception("El folio del documento no puede tener más de " + d.ToString() + " dígitos.");
                    try
                    {
                        long x = long.Parse(value.ToString());
                        if (x < 0L)
                            throw new Exception("El folio del documento no debe ser menor que cero.");

                        _Folio = x;
                    }
                    catch
                    {
                        throw new Exception("El folio del documento debe ser numérico y entero.");
                    }
                }
            }
        }

        public Object FechaDocumento
        {
            get
            {
                if (_FechaDocumento == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _FechaDocumento;
                }
            }
            set
            {
                if (value == null)
                {
                    _FechaDocumento = DBNull.Value;
                }
                else
                {
                    // The empty-text check comes before the DBNull test; DBNull.Value.Equals("")
                    // is false, so DBNull still clears. Valid dates are stored as yyyy-MM-dd text
                    // with any time dropped.
                    if (value.Equals("")) //AUTO
                        throw new Exception("La fecha de emisión del documento no puede estar vacía.");
                    if (value == DBNull.Value || value.Equals("null"))
                    {
                        _FechaDocumento = DBNull.Value;
                    }
                    else
                    {
                        try
                        {
                            _FechaDocumento = DateTime.Parse((String)value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            throw new Exception("La fecha de emisión del documento debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        public Object RutEmisor
        {
            get
            {
                if (_RutEmisor == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _RutEmisor;
                }
            }
            set
            {
                // The 10-character limit is checked before trimming, and no format check is made.
                int l = 10;
                if (value == null)
                {
                    _RutEmisor = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _RutEmisor = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("El rut del emisor no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El rut del emisor no puede tener más de " + l.ToString() + " carácteres");

                    _RutEmisor = value.ToString().Trim();
                }
            }
        }

        public Object RutReceptor
        {
            get
            {
                if (_RutReceptor == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _RutReceptor;
                }
            }
            set
            {
                // Same rules as RutEmisor: up to 10 untrimmed characters, empty text rejected, and
                // null, "null" or DBNull clears.
                int l = 10;
                if (value == null)
                {
                    _RutReceptor = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _RutReceptor = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("El rut del receptor no puede estar vacío.");
                    if (value.ToString().Length > l)
                        throw new Exception("El rut del receptor no puede tener más de " + l.ToString() + " carácteres");

                    _RutReceptor = value.ToString().Trim();
                }
            }
        }

        public Object MontoTotal
        {
            get
            {
                if (_MontoTotal == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _MontoTotal;
                }
            }
            set
            {
                // At most 18 characters, so long.Parse cannot overflow; only non-negative whole
                // amounts are stored.
                int l = 18;
                if (value == null)
                {
                    _MontoTotal = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _MontoTotal = DBNull.Value;
                }
                else
                {
                    if (value.ToString().Equals("")) //AUTO
                        throw new Exception("El monto total del DTE no puede estar vacío.");

                    if (value.ToString().Length > l)
                        throw new Exception("El monto total del DTE no puede tener más de " + l.ToString() + " dígitos.");
                    try
                    {
                        long x = long.Parse(value.ToString());
                        if (x < 0L)
                            throw new Exception("El monto total del DTE no debe ser menor que cero.");

                        _MontoTotal = x;
                    }
                    catch
                    {
                        throw new Exception("El monto total del DTE debe ser numérico y entero.");
                    }
                }
            }
        }

        public Object EstadoDocumento
        {
            get
            {
                if (_EstadoDocumento == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _EstadoDocumento;
                }
            }
            set
            {
                if (value == null)
                {
                    _EstadoDocumento = DBNull.Value;
                }
                else if (value.ToString().Equals("null"))
                {
                    _EstadoDocumento = DBNull.Value;
                }
                else
                {
                    // Comparing with string.Empty has the same effect as Equals("") elsewhere.
                    // DBNull.Value, whose text is empty, throws here instead of clearing.
                    if (value.ToString() == string.Empty) //AUTO
                        throw new Exception("El estado de un documento no puede estar vacío.");
                    try
                    {
                        Tipos.EstadoRecepcionDocumento tipoDocumento;
                        bool esEstadoValido = false;
                        // Three tries against Tipos.EstadoRecepcionDocumento: member name or
                        // defined number, then description text, then a defined-value check on a
                        // plain integer. An undefined number such as one outside the enum fails
                        // all of them.
                        int valorEstado = 0;
                        //Si el valor corresponde a algun nombre definido del enum
                        if (Enum.TryParse(value.ToString(), out tipoDocumento) && Enum.IsDefined(typeof(Tipos.EstadoRecepcionDocumento), tipoDocumento))
                        {
                            valorEstado = (int)tipoDocumento;
                            esEstadoValido = true;
                        }
                        //Si el valor corresponde a un numero cualquiera..
                        else if (!int.TryParse(value.ToString(), out valorEstado))
                        {
                            //Si el valor corresponde a una descripcion definida...
                            try
                            {
                                tipoDocumento = Tipos.GetValueFromDescription<Tipos.EstadoRecepcionDocumento>(value.ToString());
                                valorEstado = (int)tipoDocumento;
                                esEstadoValido = true;
                            }
                            catch
                            {
                                //Nada.. dejamos el estadoValido false y el error es lanzado mas abajo
                            }
                        }
                        //sino, corresponde a un numero
                        else
                        {
                            if (Enum.IsDefined(typeof(Tipos.EstadoRecepcionDocumento), valorEstado) == true)
                            {
                                esEstadoValido = true;
                            }
                        }

                        // The state is stored as a boxed short. GlosaEstadoRecepcionDocumento
                        // rebuilds the enum member from this number, so it must hold a defined
                        // value.
                        if (esEstadoValido)
                            _EstadoDocumento = (short)valorEstado;
                        else
                            throw new Exception("El valor proporcionado no corresponde a un Estado de un documento");
                    }
                    catch
                    {
                        throw new Exception("El estado de un documento debe ser numérico, entero y menor a 32000");
                    }
                }
            }
        }

        public Object GlosaEstadoRecepcionDocumento
        {
            get
            {
                if (_GlosaEstadoDTE == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return _GlosaEstadoDTE;
                }
            }
            set
            {
                // EstadoDocumento reads as DBNull.Value, with empty text, until it is set. So this
                // check forces the state to be assigned before any glosa, even a null one.
                if (this.EstadoDocumento.ToString() == string.Empty)
                    throw new Exception("No se puede guardar la glosa de un estado de recepcion que no se ha especificado.\nIndique el estado de recepcion del documento antes de continuar.");
                // Enum.Parse turns the stored short's numeric text back into the
                // Tipos.EstadoRecepcionDocumento member whose description is used for the prefix.
                Tipos.EstadoRecepcionDocumento enumEstado = (Tipos.EstadoRecepcionDocumento)Enum.Parse(typeof(Tipos.EstadoRecepcionDocumento), this.EstadoDocumento.ToString());
                // The description is prefixed unless already contained. For example, description
                // "D" with "x" gives "D. x", and the prefix counts toward the 256-character limit.
                // Null, "null" and DBNull get no prefix.
                if(value != null && !value.Equals("null") && value != DBNull.Value && !value.ToString().Contains(Tipos.GetDescription(enumEstado)))
                    value = Tipos.GetDescription(enumEstado) + ". " + value.ToString();
                int l = 256;
                if (value == null)
                {
                    _GlosaEstadoDTE = DBNull.Value;
                }
                else if (value.Equals("null") || value == DBNull.Value)
                {
                    _GlosaEstadoDTE = DBNull.Value;
                }
                else
                {
                    if (value.Equals("")) //AUTO
                        throw new Exception("La glosa del estado DTE no puede estar vacía.");
                    if (value.ToString().Length > l)
                        throw new Exception("La glosa del estado DTE no puede tener más de " + l.ToString() + " carácteres");

                    // The text is stored trimmed; the length check above runs on the untrimmed,
                    // prefixed text.
                    _GlosaEstadoDTE = value.ToString().Trim();
                }
            }
        }

    }



}
