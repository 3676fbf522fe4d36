using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    /// <summary>
    /// Represents the table 'dokumentenpfade'.
    ///
    /// </summary>
    public sealed class DokumentenpfadeTable : Table
    {
        /// <summary>
        /// <para>Column 'Id'.</para>
        /// </summary>
        public readonly TableColumn Id;

        /// <summary>
        /// <para>Column 'Allgemein'.</para>
        /// </summary>
        public readonly TableColumn Allgemein;

        /// <summary>
        /// <para>Column 'Kunden'.</para>
        /// </summary>
        public readonly TableColumn Kunden;

        /// <summary>
        /// <para>Column 'Lieferanten'.</para>
        /// </summary>
        public readonly TableColumn Lieferanten;

        /// <summary>
        /// <para>Column 'Mandanten'.</para>
        /// </summary>
        public readonly TableColumn Mandanten;

        /// <summary>
        /// <para>Column 'Personal'.</para>
        /// </summary>
        public readonly TableColumn Personal;

        /// <summary>
        /// <para>Column 'Leiharbeiter'.</para>
        /// </summary>
        public readonly TableColumn Leiharbeiter;

        /// <summary>
        /// <para>Column 'Artikel'.</para>
        /// </summary>
        public readonly TableColumn Artikel;

        /// <summary>
        /// <para>Column 'Projekte'.</para>
        /// </summary>
        public readonly TableColumn Projekte;

        /// <summary>
        /// <para>Column 'Planung'.</para>
        /// </summary>
        public readonly TableColumn Planung;

        /// <summary>
        /// <para>Column 'Postbuch'.</para>
        /// <para>Name: Haupteinstiegsort für Dokumente im Postbuch = Pfad wird verwendet werden, wenn noch kein Dokument aus der Dokumentenverwaltung vorhanden  ist.</para>
        /// </summary>
        public readonly TableColumn Postbuch;

        /// <summary>
        /// <para>Column 'Technologie'.</para>
        /// </summary>
        public readonly TableColumn Technologie;

        /// <summary>
        /// <para>Column 'Briefe'.</para>
        /// </summary>
        public readonly TableColumn Briefe;

        /// <summary>
        /// <para>Column 'Aktionen'.</para>
        /// </summary>
        public readonly TableColumn Aktionen;

        /// <summary>
        /// <para>Column 'PPS_Ressourcen'.</para>
        /// </summary>
        public readonly TableColumn PPSRessourcen;

        /// <summary>
        /// <para>Column 'Import'.</para>
        /// </summary>
        public readonly TableColumn Import;

        /// <summary>
        /// <para>Column 'PPS_AG'.</para>
        /// </summary>
        public readonly TableColumn PpsAg;

        /// <summary>
        /// <para>Column 'Anlagengut'.</para>
        /// </summary>
        public readonly TableColumn Anlagengut;

        /// <summary>
        /// <para>Column 'Vertraege_Einkauf'.</para>
        /// </summary>
        public readonly TableColumn VertraegeEinkauf;

        /// <summary>
        /// <para>Column 'Vertraege_Verkauf'.</para>
        /// </summary>
        public readonly TableColumn VertraegeVerkauf;

        /// <summary>
        /// <para>Column 'PPS_Fertigung'.</para>
        /// </summary>
        public readonly TableColumn PPSFertigung;

        /// <summary>
        /// <para>Column 'Pruefauftraege'.</para>
        /// </summary>
        public readonly TableColumn Pruefauftraege;

        /// <summary>
        /// <para>Column 'Pruefplaene'.</para>
        /// </summary>
        public readonly TableColumn Pruefplaene;

        /// <summary>
        /// <para>Column 'Rechnungswesen'.</para>
        /// <para>Name: Herkunft der Minifakturabrechnung und dem FA-Zusatzdokument</para>
        /// </summary>
        public readonly TableColumn Rechnungswesen;

        /// <summary>
        /// Construct the table model by specifying the table alias.
        /// Please use <tt>fenvito.Dokumentenpfade</tt> to get a cached instance per session.
        /// </summary>
        /// <param name="alias">Table alias in the SQL statement.</param>
        public DokumentenpfadeTable(string alias) : base("dokumentenpfade", alias)
        {
            // The field is named Id, but the database column is "ID". The string, not the field
            // name, is what goes into SQL, so it must keep this spelling.
            Id                = new TableColumn(this, "ID");
            // Id must be constructed before it can serve as the primary key.
            primaryKey        = Id;
            // The database assigns the row key on insert.
            autoInc           = true;
            // Each remaining column holds the path for one document area. The field names are the
            // C# handles, and the strings passed in are the database names.
            Allgemein         = new TableColumn(this, "Allgemein");
            Kunden            = new TableColumn(this, "Kunden");
            Lieferanten       = new TableColumn(this, "Lieferanten");
            Mandanten         = new TableColumn(this, "Mandanten");
            Personal          = new TableColumn(this, "Personal");
            Leiharbeiter      = new TableColumn(this, "Leiharbeiter");
            Artikel           = new TableColumn(this, "Artikel");
            Projekte          = new TableColumn(this, "Projekte");
            Planung           = new TableColumn(this, "Planung");
            // Postbuch is documented as the main entry path for mail-book documents while no
            // document from document management exists yet.
            Postbuch          = new TableColumn(this, "Postbuch");
            Technologie       = new TableColumn(this, "Technologie");
            Briefe            = new TableColumn(this, "Briefe");
            Aktionen          = new TableColumn(this, "Aktionen");
            // PPSRessourcen maps to "PPS_Ressourcen". The C# name drops the underscore, but the
            // database name keeps it. Do not align the string with the field name.
            PPSRessourcen     = new TableColumn(this, "PPS_Ressourcen");
            Import            = new TableColumn(this, "Import");
            // PpsAg maps to "PPS_AG", which uses different casing and an underscore. The string
            // must stay as the database spells it.
            PpsAg             = new TableColumn(this, "PPS_AG");
            Anlagengut        = new TableColumn(this, "Anlagengut");
            // VertraegeEinkauf and VertraegeVerkauf map to underscored column names. Renaming the
            // fields has no effect on SQL.
            VertraegeEinkauf  = new TableColumn(this, "Vertraege_Einkauf");
            VertraegeVerkauf  = new TableColumn(this, "Vertraege_Verkauf");
            // PPSFertigung maps to "PPS_Fertigung".
            PPSFertigung      = new TableColumn(this, "PPS_Fertigung");
            Pruefauftraege    = new TableColumn(this, "Pruefauftraege");
            Pruefplaene       = new TableColumn(this, "Pruefplaene");
            // Rechnungswesen is documented as the source of the Minifaktura billing and the FA
            // supplementary document.
            Rechnungswesen    = new TableColumn(this, "Rechnungswesen");
        }
    }
}
