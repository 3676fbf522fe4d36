/*
 * Maps the table benutzerreport for the data layer under a caller-chosen alias. The constructor
 * creates ten TableColumn objects, each bound to this instance, and makes BenutzerReportID the
 * auto-incremented primary key. Query code refers to columns through these readonly fields.
 */
using Fenvito.Dal.Context;
using Fenvito.Dal.Deprecated;

namespace Fenvito.Dal.Schema
{
    public sealed class BenutzerreportTable : DatabaseLibrary.Dal.Table
    {
        /// <summary>
        /// Each readonly field is assigned exactly once, in the constructor. As a result, the
        /// column objects that query code holds stay the same for the whole life of a table
        /// instance.
        /// </summary>
        public readonly DatabaseLibrary.Dal.TableColumn BenutzerReportID;
        public readonly DatabaseLibrary.Dal.TableColumn aBemerkungen;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnung;
        public readonly DatabaseLibrary.Dal.TableColumn FormularID;
        public readonly DatabaseLibrary.Dal.TableColumn ModulID;
        public readonly DatabaseLibrary.Dal.TableColumn Versionhash;
        public readonly DatabaseLibrary.Dal.TableColumn UserID;
        public readonly DatabaseLibrary.Dal.TableColumn eZugriffsflag;
        public readonly DatabaseLibrary.Dal.TableColumn aBezeichnungSpracheID;
        public readonly DatabaseLibrary.Dal.TableColumn aBemerkungenSpracheID;
        /// <summary>
        /// The alias is passed to the base class unchanged, together with the fixed table name
        /// benutzerreport.
        /// </summary>
        public BenutzerreportTable(string alias) : base("benutzerreport", alias)
        {
            BenutzerReportID = new DatabaseLibrary.Dal.TableColumn(this, "BenutzerReportID");
            primaryKey = BenutzerReportID;
            autoInc = true;
            aBemerkungen = new DatabaseLibrary.Dal.TableColumn(this, "aBemerkungen");
            aBezeichnung = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnung");
            FormularID = new DatabaseLibrary.Dal.TableColumn(this, "FormularID");
            ModulID = new DatabaseLibrary.Dal.TableColumn(this, "ModulID");
            // The field is named Versionhash but the column string is "versionhash". Only the
            // string determines which column is referenced.
            Versionhash = new DatabaseLibrary.Dal.TableColumn(this, "versionhash");
            UserID = new DatabaseLibrary.Dal.TableColumn(this, "UserID");
            eZugriffsflag = new DatabaseLibrary.Dal.TableColumn(this, "eZugriffsflag");
            // These two columns are plain TableColumn objects like all the others. The constructor
            // sets no link between them and aBezeichnung or aBemerkungen.
            aBezeichnungSpracheID = new DatabaseLibrary.Dal.TableColumn(this, "aBezeichnungSpracheID");
            aBemerkungenSpracheID = new DatabaseLibrary.Dal.TableColumn(this, "aBemerkungenSpracheID");
        }
    } /*class*/
} /*namespace*/
