/*
 * Maps the wiederkehrendebuchung table as a Table subclass whose readonly TableColumn fields each
 * name one column of that table. The constructor passes the table name and alias to the base
 * class. It then assigns the key column, points primaryKey at it with autoInc on, and creates
 * every other column bound to this instance. The class only holds these handles and runs no
 * queries itself.
 */
namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;

	public sealed class WiederkehrendebuchungTable : Table
	{
		public readonly TableColumn WiederkehrendeBuchungID;
		public readonly TableColumn UrsprungBuchungID;
		/// <summary>
		/// KontoSoll and KontoHaben are separate columns from KontoSollID and KontoHabenID, which
		/// are declared further down. All four are mapped.
		/// </summary>
		public readonly TableColumn KontoSoll;
		public readonly TableColumn KontoHaben;
		/// <summary>
		/// The three Steuerschluessel ID columns are declared in the order 3, 2, 1, while the
		/// Steuersatz and SteuerBetrag columns run 1, 2, 3. The order of declaration has no effect
		/// on which column each field names.
		/// </summary>
		public readonly TableColumn SteuerschluesselID3;
		public readonly TableColumn SteuerschluesselID2;
		public readonly TableColumn SteuerschluesselID1;
		public readonly TableColumn KostenstelleSollID;
		public readonly TableColumn KostenstelleHabenID;
		public readonly TableColumn KostentraegerSollID;
		public readonly TableColumn KostentraegerHabenID;
		public readonly TableColumn ZahlungsbedingungID;
		public readonly TableColumn fpSteuersatz1;
		public readonly TableColumn fpSteuersatz2;
		public readonly TableColumn fpSteuersatz3;
		public readonly TableColumn fpSteuerBetrag1;
		public readonly TableColumn fpSteuerBetrag2;
		public readonly TableColumn fpSteuerBetrag3;
		public readonly TableColumn eKontoArtSoll;
		public readonly TableColumn eKontoArtHaben;
		public readonly TableColumn fpBetrag;
		public readonly TableColumn dateAktDatum;
		public readonly TableColumn dateBelegDatum;
		public readonly TableColumn aBuchungText;
		public readonly TableColumn eHerkunft;
		public readonly TableColumn aBelegnr1;
		public readonly TableColumn aBelegNr2;
		public readonly TableColumn eStapelKennzeichen;
		public readonly TableColumn bSOLLBesteuerung;
		/// <summary>
		/// dateAnfang, dateEnde, bOhneEnde and AnzahlWiederholung are stored as independent
		/// columns, and this class enforces no relation between them.
		/// </summary>
		public readonly TableColumn dateAnfang;
		public readonly TableColumn dateEnde;
		public readonly TableColumn bOhneEnde;
		public readonly TableColumn AnzahlWiederholung;
		public readonly TableColumn bAufgeteilt;
		public readonly TableColumn KontoSollID;
		public readonly TableColumn KontoHabenID;

		public WiederkehrendebuchungTable(string alias) : base("wiederkehrendebuchung", alias)
		{
			this.WiederkehrendeBuchungID = new TableColumn(this, "WiederkehrendeBuchungID");
			// Assigned right after the key column, so primaryKey refers to the same TableColumn
			// instance that is exposed as WiederkehrendeBuchungID.
			this.primaryKey = this.WiederkehrendeBuchungID;
			this.autoInc = true;
			this.UrsprungBuchungID = new TableColumn(this, "UrsprungBuchungID");
			this.KontoSoll = new TableColumn(this, "KontoSoll");
			this.KontoHaben = new TableColumn(this, "KontoHaben");
			this.SteuerschluesselID3 = new TableColumn(this, "SteuerschluesselID3");
			this.SteuerschluesselID2 = new TableColumn(this, "SteuerschluesselID2");
			this.SteuerschluesselID1 = new TableColumn(this, "SteuerschluesselID1");
			this.KostenstelleSollID = new TableColumn(this, "KostenstelleSollID");
			this.KostenstelleHabenID = new TableColumn(this, "KostenstelleHabenID");
			this.KostentraegerSollID = new TableColumn(this, "KostentraegerSollID");
			this.KostentraegerHabenID = new TableColumn(this, "KostentraegerHabenID");
			this.ZahlungsbedingungID = new TableColumn(this, "ZahlungsbedingungID");
			this.fpSteuersatz1 = new TableColumn(this, "fpSteuersatz1");
			this.fpSteuersatz2 = new TableColumn(this, "fpSteuersatz2");
			this.fpSteuersatz3 = new TableColumn(this, "fpSteuersatz3");
			this.fpSteuerBetrag1 = new TableColumn(this, "fpSteuerBetrag1");
			this.fpSteuerBetrag2 = new TableColumn(this, "fpSteuerBetrag2");
			this.fpSteuerBetrag3 = new TableColumn(this, "fpSteuerBetrag3");
			this.eKontoArtSoll = new TableColumn(this, "eKontoArtSoll");
			this.eKontoArtHaben = new TableColumn(this, "eKontoArtHaben");
			this.fpBetrag = new TableColumn(this, "fpBetrag");
			this.dateAktDatum = new TableColumn(this, "dateAktDatum");
			this.dateBelegDatum = new TableColumn(this, "dateBelegDatum");
			this.aBuchungText = new TableColumn(this, "aBuchungText");
			this.eHerkunft = new TableColumn(this, "eHerkunft");
			// aBelegnr1 and aBelegNr2 differ in case. Each string is passed exactly as written, so
			// keep the spelling when editing.
			this.aBelegnr1 = new TableColumn(this, "aBelegnr1");
			this.aBelegNr2 = new TableColumn(this, "aBelegNr2");
			this.eStapelKennzeichen = new TableColumn(this, "eStapelKennzeichen");
			this.bSOLLBesteuerung = new TableColumn(this, "bSOLLBesteuerung");
			this.dateAnfang = new TableColumn(this, "dateAnfang");
			this.dateEnde = new TableColumn(this, "dateEnde");
			this.bOhneEnde = new TableColumn(this, "bOhneEnde");
			this.AnzahlWiederholung = new TableColumn(this, "AnzahlWiederholung");
			this.bAufgeteilt = new TableColumn(this, "bAufgeteilt");
			// KontoSollID and KontoHabenID come last in both the declarations and the constructor.
			// New columns can go anywhere, as long as each readonly field is assigned here.
			this.KontoSollID = new TableColumn(this, "KontoSollID");
			this.KontoHabenID = new TableColumn(this, "KontoHabenID");
		}
	}
}
