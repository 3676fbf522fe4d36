/*
 * Maps the table bereiche, which has eighteen columns, under a caller-chosen alias. The
 * constructor passes the table name and alias to the base Table. It then creates a TableColumn for
 * each column, bound to this instance, and marks BereicheID as the auto-incremented primary key.
 * The column strings do not always match the field names in letter case: typID, lft, rgt and root
 * are lowercase, while their fields are capitalised.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BereicheTable : DatabaseLibrary.Dal.Table
    {
        /// <summary>
        /// All eighteen fields are readonly and are set in the constructor. Each instance therefore
        /// owns its own column objects, tied to its own alias.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn BereicheID;
        public readonly DatabaseLibrary.Dal.TableColumn TypID;
        public readonly DatabaseLibrary.Dal.TableColumn aBez;
        public readonly DatabaseLibrary.Dal.TableColumn aBemerkung;
        public readonly DatabaseLibrary.Dal.TableColumn Lft;
        public readonly DatabaseLibrary.Dal.TableColumn Rgt;
        public readonly DatabaseLibrary.Dal.TableColumn Root;
        public readonly DatabaseLibrary.Dal.TableColumn VersionHash;
        public readonly DatabaseLibrary.Dal.TableColumn LeiterID;
        public readonly DatabaseLibrary.Dal.TableColumn WerkbereichID;
        public readonly DatabaseLibrary.Dal.TableColumn bDefault;
        public readonly DatabaseLibrary.Dal.TableColumn AnschriftID;
        public readonly DatabaseLibrary.Dal.TableColumn WaehrungID;
        public readonly DatabaseLibrary.Dal.TableColumn fpEnergietarif;
        public readonly DatabaseLibrary.Dal.TableColumn eNiederlassungstyp;
        public readonly DatabaseLibrary.Dal.TableColumn bEigeneAnschrift;
        public readonly DatabaseLibrary.Dal.TableColumn aEmail;
        public readonly DatabaseLibrary.Dal.TableColumn aWeb;
        /// <summary>
        /// Two instances built with different aliases each get separate column objects, because
        /// every TableColumn receives this as its owning table.
        /// </summary>
        public BereicheTable(string alias) : base("bereiche", alias)
        {
            BereicheID = new DatabaseLibrary.Dal.TableColumn(this, "BereicheID");
            // The primary key is assigned straight after BereicheID is built. Doing it earlier
            // would store null, since the readonly field is still unassigned at that point.
            primaryKey = BereicheID;
            autoInc = true;
            // The column string is "typID", while the field is TypID. The library is given the
            // string.
            TypID = new DatabaseLibrary.Dal.TableColumn(this, "typID");
            aBez = new DatabaseLibrary.Dal.TableColumn(this, "aBez");
            aBemerkung = new DatabaseLibrary.Dal.TableColumn(this, "aBemerkung");
            // Lft, Rgt and Root are declared as "lft", "rgt" and "root", all lowercase. Keep these
            // strings as they are when renaming the fields.
            Lft = new DatabaseLibrary.Dal.TableColumn(this, "lft");
            Rgt = new DatabaseLibrary.Dal.TableColumn(this, "rgt");
            Root = new DatabaseLibrary.Dal.TableColumn(this, "root");
            VersionHash = new DatabaseLibrary.Dal.TableColumn(this, "VersionHash");
            LeiterID = new DatabaseLibrary.Dal.TableColumn(this, "LeiterID");
            WerkbereichID = new DatabaseLibrary.Dal.TableColumn(this, "WerkbereichID");
            bDefault = new DatabaseLibrary.Dal.TableColumn(this, "bDefault");
            AnschriftID = new DatabaseLibrary.Dal.TableColumn(this, "AnschriftID");
            WaehrungID = new DatabaseLibrary.Dal.TableColumn(this, "WaehrungID");
            fpEnergietarif = new DatabaseLibrary.Dal.TableColumn(this, "fpEnergietarif");
            eNiederlassungstyp = new DatabaseLibrary.Dal.TableColumn(this, "eNiederlassungstyp");
            bEigeneAnschrift = new DatabaseLibrary.Dal.TableColumn(this, "bEigeneAnschrift");
            aEmail = new DatabaseLibrary.Dal.TableColumn(this, "aEmail");
            aWeb = new DatabaseLibrary.Dal.TableColumn(this, "aWeb");
        }
    } /*class*/
} /*namespace*/
