using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table 'diagrammauswahl'.
    ///
    /// </summary>
    public sealed class DiagrammauswahlTable : Table
    {
        /// <summary>
        /// <para>Column 'PeriodeID'.</para>
        /// <para>Name: Der jeweils einzige, für die Periode gültige Eintrag wird einfach hier aktualisiert.</para>
        /// </summary>
        public readonly TableColumn PeriodeID;

        /// <summary>
        /// <para>Column 'dateBeginn'.</para>
        /// </summary>
        public readonly TableColumn dateBeginn;

        /// <summary>
        /// <para>Column 'dateEnde'.</para>
        /// </summary>
        public readonly TableColumn dateEnde;

        /// <summary>
        /// Construct the table model by specifying the table alias.
        /// Please use <tt>fenvito.Diagrammauswahl</tt> to get a cached instance per session.
        /// </summary>
        /// <param name="alias">Table alias in the SQL statement.</param>
        public DiagrammauswahlTable(string alias) : base("diagrammauswahl", alias)
        {
            // Unlike the other tables in this schema, this constructor sets neither primaryKey nor
            // autoInc. Whatever the base Table assumes by default therefore applies here.
            PeriodeID = new TableColumn(this, "PeriodeID");
            // dateBeginn and dateEnde are independent columns. This model does not check that one
            // precedes the other.
            dateBeginn = new TableColumn(this, "dateBeginn");
            dateEnde = new TableColumn(this, "dateEnde");
        }
    }
}
