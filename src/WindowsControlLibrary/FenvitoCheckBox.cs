/*
 * A Windows Forms check box that can be put in a protected state, in which clicks, key releases
 * and command keys stop changing it. The constructor loads the 13×13 image list shared by every
 * instance, saves the back colour, and wires CheckStateChanged to ContentChanged and the focus
 * events to a highlight colour. OnPaint lets the base control draw first and then overlays its own
 * box. With visual styles it renders itself to a bitmap and tints the box when protected;
 * otherwise it fills the box with a static brush and draws image 0 or 1. Size follows the text on
 * first visibility and on Text or Font changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary
{
	public class FenvitoCheckBox : System.Windows.Forms.CheckBox, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IProtectedHelperMessageEnabled, IProtectableSperre
	{
		// Required by Microsoft Visual C# .NET Windows Forms Designer
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Win32 key-release message; WndProc drops it while protected, so key releases never reach
		/// the base check box.
		/// </summary>
		private const int WM_KEYUP = 0x0101;

		// eventhandler zum ändern von TextProperties
		public event System.EventHandler ContentChanged;

		public FenvitoCheckBox()
		{
			InitStaticImageList();
			//
			// Required by Microsoft Visual C# .NET Windows Forms Designer
			//
			InitializeComponent();

			originalFarbe = this.BackColor.ToArgb(); 
			CheckStateChanged += new EventHandler(FireDirty);
			this.GotFocus += new EventHandler(FenvitoCheckBox_GotFocus);
			this.LostFocus += new EventHandler(FenvitoCheckBox_LostFocus);
			base.TextAlign = ContentAlignment.MiddleLeft;
		}

		// staic imagelist für die checkboxen (immer gleich)
		private static ImageList staticImageList;

		public static ImageList StaticImageList{
			get{return staticImageList;}
		}

		/// <summary>
		/// The static list is built only when it is still null, so later instances reuse the images
		/// loaded by the first one.
		/// </summary>
		private void InitStaticImageList()
		{
			if (staticImageList == null)
			{
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FenvitoCheckBox));

				staticImageList = new ImageList();
				staticImageList.ImageSize = new System.Drawing.Size(13, 13);
                staticImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
				staticImageList.TransparentColor = Color.Transparent;
			}
			
			imageList1 = staticImageList;
		}

		private System.Windows.Forms.ImageList imageList1;

		public static void ResetColors()
		{
			// The brushes are static and shared by every checkbox. They are disposed and rebuilt
			// so a colour change in FenvitoColors takes effect.
			solidBrush_DefaultBackColor.Dispose();
			solidBrush_ProtectedBackColor.Dispose();
			solidBrush_DefaultBackColor = new SolidBrush(FenvitoColors.DefaultBackColor);
			solidBrush_ProtectedBackColor = new SolidBrush(FenvitoColors.ProtectedBackColor);
		}
		
		/// <summary>
		/// Forwards CheckStateChanged as ContentChanged, with the same sender, only while
		/// FireDirtyOn is true.
		/// </summary>
		private void FireDirty(object sender, EventArgs e)
		{
			if (FireDirtyOn && this.ContentChanged != null)
				ContentChanged(sender, e);
		}
		/// <summary>
		/// Setting this to false lets Checked be changed without raising ContentChanged.
		/// </summary>
		public bool FireDirtyOn = true;

		/// <summary>
		/// Restricts the resize in OnVisibleChanged to the first time the control becomes visible.
		/// </summary>
		bool firsttime = true;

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
		/// DrawToBitmap paints the control again through OnPaint; while this flag is set the nested
		/// PaintIt skips the bitmap branch, so the recursion stops after one level.
		/// </summary>
		bool initdraw = false;

		private bool isProtected = false;

		/// <summary>
		/// Setting true also removes the box from the tab order; setting false always sets TabStop
		/// back to true, whatever it was before; both repaint.
		/// </summary>
		[DefaultValue(false)]
		public bool Protected
		{
			get
			{
				return isProtected;
			}
			set
			{
				isProtected = value;
				if (value)
				{
					this.TabStop = false;
				}
				else
				{
					this.TabStop = true;
				}
				this.Refresh();
			}
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (!isProtected || m.Msg != WM_KEYUP)
				base.WndProc (ref m);
		}

		/// <summary>
		/// The base OnClick toggles the check state, so skipping it keeps a protected box unchanged
		/// by mouse clicks.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (!isProtected)
				base.OnClick(e);
		}

		/// <summary>
		/// Each pixel is reduced to the average of its channels and scaled by the target colour,
		/// e.g. pixel (90,120,150) gives v=120, and with col (0,0,255) becomes (0,0,120). The
		/// rectangle must lie inside the bitmap or GetPixel throws.
		/// </summary>
		protected void FillRect(Bitmap bm, int xstart, int ystart, int xlen, int ylen, Color col)
		{
			for (int x = xstart; x < xstart + xlen; x++)
			for (int y = ystart; y < ystart + ylen; y++)
			{
				Color c = bm.GetPixel(x,y);
				int v = (c.R+c.G+c.B)/3;
				Color k = Color.FromArgb(v*col.R/255, v*col.G/255, v*col.B/255); // grau auf Blau überblenden
				bm.SetPixel(x,y,k);
			}
		}

		private void PaintIt(PaintEventArgs e)
		{
			// Parentless or disabled boxes get only the base painting.
			if (this.Parent == null || !this.Enabled)
				return;
			int yoff;
			if (VisualStyle.UseVisualStyles) 
			{
				if (!initdraw)
				{
					initdraw = true;

					// draw to Bitmap (greyed by new Painting of the Rectangle bitmap)
					Rectangle rtemp = this.ClientRectangle;
					using (Bitmap b = new Bitmap(rtemp.Width, this.ClientRectangle.Height))
					{
						this.DrawToBitmap(b, this.ClientRectangle);
						if (isProtected)
						{
							// Centres a 14-pixel box vertically: height 21 gives (21-14)>>1 = 3,
							// so the tinted 9×9 square starts at (2,5).
							yoff = (this.ClientRectangle.Height - 14) >> 1;
							FillRect(b, 2, yoff+2, 9, 9, FenvitoColors.ProtectedBackColor); // grau auf Blau überblenden
						}
						// copy back
						e.Graphics.DrawImageUnscaled(b, this.ClientRectangle);
					}
					// Cleared so the next real paint again takes the bitmap path.
					initdraw = false;
					return;

				}
			}
			else
			{
				yoff = (this.ClientRectangle.Height - 14) >> 1;
				e.Graphics.FillRectangle(isProtected ?
					solidBrush_ProtectedBackColor :
					solidBrush_DefaultBackColor,
					2,yoff+2,9,9);
			
				// Both images are needed, index 0 and 1; nothing is drawn while User.Current is
				// null.
				if (User.Current == null || imageList1 == null || imageList1.Images == null || imageList1.Images.Count < 2)
					return;
				e.Graphics.DrawImageUnscaled(imageList1.Images[this.Checked ? 1 : 0],0,yoff);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			PaintIt(e);
		}

		/// <summary>
		/// When protected the base still sees the key, but true is returned so the key counts as
		/// handled. Otherwise Return and Down move to the next control and Shift+Return and Up to
		/// the previous one.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (isProtected)
			{
				base.ProcessCmdKey(ref msg, keyData);
				return true;
			}
			if (keyData == Keys.Return || keyData == Keys.Down)
			{
				Toolkit.Next(this);
				return true;
			}
			else if (keyData == (Keys.Shift | Keys.Return) || keyData == Keys.Up)
			{
				Toolkit.Prev(this);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Shared by all instances; ResetColors disposes and replaces them.
		/// </summary>
		private static SolidBrush solidBrush_DefaultBackColor = new SolidBrush(FenvitoColors.DefaultBackColor);
		private static SolidBrush solidBrush_ProtectedBackColor = new SolidBrush(FenvitoColors.ProtectedBackColor);

		/// <summary>
		/// Raises Validating directly, without a focus change, and reports false if any handler set
		/// Cancel.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs();
			this.OnValidating(cea);
			return !cea.Cancel;
		}

		int originalFarbe;

		private void FenvitoCheckBox_GotFocus(object sender, EventArgs e)
		{
			// Read again on every focus gain so that a colour set while unfocused is the one
			// restored.
			originalFarbe = this.BackColor.ToArgb();
			if (!Protected)
			{
				this.BackColor = FenvitoColors.FenvitoBackColor;
			}
		}

		private void FenvitoCheckBox_LostFocus(object sender, EventArgs e)
		{
			if (!Protected)
			{
				this.BackColor = Color.FromArgb(originalFarbe); //Original
			}
		}

		private string protectedHelperMessage = "";

		[DefaultValue("")]
		public string ProtectedHelperMessage
		{
			get{return protectedHelperMessage;}
			set{protectedHelperMessage = value;}
		}


		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			FenvitoControlHelper.ProtectedHelperMessage(this);
		}

		private bool protectableSperre = false;

		[DefaultValue(false)]
		public bool ProtectedSperre
		{
			get{return protectableSperre;}
			set{protectableSperre = value;}
		}

		/// <summary>
		/// Hidden from the property grid and designer serialization; the getter returns the base
		/// value.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ContentAlignment CheckAlign
		{
			get
			{
				return base.CheckAlign;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override RightToLeft RightToLeft
		{
			get
			{
				return base.RightToLeft;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ContentAlignment TextAlign
		{
			get
			{
				return base.TextAlign;
			}
		}

		public bool ResetBeiMaskenLaden = true;

		/// <summary>
		/// Runs only with a current user and a height of at most 28. Height becomes 21 and width
		/// the measured text plus image width plus 8, e.g. text 60 wide gives 81×21.
		/// </summary>
		private void UpdateSize()
		{
			if (User.Current == null)
				return;
			Size s = this.Size;
			// Taller boxes keep their designed size.
			if (s.Height > 28)
				return;
			using(System.Drawing.Graphics g = this.CreateGraphics())
			{
				Size t = g.MeasureString(Text, Font).ToSize();
				t.Height = 21;
				t.Width += imageList1.ImageSize.Width+8;
					this.Size = t;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			if (this.Visible && firsttime)
			{
				UpdateSize();
				firsttime = false;
			}
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Only a real change of text triggers a resize.
				if (base.Text != value)
				{
					base.Text = value;
					UpdateSize();
				}
			}
		}

		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				// Compares references, so a different Font object with equal values still resizes.
				if ((object)base.Font != (object)value)
				{
					base.Font = value;
					UpdateSize();
				}
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
    }
}
