/*
 * Holds the cover values that AEC.CrearAEC writes into the Caratula element, and checks each one
 * as it is set. Each text property stores an object. Null, the string "null" and DBNull all become
 * DBNull.Value, whose ToString() is empty, and the getter also turns an unset field into
 * DBNull.Value. CrearAEC leaves out the optional contact elements when their ToString() is empty,
 * but always writes both RUTs, even when empty. The timestamp is normalized on set, and its getter
 * throws if it was never set.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace dte
{
    public class AEC_Caratula
    {
        #region PROPIEDADES
        /// <summary>
        /// Required RUT of the assigning party. The setter only checks that it is non-empty and at
        /// most 10 characters long.
        /// </summary>
        private object _RutCedente;
        /// <summary>
        /// Propiedad que evalua el que RutCedente ingresado sea valido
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
                const int MAX_LENGTH = 10;
                // The | operator evaluates both sides, so value.ToString() is called even for
                // DBNull. DBNull is caught here, before the empty-string check that would
                // otherwise throw for it.
                if (value == null)
                    _RutCedente = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _RutCedente = DBNull.Value;
                else //ENTONCES CHEQUEAR LO DEMAS
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("el rut del cedente no puede estar vacío.");
                    // The limit is tested on the untrimmed text. " 12345678-9 " has 12 characters
                    // and throws, even though the stored trimmed value would have 10.
                    if (value.ToString().Length > MAX_LENGTH)
                        throw new Exception("el rut del cedente no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                    _RutCedente = value.ToString().Trim();
                }
            }
        }

        private object _RutCesionario;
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
                const int MAX_LENGTH = 10;
                if (value == null)
                    _RutCesionario = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _RutCesionario = DBNull.Value;
                else //ENTONCES CHEQUEAR LO DEMAS
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("el rut del cesionario no puede estar vacío.");
                    if (value.ToString().Length > MAX_LENGTH)
                        throw new Exception("el rut del cesionario no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                    _RutCesionario = value.ToString().Trim();
                }
            }
        }

        private object _NombreContacto;
        public object NombreContacto
        {
            get
            {
                if (_NombreContacto == null)
                    _NombreContacto = DBNull.Value;
                return _NombreContacto;
            }
            set
            {
                const int MAX_LENGTH = 40;
                // Unlike the RUTs, the optional contact fields turn an empty string into DBNull
                // instead of throwing. A whitespace-only value passes both checks and is stored
                // trimmed to an empty string, so CrearAEC leaves that element out as well.
                if (value == null)
                    _NombreContacto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _NombreContacto = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _NombreContacto = DBNull.Value;
                else //ENTONCES CHEQUEAR LO DEMAS
                {
                    if (value.ToString().Length > MAX_LENGTH)
                        throw new Exception("el nopmbre del contacto para aclarar dudas no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                    _NombreContacto = value.ToString().Trim();
                }
            }
        }

        private object _TelefonoContacto;
        public object TelefonoContacto
        {
            get
            {
                if (_TelefonoContacto == null)
                    _TelefonoContacto = DBNull.Value;
                return _TelefonoContacto;
            }
            set
            {
                const int MAX_LENGTH = 40;
                if (value == null)
                    _TelefonoContacto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _TelefonoContacto = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _TelefonoContacto = DBNull.Value;
                else //ENTONCES CHEQUEAR LO DEMAS
                {
                    if (value.ToString().Length > MAX_LENGTH)
                        throw new Exception("el teléfono del contacto no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                    _TelefonoContacto = value.ToString().Trim();
                }
            }
        }

        private object _EmailContacto;
        public object EmailContacto
        {
            get
            {
                if (_EmailContacto == null)
                    _EmailContacto = DBNull.Value;
                return _EmailContacto;
            }
            set
            {
                const int MAX_LENGTH = 80;
                if (value == null)
                    _EmailContacto = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _EmailContacto = DBNull.Value;
                else if (value.ToString() == string.Empty)
                    _EmailContacto = DBNull.Value;
                else //ENTONCES CHEQUEAR LO DEMAS
                {
                    if (value.ToString().Length > MAX_LENGTH)
                        throw new Exception("el email del contacto no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                    _EmailContacto = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// The getter throws only while the field is still null, meaning it was never assigned.
        /// Assigning null or "null" stores an empty string, so the getter then returns it and
        /// CrearAEC writes an empty TmstFirmaEnvio.
        /// </summary>
        private object _TimestampFirmaEnvio;
        public object TimestampFirmaEnvio
        {
            get
            {
                if (_TimestampFirmaEnvio == null)
                    throw new Exception("El timestamp de la firma del envio no puede estar vacío");
                return _TimestampFirmaEnvio;
            }
            set
            {
                const int MAX_LENGTH = 50;
                if (value == null)
                    _TimestampFirmaEnvio = String.Empty;
                else if (value.Equals("null"))
                    _TimestampFirmaEnvio = String.Empty;
                else
                {
                    // Equals on an object matches only a string value here. A DBNull value goes on
                    // to parsing, where its empty ToString() fails and produces the datetime
                    // error.
                    if (value.Equals(""))
                        throw new Exception("El timestamp de la firma del envio no puede estar vacío.");
                    else
                    {
                        try
                        {
                            // DateTime.Parse uses the current culture, so a text with day and
                            // month may be read in a different order on another machine. A
                            // DateTime passed in is turned into text with ToString and parsed
                            // back.
                            DateTime fecha = DateTime.Parse(value.ToString().Trim());
                            if (fecha.ToString().Length > MAX_LENGTH)
                                throw new Exception("El timestamp de la firma del envio no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                            // The custom format gives local time with no offset, 24-hour and
                            // zero-padded. For example, 2:07:09 PM on 5 March becomes the year
                            // followed by -03-05T14:07:09, and 'T' is copied as a literal.
                            _TimestampFirmaEnvio = fecha.ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch (Exception)
                        {
                            // Any failure inside the try ends up here, including the length
                            // exception thrown above, and is reported as not being a datetime
                            // value.
                            throw new Exception("El timestamp de la firma del envio tiene que ser un valor datetime");
                        }
                    }
                }
            }
        }

        #endregion
    }
}
