/*
 * Links Einheit objects to the change-tracking base History by supplying the entity label, its
 * grammatical gender, the ppseinheit table and the two key columns of the Einheithistoryzuordnung
 * link table.
 */
using Interfaces.Historisierung;
using Fenvito.Base;
using Fenvito.Änderungsverfolgung;
using Fenvito.Dal.Schema;
using Tables = Fenvito.Dal.Schema.Tables;


namespace WindowsControlLibrary
{
    public class EinheitHistory : History
    {
		private static EntityParams EntityParams
		{
			get
			{
				EntityParams ep = new EntityParams();
				ep.EntityBezeichnung = "Einheit";
				ep.Tabelle = Tables.Ppseinheit;
				ep.EntityGeschlecht = Geschlecht.Sächlich;

				return ep;
			}
		}

		public EinheitHistory(Einheit ppseinheit) 
			: base(ppseinheit, EntityParams,
			Tables.Einheithistoryzuordnung.EinheitID,
			Tables.Einheithistoryzuordnung.HistoryID)
		{}

        /// <summary>
        /// The parameterless form passes null as the tracked unit.
        /// </summary>
        public EinheitHistory() : this(null)
        {
        }
    }
}
