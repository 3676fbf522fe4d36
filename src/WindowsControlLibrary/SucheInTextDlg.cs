using System;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Small search window beside a text field: the user types a text, and Weitersuchen (Enter or
	/// the button) asks the owner to find the next place.
	/// </summary>
	public class SucheInTextDlg : Form
	{
		private readonly TextBox tbSuchText;
		private readonly Button buWeiter;

		public event EventHandler Weitersuchen;

		public SucheInTextDlg()
		{
			tbSuchText = new TextBox { Location = new Point(8, 8), Size = new Size(200, 20) };
			buWeiter = new Button { Location = new Point(216, 6), Size = new Size(100, 24), Text = Sprachtools.Translate("Weitersuchen") };
			buWeiter.Click += (s, e) => Weitersuchen?.Invoke(this, EventArgs.Empty);
			Controls.Add(tbSuchText);
			Controls.Add(buWeiter);
			AcceptButton = buWeiter;
			ClientSize = new Size(324, 38);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = Sprachtools.Translate("Suchen");
		}

		public string SuchText
		{
			get { return tbSuchText.Text; }
			set { tbSuchText.Text = value; }
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}

	/// <summary>
	/// The search window of the list views.
	/// </summary>
	public class SucheInListViewDlg : SucheInTextDlg
	{
	}
}
