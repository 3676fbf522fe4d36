/*
 * Describes the projekttagebucheintragtyp table with two columns. ProjektTagebuchEintragTypID
 * becomes the inherited primaryKey, but autoInc is left unset, so it keeps whatever value the
 * Table base gives it.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ProjekttagebucheintragtypTable : Table
    {
        public readonly TableColumn ProjektTagebuchEintragTypID;
        public readonly TableColumn aTyp;

        public ProjekttagebucheintragtypTable(string alias) : base("projekttagebucheintragtyp", alias)
        {
            ProjektTagebuchEintragTypID = new TableColumn(this, "ProjektTagebuchEintragTypID");
            primaryKey = ProjektTagebuchEintragTypID;
            aTyp = new TableColumn(this, "aTyp");
        }
    }
}
