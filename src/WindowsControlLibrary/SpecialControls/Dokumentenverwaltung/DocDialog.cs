/*
 * Edits a Dokumente record in a fixed-size dialog built in code. The constructor shows the current
 * values and enables the file choice and the move option only in new mode. Closing with OK is
 * handled in OnClosing: for a new document it first takes over the file, then writes description,
 * source and validity range back. Any exception cancels the close and shows its message, so the
 * dialog stays open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
	/// <summary>
	/// Adds a file to the document folder of a record (Neu) or edits the data of a document
	/// (description, source, validity). When a file is added, OK copies it, or moves it, to
	/// ServerPfad\ZielVerzeichnis and fills the Dokumente with its name, path, type, size and dates;
	/// DocControl then saves the row.
	/// </summary>
	public class DocDialog : FenvitoDialog
	{
		private readonly Dokumente dok;
		private readonly bool neu;
		private readonly string serverPfad;
		private TextBox tbDatei, tbBeschreibung, tbQuelle;
		private Button buDurchsuchen;
		private CheckBox cbVerschieben;
		private DateTimePicker dtpVon, dtpBis;

		public DocDialog(Dokumente Dokumente, bool Neu, string ServerPfad)
		{
			dok = Dokumente;
			neu = Neu;
			serverPfad = ServerPfad;

			tbDatei = new TextBox { Location = new Point(100, 12), Size = new Size(300, 20), Enabled = Neu };
			buDurchsuchen = new Button { Location = new Point(404, 11), Size = new Size(28, 22), Text = "...", Enabled = Neu };
			buDurchsuchen.Click += Durchsuchen;
			cbVerschieben = new CheckBox { Location = new Point(100, 38), Size = new Size(300, 20), Text = Sprachtools.Translate("Datei verschieben statt kopieren"), Enabled = Neu, Checked = dok.Move };
			tbBeschreibung = new TextBox { Location = new Point(100, 64), Size = new Size(332, 20), Text = dok.Beschreibung ?? "" };
			tbQuelle = new TextBox { Location = new Point(100, 90), Size = new Size(332, 20), Text = dok.Quelle ?? "" };
			// A record without a start date is shown with today's date.
			dtpVon = new DateTimePicker { Location = new Point(100, 116), Size = new Size(140, 20), Format = DateTimePickerFormat.Short, Value = dok.Runat?.Date ?? DateTime.Today };
			dtpBis = new DateTimePicker { Location = new Point(292, 116), Size = new Size(140, 20), Format = DateTimePickerFormat.Short, ShowCheckBox = true };
			// An open end is stored as DateTime.MaxValue; null or that date leaves the end box
			// unchecked, and OnClosing writes MaxValue back when it is unchecked.
			if (dok.Runto == null || dok.Runto.Date == DateTime.MaxValue.Date)
				dtpBis.Checked = false;
			else
				dtpBis.Value = dok.Runto.Date;

			// Labels sit 3 pixels lower than their fields so that the texts line up.
			Label L(string text, int y) => new Label { Location = new Point(8, y + 3), Size = new Size(90, 18), Text = Sprachtools.Translate(text) };
			Controls.AddRange(new Control[] { L("Datei", 12), tbDatei, buDurchsuchen, cbVerschieben, L("Beschreibung", 64), tbBeschreibung,
				L("Quelle", 90), tbQuelle, L("Gültig von", 116), dtpVon, new Label { Location = new Point(248, 119), Size = new Size(40, 18), Text = Sprachtools.Translate("bis") }, dtpBis });
			buttonPanel.Width = 440;
			ClientSize = new Size(440, 190);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "DocDialog";
			Text = Sprachtools.Translate(Neu ? "Dokument hinzufügen" : "Dokument bearbeiten");
		}

		private void Durchsuchen(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				if (ofd.ShowDialog(this) == DialogResult.OK)
					tbDatei.Text = ofd.FileName;
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// Runs base first and writes nothing when a handler already cancelled or the result is
			// not OK.
			if (e.Cancel || DialogResult != DialogResult.OK)
				return;
			try
			{
				// The file is taken over before the other fields, so a failed copy or move keeps
				// the dialog open before description and dates are written.
				if (neu)
					DateiÜbernehmen();
				dok.Beschreibung = tbBeschreibung.Text;
				dok.Quelle = tbQuelle.Text;
				dok.Runat = new FenvitoDate(dtpVon.Value.Date);
				dok.Runto = new FenvitoDate(dtpBis.Checked ? dtpBis.Value.Date : DateTime.MaxValue);
			}
			catch (Exception ex)
			{
				e.Cancel = true;
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>Copies (or moves) the chosen file into the record's folder and takes its data.</summary>
		private void DateiÜbernehmen()
		{
			string quelle = tbDatei.Text;
			if (!File.Exists(quelle))
				throw new FileNotFoundException(Sprachtools.Translate("Die Datei '{0}' wurde nicht gefunden.", quelle));
			// Backslashes become the platform separator and leading separators are trimmed,
			// because Path.Combine would otherwise treat the part as rooted and drop serverPfad;
			// "\Kunden\A" under "S:\Docs" gives "S:\Docs\Kunden\A".
			string ziel = Path.Combine(serverPfad ?? "", (dok.ZielVerzeichnis ?? "").Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
			Directory.CreateDirectory(ziel);
			// The target file name is lowercased, while dok.Dateiname keeps the original spelling.
			string zielDatei = Path.Combine(ziel, Path.GetFileName(quelle).ToLower());
			FileInfo fi = new FileInfo(quelle);
			// Pfad, Verzeichnis and Dateiname describe the source file, not the copy in the target
			// folder.
			dok.Pfad = quelle;
			dok.Verzeichnis = fi.DirectoryName;
			dok.Dateiname = fi.Name;
			dok.Typ = fi.Extension.TrimStart('.');
			dok.Groese = fi.Length;
			dok.Erstellt = new FenvitoDate(fi.CreationTime);
			dok.Geaendert = new FenvitoDate(fi.LastWriteTime);
			dok.PcName = Environment.MachineName;
			dok.Move = cbVerschieben.Checked;
			// File.Move throws when the target file exists, while File.Copy with true overwrites
			// it.
			if (dok.Move)
				File.Move(quelle, zielDatei);
			else
				File.Copy(quelle, zielDatei, true);
		}
	}
}
