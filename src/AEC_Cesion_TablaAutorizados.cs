/*
 * Holds one authorized person for an assignment, a RUT and a name, using the same
 * DBNull-for-missing, check-then-store pattern as AEC_Cesion. Instances are collected in
 * AEC_Cesion.PersonasAutorizadas.
 */
using System;

namespace dte
{
    public class AEC_Cesion_TablaAutorizados
    {
        /// <summary>
        /// Null until first accessed; afterwards DBNull.Value or checked, trimmed text.
        /// </summary>
        private object _RutAutorizado;
        private object _NombreAutorizado;

        /// <summary>
        /// Descripcion: RUT del autorizado, sin puntos, con guión.
        /// Formato: Alfanumerico
        /// Largo: 10 caracteres
        /// </summary>
        public object RutAutorizado
        {
            get
            {
                if (_RutAutorizado == null)
                    _RutAutorizado = DBNull.Value;
                return _RutAutorizado;
            }
            set
            {
                // Null, DBNull or "null" clear the value. Empty text throws, and so does more than
                // 10 characters counted before trimming. The RUT layout itself is not checked.
                int longitud = 10;
                if (value == null)
                    _RutAutorizado = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _RutAutorizado = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El rut de la persona autorizada no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El rut de la persona autorizada no puede tener más de " + longitud.ToString() + " carácteres");
                    _RutAutorizado = value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Descripcion: Nombre de la persona autorizada.
        /// Formato: Alfanumerico
        /// Largo: 100 caracteres
        /// </summary>
        public object NombreAutorizado
        {
            get
            {
                if (_NombreAutorizado == null)
                    _NombreAutorizado = DBNull.Value;
                return _NombreAutorizado;
            }
            set
            {
                // Same rules as RutAutorizado, with a 100-character limit.
                int longitud = 100;
                if (value == null)
                    _NombreAutorizado = DBNull.Value;
                else if ((value.ToString().Equals("null")) | (value == DBNull.Value))
                    _NombreAutorizado = DBNull.Value;
                else
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El nombre de la persona autorizada no puede estar vacío.");
                    if (value.ToString().Length > longitud)
                        throw new Exception("El nombre de la persona autorizada no puede tener más de " + longitud.ToString() + " carácteres");
                    _NombreAutorizado = value.ToString().Trim();
                }
            } 
        }
    }
}
