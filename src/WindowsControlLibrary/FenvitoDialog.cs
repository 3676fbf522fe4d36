using System.Drawing;
using System.Windows.Forms;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Modal dialog with a button panel at the bottom: OK closes with DialogResult.OK, Abbrechen
	/// (or Escape) with DialogResult.Cancel. Derived dialogs place their controls above the panel
	/// and may move, relabel or hide the two buttons.
	/// </summary>
	public class FenvitoDialog : FenvitoBaseDialog
	{
		protected Panel buttonPanel;
		protected Button buOK;
		protected Button buAbbrechen;

		public FenvitoDialog()
		{
			this.buttonPanel = new Panel();
			this.buOK = new FenvitoButton();
			this.buAbbrechen = new FenvitoButton();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buOK
			// 
			this.buOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buOK.DialogResult = DialogResult.OK;
			this.buOK.Location = new Point(168, 8);
			this.buOK.Name = "buOK";
			this.buOK.Size = new Size(80, 24);
			this.buOK.TabIndex = 0;
			this.buOK.Text = Sprachtools.Translate("OK");
			// 
			// buAbbrechen
			// 
			this.buAbbrechen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buAbbrechen.DialogResult = DialogResult.Cancel;
			this.buAbbrechen.Location = new Point(256, 8);
			this.buAbbrechen.Name = "buAbbrechen";
			this.buAbbrechen.Size = new Size(80, 24);
			this.buAbbrechen.TabIndex = 1;
			this.buAbbrechen.Text = Sprachtools.Translate("Abbrechen");
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.buOK);
			this.buttonPanel.Controls.Add(this.buAbbrechen);
			this.buttonPanel.Dock = DockStyle.Bottom;
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new Size(344, 40);
			this.buttonPanel.TabIndex = 100;
			// 
			// FenvitoDialog
			// 
			this.CancelButton = this.buAbbrechen;
			this.Controls.Add(this.buttonPanel);
			this.Name = "FenvitoDialog";
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public Button OkButton
		{
			get { return buOK; }
		}

		public Button AbbrechenButton
		{
			get { return buAbbrechen; }
		}
	}
}
