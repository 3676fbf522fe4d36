/*
 * Declares schema descriptors for thirteen database tables, one sealed class per table, each
 * deriving from DatabaseLibrary.Dal.Table. Every constructor passes a fixed table-name string and
 * the caller's alias to the base constructor, then creates one TableColumn per public field,
 * handing each column the owning instance and a column-name string. Most tables pick their key
 * column right after creating it and set autoInc; four of them leave autoInc untouched. The
 * classes share no state: each instance builds its own column objects, so two instances made with
 * different aliases never share a TableColumn.
 */
namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pruefauftrag" table with sixteen columns; the key column is created first and
    /// flagged as the primary key before the other fifteen are built.
    /// </summary>
    public sealed class PruefauftragTable : DatabaseLibrary.Dal.Table {

        /// <summary>
        /// Every field is readonly, so it can be set only in the constructor; once built, an
        /// instance always exposes the same column objects.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn PruefauftragID;
        public readonly DatabaseLibrary.Dal.TableColumn PruefplanID;
        /// <summary>
        /// The field is Versionhash but the string passed is "versionhash"; TableColumn receives
        /// the string, so renaming the field leaves the column name unchanged.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn Versionhash;
        public readonly DatabaseLibrary.Dal.TableColumn aPruefauftragNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn dateAngelegtAm;
        public readonly DatabaseLibrary.Dal.TableColumn dateGeaendertAm;
        public readonly DatabaseLibrary.Dal.TableColumn dateGueltigVon;
        public readonly DatabaseLibrary.Dal.TableColumn dateGueltigBis;
        public readonly DatabaseLibrary.Dal.TableColumn eStatus;
        public readonly DatabaseLibrary.Dal.TableColumn eTyp;
        public readonly DatabaseLibrary.Dal.TableColumn Vers;
        public readonly DatabaseLibrary.Dal.TableColumn Bearbeiter;
        public readonly DatabaseLibrary.Dal.TableColumn PrueflingID;
        public readonly DatabaseLibrary.Dal.TableColumn PrueferID;
        public readonly DatabaseLibrary.Dal.TableColumn KurzBeschrID;


        /// <summary>
        /// The table-name string is fixed here, so callers choose only the alias; each call builds
        /// a fresh set of sixteen TableColumn objects bound to this instance.
        /// </summary>
        public PruefauftragTable(string alias) : base("pruefauftrag", alias) {

            // The column must be created before the next line, because until it is assigned the
            // field is still null and primaryKey would receive null.
            PruefauftragID = new DatabaseLibrary.Dal.TableColumn(this, "pruefauftragID");
            this.primaryKey = PruefauftragID;
            // Set together with the key; PvortragsdatenTable and the three zuordnung tables do not
            // set this flag, so there it keeps whatever value the base class gives it.
            this.autoInc = true;

            PruefplanID = new DatabaseLibrary.Dal.TableColumn(this, "pruefplanID");

            Versionhash = new DatabaseLibrary.Dal.TableColumn(this, "versionhash");

            aPruefauftragNummer = new DatabaseLibrary.Dal.TableColumn(this, "aPruefauftragNummer");

            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");

            dateAngelegtAm = new DatabaseLibrary.Dal.TableColumn(this, "dateAngelegtAm");

            dateGeaendertAm = new DatabaseLibrary.Dal.TableColumn(this, "dateGeaendertAm");

            dateGueltigVon = new DatabaseLibrary.Dal.TableColumn(this, "dateGueltigVon");

            dateGueltigBis = new DatabaseLibrary.Dal.TableColumn(this, "dateGueltigBis");

            eStatus = new DatabaseLibrary.Dal.TableColumn(this, "eStatus");

            eTyp = new DatabaseLibrary.Dal.TableColumn(this, "eTyp");

            // Vers and Bearbeiter follow the file's pattern of a capitalized field name with a
            // lower-case column string ("vers", "bearbeiter").
            Vers = new DatabaseLibrary.Dal.TableColumn(this, "vers");

            Bearbeiter = new DatabaseLibrary.Dal.TableColumn(this, "bearbeiter");

            // PrueflingID, PrueferID and KurzBeschrID are passed with a lower-case first letter,
            // unlike their field names.
            PrueflingID = new DatabaseLibrary.Dal.TableColumn(this, "prueflingID");

            PrueferID = new DatabaseLibrary.Dal.TableColumn(this, "prueferID");

            KurzBeschrID = new DatabaseLibrary.Dal.TableColumn(this, "kurzBeschrID");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pruefauftragdokumente" table; its seventeen field names and column strings
    /// match PruefplandokumenteTable exactly, so a change to one shape does not carry over to the
    /// other.
    /// </summary>
    public sealed class PruefauftragdokumenteTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn Id;
        public readonly DatabaseLibrary.Dal.TableColumn DokumentenID;
        public readonly DatabaseLibrary.Dal.TableColumn aPfad;
        public readonly DatabaseLibrary.Dal.TableColumn aDateiname;
        public readonly DatabaseLibrary.Dal.TableColumn aVerzeichnis;
        public readonly DatabaseLibrary.Dal.TableColumn aTyp;
        public readonly DatabaseLibrary.Dal.TableColumn dateErstellt;
        public readonly DatabaseLibrary.Dal.TableColumn dateGeaendert;
        public readonly DatabaseLibrary.Dal.TableColumn fpGroesse;
        public readonly DatabaseLibrary.Dal.TableColumn bMove;
        public readonly DatabaseLibrary.Dal.TableColumn aQuelle;
        public readonly DatabaseLibrary.Dal.TableColumn aBeschreibung;
        public readonly DatabaseLibrary.Dal.TableColumn dateRunat;
        public readonly DatabaseLibrary.Dal.TableColumn dateRunto;
        public readonly DatabaseLibrary.Dal.TableColumn aZielVerzeichnis;
        public readonly DatabaseLibrary.Dal.TableColumn aPcName;
        public readonly DatabaseLibrary.Dal.TableColumn aUser;


        /// <summary>
        /// Builds the columns in the same order as the field declarations, starting with the
        /// auto-increment key "ID".
        /// </summary>
        public PruefauftragdokumenteTable(string alias) : base("pruefauftragdokumente", alias) {

            // The field Id maps to the upper-case string "ID"; most columns in this table use
            // all-upper-case strings.
            Id = new DatabaseLibrary.Dal.TableColumn(this, "ID");
            this.primaryKey = Id;
            this.autoInc = true;

            DokumentenID = new DatabaseLibrary.Dal.TableColumn(this, "DOKUMENTENID");

            aPfad = new DatabaseLibrary.Dal.TableColumn(this, "APFAD");

            aDateiname = new DatabaseLibrary.Dal.TableColumn(this, "ADATEINAME");

            aVerzeichnis = new DatabaseLibrary.Dal.TableColumn(this, "AVERZEICHNIS");

            aTyp = new DatabaseLibrary.Dal.TableColumn(this, "ATYP");

            dateErstellt = new DatabaseLibrary.Dal.TableColumn(this, "DATEERSTELLT");

            dateGeaendert = new DatabaseLibrary.Dal.TableColumn(this, "DATEGEAENDERT");

            fpGroesse = new DatabaseLibrary.Dal.TableColumn(this, "FPGROESSE");

            bMove = new DatabaseLibrary.Dal.TableColumn(this, "BMOVE");

            aQuelle = new DatabaseLibrary.Dal.TableColumn(this, "AQUELLE");

            aBeschreibung = new DatabaseLibrary.Dal.TableColumn(this, "ABESCHREIBUNG");

            dateRunat = new DatabaseLibrary.Dal.TableColumn(this, "DATERUNAT");

            dateRunto = new DatabaseLibrary.Dal.TableColumn(this, "DATERUNTO");

            // From here on the strings switch to mixed case ("aZielVerzeichnis", "aPcName",
            // "aUser"), unlike the upper-case strings before them.
            aZielVerzeichnis = new DatabaseLibrary.Dal.TableColumn(this, "aZielVerzeichnis");

            aPcName = new DatabaseLibrary.Dal.TableColumn(this, "aPcName");

            aUser = new DatabaseLibrary.Dal.TableColumn(this, "aUser");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pruefmittel" table with eleven columns and an auto-increment primary key.
    /// </summary>
    public sealed class PruefmittelTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn PruefmittelID;
        public readonly DatabaseLibrary.Dal.TableColumn Versionhash;
        public readonly DatabaseLibrary.Dal.TableColumn aNummer;
        public readonly DatabaseLibrary.Dal.TableColumn aBez;
        public readonly DatabaseLibrary.Dal.TableColumn aZeichnNummer;
        public readonly DatabaseLibrary.Dal.TableColumn TypID;
        public readonly DatabaseLibrary.Dal.TableColumn RessID;
        public readonly DatabaseLibrary.Dal.TableColumn dateAngelegtAm;
        public readonly DatabaseLibrary.Dal.TableColumn dateGeaendertAm;
        public readonly DatabaseLibrary.Dal.TableColumn PruefplanID;
        public readonly DatabaseLibrary.Dal.TableColumn KurzBeschrID;


        public PruefmittelTable(string alias) : base("pruefmittel", alias) {

            // Here the field and the column string share the same capitalization, unlike
            // PruefauftragTable's key.
            PruefmittelID = new DatabaseLibrary.Dal.TableColumn(this, "PruefmittelID");
            this.primaryKey = PruefmittelID;
            this.autoInc = true;

            Versionhash = new DatabaseLibrary.Dal.TableColumn(this, "Versionhash");

            aNummer = new DatabaseLibrary.Dal.TableColumn(this, "aNummer");

            aBez = new DatabaseLibrary.Dal.TableColumn(this, "aBez");

            aZeichnNummer = new DatabaseLibrary.Dal.TableColumn(this, "aZeichnNummer");

            TypID = new DatabaseLibrary.Dal.TableColumn(this, "TypID");

            RessID = new DatabaseLibrary.Dal.TableColumn(this, "RessID");

            dateAngelegtAm = new DatabaseLibrary.Dal.TableColumn(this, "dateAngelegtAm");

            dateGeaendertAm = new DatabaseLibrary.Dal.TableColumn(this, "dateGeaendertAm");

            // The field matches PruefplanTable.PruefplanID by name, but the string passed here
            // starts lower-case ("pruefplanID") while PruefplanTable passes "PruefplanID".
            PruefplanID = new DatabaseLibrary.Dal.TableColumn(this, "pruefplanID");

            // The same "kurzBeschrID" string appears in PruefauftragTable and PruefplanTable.
            KurzBeschrID = new DatabaseLibrary.Dal.TableColumn(this, "kurzBeschrID");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pruefmittelereignis" table with six columns and an auto-increment primary
    /// key.
    /// </summary>
    public sealed class PruefmittelereignisTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn PruefmittelEreignisID;
        public readonly DatabaseLibrary.Dal.TableColumn PruefmittelID;
        public readonly DatabaseLibrary.Dal.TableColumn DatetimeDatum;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn aBearbeiterName;
        public readonly DatabaseLibrary.Dal.TableColumn aBearbeiterVorname;


        public PruefmittelereignisTable(string alias) : base("pruefmittelereignis", alias) {

            PruefmittelEreignisID = new DatabaseLibrary.Dal.TableColumn(this, "PruefmittelEreignisID");
            this.primaryKey = PruefmittelEreignisID;
            this.autoInc = true;

            // The string "PruefmittelID" is identical to the key string used in PruefmittelTable.
            PruefmittelID = new DatabaseLibrary.Dal.TableColumn(this, "PruefmittelID");

            // The field DatetimeDatum starts upper-case while its column string "datetimeDatum"
            // starts lower-case.
            DatetimeDatum = new DatabaseLibrary.Dal.TableColumn(this, "datetimeDatum");

            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");

            aBearbeiterName = new DatabaseLibrary.Dal.TableColumn(this, "aBearbeiterName");

            aBearbeiterVorname = new DatabaseLibrary.Dal.TableColumn(this, "aBearbeiterVorname");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pruefmittelerinnerung" table with six columns and an auto-increment primary
    /// key.
    /// </summary>
    public sealed class PruefmittelerinnerungTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn PruefmittelErinnerungID;
        public readonly DatabaseLibrary.Dal.TableColumn PruefmittelID;
        public readonly DatabaseLibrary.Dal.TableColumn aErinnerung;
        public readonly DatabaseLibrary.Dal.TableColumn dateErinnerungsdatum;
        public readonly DatabaseLibrary.Dal.TableColumn bAnzeigen;
        public readonly DatabaseLibrary.Dal.TableColumn eArt;


        public PruefmittelerinnerungTable(string alias) : base("pruefmittelerinnerung", alias) {

            PruefmittelErinnerungID = new DatabaseLibrary.Dal.TableColumn(this, "PruefmittelErinnerungID");
            this.primaryKey = PruefmittelErinnerungID;
            this.autoInc = true;

            // Same "PruefmittelID" column string as PruefmittelTable and PruefmittelereignisTable.
            PruefmittelID = new DatabaseLibrary.Dal.TableColumn(this, "PruefmittelID");

            aErinnerung = new DatabaseLibrary.Dal.TableColumn(this, "aErinnerung");

            dateErinnerungsdatum = new DatabaseLibrary.Dal.TableColumn(this, "dateErinnerungsdatum");

            bAnzeigen = new DatabaseLibrary.Dal.TableColumn(this, "bAnzeigen");

            eArt = new DatabaseLibrary.Dal.TableColumn(this, "eArt");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pruefplan" table with fourteen columns and an auto-increment primary key;
    /// several column strings match ones in PruefauftragTable, though the casing differs (for
    /// example "Versionhash" here, "versionhash" there).
    /// </summary>
    public sealed class PruefplanTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn PruefplanID;
        public readonly DatabaseLibrary.Dal.TableColumn KopienNummer;
        public readonly DatabaseLibrary.Dal.TableColumn Versionhash;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn dateAngelegtAm;
        public readonly DatabaseLibrary.Dal.TableColumn dateGeaendertAm;
        public readonly DatabaseLibrary.Dal.TableColumn dateGueltigVon;
        public readonly DatabaseLibrary.Dal.TableColumn dateGueltigBis;
        public readonly DatabaseLibrary.Dal.TableColumn eStatus;
        public readonly DatabaseLibrary.Dal.TableColumn Vers;
        public readonly DatabaseLibrary.Dal.TableColumn Bearbeiter;
        public readonly DatabaseLibrary.Dal.TableColumn aPruefplanNummer;
        public readonly DatabaseLibrary.Dal.TableColumn fpPpmRate;
        public readonly DatabaseLibrary.Dal.TableColumn KurzBeschrID;


        public PruefplanTable(string alias) : base("pruefplan", alias) {

            // Unlike PruefmittelTable's "pruefplanID", this table passes "PruefplanID" for its
            // key.
            PruefplanID = new DatabaseLibrary.Dal.TableColumn(this, "PruefplanID");
            this.primaryKey = PruefplanID;
            this.autoInc = true;

            KopienNummer = new DatabaseLibrary.Dal.TableColumn(this, "KopienNummer");

            Versionhash = new DatabaseLibrary.Dal.TableColumn(this, "Versionhash");

            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");

            dateAngelegtAm = new DatabaseLibrary.Dal.TableColumn(this, "dateAngelegtAm");

            dateGeaendertAm = new DatabaseLibrary.Dal.TableColumn(this, "dateGeaendertAm");

            dateGueltigVon = new DatabaseLibrary.Dal.TableColumn(this, "dateGueltigVon");

            dateGueltigBis = new DatabaseLibrary.Dal.TableColumn(this, "dateGueltigBis");

            eStatus = new DatabaseLibrary.Dal.TableColumn(this, "eStatus");

            Vers = new DatabaseLibrary.Dal.TableColumn(this, "Vers");

            Bearbeiter = new DatabaseLibrary.Dal.TableColumn(this, "Bearbeiter");

            aPruefplanNummer = new DatabaseLibrary.Dal.TableColumn(this, "aPruefplanNummer");

            fpPpmRate = new DatabaseLibrary.Dal.TableColumn(this, "fpPpmRate");

            // Only the last column in this table switches to a lower-case first letter.
            KurzBeschrID = new DatabaseLibrary.Dal.TableColumn(this, "kurzBeschrID");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pruefplandokumente" table; apart from the table name, this class repeats
    /// PruefauftragdokumenteTable field by field and string by string.
    /// </summary>
    public sealed class PruefplandokumenteTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn Id;
        public readonly DatabaseLibrary.Dal.TableColumn DokumentenID;
        public readonly DatabaseLibrary.Dal.TableColumn aPfad;
        public readonly DatabaseLibrary.Dal.TableColumn aDateiname;
        public readonly DatabaseLibrary.Dal.TableColumn aVerzeichnis;
        public readonly DatabaseLibrary.Dal.TableColumn aTyp;
        public readonly DatabaseLibrary.Dal.TableColumn dateErstellt;
        public readonly DatabaseLibrary.Dal.TableColumn dateGeaendert;
        public readonly DatabaseLibrary.Dal.TableColumn fpGroesse;
        public readonly DatabaseLibrary.Dal.TableColumn bMove;
        public readonly DatabaseLibrary.Dal.TableColumn aQuelle;
        public readonly DatabaseLibrary.Dal.TableColumn aBeschreibung;
        public readonly DatabaseLibrary.Dal.TableColumn dateRunat;
        public readonly DatabaseLibrary.Dal.TableColumn dateRunto;
        public readonly DatabaseLibrary.Dal.TableColumn aZielVerzeichnis;
        public readonly DatabaseLibrary.Dal.TableColumn aPcName;
        public readonly DatabaseLibrary.Dal.TableColumn aUser;


        /// <summary>
        /// Seventeen TableColumn objects are created, in the same order and with the same strings
        /// as in PruefauftragdokumenteTable's constructor.
        /// </summary>
        public PruefplandokumenteTable(string alias) : base("pruefplandokumente", alias) {

            // The key column "ID" is created and marked as primary key before any other column, as
            // in the other dokumente table.
            Id = new DatabaseLibrary.Dal.TableColumn(this, "ID");
            this.primaryKey = Id;
            this.autoInc = true;

            DokumentenID = new DatabaseLibrary.Dal.TableColumn(this, "DOKUMENTENID");

            aPfad = new DatabaseLibrary.Dal.TableColumn(this, "APFAD");

            aDateiname = new DatabaseLibrary.Dal.TableColumn(this, "ADATEINAME");

            aVerzeichnis = new DatabaseLibrary.Dal.TableColumn(this, "AVERZEICHNIS");

            aTyp = new DatabaseLibrary.Dal.TableColumn(this, "ATYP");

            dateErstellt = new DatabaseLibrary.Dal.TableColumn(this, "DATEERSTELLT");

            dateGeaendert = new DatabaseLibrary.Dal.TableColumn(this, "DATEGEAENDERT");

            fpGroesse = new DatabaseLibrary.Dal.TableColumn(this, "FPGROESSE");

            bMove = new DatabaseLibrary.Dal.TableColumn(this, "BMOVE");

            aQuelle = new DatabaseLibrary.Dal.TableColumn(this, "AQUELLE");

            aBeschreibung = new DatabaseLibrary.Dal.TableColumn(this, "ABESCHREIBUNG");

            dateRunat = new DatabaseLibrary.Dal.TableColumn(this, "DATERUNAT");

            dateRunto = new DatabaseLibrary.Dal.TableColumn(this, "DATERUNTO");

            // As in PruefauftragdokumenteTable, the last three strings are mixed case, not upper
            // case.
            aZielVerzeichnis = new DatabaseLibrary.Dal.TableColumn(this, "aZielVerzeichnis");

            aPcName = new DatabaseLibrary.Dal.TableColumn(this, "aPcName");

            aUser = new DatabaseLibrary.Dal.TableColumn(this, "aUser");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "pvortragsdaten" table with six columns.
    /// </summary>
    public sealed class PvortragsdatenTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn PVortragsdatenID;
        public readonly DatabaseLibrary.Dal.TableColumn PersID;
        public readonly DatabaseLibrary.Dal.TableColumn LeihArbID;
        public readonly DatabaseLibrary.Dal.TableColumn fpUrlaubsvortrag;
        public readonly DatabaseLibrary.Dal.TableColumn fpStundenvortrag;
        public readonly DatabaseLibrary.Dal.TableColumn fpKrankvortrag;


        public PvortragsdatenTable(string alias) : base("pvortragsdaten", alias) {

            // The key is assigned right after creation, but autoInc is never set in this
            // constructor.
            PVortragsdatenID = new DatabaseLibrary.Dal.TableColumn(this, "PVortragsdatenID");
            this.primaryKey = PVortragsdatenID;

            PersID = new DatabaseLibrary.Dal.TableColumn(this, "PersID");

            LeihArbID = new DatabaseLibrary.Dal.TableColumn(this, "LeihArbID");

            fpUrlaubsvortrag = new DatabaseLibrary.Dal.TableColumn(this, "fpUrlaubsvortrag");

            fpStundenvortrag = new DatabaseLibrary.Dal.TableColumn(this, "fpStundenvortrag");

            fpKrankvortrag = new DatabaseLibrary.Dal.TableColumn(this, "fpKrankvortrag");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "qstartikelzuordnung" table with two columns; it declares no autoInc setting.
    /// </summary>
    public sealed class QstartikelzuordnungTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn QStID;
        public readonly DatabaseLibrary.Dal.TableColumn BasisArtikelID;


        public QstartikelzuordnungTable(string alias) : base("qstartikelzuordnung", alias) {

            // Both columns of this class are written to primaryKey, QStID first and BasisArtikelID
            // second.
            QStID = new DatabaseLibrary.Dal.TableColumn(this, "QStID");
            this.primaryKey = QStID;

            BasisArtikelID = new DatabaseLibrary.Dal.TableColumn(this, "BasisArtikelID");
            this.primaryKey = BasisArtikelID;

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "qstgwstkontozuordnung" table with two columns; like QstartikelzuordnungTable,
    /// it writes both columns to primaryKey in order and leaves autoInc unset.
    /// </summary>
    public sealed class QstgwstkontozuordnungTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn QStID;
        public readonly DatabaseLibrary.Dal.TableColumn SkID;


        public QstgwstkontozuordnungTable(string alias) : base("qstgwstkontozuordnung", alias) {

            QStID = new DatabaseLibrary.Dal.TableColumn(this, "QStID");
            this.primaryKey = QStID;

            SkID = new DatabaseLibrary.Dal.TableColumn(this, "SkID");
            this.primaryKey = SkID;

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "qstkontozuordnung" table with two columns, written to primaryKey in the order
    /// UStID, then SkID; autoInc is not set.
    /// </summary>
    public sealed class QstkontozuordnungTable : DatabaseLibrary.Dal.Table {

        /// <summary>
        /// The first field and its string are UStID here, while the other two zuordnung tables use
        /// QStID.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn UStID;
        public readonly DatabaseLibrary.Dal.TableColumn SkID;


        public QstkontozuordnungTable(string alias) : base("qstkontozuordnung", alias) {

            UStID = new DatabaseLibrary.Dal.TableColumn(this, "UStID");
            this.primaryKey = UStID;

            SkID = new DatabaseLibrary.Dal.TableColumn(this, "SkID");
            this.primaryKey = SkID;

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "qstmeldung" table with fifteen columns and an auto-increment primary key.
    /// </summary>
    public sealed class QstmeldungTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn QStMeldungID;
        public readonly DatabaseLibrary.Dal.TableColumn Periode;
        public readonly DatabaseLibrary.Dal.TableColumn Jahr;
        public readonly DatabaseLibrary.Dal.TableColumn eTyp;
        public readonly DatabaseLibrary.Dal.TableColumn bBerichtigt;
        public readonly DatabaseLibrary.Dal.TableColumn dateDatum;
        public readonly DatabaseLibrary.Dal.TableColumn fpQStZahllast;
        public readonly DatabaseLibrary.Dal.TableColumn VersionHash;
        public readonly DatabaseLibrary.Dal.TableColumn bGemeldet;
        public readonly DatabaseLibrary.Dal.TableColumn bBerichtigteGemeldet;
        public readonly DatabaseLibrary.Dal.TableColumn dateGesendet;
        public readonly DatabaseLibrary.Dal.TableColumn eSKR;
        public readonly DatabaseLibrary.Dal.TableColumn OrtID;
        public readonly DatabaseLibrary.Dal.TableColumn bZusatzbeitrag;
        public readonly DatabaseLibrary.Dal.TableColumn eSanktion;


        public QstmeldungTable(string alias) : base("qstmeldung", alias) {

            // QstmeldungpositionenTable passes the same "QStMeldungID" string for its own column.
            QStMeldungID = new DatabaseLibrary.Dal.TableColumn(this, "QStMeldungID");
            this.primaryKey = QStMeldungID;
            this.autoInc = true;

            Periode = new DatabaseLibrary.Dal.TableColumn(this, "Periode");

            Jahr = new DatabaseLibrary.Dal.TableColumn(this, "Jahr");

            eTyp = new DatabaseLibrary.Dal.TableColumn(this, "eTyp");

            bBerichtigt = new DatabaseLibrary.Dal.TableColumn(this, "bBerichtigt");

            dateDatum = new DatabaseLibrary.Dal.TableColumn(this, "dateDatum");

            fpQStZahllast = new DatabaseLibrary.Dal.TableColumn(this, "fpQStZahllast");

            // This table spells the string "VersionHash", with a capital H, unlike the
            // "Versionhash" and "versionhash" strings in the other tables.
            VersionHash = new DatabaseLibrary.Dal.TableColumn(this, "VersionHash");

            bGemeldet = new DatabaseLibrary.Dal.TableColumn(this, "bGemeldet");

            bBerichtigteGemeldet = new DatabaseLibrary.Dal.TableColumn(this, "bBerichtigteGemeldet");

            dateGesendet = new DatabaseLibrary.Dal.TableColumn(this, "dateGesendet");

            eSKR = new DatabaseLibrary.Dal.TableColumn(this, "eSKR");

            OrtID = new DatabaseLibrary.Dal.TableColumn(this, "OrtID");

            bZusatzbeitrag = new DatabaseLibrary.Dal.TableColumn(this, "bZusatzbeitrag");

            eSanktion = new DatabaseLibrary.Dal.TableColumn(this, "eSanktion");

        }
    }
}

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Describes the "qstmeldungpositionen" table with seven columns and an auto-increment primary
    /// key named "ID".
    /// </summary>
    public sealed class QstmeldungpositionenTable : DatabaseLibrary.Dal.Table {

        public readonly DatabaseLibrary.Dal.TableColumn Id;
        public readonly DatabaseLibrary.Dal.TableColumn QStMeldungID;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn fpBetrag;
        public readonly DatabaseLibrary.Dal.TableColumn QStZeile;
        public readonly DatabaseLibrary.Dal.TableColumn QStSpalte;
        public readonly DatabaseLibrary.Dal.TableColumn Kennzahl;


        public QstmeldungpositionenTable(string alias) : base("qstmeldungpositionen", alias) {

            // As in the dokumente tables, the field Id maps to the string "ID".
            Id = new DatabaseLibrary.Dal.TableColumn(this, "ID");
            this.primaryKey = Id;
            this.autoInc = true;

            // Same column string as QstmeldungTable's key column "QStMeldungID".
            QStMeldungID = new DatabaseLibrary.Dal.TableColumn(this, "QStMeldungID");

            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");

            fpBetrag = new DatabaseLibrary.Dal.TableColumn(this, "fpBetrag");

            // QStZeile, QStSpalte and Kennzahl keep the same casing in both the field and the
            // string.
            QStZeile = new DatabaseLibrary.Dal.TableColumn(this, "QStZeile");

            QStSpalte = new DatabaseLibrary.Dal.TableColumn(this, "QStSpalte");

            Kennzahl = new DatabaseLibrary.Dal.TableColumn(this, "Kennzahl");

        }
    }
}
