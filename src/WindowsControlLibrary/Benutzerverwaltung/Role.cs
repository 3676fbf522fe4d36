/*
 * Defines the role codes and the access bits that the user administration works with. Role holds
 * only compile-time string constants, each a two-character code, and the name prefixes group them
 * into areas such as Logistik, WaWi, Fibu, Personal, Admin, PPS and Management. RoleAccess is a
 * flags enum: its four single bits Read, Write, Create and Delete combine into wider levels, and
 * several of its names stand for the same number. Nothing here keeps state or runs code; callers
 * compare codes and mask bits.
 */
using System;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    /// <summary>
    /// Role has no instance fields, so a value of the struct carries nothing and only the constants
    /// matter. Because they are const, their strings are copied into each calling assembly at
    /// compile time, so changing a code means rebuilding those callers. Within this struct every
    /// value is distinct, so a new role needs a code that is not listed here yet.
    /// </summary>
    public struct Role
    {
        /// <summary>
        /// Null is the two-character string "00", not a null reference, so a test such as role ==
        /// null does not match it.
        /// </summary>
        public const string Null = "00";
        public const string WaWi = "01";

        public const string Logistik = "02";
        public const string Logistik_Einrichtung = "03";
        public const string Logistik_Intrastat = "04";
        /// <summary>
        /// The codes do not follow the name hierarchy. Logistik is "02", and its Einrichtung and
        /// Intrastat children are "03" and "04", but Fahrtenbuch, Fuhrpark and Berichte sit at
        /// "A0", "A1" and "AE". A parent cannot be worked out from a child's code, or the other way
        /// round; the relation exists only in the names.
        /// </summary>
        public const string Logistik_Fahrtenbuch = "A0";
        public const string Logistik_Fuhrpark = "A1";
        public const string Logistik_Berichte = "AE";

        public const string WaWi_Einkauf = "05";
        public const string WaWi_Einkauf_Bedarfsliste = "06";
        public const string WaWi_Einkauf_Preisvergleich = "07";
        public const string WaWi_Einkauf_Lieferanten = "08";
        /// <summary>
        /// The Faktura children of Lieferanten and Hersteller use "C7" and "C8", far from their
        /// parents "08" and "09". Kunden_Faktura further down is "C6".
        /// </summary>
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

        public const string WaWi_Gebindeverwaltung = "CA";
        public const string WaWi_Beistellungen = "CB";

        public const string WaWi_Vertreter = "1B";
        public const string WaWi_Vertreter_Provisionsgruppen = "1C";

        public const string WaWi_Marketing = "1E";

        public const string WaWi_Kasse = "1F";

        public const string WaWi_Verkauf_Lizenzen = "FF";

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
        public const string Fibu_Kassenblatt = "7E";
        public const string Fibu_Kassenbeleg = "7F";
        public const string Fibu_Sitzung = "7D";
        public const string Fibu_Anlagenbuchhaltung = "2B";
        public const string Fibu_Berichte = "2C";
        public const string Fibu_Dokumente = "4E";

        public const string Personal = "30";
        public const string Personal_Berichte = "37";

        public const string Personal_Mitarbeiter = "31";
        /// <summary>
        /// Mitarbeiter is "31", while its six children run from "A2" to "A7", so a prefix test on
        /// the code string cannot find them.
        /// </summary>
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
        /// <summary>
        /// Bewerber_Bewerber is "A8", inside the block that Mitarbeiter and Fremdpersonal use. The
        /// other Bewerber codes use "E0", "E1" and "E3" to "E5"; there is no "E2".
        /// </summary>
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
        public const string Admin_Stammdaten_Einheiten = "93";
        public const string Admin_Formulare = "45";
        public const string Admin_Postbuch = "46";
        public const string Admin_FiBu = "47";
        public const string Admin_WaWi = "48";
        public const string Admin_Kassenbuch = "49";
        public const string Admin_Termine = "4A";
        public const string Admin_Anlagenbuchhaltung = "4B";
        public const string Admin_Sprachen = "4C";
        public const string Admin_Customizing = "4D";
        public const string Admin_Spezialberichte = "4F";
        /// <summary>
        /// Admin_Personal is "1D", which lies among the WaWi codes "1A" to "1F", although its name
        /// places it under Admin.
        /// </summary>
        public const string Admin_Personal = "1D";

        public const string PPS = "50";
        public const string PPS_Ressourcen = "51";
        public const string PPS_Stammdaten = "52";
        public const string PPS_Planung = "53";
        public const string PPS_Einrichtung = "54";
        public const string PPS_Berichte = "55";
        public const string PPS_Admin = "56";

        public const string PPS_Ressourcen_Maschinen = "57";
        public const string PPS_Ressourcen_Werkzeuge = "58";
        public const string PPS_Ressourcen_Arbeitskräfte = "59";
        public const string PPS_Ressourcen_Werkbereiche = "5A";

        public const string Management_Projekte = "60";
        public const string Management_Aufgaben = "61";
        public const string Management_Berichte = "62";
        public const string Management_Einrichtung = "63";
        public const string Management_Werkbereiche = "64";
        public const string Management_Intercompany = "65";

        public const string Postbuch_User = "70";

        public const string Briefdokumente_User = "71";

        public const string Terminal_PPS = "80";
        public const string Terminal_Zeiterfassung = "81";
        public const string Terminal_WaWi = "82";

        public const string Admin_Projekte = "90";
        public const string Admin_Aufgaben = "91";
        public const string Admin_Webshop = "92";

        public const string Service_Systemzeit = "F1";

        public const string Versand = "C9";
    }


    /// <summary>
    /// Read, Write, Create and Delete are the single bits 1, 2, 4 and 8, so a grant is tested by
    /// masking. Example: with access = Read | Create (5), access &amp; Write is 0, so writing is
    /// not granted, while (access &amp; Read) == Read holds. The value 5 has no name of its own but
    /// is still valid.
    /// </summary>
    [Flags]
    public enum RoleAccess
    {
        /// <summary>
        /// None is 0, and HasFlag(None) returns true for every value, so compare against None with
        /// == instead.
        /// </summary>
        None = 0,
        Read = 1,
        Write = 2,
        Create = 4,
        Delete = 8,
        /// <summary>
        /// RW, CRW and CDRW write the sums 3, 7 and 15 as literals: Read | Write, then plus Create,
        /// then plus Delete.
        /// </summary>
        RW = 3,
        CRW = 7,
        CDRW = 15,
        /// <summary>
        /// WriteX, CreateX and DeleteX repeat 3, 7 and 15, and Full is 15 as well. RW and WriteX
        /// are therefore one value, as are CRW and CreateX, and as are CDRW, DeleteX and Full.
        /// ToString or Enum.GetName may return any of the names for such a value, so do not compare
        /// these names as text.
        /// </summary>
        WriteX = Read | Write,
        CreateX = Read | Write | Create,
        DeleteX = Read | Write | Create | Delete,
        Full = Read | Write | Create | Delete
    }
}
