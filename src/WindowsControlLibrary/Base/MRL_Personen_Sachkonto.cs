using System.Collections.Generic;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// <para>Der Adapter für eine Mehrfachsatzsperre. Er ist auf die zu stellenden Anforderungen auf diese Datensätze
	/// festgelegt.</para>
	/// Er arbeitet auf der Tabelle <b>mrl_pskontos</b>.
	/// </summary>
	public class MRL_Personen_Sachkonto : MRL_Base
	{
		#region CTORs

		/// <summary>
		/// Erzeugt eine partiell initialisierte Instanz. Sie muss noch in den
		/// Edit-Mode überführt werden.
		/// </summary>
		/// <param name="Usr">Der Benutzer, der diesen Adapter angefordert hat.</param>
		public MRL_Personen_Sachkonto(User Usr)
			: base(Usr)
		{
		}


		/// <summary>
		/// Erzeugt eine initialisierte Instanz und belegt die Datensätze der Personen und Sachkonten.
		/// </summary>
		/// <param name="Usr">Der Benutzer, der diesen Adapter angefordert hat.</param>
		/// <param name="PkRowIDs">Die Idx-Wert der Datensätze in der Personentabelle für diese
		/// spez. Anmeldung.</param>
		/// <param name="SkRowIDs">Die IDX-Werte der Datensätze in der Sachkontentabelle für diese spez. Anmeldung.</param>
		public MRL_Personen_Sachkonto(User Usr, List<int> PkRowIDs, List<int> SkRowIDs)
			: base(Usr, Merge(PkRowIDs, SkRowIDs))
		{
		}

		/// <summary>
		/// Liefert eine kombinierte Liste mit den IDs der Personen und Sachkonten. Da die Personen-IDs
		/// mit dem Minus-Operator in der Liste erscheinen, können sie problemlos unterschieden werden.
		/// </summary>
		/// <param name="PkRowIDs">Die Idx-Wert der Datensätze in der Personentabelle für diese
		/// spez. Anmeldung.</param>
		/// <param name="SkRowIDs">Die IDX-Werte der Datensätze in der Sachkontentabelle für diese spez. Anmeldung.</param>
		/// <returns>Kombinierte Liste ID-Liste.</returns>
		private static List<int> Merge(List<int> PkRowIDs, List<int> SkRowIDs)
		{
			// Account IDs go in unchanged and person IDs negated, so both kinds share one key
			// space without clashing, e.g. person 7 becomes -7 and account 7 stays 7.
			List<int> result = new List<int>();
			// A null list counts as empty; if both are null or empty, the base constructor throws.
			if(SkRowIDs != null)
				result.AddRange(SkRowIDs);
			if(PkRowIDs != null)
				foreach(int i in PkRowIDs)
					result.Add(-i);
			return result;
		}
		#endregion

		/// <summary>
		/// Overloads the base Init so the partially built instance can get its IDs later, with the
		/// same merge rule as the constructor.
		/// </summary>
		public void Init(List<int> PkRowIDs, List<int> SkRowIDs)
		{
			Init(Merge(PkRowIDs, SkRowIDs));
		}

		#region Implementierung der geerbten abstrakten Eigenschaft
		/// <summary>
		/// Gibt den Namen der mit dem MRL werkelnden Tabelle. Soll "mrl_pskontos" sein.
		/// </summary>
		public override string MrlTableName
		{
			get { return "mrl_pskontos"; }
		}
		#endregion
	}
}
