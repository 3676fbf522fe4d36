/*
 * Holds one static instance per document type, with the same entries as BelegTypenEnum but with
 * the German labels written as literals instead of passed through Sprachtools, so the text does
 * not depend on any translation state. Each instance hands its BelegTyp value to the EnumWrapper
 * base as ID. Instances are found by that ID, either directly or through the BelegTyp overload,
 * which converts and delegates. Entries can share the same label text, so the ID is the only
 * reliable way to tell them apart.
 */
namespace WindowsControlLibrary.Belege
{
	/// <summary>
	/// Die Belegtypen in Deutsch (ohne Sprachtranslation)
	/// </summary>
	public class BelegTypenEnumDeutsch : Base.EnumWrapper
	{

		/// <summary>
		/// Gender code in the same notation as BelegTypenEnum ('m', 'f', and 's' for Angebot);
		/// readonly, so fixed at construction.
		/// </summary>
		readonly char gender;
		/// <summary>
		/// Plural label kept exactly as the German literal passed in.
		/// </summary>
		readonly string plural;

		/// <summary>
		/// Private, so only the static fields below create instances; each passes its BelegTyp
		/// value as ID and Bez as label to the base.
		/// </summary>
		private BelegTypenEnumDeutsch(BelegTyp Typ, string Bez, string Plural, char Gender) : base((int)Typ, Bez)
		{
			plural = Plural;
			gender = Gender;
		}

		/// <summary>
		/// Converts the enum to its integer value and delegates to the int overload, so both
		/// overloads share the same lookup.
		/// </summary>
		public static BelegTypenEnumDeutsch GetByID(BelegTyp Typ)
		{
			return GetByID((int)Typ);
		}

		/// <summary>
		/// Searches only among BelegTypenEnumDeutsch instances; the as cast returns null if the
		/// base result is null or of another type.
		/// </summary>
		public static BelegTypenEnumDeutsch GetByID(int Val)
		{
			return Base.EnumWrapper.GetByID(typeof(BelegTypenEnumDeutsch), Val) as BelegTypenEnumDeutsch;
		}

		/// <summary>
		/// Initializers run once, in declaration order, during type initialization, and the strings
		/// are used as written. The Unknown entry has the singular "Unbekannt" but the plural "Alle
		/// Belege".
		/// </summary>
		public static readonly BelegTypenEnumDeutsch AlleBelege = new BelegTypenEnumDeutsch(BelegTyp.Unknown, "Unbekannt", "Alle Belege", 'f');
		public static readonly BelegTypenEnumDeutsch Abrufbestellung = new BelegTypenEnumDeutsch(BelegTyp.AbrufBestellung, "Abrufbestellung", "Abrufbestellungen", 'f');
		public static readonly BelegTypenEnumDeutsch Beistelllieferschein = new BelegTypenEnumDeutsch(BelegTyp.Beistelllieferschein, "Beistelllieferschein", "Beistelllieferscheine", 'm');
		public static readonly BelegTypenEnumDeutsch Bestellung = new BelegTypenEnumDeutsch(BelegTyp.Bestellung, "Bestellung", "Bestellungen", 'f');
		/// <summary>
		/// The Gutschrift and Rechnung labels repeat for the purchase and sales variants, so two
		/// entries can show identical text while their IDs differ.
		/// </summary>
		public static readonly BelegTypenEnumDeutsch Eingangsgutschrift = new BelegTypenEnumDeutsch(BelegTyp.GutschriftEK, "Gutschrift", "Gutschriften", 'f');
		public static readonly BelegTypenEnumDeutsch Eingangsrechnung = new BelegTypenEnumDeutsch(BelegTyp.Eingangsrechnung, "Rechnung", "Rechnungen", 'f');
		public static readonly BelegTypenEnumDeutsch Einlagerung = new BelegTypenEnumDeutsch(BelegTyp.Einlagerung, "Einlagerung", "Einlagerungen", 'f');
		public static readonly BelegTypenEnumDeutsch Preisanfrage = new BelegTypenEnumDeutsch(BelegTyp.Preisanfrage, "Preisanfrage", "Preisanfragen", 'f');
		public static readonly BelegTypenEnumDeutsch Proformarechnung = new BelegTypenEnumDeutsch(BelegTyp.ProformarechnungEK, "Proformarechnung", "Proformarechnungen", 'f');
		/// <summary>
		/// Both Rückgabeauftrag variants have identical text and gender, as does the
		/// Rücknahmeauftrag pair further down.
		/// </summary>
		public static readonly BelegTypenEnumDeutsch RückgabeauftragHB = new BelegTypenEnumDeutsch(BelegTyp.RückgabeauftragHB, "Rückgabeauftrag", "Rückgabeaufträge", 'm');
		public static readonly BelegTypenEnumDeutsch RückgabeauftragFB = new BelegTypenEnumDeutsch(BelegTyp.RückgabeauftragFB, "Rückgabeauftrag", "Rückgabeaufträge", 'm');
		/// <summary>
		/// The field name and the enum member differ here, so a lookup by BelegTyp.RüstscheinWR
		/// returns this entry.
		/// </summary>
		public static readonly BelegTypenEnumDeutsch RüstscheinRA = new BelegTypenEnumDeutsch(BelegTyp.RüstscheinWR, "Rüstschein WG", "Rüstscheine WG", 'm');
		public static readonly BelegTypenEnumDeutsch RüstscheinLB = new BelegTypenEnumDeutsch(BelegTyp.RüstscheinLBS, "Rüstschein LB", "Rüstscheine LB", 'm');
		/// <summary>
		/// Same text as Stornoauftrag below, but feminine, while Stornoauftrag is masculine.
		/// </summary>
		public static readonly BelegTypenEnumDeutsch Stornobestellung = new BelegTypenEnumDeutsch(BelegTyp.Stornobestellung, "Stornierung", "Stornierungen", 'f');
		public static readonly BelegTypenEnumDeutsch VerbrauchsmeldungLKL = new BelegTypenEnumDeutsch(BelegTyp.VerbrauchsmeldungLKL, "Konsignationsverbrauch", "Konsignationsverbräuche", 'm');
		public static readonly BelegTypenEnumDeutsch VerbrauchsmeldungLBS = new BelegTypenEnumDeutsch(BelegTyp.VerbrauchsmeldungLBS, "Verbrauchsmeldung", "Verbrauchsmeldungen", 'f');
		public static readonly BelegTypenEnumDeutsch VerschrottungEK = new BelegTypenEnumDeutsch(BelegTyp.VerschrottungEK, "Verschrottung", "Verschrottungen", 'f');
		public static readonly BelegTypenEnumDeutsch VorlageBelegEK = new BelegTypenEnumDeutsch(BelegTyp.VorlageBelegEK, "Vorlagebeleg", "Vorlagebelege", 'm');
		public static readonly BelegTypenEnumDeutsch Wareneingang = new BelegTypenEnumDeutsch(BelegTyp.Wareneingang, "Wareneingang", "Wareneingänge", 'm');
		public static readonly BelegTypenEnumDeutsch Warenrückgabe = new BelegTypenEnumDeutsch(BelegTyp.Warenrückgabe, "Warenrückgabe", "Warenrückgaben", 'f');
		public static readonly BelegTypenEnumDeutsch Abrufauftrag = new BelegTypenEnumDeutsch(BelegTyp.AbrufAuftrag, "Abrufauftrag", "Abrufaufträge", 'm');
		public static readonly BelegTypenEnumDeutsch AbrufKKL = new BelegTypenEnumDeutsch(BelegTyp.AbrufKKL, "Abruf KKL", "Abrufe KKL", 'm');
		/// <summary>
		/// 's' is the only gender code in this list other than 'm' or 'f'.
		/// </summary>
		public static readonly BelegTypenEnumDeutsch Angebot = new BelegTypenEnumDeutsch(BelegTyp.Angebot, "Angebot", "Angebote", 's');
		public static readonly BelegTypenEnumDeutsch Auftrag = new BelegTypenEnumDeutsch(BelegTyp.Auftrag, "Auftrag", "Aufträge", 'm');
		public static readonly BelegTypenEnumDeutsch Ausgangsgutschrift = new BelegTypenEnumDeutsch(BelegTyp.GutschriftVK, "Gutschrift", "Gutschriften", 'f');
		public static readonly BelegTypenEnumDeutsch Ausgangsrechnung = new BelegTypenEnumDeutsch(BelegTyp.Ausgangsrechnung, "Rechnung", "Rechnungen", 'f');
		public static readonly BelegTypenEnumDeutsch Beistelleingang = new BelegTypenEnumDeutsch(BelegTyp.Beistelleingang, "Beistelleingang", "Beistelleingänge", 'm');
		/// <summary>
		/// Einlagerung KB and Einlagerung WN are separate from the plain Einlagerung entry, each
		/// with its own BelegTyp value.
		/// </summary>
		public static readonly BelegTypenEnumDeutsch EinlagerungKBS = new BelegTypenEnumDeutsch(BelegTyp.EinlagerungKBS, "Einlagerung KB", "Einlagerungen KB", 'f');
		public static readonly BelegTypenEnumDeutsch EinlagerungWR = new BelegTypenEnumDeutsch(BelegTyp.EinlagerungWR, "Einlagerung WN", "Einlagerungen WN", 'f');
		public static readonly BelegTypenEnumDeutsch Kassenbon = new BelegTypenEnumDeutsch(BelegTyp.Kassenbon, "Kassenbon", "Kassenbons", 'f');
		public static readonly BelegTypenEnumDeutsch Lieferschein = new BelegTypenEnumDeutsch(BelegTyp.Lieferschein, "Lieferschein", "Lieferscheine", 'm');
		public static readonly BelegTypenEnumDeutsch RücknahmeauftragHB = new BelegTypenEnumDeutsch(BelegTyp.RücknahmeauftragHB, "Rücknahmeauftrag", "Rücknahmeaufträge", 'm');
		public static readonly BelegTypenEnumDeutsch RücknahmeauftragFB = new BelegTypenEnumDeutsch(BelegTyp.RücknahmeauftragFB, "Rücknahmeauftrag", "Rücknahmeaufträge", 'm');
		public static readonly BelegTypenEnumDeutsch Rüstschein = new BelegTypenEnumDeutsch(BelegTyp.Rüstschein, "Rüstschein", "Rüstscheine", 'm');
		public static readonly BelegTypenEnumDeutsch Stornoauftrag = new BelegTypenEnumDeutsch(BelegTyp.Stornoauftrag, "Stornierung", "Stornierungen", 'm');
		public static readonly BelegTypenEnumDeutsch VerbrauchsmeldungKBS = new BelegTypenEnumDeutsch(BelegTyp.VerbrauchsmeldungKBS, "Verbrauchsmeldung", "Verbrauchsmeldungen", 'f');
		public static readonly BelegTypenEnumDeutsch VerschrottungVK = new BelegTypenEnumDeutsch(BelegTyp.VerschrottungVK, "Verschrottung", "Verschrottungen", 'f');
		public static readonly BelegTypenEnumDeutsch VorlageBelegVK = new BelegTypenEnumDeutsch(BelegTyp.VorlageBelegVK, "Vorlagebeleg", "Vorlagebelege", 'm');
		public static readonly BelegTypenEnumDeutsch VKProformarechnung = new BelegTypenEnumDeutsch(BelegTyp.ProformarechnungVK, "Proformarechnung", "Proformarechnungen", 'f');
		public static readonly BelegTypenEnumDeutsch Warenrücknahme = new BelegTypenEnumDeutsch(BelegTyp.Warenrücknahme, "Warenrücknahme", "Warenrücknahmen", 'f');

	}
}
