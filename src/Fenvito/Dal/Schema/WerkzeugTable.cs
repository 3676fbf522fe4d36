/*
 * Maps the werkzeug table onto a Table subclass with one readonly TableColumn field per column.
 * The constructor passes the table name and alias to the base class. It builds the key column
 * first so that primaryKey can point at it, sets autoInc, and then creates the remaining columns.
 * Callers use the fields as column handles, and no logic beyond construction lives here.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;

	public sealed class WerkzeugTable : Table
	{
		/// <summary>
		/// Each field is readonly, so adding a column means declaring it here and assigning it in
		/// the constructor. A field that is declared but never assigned stays null.
		/// </summary>
		public readonly TableColumn WerkzeugID;
		public readonly TableColumn RessourcenHeaderID;
		public readonly TableColumn WartungID;
		public readonly TableColumn UntertypID;
		public readonly TableColumn DetailID;
		public readonly TableColumn AnlagegutID;
		public readonly TableColumn aBemerkung;
		public readonly TableColumn aBemerkunghistory;
		public readonly TableColumn aSeriennummer;
		/// <summary>
		/// Version is a plain column like the others, and nothing in this class treats it
		/// specially.
		/// </summary>
		public readonly TableColumn Version;
		public readonly TableColumn VorlaufbestellungzeiteID;
		public readonly TableColumn VorlaufbereitstellungzeiteID;
		public readonly TableColumn fpVorlaufbestellungzeit;
		public readonly TableColumn fpVorlaufbereitstellungzeit;
		/// <summary>
		/// dateStillgelegt and bStillgelegt are two separate columns, and this class does nothing
		/// to keep them consistent with each other.
		/// </summary>
		public readonly TableColumn dateStillgelegt;
		public readonly TableColumn LagerplatzID;
		public readonly TableColumn bStillgelegt;
		public readonly TableColumn FachZahl;
		public readonly TableColumn eVerwendungsart;
		public readonly TableColumn fpInstandhaltungKostenJahr;
		public readonly TableColumn NutzungsdauerKalkulatorisch;
		public readonly TableColumn NutzungsdauerBilanziell;
		/// <summary>
		/// Anschaffungsjahr and fpAnschaffungsjahr are distinct columns with distinct name strings,
		/// not two handles for one column.
		/// </summary>
		public readonly TableColumn Anschaffungsjahr;
		public readonly TableColumn fpAnschaffungskosten;
		public readonly TableColumn fpZinssatz;
		public readonly TableColumn fpAnschaffungsjahr;
		public readonly TableColumn fpSchrottwert;
		public readonly TableColumn fpBearbeitenStundenProTag;
		public readonly TableColumn fpFlaechenBedarf;
		public readonly TableColumn fpRuestenStundenProTag;
		public readonly TableColumn fpSonstKostenJahr;
		public readonly TableColumn fpSonstKostenStundeBearbeiten;
		public readonly TableColumn fpSonstKostenStundeRuesten;
		public readonly TableColumn fpStromBearbeiten;
		public readonly TableColumn fpStromRuesten;
		public readonly TableColumn fpLaufzeitTageProJahr;
		public readonly TableColumn fpWiederbeschaffungskosten;

		public WerkzeugTable(string alias) : base("werkzeug", alias)
		{
			// The string, not the field name, picks the column. Here the string is upper case
			// while the field is mixed case, and WerkzeugBildTable uses the same string for its
			// WerkzeugID column.
			this.WerkzeugID = new TableColumn(this, "WERKZEUGID");
			// primaryKey must be set after WerkzeugID is assigned, because before that the field
			// is still null.
			this.primaryKey = this.WerkzeugID;
			this.autoInc = true;
			// Column strings in this constructor mix all-upper-case names with mixed-case ones.
			// Each is passed exactly as written, so keep the exact spelling when adding or
			// changing one.
			this.RessourcenHeaderID = new TableColumn(this, "RessourcenHeaderID");
			this.WartungID = new TableColumn(this, "WARTUNGID");
			this.UntertypID = new TableColumn(this, "UNTERTYPID");
			this.DetailID = new TableColumn(this, "DETAILID");
			this.AnlagegutID = new TableColumn(this, "AnlagegutID");
			this.aBemerkung = new TableColumn(this, "ABEMERKUNG");
			this.aBemerkunghistory = new TableColumn(this, "ABEMERKUNGHISTORY");
			this.aSeriennummer = new TableColumn(this, "ASERIENNUMMER");
			this.Version = new TableColumn(this, "VERSION");
			this.VorlaufbestellungzeiteID = new TableColumn(this, "VORLAUFBESTELLUNGZEITEID");
			this.VorlaufbereitstellungzeiteID = new TableColumn(this, "VORLAUFBEREITSTELLUNGZEITEID");
			this.fpVorlaufbestellungzeit = new TableColumn(this, "FPVORLAUFBESTELLUNGZEIT");
			this.fpVorlaufbereitstellungzeit = new TableColumn(this, "FPVORLAUFBEREITSTELLUNGZEIT");
			this.dateStillgelegt = new TableColumn(this, "dateStillgelegt");
			this.LagerplatzID = new TableColumn(this, "LagerplatzID");
			this.bStillgelegt = new TableColumn(this, "bStillgelegt");
			this.FachZahl = new TableColumn(this, "FachZahl");
			this.eVerwendungsart = new TableColumn(this, "eVerwendungsart");
			this.fpInstandhaltungKostenJahr = new TableColumn(this, "fpInstandhaltungKostenJahr");
			this.NutzungsdauerKalkulatorisch = new TableColumn(this, "NutzungsdauerKalkulatorisch");
			this.NutzungsdauerBilanziell = new TableColumn(this, "NutzungsdauerBilanziell");
			this.Anschaffungsjahr = new TableColumn(this, "Anschaffungsjahr");
			this.fpAnschaffungskosten = new TableColumn(this, "fpAnschaffungskosten");
			this.fpZinssatz = new TableColumn(this, "fpZinssatz");
			this.fpAnschaffungsjahr = new TableColumn(this, "fpAnschaffungsjahr");
			this.fpSchrottwert = new TableColumn(this, "fpSchrottwert");
			this.fpBearbeitenStundenProTag = new TableColumn(this, "fpBearbeitenStundenProTag");
			this.fpFlaechenBedarf = new TableColumn(this, "fpFlaechenBedarf");
			this.fpRuestenStundenProTag = new TableColumn(this, "fpRuestenStundenProTag");
			this.fpSonstKostenJahr = new TableColumn(this, "fpSonstKostenJahr");
			this.fpSonstKostenStundeBearbeiten = new TableColumn(this, "fpSonstKostenStundeBearbeiten");
			this.fpSonstKostenStundeRuesten = new TableColumn(this, "fpSonstKostenStundeRuesten");
			this.fpStromBearbeiten = new TableColumn(this, "fpStromBearbeiten");
			this.fpStromRuesten = new TableColumn(this, "fpStromRuesten");
			this.fpLaufzeitTageProJahr = new TableColumn(this, "fpLaufzeitTageProJahr");
			this.fpWiederbeschaffungskosten = new TableColumn(this, "fpWiederbeschaffungskosten");
		}
	}
}
