using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Wait window with a message and a progress bar, shown during long work. While bDenyClosing
	/// is set the user cannot close it.
	/// </summary>
	public class WarteWin : Form
	{
		public ProgressBar progressBar1;
		public bool bDenyClosing = true;

		public WarteWin(string Text)
		{
			Label laText = new Label { Location = new Point(12, 12), Size = new Size(360, 40), Text = Text };
			progressBar1 = new ProgressBar { Location = new Point(12, 60), Size = new Size(360, 20) };
			Controls.Add(laText);
			Controls.Add(progressBar1);
			ClientSize = new Size(384, 92);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			this.Text = Text;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (bDenyClosing) e.Cancel = true;
			base.OnClosing(e);
		}
	}
}
