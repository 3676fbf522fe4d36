#pragma warning disable 1591

namespace Fenvito.Dal.Schema
{
	using DatabaseLibrary.Dal;
	
	
	public sealed class ArbeitszeitkontoTable : Table
	{
		
		public readonly TableColumn ArbeitszeitkontoID;
		
		public readonly TableColumn PersID;
		
		public readonly TableColumn LeiharbID;
		
		public readonly TableColumn fpUeberstundenVortrag;
		
		public readonly TableColumn fpSollstundenMonat;
		
		public readonly TableColumn fpIststundenMonat;
		
		public readonly TableColumn fpFehlstundenMonat;
		
		public readonly TableColumn fpStundendifferenz;
		
		public readonly TableColumn Jahr;
		
		public readonly TableColumn Monat;
		
		public readonly TableColumn bJahresabschluss;
		
		public readonly TableColumn Druckversion;
		
		/// <summary>
		/// The alias goes to the base Table together with the fixed name "arbeitszeitkonto". The
		/// columns are created afterwards, so each one is built with this instance.
		/// </summary>
		public ArbeitszeitkontoTable(string alias) : 
				base("arbeitszeitkonto", alias)
		{
			this.ArbeitszeitkontoID = new TableColumn(this, "ArbeitszeitkontoID");
			// The key is assigned right after its column exists, and no autoInc flag is set for
			// this table.
			this.primaryKey = this.ArbeitszeitkontoID;
			this.PersID = new TableColumn(this, "PersID");
			this.LeiharbID = new TableColumn(this, "LeiharbID");
			this.fpUeberstundenVortrag = new TableColumn(this, "fpUeberstundenVortrag");
			this.fpSollstundenMonat = new TableColumn(this, "fpSollstundenMonat");
			this.fpIststundenMonat = new TableColumn(this, "fpIststundenMonat");
			this.fpFehlstundenMonat = new TableColumn(this, "fpFehlstundenMonat");
			this.fpStundendifferenz = new TableColumn(this, "fpStundendifferenz");
			this.Jahr = new TableColumn(this, "Jahr");
			this.Monat = new TableColumn(this, "Monat");
			this.bJahresabschluss = new TableColumn(this, "bJahresabschluss");
			this.Druckversion = new TableColumn(this, "Druckversion");
		}
	}
}
#pragma warning restore 1591
