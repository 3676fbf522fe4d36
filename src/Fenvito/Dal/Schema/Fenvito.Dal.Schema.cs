/*
 * Declares one sealed table class per database table, each deriving from DatabaseLibrary.Dal.Table
 * and exposing its columns as readonly TableColumn fields. Each constructor passes a fixed table
 * name and a caller-chosen alias to the base constructor. It then creates every column with a
 * reference to the new instance and the column's name string. Where a table has a key, that column
 * is assigned to primaryKey right after it is created, and ten of the twelve keyed tables also set
 * autoInc. The classes share no state: every new instance builds its own column objects, so two
 * instances with different aliases hold separate columns.
 */
namespace Fenvito.Dal.Schema {
    
    
    /// <summary>
    /// Maps the table "variantenoptionswerte" with three columns. VariantenOptionsWerteID is the
    /// key and is marked auto-increment; the other two columns are plain columns created after the
    /// key settings.
    /// </summary>
    public sealed class VariantenoptionswerteTable : DatabaseLibrary.Dal.Table {
        
        /// <summary>
        /// Readonly, so the column object is fixed once the constructor has run and callers cannot
        /// swap it for another table's column.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn VariantenOptionsWerteID;
        
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn ArtikelOptionsWerteID;
        
        public VariantenoptionswerteTable(string alias) : 
                base("variantenoptionswerte", alias) {
            VariantenOptionsWerteID = new DatabaseLibrary.Dal.TableColumn(this, "VariantenOptionsWerteID");
            // This must follow the column's creation: the readonly field is still null before
            // that, so swapping the two steps would store null as the key.
            this.primaryKey = VariantenOptionsWerteID;
            // autoInc is set only together with a key in this file; here it applies to
            // VariantenOptionsWerteID.
            this.autoInc = true;
            VariantenID = new DatabaseLibrary.Dal.TableColumn(this, "VariantenID");
            ArtikelOptionsWerteID = new DatabaseLibrary.Dal.TableColumn(this, "ArtikelOptionsWerteID");
        }
    }
    
    /// <summary>
    /// Maps "variantenppszuordnung" with four columns and an auto-increment key. Its
    /// ArtikelOptionsWerteID column is created with the same name string as the one in
    /// VariantenoptionswerteTable.
    /// </summary>
    public sealed class VariantenppszuordnungTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn VariantenPPSZuordnungID;
        
        public readonly DatabaseLibrary.Dal.TableColumn ArtikelOptionsWerteID;
        
        public readonly DatabaseLibrary.Dal.TableColumn PPSObjektID;
        
        public readonly DatabaseLibrary.Dal.TableColumn eTyp;
        
        public VariantenppszuordnungTable(string alias) : 
                base("variantenppszuordnung", alias) {
            VariantenPPSZuordnungID = new DatabaseLibrary.Dal.TableColumn(this, "VariantenPPSZuordnungID");
            // Assigned after the key column exists, for the same reason as in the other keyed
            // tables: before that the field is still null.
            this.primaryKey = VariantenPPSZuordnungID;
            this.autoInc = true;
            ArtikelOptionsWerteID = new DatabaseLibrary.Dal.TableColumn(this, "ArtikelOptionsWerteID");
            PPSObjektID = new DatabaseLibrary.Dal.TableColumn(this, "PPSObjektID");
            eTyp = new DatabaseLibrary.Dal.TableColumn(this, "eTyp");
        }
    }
    
    /// <summary>
    /// Maps "vda4905artikelzuordnung" with five columns. This constructor assigns no primaryKey and
    /// does not set autoInc, so whatever the base class holds for those stays unchanged.
    /// </summary>
    public sealed class Vda4905artikelzuordnungTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn KundenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn LetzterAbruf;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateLetzterAbruf;
        
        public readonly DatabaseLibrary.Dal.TableColumn aSachnummerKunde;
        
        public Vda4905artikelzuordnungTable(string alias) : 
                base("vda4905artikelzuordnung", alias) {
            // The field is VariantenID but the column is created as "variantenID". The string is
            // what the column carries, so renaming the field leaves the column name as it is,
            // while editing the string changes it.
            VariantenID = new DatabaseLibrary.Dal.TableColumn(this, "variantenID");
            KundenID = new DatabaseLibrary.Dal.TableColumn(this, "kundenID");
            LetzterAbruf = new DatabaseLibrary.Dal.TableColumn(this, "letzterAbruf");
            dateLetzterAbruf = new DatabaseLibrary.Dal.TableColumn(this, "dateLetzterAbruf");
            aSachnummerKunde = new DatabaseLibrary.Dal.TableColumn(this, "aSachnummerKunde");
        }
    }
    
    /// <summary>
    /// Maps "vda4905gpzuordnung" with three columns. No key or auto-increment is set here, and each
    /// column string starts lowercase while its field starts uppercase.
    /// </summary>
    public sealed class Vda4905gpzuordnungTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn KundeID;
        
        public readonly DatabaseLibrary.Dal.TableColumn KundenNr;
        
        public readonly DatabaseLibrary.Dal.TableColumn LieferantenNr;
        
        public Vda4905gpzuordnungTable(string alias) : 
                base("vda4905gpzuordnung", alias) {
            KundeID = new DatabaseLibrary.Dal.TableColumn(this, "kundeID");
            KundenNr = new DatabaseLibrary.Dal.TableColumn(this, "kundenNr");
            LieferantenNr = new DatabaseLibrary.Dal.TableColumn(this, "lieferantenNr");
        }
    }
    
    /// <summary>
    /// Maps "vda4905importhistorie" with seventeen columns and an auto-increment key,
    /// ImportHistorieID. Every field name here matches its column string exactly, unlike several
    /// other tables in this file.
    /// </summary>
    public sealed class Vda4905importhistorieTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn ImportHistorieID;
        
        public readonly DatabaseLibrary.Dal.TableColumn KundenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn BestellungartikelPositionenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn aSachnummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn fpMengeNeu;
        
        public readonly DatabaseLibrary.Dal.TableColumn fpMengeNeuWE;
        
        public readonly DatabaseLibrary.Dal.TableColumn fpMengeAlt;
        
        public readonly DatabaseLibrary.Dal.TableColumn fpMengeAltWE;
        
        public readonly DatabaseLibrary.Dal.TableColumn eTyp;
        
        public readonly DatabaseLibrary.Dal.TableColumn aBestNr;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateLiefer;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateImport;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateDFUe;
        
        public readonly DatabaseLibrary.Dal.TableColumn DFUeNr;
        
        public readonly DatabaseLibrary.Dal.TableColumn aWerk;
        
        public readonly DatabaseLibrary.Dal.TableColumn aAblst;
        
        public Vda4905importhistorieTable(string alias) : 
                base("vda4905importhistorie", alias) {
            ImportHistorieID = new DatabaseLibrary.Dal.TableColumn(this, "ImportHistorieID");
            // The key is assigned immediately after ImportHistorieID is created and before the
            // remaining sixteen columns, so those later columns play no part in the key setting.
            this.primaryKey = ImportHistorieID;
            this.autoInc = true;
            KundenID = new DatabaseLibrary.Dal.TableColumn(this, "KundenID");
            VariantenID = new DatabaseLibrary.Dal.TableColumn(this, "VariantenID");
            BestellungartikelPositionenID = new DatabaseLibrary.Dal.TableColumn(this, "BestellungartikelPositionenID");
            aSachnummer = new DatabaseLibrary.Dal.TableColumn(this, "aSachnummer");
            fpMengeNeu = new DatabaseLibrary.Dal.TableColumn(this, "fpMengeNeu");
            fpMengeNeuWE = new DatabaseLibrary.Dal.TableColumn(this, "fpMengeNeuWE");
            fpMengeAlt = new DatabaseLibrary.Dal.TableColumn(this, "fpMengeAlt");
            fpMengeAltWE = new DatabaseLibrary.Dal.TableColumn(this, "fpMengeAltWE");
            eTyp = new DatabaseLibrary.Dal.TableColumn(this, "eTyp");
            aBestNr = new DatabaseLibrary.Dal.TableColumn(this, "aBestNr");
            dateLiefer = new DatabaseLibrary.Dal.TableColumn(this, "dateLiefer");
            dateImport = new DatabaseLibrary.Dal.TableColumn(this, "dateImport");
            dateDFUe = new DatabaseLibrary.Dal.TableColumn(this, "dateDFUe");
            DFUeNr = new DatabaseLibrary.Dal.TableColumn(this, "DFUeNr");
            aWerk = new DatabaseLibrary.Dal.TableColumn(this, "aWerk");
            aAblst = new DatabaseLibrary.Dal.TableColumn(this, "aAblst");
        }
    }
    
    /// <summary>
    /// Maps "vda4905uenummer" with three columns. This constructor assigns no primaryKey and does
    /// not set autoInc.
    /// </summary>
    public sealed class Vda4905uenummerTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn KundeID;
        
        public readonly DatabaseLibrary.Dal.TableColumn LetzteNummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateLetzteNummer;
        
        public Vda4905uenummerTable(string alias) : 
                base("vda4905uenummer", alias) {
            KundeID = new DatabaseLibrary.Dal.TableColumn(this, "kundeID");
            LetzteNummer = new DatabaseLibrary.Dal.TableColumn(this, "letzteNummer");
            dateLetzteNummer = new DatabaseLibrary.Dal.TableColumn(this, "dateLetzteNummer");
        }
    }
    
    /// <summary>
    /// Maps "vda4913datensatz" with seven columns and an auto-increment key. Several field names
    /// differ in case from their strings, for example Vda4913datensatzID becomes
    /// "vda4913datensatzID" and UEnum becomes "uEnum".
    /// </summary>
    public sealed class Vda4913datensatzTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn Vda4913datensatzID;
        
        public readonly DatabaseLibrary.Dal.TableColumn KundeID;
        
        public readonly DatabaseLibrary.Dal.TableColumn VerladungID;
        
        public readonly DatabaseLibrary.Dal.TableColumn aKundenbez;
        
        public readonly DatabaseLibrary.Dal.TableColumn UEnum;
        
        public readonly DatabaseLibrary.Dal.TableColumn DtUebertragung;
        
        public readonly DatabaseLibrary.Dal.TableColumn aDaten;
        
        public Vda4913datensatzTable(string alias) : 
                base("vda4913datensatz", alias) {
            Vda4913datensatzID = new DatabaseLibrary.Dal.TableColumn(this, "vda4913datensatzID");
            // Takes effect only once the key column above exists; its string starts lowercase even
            // though the field does not.
            this.primaryKey = Vda4913datensatzID;
            this.autoInc = true;
            KundeID = new DatabaseLibrary.Dal.TableColumn(this, "KundeID");
            VerladungID = new DatabaseLibrary.Dal.TableColumn(this, "VerladungID");
            aKundenbez = new DatabaseLibrary.Dal.TableColumn(this, "aKundenbez");
            UEnum = new DatabaseLibrary.Dal.TableColumn(this, "uEnum");
            DtUebertragung = new DatabaseLibrary.Dal.TableColumn(this, "dtUebertragung");
            aDaten = new DatabaseLibrary.Dal.TableColumn(this, "aDaten");
        }
    }
    
    /// <summary>
    /// Maps "vda4913snum" with three columns, KundeID, Jahr and Sendung. No key or auto-increment
    /// is set, so this constructor marks no column as the key.
    /// </summary>
    public sealed class Vda4913snumTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn KundeID;
        
        public readonly DatabaseLibrary.Dal.TableColumn Jahr;
        
        public readonly DatabaseLibrary.Dal.TableColumn Sendung;
        
        public Vda4913snumTable(string alias) : 
                base("vda4913snum", alias) {
            KundeID = new DatabaseLibrary.Dal.TableColumn(this, "kundeID");
            Jahr = new DatabaseLibrary.Dal.TableColumn(this, "jahr");
            Sendung = new DatabaseLibrary.Dal.TableColumn(this, "sendung");
        }
    }
    
    /// <summary>
    /// Maps "vda4913uenum" with two columns, both created from lowercase strings. This constructor
    /// sets neither primaryKey nor autoInc.
    /// </summary>
    public sealed class Vda4913uenumTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn Kundeid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Uenum;
        
        public Vda4913uenumTable(string alias) : 
                base("vda4913uenum", alias) {
            Kundeid = new DatabaseLibrary.Dal.TableColumn(this, "kundeid");
            Uenum = new DatabaseLibrary.Dal.TableColumn(this, "uenum");
        }
    }
    
    public sealed class VdamasterkundeTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn Kundeid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Masterid;
        
        public VdamasterkundeTable(string alias) : 
                base("vdamasterkunde", alias) {
            Kundeid = new DatabaseLibrary.Dal.TableColumn(this, "kundeid");
            // Set right after Kundeid is created so the key is not null. Unlike most keyed tables
            // in this file, no autoInc line follows.
            this.primaryKey = Kundeid;
            Masterid = new DatabaseLibrary.Dal.TableColumn(this, "masterid");
        }
    }
    
    /// <summary>
    /// Maps "vdapackplan" with four columns and the auto-increment key Vdapackplanid. The string
    /// "vdapackplanid" is also used for a column in VdapackplanpositionTable and
    /// VdapackplanzuordnungTable.
    /// </summary>
    public sealed class VdapackplanTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn Vdapackplanid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Nummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn Versionhash;
        
        public readonly DatabaseLibrary.Dal.TableColumn Abez;
        
        public VdapackplanTable(string alias) : 
                base("vdapackplan", alias) {
            Vdapackplanid = new DatabaseLibrary.Dal.TableColumn(this, "vdapackplanid");
            // Assigned after the column exists, then autoInc is set on the next line, the same
            // order as in the other auto-increment tables.
            this.primaryKey = Vdapackplanid;
            this.autoInc = true;
            Nummer = new DatabaseLibrary.Dal.TableColumn(this, "nummer");
            Versionhash = new DatabaseLibrary.Dal.TableColumn(this, "versionhash");
            Abez = new DatabaseLibrary.Dal.TableColumn(this, "abez");
        }
    }
    
    /// <summary>
    /// Maps "vdapackplanposition" with six columns and no key or auto-increment. Its Vdapackplanid
    /// and Variantenid columns use the same lowercase strings as the matching columns elsewhere in
    /// this file.
    /// </summary>
    public sealed class VdapackplanpositionTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn Vdapackplanid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Variantenid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Fpmenge;
        
        public readonly DatabaseLibrary.Dal.TableColumn Elabel1;
        
        public readonly DatabaseLibrary.Dal.TableColumn Elabel2;
        
        public readonly DatabaseLibrary.Dal.TableColumn Position;
        
        public VdapackplanpositionTable(string alias) : 
                base("vdapackplanposition", alias) {
            Vdapackplanid = new DatabaseLibrary.Dal.TableColumn(this, "vdapackplanid");
            Variantenid = new DatabaseLibrary.Dal.TableColumn(this, "variantenid");
            Fpmenge = new DatabaseLibrary.Dal.TableColumn(this, "fpmenge");
            Elabel1 = new DatabaseLibrary.Dal.TableColumn(this, "elabel1");
            Elabel2 = new DatabaseLibrary.Dal.TableColumn(this, "elabel2");
            Position = new DatabaseLibrary.Dal.TableColumn(this, "position");
        }
    }
    
    /// <summary>
    /// Maps "vdapackplanzuordnung" with three columns: Variantenid, Vdapackplanid and Fpmenge. This
    /// constructor sets neither primaryKey nor autoInc.
    /// </summary>
    public sealed class VdapackplanzuordnungTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn Variantenid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Vdapackplanid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Fpmenge;
        
        public VdapackplanzuordnungTable(string alias) : 
                base("vdapackplanzuordnung", alias) {
            Variantenid = new DatabaseLibrary.Dal.TableColumn(this, "variantenid");
            Vdapackplanid = new DatabaseLibrary.Dal.TableColumn(this, "vdapackplanid");
            Fpmenge = new DatabaseLibrary.Dal.TableColumn(this, "fpmenge");
        }
    }
    
    /// <summary>
    /// Maps "verantwortungsbereich" with seven columns and the auto-increment key
    /// VerantwortBereichID. Each field name matches its column string exactly.
    /// </summary>
    public sealed class VerantwortungsbereichTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn VerantwortBereichID;
        
        public readonly DatabaseLibrary.Dal.TableColumn TechnologieID;
        
        public readonly DatabaseLibrary.Dal.TableColumn BereicheID;
        
        public readonly DatabaseLibrary.Dal.TableColumn BearbeiterID;
        
        public readonly DatabaseLibrary.Dal.TableColumn aTaetigkeit;
        
        public readonly DatabaseLibrary.Dal.TableColumn eStatus;
        
        public readonly DatabaseLibrary.Dal.TableColumn eArt;
        
        public VerantwortungsbereichTable(string alias) : 
                base("verantwortungsbereich", alias) {
            VerantwortBereichID = new DatabaseLibrary.Dal.TableColumn(this, "VerantwortBereichID");
            // The key must be set after VerantwortBereichID is created; before that the readonly
            // field is still null.
            this.primaryKey = VerantwortBereichID;
            this.autoInc = true;
            TechnologieID = new DatabaseLibrary.Dal.TableColumn(this, "TechnologieID");
            BereicheID = new DatabaseLibrary.Dal.TableColumn(this, "BereicheID");
            BearbeiterID = new DatabaseLibrary.Dal.TableColumn(this, "BearbeiterID");
            aTaetigkeit = new DatabaseLibrary.Dal.TableColumn(this, "aTaetigkeit");
            eStatus = new DatabaseLibrary.Dal.TableColumn(this, "eStatus");
            eArt = new DatabaseLibrary.Dal.TableColumn(this, "eArt");
        }
    }
    
    /// <summary>
    /// Maps "verbrauchsobjekte" with twenty-five columns and the auto-increment key ObjektID. All
    /// fields except Bloschbar match their strings exactly; Bloschbar is created as "bloschbar".
    /// </summary>
    public sealed class VerbrauchsobjekteTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn ObjektID;
        
        public readonly DatabaseLibrary.Dal.TableColumn VerkaufArtikelPositionenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn VerkaufsBelegID;
        
        public readonly DatabaseLibrary.Dal.TableColumn EinkaufArtikelPositionenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn EinkaufsBelegID;
        
        public readonly DatabaseLibrary.Dal.TableColumn VariantenID;
        
        public readonly DatabaseLibrary.Dal.TableColumn FapID;
        
        public readonly DatabaseLibrary.Dal.TableColumn Bloschbar;
        
        public readonly DatabaseLibrary.Dal.TableColumn bMeldungerstellt;
        
        public readonly DatabaseLibrary.Dal.TableColumn aSeriennummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn aChargenNummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn aZeichnungsnummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn aVersion;
        
        public readonly DatabaseLibrary.Dal.TableColumn fpMenge;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateHerstellung;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateVerfall;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateEinkauf;
        
        public readonly DatabaseLibrary.Dal.TableColumn dateLagerbewegung;
        
        public readonly DatabaseLibrary.Dal.TableColumn fpEKP;
        
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        
        public readonly DatabaseLibrary.Dal.TableColumn aBemerkungen;
        
        public readonly DatabaseLibrary.Dal.TableColumn LieferantID;
        
        public readonly DatabaseLibrary.Dal.TableColumn HerstellerID;
        
        public readonly DatabaseLibrary.Dal.TableColumn xNullMengeFlag;
        
        public readonly DatabaseLibrary.Dal.TableColumn EKFaktorID;
        
        public VerbrauchsobjekteTable(string alias) : 
                base("verbrauchsobjekte", alias) {
            ObjektID = new DatabaseLibrary.Dal.TableColumn(this, "ObjektID");
            // Set before the other twenty-four columns are created. Only ObjektID needs to exist
            // at this point, so the order of the later columns does not affect the key.
            this.primaryKey = ObjektID;
            this.autoInc = true;
            VerkaufArtikelPositionenID = new DatabaseLibrary.Dal.TableColumn(this, "VerkaufArtikelPositionenID");
            VerkaufsBelegID = new DatabaseLibrary.Dal.TableColumn(this, "VerkaufsBelegID");
            EinkaufArtikelPositionenID = new DatabaseLibrary.Dal.TableColumn(this, "EinkaufArtikelPositionenID");
            EinkaufsBelegID = new DatabaseLibrary.Dal.TableColumn(this, "EinkaufsBelegID");
            VariantenID = new DatabaseLibrary.Dal.TableColumn(this, "VariantenID");
            FapID = new DatabaseLibrary.Dal.TableColumn(this, "FapID");
            // The lowercase string, not the field name, is what this column is created with.
            Bloschbar = new DatabaseLibrary.Dal.TableColumn(this, "bloschbar");
            bMeldungerstellt = new DatabaseLibrary.Dal.TableColumn(this, "bMeldungerstellt");
            aSeriennummer = new DatabaseLibrary.Dal.TableColumn(this, "aSeriennummer");
            aChargenNummer = new DatabaseLibrary.Dal.TableColumn(this, "aChargenNummer");
            aZeichnungsnummer = new DatabaseLibrary.Dal.TableColumn(this, "aZeichnungsnummer");
            aVersion = new DatabaseLibrary.Dal.TableColumn(this, "aVersion");
            fpMenge = new DatabaseLibrary.Dal.TableColumn(this, "fpMenge");
            dateHerstellung = new DatabaseLibrary.Dal.TableColumn(this, "dateHerstellung");
            dateVerfall = new DatabaseLibrary.Dal.TableColumn(this, "dateVerfall");
            dateEinkauf = new DatabaseLibrary.Dal.TableColumn(this, "dateEinkauf");
            dateLagerbewegung = new DatabaseLibrary.Dal.TableColumn(this, "dateLagerbewegung");
            fpEKP = new DatabaseLibrary.Dal.TableColumn(this, "fpEKP");
            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");
            aBemerkungen = new DatabaseLibrary.Dal.TableColumn(this, "aBemerkungen");
            LieferantID = new DatabaseLibrary.Dal.TableColumn(this, "LieferantID");
            HerstellerID = new DatabaseLibrary.Dal.TableColumn(this, "HerstellerID");
            xNullMengeFlag = new DatabaseLibrary.Dal.TableColumn(this, "xNullMengeFlag");
            EKFaktorID = new DatabaseLibrary.Dal.TableColumn(this, "EKFaktorID");
        }
    }
    
    /// <summary>
    /// Maps "verkaufsgebiete" with four columns and an auto-increment key. The field
    /// VerkaufsgebietID is created from the string "verkaufsgebietID".
    /// </summary>
    public sealed class VerkaufsgebieteTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn VerkaufsgebietID;
        
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        
        public readonly DatabaseLibrary.Dal.TableColumn aBeschreibung;
        
        public readonly DatabaseLibrary.Dal.TableColumn Nummer;
        
        public VerkaufsgebieteTable(string alias) : 
                base("verkaufsgebiete", alias) {
            VerkaufsgebietID = new DatabaseLibrary.Dal.TableColumn(this, "verkaufsgebietID");
            this.primaryKey = VerkaufsgebietID;
            this.autoInc = true;
            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");
            aBeschreibung = new DatabaseLibrary.Dal.TableColumn(this, "aBeschreibung");
            Nummer = new DatabaseLibrary.Dal.TableColumn(this, "Nummer");
        }
    }
    
    /// <summary>
    /// Maps "verkaufsgebiete_bilder" with three columns and the auto-increment key BildID. The
    /// underscore appears only in the table-name string passed to the base constructor, not in the
    /// class name.
    /// </summary>
    public sealed class VerkaufsgebieteBilderTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn BildID;
        
        public readonly DatabaseLibrary.Dal.TableColumn VerkaufsgebietID;
        
        public readonly DatabaseLibrary.Dal.TableColumn BlobBild;
        
        public VerkaufsgebieteBilderTable(string alias) : 
                base("verkaufsgebiete_bilder", alias) {
            BildID = new DatabaseLibrary.Dal.TableColumn(this, "BildID");
            this.primaryKey = BildID;
            this.autoInc = true;
            VerkaufsgebietID = new DatabaseLibrary.Dal.TableColumn(this, "VerkaufsgebietID");
            BlobBild = new DatabaseLibrary.Dal.TableColumn(this, "blobBild");
        }
    }
    
    /// <summary>
    /// Maps "verladung" with eighteen columns and the auto-increment key Verladungid. Every column
    /// string is fully lowercase, while each field starts uppercase.
    /// </summary>
    public sealed class VerladungTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn Verladungid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Kundeid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Transportdienstid;
        
        public readonly DatabaseLibrary.Dal.TableColumn Abeschreibung;
        
        public readonly DatabaseLibrary.Dal.TableColumn Nummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn Jahr;
        
        public readonly DatabaseLibrary.Dal.TableColumn Aempfnr;
        
        public readonly DatabaseLibrary.Dal.TableColumn Asendnr;
        
        public readonly DatabaseLibrary.Dal.TableColumn Sendungsnummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn Uebertragungsnummer;
        
        public readonly DatabaseLibrary.Dal.TableColumn Afrachtfnr;
        
        public readonly DatabaseLibrary.Dal.TableColumn Eschluessel;
        
        public readonly DatabaseLibrary.Dal.TableColumn Dtuebertragung;
        
        public readonly DatabaseLibrary.Dal.TableColumn Dtgeaendert;
        
        public readonly DatabaseLibrary.Dal.TableColumn Bgeliefert;
        
        public readonly DatabaseLibrary.Dal.TableColumn Bgedruckt;
        
        public readonly DatabaseLibrary.Dal.TableColumn Barchiv;
        
        public readonly DatabaseLibrary.Dal.TableColumn Versionhash;
        
        public VerladungTable(string alias) : 
                base("verladung", alias) {
            Verladungid = new DatabaseLibrary.Dal.TableColumn(this, "verladungid");
            // Set right after Verladungid exists so the key is not null, then autoInc follows
            // before the other seventeen columns.
            this.primaryKey = Verladungid;
            this.autoInc = true;
            Kundeid = new DatabaseLibrary.Dal.TableColumn(this, "kundeid");
            Transportdienstid = new DatabaseLibrary.Dal.TableColumn(this, "transportdienstid");
            Abeschreibung = new DatabaseLibrary.Dal.TableColumn(this, "abeschreibung");
            Nummer = new DatabaseLibrary.Dal.TableColumn(this, "nummer");
            Jahr = new DatabaseLibrary.Dal.TableColumn(this, "jahr");
            Aempfnr = new DatabaseLibrary.Dal.TableColumn(this, "aempfnr");
            Asendnr = new DatabaseLibrary.Dal.TableColumn(this, "asendnr");
            Sendungsnummer = new DatabaseLibrary.Dal.TableColumn(this, "sendungsnummer");
            Uebertragungsnummer = new DatabaseLibrary.Dal.TableColumn(this, "uebertragungsnummer");
            Afrachtfnr = new DatabaseLibrary.Dal.TableColumn(this, "afrachtfnr");
            Eschluessel = new DatabaseLibrary.Dal.TableColumn(this, "eschluessel");
            Dtuebertragung = new DatabaseLibrary.Dal.TableColumn(this, "dtuebertragung");
            Dtgeaendert = new DatabaseLibrary.Dal.TableColumn(this, "dtgeaendert");
            Bgeliefert = new DatabaseLibrary.Dal.TableColumn(this, "bgeliefert");
            Bgedruckt = new DatabaseLibrary.Dal.TableColumn(this, "bgedruckt");
            Barchiv = new DatabaseLibrary.Dal.TableColumn(this, "barchiv");
            Versionhash = new DatabaseLibrary.Dal.TableColumn(this, "versionhash");
        }
    }
    
    /// <summary>
    /// Maps "versandinfo" with two columns. VersandInfoID is the key, but like VdamasterkundeTable,
    /// this table does not set autoInc.
    /// </summary>
    public sealed class VersandinfoTable : DatabaseLibrary.Dal.Table {
        
        public readonly DatabaseLibrary.Dal.TableColumn VersandInfoID;
        
        public readonly DatabaseLibrary.Dal.TableColumn aBez;
        
        public VersandinfoTable(string alias) : 
                base("versandinfo", alias) {
            VersandInfoID = new DatabaseLibrary.Dal.TableColumn(this, "VersandInfoID");
            // The key is assigned after the column is created. No autoInc line follows, so the key
            // is not marked auto-increment by this constructor.
            this.primaryKey = VersandInfoID;
            aBez = new DatabaseLibrary.Dal.TableColumn(this, "aBez");
        }
    }
}
