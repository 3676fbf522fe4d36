using System;
using System.Drawing;
using System.Windows.Forms;
using Fenvito.Globalization;

namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// Asks for a time of day: after OK, Uhrzeit holds the chosen time.
	/// </summary>
	public class UhrzeitDialog : FenvitoDialog
	{
		private readonly DateTimePicker dtpUhrzeit;

		public UhrzeitDialog(TimeSpan Uhrzeit)
		{
			Text = Sprachtools.Translate("Uhrzeit");
			dtpUhrzeit = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Location = new Point(8, 8), Size = new Size(120, 21), Value = DateTime.Today + Uhrzeit };
			Controls.Add(dtpUhrzeit);
			ClientSize = new Size(344, 80);
		}

		public TimeSpan Uhrzeit
		{
			get { return dtpUhrzeit.Value.TimeOfDay; }
		}
	}
}
