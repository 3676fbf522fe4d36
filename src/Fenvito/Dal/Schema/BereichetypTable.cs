/*
 * Maps the two-column table bereichetyp under an alias, with BereicheTypID as the auto-incremented
 * primary key and aBezeichnung as the only other column.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BereichetypTable : DatabaseLibrary.Dal.Table
    {
        public readonly DatabaseLibrary.Dal.TableColumn BereicheTypID;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public BereichetypTable(string alias) : base("bereichetyp", alias)
        {
            BereicheTypID = new DatabaseLibrary.Dal.TableColumn(this, "BereicheTypID");
            primaryKey = BereicheTypID;
            // autoInc is set on the table as a whole, after primaryKey, in the same order used by
            // the other tables here.
            autoInc = true;
            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");
        }
    } /*class*/
} /*namespace*/
