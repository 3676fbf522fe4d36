/*
 * Maps the table benutzergruppenref under an alias as three columns: RootID, NodeID and blobRef.
 * Both ID columns are assigned to primaryKey in turn.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BenutzergruppenrefTable : DatabaseLibrary.Dal.Table
    {
        public readonly DatabaseLibrary.Dal.TableColumn RootID;
        public readonly DatabaseLibrary.Dal.TableColumn NodeID;
        public readonly DatabaseLibrary.Dal.TableColumn BlobRef;
        /// <summary>
        /// This constructor never assigns autoInc, so the table keeps whatever value the base Table
        /// starts with.
        /// </summary>
        public BenutzergruppenrefTable(string alias) : base("benutzergruppenref", alias)
        {
            RootID = new DatabaseLibrary.Dal.TableColumn(this, "RootID");
            primaryKey = RootID;
            NodeID = new DatabaseLibrary.Dal.TableColumn(this, "NodeID");
            primaryKey = NodeID;
            // The column string is "blobRef", lowercase, while the field is named BlobRef.
            BlobRef = new DatabaseLibrary.Dal.TableColumn(this, "blobRef");
        }
    } /*class*/
} /*namespace*/
