using System;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls.Einheiten;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// Stateless decimal helpers for prices, tax, margins, rates and rounding.
	/// </summary>
	public static class FMath
	{		
		/// <summary>
		/// Gibt den Bruttobetrag zurück, wenn der Nettowert und der Steuersatz angegeben ist
		/// </summary>
		public static decimal BruttoSteuernAbschlagen(decimal Betrag, decimal Steuersatz)
		{
			// Divides tax out of the amount. 119 at 19 gives 100.
			return Betrag / (1M + Steuersatz / 100M);
		}

		/// <summary>
		/// Der Gesamtbetrag wird entsprechend dem angegebenen Kurs umgerechnet.
		/// Da hier gerundet und die Differenz bei der Umrechnung von Sonderwährungen
		/// wieder auf die Mandantenwährung aufgeschlagen wird, kommt ein neuer Kurs heraus.
		/// Wird allerdings ein Gesamtpreis für eine große Sonderwährung in Mandantenwährung
		/// umgerechnet und anschließend die Mandantenwährung verrundet, kommt auch ein anderer
		/// Kurs heraus als der angegebene.
		/// </summary>
		/// <param name="Gesamtbetrag">Der umzurechnende Gesamtbetrag</param>
		/// <param name="AlterKurs">Der anzuwendende Kurs</param>
		/// <param name="IstMandentenwährung">
		/// true, falls der Gesamt- und der Kurswert auf dieselbe Währung zugreifen
		/// </param>
		/// <returns>
		/// Der auf bis zu 8 Stellen verrundete Kurs, der aus dem angegebenen Gesamtbetrag
		/// und dem angegebenen Kurs entsteht. ( 8 Stellen nach dem Komma )
		/// </returns>
		public static decimal KursPrüfenUndKorrigieren(decimal Gesamtbetrag, decimal AlterKurs, bool IstMandentenwährung)
		{
			// Prüfung auf Kurs = 0 (ein Kurs = 0 ist unzulässig)

			if (AlterKurs == 0)
			{
				// This guard also prevents a division by zero in the foreign-to-local branch
				// below.
				throw new Exception(Sprachtools.Translate("Ein Kurs von 0 ist unzulässig."));
			}

			decimal Doppelpreis;
			decimal Einzelpreis;

			Doppelpreis = 0M;
			Einzelpreis = 0M;

			if (IstMandentenwährung)
			{
				//Mandantenwährung -> Sonderwährung
				Einzelpreis = Gesamtbetrag;
				// Example: Gesamtbetrag 100 at rate 1.23456 gives 123.46, so the returned rate is
				// 1.2346.
				Doppelpreis = Round(Einzelpreis * AlterKurs, 2);
			}
			else
			{	//Sonderwährung -> Mandantenwährung
				Doppelpreis = Gesamtbetrag;
				// Example: Gesamtbetrag 100 at rate 3 gives 33.33, so the returned rate is
				// 3.00030003. If the converted amount rounds to 0 at two places, there is nothing
				// to correct the rate by and the given rate is returned.
				Einzelpreis = Round(Doppelpreis / AlterKurs, 2);
			}

			if (Einzelpreis == 0)
				return Round(AlterKurs, 8);

			return Round(Doppelpreis / Einzelpreis, 8);
		}

		/// <summary>
		/// Berechnet die Marge
		/// </summary>
		public static decimal Marge(decimal EK, decimal VK)
		{
			// Margin as a percentage of VK. EK 80 and VK 100 give 20. VK 0 returns 0 instead of
			// dividing.
			if (VK != 0)
			{
				return (1 - (EK / VK)) * 100M;
			}
			else
			{
				return VK;
			}
		}

		/// <summary>
		/// Berechnet die Marge
		/// </summary>
		public static decimal MargeVonRohgewinn(decimal RG, decimal VK)
		{
			if (VK != 0)
			{
				// RG 25 and VK 100 give 25. VK 0 returns 0.
				return (100M * RG) / VK ;
			}
			else
			{
				return VK;
			}
		}

		/// <summary>
		/// Gibt den Nettobetrag zurück, wenn der Bruttowert und der Steuersatz angegeben ist
		/// </summary>
		public static decimal NettoSteuernAufschlagen(decimal Betrag, decimal Steuersatz)
		{
			// Adds tax on top. 100 at 19 gives 119.
			return Betrag * (1M + Steuersatz / 100M);
		}

		/// <summary>
		/// Prozentsatz von einem Preis abziehen
		/// </summary>
		public static decimal ProzentAbschlagen(decimal preis, decimal prozentwert)
		{
			// 200 at 10 gives 180.
			return preis * (1 - prozentwert / 100);
		}

		/// <summary>
		/// Prozentsatz aus Preis und abgeschlagenen Prozenrocentwert errechnen
		/// </summary>
		public static decimal ProzentAbschlagenUmkehren(decimal Preis, decimal Prozentwert)
		{
			// Inverse of ProzentAbschlagen: 180 at 10 gives 200. At 100 percent the original
			// cannot be recovered and 0 is returned instead of dividing by zero.
			if(Prozentwert == 100)
				return 0;
			else
				return Preis / (1 - Prozentwert / 100);
		}

		/// <summary>
		/// Prozentsatz von einem Preis aufschlagen
		/// </summary>
		public static decimal ProzentAufschlagen(decimal Preis, decimal Prozentwert)
		{
			// 200 at 10 gives 220.
			return Preis * (1 + Prozentwert / 100);
		}

		/// <summary>
		/// Berechnet den Rabatt der von Preis1 auf Preis2 gewährt wurde.
		/// </summary>
		public static decimal RabattBerechnen(decimal Preis1, decimal Preis2)
		{
			// Preis1 100 and Preis2 80 give 20. Preis1 0 returns 0.
			if (Preis1 != 0)
			{
				return 100M * (1 - (Preis2 / Preis1));
			}
			else
			{
				return Preis1;
			}
		}

		/// <summary>
		/// Verrundungsmodus für Round().
		/// </summary>
		public enum RoundMode
		{
			Default,
			/// <summary>
			/// Non-zero values that would round to 0 become plus or minus 0.01.
			/// </summary>
			AtLeastOneCent
		};

		/// <summary>
		/// Verrundet einen Betrag auf zwei Stellen.
		/// </summary>
		/// <param name="Val">Betrag</param>
		/// <returns>Verrundeter Betrag</returns>
		public static decimal Round(decimal Val)
		{
			return Round(Val, 2, RoundMode.Default);
		}

		/// <summary>
		/// Verrundet einen Betrag auf bis zu 28 Decimals.
		/// </summary>
		/// <param name="Val">Wert</param>
		/// <param name="Decimals">Nachkommastellen</param>
		/// <returns>Verrundetes decimal-Objekt</returns>
		public static decimal Round(decimal Val, int Decimals)
		{
			return Round(Val, Decimals, RoundMode.Default);
		}

		/// <summary>
		/// Verrundet einen Betrag auf bis zu 28 Decimals.
		/// </summary>
		/// <param name="Val">Wert</param>
		/// <param name="Decimals">Nachkommastellen</param>
		/// <param name="RoundMode">
		/// <see cref="WindowsControlLibrary.Misc.FMath.RoundMode"/>
		/// </param>
		/// <returns>Verrundetes decimal-Objekt</returns>
		public static decimal Round(decimal Val, int Decimals, RoundMode RoundMode)
		{
			// The minimum is fixed at one cent, so AtLeastOneCent only works with 2 places.
			// Round_1c with other Decimals throws here.
			if(RoundMode == RoundMode.AtLeastOneCent && Decimals != 2)
				throw new ArgumentException(Sprachtools.Translate("RoundMode.AtLeastOneCent darf nur mit 2 NKS verwendet werden"));

			// An exact 0 stays 0 and is not lifted to a cent.
			if(RoundMode == RoundMode.AtLeastOneCent && Val == 0)
				return 0;

			decimal RetVal;

			// Midpoints round away from zero: 2.345 gives 2.35 and -2.345 gives -2.35.
			RetVal = decimal.Round(Val, Decimals, MidpointRounding.AwayFromZero);

			// Dividing by 1 with 28 zero places strips trailing zeros from the scale, so 2.50
			// becomes 2.5. The value itself is unchanged.
			RetVal = RetVal / 1.0000000000000000000000000000M;

			// Example: 0.004 gives 0.01 and -0.004 gives -0.01.
			if(RoundMode == RoundMode.AtLeastOneCent && RetVal == 0)
			{
				if(Val < 0)
					RetVal = -0.01M;	
				else	
					RetVal = 0.01M;
			}

			return RetVal;
		}

		/// <summary>
		/// Diese Methode verrundet einen Betrag	auf zwei Stellen. Dabei wird die
		/// besondere Eigenschaft berücksichtigt, daß keine Beträge unter einem Cent
		/// zurückgeliefert werden. Als Ausnahme kann der Wert 0 zurückgeliefert werden.
		/// </summary>
		/// <param name="Val">Der zu verrundende Wert.</param>
		/// <returns>Das verrundete Ergebnis.</returns>
		public static decimal Round_1c(decimal Val)
		{
			return Round(Val, 2, RoundMode.AtLeastOneCent);
		}

		/// <summary>
		/// Diese Methode verrundet einen Betrag auf die gewünschte Anzahl Nachkommastellen.
		/// Dabei wird die besondere Eigenschaft berücksichtigt, daß keine Beträge unter einem
		/// Cent zurückgeliefert werden. Als Ausnahme kann der Wert 0 zurückgeliefert werden.
		/// </summary>
		/// <param name="Val">Der zu verrundende Wert.</param>
		/// <param name="Decimals">Die Anzahl, auf die der zu verrundende Wert runden soll.</param>
		/// <returns>Das verrundete Ergebnis.</returns>
		public static decimal Round_1c(decimal Val, int Decimals)
		{
			return Round(Val, Decimals, RoundMode.AtLeastOneCent);
		}

		/// <summary>
		/// Skonto errechnen
		/// </summary>
		public static decimal SkontoBerechnen(decimal Betrag, decimal Prozentsatz)
		{
			// Returns the discount amount, not the reduced total: 1000 at 2 gives 20.
			return Betrag * Prozentsatz / 100M;
		}

		/// <summary>
		/// Generische Clamp()-Methode - beschränkt einen Wert auf ein Minimum und ein Maximum
		/// (oder eigentlich 2 Limits, unabhängig voneinander von größer oder kleiner)
		/// </summary>
		/// <typeparam name="T">IComparable-Typ</typeparam>
		/// <param name="Val">Wert, der beschränkt werden soll</param>
		/// <param name="Limit1">Erste Grenze</param>
		/// <param name="Limit2">Zweite Grenze (auch gerne im reversen Fall  Limit2 &lt; Limit1)</param>
		/// <code><![CDATA[int a = FMath.Clamp(EinInt, 5, AndererInt);]]></code>
		/// <returns>Der geclampte Wert (auch hier: reversed, wenn Limit2 &lt;  Limit1)</returns>
		public static T Clamp<T>(this T Val, T Limit1, T Limit2)
		where T : IComparable<T>
		{
			int iCompLimit;
      
			// The limits may come in either order. Clamp(12, 5, 10) and Clamp(12, 10, 5) both give
			// 10, and Clamp(3, 10, 5) gives 5. Equal limits return that limit.
			iCompLimit = Limit2.CompareTo(Limit1);
      
			if (iCompLimit > 0)
			{
				if (Val.CompareTo(Limit2) >= 0)
				{
					return Limit2;
				}
        
				if (Val.CompareTo(Limit1) <= 0)
				{
					return Limit1;
				}
				return Val;
			}
			else
			{
				if (Val.CompareTo(Limit1) >= 0)
				{
					return Limit1;
				}

				if (Val.CompareTo(Limit2) <= 0)
				{
					return Limit2;
				}

				return Val;
			}
		}


		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------
		#region Safecast

		/// <summary>
		/// Generische Cast-Methode, die u.a. verwendet werden kann, um DBNulls durch n wegzutransformieren
		/// </summary>
		public static T Convert<T>(object O)
		{
			// null and DBNull map to default(T), for example 0 for decimal. Any other value is
			// unboxed by a direct cast, so a boxed int read as decimal throws
			// InvalidCastException.
			if (O == null || O is DBNull)
			{
				return default(T);
			}
			else
			{
				return (T) O;
			}
		}

		/// <summary>
		/// Generische Cast-Methode, die u.a. verwendet werden kann, um DBNulls durch n wegzutransformieren
		/// </summary>
		public static T Convert<T>(object O, T DefaultValue)
		{
			if (O == null || O is DBNull)
			{
				return DefaultValue;
			}
			else
			{
				return (T) O;
			}
		}

		#endregion
		
		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------
		#region LetztenZifferAbhacken

		/// <summary>
		/// Die folgende Funktion schneidet von dem uebergebenen decimal die <paramref name="Power" />-letzte Stelle "einfach" ab
		/// </summary>
		/// <example>
		///	D = 12.999; Power = 2  => Ergebnis 12.980
		///	D = 12.999; Power = 1  => Ergebnis 12.990
		///	D = 12.999; Power = 0  => Ergebnis 12.999
		///	D = -12.999; Power = 2  => Ergebnis -12.980
		///	D = -12.999; Power = 1  => Ergebnis -12.990
		///	D = -12.999; Power = 0  => Ergebnis -12.999
		/// wichtig: der Fall D = 12.999; Power = 3 ist nicht zulässig!!!
		///						es gibt 2 Nachkommastellen => "Power" darf max 2 betragen -> 2 -3 = -1 => was nicht geht!
		/// D = 12.780.999; Power = 6  => Ergebnis 12.780.980
		///	D = 12.780.999; Power = 5  => Ergebnis 12.780.990
		///	D = 12.780.999; Power = 0  => Ergebnis 12.780.999
		///	D = -12.780.999; Power = 6  => Ergebnis -12.780.980
		///	D = -12.780.999; Power = 5  => Ergebnis -12.780.990
		///	D = -12.780.999; Power = 0  => Ergebnis -12.780.999
		///	wichtig: der Fall D = 12.780.999; Power = 9 ist nicht zulässig!!!
		///						es gibt 2 Nachkommastellen = "Power" darf max 8 betragen -> 8 -9 = -1 => was nicht geht!
		///	Sonderfall:
		///	D = 0; Power = 0 => Ergebnis 0
		///	D = 0; Power = 1 => Ergebnis 0
		/// </example>
		public static decimal TruncateLastDigits(decimal D, int Power)
		{
			// Power must be 0 to 28.
			if (Power < 0 || Power > 28)
			{
				throw new ArgumentOutOfRangeException("Argument 'power' ist kleiner 0 oder größer 28.");
			}

			if (D == 0)
			{
				return D;
			}

			decimal DPositiv;
			bool DNegativ;
			decimal Grenze;
			decimal GrenzeMinusEins;
			decimal GrenzeMinusFuenfUndZwei;
			int AnzKuerzungen;
			int i;

			// falls die umgerechneten Zahlen zu rundungsfehlerbehaftet, denke dran:
			// V = -15.000,5 für il_power = 1 ist falsch!
			// V = -15.000.5 für il_power = 1 ist falsch!
			// V = -15.000 für il_power = 1 ist richtig
			// wird das decimal geadded, dann kommt -15.000 zurück.
			// D.h.  -15.000,5 wird auf -15.000 verrundet

			if (D < 0)
			{
				DNegativ = true;
				DPositiv = -D;
			}
			else
			{
				DNegativ = false;
				DPositiv = D;
			}

			Grenze = Math.Truncate((decimal) Math.Pow(10, Power));		//Power von Integer zu decimal konvertieren (decimalPower)
			GrenzeMinusEins = Grenze / 10;
			GrenzeMinusFuenfUndZwei = GrenzeMinusEins / 100000;
			AnzKuerzungen = 0;
			
			// At or above 10^Power, only the last integer digit is zeroed: 12345 with Power 2
			// gives 12340.
			if (DPositiv >= Grenze)
			{
				// Sonderfall: Wenn DPositiv über der Grenze liegt, dann wird einmal
				// durch 10 geteilt.
				DPositiv = DPositiv / 10;
				AnzKuerzungen = -1;
			}
			else
			{
				// Below 10^Power the value is scaled up by 10 until it reaches 10^(Power-1), at
				// most Power-1 times, then truncated and scaled back. This keeps Power leading
				// digits: 1.2345 with Power 3 gives 1.23.
				for (i = 0; i < (Power - 1); i++)
				{
					if (DPositiv < GrenzeMinusEins)
					{
						if ((DPositiv < GrenzeMinusFuenfUndZwei) && (i + 5) < (Power - 1))
						{
							// Far below the limit, the value is scaled by 10^6 in one step. i
							// advances 5 here plus 1 from the loop, matching the 6 added to
							// AnzKuerzungen.
							DPositiv = DPositiv * 1000000;
							AnzKuerzungen = AnzKuerzungen + 6;
							i = i + 5;
						}
						else
						{
							DPositiv = DPositiv * 10;
							AnzKuerzungen = AnzKuerzungen + 1;
						}
					}
				}
			}

			// Falls die Zahl negativ ist, wird's nun mit einem Minuszeichen versehen
			if (DNegativ)
			{
				DPositiv = decimal.Negate(Math.Truncate(DPositiv));		//Truncate (Abhacken der Nachkommastellen) beim Gegenteiligen Ziel ist kritisch-egal
			}
			else
			{
				DPositiv = Math.Truncate(DPositiv);
			}

			//Falls die Zahl auf 0 gesetzt werden soll, und nur das Minuszeichen übrig bleibt, rückabwickeln.
			if (DPositiv == 0)
			{
				return DPositiv;
			}

			// unter .net wird es noch fehlerbehafteter ...
			if (AnzKuerzungen == -1)
			{
				DPositiv = DPositiv * 10;
			}
			else
			{
				for (i = 0; i < AnzKuerzungen; i++)
				{
					// Mirrors the scaling: 10^6 steps while more than five remain, so the factors
					// undo exactly what was multiplied.
					if ((AnzKuerzungen - i) > 5)
					{
						DPositiv = DPositiv / 1000000;
						i = i + 5;
					}
					else
					{
						DPositiv = DPositiv / 10;
					}
				}
			}
			
			return DPositiv;
		}
		
		#endregion

		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------
		#region VKVonMarge

		/// <summary>
		/// VK aus EK und Marge berechnen
		/// </summary>
		public static decimal VkVonMarge(decimal EK, decimal Marge)   // VK = ( EK * (-100) ) / (Marge-100)
		{
			// Inverse of Marge: EK 80 and Marge 20 give 100. A Marge of 100 divides by zero.
			return (EK * -100) / (Marge-100);
		}

		#endregion

		/// <summary>
		/// Compares, for each value, the larger of its integer digit count and its fractional digit
		/// count. Returns true if Wert1's is at least Wert2's. Example: 12.5 vs 3.25 gives 2 vs 2,
		/// so true. Trailing zeros in the scale count, so 1.50 has 2 places.
		/// </summary>
		public static bool Wert1GenauerWert2(decimal Wert1, decimal Wert2)
		{
			int iNKSWert1 = 0;
			int iNKSWert2 = 0;
			int iAnzahlVorkommasteller = 0;
			int iAnzahlNachkommasteller = 0;

			// Die Anzahl an Vorkommastellen ermitteln 
			iAnzahlVorkommasteller = Math.Abs(Math.Truncate(Wert1)).ToString() == "0" ? 0 : Math.Abs(Math.Truncate(Wert1)).ToString().Length;
			iAnzahlNachkommasteller = Math.Abs(Wert1 % 1).ToString().Length - 2;
			if(iAnzahlNachkommasteller < 0)
				iAnzahlNachkommasteller = 0;			
			
			// Die maximale Anzahl an Stellen ermitteln 
			iNKSWert1 = iAnzahlVorkommasteller >= iAnzahlNachkommasteller ? iAnzahlVorkommasteller : iAnzahlNachkommasteller;

			// Die Anzahl an Vorkommastellen ermitteln 
			iAnzahlVorkommasteller = Math.Abs(Math.Truncate(Wert2)).ToString() == "0" ? 0 : Math.Abs(Math.Truncate(Wert2)).ToString().Length;
			iAnzahlNachkommasteller = Math.Abs(Wert2 % 1).ToString().Length - 2;
			if(iAnzahlNachkommasteller < 0)
				iAnzahlNachkommasteller = 0;			
			
			// Die maximale Anzahl an Stellen ermitteln 
			iNKSWert2 = iAnzahlVorkommasteller >= iAnzahlNachkommasteller ? iAnzahlVorkommasteller : iAnzahlNachkommasteller;

			return iNKSWert1 >= iNKSWert2;
		}
	}
}
