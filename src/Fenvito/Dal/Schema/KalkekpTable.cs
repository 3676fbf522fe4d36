/*
 * Maps the kalkekp table, making KalkEKPID the primary key with autoInc set to true right after
 * that column is created, so primaryKey never takes the still unset field. Several name strings
 * passed to TableColumn differ from their field names in the case of the first letter, so the
 * field name is not always the exact column name.
 */
using DatabaseLibrary.Dal;
using Fenvito.Dal;

namespace Fenvito.Dal.Schema
{
	public sealed class KalkekpTable : Table
	{
		public readonly TableColumn KalkEKPID;
		/// <summary>
		/// The name differs only in first-letter case from the primary key column of the
		/// kalkmengenstaffel table class.
		/// </summary>
		public readonly TableColumn KalkMengenStaffelID;
		public readonly TableColumn KalkBGGundlagenID;
		/// <summary>
		/// This and the next name differ only in first-letter case from the primary keys of the
		/// kalkflgrundlagen and kalkmatgrundlagen table classes.
		/// </summary>
		public readonly TableColumn KalkFLGrundlagenID;
		public readonly TableColumn KalkMatGrundlagenID;
		public readonly TableColumn fpEK;
		public readonly TableColumn aLieferant;
		public readonly TableColumn Lieferzeit;
		public readonly TableColumn LieferzeitWE;
		public readonly TableColumn KatalogartikelID;
		public readonly TableColumn fpEKwaehr;
		public readonly TableColumn Waehrungid;
		public readonly TableColumn Fpkurs;
		public readonly TableColumn fpMinBestellwert;

		public KalkekpTable(string @alias) : base("kalkekp", @alias)
		{
			KalkEKPID = new TableColumn(this, "kalkEKPID");
			primaryKey = KalkEKPID;
			autoInc = true;
			KalkMengenStaffelID = new TableColumn(this, "kalkMengenStaffelID");
			KalkBGGundlagenID = new TableColumn(this, "kalkBGGundlagenID");
			KalkFLGrundlagenID = new TableColumn(this, "kalkFLGrundlagenID");
			KalkMatGrundlagenID = new TableColumn(this, "kalkMatGrundlagenID");
			fpEK = new TableColumn(this, "fpEK");
			aLieferant = new TableColumn(this, "aLieferant");
			Lieferzeit = new TableColumn(this, "Lieferzeit");
			LieferzeitWE = new TableColumn(this, "LieferzeitWE");
			KatalogartikelID = new TableColumn(this, "KatalogartikelID");
			fpEKwaehr = new TableColumn(this, "fpEKwaehr");
			Waehrungid = new TableColumn(this, "waehrungid");
			Fpkurs = new TableColumn(this, "fpkurs");
			fpMinBestellwert = new TableColumn(this, "fpMinBestellwert");
		}
	}
}
