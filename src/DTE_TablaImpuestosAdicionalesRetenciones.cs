/*
 * Holds one additional tax or withholding entry through three properties whose setters normalize
 * loosely typed input and throw Exception on invalid values. Null, the text "null" and the empty
 * string are each stored as string.Empty, and each getter turns a null field into string.Empty, so
 * readers never get null. The type is kept as a short taken from the Tipos enum, the rate as text
 * with a dot separator, and the amount as a long.
 */
using System;
namespace dte{
	public class DTE_TablaImpuestosAdicionalesRetenciones	{
		private object _TasaImpuestoRetencionAdicional;
		private object _ValorImpuestoRetencionAdicional;
		private object _TipoImpuestoRetencionAdicional;

		public object TipoImpuestoRetencionAdicional
		{
			get{
				if(_TipoImpuestoRetencionAdicional == null) _TipoImpuestoRetencionAdicional = string.Empty;
				return _TipoImpuestoRetencionAdicional;
			}
			set{
				if(value == null) _TipoImpuestoRetencionAdicional = string.Empty;
				else if(value.Equals("null")) _TipoImpuestoRetencionAdicional = string.Empty;
				else if(value.Equals("")) _TipoImpuestoRetencionAdicional = string.Empty;
				else{
					// Any exception in this block, including the no-match one thrown below, is
					// caught and rethrown with the numeric-type message.
					try{
						Tipos.TipoImpuestoRetencionAdicional valor;
						bool flag = false;
						int valorInt = 0;
						// The text is tried three ways: as a defined enum name or number, then, if
						// it is not an integer, as a description through
						// Tipos.GetValueFromDescription, and otherwise as an integer that must be
						// defined.
						if(Enum.TryParse(value.ToString(), out valor) && Enum.IsDefined(typeof(Tipos.TipoImpuestoRetencionAdicional), valor))
						{
							valorInt = (int)valor;
							flag = true;
						}
						else if (!int.TryParse(value.ToString(), out valorInt))
						{
							try
							{
								valor = Tipos.GetValueFromDescription<Tipos.TipoImpuestoRetencionAdicional>(value.ToString());
								valorInt = (int)valor;
								flag = true;
							}
							catch
							{
							}
						}
						else{
							if (Enum.IsDefined(typeof(Tipos.TipoImpuestoRetencionAdicional), valorInt))
							{
								flag = true;
							}
						}
						if(flag) _TipoImpuestoRetencionAdicional = (System.Int16)valorInt;
						else throw new Exception("El valor proporcionado no corresponde a un tipo de impuesto o retencion adicional");
					}catch{
						throw new Exception("El tipo de impuesto o retencion adicinoal debe ser numérico.");
					}
				}
			}
		}

		public object TasaImpuestoRetencionAdicional
		{
			get{
				if(_TasaImpuestoRetencionAdicional == null) _TasaImpuestoRetencionAdicional = string.Empty;
				return _TasaImpuestoRetencionAdicional;
			}
			set{
				if (value == null)
				{
					_TasaImpuestoRetencionAdicional = string.Empty;
					return;
				}
                int intPart = 0;
				int decPart = 0;
				int maxIntSize = 3;
				int maxDecSize = 2;
				string errorIntSize = "La tasa del impuesto o retencion adicional no puede tener más de " + maxIntSize.ToString() + " enteros.";
				string errorDecSize = "La tasa del impuesto o retencion adicional no puede tener más de " + maxDecSize.ToString() + " decimales";
				string errorType = "La tasa del impuesto o retencion adicional debe ser numérica.";

				// Dots become the separator so the split counts digits on one character; for
				// example "12.5" splits into "12" and "5", giving 2 integer and 1 decimal digits,
				// inside the 3 and 2 limits.
				value = value.ToString().Replace(".", separador);

				string[] valor = value.ToString().Split(separador.ToCharArray());
				if (valor.GetLength(0) > 0) intPart = valor[0].Length;
				if (valor.GetLength(0) > 1) decPart = valor[1].Length;

				// The text "null" is matched here, before the digit limits, so its four characters
				// never raise the integer-size error.
				if(value == null) _TasaImpuestoRetencionAdicional = string.Empty;
				else if(value.ToString().Equals("null")) _TasaImpuestoRetencionAdicional = string.Empty;
				else if(value.ToString().Equals("")) _TasaImpuestoRetencionAdicional = string.Empty;
				else{
					if(intPart > maxIntSize) throw new Exception(errorIntSize);
					if(decPart > maxDecSize) throw new Exception(errorDecSize);
					try{
						decimal valorDecimal = Decimal.Parse(value.ToString());

						_TasaImpuestoRetencionAdicional = valorDecimal.ToString().Replace(separador, ".");
					}catch (FormatException){
						throw new Exception(errorType);
					}
				}
			}
		}

		public object ValorImpuestoRetencionAdicional
		{
			get{
				if(_ValorImpuestoRetencionAdicional == null) _ValorImpuestoRetencionAdicional = string.Empty;
				return _ValorImpuestoRetencionAdicional;
			}
			set{
				int maxCaracteres = 18;
				if(value == null) _ValorImpuestoRetencionAdicional = string.Empty;
				else if(value.ToString().Equals("null")) _ValorImpuestoRetencionAdicional = string.Empty;
				else if(value.ToString().Equals("")) _ValorImpuestoRetencionAdicional = string.Empty;
				else{
					try{
						long valorNumerico = long.Parse(value.ToString());
						// The length includes a leading minus sign; a 19-digit value that fits in
						// a long fails here, and this message is replaced by the one in the catch.
						if(valorNumerico.ToString().Length > maxCaracteres) throw new Exception("El valor del impuesto o retencion adicional no puede tener más de "+maxCaracteres.ToString()+" dígitos.");
						_ValorImpuestoRetencionAdicional = valorNumerico;
					}catch{
						throw new Exception("El valor del impuesto o retencion adicional debe ser numérico y entero.");
					}
				}
			}
		}

		/// <summary>
		/// Read once per instance and used by the rate setter both to split the digits and to
		/// convert the stored text back to a dot.
		/// </summary>
		private string separador = Helper.Separador;
	}
}
