/*
 * Derives SI prefix and unit symbols, names and powers of ten from enum member names, where the
 * text before the first underscore is the symbol and the rest is the name. The static constructor
 * builds three tables that share indices and are sorted by exponent, so a symbol found in one
 * table picks its value from another. The nested PrefixFormatProvider uses those tables to format
 * a number with a prefix and unit symbol, and to parse such text back to a plain value.
 */
using System;
using System.Text.RegularExpressions;
using RALDAREN.Strings;

namespace RALDAREN.Math
{
	public sealed class SI
	{
			/// <summary>
			/// Enum.GetValues orders by unsigned value, which puts the negative exponents after the
			/// positive ones. Array.Sort restores signed order from yocto to yotta, and the symbol
			/// and value arrays are then filled at matching indices.
			/// </summary>
			static SI()
			{
				_prefix_enums  = (SI.Prefixes[])System.Enum.GetValues(typeof(SI.Prefixes));
				Array.Sort(_prefix_enums);

				_prefix_symbols = new string[_prefix_enums.Length];
				_prefix_values = new double[_prefix_enums.Length];

				for (int i=0; i<=_prefix_enums.Length - 1; i++)
				{
					_prefix_symbols[i] = _GetSymbol(_prefix_enums[i].ToString());
					_prefix_values[i] = GetPrefixValue(_prefix_enums[i]);
				}
			}
			
			#region Enumerations

			public enum Prefixes : int
			{
				y_yocto		=  -24, 
				z_zepto		=  -21, 
				a_atto		=  -18, 
				f_femto		=  -15, 
				p_pico		=  -12, 
				n_nano		=   -9, 
				u_micro		=   -6, 
				m_milli		=   -3, 
				c_centi		=   -2, 
				d_deci		=   -1, 
				none		=    0, 
				da_deca		=    1, 
				h_hecto		=    2, 
				k_kilo		=    3, 
				M_mega		=    6, 
				G_giga		=    9, 
				T_terra		=   12, 
				P_peta		=   15, 
				E_exa		=   18, 
				Z_zetta		=   21, 
				Y_yotta		=   24
			}

			public enum Units : int
			{
				none, 
				A_ampere, 
				F_farad, 
				H_henry, 
				Hz_hertz, 
				m_meter, 
				Ohm_ohm, 
				s_second, 
				V_volt, 
				W_watt
			}

	#endregion Enumerations
			
			/// <summary>
			/// Parallel tables sorted by exponent: index i holds one prefix, its symbol and its
			/// power of ten.
			/// </summary>
			private static SI.Prefixes[] _prefix_enums;
			private static string[] _prefix_symbols;
			private static double[] _prefix_values;

			public static string GetPrefixName(SI.Prefixes value)
			{
				return _GetName(value.ToString());
			}

			public static string GetPrefixSymbol(SI.Prefixes value)
			{
				return _GetSymbol(value.ToString());
			}

			public static string[] GetPrefixSymbols(SI.Prefixes value)
			{
				return _prefix_symbols;
			}

			/// <summary>
			/// Finds the positions of min and max in the sorted table and hands them to SubSet to
			/// pick that range of symbols.
			/// </summary>
			public static string[] GetPrefixSymbols(SI.Prefixes min, SI.Prefixes max)
			{
				return (string[])ArrayMethods.SubSet(_prefix_symbols, Array.IndexOf(_prefix_enums, min), Array.IndexOf(_prefix_enums, max));
			}

			public static double GetPrefixValue(SI.Prefixes value)
			{
				// Raises ten to the enum's exponent, so k_kilo gives 1000 and m_milli gives 0.001.
				return System.Math.Pow(10, Convert.ToDouble(value));
			}

			public static double[] GetPrefixValues()
			{
				return _prefix_values;
			}

			public static double[] GetPrefixValues(SI.Prefixes min, SI.Prefixes max)
			{
				return (double[])ArrayMethods.SubSet(_prefix_values, Array.IndexOf(_prefix_enums, min), Array.IndexOf(_prefix_enums, max));
			}

			public static string GetUnitName(SI.Units value)
			{
				return _GetName(value.ToString());
			}

			public static string GetUnitSymbol(SI.Units value)
			{
				return _GetSymbol(value.ToString());
			}

			/// <summary>
			/// u_micro gives micro and Hz_hertz gives hertz. Later underscores become spaces, and a
			/// name without an underscore comes back whole.
			/// </summary>
			private static string _GetName(string value)
			{
				int index = value.IndexOf("_");

				if (index > -1)
				{
					// If a delimiter is found then return the text after the delimiter.
					return value.Substring(index + 1).Replace("_", " ");
				}

				return value;
			}

			/// <summary>
			/// Ohm_ohm gives Ohm; a name with no underscore, such as none, gives an empty symbol.
			/// </summary>
			private static string _GetSymbol(string value)
			{
				int index = value.IndexOf("_");

				if (index > -1)
				{
					// If a delimiter is found then return the text before the delimiter.
					return value.Substring(0, index);
				}

				return "";
			}

			/// <summary>
			/// Caches the unit symbol whenever Units is set, so Format and Unformat append or strip
			/// it without another lookup.
			/// </summary>
			public sealed class PrefixFormatProvider : ICustomFormatter, IFormatProvider, ICustomUnformatter
			{
				private SI.Units _units;
				private string _unit_symbol;
				
				public PrefixFormatProvider() : this(SI.Units.none)
				{
				}

				public PrefixFormatProvider(SI.Units units)
				{
					this.Units = units;
				}

				public SI.Units Units
				{
					get
					{ 
						return _units; 
					}

					set 
					{
						_units = value;
						
						_unit_symbol = GetUnitSymbol(_units); 
					}
				}

				#region ICustomFormatter Members

                /// <summary>
                /// The text after the first s or S marker is the prefix symbol and is cut from the
                /// numeric format, so the marker must come last. Example: fmt F2Sk, value 1500 and
                /// unit volt give 1.50 kV. Lowercase F2sk divides the same way but appends nothing.
                /// An unknown symbol formats the raw number.
                /// </summary>
                public string Format(string fmt, object arg, IFormatProvider formatProvider)
                {
					int index = 0;
					bool prefix_after = false;
					string prefix_symbol = "";

					if (arg == null)
						throw new ArgumentNullException("arg");

					if (fmt != null)
					{
						string s = fmt.Trim();
						double d = Convert.ToDouble(arg);
					
						// look for lowercase 's'
						index = s.IndexOf("s");

						if (index > -1)
						{
							prefix_symbol = s.Substring(index + 1);

							s = s.Remove(index, prefix_symbol.Length + 1);

							prefix_after = false;
						}
						else
						{
							// look for uppercase 'S'
							index = s.IndexOf("S");

							if (index > -1)
							{
								prefix_symbol = s.Substring(index + 1);

								s = s.Remove(index, prefix_symbol.Length + 1);


								prefix_after = true;
							}
						}

						// Picks the largest prefix whose value is no more than the magnitude of d.
						// Index 0 is the default, so zero gets yocto.
						if (prefix_symbol == "*")
						{
							index = 0;

							for (int i=_prefix_values.Length - 1; i >= 1; i--) 
							{
								if (System.Math.Abs(d) >= _prefix_values[i])
								{
									index = i;
									break;
								}
							}
						} 
						else
						{
							index = Array.IndexOf(_prefix_symbols, prefix_symbol);
						}

						if (index > -1)
						{
							// formatProvider goes on to double.ToString; when it is this object,
							// GetFormat returns null for NumberFormatInfo, so the current
							// culture's number format is used.
							return _ConvertTo(d, _prefix_values[index]).ToString(s, formatProvider) + (prefix_after ? " " + _prefix_symbols[index] + this._unit_symbol : "");
						}
						else
						{
							return d.ToString(s, formatProvider);
						}
					}
					else
						return arg.ToString();
                }

				#endregion

				#region IFormatProvider Members

				/// <summary>
				/// Answers only the request for ICustomFormatter, which is how composite formatting
				/// finds Format; every other request gets null.
				/// </summary>
				public object GetFormat(Type formatType)
				{
					if (formatType == typeof(ICustomFormatter))
						return this;
					else
						return null;

				}

				#endregion

				#region ICustomUnformatter Members

				/// <summary>
				/// Splits the text into a leading number and the rest, then calls the two-argument
				/// overload with the number replaced by an S marker. Example: 1.5 kV becomes fmt
				/// SkV and arg 1.5, giving 1500 for volts. The pattern needs a digit before any
				/// point and accepts only an uppercase E exponent; with no match, the input string
				/// itself is returned.
				/// </summary>
				public object Unformat(string arg_fmt)
				{
					Regex regex = new Regex(@"^\s*[-+]?\d+\.?\d*(E[-+]?\d+)?\s*");
					
					MatchCollection mc = regex.Matches(arg_fmt);

					if (mc.Count == 1)
						return Unformat(regex.Replace(arg_fmt, "S"), mc[0].Value.Trim());
					else
						return arg_fmt;

				}

				public object Unformat(string fmt, string arg)
                {
					int index;
					string prefix_symbol = "";
					
					if (arg == null)
						throw new ArgumentNullException("arg");

					if (fmt != null)
					{
						string s = fmt.Trim();
						double d = Double.Parse(arg);
					
						// look for lowercase 's' ahead of any uppercase 'S', so that a unit symbol
						// "s" after the marker is not taken for it
						index = s.IndexOf("s", 0, (s + "S").IndexOf("S"));

						if (index > -1)
						{
							prefix_symbol = s.Substring(index + 1);

							s = s.Remove(index, prefix_symbol.Length + 1);
						}
						else
						{
							// look for uppercase 'S'
							index = s.IndexOf("S");

							if (index > -1)
							{
								prefix_symbol = s.Substring(index + 1);

								s = s.Remove(index, prefix_symbol.Length + 1);
							}
						}

						// Drops the unit symbol, the last match, and keeps what comes before it as
						// the prefix, so "mm" in meters keeps "m". The match ignores case, but the
						// prefix lookup that follows does not.
						index = prefix_symbol.ToUpper().LastIndexOf(this._unit_symbol.ToUpper());

						if (index > -1 && this._unit_symbol.Length > 0)
						{
							prefix_symbol = prefix_symbol.Substring(0, index);
						}
						
						index = Array.IndexOf(_prefix_symbols, prefix_symbol);

						if (index > -1)
						{
							return _ConvertFrom(d, _prefix_values[index]);
						}
						else
						{
							return d;
						}
					}
					else
						return arg;
                }

				#endregion
		
				/// <summary>
				/// Divides to express a value in prefix units, so 1500 over 1000 gives 1.5;
				/// _ConvertFrom multiplies back.
				/// </summary>
				private static double _ConvertTo(double arg, double prefix_value)
				{
					return arg / prefix_value;
				}

				private static double _ConvertFrom(double arg, double prefix_value)
				{
					return arg * prefix_value;
				}				
			}
	}
}
