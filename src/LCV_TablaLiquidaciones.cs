/*
 * Holds one row of settlement totals for intermediated sales in the purchase and sales ledger: an
 * optional issuer RUT plus the net, exempt and VAT totals of commissions and other charges. Values
 * are kept as object so DBNull.Value can mark absence. Every getter returns DBNull.Value while its
 * field is unset instead of throwing. Each setter maps null and the text "null" to DBNull.Value.
 * The RUT is stored as trimmed text, and the three totals are parsed into long.
 */
namespace dte {
    /// <summary>
    /// En caso de intermediación, para registrar montos de comisiones y otros cargos no gravados en una boleta
    /// y/o factura, para mantener el control del IVA.
    /// </summary>
    public class LCV_TablaLiquidaciones {
        //        RUTEmisor                                     O
        //TotalValorNetoComisiones                    M
        //TotalValorExentoComisiones                M
        //TotalValorIVAComisiones                       M
        private System.Object _TotalValorNetoComisiones = null;
        /// <summary>
        /// Fields begin null, and setters store only DBNull.Value or a parsed value, so null means
        /// never assigned.
        /// </summary>
        private System.Object _TotalValorExentoComisiones = null;
        private System.Object _TotalValorIVAComisiones = null;
        private System.Object _RutEmisor = null;
        /// <summary>
        /// RUT emisor de la liquidación deberá ser informado cuando la liquidación sea emitida por un tercero distinto del
        /// vendedor/comprador.
        /// </summary>
        public System.Object RutEmisor {
            // Returns DBNull.Value for an unset RUT without writing it back.
            get { if (_RutEmisor == null) return System.DBNull.Value; else return _RutEmisor; }
            set {
                int RutMAX = 10;
                if (value == null) _RutEmisor = System.DBNull.Value;
                else if (value.Equals("null") | value == System.DBNull.Value) _RutEmisor = System.DBNull.Value;
                else if (value.Equals("")) _RutEmisor = System.DBNull.Value;
                else {
                    // Length is measured before trimming, so surrounding spaces count toward the
                    // 10 characters. For example, " 12345678-9" has 11 characters and is rejected.
                    if (value.ToString().Length > RutMAX) throw new System.Exception("El rut del emisor de las liquidaciones no puede tener más de " + RutMAX.ToString() + " carácteres");
                    _RutEmisor = value.ToString().Trim();
                }
            }

        }
        /// <summary>
        /// Total neto de las comisiones y otros cargos no gravados detallados como impuestos y recargos, aquí incluidos.
        /// El IVA sólo aplicará en caso de liquidaciones o establecimientos comerciales.
        /// </summary>
        public System.Object TotalValorNetoComisiones {
            get { if (_TotalValorNetoComisiones == null) return System.DBNull.Value; else return _TotalValorNetoComisiones; }
            set {
                // Any text of up to 18 characters fits in a long, so a parse failure means
                // non-numeric text rather than overflow.
                int TotalValorNetoComisionesMAX = 18;
                if (value == null) _TotalValorNetoComisiones = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalValorNetoComisiones = System.DBNull.Value;
                else {
                    // An empty total is an error, while null and "null" mean absent.
                    if (value.ToString().Equals("")) throw new System.Exception("El monto total neto de las comisiones y otros cargos no puede estar vacío.");
                    if (value.ToString().Length > TotalValorNetoComisionesMAX) throw new System.Exception("El monto total neto de las comisiones y otros cargos no puede tener más de " + TotalValorNetoComisionesMAX.ToString() + " dígitos.");
                    try {
                        long TotalValorNetoComisiones = long.Parse(value.ToString());
                        _TotalValorNetoComisiones = TotalValorNetoComisiones;
                    }
                    catch (System.Exception exception) { throw new System.Exception("El monto total neto de las comisiones y otros cargos debe ser numérico y entero.", exception); };

                }
            }
        }
        public System.Object TotalValorExentoComisiones {
            get { if (_TotalValorExentoComisiones == null) return System.DBNull.Value; else return _TotalValorExentoComisiones; }
            set {
                int TotalValorExentoComisionesMAX = 18;
                if (value == null) _TotalValorExentoComisiones = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalValorExentoComisiones = System.DBNull.Value;
                else {
                    if (value.ToString().Equals("")) throw new System.Exception("El monto total exento de las comisiones y otros cargos no puede estar vacío.");
                    if (value.ToString().Length > TotalValorExentoComisionesMAX) throw new System.Exception("El monto total exento de las comisiones y otros cargos no puede tener más de " + TotalValorExentoComisionesMAX.ToString() + " dígitos.");
                    try {
                        long TotalValorExentoComisiones = long.Parse(value.ToString());
                        // Thrown inside the try and caught below, so callers see the numeric
                        // message with this one as InnerException.
                        if (TotalValorExentoComisiones < 0) throw new System.Exception("El monto total exento de las comisiones y otros cargos no debe ser menor que cero.");
                        _TotalValorExentoComisiones = TotalValorExentoComisiones;
                    }
                    catch (System.Exception exception) { throw new System.Exception("El monto total exento de las comisiones y otros cargos debe ser numérico y entero.", exception); };

                }
            }
        }
        /// <summary>
        /// While unset, a read returns DBNull.Value, like the other totals.
        /// </summary>
        public System.Object TotalValorIVAComisiones {
            get { if (_TotalValorIVAComisiones == null) return System.DBNull.Value; else return _TotalValorIVAComisiones; }
            set {
                int TotalValorIVAComisionesMAX = 18;
                if (value == null) _TotalValorIVAComisiones = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalValorIVAComisiones = System.DBNull.Value;
                else {
                    if (value.ToString().Equals("")) throw new System.Exception("El monto total del IVA de las comisiones y otros cargos no puede estar vacío.");
                    if (value.ToString().Length > TotalValorIVAComisionesMAX) throw new System.Exception("El monto total del IVA de las comisiones y otros cargos no puede tener más de " + TotalValorIVAComisionesMAX.ToString() + " dígitos.");
                    try {
                        long TotalValorIVAComisiones = long.Parse(value.ToString());
                        // Wrapped the same way as the exempt total: a negative VAT total surfaces
                        // as the numeric-and-integer message, with the negative-value message
                        // inside.
                        if (TotalValorIVAComisiones < 0) throw new System.Exception("El monto total del IVA de las comisiones y otros cargos no debe ser menor que cero.");
                        _TotalValorIVAComisiones = TotalValorIVAComisiones;
                    }
                    catch (System.Exception exception) { throw new System.Exception("El monto total del IVA de las comisiones y otros cargos debe ser numérico y entero.", exception); };

                }
            }
        }
    }
}
