using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Shows the picture of a PictureHolder large and lets the user load another picture file or
	/// remove the picture. After OK, Dirty tells whether it changed, and data holds the new file
	/// content (null when removed).
	/// </summary>
	public class PictureForm : FenvitoDialog
	{
		private readonly PictureBox pictureBox;
		public byte[] data;
		public bool Dirty;

		public PictureForm()
		{
			pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
			Button buLaden = new Button { Location = new Point(8, 8), Size = new Size(80, 24), Text = Sprachtools.Translate("Laden...") };
			Button buEntfernen = new Button { Location = new Point(96, 8), Size = new Size(80, 24), Text = Sprachtools.Translate("Entfernen") };
			buLaden.Click += BuLaden_Click;
			buEntfernen.Click += (s, e) => { pictureBox.Image = null; data = null; Dirty = true; };
			buttonPanel.Controls.Add(buLaden);
			buttonPanel.Controls.Add(buEntfernen);
			Controls.Add(pictureBox);
			pictureBox.BringToFront();
			FormBorderStyle = FormBorderStyle.Sizable;
			ClientSize = new Size(480, 400);
		}

		public Image Picture
		{
			set { pictureBox.Image = value; }
		}

		private void BuLaden_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = Sprachtools.Translate("Bilder") + "|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|*.*|*.*";
				if (ofd.ShowDialog(this) != DialogResult.OK) return;
				data = File.ReadAllBytes(ofd.FileName);
				pictureBox.Image = Image.FromStream(new MemoryStream(data));
				Dirty = true;
			}
		}
	}
}
