using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Defines the data schema for the Fertigungsauftrag table
    /// </summary>
    public sealed class FertigungsauftragTable : Table 
    {  
        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: AuftragID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn AuftragID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: TechnologieID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn TechnologieID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: OriginalTechnologieID
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn OriginalTechnologieID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpSollmenge
        /// SqlType: decimal
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn fpSollmenge;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpSollmengeWE
        /// SqlType: decimal
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn fpSollmengeWE;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpZusatzmenge
        /// SqlType: decimal
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn fpZusatzmenge;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpZusatzmengeWE
        /// SqlType: decimal
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn fpZusatzmengeWE;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: eArt
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn eArt;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: eStatus
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn eStatus;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: aAuftragNummer
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aAuftragNummer;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateAngelegt
        /// SqlType: date
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn dateAngelegt;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateEinzusteuernBis
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateEinzusteuernBis;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateEingesteuert
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateEingesteuert;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateFruehester
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateFruehester;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateSpaetester
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateSpaetester;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateWunschStart
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateWunschStart;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateWunschFertig
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateWunschFertig;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateFertiggestellt
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateFertiggestellt;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bLohnschein
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bLohnschein;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bMaterialschein
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bMaterialschein;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bKooperation
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bKooperation;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bDurchlauf
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bDurchlauf;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: Bearbeiter
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn Bearbeiter;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bArchiv
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bArchiv;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: VersionHash
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn VersionHash;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bFertigungsauftragTyp
        /// SqlType: tinyint(1)
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn bFertigungsauftragTyp;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: eAuftragsmodus
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn eAuftragsmodus;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: root
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn Root;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: lft
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn Lft;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: rgt
        /// SqlType: int
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn Rgt;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: aZeichnungsNummer
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aZeichnungsNummer;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: vorkalkulationID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn VorkalkulationID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: LangtextID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn LangtextID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: eAusschussStrategie
        /// SqlType: longtext
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn eAusschussStrategie;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: xDruckoption
        /// SqlType: blob
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn xDruckoption;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpMinSollmenge
        /// SqlType: decimal
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn fpMinSollmenge;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpMinSollmengeWE
        /// SqlType: decimal
        /// Nullable: False
        /// Default: none
        /// </summary>
        public readonly TableColumn fpMinSollmengeWE;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: ParentFAPID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn ParentFAPID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: ParentFAP
        /// SqlType: bit
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn ParentFAP;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: aVersion
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aVersion;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: dateVersionVon
        /// SqlType: date
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn dateVersionVon;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: aBez2
        /// SqlType: longtext
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn aBez2;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: ErstelltVon
        /// SqlType: varchar
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn ErstelltVon;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: Optionen
        /// SqlType: blob
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn Optionen;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpAusschuss
        /// SqlType: bigint
        /// Nullable: False
        /// Default: '0'
        /// </summary>
        public readonly TableColumn fpAusschuss;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: fpAusschussWE
        /// SqlType: bigint
        /// Nullable: False
        /// Default: 0
        /// </summary>
        public readonly TableColumn fpAusschussWE;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: WerkbereichID
        /// SqlType: int
        /// Nullable: False
        /// Default: 0
        /// </summary>
        public readonly TableColumn WerkbereichID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bPackanweisung
        /// SqlType: bit
        /// Nullable: False
        /// Default: b'0'
        /// </summary>
        public readonly TableColumn bPackanweisung;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: PackplanID
        /// SqlType: int
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn PackplanID;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: FAZeit
        /// SqlType: time
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn FAZeit;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: MaschZeit
        /// SqlType: time
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn MaschZeit;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: LohnZeit
        /// SqlType: time
        /// Nullable: True
        /// Default: none
        /// </summary>
        public readonly TableColumn LohnZeit;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bRestriktiveBDE
        /// SqlType: bit
        /// Nullable: False
        /// Default: b'0'
        /// </summary>
        public readonly TableColumn bRestriktiveBDE;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bMuster
        /// SqlType: bit
        /// Nullable: False
        /// Default: b'0'
        /// </summary>
        public readonly TableColumn bMuster;

        /// <summary>
        /// Table: Fertigungsauftrag
        /// Column: bFix
        /// SqlType: bit
        /// Nullable: False
        /// Default: b'0'
        /// </summary>
        public readonly TableColumn bFix;

        /// <summary>
        /// Binds this definition to the table name "fertigungsauftrag". The alias is handed to the
        /// base Table, so the table can be joined to itself, for example along ParentFAPID.
        /// </summary>
        public FertigungsauftragTable(string alias) :  base("fertigungsauftrag", alias)
        {
            AuftragID = new TableColumn(this, "AuftragID");
            // AuftragID is the primary key and it auto-increments. Inserts leave it unset and read
            // the assigned value back.
            primaryKey = AuftragID;
            autoInc = true;

            TechnologieID = new TableColumn(this, "TechnologieID");
            // TechnologieID and OriginalTechnologieID are both required. A new order must set
            // both, even if they start out equal.
            OriginalTechnologieID = new TableColumn(this, "OriginalTechnologieID");
            // The Sollmenge, Zusatzmenge and MinSollmenge pairs are decimal. The matching
            // quantities in feauftragbelegzuordnung are float, so values moved between the two
            // tables may not compare exactly.
            fpSollmenge = new TableColumn(this, "fpSollmenge");
            fpSollmengeWE = new TableColumn(this, "fpSollmengeWE");
            // fpZusatzmenge is nullable but fpZusatzmengeWE is not. An insert must give the WE
            // value even when the additional quantity is left null.
            fpZusatzmenge = new TableColumn(this, "fpZusatzmenge");
            fpZusatzmengeWE = new TableColumn(this, "fpZusatzmengeWE");
            // eArt, eStatus, eAuftragsmodus and eAusschussStrategie are required longtext columns
            // with no default. Every insert must supply a value for each.
            eArt = new TableColumn(this, "eArt");
            eStatus = new TableColumn(this, "eStatus");
            aAuftragNummer = new TableColumn(this, "aAuftragNummer");
            // dateAngelegt is the only required date. All the scheduling dates that follow are
            // nullable and may stay empty.
            dateAngelegt = new TableColumn(this, "dateAngelegt");
            dateEinzusteuernBis = new TableColumn(this, "dateEinzusteuernBis");
            dateEingesteuert = new TableColumn(this, "dateEingesteuert");
            dateFruehester = new TableColumn(this, "dateFruehester");
            dateSpaetester = new TableColumn(this, "dateSpaetester");
            dateWunschStart = new TableColumn(this, "dateWunschStart");
            dateWunschFertig = new TableColumn(this, "dateWunschFertig");
            dateFertiggestellt = new TableColumn(this, "dateFertiggestellt");
            bLohnschein = new TableColumn(this, "bLohnschein");
            bMaterialschein = new TableColumn(this, "bMaterialschein");
            bKooperation = new TableColumn(this, "bKooperation");
            bDurchlauf = new TableColumn(this, "bDurchlauf");
            Bearbeiter = new TableColumn(this, "Bearbeiter");
            // bArchiv is a required tinyint(1) with no default, so inserts must set it explicitly.
            bArchiv = new TableColumn(this, "bArchiv");
            VersionHash = new TableColumn(this, "VersionHash");
            bFertigungsauftragTyp = new TableColumn(this, "bFertigungsauftragTyp");
            eAuftragsmodus = new TableColumn(this, "eAuftragsmodus");
            // The fields Root, Lft and Rgt map to the lower-case columns "root", "lft" and "rgt".
            // All three are required ints, so inserts must provide values for them.
            Root = new TableColumn(this, "root");
            Lft = new TableColumn(this, "lft");
            Rgt = new TableColumn(this, "rgt");
            aZeichnungsNummer = new TableColumn(this, "aZeichnungsNummer");
            // The field VorkalkulationID maps to the column "vorkalkulationID", which starts with
            // a lower-case letter.
            VorkalkulationID = new TableColumn(this, "vorkalkulationID");
            LangtextID = new TableColumn(this, "LangtextID");
            eAusschussStrategie = new TableColumn(this, "eAusschussStrategie");
            // xDruckoption and Optionen are nullable blobs that hold raw bytes.
            xDruckoption = new TableColumn(this, "xDruckoption");
            fpMinSollmenge = new TableColumn(this, "fpMinSollmenge");
            fpMinSollmengeWE = new TableColumn(this, "fpMinSollmengeWE");
            // ParentFAPID is a nullable int and ParentFAP is a nullable bit. Both may be null
            // together.
            ParentFAPID = new TableColumn(this, "ParentFAPID");
            ParentFAP = new TableColumn(this, "ParentFAP");
            aVersion = new TableColumn(this, "aVersion");
            dateVersionVon = new TableColumn(this, "dateVersionVon");
            aBez2 = new TableColumn(this, "aBez2");
            ErstelltVon = new TableColumn(this, "ErstelltVon");
            Optionen = new TableColumn(this, "Optionen");
            // fpAusschuss and fpAusschussWE are bigint, not decimal like the other quantity
            // columns. They default to 0, so inserts may omit them, but fractional values would
            // not fit.
            fpAusschuss = new TableColumn(this, "fpAusschuss");
            fpAusschussWE = new TableColumn(this, "fpAusschussWE");
            // WerkbereichID defaults to 0 when it is omitted.
            WerkbereichID = new TableColumn(this, "WerkbereichID");
            // bPackanweisung, bRestriktiveBDE, bMuster and bFix are bit columns that default to
            // b'0'. The older flags above are tinyint(1) columns with no default.
            bPackanweisung = new TableColumn(this, "bPackanweisung");
            PackplanID = new TableColumn(this, "PackplanID");
            // FAZeit, MaschZeit and LohnZeit are nullable SQL time values, not durations in
            // minutes.
            FAZeit = new TableColumn(this, "FAZeit");
            MaschZeit = new TableColumn(this, "MaschZeit");
            LohnZeit = new TableColumn(this, "LohnZeit");
            bRestriktiveBDE = new TableColumn(this, "bRestriktiveBDE");
            bMuster = new TableColumn(this, "bMuster");
            bFix = new TableColumn(this, "bFix");
        }        
    }
}
