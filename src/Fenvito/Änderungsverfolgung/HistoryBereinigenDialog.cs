/*
 * The constructor builds a label and a date picker. OnClosing deletes only after the user has
 * pressed OK and then answered Yes to a second question.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary;
using Fenvito.Globalization;

namespace WindowsControlLibrary.Änderungsverfolgung
{
	/// <summary>
	/// Cleans up the change history: deletes the entries older than the chosen date, of the
	/// module the overview shows, or of all modules when it shows all (History.CleanHistory).
	/// </summary>
	public class HistoryBereinigenDialog : FenvitoDialog
	{
		private FenvitoLabel lbText;
		private DateTimePicker dateBis;
		/// <summary>
		/// This is kept for OnClosing. Null stands for all modules, both in the label text and in
		/// the CleanHistory call.
		/// </summary>
		private readonly HistoryModul modul;

		public HistoryBereinigenDialog(HistoryModul modul)
		{
			this.modul = modul;
			lbText = new FenvitoLabel();
			dateBis = new DateTimePicker();
			SuspendLayout();
			lbText.Location = new Point(8, 12);
			lbText.Size = new Size(328, 36);
			lbText.Text = Sprachtools.Translate("Änderungen löschen, die älter sind als ({0}):", modul == null ? Sprachtools.Translate("Alle Module") : modul.ToString());
			dateBis.Format = DateTimePickerFormat.Short;
			dateBis.Location = new Point(8, 52);
			dateBis.Size = new Size(140, 20);
			// Proposes a cut-off one year before today.
			dateBis.Value = DateTime.Today.AddYears(-1);
			Controls.Add(lbText);
			Controls.Add(dateBis);
			ClientSize = new Size(344, 128);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "HistoryBereinigenDialog";
			Text = Sprachtools.Translate("Änderungshistorie bereinigen");
			ResumeLayout(false);
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// Nothing is deleted when the dialog closes by Cancel, or when the close was already
			// cancelled by base handlers.
			if (e.Cancel || DialogResult != DialogResult.OK)
				return;
			if (MessageBox.Show(this, Sprachtools.Translate("Sollen alle Änderungen vor dem {0} gelöscht werden?", dateBis.Value.ToShortDateString()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				// Answering No keeps the dialog open so the date can be changed.
				e.Cancel = true;
				return;
			}
			// Date drops the time of day, so the cut-off is midnight of the chosen day.
			History.CleanHistory(dateBis.Value.Date, modul);
		}
	}
}
