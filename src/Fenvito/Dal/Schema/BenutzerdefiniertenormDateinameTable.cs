using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>benutzerdefiniertenorm_dateiname</c>.
    /// </summary>
    public sealed class BenutzerdefiniertenormDateinameTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>DateinameID</c>.
        /// </summary>
        public readonly TableColumn DateinameID;

        /// <summary>
        /// Column <c>aDateiname</c>.
        /// </summary>
        public readonly TableColumn aDateiname;

        /// <summary>
        /// Column <c>aTrennzeichen</c>.
        /// </summary>
        public readonly TableColumn aTrennzeichen;

        /// <summary>
        /// Column <c>bPreisformat</c>.
        /// </summary>
        public readonly TableColumn bPreisformat;

        /// <summary>
        /// Column <c>bRabattformat</c>.
        /// </summary>
        public readonly TableColumn bRabattformat;

        /// <summary>
        /// Column <c>bSatztypen</c>.
        /// </summary>
        public readonly TableColumn bSatztypen;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BenutzerdefiniertenormDateinameTable(string alias)
            : base(@"benutzerdefiniertenorm_dateiname", alias)
        {
            // DateinameID is created first and then made the key.
            this.DateinameID = new TableColumn(this, "DateinameID");
            this.primaryKey = DateinameID;
            // The database assigns DateinameID on insert. Rows in benutzerdefiniertenorm_saetze
            // refer to this value through their own DateinameID column.
            this.autoInc = true;
            this.aDateiname = new TableColumn(this, "aDateiname");
            this.aTrennzeichen = new TableColumn(this, "aTrennzeichen");
            this.bPreisformat = new TableColumn(this, "bPreisformat");
            this.bRabattformat = new TableColumn(this, "bRabattformat");
            this.bSatztypen = new TableColumn(this, "bSatztypen");
        }
    }
}
