/*
 * Maps the "fapgeloescht" table to a sealed Table subclass with 45 readonly TableColumn fields,
 * each created once in the constructor against this instance. The constructor passes the fixed
 * table name and the caller's alias to the base Table. It makes PositionID the primary key and
 * sets autoInc before creating the remaining columns. The column name is the string given to each
 * TableColumn, not the field name, and for five fields the two differ in the case of the first
 * letter.
 */
using DatabaseLibrary.Dal;


/// <summary>
/// Datenbankschema 
/// </summary>

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Sealed. Adding a column means adding both a field here and its assignment in the
    /// constructor, because readonly fields cannot be set anywhere else.
    /// </summary>
    public sealed class FapgeloeschtTable : Table
    {
        // Tabellenfelder
        public readonly TableColumn PositionID; // Primärschlüssel
        /// <summary>
        /// As far as this class goes, the six ID fields starting here are ordinary columns; only
        /// PositionID is assigned to primaryKey.
        /// </summary>
        public readonly TableColumn AuftragID;
        public readonly TableColumn ArbeitsgangID;
        public readonly TableColumn RessourcenHeaderID;
        public readonly TableColumn VariantenID;
        public readonly TableColumn TechnologieID;
        public readonly TableColumn LieferantID;
        public readonly TableColumn aNummer;
        public readonly TableColumn aBezeichnung1;
        public readonly TableColumn aBezeichnung2;
        /// <summary>
        /// The five Eigenleistung fields ending in InSekunden map to column strings identical to
        /// their field names.
        /// </summary>
        public readonly TableColumn EigenleistungTAinSekunden;
        public readonly TableColumn EigenleistungTSBearbInSekunden;
        public readonly TableColumn EigenleistungTSMaschInSekunden;
        public readonly TableColumn EigenleistungTTinSekunden;
        public readonly TableColumn EigenleistungTWinSekunden;
        public readonly TableColumn ResPoolFaktor;
        public readonly TableColumn ReseIstPersonal;
        public readonly TableColumn ReseIstEinrichter;
        public readonly TableColumn ReseIstBearbeiter;
        public readonly TableColumn fpKostenVarBearb;
        public readonly TableColumn fpKostenVarRuest;
        public readonly TableColumn fpKostenFix;
        public readonly TableColumn AgeIstEL;
        public readonly TableColumn eAttrib;
        public readonly TableColumn MatEKPproPPSEinheit;
        public readonly TableColumn MateIstBaugruppe;
        public readonly TableColumn MatBgBezug;
        public readonly TableColumn fpMaterialfaktor;
        /// <summary>
        /// Several columns come in pairs with and without a WE suffix, such as fpAG and fpAGWE.
        /// Each member of a pair is a separate TableColumn with its own name string.
        /// </summary>
        public readonly TableColumn fpAG;
        public readonly TableColumn fpAGWE;
        public readonly TableColumn fpAusschuss;
        public readonly TableColumn fpAusschussFix;
        public readonly TableColumn fpAusschussFixWE;
        public readonly TableColumn fpLieferzeit;
        public readonly TableColumn fpLieferzeitWE;
        public readonly TableColumn fpMengeVar;
        public readonly TableColumn fpMengeVarWE;
        public readonly TableColumn fpMengeFix;
        public readonly TableColumn fpMengeFixWE;
        public readonly TableColumn aKurztext;
        public readonly TableColumn LagerplatzID;
        public readonly TableColumn TsMaschNettoRatioWerktag;
        public readonly TableColumn TsMaschNettoRatioSamstag;
        public readonly TableColumn TsMaschNettoRatioSonntag;
        public readonly TableColumn TsMaschNettoRatioFeiertag;

        /// <summary>
        /// Uses the fixed name "fapgeloescht" for the base Table and the alias supplied by the
        /// caller, so separate instances have separate column objects.
        /// </summary>
        public FapgeloeschtTable(string alias)
            : base("fapgeloescht", alias)
        {
            // PositionID must exist before primaryKey is set to it; the base-class autoInc flag is
            // then set to true.
            PositionID = new TableColumn(this, "PositionID");
            primaryKey = PositionID;
            autoInc = true;
            AuftragID = new TableColumn(this, "AuftragID");
            ArbeitsgangID = new TableColumn(this, "ArbeitsgangID");
            RessourcenHeaderID = new TableColumn(this, "RessourcenHeaderID");
            VariantenID = new TableColumn(this, "VariantenID");
            TechnologieID = new TableColumn(this, "TechnologieID");
            LieferantID = new TableColumn(this, "LieferantID");
            aNummer = new TableColumn(this, "aNummer");
            aBezeichnung1 = new TableColumn(this, "aBezeichnung1");
            aBezeichnung2 = new TableColumn(this, "aBezeichnung2");
            EigenleistungTAinSekunden = new TableColumn(this, "EigenleistungTAinSekunden");
            EigenleistungTSBearbInSekunden = new TableColumn(this, "EigenleistungTSBearbInSekunden");
            EigenleistungTSMaschInSekunden = new TableColumn(this, "EigenleistungTSMaschInSekunden");
            EigenleistungTTinSekunden = new TableColumn(this, "EigenleistungTTinSekunden");
            EigenleistungTWinSekunden = new TableColumn(this, "EigenleistungTWinSekunden");
            ResPoolFaktor = new TableColumn(this, "ResPoolFaktor");
            ReseIstPersonal = new TableColumn(this, "ReseIstPersonal");
            ReseIstEinrichter = new TableColumn(this, "ReseIstEinrichter");
            ReseIstBearbeiter = new TableColumn(this, "ReseIstBearbeiter");
            fpKostenVarBearb = new TableColumn(this, "fpKostenVarBearb");
            fpKostenVarRuest = new TableColumn(this, "fpKostenVarRuest");
            fpKostenFix = new TableColumn(this, "fpKostenFix");
            // The field AgeIstEL maps to the column string "ageIstEL" with a lowercase a, and that
            // string identifies the column.
            AgeIstEL = new TableColumn(this, "ageIstEL");
            eAttrib = new TableColumn(this, "eAttrib");
            MatEKPproPPSEinheit = new TableColumn(this, "MatEKPproPPSEinheit");
            MateIstBaugruppe = new TableColumn(this, "MateIstBaugruppe");
            MatBgBezug = new TableColumn(this, "MatBgBezug");
            fpMaterialfaktor = new TableColumn(this, "fpMaterialfaktor");
            fpAG = new TableColumn(this, "fpAG");
            fpAGWE = new TableColumn(this, "fpAGWE");
            fpAusschuss = new TableColumn(this, "fpAusschuss");
            fpAusschussFix = new TableColumn(this, "fpAusschussFix");
            fpAusschussFixWE = new TableColumn(this, "fpAusschussFixWE");
            fpLieferzeit = new TableColumn(this, "fpLieferzeit");
            fpLieferzeitWE = new TableColumn(this, "fpLieferzeitWE");
            fpMengeVar = new TableColumn(this, "fpMengeVar");
            fpMengeVarWE = new TableColumn(this, "fpMengeVarWE");
            fpMengeFix = new TableColumn(this, "fpMengeFix");
            fpMengeFixWE = new TableColumn(this, "fpMengeFixWE");
            aKurztext = new TableColumn(this, "aKurztext");
            LagerplatzID = new TableColumn(this, "LagerplatzID");
            // The four TsMaschNettoRatio fields pass column strings that start with a lowercase
            // ts, so the field names and column names differ in case.
            TsMaschNettoRatioWerktag = new TableColumn(this, "tsMaschNettoRatioWerktag");
            TsMaschNettoRatioSamstag = new TableColumn(this, "tsMaschNettoRatioSamstag");
            TsMaschNettoRatioSonntag = new TableColumn(this, "tsMaschNettoRatioSonntag");
            TsMaschNettoRatioFeiertag = new TableColumn(this, "tsMaschNettoRatioFeiertag");
        }
    }
}
