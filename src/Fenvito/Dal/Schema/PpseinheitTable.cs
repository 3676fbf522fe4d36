/*
 * Maps the ppseinheit table. The constructor hands "ppseinheit" and the alias to Table, creates
 * thirteen TableColumn objects bound to this instance, and makes EinheitID the primary key with
 * autoInc set. Every field is readonly, so the constructor is the only place a column can be
 * attached.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class PpseinheitTable : Table
    {
        public readonly TableColumn EinheitID;
        public readonly TableColumn KategorieID;
        public readonly TableColumn fpFaktor;
        public readonly TableColumn bDefault;
        public readonly TableColumn bSystem;
        public readonly TableColumn aBez;
        public readonly TableColumn aBezeichnungMZ;
        public readonly TableColumn aEinheitenzeichen;
        public readonly TableColumn bGesperrt;
        public readonly TableColumn aERechnungKolumbienCode;
        public readonly TableColumn aERechnungUNN20N21Code;
        public readonly TableColumn aMatchCode;
        public readonly TableColumn aMatchCode2;
        public PpseinheitTable(string alias) : base("ppseinheit", alias)
        {
			// EinheitID is created first because the next line copies it into primaryKey.
			EinheitID = new TableColumn(this, "EinheitID");
			primaryKey = EinheitID;
			autoInc = true;
			KategorieID = new TableColumn(this, "KategorieID");
			fpFaktor = new TableColumn(this, "fpFaktor");
			bDefault = new TableColumn(this, "bDefault");
			bSystem = new TableColumn(this, "bSystem");
			aBez = new TableColumn(this, "aBez");
			aBezeichnungMZ = new TableColumn(this, "aBezeichnungMZ");
			aEinheitenzeichen = new TableColumn(this, "aEinheitenzeichen");
			bGesperrt = new TableColumn(this, "bGesperrt");
			// These two column strings match their field names exactly, digits and capitals
			// included. A changed string changes the database column the field refers to, not the
			// field.
			aERechnungKolumbienCode = new TableColumn(this, "aERechnungKolumbienCode");
			aERechnungUNN20N21Code = new TableColumn(this, "aERechnungUNN20N21Code");
			aMatchCode = new TableColumn(this, "aMatchCode");
			aMatchCode2 = new TableColumn(this, "aMatchCode2");
        }
    }
}
