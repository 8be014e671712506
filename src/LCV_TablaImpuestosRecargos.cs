/*
 * Holds one row of additional taxes and surcharges for the purchase and sales ledger: a tax code,
 * its total amount, an optional rate, an optional additional-tax factor and an optional tax credit
 * total. All values are kept as object so DBNull.Value can mark absence. Each setter maps null and
 * the text "null" to DBNull.Value and otherwise validates the text of the input. The code and
 * amount getters throw while never assigned, while the optional ones return DBNull.Value. The rate
 * and factor setters share the separador field to split the text and count integer and decimal
 * characters before parsing.
 */
namespace dte {
    /// <summary>
    /// Para especificar impuestos adicionales y recargos aplicables a las boletas y/o Facturas
    /// </summary>
    public class LCV_TablaImpuestosRecargos {
        //CodigoImpuestoRecargo                                   M
        //   TotalMontoImpuestoRecargo                            M   
        //   TasaImpuesto                                                    MuyO
        //   FactorImpuestoAdicional                                    MuyO
        //   TotalCreditoImpuesto                                                MuyO
        private System.Object _CodigoImpuestoRecargo = null;
        /// <summary>
        /// All fields start null, and setters store DBNull.Value or a parsed value, never null, so
        /// null means not yet assigned.
        /// </summary>
        private System.Object _TotalMontoImpuestoRecargo = null;
        private System.Object _FactorImpuestoAdicional = null;
        private System.Object _TotalCreditoImpuesto = null;
        private System.Object _TasaImpuesto = null;
        /// <summary>
        /// Lista de códigos de impuestos adicionales y recargos aplicables a operaciones.
        /// </summary>
        public System.Object CodigoImpuestoRecargo {
            // Throws only before the first assignment. After a null assignment, the getter returns
            // DBNull.Value.
            get { if (_CodigoImpuestoRecargo == null) throw new System.Exception("El código del impuesto o recargo no puede estar vacío."); else return _CodigoImpuestoRecargo; }
            set {
                if (value == null) _CodigoImpuestoRecargo = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _CodigoImpuestoRecargo = System.DBNull.Value;
                else {
                    if (value.ToString().Equals("")) throw new System.Exception("El código del impuesto o recargo no puede estar vacío.");
                    try {
                        Tipos.TipoImpuestoRetencionAdicional testCodigoImpuestoRecargo;

                        bool Respuesta = false;
                        int CodigoImpuestoRecargo = 0; 
                         // Uses the same matching order as the non-recoverable VAT code. An enum
                         // name or numeric text is kept only when defined, then any integer is
                         // checked with IsDefined, then the enum description is tried. Example:
                         // text that is neither numeric, a name nor a description leaves Respuesta
                         // false.
                         if (System.Enum.TryParse(value.ToString(), out testCodigoImpuestoRecargo) && System.Enum.IsDefined(typeof(Tipos.TipoImpuestoRetencionAdicional), testCodigoImpuestoRecargo)) { CodigoImpuestoRecargo = (int)testCodigoImpuestoRecargo; Respuesta = true; }
                        else if (!int.TryParse(value.ToString(), out CodigoImpuestoRecargo))
                        {
                    // Lookup failures are ignored so the single "no corresponde" error below
                    // handles them.
                    try { testCodigoImpuestoRecargo = Tipos.GetValueFromDescription<Tipos.TipoImpuestoRetencionAdicional>(value.ToString()); CodigoImpuestoRecargo = (int)testCodigoImpuestoRecargo; Respuesta = true; } catch { }
                }
                        else { if(System.Enum.IsDefined(typeof ( Tipos.TipoImpuestoRetencionAdicional ), CodigoImpuestoRecargo)) { Respuesta = true; } }
                        // Stores the int value of the code. The exception in the else branch is
                        // caught by the surrounding catch and rewrapped with the numeric message.
                        if (Respuesta)
                            _CodigoImpuestoRecargo = CodigoImpuestoRecargo;
                        else throw new System.Exception("El valor proporcionado no corresponde a un codigo de impuesto o recargo");
                    }
                    catch (System.Exception exception) { throw new System.Exception("El código del impuesto o recargo debe ser numérico, entero y menor a 2147 millones", exception); };

                }
            }
        }
        //Importante de aclarar esta Tasa, debido a que la tasa del IVA se define en Detalle,
        //no así en otros impuestos ni recargos, por lo tanto,
        //es obligatorio incluir la tasa preexistente del Impuesto (no del IVA), además, cuando los impuestos son definidos como un monto fijo (no porcentaje de la venta),
        // no debe colocarse la tasa de impuesto.
        private string separador = Helper.Separador;
        /// <summary>
        /// Optional rate with at most 3 integer and 2 decimal characters. While unset, a read
        /// returns DBNull.Value without storing it.
        /// </summary>
        public System.Object TasaImpuesto {
            get { if (_TasaImpuesto == null) return System.DBNull.Value; else return _TasaImpuesto; }
            set {
                int MontoEntero = 0;
                int MontoDecimal = 0;
                int MAXEnteros = 3;
                int MAXDecimales = 2;
                string MensajeNull = "La tasa del impuesto adicional o recargo no puede estar vacía.";
                string MensajeMaxDigitos = "La tasa del impuesto adicional o recargo no puede tener más de " + MAXEnteros.ToString() + " enteros.";
                string MensajeMaxCentavos = "La tasa del impuesto adicional o recargo no puede tener más de " + MAXDecimales.ToString() + " decimales";
                string MensajeNoDecimal = "La tasa del impuesto adicional o recargo debe ser numérica.";
                string MensajeNegativo = "La tasa del impuesto adicional o recargo no puede ser menor que cero.";
                // Converts the input to text with every "." replaced by separador, so both forms
                // split and parse the same way. From here on, value holds a string.
                value = value == null ? null : value.ToString().Replace(".", separador);
                // Character counts are taken before the null checks. A null input splits "" into
                // one empty part, giving counts of 0 and 0, which then go unused.
                string[] MONTONETOArray = (value ?? "").ToString().Split(separador.ToCharArray());
                // Example: "12.34" becomes parts "12" and "34", counts 2 and 2, and is accepted.
                // "1234" has 4 integer characters and fails. "5.125" has 3 decimals and fails. A
                // leading minus sign counts as an integer character.
                if (MONTONETOArray.GetLength(0) > 0) MontoEntero = MONTONETOArray[0].Length;
                if (MONTONETOArray.GetLength(0) > 1) MontoDecimal = MONTONETOArray[1].Length;
                if (value == null) _TasaImpuesto = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TasaImpuesto = System.DBNull.Value;
                else {
                    // An empty rate is an error, whereas the factor and credit setters treat empty
                    // text as absent.
                    if (value.ToString().Equals("")) throw new System.Exception(MensajeNull);
                    if (MontoEntero > MAXEnteros) throw new System.Exception(MensajeMaxDigitos);
                    if (MontoDecimal > MAXDecimales) throw new System.Exception(MensajeMaxCentavos);
                    try {
                        // decimal.Parse uses the current culture, so the text after separator
                        // substitution must match its decimal mark. Only FormatException is
                        // translated, so the negative-value exception below reaches the caller as
                        // thrown.
                        decimal ImpuestoAdicionalTasaDecimal = decimal.Parse(value.ToString());
                        if (ImpuestoAdicionalTasaDecimal < 0) throw new System.Exception(MensajeNegativo);
                        _TasaImpuesto = ImpuestoAdicionalTasaDecimal;
                    }
                    catch              (System.FormatException)        { throw new System.Exception(MensajeNoDecimal); };
                }


            }
        }
        public System.Object TotalMontoImpuestoRecargo {
            // Throws only while the field was never assigned.
            get { if (_TotalMontoImpuestoRecargo == null) throw new System.Exception("El monto total del impuesto o recargo no puede estar vacío."); else return _TotalMontoImpuestoRecargo; }
            set {
                // Any text of up to 18 characters fits in a long, so after this check a parse
                // failure means non-numeric text rather than overflow.
                int TotalMontoImpuestoRecargoMAX = 18;
                if (value == null) _TotalMontoImpuestoRecargo = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalMontoImpuestoRecargo = System.DBNull.Value;
                else {
                    // An empty amount is an error here, not DBNull.Value.
                    if (value.ToString().Equals("")) throw new System.Exception("El monto total del impuesto o recargo no puede estar vacío.");
                    if (value.ToString().Length > TotalMontoImpuestoRecargoMAX) throw new System.Exception("El monto total del impuesto o recargo no puede tener más de " + TotalMontoImpuestoRecargoMAX.ToString() + " dígitos.");
                    try {
                        long TotalMontoImpuestoRecargo = long.Parse(value.ToString());
                        _TotalMontoImpuestoRecargo = TotalMontoImpuestoRecargo;
                    }
                    catch (System.Exception exception) { throw new System.Exception("El monto total del impuesto o recargo debe ser numérico y entero.", exception); };

                }
            }
        }
        //Opcional para registrar el factor inmediatamente cuando sea aplicado el Impuesto Adicional.
        // Opcional en caso de que el Impuesto Adicional sea un % del valor de la venta y aplique sobre una exención
        public System.Object FactorImpuestoAdicional {
            get {
                // The first unset read stores DBNull.Value into the field and returns it.
                if (_FactorImpuestoAdicional == null) return _FactorImpuestoAdicional = System.DBNull.Value; else return _FactorImpuestoAdicional;
            }
            set {
                int MontoEntero = 0;
                int MontoDecimal = 0;
                // Factor limits differ from the rate: 2 integer and 3 decimal characters. For
                // example, "12.125" passes and "1.2345" fails.
                int MAXEnteros = 2;
                int MAXDecimales = 3;
                string MensajeMaxDigitos = "El factor de impuesto adicional no puede tener más de " + MAXEnteros.ToString() + " enteros.";
                string MensajeMaxCentavos = "El factor de impuesto adicional no puede tener más de " + MAXDecimales.ToString() + " decimales";
                string MensajeNoDecimal = "El factor de impuesto adicional debe ser numérico.";
                string MensajeNegativo = "El factor de impuesto adicional no puede ser menor que cero.";

                value = value == null ? null : value.ToString().Replace(".", separador);
                string[] MONTONETOArray = (value ?? "").ToString().Split(separador.ToCharArray());
                if (MONTONETOArray.GetLength(0) > 0) MontoEntero = MONTONETOArray[0].Length;
                if (MONTONETOArray.GetLength(0) > 1) MontoDecimal = MONTONETOArray[1].Length;
                if (value == null) _FactorImpuestoAdicional = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _FactorImpuestoAdicional = System.DBNull.Value;
                else if (value.ToString().Equals("")) _FactorImpuestoAdicional = System.DBNull.Value;
                else {
                    if (MontoEntero > MAXEnteros) throw new System.Exception(MensajeMaxDigitos);
                    if (MontoDecimal > MAXDecimales) throw new System.Exception(MensajeMaxCentavos);
                    try {
                        decimal ImpuestoAdicionalFactorDecimal = decimal.Parse(value.ToString());
                        if (ImpuestoAdicionalFactorDecimal < 0) throw new System.Exception(MensajeNegativo);
                        // Stored as text, not decimal: the parsed value is formatted again and any
                        // separador in it becomes ".". So the getter returns a string, whereas
                        // TasaImpuesto returns a decimal.
                        _FactorImpuestoAdicional = ImpuestoAdicionalFactorDecimal.ToString().Replace(separador, ".");
                    }
                    catch (System.FormatException)        { throw new System.Exception(MensajeNoDecimal);      };
                }
            }
        }
        public System.Object TotalCreditoImpuesto {
            get {
                // Returns DBNull.Value while unset, without caching it.
                if (_TotalCreditoImpuesto == null) return System.DBNull.Value; else return _TotalCreditoImpuesto;
            }
            set {
                // The 18-character limit keeps long.Parse within range, so failures come only from
                // non-numeric text.
                int TotalCreditoImpuestoMAX = 18;
               
                if (value == null) _TotalCreditoImpuesto = System.DBNull.Value;
                else if (value.ToString().Equals("null")) _TotalCreditoImpuesto = System.DBNull.Value;
                else if (value.ToString().Equals("")) _TotalCreditoImpuesto = System.DBNull.Value;
                else {
                   
                    if (value.ToString().Length > TotalCreditoImpuestoMAX) throw new System.Exception("El total del credito del impuesto no puede tener más de " + TotalCreditoImpuestoMAX.ToString() + " dígitos.");
                    try {
                        long TotalCreditoImpuesto = long.Parse(value.ToString());
                        // Thrown inside the try, so it reaches callers wrapped in the numeric
                        // message as InnerException.
                        if ( TotalCreditoImpuesto < 0) throw new System.Exception("El total del credito del impuesto no debe ser menor que cero.");
                        _TotalCreditoImpuesto = TotalCreditoImpuesto;
                    }
                    catch              (System.Exception exception) { throw new System.Exception("El total del credito del impuesto debe ser numérico y entero.", exception);      }
                    
                }
            }
        }
    }
}
