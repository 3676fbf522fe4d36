/*
 * Maps the profile table. The constructor hands the name and alias to Table, creates seven
 * TableColumn objects, and makes ProfilID the primary key with autoInc set.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProfileTable : Table
    {
        public readonly TableColumn ProfilID;
        public readonly TableColumn aName;
        public readonly TableColumn dateDatum;
        public readonly TableColumn aBearbeiter;
        public readonly TableColumn Versionhash;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn bAusProfildatei;
        public ProfileTable(string alias) : base("profile", alias)
        {
			// The first five column strings are upper case ("PROFILID" to "VERSIONHASH"), while
			// aBeschreibung and bAusProfildatei match their field names exactly. The field here is
			// spelled Versionhash, with a lowercase h.
			ProfilID = new TableColumn(this, "PROFILID");
			primaryKey = ProfilID;
			autoInc = true;
			aName = new TableColumn(this, "ANAME");
			dateDatum = new TableColumn(this, "DATEDATUM");
			aBearbeiter = new TableColumn(this, "ABEARBEITER");
			Versionhash = new TableColumn(this, "VERSIONHASH");
			aBeschreibung = new TableColumn(this, "aBeschreibung");
			bAusProfildatei = new TableColumn(this, "bAusProfildatei");
        }
    }
}
