/*
 * Change history for currency records: the currency is passed to the History base as the record.
 * With it go currency entity parameters and the two columns of the link table between currency and
 * history.
 */
namespace WährungsModul
{
	using System.Windows.Forms;
	using Fenvito.Dal.Schema;
	using DatabaseLibrary;
	using DatabaseLibrary.Base;
	using DatabaseLibrary.Enums;
	using Benutzerverwaltung;
	using WindowsControlLibrary.Benutzerverwaltung;
	using Fenvito.Änderungsverfolgung;
	using Fenvito.Base;
	using Fenvito.Util;
	using Fenvito.Customizing;

	public class WährungHistory : Fenvito.Änderungsverfolgung.History
	{
		/// <summary>
		/// Built again on every read, so no history instance shares an EntityParams object.
		/// </summary>
		private static EntityParams WährungEntityParams 
		{
			get
			{
				EntityParams eP =  new EntityParams();
				eP.EntityBezeichnung		= "Währung";  
				eP.Tabelle					= Tables.Waehrung; 
				eP.EntityGeschlecht			= Geschlecht.Weiblich;
				return eP;
			}
		}

		public WährungHistory(Währung währung) : base((IDatensatz)währung, WährungEntityParams, Tables.Waehrunghistoryzuordnung.WaehrungID, Tables.Waehrunghistoryzuordnung.HistoryID) 
		{}

	}
}
