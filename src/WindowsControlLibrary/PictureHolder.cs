/*
 * A user control that shows a picture stored as raw image bytes, scaled to fit its bounds with the
 * aspect ratio kept and centred, and opens a PictureForm dialog when clicked. The ImageData setter
 * is the single path through which pictures arrive: it decodes the bytes, sizes the inner
 * PictureBox and positions it. After the dialog closes with OK and reports a change, the new bytes
 * go through that same setter and ContentChanged subscribers are invoked. Protected is derived
 * from Enabled and swaps the colour scheme.
 */
using System;
using System.Windows.Forms;
using Interfaces;
using IO = System.IO;
using Drawing = System.Drawing;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for PictureHolder.
	/// </summary>
	public class PictureHolder : System.Windows.Forms.UserControl, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IEmptyableControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox;
		private string title = "Bild";
		private PictureForm pbf;
		private byte[] data;
		/// <summary>
		/// Backing delegate for ContentChanged; it is raised only from ShowPictureForm.
		/// </summary>
		private System.EventHandler er;

		public PictureHolder()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = this.Size;
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			this.pictureBox.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// PictureHolder
			// 
			this.Controls.Add(this.pictureBox);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "PictureHolder";
			this.Click += new System.EventHandler(this.PictureHolder_Click);
			this.Resize += new System.EventHandler(this.PictureHolder_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);

		}

		public event System.EventHandler ContentChanged
		{
			// Synchronized makes add and remove lock on the control instance, so concurrent
			// subscriptions cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				er += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				er -= value;
			}
		}

		public bool Protected 
		{
			get
			{
				// No separate field: Protected is simply the inverse of Enabled.
				return !Enabled;
			}
			set
			{
				Enabled = !value;

				if(value)
				{
					BackColor = FenvitoColors.ProtectedBackColor;
					ForeColor = FenvitoColors.ProtectedFontColor;
				}
				else
				{
					BackColor = FenvitoColors.DefaultBackColor;
					ForeColor = FenvitoColors.DefaultFontColor;
				}
			}
		}

		// Set by the designer code of the forms; the picture is always fitted into the control and centred.
		public bool Zentrieren { get; set; }
		public bool Größeändern { get; set; }
		public int Maxbreite { get; set; }
		public int Maxhöhe { get; set; }

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}
		public byte[] ImageData
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
				// Null or empty bytes clear the picture and let the box fill the whole control
				// again.
				if(data == null || data.Length == 0)
				{
					pictureBox.Image = null;
					pictureBox.Size = this.Size;
					pictureBox.Location = new System.Drawing.Point(0,0);
					return;
				}
				IO.MemoryStream ms = new IO.MemoryStream(data);
				Drawing.Image bmp = Drawing.Image.FromStream(ms);
				
				pictureBox.Size = bmp.Size;
				pictureBox.Image = bmp;
				// Example: a 400x200 image in a 200x200 control gives xRatio 2 and yRatio 1. Width
				// limits, so the box becomes 200x100 and is placed at y=(200-100)/2=50.
				double xRatio = (double)bmp.Width / (double)(Width);
				double yRatio = (double)bmp.Height / (double)(Height);
				
				if(yRatio < xRatio)
				{
					pictureBox.Height = (int)((double)bmp.Height / xRatio);
					pictureBox.Width = Width;
				}
				else
				{
					pictureBox.Height = Height;
					pictureBox.Width = (int)((double)bmp.Width / yRatio);
				}

				int x = (Width - pictureBox.Width) / 2;
				int y = (Height - pictureBox.Height) / 2;
				pictureBox.Location = new System.Drawing.Point(x,y);
			}
		}

		private void ShowPictureForm()
		{
			pbf = new PictureForm();
			pbf.Text = title;
			pbf.Picture = pictureBox.Image;
			DialogResult result = pbf.ShowDialog();
			// Cancelling, or OK without Dirty, leaves the current data untouched and raises
			// nothing.
			if(result == DialogResult.OK && pbf.Dirty)
			{
				ImageData = pbf.data;
				// Handlers receive null for both sender and event args.
				if(er != null) er(null, null);
			}
		}

		private void PictureHolder_Resize(object sender, System.EventArgs e)
		{
			// The box is stretched to the full control size; the fit from ImageData is only
			// recalculated when ImageData is set again.
			pictureBox.Size = this.Size;
		}

		private void PictureHolder_Click(object sender, System.EventArgs e)
		{
			ShowPictureForm();
		}

		private void pictureBox_Click(object sender, System.EventArgs e)
		{
			ShowPictureForm();
		}

		public void Empty()
		{
			// This goes through the setter's empty branch and does not raise ContentChanged.
			ImageData = null;
		}

		public bool ValidateAndAcceptChanges()
		{
			// Run the Validating event
			System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs();
			// Validating handlers reject the value by setting Cancel; the method returns true when
			// none of them does.
			OnValidating(cea);
			return !cea.Cancel;
		}
	}
}
