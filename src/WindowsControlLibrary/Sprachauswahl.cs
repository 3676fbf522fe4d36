using System.Drawing;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Picks a language (table sprache) for a new tab of a MehrsprachenTextTab; after OK, SprachID
	/// and Sprache hold the chosen glSprachID and name.
	/// </summary>
	public class Sprachauswahl : Form
	{
		private readonly ListBox lbSprachen;
		private readonly Button buOK, buAbbrechen;

		public Sprachauswahl(DB_Connection dbConn)
		{
			lbSprachen = new ListBox { Location = new Point(12, 12), Size = new Size(260, 160), DisplayMember = "Value" };
			using (IDataReaderEx rd = dbConn.getResultReaderEx("SELECT glSprachID, aSprache FROM sprache ORDER BY aSprache"))
			{
				while (rd.Read())
					lbSprachen.Items.Add(new System.Collections.Generic.KeyValuePair<int, string>(rd.GetInt32("glSprachID"), rd.GetString("aSprache")));
			}
			lbSprachen.DoubleClick += (s, e) => { if (lbSprachen.SelectedItem != null) DialogResult = DialogResult.OK; };
			buOK = new Button { Text = Sprachtools.Translate("OK"), DialogResult = DialogResult.OK, Location = new Point(116, 180), Size = new Size(75, 23) };
			buAbbrechen = new Button { Text = Sprachtools.Translate("Abbrechen"), DialogResult = DialogResult.Cancel, Location = new Point(197, 180), Size = new Size(75, 23) };
			Controls.AddRange(new Control[] { lbSprachen, buOK, buAbbrechen });
			AcceptButton = buOK;
			CancelButton = buAbbrechen;
			ClientSize = new Size(284, 215);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Sprachtools.Translate("Sprachauswahl");
		}

		private System.Collections.Generic.KeyValuePair<int, string> Auswahl =>
			lbSprachen.SelectedItem is System.Collections.Generic.KeyValuePair<int, string> kv ? kv : default;

		/// <summary>The glSprachID of the chosen language, 0 when none is chosen.</summary>
		public int SprachID => Auswahl.Key;

		/// <summary>The name of the chosen language.</summary>
		public string Sprache => Auswahl.Value;
	}
}
