/*
 * Maps the belegdruckeinstellungen table for the data-access layer. The constructor passes the
 * table name and alias to the base Table, then fills each readonly column field with a TableColumn
 * bound to this instance, and sets the base's primaryKey and autoInc members.
 */
using DatabaseLibrary.Dal;


namespace Fenvito.Dal.Schema
{

    /// <summary>
    /// Represents the table <c>belegdruckeinstellungen</c>.
    /// </summary>
    public sealed class BelegdruckeinstellungenTable : DatabaseLibrary.Dal.Table
    {

        /// <summary>
        /// Column <c>DruckAnsichtsOptionenID</c>.
        /// </summary>
        public readonly TableColumn DruckAnsichtsOptionenID;

        /// <summary>
        /// Column <c>BelegTyp</c>.
        /// </summary>
        public readonly TableColumn BelegTyp;

        /// <summary>
        /// Column <c>DruckParameter</c>.
        /// </summary>
        public readonly TableColumn DruckParameter;

        /// <summary>
        /// Column <c>Belegfuss</c>.
        /// </summary>
        public readonly TableColumn Belegfuss;

        /// <summary>
        /// Column <c>ArtikelDruckAnsicht</c>.
        /// </summary>
        public readonly TableColumn ArtikelDruckAnsicht;

        /// <summary>
        /// Column <c>ArtikelDruckAnsichtVorbeleg</c>.
        /// </summary>
        public readonly TableColumn ArtikelDruckAnsichtVorbeleg;

        /// <summary>
        /// Column <c>Belegdruckbezeichnung</c>.
        /// </summary>
        public readonly TableColumn Belegdruckbezeichnung;

        /// <summary>
        /// Column <c>aAbsenderName</c>.
        /// </summary>
        public readonly TableColumn aAbsenderName;

        /// <summary>
        /// Column <c>aAbsenderEMail</c>.
        /// </summary>
        public readonly TableColumn aAbsenderEMail;

        /// <summary>
        /// Column <c>BelegfussTextID</c>.
        /// </summary>
        public readonly TableColumn BelegfussTextID;

        /// <summary>
        /// Ctor.
        /// </summary>
        public BelegdruckeinstellungenTable(string alias)
            : base(@"belegdruckeinstellungen", alias)
        {
            // The key column is created before primaryKey is assigned, because a readonly field
            // still holds null until this line runs and primaryKey would otherwise receive null.
            this.DruckAnsichtsOptionenID = new TableColumn(this, "DruckAnsichtsOptionenID");
            this.primaryKey = DruckAnsichtsOptionenID;
            // Sets the inherited autoInc flag to true for this table, whose primaryKey is the
            // single DruckAnsichtsOptionenID column.
            this.autoInc = true;
            // TableColumn receives the string argument as the column name, not the field name; in
            // this table every string matches its field name exactly.
            this.BelegTyp = new TableColumn(this, "BelegTyp");
            this.DruckParameter = new TableColumn(this, "DruckParameter");
            this.Belegfuss = new TableColumn(this, "Belegfuss");
            this.ArtikelDruckAnsicht = new TableColumn(this, "ArtikelDruckAnsicht");
            this.ArtikelDruckAnsichtVorbeleg = new TableColumn(this, "ArtikelDruckAnsichtVorbeleg");
            this.Belegdruckbezeichnung = new TableColumn(this, "Belegdruckbezeichnung");
            this.aAbsenderName = new TableColumn(this, "aAbsenderName");
            this.aAbsenderEMail = new TableColumn(this, "aAbsenderEMail");
            // Adding a column means declaring a new readonly field and creating it with a line
            // like this inside the constructor, since C# allows readonly fields to be assigned
            // only at their declaration or in a constructor.
            this.BelegfussTextID = new TableColumn(this, "BelegfussTextID");
        }
    }
}
