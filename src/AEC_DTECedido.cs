/*
 * Holds what AEC.getDTECedido needs to build and sign one DocumentoDTECedido block: its ID, the
 * DTE document, optional receipt documents, PDF images as Base64 text and a signing timestamp. The
 * ID and the timestamp are checked on set using the same rules as AEC_Caratula. The other members
 * are plain auto-properties with no checks.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace dte
{
    /// <summary>
    /// <para>Esta clase contiene todos los campos posibles del objeto DTECedido del Archivo Electronico de cesion (AEC).</para>
    /// </summary> 
    public class AEC_DTECedido
    {
        #region PROPIEDADES

        /// <summary>
        /// Backing field of TimestampFirmaEnvio. It stays null until assigned, and while it is null
        /// the getter throws.
        /// </summary>
        private object _TimestampFirmaAECDTECedido;
        private object _IDDTECedido;
        /// <summary>
        /// Used both as the ID attribute of DocumentoDTECedido and as the reference passed to the
        /// signing call. An unset ID gives an empty attribute.
        /// </summary>
        public object IDDTECedido
        {
            get
            {
                if (_IDDTECedido == null)
                    _IDDTECedido = DBNull.Value;
                return _IDDTECedido;
            }
            set
            {
                const int MAX_LENGTH = 200;
                if (value == null)
                    _IDDTECedido = DBNull.Value;
                else if (value.ToString().Equals("null") | value == DBNull.Value)
                    _IDDTECedido = DBNull.Value;
                else //ENTONCES CHEQUEAR LO DEMAS
                {
                    if (value.ToString() == string.Empty)
                        throw new Exception("El ID del DTE cedido no puede estar vacío.");
                    if (value.ToString().Length > MAX_LENGTH)
                        throw new Exception("El ID del DTE cedido no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                    _IDDTECedido = value.ToString().Trim();
                }
            }
        }
        /// <summary>
        /// Required: getDTECedido inserts its root element and fails if it is null.
        /// </summary>
        public XmlDocument DTE { get; set; }
        /// <summary>
        /// Placed unescaped inside ImagenDTE, and a null value gives an empty element.
        /// </summary>
        public string PDFDTEBase64 { get; set; }
        /// <summary>
        /// May be null, which means no receipts. Each document's root element is inserted in list
        /// order.
        /// </summary>
        public List<XmlDocument> Recibos { get; set; }
        public string PDFReciboBase64 { get; set; }
        public object TimestampFirmaEnvio 
        {
            get
            {
                if (_TimestampFirmaAECDTECedido == null)
                    throw new Exception("El timestamp de la firma del envio no puede estar vacío");
                return _TimestampFirmaAECDTECedido;
            }
            set
            {
                const int MAX_LENGTH = 50;
                if (value == null)
                    _TimestampFirmaAECDTECedido = String.Empty;
                else if (value.Equals("null"))
                    _TimestampFirmaAECDTECedido = String.Empty;
                else
                {
                    if (value.Equals(""))
                        throw new Exception("El timestamp de la firma del envio no puede estar vacío.");
                    else
                    {
                        try
                        {
                            DateTime fecha = DateTime.Parse(value.ToString().Trim());
                            if (fecha.ToString().Length > MAX_LENGTH)
                                throw new Exception("El timestamp de la firma del envio no puede tener más de " + MAX_LENGTH.ToString() + " carácteres");

                            // Stored as text in the form yyyy-MM-ddTHH:mm:ss, which getDTECedido
                            // writes into TmstFirma.
                            _TimestampFirmaAECDTECedido = fecha.ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        catch (Exception)
                        {
                            throw new Exception("El timestamp de la firma del envio tiene que ser un valor datetime");
                        }
                    }
                }
            }
        }

        #endregion
    }
}
