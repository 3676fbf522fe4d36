using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.FenvitoEinrichtung
{
	/// <summary>
	/// Lets the user choose one of up to five licensed languages at login when the profile's
	/// language is not free (Profile.SprachCheck). Each visible radio button carries the
	/// MandantenspracheID in its Tag; SpracheID is the one checked.
	/// </summary>
	public class SprachwahlDlg : Form
	{
		public Label label1;
		public RadioButton radioButton1, radioButton2, radioButton3, radioButton4, radioButton5;
		private Button buOK, buAbbrechen;

		public SprachwahlDlg()
		{
			label1 = new Label { Name = "label1", Location = new Point(12, 12), Size = new Size(396, 64) };
			Controls.Add(label1);
			RadioButton[] buttons = new RadioButton[5];
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = new RadioButton { Name = "radioButton" + (i + 1), Location = new Point(24, 84 + 24 * i), Size = new Size(380, 20), Visible = false };
				buttons[i].CheckedChanged += (s, e) => buOK.Enabled = SpracheID != 0;
				Controls.Add(buttons[i]);
			}
			radioButton1 = buttons[0];
			radioButton2 = buttons[1];
			radioButton3 = buttons[2];
			radioButton4 = buttons[3];
			radioButton5 = buttons[4];
			buOK = new Button { Name = "buOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(240, 212), Size = new Size(80, 24), Enabled = false };
			buAbbrechen = new Button { Name = "buAbbrechen", Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(328, 212), Size = new Size(80, 24) };
			Controls.Add(buOK);
			Controls.Add(buAbbrechen);
			AcceptButton = buOK;
			CancelButton = buAbbrechen;
			ClientSize = new Size(420, 248);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SprachwahlDlg";
			Text = "Sprachauswahl";
			StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>The MandantenspracheID of the language chosen, 0 while none is.</summary>
		public int SpracheID
		{
			get
			{
				foreach (RadioButton rb in new[] { radioButton1, radioButton2, radioButton3, radioButton4, radioButton5 })
					if (rb.Checked && rb.Tag is int id)
						return id;
				return 0;
			}
		}
	}
}
