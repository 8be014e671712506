/*
 * Holds one row of the non-sale dispatch guide totals: a transfer type code, a count of guides and
 * an optional amount. Each field is an object that is unset (null), cleared (DBNull) or a
 * validated number. Each setter treats null and the literal text "null" as clearing to DBNull and
 * rejects empty text for the two required fields. Other input is validated before it is stored,
 * and most failures are wrapped in an outer exception with a general message. The getters of the
 * two required fields throw only while the field has never been set; a cleared field returns
 * DBNull.
 */
namespace dte {
    /// <summary>
    /// Para registrar, por cada tipo de operación distinta de 1 (guías de venta), la cantidad y el monto de las guías
    /// de despacho en el libro de guías (TotTraslado)
    /// </summary>
    public class LGD_TablaGuiasNoVenta {
        /// <summary>
        /// Starts as null, which the getter reads as never set; holds DBNull once cleared, or the
        /// int code once validated.
        /// </summary>
        private System.Object _TipoGuiaNOVenta = null;
        private System.Object _CantidadGuias = null;
        private System.Object _MontoGuias = null;

        /// <summary>
        /// Tipo de traslado (TpoTraslado), un código de Tipos.TipoGuia distinto de 1
        /// </summary>
        public System.Object TipoGuiaNOVenta {
            get { if (_TipoGuiaNOVenta == null) throw new System.Exception("El tipo de guía NO venta no puede estar vacío."); else return _TipoGuiaNOVenta; }
            set {
                if (value == null) _TipoGuiaNOVenta = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TipoGuiaNOVenta = System.DBNull.Value;
                else {
                    if (value.ToString().Equals("")) throw new System.Exception("El tipo de guía NO venta no puede estar vacío.");
                    // Every exception raised inside this block, including the two rejections
                    // below, reaches the caller wrapped in the general message, with the specific
                    // one as its inner exception.
                    try {
                        Tipos.TipoGuia testTipoGuia;
                        bool Respuesta = false;
                        int TipoGuia = 0;
                        // Enum.TryParse accepts a member name or any numeric text, even a number
                        // with no member, so the code is then checked with Enum.IsDefined; text
                        // that is neither goes on to the description lookup.
                        if (System.Enum.TryParse(value.ToString(), out testTipoGuia)) { TipoGuia = (int)testTipoGuia; Respuesta = System.Enum.IsDefined(typeof(Tipos.TipoGuia), TipoGuia); }
                        else if (!int.TryParse(value.ToString(), out TipoGuia))
                        {
                            // Any failure of the description lookup is swallowed, leaving
                            // Respuesta false so the generic rejection follows.
                            try { testTipoGuia = Tipos.GetValueFromDescription<Tipos.TipoGuia>(value.ToString()); TipoGuia = (int)testTipoGuia; Respuesta = true; } catch { }
                        }
                        else { if (System.Enum.IsDefined(typeof(Tipos.TipoGuia), TipoGuia)) { Respuesta = true; } }
                        if (!Respuesta) throw new System.Exception("El valor proporcionado no corresponde a un tipo de guía");
                        // A code that is valid but equal to Operación_constituye_venta is still
                        // rejected, because this table holds only the other transfer types.
                        if (TipoGuia == (int)Tipos.TipoGuia.Operación_constituye_venta) throw new System.Exception("El tipo de guía NO venta no puede ser una operación que constituye venta (1).");
                        _TipoGuiaNOVenta = TipoGuia;
                    }
                    catch (System.Exception exception) { throw new System.Exception("El tipo de guía NO venta debe ser un código de tipo de guía distinto de 1.", exception); };
                }
            }
        }

        /// <summary>
        /// Cantidad de guías de este tipo de traslado (CantGuia)
        /// </summary>
        public System.Object CantidadGuias {
            get { if (_CantidadGuias == null) throw new System.Exception("La cantidad de guías NO venta no puede estar vacía."); else return _CantidadGuias; }
            set {
                int CantidadGuiasMAX = 10;
                if (value == null) _CantidadGuias = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _CantidadGuias = System.DBNull.Value;
                else {
                    if (value.ToString().Equals("")) throw new System.Exception("La cantidad de guías NO venta no puede estar vacía.");
                    // The length check runs on the raw text before parsing and outside the try, so
                    // its message surfaces unwrapped: eleven characters such as "12345678901" fail
                    // here, while ten digits go on to long.Parse.
                    if (value.ToString().Length > CantidadGuiasMAX) throw new System.Exception("La cantidad de guías NO venta no puede tener más de " + CantidadGuiasMAX.ToString() + " dígitos.");
                    try {
                        long CantidadGuias = long.Parse(value.ToString());
                        // A negative count, like a parse failure, is wrapped by the catch below in
                        // the numeric-and-integer message.
                        if (CantidadGuias < 0) throw new System.Exception("La cantidad de guías NO venta no debe ser menor que cero.");
                        _CantidadGuias = CantidadGuias;
                    }
                    catch (System.Exception exception) { throw new System.Exception("La cantidad de guías NO venta debe ser numérica y entera.", exception); };
                }
            }
        }

        /// <summary>
        /// Monto total de las guías de este tipo de traslado (MntGuia), opcional
        /// </summary>
        public System.Object MontoGuias {
            // Never null: the ledger calls ToString on it to leave MntGuia out when unset.
            get { if (_MontoGuias == null) _MontoGuias = System.DBNull.Value; return _MontoGuias; }
            set {
                int MontoGuiasMAX = 18;
                // Unlike the count, the amount is optional: null, "null" and empty text all clear
                // it to DBNull instead of throwing.
                if (value == null) _MontoGuias = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _MontoGuias = System.DBNull.Value;
                else if (value.ToString().Equals("")) _MontoGuias = System.DBNull.Value;
                else {
                    // Any 18-character text fits a long, so long.Parse cannot overflow after this
                    // check; "999999999999999999" is accepted, and a 19-character text is rejected
                    // before parsing.
                    if (value.ToString().Length > MontoGuiasMAX) throw new System.Exception("El monto de las guías NO venta no puede tener más de " + MontoGuiasMAX.ToString() + " dígitos.");
                    try {
                        long MontoGuias = long.Parse(value.ToString());
                        if (MontoGuias < 0) throw new System.Exception("El monto de las guías NO venta no debe ser menor que cero.");
                        _MontoGuias = MontoGuias;
                    }
                    catch (System.Exception exception) { throw new System.Exception("El monto de las guías NO venta debe ser numérico y entero.", exception); };
                }
            }
        }
    }
}
