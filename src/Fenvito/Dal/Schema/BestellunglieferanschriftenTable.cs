/*
 * Maps the "bestellunglieferanschriften" table to readonly TableColumn handles, one per column,
 * created after the base Table has taken the table name and alias. BestellungLieferanschriftenID
 * is built first and recorded as primaryKey with autoInc true. The remaining columns are built
 * after it.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class BestellunglieferanschriftenTable : Table
	{
		public readonly TableColumn BestellungLieferanschriftenID;

		public readonly TableColumn BelegID;

		public readonly TableColumn AnschriftID;

		public readonly TableColumn TransportartID;

		public readonly TableColumn aTransportversicherung;

		public readonly TableColumn LieferbedingungID;

		public readonly TableColumn KundenID;

		public readonly TableColumn AnsprechpartnerID;

		public readonly TableColumn dateLieferfrist;

		public readonly TableColumn aBez;

		public readonly TableColumn aBez2;

		public readonly TableColumn aBez3;

		public readonly TableColumn aAnsprechpartner;

		public readonly TableColumn aTelefon;

		public readonly TableColumn aVersandinfo;

		public readonly TableColumn aPaketnummer;

		public readonly TableColumn aVDAcode;

		/// <summary>
		/// Each instance creates its own columns bound to itself, so instances made with different
		/// aliases never share TableColumn objects.
		/// </summary>
		public BestellunglieferanschriftenTable(string alias) : base("bestellunglieferanschriften", alias)
		{
			BestellungLieferanschriftenID = new TableColumn(this, "BestellungLieferanschriftenID");
			primaryKey = BestellungLieferanschriftenID;
			autoInc = true;
			BelegID = new TableColumn(this, "BelegID");
			// The field is AnschriftID but the name passed is "anschriftID"; code matching columns
			// by name must use the string, not the field name.
			AnschriftID = new TableColumn(this, "anschriftID");
			TransportartID = new TableColumn(this, "TransportartID");
			aTransportversicherung = new TableColumn(this, "aTransportversicherung");
			LieferbedingungID = new TableColumn(this, "LieferbedingungID");
			KundenID = new TableColumn(this, "KundenID");
			AnsprechpartnerID = new TableColumn(this, "AnsprechpartnerID");
			dateLieferfrist = new TableColumn(this, "dateLieferfrist");
			// aBez, aBez2 and aBez3 are three independent columns with separate handles; nothing
			// here links them.
			aBez = new TableColumn(this, "aBez");
			aBez2 = new TableColumn(this, "aBez2");
			aBez3 = new TableColumn(this, "aBez3");
			aAnsprechpartner = new TableColumn(this, "aAnsprechpartner");
			aTelefon = new TableColumn(this, "aTelefon");
			aVersandinfo = new TableColumn(this, "aVersandinfo");
			aPaketnummer = new TableColumn(this, "aPaketnummer");
			aVDAcode = new TableColumn(this, "aVDAcode");
		}
	}
}
