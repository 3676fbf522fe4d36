using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
	/// <summary>
	/// Asks, when a record with documents is copied (Dokumente.DokumenteKopieren), whether its
	/// files and folders, its folders only, or nothing is copied to the new record.
	/// </summary>
	public class DocKopierDialog : FenvitoDialog
	{
		private RadioButton rbDateienVerzeichnisse, rbVerzeichnisse, rbNichts;

		public DocKopierDialog()
		{
			rbDateienVerzeichnisse = new RadioButton { Location = new Point(12, 12), Size = new Size(320, 20), Checked = true, Text = Sprachtools.Translate("Dateien und Verzeichnisse kopieren") };
			rbVerzeichnisse = new RadioButton { Location = new Point(12, 36), Size = new Size(320, 20), Text = Sprachtools.Translate("Nur Verzeichnisse kopieren") };
			rbNichts = new RadioButton { Location = new Point(12, 60), Size = new Size(320, 20), Text = Sprachtools.Translate("Keine Dokumente kopieren") };
			Controls.Add(rbDateienVerzeichnisse);
			Controls.Add(rbVerzeichnisse);
			Controls.Add(rbNichts);
			ClientSize = new Size(344, 132);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "DocKopierDialog";
			Text = Sprachtools.Translate("Dokumente kopieren");
		}

		public bool DateienVerzeichnisseKopieren => rbDateienVerzeichnisse.Checked;

		public bool VerzeichnisseKopieren => rbVerzeichnisse.Checked;
	}
}
