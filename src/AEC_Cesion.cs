/*
 * Holds the data of one credit assignment as object-typed properties, each of which checks and
 * normalizes what it is given before storing it. Every property treats null, DBNull.Value and the
 * literal text "null" as "no value" and stores DBNull.Value, so callers can pass database fields
 * straight in and read DBNull back for missing data. Numeric properties parse the text form of the
 * value and store an int or long, text properties store the trimmed string, and date properties
 * store a formatted string. Invalid input throws a plain Exception with a Spanish message.
 * DeclaracionJurada is rebuilt on each read from the cedente, cesionario and deudor names and
 * RUTs, so those must be set before it is read.
 */
using System;
using System.Collections.Generic;
namespace dte
{
    

    /// <summary>
    /// Has no constructor logic: every field starts null, and a getter turns null into DBNull.Value
    /// (TimeStamp into the current time) the first time it is read. A failing set leaves the
    /// previous value in place, because every setter assigns only after all of its checks pass.
    /// </summary>
    public class AEC_Cesion
    {
       
        /// <summary>
        /// Backing fields hold null until their property is first read or written, and afterwards
        /// either DBNull.Value or a value that passed the setter's checks. Code that reads a field
        /// directly instead of through its property must therefore handle null as well.
        /// </summary>
        private object _SecuenciaCesion;

        private object _TipoDTE;
        private object _RutEmisor;
        private object _RutReceptor;
        private object _Folio;
        private object _FechaEmision;
        private object _MontoTotal;
        private object _RutCedente;
        private object _RazonSocialNombreCedente;
        private object _DireccionCedente;
        private object _EmailCedente;
        private object _NombreCesionario;
        private object _RutCesionario;
        private object _NombreDeudor;
        private object _RutDeudor;
        private object _DireccionCesionario;
        private object _EmailCesionario;
        private object _MontoCesion;
        private object _UltimoVencimiento;
        private object _OtrasCondiciones;
        private object _EmailDeudor;
        private object _TimeStamp;
        private object _IDCesion;
        /// <summary>
        /// Descrição: Corresponde al número de secuencia en caso de existir más de un cedente/ cesión en el documento.
        /// Formato: Entero.
        /// Longitud: 3 posiciones.
        /// </summary>
        public object SecuenciaCesion
        {
            get
            {
                // Lazily replaces null with DBNull.Value, so an unset sequence reads as a database
                // null rather than a C# null. Every getter below except TimeStamp repeats this
                // pattern.
                if (_SecuenciaCesion == null)
                    _SecuenciaCesion = DBNull.Value;
                return _SecuenciaCesion;
            }
            set
            {
                // Maximum number of digits; together with the negative check below, this limits
                // the sequence to 0 through 999.
                int longitud = 3;
                // The null, "null" and DBNull branches all clear the value. The non-short-circuit
                // | evaluates both sides, which is harmless here because value is already known
                // not to be null.
                if (value == null)
                    _SecuenciaCesion = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _SecuenciaCesion = DBNull.Value;
                else
                {
                    // Only a real empty string reaches this throw. DBNull, whose ToString is also
                    // empty, was already taken by the branch above.
                    if (value.ToString() == string.Empty)
                        throw new Exception("el numero de secuencia del documento a cesionar no puede estar vacío.");
                    short tmpshort = 0;
                    // Parsing into a short rejects text that is not a whole number, or that lies
                    // outside -32768..32767, before the narrower checks run. Surrounding spaces
                    // are trimmed first.
                    if (!short.TryParse(value.ToString().Trim(), out tmpshort))
                        throw new Exception("el numero de secuencia del documento a cesionar debe ser numérico, entero y menor a 32000");
                    if (tmpshort < 0)
                        throw new Exception("el numero de secuencia del documento a cesionar no debe ser menor que cero.");
                    // Counts the digits of the parsed number, not of the input, so leading zeros
                    // do not count: "007" parses to 7, has one digit and is stored as 7.
                    if (tmpshort.ToString().Length > longitud)
                        throw new Exception("el numero de secuencia del documento a cesionar no puede tener más de " + longitud.ToString() + " dígitos.");
                    // Stored widened to int, so readers see a boxed int rather than a short or the
                    // original text.
                    _SecuenciaCesion = (int)tmpshort;
                }
            }
        }

        /// <summary>
        /// Free-text identifier for the assignment, checked like the text properties below: empty
        /// text throws, more than 200 characters throws, and otherwise it is stored trimmed.
        /// </summary>
        public object IDCesion
        {
            get
            {
                if (_IDCesion == null)
                    _IDCesion = DBNull.Value;
                return _IDCesion;
            }
            set
            {
                int longitud = 200;
                if (value == null)
                    _IDCesion = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _IDCesion = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El ID de la cesión no puede estar vacío.");
                    // The limit is counted on the untrimmed text, so surrounding spaces count
                    // toward the 200 characters even though they are removed before storing.
                    if (value.ToString().Length > longitud)
                        throw new Exception("El ID de la cesión no puede tener más de " + longitud.ToString() + " carácteres");
                    _IDCesion = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descriptcion: Tipo de documento original que se está cediendo
        /// Formato: Entero
        /// </summary>
        public object TipoDTE
        {
            get
            {
                if (_TipoDTE == null)
                    _TipoDTE = DBNull.Value;
                return _TipoDTE;
            }
            set
            {
                // Uses the same 3-digit, non-negative parse as SecuenciaCesion; the extra rule is
                // the list of accepted codes below.
                int longitud = 3;
                if (value == null)
                    _TipoDTE = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _TipoDTE = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El tipo de DTE no puede estar vacío.");
                    short tmpshort = 0;
                    if (!short.TryParse(value.ToString().Trim(), out tmpshort))
                        throw new Exception("el tipo de DTE debe ser numérico, entero y menor a 32000");
                    if (tmpshort < 0)
                        throw new Exception("el tipo de DTE no debe ser menor que cero.");
                    if (tmpshort.ToString().Length > longitud)
                        throw new Exception("el tipo de DTE no puede tener más de " + longitud.ToString() + " dígitos.");

                    // Only these four codes pass, and any other code that parsed cleanly still
                    // throws. The short is promoted to int for the Contains check.
                    var aceptados = new List<int>() {33, 34, 46, 43};

                    if (!aceptados.Contains(tmpshort))
                        throw new Exception("El tipo de documento no es apto para cesión");

                    // Stored as a boxed int, like SecuenciaCesion.
                    _TipoDTE = (int)tmpshort;
                }
            }
        }

        /// <summary>
        /// Descripcion: RUT del emisor, sin puntos, con guión.
        /// Formato: Alfanumerico
        /// Largo: 10 caracteres
        /// </summary>
        public object RutEmisor
        {
            get
            {
                if (_RutEmisor == null)
                    _RutEmisor = DBNull.Value;
                return _RutEmisor;
            }
            set
            {
                // Only emptiness and length are checked. The text is not checked against the RUT
                // layout in the summary, so any string of 1 to 10 characters is accepted.
                int longitud = 10;
                if (value == null)
                    _RutEmisor = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutEmisor = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El rut del emisor del documento no puede estar vacío.");
                    // Trim runs after this check, so " 12345678-9" (11 characters with the leading
                    // space) is rejected even though the trimmed value would fit.
                    if (value.ToString().Length > longitud)
                        throw new Exception("El rut del emisor del documento no puede tener más de " + longitud.ToString() + " carácteres");
                    _RutEmisor = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descriptcion: RUT del receptor, sin puntos, con guión.
        /// Formato: Alfanumerico
        /// Largo: 10 caracteres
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
                // Same rules as RutEmisor: 1 to 10 characters, counted before trimming.
                int longitud = 10;
                if (value == null)
                    _RutReceptor = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutReceptor = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El rut del receptor no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El rut del receptor no puede tener más de " + longitud.ToString() + " carácteres");
                    _RutReceptor = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descriptcion:  Folio del documento a ceder.
        /// Formato: Numerico
        /// Largo: 10 dígitos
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
                // Up to 10 digits, parsed as long because such values can exceed int's range.
                // 9999999999 is accepted, while 10000000000 has 11 digits and throws.
                int longitud = 10;
                if (value == null)
                    _Folio = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _Folio = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El número de folio del documento no puede estar vacío.");
                    long tmplong = 0;
                    if (!long.TryParse(value.ToString().Trim(), out tmplong))
                        throw new Exception("El número de folio del documento debe ser numérico y entero.");
                    if (tmplong < 0)
                        throw new Exception("El número de folio del documento no debe ser menor que cero.");
                    if (tmplong.ToString().Length > longitud)
                        throw new Exception("El número de folio del documento no puede tener más de " + longitud.ToString() + " dígitos.");
                    // Stored as a boxed long, not as the input text.
                    _Folio = tmplong;
                }
            }
        }

        /// <summary>
        /// Descripción: Corresponde a la fecha de emisión del DTE a ceder.
        /// Encapsulador de propiedad.
        /// Tipo: DATE,
        /// Longitud: 4-2-2
        /// Formato: yyyy-mm-dd
        /// </summary>
        public object FechaEmision
        {
            get
            {
                if (_FechaEmision == null)
                    _FechaEmision = DBNull.Value;
                return _FechaEmision;
            }
            set
            {
                if (value == null)
                    _FechaEmision = DBNull.Value;
                else
                {
                    // The DBNull test is needed because DBNull.Value.ToString() is empty; without
                    // it, a database null would throw here instead of reaching the null branch
                    // below. This setter tests for empty text before DBNull, the reverse of the
                    // non-date setters.
                    if (value.ToString() == string.Empty && value != DBNull.Value)
                        throw new Exception("La fecha de emision del documento no puede estar vacío.");

                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                        _FechaEmision = DBNull.Value;
                    else
                    {
                        try
                        {
                            // DateTime.Parse follows the current culture, so the day/month order
                            // it accepts depends on the machine's settings. A DateTime object is
                            // also accepted, since its ToString is parsed back.
                            DateTime tmpdate = DateTime.Parse(value.ToString());
                            // Stored as text in yyyy-MM-dd rather than as a DateTime, and any time
                            // of day is dropped.
                            _FechaEmision = tmpdate.ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            // Any parse failure is replaced by this message; the original
                            // exception and its details are not kept.
                            throw new Exception("La fecha de emision del documento debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Descriptcion: Monto total del documento.
        /// Formato: Numerico
        /// Largo: 18 dígitos, enteros, nulo.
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
                // 18 digits fit in a long, whose maximum has 19. TryParse catches overflow, and
                // the digit check then bounds values at 999,999,999,999,999,999.
                int longitud = 18;
                if (value == null)
                    _MontoTotal = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _MontoTotal = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El monto total del documento no puede estar vacío.");
                    long tmplong = 0;
                    if (!long.TryParse(value.ToString().Trim(), out tmplong))
                        throw new Exception("El monto total del documento debe ser numérico y entero.");
                    if (tmplong < 0)
                        throw new Exception("El monto total del documento no debe ser menor que cero.");
                    if (tmplong.ToString().Length > longitud)
                        throw new Exception("El monto total del documento no puede tener más de " + longitud.ToString() + " dígitos.");
                    // Stored as a boxed long.
                    _MontoTotal = tmplong;
                }
            }
        }

        /// <summary>
        /// Descripcion: RUT del cedente, sin puntos, con guión.
        /// Formato: Alfanumerico
        /// Largo: 10 caracteres
        /// </summary>
        public object RutCedente
        {
            get
            {
                if (_RutCedente == null)
                    _RutCedente = DBNull.Value;
                return _RutCedente;
            }
            set
            {
                // Also feeds DeclaracionJurada, which inserts the stored text as is.
                int longitud = 10;
                if (value == null)
                    _RutCedente = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutCedente = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El rut del cedente del documento no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El rut del cedente del documento no puede tener más de " + longitud.ToString() + " carácteres");
                    _RutCedente = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Nombre completo del cedente.
        /// Formato: Alfanumerico
        /// Largo: 100 caracteres
        /// </summary>
        public object RazonSocialNombreCedente
        {
            get
            {
                if (_RazonSocialNombreCedente == null)
                    _RazonSocialNombreCedente = DBNull.Value;
                return _RazonSocialNombreCedente;
            }
            set
            {
                // Up to 100 characters, counted before trimming; the stored value also appears in
                // DeclaracionJurada.
                int longitud = 100;
                if (value == null)
                    _RazonSocialNombreCedente = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RazonSocialNombreCedente = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("La razón social o nombre del cedente no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("La razón social o nombre del cedente no puede tener más de " + longitud.ToString() + " carácteres");
                    _RazonSocialNombreCedente = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Dirección del cedente
        /// Formato: Alfanumerico
        /// Largo: 60 caracteres
        /// </summary>
        public object DireccionCedente
        {
            get
            {
                if (_DireccionCedente == null)
                    _DireccionCedente = DBNull.Value;
                return _DireccionCedente;
            }
            set
            {
                // Up to 60 characters; empty text throws.
                int longitud = 60;
                if (value == null)
                    _DireccionCedente = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _DireccionCedente = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("La dirección del cedente no puede estar vacía.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("La dirección del cedente no puede tener más de " + longitud.ToString() + " carácteres");
                    _DireccionCedente = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Email del cedente
        /// Formato: Alfanumerico
        /// Largo: 80 caracteres
        /// </summary>
        public object EmailCedente
        {
            get
            {
                if (_EmailCedente == null)
                    _EmailCedente = DBNull.Value;
                return _EmailCedente;
            }
            set
            {
                // Only emptiness and a length of 80 are checked; the address format is not
                // checked.
                int longitud = 80;
                if (value == null)
                    _EmailCedente = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _EmailCedente = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El email del cedente no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El email del cedente no puede tener más de " + longitud.ToString() + " carácteres");
                    _EmailCedente = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no default, so it stays null until a list is assigned. Each
        /// entry checks its own RUT and name when they are set.
        /// </summary>
        public List<AEC_Cesion_TablaAutorizados> PersonasAutorizadas { get; set; }

        /// <summary>
        /// Descripcion: Nombre del deudor.
        /// Formato: Alfanumerico
        /// Largo: 100 caracteres
        /// </summary>
        public object NombreDeudor
        {
            get
            {
                if (_NombreDeudor == null)
                    _NombreDeudor = DBNull.Value;
                return _NombreDeudor;
            }
            set
            {
                // Up to 100 characters; the stored name is inserted into DeclaracionJurada.
                int longitud = 100;
                if (value == null)
                    _NombreDeudor = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _NombreDeudor = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El nombre del deudor no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El nombre del deudor no puede tener más de " + longitud.ToString() + " carácteres");
                    _NombreDeudor = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: RUT del deudor, sin puntos, con guión.
        /// Formato: Alfanumerico
        /// Largo: 10 caracteres
        /// </summary>
        public object RutDeudor
        {
            get
            {
                if (_RutDeudor == null)
                    _RutDeudor = DBNull.Value;
                return _RutDeudor;
            }
            set
            {
                // Same 10-character rule as the other RUT properties; the value is inserted into
                // DeclaracionJurada.
                int longitud = 10;
                if (value == null)
                    _RutDeudor = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutDeudor = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El rut del deudor no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El rut del deudor no puede tener más de " + longitud.ToString() + " carácteres");
                    _RutDeudor = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descriptcion: Declaración jurada del cedente.
        /// Formato: Alfanumerico
        /// Largo: 512 caracteres
        /// Ejemplo: "Se declara bajo juramento que Razón Social o Nombre Cedente, de RUT xxxxxxxx-x, ha puesto a disposición del cesionario Razón Social o Nombre Cesionario RUT xxxxxxxx-x el o los documentos donde constan los recibos de las mercaderías entregadas o servicios prestados, entregados por parte del deudor de la factura Nombre, RUT xxxxxxxx-x, de acuerdo a lo establecido en la Ley N° 19.983."
        /// </summary>
        public object DeclaracionJurada
        {
            get
            {
                // Builds the sworn statement on every read from the current cedente, cesionario
                // and deudor values. An unset one is DBNull, whose string form is empty, so it
                // leaves a blank in the text instead of failing.
                string DeclaracionJurada = "Se declara bajo juramento que " + RazonSocialNombreCedente + ", RUT " + RutCedente + " ha puesto a disposición del cesionario " + NombreCesionario + ", RUT " + RutCesionario + ", el o los documentos donde constan los recibos de las mercaderías entregadas o servicios prestados, entregados por parte del deudor de la factura " + NombreDeudor + ", RUT " + RutDeudor + ", de acuerdo a lo establecido en la Ley N° 19.983.";
                // The limit applies to the assembled text, so names that each passed their own
                // 100-character check can still make this getter throw. The error therefore
                // surfaces when the statement is read, not when the names are set.
                if (DeclaracionJurada.Length > 512)
                    throw new Exception("La declaración jurada no puede tener más de 512 carácteres");
                return DeclaracionJurada;
            }
        }

        /// <summary>
        /// Descripcion: RUT del cesionario, sin puntos, con guión.
        /// Formato: Alfanumerico
        /// Largo: 10 caracteres
        /// </summary>
        public object RutCesionario
        {
            get
            {
                if (_RutCesionario == null)
                    _RutCesionario = DBNull.Value;
                return _RutCesionario;
            }
            set
            {
                // Same 10-character rule as the other RUT properties; also used in
                // DeclaracionJurada.
                int longitud = 10;
                if (value == null)
                    _RutCesionario = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutCesionario = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El rut del cesionario no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El rut del cesionario no puede tener más de " + longitud.ToString() + " carácteres");
                    _RutCesionario = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Nombre del cesionario.
        /// Formato: Alfanumerico
        /// Largo: 100 caracteres
        /// </summary>
        public object NombreCesionario
        {
            get
            {
                if (_NombreCesionario == null)
                    _NombreCesionario = DBNull.Value;
                return _NombreCesionario;
            }
            set
            {
                // Up to 100 characters; the stored name is inserted into DeclaracionJurada.
                int longitud = 100;
                if (value == null)
                    _NombreCesionario = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _NombreCesionario = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El nombre del cesionario no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El nombre del cesionario no puede tener más de " + longitud.ToString() + " carácteres");
                    _NombreCesionario = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Dirección del cesionario.
        /// Formato: Alfanumerico
        /// Largo: 60 caracteres
        /// </summary>
        public object DireccionCesionario
        {
            get
            {
                if (_DireccionCesionario == null)
                    _DireccionCesionario = DBNull.Value;
                return _DireccionCesionario;
            }
            set
            {
                // Up to 60 characters, counted before trimming.
                int longitud = 60;
                if (value == null)
                    _DireccionCesionario = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _DireccionCesionario = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("La dirección del cesionario no puede estar vacía.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("La dirección del cesionario no puede tener más de " + longitud.ToString() + " carácteres");
                    _DireccionCesionario = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Email del cesionario.
        /// Formato: Alfanumerico
        /// Largo: 40 caracteres
        /// </summary>
        public object EmailCesionario
        {
            get
            {
                if (_EmailCesionario == null)
                    _EmailCesionario = DBNull.Value;
                return _EmailCesionario;
            }
            set
            {
                // The limit is 40 characters, half of the 80 allowed for the cedente and deudor
                // emails.
                int longitud = 40;
                if (value == null)
                    _EmailCesionario = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _EmailCesionario = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El email del cesionario no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El email del cesionario no puede tener más de " + longitud.ToString() + " carácteres");
                    _EmailCesionario = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Monto cedido.
        /// Formato: Numerico
        /// Largo: 18 dígitos, enteros, nulo.
        /// </summary>
        public object MontoCesion
        {
            get
            {
                if (_MontoCesion == null)
                    _MontoCesion = DBNull.Value;
                return _MontoCesion;
            }
            set
            {
                // Checked on its own with the same whole-number, non-negative, 18-digit rule as
                // MontoTotal, and stored as a boxed long.
                int longitud = 18;
                if (value == null)
                    _MontoCesion = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _MontoCesion = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El monto de la cesión no puede estar vacío.");
                    long tmplong = 0;
                    if (!long.TryParse(value.ToString().Trim(), out tmplong))
                        throw new Exception("El monto de la cesión debe ser numérico y entero.");
                    if (tmplong < 0)
                        throw new Exception("El monto de la cesión no debe ser menor que cero.");
                    if (tmplong.ToString().Length > longitud)
                        throw new Exception("El monto de la cesión no puede tener más de " + longitud.ToString() + " dígitos.");
                    _MontoCesion = tmplong;
                }
            }
        }

        /// <summary>
        /// Descripción: Fecha de vencimiento del último plazo a ceder.
        /// Encapsulador de propiedad.
        /// Tipo: DATE,
        /// Longitud: 4-2-2
        /// Formato: yyyy-mm-dd
        /// </summary>
        public object UltimoVencimiento
        {
            get
            {
                if (_UltimoVencimiento == null)
                    _UltimoVencimiento = DBNull.Value;
                return _UltimoVencimiento;
            }
            set
            {
                if (value == null)
                    _UltimoVencimiento = DBNull.Value;
                else
                {
                    // Same date handling as FechaEmision: the DBNull guard keeps a database null
                    // from being rejected as empty text, and the result is a yyyy-MM-dd string.
                    if (value.ToString() == string.Empty && value != DBNull.Value)
                        throw new Exception("La fecha del ultimo vencimiento no puede estar vacía.");
                    if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                        _UltimoVencimiento = DBNull.Value;
                    else
                    {
                        try
                        {
                            _UltimoVencimiento = DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            throw new Exception("La fecha del ultimo vencimiento debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }
                
        /// <summary>
        /// Optional text: unlike the required text properties, an empty string is stored as DBNull
        /// instead of throwing.
        /// </summary>
        public object OtrasCondiciones
        {
            get
            {
                if (_OtrasCondiciones == null)
                    _OtrasCondiciones = DBNull.Value;
                return _OtrasCondiciones;
            }
            set
            {
                int longitud = 512;
                if (value == null)
                    _OtrasCondiciones = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _OtrasCondiciones = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _OtrasCondiciones = DBNull.Value;
                else
                {
                    // The 512-character limit is counted before trimming.
                    if (value.ToString().Length > longitud)
                        throw new Exception("Otras condiciones no puede tener más de " + longitud.ToString() + " carácteres");
                    _OtrasCondiciones = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Optional like OtrasCondiciones: empty text becomes DBNull, and more than 80 characters
        /// throws.
        /// </summary>
        public object EmailDeudor
        {
            get
            {
                if (_EmailDeudor == null)
                    _EmailDeudor = DBNull.Value;
                return _EmailDeudor;
            }
            set
            {
                int longitud = 80;
                if (value == null)
                    _EmailDeudor = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _EmailDeudor = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _EmailDeudor = DBNull.Value;
                else
                {
                    if (value.ToString().Length > longitud)
                        throw new Exception("El email del deudor no puede tener más de " + longitud.ToString() + " carácteres");
                    _EmailDeudor = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripción: timestamp de la fecha de transmisión.
        /// Encapsulador de propiedad.
        /// Tipo: DateTime
        /// Longitud: 4-2-2T2:2:2
        /// Formato: yyyy-MM-ddTHH:mm:ss
        /// </summary>
        public object TimeStamp
        {
            get
            {
                // Unlike the other getters, a never-set timestamp defaults to the current local
                // time. Because it is cached, later reads return that same moment. The T between
                // date and time is copied literally by the format.
                if (_TimeStamp == null)
                    _TimeStamp = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                return _TimeStamp;
            }
            set
            {
                // Setting null stores DBNull, which is not null, so the getter then returns DBNull
                // instead of generating a new time.
                if (value == null)
                    _TimeStamp = DBNull.Value;
                else
                {
                    // Equals compares the object itself, so only an actual empty string throws.
                    // DBNull is not equal to an empty string and passes on to the next check.
                    if (value.Equals(string.Empty))
                        throw new Exception("La marca de tiempo la cesión no puede estar vacía.");

                    if ((value == DBNull.Value) | (value.Equals("null")))
                        _TimeStamp = DBNull.Value;
                    else
                    {
                        try
                        {
                            // Any parseable date or time is normalized to yyyy-MM-ddTHH:mm:ss; a
                            // date given without a time is stored with 00:00:00.
                            _TimeStamp = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch
                        {
                            throw new Exception("La marca de tiempo la cesión debe estar en formato dd-mm-aaaa");
                        }
                    }
                }
            }
        }

        
    }
}
