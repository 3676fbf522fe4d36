/*
 * Names kinds of running numbers as a closed set of static instances, each carrying a text that
 * ToString returns unchanged.
 */
namespace WindowsControlLibrary.LaufendeNummern
{
	public class NummerTyp
	{
		/// <summary>
		/// Every instance below is created with ID 1, so only the text tells them apart.
		/// </summary>
		private int id;
		private string bez;
		/// <summary>
		/// Private, so the static fields are the only instances. With no Equals override, instances
		/// compare by reference.
		/// </summary>
		private NummerTyp(int ID, string Bez)
		{
			id = ID;
			bez = Bez;
}
		/// <summary>
		/// Returns the stored text verbatim, for example "aArtikelNr" for Artikelnummer, so any
		/// code matching on it must use exactly this spelling.
		/// </summary>
		public override string ToString()
		{
			return bez;
		}
		public static NummerTyp Sendungsnummer			= new NummerTyp(1, "aSendungsnummer");
		public static NummerTyp Artikelnummer			= new NummerTyp(1, "aArtikelNr");
		public static NummerTyp Chargennummer			= new NummerTyp(1, "aChargenNr");
		public static NummerTyp Textnummer				= new NummerTyp(1, "aTextNr");
		public static NummerTyp Stücklistennummer		= new NummerTyp(1, "Stückliste");
		public static NummerTyp Optionsnummer			= new NummerTyp(1, "aOptionsNr");
		public static NummerTyp Personalnummer			= new NummerTyp(1, "Personalnummer");
		public static NummerTyp Kunde					= new NummerTyp(1, "Kunde");
		public static NummerTyp Lieferant				= new NummerTyp(1, "Lieferant");
		public static NummerTyp Lagernummer				= new NummerTyp(1, "aLagerortNr");
		public static NummerTyp Fremdpersonalnummer		= new NummerTyp(1, "Fremdpersonalnummer");
		public static NummerTyp Personal				= new NummerTyp(1, "Personal");
		public static NummerTyp Projekte				= new NummerTyp(1, "Projekte");
		public static NummerTyp Provisionsgruppen		= new NummerTyp(1, "Provisionsgruppen");
		public static NummerTyp StaffeldefinitionsNummer= new NummerTyp(1, "StaffeldefinitionsNummer");
		public static NummerTyp Verkaufsgebiete			= new NummerTyp(1, "Verkaufsgebiete");
		public static NummerTyp Vertreter				= new NummerTyp(1, "Vertreter");
		public static NummerTyp Preisanfrage			= new NummerTyp(1, "Preisanfrage");
		public static NummerTyp Bestellung				= new NummerTyp(1, "Bestellung");
		public static NummerTyp Eingangsrechnung		= new NummerTyp(1, "Eingangsrechnung");
		public static NummerTyp Wareneingang			= new NummerTyp(1, "Wareneingang");
		public static NummerTyp Einlagerung				= new NummerTyp(1, "Einlagerung");
		public static NummerTyp Angebot					= new NummerTyp(1, "Angebot");
		public static NummerTyp Auftrag					= new NummerTyp(1, "Auftrag");
		public static NummerTyp Lieferschein			= new NummerTyp(1, "Lieferschein");
		public static NummerTyp Ausgangsrechnung		= new NummerTyp(1, "Ausgangsrechnung");
		public static NummerTyp Gutschrift				= new NummerTyp(1, "Gutschrift");
		public static NummerTyp Warenrücknahme			= new NummerTyp(1, "Warenrücknahme");
		public static NummerTyp Betriebskalender		= new NummerTyp(1, "Betriebskalender");
		public static NummerTyp Schichtmodell			= new NummerTyp(1, "Schichtmodell");
		public static NummerTyp Abweichung				= new NummerTyp(1, "Abweichung");
		public static NummerTyp Arbeitsgang				= new NummerTyp(1, "Arbeitsgang");
		public static NummerTyp Technologie				= new NummerTyp(1, "Technologie");
		public static NummerTyp Betriebsmittel			= new NummerTyp(1, "Betriebsmittel");
		public static NummerTyp Stueckliste				= new NummerTyp(1, "Stueckliste");
		public static NummerTyp Maschine				= new NummerTyp(1, "Maschine");
		public static NummerTyp Arbeitskraft			= new NummerTyp(1, "Arbeitskraft");
		public static NummerTyp Werkzeug				= new NummerTyp(1, "Werkzeug");
		public static NummerTyp Arbeitskraftgruppe		= new NummerTyp(1, "Arbeitskraftgruppe");
		public static NummerTyp RessourcenPool			= new NummerTyp(1, "PoolRessourcen");
		public static NummerTyp Werkbereich				= new NummerTyp(1, "Werkbereich");
		public static NummerTyp Arbeitsplatz			= new NummerTyp(1, "Arbeitsplatz");
		public static NummerTyp Arbeitsplatzgruppe		= new NummerTyp(1, "Arbeitsplatzgruppe");
		public static NummerTyp Kondition				= new NummerTyp(1, "Kondition");
		public static NummerTyp Kalkulation				= new NummerTyp(1, "Kalkulation");
		public static NummerTyp User					= new NummerTyp(1, "User");
		public static NummerTyp VertragsNr				= new NummerTyp(1, "aVertragsNr");
		public static NummerTyp Pruefplan				= new NummerTyp(1, "Pruefplan");
		public static NummerTyp Pruefmittel				= new NummerTyp(1, "Pruefmittel");
		public static NummerTyp Pruefauftrag			= new NummerTyp(1, "Pruefauftrag");
		public static NummerTyp KategorieNr				= new NummerTyp(1, "KategorieNr");
		public static NummerTyp Nummer					= new NummerTyp(1, "aNummer");
	}

}
