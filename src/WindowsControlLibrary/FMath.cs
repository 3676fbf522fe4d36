/*
 * Static decimal helpers for margin, markup, discount, tax and cash discount, plus rounding and
 * digit trimming. The Round and Round_1c overloads all go through the three-argument Round.
 */
using System;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	public abstract class FMath
	{
		private FMath() {
		}
		
		public enum RoundMode {Default, AtLeastOneCent}

		/// <summary>
		/// Margin in percent of the selling price: ek 60, vk 100 gives (1 - 0.6) * 100 = 40; vk 0
		/// returns 0.
		/// </summary>
		public static Decimal Marge(decimal ek, decimal vk) {
			if (vk==0) return vk;
			return ((1-ek/vk)*100);
		}

		public static Decimal MargeVonRohgewinn(decimal rg, decimal vk) {
			if (vk==0) return vk;
			return  (100*rg/vk);
		}

		/// <summary>
		/// Inverse of Marge: ek 60, marge 40 gives -6000 / -60 = 100; a marge of exactly 100
		/// divides by zero and throws DivideByZeroException.
		/// </summary>
		public static Decimal VkVonMarge(decimal ek, decimal marge) {
			return ((ek * -100) / (marge - 100));
		}

		public static Decimal ProzentAufschlagen(decimal preis, decimal prozentwert) {
			return (preis*(1+(prozentwert/100)));
		}

		public static Decimal ProzentAbschlagen(decimal preis, decimal prozentwert) {
			return (preis * (1- prozentwert/100));
		}

		/// <summary>
		/// Discount of preis2 relative to preis1 in percent: 100 and 80 give 20; preis1 0 returns
		/// 0.
		/// </summary>
		public static Decimal RabattBerechnen(decimal preis1, decimal preis2) {
			if (preis1 == 0) return preis1;
			return (100 * (1- (preis2 / preis1)));
		}

		public static Decimal NettoSteuernAufschlagen(decimal Betrag, decimal Steuersatz) {
			return (Betrag*(1+(Steuersatz/100)));
		}

		/// <summary>
		/// Removes tax from a gross amount: 119 at 19 gives 100.
		/// </summary>
		public static decimal BruttoSteuernAbschlagen(decimal Betrag, decimal Steuersatz) {
			return (Betrag / (1+(Steuersatz/100)));
		}

		public static decimal Round(decimal val) {
			return Round(val, 2);
		}

		public static decimal Round(decimal val, int decimals) {
			return Round(val, decimals, RoundMode.Default);
		}

		public static decimal Round_1c(decimal val) {
			return Round(val, 2, RoundMode.AtLeastOneCent);
		}

		public static decimal Round_1c(decimal val, int decimals) {
			return Round(val, decimals, RoundMode.AtLeastOneCent);
		}

		/// <summary>
		/// Rounds half away from zero by adding ±0.5 before truncating: 2.345 at 2 places gives
		/// 234.5 + 0.5 = 235, so 2.35, and -2.345 gives -2.35. AtLeastOneCent turns a nonzero value
		/// that would round to 0 into ±0.01, for example 0.004 gives 0.01, while an exact 0 stays
		/// 0.
		/// </summary>
		public static decimal Round(decimal val, int decimals, RoundMode roundMode) {
			if (roundMode == RoundMode.AtLeastOneCent && decimals != 2)
				throw new ArgumentException(Sprachtools.Translate("RoundMode.AtLeastOneCent darf nur mit 2 NKS verwendet werden"));
			
			if (roundMode == RoundMode.AtLeastOneCent && val == 0)
				return 0;
			
			decimal d2 = (decimal) Math.Pow(10,decimals);

			decimal result = decimal.Truncate(val * d2 + Math.Sign(val) * .5m) / d2;
			if (roundMode == RoundMode.AtLeastOneCent && result == 0)
				result = (val < 0 ? -.01m : .01m);
			return result;
		}

		public static decimal SkontoBerechnen(decimal betrag, decimal prozentsatz) {
			return (betrag*prozentsatz/100);
		}

		/// <summary>
		/// Schneidet die letzten Ziffern ab, so dass die verbliebende Zahl möglichst immer denselben Wert ausweist.
		/// </summary>
		/// <param name="d">zu bearbeitender Wert</param>
		/// <returns>abgeschnittener Wert</returns>
		public static decimal TruncateLastDigits(decimal d) {
			if (d == 0) {
				return d;
			}
			
			// Scales the absolute value up by powers of ten until it reaches 10^27 (at most 27
			// steps of ten, taken six at a time while below 10^22) or starts at 10^28 or more
			// (divided once by ten). It then truncates and scales back, so digits past that range
			// are cut. For example 1.5 is scaled by 10^27, truncated and divided back; values too
			// small to reach an integer in 27 steps return 0.
			decimal dd, d28 = 1E+28M; // 10 ^ 28
			bool b;
			if (d < 0) {
				dd = -d;
				b = true;
			}
			else {
				dd = d;
				b = false;
			}

			int digits = 0;
			decimal x = d28 / 10;
			decimal xx = x / 100000;
			if (dd >= d28) {
				dd /= 10;
				digits = -1;
			}
			else {
				for (int i = 0; i < 27 && dd < x; ++i) {
					if (dd < xx && i + 5 < 27) {
						dd *= 1000000;
						digits += 6;
						i += 5;
					}
					else {
						dd *= 10;
						++digits;
					}
				}
			}
			
			dd = b ? -Math.Truncate(dd) : Math.Truncate(dd);
		
			if (dd == 0)
				return dd;
			
			if (digits == -1)
				dd *= 10;
			else
				for (int i = 0; i < digits; ++i) {
					if (digits - i > 5) {
						dd /= 1000000;
						i += 5;
					}
					else
						dd /= 10;
				}
			return dd;
		}	
	}
}
