/*
 * Describes the projekttagebucheintrag table: seven readonly TableColumn fields are created
 * against this instance under the given alias, with ProjektTagebuchEintragID as the inherited
 * primaryKey and autoInc set to true.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjekttagebucheintragTable : Table
    {
        public readonly TableColumn ProjektTagebuchEintragID;
        public readonly TableColumn ProjektTagebuchEintragTypID;
        public readonly TableColumn ProjektID;
        public readonly TableColumn UserID;
        public readonly TableColumn aName;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn dateDatum;

        public ProjekttagebucheintragTable(string alias) : base("projekttagebucheintrag", alias)
        {
            ProjektTagebuchEintragID = new TableColumn(this, "ProjektTagebuchEintragID");
            // Set once the key column exists; any earlier, it would still be null.
            primaryKey = ProjektTagebuchEintragID;
            autoInc = true;
            // Same column name string as the key of ProjekttagebucheintragtypTable, and the
            // following ProjektID matches the key name in ProjekteTable.
            ProjektTagebuchEintragTypID = new TableColumn(this, "ProjektTagebuchEintragTypID");
            ProjektID = new TableColumn(this, "ProjektID");
            UserID = new TableColumn(this, "UserID");
            aName = new TableColumn(this, "aName");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            dateDatum = new TableColumn(this, "dateDatum");
        }
    }
}
