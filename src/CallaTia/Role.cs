/*
 * Defines three permission vocabularies with no logic of their own. Access is a 32-bit flag set:
 * each single-bit member is one right, and the Full, SuperUsr and SuperAdm members OR those bits
 * together, so a right can be tested by masking, e.g. (granted & Access.UsrWrite) != 0. Role is a
 * table of two-character string codes for program areas; they are compared as ordinary strings and
 * can serve as switch labels. RoleAccess is a small cumulative ladder in which each X level
 * contains every lower one.
 */
using System;

namespace CallaTia
{
    /// <summary>
    /// Berechtigungsstruktur
    /// </summary>
    [Flags]
    public enum Access
    {
        /// <summary>
        /// None is the empty mask, and Enum.HasFlag(Access.None) is true for every value, so test
        /// specific bits instead.
        /// </summary>
        None = 0,
        Usr1Read = 1 << 0,//1
        Usr1Write = 1 << 1,//2
		/// <summary>
		/// Usr1ChgPass takes bit 24 (16777216), out of sequence with its neighbours, so the Usr1
		/// bits are not contiguous.
		/// </summary>
		Usr1ChgPass = 1 << 24,
        /// <summary>
        /// Trace: 1 | 2 | 16777216 = 16777219.
        /// </summary>
        Usr1Full = Usr1Read | Usr1Write | Usr1ChgPass,
        UsrRename = 1 << 2,//4
		UsrChgPass = 1 << 3,//8
        UsrRead = 1 << 4,//16
        UsrWrite = 1 << 5,//32
        UsrCreate = 1 << 6,//64
        UsrDelete = 1 << 7,//128
        /// <summary>
        /// The three Lock members use bits 28, 29 and 30, one per group. That leaves bits 25–27 and
        /// 31 to AuxFull.
        /// </summary>
        UsrLock = 1 << 28,//268435456
        /// <summary>
        /// UsrFull also contains every Usr1 right: 16777219 | 252 (bits 2–7) | 268435456 =
        /// 285212927, matching the trailing value.
        /// </summary>
        UsrFull = Usr1Full | UsrRename | UsrChgPass | UsrRead | UsrWrite | UsrCreate | UsrDelete | UsrLock,//285212927
        Mnd1Read = 1 << 8,//256
        Mnd1Write = 1 << 9,//512
        /// <summary>
        /// Aux1–Aux5 and AuxFull are bits that no composite member includes, so neither SuperUsr
        /// nor SuperAdm grants them.
        /// </summary>
        Aux1 = 1 << 10,//1024
        Aux2 = 1 << 11,//2048
        Mnd1Full = Mnd1Read | Mnd1Write,
        MndRead = 1 << 12,//4096
        MndWrite = 1 << 13,//8192
        MndCreate = 1 << 14,//16384
        MndDelete = 1 << 15,//32768
        MndLock = 1 << 29,//536870912
        /// <summary>
        /// Inside an enum initializer the other members act as int, so the unary plus on Mnd1Full
        /// just yields 768. Sum: 4096 + 8192 + 16384 + 32768 + 536870912 + 768 = 536933120.
        /// </summary>
        MndFull = MndRead | MndWrite | MndCreate | MndDelete | MndLock | +Mnd1Full,//536933120
        GrpRename = 1 << 16,//65536
        GrpRead = 1 << 17,//131072
        GrpWrite = 1 << 18,//262144
        GrpCreate = 1 << 19,//524288
        GrpDelete = 1 << 20,//1048576
        Aux3 = 1 << 21,
        Aux4 = 1 << 22,
        Aux5 = 1 << 23,
        GrpLock = 1 << 30,//1073741824
        /// <summary>
        /// GrpFull = 65536 + 131072 + 262144 + 524288 + 1048576 (bits 16–20) + 1073741824 =
        /// 1075773440. The Aux3–Aux5 bits lying between them stay out.
        /// </summary>
        GrpFull = GrpRename | GrpRead | GrpWrite | GrpCreate | GrpDelete | GrpLock,//1075773440
        /// <summary>
        /// SuperUsr holds every Usr and Grp right, but of the Mnd rights only the Mnd1 pair:
        /// 285212927 | 768 | 1075773440 = 1360987135. Naming Usr1Full next to UsrFull changes
        /// nothing, because OR ignores bits that are already set.
        /// </summary>
        SuperUsr = Usr1Full | UsrFull | Mnd1Full | GrpFull,//1360987135
        /// <summary>
        /// SuperAdm adds the remaining Mnd bits: 1360987135 | 536933120 = 1897919487, since the 768
        /// is already set. GrpFull repeats bits that SuperUsr already has.
        /// </summary>
        SuperAdm = SuperUsr | MndFull | GrpFull,//1897919487
        /// <summary>
        /// 1 &lt;&lt; 31 lands in the sign bit, so AuxFull is negative: 33554432 + 67108864 +
        /// 134217728 − 2147483648 = −1912602624. Every one of the 32 bits belongs to exactly one
        /// single-bit member or to AuxFull, so SuperAdm | Aux1…Aux5 | AuxFull equals −1.
        /// </summary>
        AuxFull = 1 << 25 | 1 << 26 | 1 << 27 | 1 << 31
    }

	/// <summary>
	/// Role holds only const strings, so its members are read through the type name, e.g.
	/// Role.WaWi, and an instance carries no data.
	/// </summary>
	public struct Role
	{
		/// <summary>
		/// Every code is two characters long and no two constants share one, so a new entry needs
		/// an unused pair such as "4C". Comparison is ordinal string comparison, so "0a" would not
		/// match "0A".
		/// </summary>
		public const string Null = "00";
		
		/// <summary>
		/// WaWi
		/// </summary>
		public const string WaWi = "01";
		public const string Logistik = "02";
		public const string Logistik_Einrichtung = "03";
		public const string Logistik_Intrastat = "04";
		/// <summary>
		/// Grouping by name prefix does not follow code order. Logistik_Fahrtenbuch is "A0" while
		/// Logistik is "02", and Admin_Personal ("1D") sits in the Admin block whose other codes
		/// run from "40" to "4E".
		/// </summary>
		public const string Logistik_Fahrtenbuch = "A0";
		public const string Logistik_Fuhrpark = "A1";
		public const string Logistik_Berichte = "AE";
		
		public const string WaWi_Einkauf = "05";
		public const string WaWi_Einkauf_Bedarfsliste = "06";
		public const string WaWi_Einkauf_Preisvergleich = "07";
		public const string WaWi_Einkauf_Lieferanten = "08";
		public const string WaWi_Einkauf_Lieferanten_Faktura = "C7";
		public const string WaWi_Einkauf_Hersteller = "09";
		public const string WaWi_Einkauf_Hersteller_Faktura = "C8";
		public const string WaWi_Einkauf_Belege = "0B";
		public const string WaWi_Einkauf_Einrichtung = "0C";
		public const string WaWi_Einkauf_VerträgeGenerieren = "0D";
		public const string WaWi_Einkauf_Berichte = "2D";
		
		public const string WaWi_Verkauf = "0E";
		public const string WaWi_Verkauf_Verkaufsgebiete = "0F";
		public const string WaWi_Verkauf_Kunden = "10";
		public const string WaWi_Verkauf_Kunden_Faktura = "C6";
		public const string WaWi_Verkauf_Belege = "11";
		public const string WaWi_Verkauf_Einrichtung = "12";
		public const string WaWi_Verkauf_VerträgeGenerieren = "13";
		public const string WaWi_Verkauf_Berichte = "2E";
		
		public const string WaWi_EK_Preise_sichtbar = "14";
		
		public const string WaWi_Lager_Serien_Chargen = "15";
		public const string WaWi_Lager_Artikel = "16";
		public const string WaWi_Lager_Inventur = "17";
		public const string WaWi_Lager_Stücklisten = "18";
		public const string WaWi_Lager_Einrichtung = "19";
		public const string WaWi_Lager_erweiterte_Lagerpflege = "1A";
		public const string WaWi_Lager_Artikel_Faktura = "3F";
		public const string WaWi_Lager_Katalogartikel = "0A";
		public const string WaWi_Lager_Berichte = "2F";
		public const string WaWi_Reststückverwaltung = "CA";
		public const string WaWi_Beistellungen = "CB";
		
		public const string WaWi_Vertreter = "1B";
		public const string WaWi_Vertreter_Provisionsgruppen = "1C";
		
		public const string WaWi_Marketing = "1E";
		
		public const string WaWi_Kasse = "1F";
		
		public const string WaWi_Verkauf_Lizenzen = "FF";
		
		/// <summary>
		/// FiBu
		/// </summary>
		public const string Fibu = "20";
		public const string Fibu_Standardbuchung = "21";
		public const string Fibu_OP_Buchung = "22";
		public const string Fibu_Belegverbuchung = "23";
		public const string Fibu_Mahnwesen = "24";
		public const string Fibu_Zahlungsverkehr = "25";
		public const string Fibu_Einrichtung = "27";
		public const string Fibu_Auswertung = "26";
		public const string Fibu_Periodenabschluss = "28";
		public const string Fibu_Stammdaten = "29";
		public const string Fibu_Kassenbuch = "2A";
		public const string Fibu_Anlagenbuchhaltung = "2B";
		public const string Fibu_Berichte = "2C";
		public const string Fibu_Dokumente = "4E";
		
		/// <summary>
		/// Personal
		/// </summary>
		public const string Personal = "30";
		public const string Personal_Berichte = "37";
		public const string Personal_Mitarbeiter = "31";
		public const string Personal_Mitarbeiter_Personal = "A2";
		public const string Personal_Mitarbeiter_Planung = "A3";
		public const string Personal_Mitarbeiter_Kontakte = "A4";
		public const string Personal_Mitarbeiter_Faktura = "A5";
		public const string Personal_Mitarbeiter_Vertrauliches = "A6";
		public const string Personal_Mitarbeiter_Dokumente = "A7";
		public const string Personal_Fremdpersonal = "32";
		public const string Personal_Fremdpersonal_Fremdpersonal = "A9";
		public const string Personal_Fremdpersonal_Planung = "AA";
		public const string Personal_Fremdpersonal_Faktura = "AB";
		public const string Personal_Fremdpersonal_Kontakte = "AC";
		public const string Personal_Fremdpersonal_Vertrauliches = "AD";
		public const string Personal_Fremdpersonal_Dokumente = "AF";
		public const string Personal_Bewerber = "E0";
		public const string Personal_Bewerber_Bewerber = "A8";
		public const string Personal_Bewerber_Planung = "E3";
		public const string Personal_Bewerber_Kontakte = "E4";
		public const string Personal_Bewerber_Vertrauliches = "E1";
		public const string Personal_Bewerber_Dokumente = "E5";
		public const string Personal_Arbeitsplatz = "3A";
		public const string Personal_Arbeitsplatz_Arbeitsplatz = "B0";
		public const string Personal_Arbeitsplatz_Anlagegüter = "B1";
		public const string Personal_Zeitwirtschaft = "33";
		public const string Personal_Zeitwirtschaft_Anwesenheiten = "B2";
		public const string Personal_Zeitwirtschaft_Projektstunden = "B3";
		public const string Personal_Zeitwirtschaft_Urlaub = "B4";
		public const string Personal_Zeitwirtschaft_Fehlzeiten = "B5";
		public const string Personal_Zeitwirtschaft_Zeitkonto = "B6";
		public const string Personal_Zeitwirtschaft_Vortrag = "B7";
		public const string Personal_Schichtplanung = "3E";
		public const string Personal_Schichtplanung_Schichtmodell = "B8";
		public const string Personal_Schichtplanung_Schichtplanung = "B9";
		public const string Personal_Schichtplanung_Übersicht = "BA";
		public const string Personal_Schichtplanung_Schichtmodell_Definition = "BB";
		public const string Personal_Schichtplanung_Schichtmodell_Abweichungen = "BC";
		public const string Personal_Schichtplanung_Schichtmodell_Übersicht = "BD";
		public const string Personal_Ausstattung = "34";
		public const string Personal_Ausstattung_Ausstattung = "BE";
		public const string Personal_Ausstattung_Ausleihe = "BF";
		public const string Personal_Einrichtung = "35";
		public const string Personal_Einrichtung_Personalabschluss = "C1";
		public const string Personal_Einrichtung_Urlaubseinrichtung = "C2";
		public const string Personal_Einrichtung_Feiertage = "C3";
		public const string Personal_Einrichtung_Fehlzeiteinrichtung = "C4";
		public const string Personal_Einrichtung_Datenbank = "C5";
		
		public const string Admin = "40";
		public const string Admin_Benutzer = "41";
		public const string Admin_Gruppen = "42";
		public const string Admin_Mandanten = "43";
		public const string Admin_Stammdaten = "44";
		public const string Admin_Formulare = "45";
		public const string Admin_Postbuch = "46";
		public const string Admin_FiBu = "47";
		public const string Admin_WaWi = "48";
		public const string Admin_Kassenbuch = "49";
		public const string Admin_Termine = "4A";
		public const string Admin_Anlagenbuchhaltung = "4B";
		public const string Admin_Customizing = "4D";
		public const string Admin_Personal = "1D";

		/// <summary>
		/// PPS
		/// </summary>
		public const string PPS = "50";
		public const string PPS_Resourcen = "51";
		public const string PPS_Stammdaten = "52";
		public const string PPS_Planung = "53";
		public const string PPS_Einrichtung = "54";
		public const string PPS_Berichte = "55";
		public const string PPS_Admin = "56";

		/// <summary>
		/// Management
		/// </summary>
		public const string Management_Projekte = "60";
		public const string Management_Aufgaben = "61";
		public const string Management_Berichte = "62";
		public const string Management_Einrichtung = "63";
		public const string Management_Unternehmensstruktur = "64";
		public const string Management_Intercompany = "65";

		/// <summary>
		/// Briefverwaltung
		/// </summary>
		public const string Postbuch_User = "70";
		public const string Briefdokumente_User = "71";
		
		/// <summary>
		/// Terminals
		/// </summary>
		public const string Terminal_PPS = "80";
		public const string Terminal_Zeiterfassung = "81";
		
		/// <summary>
		/// Projekte
		/// </summary>
		public const string Admin_Projekte = "90";
		public const string Admin_Aufgaben = "91";
		
		/// <summary>
		/// Fernwartung
		/// </summary>
		public const string Service_Fernwartung = "F0";
		public const string Service_Systemzeit = "F1";

		/// <summary>
		/// Versand
		/// </summary>
		public const string Versand = "C9";
	}

	/// <summary>
	/// Rechtevariable für die Lizenzdatenbank
	/// </summary>
	[Flags]
	public enum RoleAccess
	{
		/// <summary>
		/// Each X level includes all lower ones: WriteX = 1 | 2 = 3, CreateX = 3 | 4 = 7, DeleteX =
		/// 7 | 8 = 15.
		/// </summary>
		None = 0,
		Read = 1 << 0,
		Write = 1 << 1,
		Create = 1 << 2,
		Delete = 1 << 3,
		WriteX = Read | Write,
		CreateX = WriteX | Create,
		DeleteX = CreateX | Delete,
		/// <summary>
		/// Full is a second name for 15, so Full == DeleteX, and Enum.ToString on that value may
		/// print either name.
		/// </summary>
		Full = DeleteX
	}
}
