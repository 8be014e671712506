using System.Collections.Generic;

namespace dte
{
    /// <summary>
    /// Groups the parts of one document into a single object: authorization data, a cover section,
    /// a header, and lists of detail lines, discounts or surcharges, and references.
    /// </summary>
    public class DTE_Completo
    {
        public DTE_Completo(){

        }

        /// <summary>
        /// Stores the given lists by reference, so later changes the caller makes to them show up
        /// here; DTEXML and Caratula stay null.
        /// </summary>
        public DTE_Completo(Autorizacion autorizacion, DTE_EncabezadoDocumento encabezado, List<DTE_DetalleDocumento> detalle, List<DTE_DescuentosRecargos> descuentos, List<DTE_ReferenciaDocumento> referencias)
        {
            Autorizacion = autorizacion;
            Encabezado = encabezado;
            DetalleDocumento = detalle;
            DescuentosRecargos = descuentos;
            Referencias = referencias;
        }

        public string DTEXML { get; set; }

        #region Parametros de Autorizacion
        public Autorizacion Autorizacion { get; set; }
        #endregion

        /// <summary>
        /// Neither constructor sets this, so it must be assigned separately.
        /// </summary>
        public EnvioDTE_Caratula Caratula { get; set; }

        #region Cuerpo DTE

        public DTE_EncabezadoDocumento Encabezado { get; set; }
        public List<DTE_DetalleDocumento> DetalleDocumento { get; set; }
        public List<DTE_DescuentosRecargos> DescuentosRecargos { get; set; }
        public List<DTE_ReferenciaDocumento> Referencias { get; set; }

        #endregion
    }

}
