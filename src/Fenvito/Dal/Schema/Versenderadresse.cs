/*
 * Describes four database tables as sealed Table subclasses, where each public readonly
 * TableColumn field holds one column's name exactly as spelled in the table. Each constructor
 * passes a fixed table name and the caller's alias to the Table base. It then builds one
 * TableColumn per column, passing itself as the owner. The identifier column is created first,
 * stored right away in the inherited primaryKey field, and autoInc is set to true before the other
 * columns are built in declaration order. None of these classes reads or writes rows.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Table of addresses with street, postal code, loading point, number, a version hash and a
    /// bStandard flag, keyed by VersenderadresseID.
    /// </summary>
    public sealed class VersenderadresseTable : Table
    {
        public readonly TableColumn VersenderadresseID;

        public readonly TableColumn aStrasse;

        public readonly TableColumn aPLZ;

        public readonly TableColumn aBeladestelle;

        public readonly TableColumn aNummer;

        public readonly TableColumn VersionHash;

        public readonly TableColumn bStandard;

        /// <summary>
        /// Only the alias varies between instances; the table name "versenderadresse" is fixed. Two
        /// instances built with different aliases therefore describe the same table under different
        /// aliases.
        /// </summary>
        public VersenderadresseTable(string alias) : base("versenderadresse", alias)
        {
            VersenderadresseID = new TableColumn(this, "VersenderadresseID");
            // This assignment must follow the construction of VersenderadresseID. Placed earlier,
            // primaryKey would receive the field's default value of null, because the readonly
            // field is unassigned until the line above runs.
            primaryKey = VersenderadresseID;
            // Inherited flag set to true together with the primary key; every table class in this
            // file sets primaryKey and then autoInc in this same order.
            autoInc = true;
            aStrasse = new TableColumn(this, "aStrasse");
            aPLZ = new TableColumn(this, "aPLZ");
            aBeladestelle = new TableColumn(this, "aBeladestelle");
            aNummer = new TableColumn(this, "aNummer");
            VersionHash = new TableColumn(this, "VersionHash");
            bStandard = new TableColumn(this, "bStandard");
        }
    }

    /// <summary>
    /// Widest table in this file, with twenty-six columns keyed by VertragID; several field names
    /// differ in case from the column strings they wrap.
    /// </summary>
    public sealed class VertraegeTable : Table
    {
        public readonly TableColumn VertragID;

        public readonly TableColumn VorlageBelegID;

        public readonly TableColumn BearbeiterID;

        public readonly TableColumn HauptBelegID;

        public readonly TableColumn ZielBelegTyp;

        public readonly TableColumn bNurOffenePostenErstellen;

        public readonly TableColumn aNummer;

        public readonly TableColumn aBezeichnung;

        public readonly TableColumn aBemerkungen;

        public readonly TableColumn aInfoText;

        public readonly TableColumn AnzTageVorherErinnern;

        public readonly TableColumn PeriodenDauer;

        public readonly TableColumn eWaWiBereich;

        public readonly TableColumn ePeriodenTyp;

        public readonly TableColumn AktPeriode;

        public readonly TableColumn dateStart;

        public readonly TableColumn dateLetzterTermin;

        public readonly TableColumn dateKuendbarAb;

        public readonly TableColumn dateNaechsterTermin;

        public readonly TableColumn dateNaechsteErinnerung;

        public readonly TableColumn dateEnde;

        public readonly TableColumn bAktivierungAusstehend;

        public readonly TableColumn bAktiv;

        public readonly TableColumn bBelegeAmPeriodenanfangErstellen;

        public readonly TableColumn Versionhash;

        public readonly TableColumn SpracheID;

        /// <summary>
        /// The column strings below decide which column each field refers to. Renaming a C# field
        /// leaves the referenced column unchanged, while editing a string changes it.
        /// </summary>
        public VertraegeTable(string alias) : base("vertraege", alias)
        {
            VertragID = new TableColumn(this, "VertragID");
            primaryKey = VertragID;
            autoInc = true;
            VorlageBelegID = new TableColumn(this, "VorlageBelegID");
            BearbeiterID = new TableColumn(this, "BearbeiterID");
            HauptBelegID = new TableColumn(this, "HauptBelegID");
            // The field ZielBelegTyp wraps the lower-case string "zielBelegTyp";
            // AnzTageVorherErinnern, PeriodenDauer and AktPeriode below follow the same pattern.
            ZielBelegTyp = new TableColumn(this, "zielBelegTyp");
            bNurOffenePostenErstellen = new TableColumn(this, "bNurOffenePostenErstellen");
            aNummer = new TableColumn(this, "aNummer");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            aInfoText = new TableColumn(this, "aInfoText");
            AnzTageVorherErinnern = new TableColumn(this, "anzTageVorherErinnern");
            PeriodenDauer = new TableColumn(this, "periodenDauer");
            eWaWiBereich = new TableColumn(this, "eWaWiBereich");
            ePeriodenTyp = new TableColumn(this, "ePeriodenTyp");
            AktPeriode = new TableColumn(this, "aktPeriode");
            dateStart = new TableColumn(this, "dateStart");
            dateLetzterTermin = new TableColumn(this, "dateLetzterTermin");
            dateKuendbarAb = new TableColumn(this, "dateKuendbarAb");
            dateNaechsterTermin = new TableColumn(this, "dateNaechsterTermin");
            dateNaechsteErinnerung = new TableColumn(this, "dateNaechsteErinnerung");
            dateEnde = new TableColumn(this, "dateEnde");
            bAktivierungAusstehend = new TableColumn(this, "bAktivierungAusstehend");
            bAktiv = new TableColumn(this, "bAktiv");
            bBelegeAmPeriodenanfangErstellen = new TableColumn(this, "bBelegeAmPeriodenanfangErstellen");
            // This column is spelled "Versionhash" with a lower-case h, and the field keeps that
            // spelling. The other tables in this document use VersionHash.
            Versionhash = new TableColumn(this, "Versionhash");
            SpracheID = new TableColumn(this, "SpracheID");
        }
    }

    /// <summary>
    /// Has the same seventeen columns as VertraegeVerkaufDokumenteTable, in the same order. Only
    /// the table name passed to the base differs, so keeping the two in step means editing both
    /// classes.
    /// </summary>
    public sealed class VertraegeEinkaufDokumenteTable : Table
    {
        public readonly TableColumn Id;

        public readonly TableColumn DokumentenId;

        public readonly TableColumn aPfad;

        public readonly TableColumn aDateiName;

        public readonly TableColumn aVerzeichnis;

        public readonly TableColumn aTyp;

        public readonly TableColumn dateErstellt;

        public readonly TableColumn dateGeaendert;

        public readonly TableColumn fpGroesse;

        public readonly TableColumn bMove;

        public readonly TableColumn aQuelle;

        public readonly TableColumn aBeschreibung;

        public readonly TableColumn dateRunAt;

        public readonly TableColumn dateRunTo;

        public readonly TableColumn aZielVerzeichnis;

        public readonly TableColumn aPcName;

        public readonly TableColumn aUser;

        /// <summary>
        /// Uses the table name "vertraege_einkauf_dokumente"; everything else in this constructor
        /// matches the Verkauf constructor line for line.
        /// </summary>
        public VertraegeEinkaufDokumenteTable(string alias) : base("vertraege_einkauf_dokumente", alias)
        {
            Id = new TableColumn(this, "Id");
            // Id is the key of this table, and DokumentenId is an ordinary column with no key role
            // here.
            primaryKey = Id;
            autoInc = true;
            DokumentenId = new TableColumn(this, "DokumentenId");
            aPfad = new TableColumn(this, "aPfad");
            aDateiName = new TableColumn(this, "aDateiName");
            aVerzeichnis = new TableColumn(this, "aVerzeichnis");
            aTyp = new TableColumn(this, "aTyp");
            dateErstellt = new TableColumn(this, "dateErstellt");
            dateGeaendert = new TableColumn(this, "dateGeaendert");
            fpGroesse = new TableColumn(this, "fpGroesse");
            bMove = new TableColumn(this, "bMove");
            aQuelle = new TableColumn(this, "aQuelle");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            dateRunAt = new TableColumn(this, "dateRunAt");
            dateRunTo = new TableColumn(this, "dateRunTo");
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
            aPcName = new TableColumn(this, "aPcName");
            aUser = new TableColumn(this, "aUser");
        }
    }

    /// <summary>
    /// Mirror of VertraegeEinkaufDokumenteTable bound to a different table name; see that class for
    /// the shared column list.
    /// </summary>
    public sealed class VertraegeVerkaufDokumenteTable : Table
    {
        public readonly TableColumn Id;

        public readonly TableColumn DokumentenId;

        public readonly TableColumn aPfad;

        public readonly TableColumn aDateiName;

        public readonly TableColumn aVerzeichnis;

        public readonly TableColumn aTyp;

        public readonly TableColumn dateErstellt;

        public readonly TableColumn dateGeaendert;

        public readonly TableColumn fpGroesse;

        public readonly TableColumn bMove;

        public readonly TableColumn aQuelle;

        public readonly TableColumn aBeschreibung;

        public readonly TableColumn dateRunAt;

        public readonly TableColumn dateRunTo;

        public readonly TableColumn aZielVerzeichnis;

        public readonly TableColumn aPcName;

        public readonly TableColumn aUser;

        /// <summary>
        /// Uses the table name "vertraege_verkauf_dokumente"; the column order and key setup are
        /// the same as in the Einkauf class.
        /// </summary>
        public VertraegeVerkaufDokumenteTable(string alias) : base("vertraege_verkauf_dokumente", alias)
        {
            Id = new TableColumn(this, "Id");
            primaryKey = Id;
            autoInc = true;
            DokumentenId = new TableColumn(this, "DokumentenId");
            aPfad = new TableColumn(this, "aPfad");
            aDateiName = new TableColumn(this, "aDateiName");
            aVerzeichnis = new TableColumn(this, "aVerzeichnis");
            aTyp = new TableColumn(this, "aTyp");
            dateErstellt = new TableColumn(this, "dateErstellt");
            dateGeaendert = new TableColumn(this, "dateGeaendert");
            fpGroesse = new TableColumn(this, "fpGroesse");
            bMove = new TableColumn(this, "bMove");
            aQuelle = new TableColumn(this, "aQuelle");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            dateRunAt = new TableColumn(this, "dateRunAt");
            dateRunTo = new TableColumn(this, "dateRunTo");
            aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
            aPcName = new TableColumn(this, "aPcName");
            aUser = new TableColumn(this, "aUser");
        }
    }
}
