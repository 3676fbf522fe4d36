/*
 * Wraps each BelegTyp value in a shared static instance that carries a translated singular label,
 * a plural label and a grammatical gender code. These instances are built once, when the type is
 * initialized. Lookups go through the EnumWrapper base by numeric ID, or by matching the enum
 * member name, with AlleBelege as the fallback. GetEKBelege and GetVKBelege filter GetValues
 * through the BelegTypen purchase and sales checks and drop a few types, and QuickSortAlphabetisch
 * orders such a selection by plural label. The gender code picks the article and adjective forms
 * that EinString and NeuString return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
	public class BelegTypenEnum : Base.EnumWrapper
	{
		/// <summary>
		/// The stored plural already went through Sprachtools.Translate at construction; each read
		/// passes it through Sprachtools.TranslateVar again instead of caching the result.
		/// </summary>
		public string Plural
		{
			get { return Sprachtools.TranslateVar(plural); }
		}

		/// <summary>
		/// Picks the accusative indefinite article from the gender code: 'm' gives "einen", 'f'
		/// gives "eine", and any other code, such as the 's' of Angebot, falls through to "ein";
		/// the word is translated on every read.
		/// </summary>
		public string EinString
		{
			get
			{
				if (gender == 'm')
					return Sprachtools.Translate("einen");
				else if (gender == 'f')
					return Sprachtools.Translate("eine");
				else // von Neutrum
					return Sprachtools.Translate("ein");
			}
		}

		/// <summary>
		/// Same gender switch for the inflected adjective: 'm' gives "neuen", 'f' gives "neue", and
		/// everything else gives "neues".
		/// </summary>
		public string NeuString
		{
			get
			{
				if (gender == 'm')
					return Sprachtools.Translate("neuen");
				else if (gender == 'f')
					return Sprachtools.Translate("neue");
				else // von Neutrum
					return Sprachtools.Translate("neues");
			}
		}

		/// <summary>
		/// Casting the base ID back to the enum works because the constructor passes (int)Typ as
		/// that ID.
		/// </summary>
		public BelegTyp BelegTyp
		{
			get { return (BelegTyp)ID; }
		}

		/// <summary>
		/// 'm' and 'f' select masculine and feminine forms in EinString and NeuString; any other
		/// character is handled as neuter.
		/// </summary>
		char gender;
		/// <summary>
		/// Plural label as returned by Sprachtools.Translate during type initialization; it is also
		/// the sort key of QuickSortAlphabetisch.
		/// </summary>
		string plural;

		/// <summary>
		/// Private, so the static readonly fields below are the only instances; the enum value
		/// becomes the base ID and Bez the singular label.
		/// </summary>
		private BelegTypenEnum(BelegTyp Typ, string Bez,string Plural, char Gender) : base((int)Typ, Bez)
		{
			plural = Plural;
			gender = Gender;
		}

		/// <summary>
		/// Forwards the enum's integer value to the int overload, so both overloads share one
		/// lookup.
		/// </summary>
		public static BelegTypenEnum GetByID(BelegTyp Typ)
		{
			return GetByID((int)Typ);
		}

		/// <summary>
		/// Resolves through the EnumWrapper lookup for this type; the as cast yields null if that
		/// lookup returns null or an object of another type.
		/// </summary>
		public static BelegTypenEnum GetByID(int Val)
		{
			return EnumWrapper.GetByID(typeof(BelegTypenEnum), Val) as BelegTypenEnum;
		}

		/// <summary>
		/// Compares against the enum member name, not the field name or label, with case-sensitive
		/// ordinal equality. For example, "RüstscheinWR" finds the RüstscheinRA field, while
		/// "rüstscheinwr" or null fall back to AlleBelege.
		/// </summary>
		public static BelegTypenEnum GetByBelegtyp(string Belegtyp)
		{
			foreach (BelegTypenEnum bet in GetValues())
			{
				if (bet.BelegTyp.ToString() == Belegtyp)
					return bet;
			}
			// Unmatched input, including null, gets the Unknown entry rather than null.
			return AlleBelege;
		}

		/// <summary>
		/// Contents and order come from EnumWrapper.GetValues; the as cast gives null unless that
		/// result is a BelegTypenEnum[].
		/// </summary>
		public static BelegTypenEnum[] GetValues()
		{
			return EnumWrapper.GetValues(typeof(BelegTypenEnum)) as BelegTypenEnum[];
		}

		/// <summary>
		/// Keeps the entries that BelegTypen.IsEinkaufbeleg accepts, in GetValues order, and
		/// returns an empty array when none qualify.
		/// </summary>
		public static BelegTypenEnum[] GetEKBelege()
		{
			List<BelegTypenEnum> l = new List<BelegTypenEnum>();
			foreach (BelegTypenEnum bet in GetValues())
			{
				if (BelegTypen.IsEinkaufbeleg(bet.BelegTyp) && bet.ID!= (int)BelegTyp.EinlagerungKBS && bet.ID != (int)BelegTyp.EinlagerungWR) // nur um Einlagerungen rauszuhalten
					l.Add(bet);
			}
			return l.ToArray();
		}

		/// <summary>
		/// Mirrors GetEKBelege for sales types via BelegTypen.IsVerkaufbeleg, keeping GetValues
		/// order.
		/// </summary>
		public static BelegTypenEnum[] GetVKBelege()
		{
			List<BelegTypenEnum> l = new List<BelegTypenEnum>();
			foreach (BelegTypenEnum bet in GetValues())
			{
				if (BelegTypen.IsVerkaufbeleg(bet.BelegTyp) && bet.ID != (int)BelegTyp.Angebot && bet.ID != (int)BelegTyp.AbrufAuftrag) // nur um Angebote und Abrufaufträge rauszuhalten
					l.Add(bet);
			}
			return l.ToArray();
		}

		/// <summary>
		/// Copies the array into a new list first, so the caller's array is never reordered; a null
		/// array makes AddRange throw ArgumentNullException.
		/// </summary>
		public static BelegTypenEnum[] QuickSortArrayAlphabetisch(BelegTypenEnum[] Input)
		{
			List<BelegTypenEnum> l = new List<BelegTypenEnum>();
			l.AddRange(Input);
			return QuickSortAlphabetisch(l).ToArray();
		}

		/// <summary>
		/// Three-way quicksort on Plural, using string.Compare with ignoreCase set, which compares
		/// under the current culture. Entries with equal plurals, such as the two Gutschriften
		/// entries, land in lEquals in their input order. A list of fewer than two items comes back
		/// as the same list object; larger inputs yield a new list and leave Input unchanged.
		/// </summary>
		public static List<BelegTypenEnum> QuickSortAlphabetisch(List<BelegTypenEnum> Input)
		{
			if (Input.Count < 2)
				return Input;
			List<BelegTypenEnum> lLess = new List<BelegTypenEnum>();
			List<BelegTypenEnum> lEquals = new List<BelegTypenEnum>();
			List<BelegTypenEnum> lGreater = new List<BelegTypenEnum>();
			// Middle element as pivot (Count >> 1 is Count / 2). With plurals Rechnungen,
			// Angebote, Gutschriften the pivot is Angebote: lLess stays empty and lGreater holds
			// Rechnungen, Gutschriften. Sorting that pair with pivot Gutschriften gives Angebote,
			// Gutschriften, Rechnungen.
			string p = Input[Input.Count >> 1].Plural;
			for (int i = 0; i < Input.Count; i++)
			{
				int n = string.Compare(Input[i].Plural, p, true);
				if (n < 0)
					lLess.Add(Input[i]);
				else if (n > 0)
					lGreater.Add(Input[i]);
				else
					lEquals.Add(Input[i]);
			}
			// The pivot's group always goes to lEquals, so each recursive call gets a strictly
			// smaller list and the recursion ends; the Count > 1 checks only skip calls that would
			// return the list unchanged.
			if (lLess.Count > 1)
				lLess = QuickSortAlphabetisch(lLess);
			// Appending the equal group and then the greater group to lLess builds the ascending
			// result in place.
			lLess.AddRange(lEquals);
			if (lGreater.Count > 1)
				lGreater = QuickSortAlphabetisch(lGreater);
			lLess.AddRange(lGreater);
			return lLess;
		}


		/// <summary>
		/// Static initializers run once, in declaration order, during type initialization, so each
		/// Sprachtools.Translate call below happens only then. AlleBelege is the fallback of
		/// GetByBelegtyp; its singular label is "Unbekannt" while its plural is "Alle Belege".
		/// </summary>
		public static readonly BelegTypenEnum AlleBelege = new BelegTypenEnum(BelegTyp.Unknown, Sprachtools.Translate("Unbekannt"), Sprachtools.Translate("Alle Belege"), 'f');
		public static readonly BelegTypenEnum Abrufbestellung = new BelegTypenEnum(BelegTyp.AbrufBestellung, Sprachtools.Translate("Abrufbestellung"), Sprachtools.Translate("Abrufbestellungen"), 'f');
		public static readonly BelegTypenEnum Beistelllieferschein = new BelegTypenEnum(BelegTyp.Beistelllieferschein, Sprachtools.Translate("Beistelllieferschein"), Sprachtools.Translate("Beistelllieferscheine"), 'm');
		public static readonly BelegTypenEnum Bestellung = new BelegTypenEnum(BelegTyp.Bestellung, Sprachtools.Translate("Bestellung"), Sprachtools.Translate("Bestellungen"), 'f');
		/// <summary>
		/// Eingangsgutschrift and Ausgangsgutschrift share the labels Gutschrift and Gutschriften,
		/// as the two Rechnung entries do; only their BelegTyp value tells them apart.
		/// </summary>
		public static readonly BelegTypenEnum Eingangsgutschrift = new BelegTypenEnum(BelegTyp.GutschriftEK, Sprachtools.Translate("Gutschrift"), Sprachtools.Translate("Gutschriften"), 'f');
		public static readonly BelegTypenEnum Eingangsrechnung = new BelegTypenEnum(BelegTyp.Eingangsrechnung, Sprachtools.Translate("Rechnung"), Sprachtools.Translate("Rechnungen"), 'f');
		public static readonly BelegTypenEnum Einlagerung = new BelegTypenEnum(BelegTyp.Einlagerung, Sprachtools.Translate("Einlagerung"), Sprachtools.Translate("Einlagerungen"), 'f');
		public static readonly BelegTypenEnum Preisanfrage = new BelegTypenEnum(BelegTyp.Preisanfrage, Sprachtools.Translate("Preisanfrage"), Sprachtools.Translate("Preisanfragen"), 'f');
		public static readonly BelegTypenEnum Proformarechnung = new BelegTypenEnum(BelegTyp.ProformarechnungEK, Sprachtools.Translate("Proformarechnung"), Sprachtools.Translate("Proformarechnungen"), 'f');
		/// <summary>
		/// The HB and FB variants also share their labels and gender, so only their IDs distinguish
		/// them.
		/// </summary>
		public static readonly BelegTypenEnum RückgabeauftragHB = new BelegTypenEnum(BelegTyp.RückgabeauftragHB, Sprachtools.Translate("Rückgabeauftrag"), Sprachtools.Translate("Rückgabeaufträge"), 'm');
		public static readonly BelegTypenEnum RückgabeauftragFB = new BelegTypenEnum(BelegTyp.RückgabeauftragFB, Sprachtools.Translate("Rückgabeauftrag"), Sprachtools.Translate("Rückgabeaufträge"), 'm');
		public static readonly BelegTypenEnum RüstscheinRA = new BelegTypenEnum(BelegTyp.RüstscheinWR, Sprachtools.Translate("Rüstschein WG"), Sprachtools.Translate("Rüstscheine WG"), 'm');
		public static readonly BelegTypenEnum RüstscheinLB = new BelegTypenEnum(BelegTyp.RüstscheinLBS, Sprachtools.Translate("Rüstschein LB"), Sprachtools.Translate("Rüstscheine LB"), 'm');
		public static readonly BelegTypenEnum Stornobestellung = new BelegTypenEnum(BelegTyp.Stornobestellung, Sprachtools.Translate("Stornierung"), Sprachtools.Translate("Stornierungen"), 'f');
		public static readonly BelegTypenEnum VerbrauchsmeldungLKL = new BelegTypenEnum(BelegTyp.VerbrauchsmeldungLKL, Sprachtools.Translate("Konsignationsverbrauch"), Sprachtools.Translate("Konsignationsverbräuche"), 'm');
		public static readonly BelegTypenEnum VerbrauchsmeldungLBS = new BelegTypenEnum(BelegTyp.VerbrauchsmeldungLBS, Sprachtools.Translate("Verbrauchsmeldung"), Sprachtools.Translate("Verbrauchsmeldungen"), 'f');
		public static readonly BelegTypenEnum VerschrottungEK = new BelegTypenEnum(BelegTyp.VerschrottungEK, Sprachtools.Translate("Verschrottung"), Sprachtools.Translate("Verschrottungen"), 'f');
		public static readonly BelegTypenEnum VorlageBelegEK = new BelegTypenEnum(BelegTyp.VorlageBelegEK, Sprachtools.Translate("Vorlagebeleg"), Sprachtools.Translate("Vorlagebelege"), 'm');
		public static readonly BelegTypenEnum Wareneingang = new BelegTypenEnum(BelegTyp.Wareneingang, Sprachtools.Translate("Wareneingang"), Sprachtools.Translate("Wareneingänge"), 'm');
		public static readonly BelegTypenEnum Warenrückgabe = new BelegTypenEnum(BelegTyp.Warenrückgabe, Sprachtools.Translate("Warenrückgabe"), Sprachtools.Translate("Warenrückgaben"), 'f');
		public static readonly BelegTypenEnum Abrufauftrag = new BelegTypenEnum(BelegTyp.AbrufAuftrag, Sprachtools.Translate("Abrufauftrag"), Sprachtools.Translate("Abrufaufträge"), 'm');
		public static readonly BelegTypenEnum AbrufKKL = new BelegTypenEnum(BelegTyp.AbrufKKL, Sprachtools.Translate("Abruf KKL"), Sprachtools.Translate("Abrufe KKL"), 'm');
		/// <summary>
		/// 's' is neither 'm' nor 'f', so Angebot gets the neuter forms "ein" and "neues".
		/// </summary>
		public static readonly BelegTypenEnum Angebot = new BelegTypenEnum(BelegTyp.Angebot, Sprachtools.Translate("Angebot"), Sprachtools.Translate("Angebote"), 's');
		public static readonly BelegTypenEnum Auftrag = new BelegTypenEnum(BelegTyp.Auftrag, Sprachtools.Translate("Auftrag"), Sprachtools.Translate("Aufträge"), 'm');
		public static readonly BelegTypenEnum Ausgangsgutschrift = new BelegTypenEnum(BelegTyp.GutschriftVK, Sprachtools.Translate("Gutschrift"), Sprachtools.Translate("Gutschriften"), 'f');
		public static readonly BelegTypenEnum Ausgangsrechnung = new BelegTypenEnum(BelegTyp.Ausgangsrechnung, Sprachtools.Translate("Rechnung"), Sprachtools.Translate("Rechnungen"), 'f');
		public static readonly BelegTypenEnum Beistelleingang = new BelegTypenEnum(BelegTyp.Beistelleingang, Sprachtools.Translate("Beistelleingang"), Sprachtools.Translate("Beistelleingänge"), 'm');
		public static readonly BelegTypenEnum EinlagerungKBS = new BelegTypenEnum(BelegTyp.EinlagerungKBS, Sprachtools.Translate("Einlagerung KB"), Sprachtools.Translate("Einlagerungen KB"), 'f');
		public static readonly BelegTypenEnum EinlagerungWR = new BelegTypenEnum(BelegTyp.EinlagerungWR, Sprachtools.Translate("Einlagerung WN"), Sprachtools.Translate("Einlagerungen WN"), 'f');
		public static readonly BelegTypenEnum Kassenbon = new BelegTypenEnum(BelegTyp.Kassenbon, Sprachtools.Translate("Kassenbon"), Sprachtools.Translate("Kassenbons"), 'f');
		public static readonly BelegTypenEnum Lieferschein = new BelegTypenEnum(BelegTyp.Lieferschein, Sprachtools.Translate("Lieferschein"), Sprachtools.Translate("Lieferscheine"), 'm');
		public static readonly BelegTypenEnum RücknahmeauftragHB = new BelegTypenEnum(BelegTyp.RücknahmeauftragHB, Sprachtools.Translate("Rücknahmeauftrag"), Sprachtools.Translate("Rücknahmeaufträge"), 'm');
		public static readonly BelegTypenEnum RücknahmeauftragFB = new BelegTypenEnum(BelegTyp.RücknahmeauftragFB, Sprachtools.Translate("Rücknahmeauftrag"), Sprachtools.Translate("Rücknahmeaufträge"), 'm');
		public static readonly BelegTypenEnum Rüstschein = new BelegTypenEnum(BelegTyp.Rüstschein, Sprachtools.Translate("Rüstschein"), Sprachtools.Translate("Rüstscheine"), 'm');
		/// <summary>
		/// Shares the Stornierung labels with Stornobestellung but is masculine, so EinString gives
		/// "einen" here and "eine" there.
		/// </summary>
		public static readonly BelegTypenEnum Stornoauftrag = new BelegTypenEnum(BelegTyp.Stornoauftrag, Sprachtools.Translate("Stornierung"), Sprachtools.Translate("Stornierungen"), 'm');
		public static readonly BelegTypenEnum VerbrauchsmeldungKBS = new BelegTypenEnum(BelegTyp.VerbrauchsmeldungKBS, Sprachtools.Translate("Verbrauchsmeldung"), Sprachtools.Translate("Verbrauchsmeldungen"), 'f');
		public static readonly BelegTypenEnum VerschrottungVK = new BelegTypenEnum(BelegTyp.VerschrottungVK, Sprachtools.Translate("Verschrottung"), Sprachtools.Translate("Verschrottungen"), 'f');
		public static readonly BelegTypenEnum VorlageBelegVK = new BelegTypenEnum(BelegTyp.VorlageBelegVK, Sprachtools.Translate("Vorlagebeleg"), Sprachtools.Translate("Vorlagebelege"), 'm');
		public static readonly BelegTypenEnum VKProformarechnung = new BelegTypenEnum(BelegTyp.ProformarechnungVK, Sprachtools.Translate("Proformarechnung"), Sprachtools.Translate("Proformarechnungen"), 'f');
		public static readonly BelegTypenEnum Warenrücknahme = new BelegTypenEnum(BelegTyp.Warenrücknahme, Sprachtools.Translate("Warenrücknahme"), Sprachtools.Translate("Warenrücknahmen"), 'f');

	}
}
