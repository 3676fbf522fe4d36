using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the <b>Fahrtenbuchreisezuordnung</b> table.
    /// </summary>
    public sealed class FahrtenbuchreisezuordnungTable : Table
    {
        /// <summary>
        /// Database column.
        /// <para><b>FahrtenbuchReiseZuordnungID</b> bigint(19) NOT NULL AUTO_INCREMENT</para>
        /// </summary>
        public readonly TableColumn FahrtenbuchReiseZuordnungID;
        /// <summary>
        /// Database column.
        /// <para><b>ReiseID</b> bigint(19) NOT NULL,</para>
        /// </summary>
        public readonly TableColumn ReiseID;
        /// <summary>
        /// Database column.
        /// <para><b>AnschriftVonID</b> bigint(19) NOT NULL DEFAULT '1',</para>
        /// </summary>
        public readonly TableColumn AnschriftVonID;
        /// <summary>
        /// Database column.
        /// <para><b>AnschriftNachID</b> bigint(19) NOT NULL DEFAULT '1',</para>
        /// </summary>
        public readonly TableColumn AnschriftNachID;
        /// <summary>
        /// Database column.
        /// <para><b>NutzungsID</b> bigint(19) NOT NULL DEFAULT '1',</para>
        /// </summary>
        public readonly TableColumn NutzungsID;
        /// <summary>
        /// Database column.
        /// <para><b>fpEntfernung</b> double NOT NULL,</para>
        /// </summary>
        public readonly TableColumn fpEntfernung;
        /// <summary>
        /// Database column.
        /// <para><b>datetimeFahrtzeit</b> datetime NOT NULL,</para>
        /// </summary>
        public readonly TableColumn DatetimeFahrtzeit;
        /// <summary>
        /// Database column.
        /// <para><b>aBemerkungen</b> text NOT NULL,</para>
        /// </summary>
        public readonly TableColumn aBemerkungen;
        /// <summary>
        /// Database column.
        /// <para><b>Sequence</b> bigint(19) NULL,</para>
        /// </summary>
        public readonly TableColumn Sequence;
        /// <summary>
        /// Database column.
        /// <para><b>FahrzeugRouteID</b> bigint(19) NULL</para>
        /// </summary>
        public readonly TableColumn FahrzeugRouteID;

        /// <summary>
        /// Builds the column map for the fahrtenbuchreisezuordnung table. Each row links one leg to
        /// a journey through the required ReiseID.
        /// </summary>
        public FahrtenbuchreisezuordnungTable(string alias)
            : base("fahrtenbuchreisezuordnung", alias)
        {
            FahrtenbuchReiseZuordnungID = new TableColumn(this, "FahrtenbuchReiseZuordnungID");
            primaryKey = FahrtenbuchReiseZuordnungID;
            autoInc = true;

            ReiseID = new TableColumn(this, "ReiseID");
            // The two address columns and NutzungsID are NOT NULL with DEFAULT '1'. An insert that
            // omits them stores 1 rather than NULL, so readers cannot tell an unset value from an
            // explicit 1.
            AnschriftVonID = new TableColumn(this, "AnschriftVonID");
            AnschriftNachID = new TableColumn(this, "AnschriftNachID");
            NutzungsID = new TableColumn(this, "NutzungsID");
            // fpEntfernung, datetimeFahrtzeit and aBemerkungen are required for every leg.
            fpEntfernung = new TableColumn(this, "fpEntfernung");
            DatetimeFahrtzeit = new TableColumn(this, "datetimeFahrtzeit");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            // Sequence is nullable. Code that orders legs by it has to handle NULL, because in SQL
            // ordering NULLs sort together, either first or last depending on the server.
            Sequence = new TableColumn(this, "Sequence");
            FahrzeugRouteID = new TableColumn(this, "FahrzeugRouteID");
        }
    }
}
