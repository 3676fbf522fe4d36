/*
 * Shows one record's change history in a dialog whose only button closes it. The constructor hides
 * OK, relabels cancel, puts the entity name and parent into the title, and hands the History to
 * the embedded HistoryControl.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary;
using Fenvito.Globalization;

namespace WindowsControlLibrary.Änderungsverfolgung
{
	public class HistoryAnzeigeDialog : FenvitoDialog
	{
		private System.ComponentModel.IContainer components;
		private HistoryControl ucHistory;

		private void InitializeComponent()
		{
			this.ucHistory = new HistoryControl();
			this.SuspendLayout();
			// 
			// ucHistory
			// 
			this.ucHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucHistory.Location = new System.Drawing.Point(0, 0);
			this.ucHistory.Name = "ucHistory";
			this.ucHistory.Size = new System.Drawing.Size(698, 519);
			this.ucHistory.TabIndex = 1001;
			// 
			// HistoryAnzeigeDialog
			//
			this.Controls.Add(this.ucHistory);
			this.Name = "HistoryAnzeigeDialog";
			this.Text = "Änderungen verfolgen";
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(698, 559);
			this.Controls.SetChildIndex(this.ucHistory, 0);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		public HistoryAnzeigeDialog(History hist)
		{
			InitializeComponent();
			OkButton.Visible = false;
			AbbrechenButton.Text = Fenvito.Globalization.Sprachtools.Translate("Schließen");
			Text = Fenvito.Globalization.Sprachtools.Translate("Änderungen verfolgen - {0} {1}", hist.EntityParams.EntityBezeichnung, hist.Parent.ToString());
			// This has to follow InitializeComponent, which creates ucHistory.
			ucHistory.Laden(hist);
		}
	}
}
