/*
 * Maps the table benutzerdefiniertenorm_verweise under a caller-chosen alias. The constructor
 * builds three TableColumn objects owned by this instance and marks VerweisID as the
 * auto-incremented primary key.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BenutzerdefiniertenormVerweiseTable : DatabaseLibrary.Dal.Table
    {
        public readonly DatabaseLibrary.Dal.TableColumn VerweisID;
        public readonly DatabaseLibrary.Dal.TableColumn aVerweisAuf;
        public readonly DatabaseLibrary.Dal.TableColumn DateinameID;
        public BenutzerdefiniertenormVerweiseTable(string alias) : base("benutzerdefiniertenorm_verweise", alias)
        {
            VerweisID = new DatabaseLibrary.Dal.TableColumn(this, "VerweisID");
            // The same order as the other tables applies here: the key column object must exist
            // before it is stored in primaryKey.
            primaryKey = VerweisID;
            autoInc = true;
            aVerweisAuf = new DatabaseLibrary.Dal.TableColumn(this, "aVerweisAuf");
            DateinameID = new DatabaseLibrary.Dal.TableColumn(this, "DateinameID");
        }
    } /*class*/
} /*namespace*/
