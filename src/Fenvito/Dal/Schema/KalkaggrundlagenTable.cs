/*
 * Describes the kalkaggrundlagen table as a sealed Table subclass whose public readonly fields
 * each hold one TableColumn, built in the constructor against this instance and a fixed column
 * name. The constructor passes the table name and the caller's alias to the base constructor. It
 * creates KalkAGGrundlagenID first, makes it the primary key and sets autoInc to true, then
 * creates the remaining columns in declaration order. Because the fields are readonly, an
 * instance's columns are fixed once it is constructed. Each new alias gives a separate instance
 * with its own column objects.
 */
using DatabaseLibrary.Dal;
using Fenvito.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class KalkaggrundlagenTable : Table
	{
		/// <summary>
		/// Key column; a column with this same name string is also created in the kalkbggrundlagen,
		/// kalkflgrundlagen, kalkmatgrundlagen and kalkresgrundlagen table classes.
		/// </summary>
		public readonly TableColumn KalkAGGrundlagenID;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn aNummer;
		public readonly TableColumn Ta;
		public readonly TableColumn TaWE;
		public readonly TableColumn TsLohn;
		public readonly TableColumn TsLohnWE;
		public readonly TableColumn TsMasch;
		public readonly TableColumn TsMaschWE;
		public readonly TableColumn MengeVar;
		public readonly TableColumn MengeFix;
		public readonly TableColumn KalkulationID;
		public readonly TableColumn KalkBgGrundlagenID;
		public readonly TableColumn fpFixeKosten;
		public readonly TableColumn fpEKP;
		public readonly TableColumn Wartezeit;
		public readonly TableColumn WartezeitWE;
		public readonly TableColumn Transportzeit;
		public readonly TableColumn TransportzeitWE;
		public readonly TableColumn Ausschuss;
		public readonly TableColumn AusschussWE;
		public readonly TableColumn AusschussQuote;
		public readonly TableColumn TechPosID;
		public readonly TableColumn Kalkulationssperre;
		public readonly TableColumn MengeAGSoll;
		public readonly TableColumn aPositionsnummer;

		public KalkaggrundlagenTable(string @alias) : base("kalkaggrundlagen", @alias)
		{
			KalkAGGrundlagenID = new TableColumn(this, "KalkAGGrundlagenID");
			// Assigned only after the column is created; before that line the field is still null,
			// and primaryKey would receive null.
			primaryKey = KalkAGGrundlagenID;
			autoInc = true;
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			aNummer = new TableColumn(this, "aNummer");
			Ta = new TableColumn(this, "Ta");
			TaWE = new TableColumn(this, "TaWE");
			TsLohn = new TableColumn(this, "TsLohn");
			TsLohnWE = new TableColumn(this, "TsLohnWE");
			TsMasch = new TableColumn(this, "TsMasch");
			TsMaschWE = new TableColumn(this, "TsMaschWE");
			MengeVar = new TableColumn(this, "MengeVar");
			MengeFix = new TableColumn(this, "MengeFix");
			KalkulationID = new TableColumn(this, "KalkulationID");
			// Same column name as the primary key of the kalkbggrundlagen table class, which in
			// turn carries a KalkAGGrundlagenID column.
			KalkBgGrundlagenID = new TableColumn(this, "KalkBgGrundlagenID");
			fpFixeKosten = new TableColumn(this, "fpFixeKosten");
			fpEKP = new TableColumn(this, "fpEKP");
			Wartezeit = new TableColumn(this, "Wartezeit");
			WartezeitWE = new TableColumn(this, "WartezeitWE");
			Transportzeit = new TableColumn(this, "Transportzeit");
			TransportzeitWE = new TableColumn(this, "TransportzeitWE");
			Ausschuss = new TableColumn(this, "Ausschuss");
			AusschussWE = new TableColumn(this, "AusschussWE");
			AusschussQuote = new TableColumn(this, "AusschussQuote");
			TechPosID = new TableColumn(this, "TechPosID");
			Kalkulationssperre = new TableColumn(this, "Kalkulationssperre");
			MengeAGSoll = new TableColumn(this, "MengeAGSoll");
			aPositionsnummer = new TableColumn(this, "aPositionsnummer");
		}
	}
}
