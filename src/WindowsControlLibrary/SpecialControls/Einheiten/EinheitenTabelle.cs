/*
 * Keeps one shared, lazily built table of units of measure loaded from the ppseinheit database
 * table and answers lookups by ID, symbol, name or category against it. GetEinheiten creates the
 * instance on first use, and Reload and GetKubikmeter replace it with a freshly loaded one. The
 * static fields aktEinheitenliste, emtypEinheit and stückEinheit cache results across calls, so
 * all static lookups share that state. GetKubikmeter can also create and save a cubic-metre unit
 * when the data has none.
 */
using DatabaseLibrary.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
	public class EinheitenTabelle : IEnumerable
	{
		/// <summary>
		/// Shared instance created by GetEinheiten and replaced by Reload or the reload in
		/// GetKubikmeter.
		/// </summary>
		private static EinheitenTabelle aktEinheitenliste;
		private static Einheit emtypEinheit;
		private static Einheit stückEinheit;
		/// <summary>
		/// IDs passed to GetEinheitByID, as StückEinheit does with STÜCK.
		/// </summary>
		public const int DEZIMETER = 5;
		public const int DUTZEND = 33;
		public const int GRAMM = 18;
		public const int HEKTAR = 24;
		public const int HEKTOLITER = 30;
		public const int JAHR = 15;
		public const int KILOGRAMM = 19;
		public const int KILOMETER = 7;
		public const int LITER = 29;
		public const int MEGALITER = 31;
		public const int METER = 6;
		public const int MIKROGRAMM = 16;
		public const int MIKROLITER = 27;
		public const int MIKROMETER = 2;
		public const int MIKROSEKUNDE = 9;
		public const int MILLIGRAMM = 17;
		public const int MILLILITER = 28;
		public const int MILLIMETER = 3;
		public const int MILLISEKUNDE = 10;
		public const int MINUTE = 12;
		public const int NANOLITER = 26;
		public const int NANOMETER = 1;
		public const int NANOSEKUNDE = 8;
		public const int QUADRATKILOMETER = 25;
		public const int QUADRATMETER = 23;
		public const int QUADRATMILLIMETER = 21;
		public const int QUADRATZENTIMETER = 22;
		public const int SEKUNDE = 11;
		public const int STÜCK = 32;
		public const int STUNDE = 13;
		public const int TAG = 14;
		public const int TONNE = 20;
		public const int ZENTIMETER = 4;
		/// <summary>
		/// Units keyed by their ID; the constructor adds them and AddEinheit and RemoveEinheit
		/// change them.
		/// </summary>
		private ZDictionary<int, Einheit> einheitenDictionary = new ZDictionary<int, Einheit>();

		private EinheitenTabelle()
		{
			// Without a current user nothing is read, so the table stays empty and every lookup
			// finds nothing.
			if (User.Current != null)
			{
				using (var resultReaderEx = User.Current.Datenbankverbindung.getResultReaderEx("SELECT * FROM ppseinheit ORDER BY KategorieID,fpFaktor,aBez"))
				{
					einheitenDictionary.Clear();
					while (resultReaderEx.Read())
					{
						var einheit = new Einheit(this, resultReaderEx);
						einheitenDictionary.Add(einheit.ID, einheit);
						// Only the first system-owned unit with an empty name is kept as the empty
						// unit, and an already set value is never overwritten.
						if (emtypEinheit == null && einheit.SystemEigen && einheit.Bezeichnung == "")
						{
							emtypEinheit = einheit;
						}
					}
				}
			}
		}

		public static Einheit LeereEinheit
		{
			get
			{
				// Falls back to the first standard unit with an empty name when loading found no
				// system-owned one; the result stays null if neither exists.
				if (emtypEinheit == null)
				{
					foreach (var einheit in GetAllEinheiten())
					{
						if (einheit.StandardEinheit && einheit.Bezeichnung == "")
						{
							emtypEinheit = einheit;
							break;
						}
					}
				}
				return emtypEinheit;
			}
		}

		public static Einheit StückEinheit => stückEinheit ?? (stückEinheit = GetEinheitByID(STÜCK));

		public void AddEinheit(Einheit Einheit)
		{
			// Uses the indexer, so an existing ID is replaced instead of raising a duplicate-key
			// error.
			einheitenDictionary[Einheit.ID] = Einheit;
		}

		public IEnumerator GetEnumerator()
		{
			return einheitenDictionary.Values.GetEnumerator();
		}

		public void RemoveEinheit(Einheit Einheit)
		{
			einheitenDictionary.Remove(Einheit.ID);
		}

		public static List<Einheit> GetAllEinheiten()
		{
			var einheitList = new List<Einheit>();
			foreach (Einheit einheit in GetEinheiten())
			{
				einheitList.Add(einheit);
			}
			return einheitList;
		}

		public static EinheitenTabelle GetEinheiten()
		{
			return aktEinheitenliste ?? (aktEinheitenliste = new EinheitenTabelle());
		}

		public static Einheit GetEinheitByBezeichnung(string Bezeichnung)
		{
			foreach (Einheit einheit in GetEinheiten())
			{
				// Checked inside the loop, so a blank or "*" name returns null at the first unit,
				// and an empty table returns null through the final line.
				if (Bezeichnung.Trim() == "" || Bezeichnung == "*")
				{
					return null;
				}
				// For each unit, symbols are tried first, then singular names, then plural names,
				// all compared after ToLower, so "KG" matches a symbol "kg".
				foreach (string zeichen in einheit.Einheitenzeichen_Liste)
				{
					if (zeichen.ToLower() == Bezeichnung.ToLower())
					{
						return einheit;
					}
				}
				foreach (string einzahl in einheit.Bezeichnung_Liste)
				{
					if (einzahl.ToLower() == Bezeichnung.ToLower())
					{
						return einheit;
					}
				}
				foreach (string mehrzahl in einheit.Bezeichnung_Mehrzahl_Liste)
				{
					if (mehrzahl.ToLower() == Bezeichnung.ToLower())
					{
						return einheit;
					}
				}
			}
			return null;
		}

		public static Einheit GetEinheitByID(int ID)
		{
			var einheit = GetEinheiten().einheitenDictionary[ID];
			// A null result throws only when the ID passes IsValidID; for other IDs null is
			// returned.
			if (einheit == null && DatensatzToolkit.IsValidID(ID))
			{
				throw new ArgumentException(Sprachtools.Translate("Einheit nicht gefunden."));
			}
			return einheit;
		}

		public static Einheit GetEinheitByID(int ID, bool NoException)
		{
			var einheit = GetEinheiten().einheitenDictionary[ID];
			// Same as the overload above, except that NoException true always returns the possibly
			// null result.
			if (einheit == null && !NoException && DatensatzToolkit.IsValidID(ID))
			{
				throw new ArgumentException(Sprachtools.Translate("Einheit nicht gefunden."));
			}
			return einheit;
		}

		public static Einheit GetEinheitByMatchCode(string Code)
		{
			foreach (Einheit einheit in GetEinheiten())
			{
				// The symbol is compared case-sensitively, the name case-insensitively.
				if (string.Compare(einheit.Einheitenzeichen, Code, false) == 0 || string.Compare(einheit.Bezeichnung, Code, true) == 0)
				{
					return einheit;
				}
			}
			return null;
		}

		public static Einheit GetEinheitByMatchCode(string Code, out WaWiEinheitModus Modus)
		{
			foreach (Einheit einheit in GetEinheiten())
			{
				if (string.Compare(einheit.Einheitenzeichen, Code, false) == 0)
				{
					Modus = WaWiEinheitModus.Einheitenzeichen;
					return einheit;
				}
				if (string.Compare(einheit.Bezeichnung, Code, true) == 0)
				{
					Modus = WaWiEinheitModus.Bezeichnung;
					return einheit;
				}
				if (string.Compare(einheit.Bezeichnung_Mehrzahl, Code, true) == 0)
				{
					Modus = WaWiEinheitModus.Bezeichnung_MZ;
					return einheit;
				}
			}
			// The out value must be assigned before the throw, so it is set even though no unit
			// matched.
			Modus = WaWiEinheitModus.Bezeichnung;
			throw new ArgumentException(Sprachtools.Translate(" Einheit nicht gefunden: ") + Code);
		}

		public static Einheit GetEinheitByMatchCodeAndNothingMore(string Code)
		{
			foreach (Einheit einheit in GetEinheiten())
			{
				if (string.Compare(einheit.Einheitenzeichen, Code, false) == 0)
				{
					return einheit;
				}
			}
			return null;
		}

		public static List<Einheit> GetEinheitenByKategorie(EinheitKategorie E)
		{
			if (E == null)
			{
				return GetAllEinheiten();
			}
			var einheitList = new List<Einheit>();
			foreach (Einheit einheit in GetEinheiten())
			{
				if (einheit.Kategorie.Equals(E))
				{
					einheitList.Add(einheit);
				}
			}
			return einheitList;
		}

		public static List<Einheit> GetEinheitenByKategorie(EinheitenTabelle EhTabelle, EinheitKategorie E)
		{
			if (E == null)
			{
				// A null category returns every unit from the shared table, not from EhTabelle.
				return GetAllEinheiten();
			}
			var einheitList = new List<Einheit>();
			foreach (Einheit einheit in EhTabelle)
			{
				if (einheit.Kategorie.Equals(E))
				{
					einheitList.Add(einheit);
				}
			}
			return einheitList;
		}

		public static Einheit GetKubikmeter()
		{
			// The first pass searches the loaded units; if neither a "m³" unit nor a volume unit
			// "kl" is found, the table is reloaded from the database and searched a second time.
			for (int i = 0; i < 2; i++)
			{
				foreach (var einheit in GetEinheiten().einheitenDictionary.Values)
				{
					if (einheit.Einheitenzeichen == "m³")
					{
						return einheit;
					}
				}
				foreach (var einheit2 in GetEinheiten().einheitenDictionary.Values)
				{
					if (einheit2.Einheitenzeichen == "kl" && einheit2.Kategorie == EinheitKategorie.Volumen)
					{
						return einheit2;
					}
				}
				if (i == 0)
				{
					aktEinheitenliste = new EinheitenTabelle();
				}
			}
			var einheit3 = new Einheit(aktEinheitenliste)
			{
				Faktor = 1000m / GetEinheitByID(LITER).Faktor,
				Bezeichnung = Sprachtools.Translate("Kubikmeter"),
				Einheitenzeichen = "m³",
				Kategorie = EinheitKategorie.Volumen
			};
			einheit3.Save();
			return einheit3;
		}

		public static Einheit GetStandardEinheit(EinheitKategorie E)
		{
			// Returns the first unit of the category flagged StandardEinheit, or null if none is
			// flagged; a null category searches all units.
			foreach (var einheit in GetEinheitenByKategorie(E))
			{
				if (einheit.StandardEinheit)
				{
					return einheit;
				}
			}
			return null;
		}

		public static void Reload()
		{
			// Replaces only the table; the cached empty and piece units are kept as they are.
			aktEinheitenliste = new EinheitenTabelle();
		}
	}
}
