/*
 * Maps the "finanzaemter" table onto thirty-five readonly TableColumn fields built in the
 * constructor against this instance. Many field names differ from their column strings, because
 * underscores are dropped and letter case changes. For example, BUFANr is bound to "BUFA_Nr" and
 * bLz1 to "BLZ_1". The primary key is FinanzamtID, which is built in the middle of the list and
 * registered with autoInc right after. Only the order around those statements matters; the other
 * column lines can move.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class FinanzaemterTable : Table
	{
		public readonly TableColumn BUFANr;
		public readonly TableColumn Finanzamtsname;
		public readonly TableColumn ErgaenzungFAName;
		public readonly TableColumn Strasse;
		public readonly TableColumn Plz;
		public readonly TableColumn Ort;
		public readonly TableColumn Telefon;
		public readonly TableColumn Fax;
		public readonly TableColumn PLZGrosskunden;
		public readonly TableColumn PLZPostfach;
		public readonly TableColumn PostfachNr;
		public readonly TableColumn bLz1;
		public readonly TableColumn Kontonummer1;
		public readonly TableColumn Bankbezeichnung1;
		public readonly TableColumn Iban1;
		public readonly TableColumn bIc1;
		public readonly TableColumn Kontoinhaber1BUFANr;
		public readonly TableColumn BLZOertlich;
		public readonly TableColumn KontonummerOertlich;
		public readonly TableColumn BankbezeichnungOertlich;
		public readonly TableColumn IBANOertlich;
		public readonly TableColumn BICOertlich;
		public readonly TableColumn KontoinhaberOertlichBUFANr;
		public readonly TableColumn Oeffnungszeiten;
		public readonly TableColumn EMAILAdresse;
		public readonly TableColumn EMAILAdresseNeuerDS;
		public readonly TableColumn Url;
		public readonly TableColumn URLNeuerDS;
		public readonly TableColumn Bemerkung;
		public readonly TableColumn HauptstelleBUFANr;
		public readonly TableColumn HauptstelleAussenstellen;
		public readonly TableColumn FinanzamtID;
		public readonly TableColumn LandID;
		public readonly TableColumn VersionHash;
		public readonly TableColumn bSystem;

		public FinanzaemterTable(string alias) : base("finanzaemter", alias)
		{
			// The string holds the underscored spelling, so searching the code for "BUFA_Nr" finds
			// only this line, not the field uses.
			BUFANr = new TableColumn(this, "BUFA_Nr");
			Finanzamtsname = new TableColumn(this, "Finanzamtsname");
			ErgaenzungFAName = new TableColumn(this, "Ergaenzung_FAName");
			Strasse = new TableColumn(this, "Strasse");
			Plz = new TableColumn(this, "PLZ");
			Ort = new TableColumn(this, "Ort");
			Telefon = new TableColumn(this, "Telefon");
			Fax = new TableColumn(this, "FAX");
			PLZGrosskunden = new TableColumn(this, "PLZ_Grosskunden");
			PLZPostfach = new TableColumn(this, "PLZ_Postfach");
			PostfachNr = new TableColumn(this, "Postfach_Nr");
			// bLz1 and bIc1 start with a lowercase letter while their strings are "BLZ_1" and
			// "BIC_1"; trace these columns by the string.
			bLz1 = new TableColumn(this, "BLZ_1");
			Kontonummer1 = new TableColumn(this, "Kontonummer_1");
			Bankbezeichnung1 = new TableColumn(this, "Bankbezeichnung_1");
			Iban1 = new TableColumn(this, "IBAN_1");
			bIc1 = new TableColumn(this, "BIC_1");
			Kontoinhaber1BUFANr = new TableColumn(this, "Kontoinhaber_1_BUFA_Nr");
			BLZOertlich = new TableColumn(this, "BLZ_oertlich");
			KontonummerOertlich = new TableColumn(this, "Kontonummer_oertlich");
			BankbezeichnungOertlich = new TableColumn(this, "Bankbezeichnung_oertlich");
			IBANOertlich = new TableColumn(this, "IBAN_oertlich");
			BICOertlich = new TableColumn(this, "BIC_oertlich");
			KontoinhaberOertlichBUFANr = new TableColumn(this, "Kontoinhaber_oertlich_BUFA_Nr");
			Oeffnungszeiten = new TableColumn(this, "Oeffnungszeiten");
			EMAILAdresse = new TableColumn(this, "EMAIL_Adresse");
			EMAILAdresseNeuerDS = new TableColumn(this, "EMAIL_Adresse_neuerDS");
			// Url is bound to "URL" and URLNeuerDS to "URL_neuerDS", so the field casing differs
			// within this pair while the strings stay uppercase.
			Url = new TableColumn(this, "URL");
			URLNeuerDS = new TableColumn(this, "URL_neuerDS");
			Bemerkung = new TableColumn(this, "Bemerkung");
			HauptstelleBUFANr = new TableColumn(this, "Hauptstelle_BUFA_Nr");
			HauptstelleAussenstellen = new TableColumn(this, "Hauptstelle_Aussenstellen");
			FinanzamtID = new TableColumn(this, "FinanzamtID");
			// FinanzamtID must already be built at this point; moving this assignment above its
			// creation would store null as the primary key.
			primaryKey = FinanzamtID;
			// autoInc belongs to the Table instance itself, not to the FinanzamtID column object,
			// even though it is set next to the key.
			autoInc = true;
			LandID = new TableColumn(this, "LandID");
			VersionHash = new TableColumn(this, "VersionHash");
			bSystem = new TableColumn(this, "bSystem");
		}
	}
}
