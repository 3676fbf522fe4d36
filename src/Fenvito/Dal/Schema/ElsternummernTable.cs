using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Elsternummern</b> table.
    /// </summary>
    public sealed class ElsternummernTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>Zuordnungsnummer</b> int(4) NULL,</para>
        /// </summary>
        public readonly TableColumn Zuordnungsnummer;
        /// <summary>
        /// Database column.
        /// <para><b>Beschreibungstext</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn Beschreibungstext;
        /// <summary>
        /// Database column.
        /// <para><b>Drucktext</b> text NULL,</para>
        /// </summary>
        public readonly TableColumn Drucktext;
        /// <summary>
        /// Database column.
        /// <para><b>Jahr</b> int(4) NULL,</para>
        /// </summary>
        public readonly TableColumn Jahr;
        /// <summary>
        /// Database column.
        /// <para><b>Vordruck</b> varchar(100) NULL,</para>
        /// </summary>
        public readonly TableColumn Vordruck;
        /// <summary>
        /// Database column.
        /// <para><b>Zeile</b> int(8) NULL,</para>
        /// </summary>
        public readonly TableColumn Zeile;
        /// <summary>
        /// Database column.
        /// <para><b>Feld</b> int(8) NULL,</para>
        /// </summary>
        public readonly TableColumn Feld;
        /// <summary>
        /// Database column.
        /// <para><b>Format</b> varchar(50) NULL,</para>
        /// </summary>
        public readonly TableColumn Format;
        /// <summary>
        /// Database column.
        /// <para><b>Stellenzahl_Maximal</b> int(11) NULL,</para>
        /// </summary>
        public readonly TableColumn StellenzahlMaximal;
        /// <summary>
        /// Database column.
        /// <para><b>Wiederholungsmoeglichkeit</b> varchar(50) NULL</para>
        /// </summary>
        public readonly TableColumn Wiederholungsmoeglichkeit;

        /// <summary>
        /// This table declares no primary key and no autoInc, and every column is nullable. Nothing
        /// in this class makes a row unique, so updates or deletes through it must select rows by
        /// column values rather than by a key.
        /// </summary>
        public ElsternummernTable(string alias)
            : base("elsternummern", alias)
        {
            Zuordnungsnummer = new TableColumn(this, "Zuordnungsnummer");
            Beschreibungstext = new TableColumn(this, "Beschreibungstext");
            Drucktext = new TableColumn(this, "Drucktext");
            // Jahr and Zuordnungsnummer are int(4) columns. If rows are looked up by number, they
            // are looked up per year, but the schema does not enforce any uniqueness.
            Jahr = new TableColumn(this, "Jahr");
            Vordruck = new TableColumn(this, "Vordruck");
            Zeile = new TableColumn(this, "Zeile");
            Feld = new TableColumn(this, "Feld");
            Format = new TableColumn(this, "Format");
            // The C# field drops the underscore, while the database name keeps it as
            // Stellenzahl_Maximal. The string here, not the field name, is what reaches SQL.
            StellenzahlMaximal = new TableColumn(this, "Stellenzahl_Maximal");
            Wiederholungsmoeglichkeit = new TableColumn(this, "Wiederholungsmoeglichkeit");
        }
    }
}
