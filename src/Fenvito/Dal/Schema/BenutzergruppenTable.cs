/*
 * Maps the table benutzergruppen with an auto-incremented primary key, GruppenID, and three
 * further columns. Every column object is created in the constructor and bound to this aliased
 * instance.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BenutzergruppenTable : DatabaseLibrary.Dal.Table
    {
        public readonly DatabaseLibrary.Dal.TableColumn GruppenID;
        public readonly DatabaseLibrary.Dal.TableColumn aName;
        public readonly DatabaseLibrary.Dal.TableColumn aBeschreibung;
        public readonly DatabaseLibrary.Dal.TableColumn BlobRollenRechte;
        public BenutzergruppenTable(string alias) : base("benutzergruppen", alias)
        {
            GruppenID = new DatabaseLibrary.Dal.TableColumn(this, "GruppenID");
            primaryKey = GruppenID;
            autoInc = true;
            aName = new DatabaseLibrary.Dal.TableColumn(this, "aName");
            aBeschreibung = new DatabaseLibrary.Dal.TableColumn(this, "aBeschreibung");
            // The string argument, not the field name, is the column name handed to the library.
            // That string is "blobRollenRechte" with a lowercase b, while the field is
            // BlobRollenRechte, so renaming the field has no effect on which column is referenced.
            BlobRollenRechte = new DatabaseLibrary.Dal.TableColumn(this, "blobRollenRechte");
        }
    } /*class*/
} /*namespace*/
