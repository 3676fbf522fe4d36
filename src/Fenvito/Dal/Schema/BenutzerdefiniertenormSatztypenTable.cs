/*
 * Describes the database table benutzerdefiniertenorm_satztypen to the data layer. The constructor
 * hands the fixed table name and a caller-supplied alias to the base Table. It then builds one
 * TableColumn per column, each bound to this instance, and makes SatztypID the primary key with
 * autoInc switched on.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BenutzerdefiniertenormSatztypenTable : DatabaseLibrary.Dal.Table
    {
        public readonly DatabaseLibrary.Dal.TableColumn SatztypID;
        public readonly DatabaseLibrary.Dal.TableColumn aSatztyp;
        public readonly DatabaseLibrary.Dal.TableColumn aInformation;
        public readonly DatabaseLibrary.Dal.TableColumn DateinameID;
        public BenutzerdefiniertenormSatztypenTable(string alias) : base("benutzerdefiniertenorm_satztypen", alias)
        {
            SatztypID = new DatabaseLibrary.Dal.TableColumn(this, "SatztypID");
            // primaryKey and autoInc belong to the base class. They are set only after SatztypID
            // has been assigned, because assigning primaryKey any earlier would store a null
            // column reference.
            primaryKey = SatztypID;
            autoInc = true;
            aSatztyp = new DatabaseLibrary.Dal.TableColumn(this, "aSatztyp");
            aInformation = new DatabaseLibrary.Dal.TableColumn(this, "aInformation");
            DateinameID = new DatabaseLibrary.Dal.TableColumn(this, "DateinameID");
        }
    } /*class*/
} /*namespace*/
