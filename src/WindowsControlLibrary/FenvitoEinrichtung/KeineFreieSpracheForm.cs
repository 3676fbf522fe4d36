using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.FenvitoEinrichtung
{
	/// <summary>
	/// Tells at login that no licensed language is free for the user (Profile.SprachCheck); the
	/// program ends after it. lbPlatzhalter takes the message.
	/// </summary>
	public class KeineFreieSpracheForm : Form
	{
		public Label lbPlatzhalter;
		private Button buOK;

		public KeineFreieSpracheForm()
		{
			lbPlatzhalter = new Label();
			buOK = new Button();
			SuspendLayout();
			lbPlatzhalter.Location = new Point(12, 12);
			lbPlatzhalter.Size = new Size(396, 80);
			lbPlatzhalter.Name = "lbPlatzhalter";
			buOK.DialogResult = DialogResult.OK;
			buOK.Location = new Point(328, 100);
			buOK.Size = new Size(80, 24);
			buOK.Name = "buOK";
			buOK.Text = "OK";
			AcceptButton = buOK;
			ClientSize = new Size(420, 136);
			Controls.Add(lbPlatzhalter);
			Controls.Add(buOK);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "KeineFreieSpracheForm";
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}
	}
}
