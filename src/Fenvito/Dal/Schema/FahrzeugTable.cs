/*
 * Maps the database table "fahrzeug" to a Table subclass whose public readonly fields each hold a
 * TableColumn bound to this instance. The constructor passes the fixed table name and the caller's
 * alias to the base class. It then creates every column, makes FahrzeugID the primary key and sets
 * autoInc. Callers build one instance per alias and use its column fields. The fields are assigned
 * only in the constructor, so they cannot be replaced afterwards.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Sealed, so no subclass can add columns to the 34 column fields declared here.
    /// </summary>
    public sealed class FahrzeugTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn FahrzeugID; // Primärschlüssel
        /// <summary>
        /// The constructor fills each field below with a TableColumn, and the column name is the
        /// string passed there. That string matches the C# field name in every case except
        /// BlobBild.
        /// </summary>
        public readonly TableColumn KundenID;
        public readonly TableColumn PersID;
        public readonly TableColumn LeihArbID;
        public readonly TableColumn KategorieID;
        public readonly TableColumn AnlagegutID;
        public readonly TableColumn LeistungPs;
        public readonly TableColumn HubraumCcm;
        public readonly TableColumn DauerAfA;
        public readonly TableColumn FahrzeugNr;
        public readonly TableColumn aMarke;
        public readonly TableColumn aTyp;
        public readonly TableColumn aKennzeichen;
        public readonly TableColumn aHalterName;
        public readonly TableColumn HalterAnschriftID;
        public readonly TableColumn aVersicherungsnehmer;
        public readonly TableColumn aKFZBriefnummer;
        public readonly TableColumn aFahrgestellnummer;
        public readonly TableColumn aMotornummer;
        public readonly TableColumn aReifengroesse;
        public readonly TableColumn aDocText;
        public readonly TableColumn fpUST;
        public readonly TableColumn fpUSTVorabzug;
        public readonly TableColumn fpAnfangsKm;
        public readonly TableColumn fpListenpreis;
        public readonly TableColumn fpAnschaffungspreis;
        public readonly TableColumn dateBeginnAfA;
        public readonly TableColumn StdNutzung;
        public readonly TableColumn bIsLeasing;
        public readonly TableColumn eKraftstoff;
        public readonly TableColumn VersionHash;
        public readonly TableColumn BlobBild;
        public readonly TableColumn VersichererID;
        public readonly TableColumn bArchiv;

        /// <summary>
        /// The table name is always "fahrzeug" while the alias comes from the caller, so every
        /// instance, whatever its alias, gets its own set of TableColumn objects.
        /// </summary>
        public FahrzeugTable(string alias)
            : base("fahrzeug", alias)
        {
            // The key column must be created before it is assigned to primaryKey on the next line;
            // in the reverse order primaryKey would receive null.
            FahrzeugID = new TableColumn(this, "FahrzeugID");
            primaryKey = FahrzeugID;
            // Sets the base-class autoInc flag together with the FahrzeugID key; the familienstand
            // table in this schema leaves the flag unset.
            autoInc = true;
            KundenID = new TableColumn(this, "KundenID");
            PersID = new TableColumn(this, "PersID");
            LeihArbID = new TableColumn(this, "LeihArbID");
            KategorieID = new TableColumn(this, "KategorieID");
            AnlagegutID = new TableColumn(this, "AnlagegutID");
            LeistungPs = new TableColumn(this, "LeistungPs");
            HubraumCcm = new TableColumn(this, "HubraumCcm");
            DauerAfA = new TableColumn(this, "DauerAfA");
            FahrzeugNr = new TableColumn(this, "FahrzeugNr");
            aMarke = new TableColumn(this, "aMarke");
            aTyp = new TableColumn(this, "aTyp");
            aKennzeichen = new TableColumn(this, "aKennzeichen");
            aHalterName = new TableColumn(this, "aHalterName");
            HalterAnschriftID = new TableColumn(this, "HalterAnschriftID");
            aVersicherungsnehmer = new TableColumn(this, "aVersicherungsnehmer");
            aKFZBriefnummer = new TableColumn(this, "aKFZBriefnummer");
            aFahrgestellnummer = new TableColumn(this, "aFahrgestellnummer");
            aMotornummer = new TableColumn(this, "aMotornummer");
            aReifengroesse = new TableColumn(this, "aReifengroesse");
            aDocText = new TableColumn(this, "aDocText");
            fpUST = new TableColumn(this, "fpUST");
            fpUSTVorabzug = new TableColumn(this, "fpUSTVorabzug");
            fpAnfangsKm = new TableColumn(this, "fpAnfangsKm");
            fpListenpreis = new TableColumn(this, "fpListenpreis");
            fpAnschaffungspreis = new TableColumn(this, "fpAnschaffungspreis");
            dateBeginnAfA = new TableColumn(this, "dateBeginnAfA");
            StdNutzung = new TableColumn(this, "StdNutzung");
            bIsLeasing = new TableColumn(this, "bIsLeasing");
            eKraftstoff = new TableColumn(this, "eKraftstoff");
            VersionHash = new TableColumn(this, "VersionHash");
            // The field is BlobBild but the column string is "blobBild" with a lowercase b.
            // TableColumn receives the string, not the field name.
            BlobBild = new TableColumn(this, "blobBild");
            VersichererID = new TableColumn(this, "VersichererID");
            bArchiv = new TableColumn(this, "bArchiv");
        }
    }
}
