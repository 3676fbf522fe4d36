using System.Collections.Generic;
using DatabaseLibrary;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary
{
	/// <summary>
	/// The combo box as ID combo box: the text column and the ID column of a table as items.
	/// </summary>
	public partial class FenvitoComboBox
	{
		protected DB_Connection dbConn;
		protected string Tabelle;
		protected string Abfragespalte;
		protected string AbfrageID;
		/// <summary>
		/// The condition of the rows, with its keyword: "WHERE …".
		/// </summary>
		protected string Where;
		protected bool IDCombobox = false;
		/// <summary>
		/// An extra condition WhereSpalte = WhereWert on the rows (and on the rows added).
		/// </summary>
		protected string WhereSpalte;
		protected object WhereWert;

		/// <summary>
		/// Lists the rows of Table (Where: a condition without WHERE, or empty), with TextCol as
		/// text and IDCol as SelectedID, sorted by the text. LeerEintrag puts an empty entry with
		/// ID 0 first.
		/// </summary>
		public void Laden(string TextCol, string IDCol, string Table, string Where, bool LeerEintrag)
		{
			Abfragespalte = TextCol;
			AbfrageID = IDCol;
			Tabelle = Table;
			this.Where = string.IsNullOrEmpty(Where) ? null : "WHERE " + Where;
			IDCombobox = true;
			Laden(LeerEintrag);
		}

		/// <summary>
		/// Loads the rows again; the selected ID stays selected when it is still in the list.
		/// </summary>
		protected void Laden(bool LeerEintrag)
		{
			if (dbConn == null)
				dbConn = Benutzerverwaltung.User.Current.Datenbankverbindung;

			string sql = "SELECT " + AbfrageID + "," + Abfragespalte + " FROM " + Tabelle;
			List<Parameter> parameter = new List<Parameter>();
			string bedingung = Where;
			if (!string.IsNullOrEmpty(WhereSpalte))
			{
				bedingung = (bedingung == null ? "WHERE " : bedingung + " AND ") + WhereSpalte + "=?";
				parameter.Add(new Parameter(WhereSpalte, WhereWert));
			}
			if (bedingung != null) sql += " " + bedingung;
			sql += " ORDER BY " + Abfragespalte;

			List<object> items = new List<object>();
			if (LeerEintrag)
				items.Add(new EnumWrapper4DataSource("", 0));
			using (DataReaderEx reader = dbConn.getResultReaderEx(sql, parameter.ToArray()))
			{
				while (reader.Read())
					items.Add(new EnumWrapper4DataSource(reader.IsDBNull(1) ? "" : reader.GetString(1), reader.GetInt32(0)));
			}

			int id = SelectedID;
			laden = true;
			try
			{
				BeginUpdate();
				Items.Clear();
				DisplayMember = "DisplayMember";
				Items.AddRange(items.ToArray());
				EndUpdate();
				if (id != -1) SelectedID = id;
			}
			finally
			{
				laden = false;
			}
		}
	}
}
