/*
 * Holds one row of non-recoverable VAT figures for the purchase and sales ledger: a code, a
 * document count and a total amount. Each is kept as object so that DBNull.Value can mark an
 * absent value. Every setter turns null or the text "null" into DBNull.Value. Otherwise it parses
 * the input's ToString() and, on bad input, throws System.Exception with the parse error as
 * InnerException. The code and total getters throw only while their field was never assigned,
 * while the count getter yields DBNull.Value instead.
 */
namespace dte {
    /// <summary>
    /// Para registrar los IVA no recuperables de cada tipo de documento en el registro de compras y ventas
    /// </summary>
    public class LCV_TablaIVAnoRecuperable {
        /// <summary>
        /// Fields start as null, meaning never set. The setters store only DBNull.Value or a parsed
        /// value, never null, so a null here means the setter has not run yet.
        /// </summary>
        private System.Object _CodigoIVANoRecuperable = null;
        private System.Object _CantidadDocumentosIVANoRecuperable = null;
        private System.Object _TotalMontoIVANoRecuperable = null;

        public System.Object CodigoIVANoRecuperable {
            // Throws only before the first assignment. After assigning null, the getter returns
            // DBNull.Value rather than throwing.
            get { if (_CodigoIVANoRecuperable == null) throw new System.Exception("El código del IVA no recuperable no puede estar vacío."); else return _CodigoIVANoRecuperable; }
            set {
                if (value == null) _CodigoIVANoRecuperable = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _CodigoIVANoRecuperable = System.DBNull.Value;
                else {
                    // Empty text is rejected here, outside the try, so it surfaces with this
                    // message and no inner exception.
                    if (value.ToString().Equals("")) throw new System.Exception("El código del IVA no recuperable no puede estar vacío.");
                    try {
                        Tipos.CodigoIVANoRecuperable testCodigoIVANoRecuperable;

                        bool Respuesta = false;
                        int CodigoIVANoRecuperable = 0;
                        // Matching runs in three steps. First, Enum.TryParse accepts a name or
                        // numeric text, kept only if IsDefined. Next, a plain integer is checked
                        // with IsDefined. Last comes the enum description lookup. IsDefined is
                        // needed because Enum.TryParse also succeeds on undefined numbers. For
                        // example, an undefined number fails here, parses as int, fails IsDefined
                        // again and ends with Respuesta false.
                        if (System.Enum.TryParse(value.ToString(), out testCodigoIVANoRecuperable) && System.Enum.IsDefined(typeof(Tipos.CodigoIVANoRecuperable), testCodigoIVANoRecuperable)) { CodigoIVANoRecuperable = (int)testCodigoIVANoRecuperable; Respuesta = true; }
                        else if (!int.TryParse(value.ToString(), out CodigoIVANoRecuperable))
                        {
                            // Any failure of the description lookup is swallowed, so Respuesta
                            // stays false and the single "no corresponde" exception below is
                            // raised.
                            try { testCodigoIVANoRecuperable = Tipos.GetValueFromDescription<Tipos.CodigoIVANoRecuperable>(value.ToString()); CodigoIVANoRecuperable = (int)testCodigoIVANoRecuperable; Respuesta = true; } catch { }
                        }
                        else { if(System.Enum.IsDefined(typeof ( Tipos.CodigoIVANoRecuperable ), CodigoIVANoRecuperable)) { Respuesta = true; } }
                        // The int code is stored whichever form matched, not the enum value. The
                        // exception thrown in the else branch is caught by the outer catch and
                        // rewrapped as the numeric-format message.
                        if (Respuesta)
                            _CodigoIVANoRecuperable = CodigoIVANoRecuperable;
                        else throw new System.Exception("El valor proporcionado no corresponde a un código de IVA no recuperable");
                    }
                    catch (System.Exception exception) { throw new System.Exception("El código del IVA no recuperable debe ser numérico, entero y menor a 2147 millones", exception); };

                }
            }
        }

        public System.Object CantidadDocumentosIVANoRecuperable {
            // An unset count reads as DBNull.Value and the field is filled with it, so reading
            // this property never throws.
            get { if (_CantidadDocumentosIVANoRecuperable == null) _CantidadDocumentosIVANoRecuperable = System.DBNull.Value; return _CantidadDocumentosIVANoRecuperable; }
            set {
                // Ten characters is the length of int.MaxValue. A ten-digit text such as
                // 9999999999 passes the length check but overflows int.Parse, and is reported
                // through the catch.
                int CantidadDocumentosIVANoRecuperableMAX = 10;
                if (value == null) _CantidadDocumentosIVANoRecuperable = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _CantidadDocumentosIVANoRecuperable = System.DBNull.Value;
                else if (value.ToString().Equals("")) _CantidadDocumentosIVANoRecuperable = System.DBNull.Value;
                else {
                    // The length counts every character, including a leading sign or spaces.
                    if (value.ToString().Length > CantidadDocumentosIVANoRecuperableMAX) throw new System.Exception("La cantidad de documentos con IVA no recuperable no puede tener más de " + CantidadDocumentosIVANoRecuperableMAX.ToString() + " dígitos.");
                    try {
                        int CantidadDocumentosIVANoRecuperable = int.Parse(value.ToString());
                        // Thrown inside the try, so callers receive the outer numeric message with
                        // this one as InnerException.
                        if (CantidadDocumentosIVANoRecuperable < 0) throw new System.Exception("La cantidad de documentos con IVA no recuperable no debe ser menor que cero.");
                        _CantidadDocumentosIVANoRecuperable = CantidadDocumentosIVANoRecuperable;
                    }
                    catch (System.Exception exception) { throw new System.Exception("La cantidad de documentos con IVA no recuperable debe ser numérica, entera y menor a 2147 millones", exception); };

                }
            }
        }

        public System.Object TotalMontoIVANoRecuperable {
            // As with the code, this throws only while the field was never assigned; after a null
            // assignment it returns DBNull.Value.
            get { if (_TotalMontoIVANoRecuperable == null) throw new System.Exception("El monto total del IVA no recuperable no puede estar vacío."); else return _TotalMontoIVANoRecuperable; }
            set {
                // Any text of up to 18 characters fits in a long, whose largest value has 19
                // digits. So long.Parse cannot overflow once the length check passes, and only
                // non-numeric text fails.
                int TotalMontoIVANoRecuperableMAX = 18;
                if (value == null) _TotalMontoIVANoRecuperable = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalMontoIVANoRecuperable = System.DBNull.Value;
                else {
                    // Unlike the document count, an empty amount is an error rather than
                    // DBNull.Value.
                    if (value.ToString().Equals("")) throw new System.Exception("El monto total del IVA no recuperable no puede estar vacío.");
                    if (value.ToString().Length > TotalMontoIVANoRecuperableMAX) throw new System.Exception("El monto total del IVA no recuperable no puede tener más de " + TotalMontoIVANoRecuperableMAX.ToString() + " dígitos.");
                    try {
                        long TotalMontoIVANoRecuperable = long.Parse(value.ToString());
                        if (TotalMontoIVANoRecuperable < 0) throw new System.Exception("El monto total del IVA no recuperable no debe ser menor que cero.");
                        _TotalMontoIVANoRecuperable = TotalMontoIVANoRecuperable;
                    }
                    catch (System.Exception exception) { throw new System.Exception("El monto total del IVA no recuperable debe ser numérico y entero.", exception); };

                }
            }
        }

    }
}
