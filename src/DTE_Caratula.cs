namespace dte
{
    #region Using Directives
    using System;
    #endregion

    /// <summary>
    /// Nodo Caratula del Envio de DTEs (Set de DTEs)
    /// </summary>
    public class DTE_Caratula
    {
        /// <summary>
        /// Identificador de este Envío de DTE en particular.
        /// (XML) Atributo ID del tag EnvioDTE
        /// </summary>
        public string IDEnvioDTE { get; set; }

        /// <summary>
        /// RUT Empresa Emisora
        /// </summary>
        public string RutEmisor { get; set; }

        /// <summary>
        /// RUT Empresa que ENVIA éste SET de DTE en particular
        /// </summary>
        public string RutEnvia { get; set; }

        /// <summary>
        /// RUT Receptor
        /// </summary>
        public string RutReceptor { get; set; }
        
        /// <summary>
        /// Fecha de la resolución que aprueba la Entidad para emitir facturas electrónicas.
        /// </summary>
        public DateTime FechaResolucion { get; set; }

        /// <summary>
        /// Número de resolución que autoriza la emisión de DTE.
        /// </summary>
        public string NumeroResolucion { get; set; }

        /// <summary>
        /// This is typed as object so it can hold either the normalized timestamp string or DBNull.
        /// </summary>
        private object _TimeStamp;
        public object TimeStamp
        {
            get
            {
                // The current time is filled in only while nothing has been assigned. Once
                // generated, the value stays fixed for later reads.
                if (_TimeStamp == null)
                {
                    // Fecha y hora actuales, expresadas como hora local.
                    _TimeStamp = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                }

                return _TimeStamp;
            }

            set
            {
                // A null is stored as DBNull rather than left null, so the getter will not replace
                // it with the current time. Reading it back yields DBNull.
                if (value == null)
                {
                    _TimeStamp = DBNull.Value;
                    return;
                }

                if (value.Equals(""))
                {
                    throw new Exception("La marca de tiempo del Envio DTE no puede estar vacía.");
                }

                // The text "null" is treated the same as DBNull. Both operands of | are evaluated,
                // which works here because value is already known to be non-null.
                if (value == DBNull.Value | value.Equals("null"))
                {
                    _TimeStamp = DBNull.Value;
                    return;
                }

                try
                {
                    // Parsing uses the current culture, then normalizes the result. For example,
                    // "2015-03-07 9:05" becomes "2015-03-07T09:05:00".
                    _TimeStamp = DateTime.Parse(value.ToString()).ToString("yyyy-MM-ddTHH:mm:ss");
                }
                catch
                {
                    throw new Exception("La marca de tiempo del Envio DTE debe estar en formato dd-mm-aaaa");
                }
            }
        }
    }
}
