using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table 'datevstammdaten'.
    ///
    /// </summary>
    public sealed class DatevstammdatenTable : Table
    {
        /// <summary>
        /// <para>Column 'DatevStammdatenID'.</para>
        /// <para>Name: ID eintrag</para>
        /// </summary>
        public readonly TableColumn DatevStammdatenID;

        /// <summary>
        /// <para>Column 'Kennzeichen'.</para>
        /// <para>Name: Kostenstellenkennzeichen</para>
        /// </summary>
        public readonly TableColumn Kennzeichen;

        /// <summary>
        /// <para>Column 'aKennzeichenBezeichnung'.</para>
        /// <para>Name: Bezeichnung Kostenstellenkennzeichen</para>
        /// </summary>
        public readonly TableColumn aKennzeichenBezeichnung;

        /// <summary>
        /// <para>Column 'aWert'.</para>
        /// <para>Name: Inhalt Kostenstellenkennzeichen</para>
        /// </summary>
        public readonly TableColumn aWert;

        /// <summary>
        /// <para>Column 'eDatenTyp'.</para>
        /// <para>Name: Datentyp: Datumstring, Boolscher Wert, numerischer Werkt</para>
        /// </summary>
        public readonly TableColumn eDatenTyp;

        /// <summary>
        /// <para>Column 'bAusgelagert'.</para>
        /// <para>Name: Kennzeichnet, ob das Feld flächenübergreifend ist oder auf der FIBU-DB abgelegt werden soll</para>
        /// </summary>
        public readonly TableColumn bAusgelagert;

        /// <summary>
        /// <para>Column 'VersionHash'.</para>
        /// <para>Name: VersionHash: VorVersion.HashVon(Wert)</para>
        /// </summary>
        public readonly TableColumn VersionHash;

        /// <summary>
        /// <para>Column 'KontoID'.</para>
        /// <para>Name: ID zum Konto</para>
        /// </summary>
        public readonly TableColumn KontoID;

        /// <summary>
        /// Construct the table model by specifying the table alias.
        /// Please use <tt>fenvito.Datevstammdaten</tt> to get a cached instance per session.
        /// </summary>
        /// <param name="alias">Table alias in the SQL statement.</param>
        public DatevstammdatenTable(string alias) : base("datevstammdaten", alias)
        {
            // The primary key column is created first so that it already exists when it is
            // assigned to primaryKey on the next line. If this order were reversed, primaryKey
            // would hold null.
            DatevStammdatenID = new TableColumn(this, "DatevStammdatenID");
            // Queries that address a row by its key use this column. DatevStammdatenID is the only
            // key this table model declares.
            primaryKey        = DatevStammdatenID;
            // The database assigns DatevStammdatenID on insert, so callers should not supply a
            // value for it when adding rows.
            autoInc           = true;
            // The strings passed to TableColumn are the exact column names used in SQL. Renaming a
            // field changes only the C# side. The string must keep matching the database spelling.
            Kennzeichen       = new TableColumn(this, "Kennzeichen");
            aKennzeichenBezeichnung = new TableColumn(this, "aKennzeichenBezeichnung");
            aWert             = new TableColumn(this, "aWert");
            eDatenTyp         = new TableColumn(this, "eDatenTyp");
            bAusgelagert      = new TableColumn(this, "bAusgelagert");
            // VersionHash is documented as VorVersion.HashVon(Wert), so it depends on aWert. A
            // change to aWert without a matching hash update breaks that rule.
            VersionHash       = new TableColumn(this, "VersionHash");
            // KontoID is a plain column here. This model declares no link to another table for it.
            KontoID           = new TableColumn(this, "KontoID");
        }
    }
}
