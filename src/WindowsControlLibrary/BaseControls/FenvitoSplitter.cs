/*
 * Splitter that holds its thickness at Expansion pixels while docked, draws a small grip bar
 * across its middle, and keeps the user's split position between sessions. The position is read
 * from Benutzerverwaltung.User.Current when the splitter first becomes visible. It is written back
 * when the window handle is destroyed. Both steps key the value by the parent form's type and this
 * control's Name. Restoring, saving and the thickness rule only take effect when a current user
 * exists, and ParentForm caches the form that both steps use.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// Zusammenfassung für Splitter.
	/// </summary>
	public class FenvitoSplitter : System.Windows.Forms.Splitter
    {
		private static Color colBorderDark;
		private static Color colBorderBright;
		private static Color colCenterBright;
		private static Color colCenterDark;
		private static Color colCenterMedium;

		/// <summary>
		/// Statische Initialisierung der Farben
		/// </summary>
		static FenvitoSplitter()
		{
			colBorderDark = System.Drawing.Color.FromArgb(67, 67, 60);
			colBorderBright = System.Drawing.Color.FromArgb(120, 120, 116);
			colCenterBright = System.Drawing.Color.FromArgb(204, 255, 204);
			colCenterMedium = System.Drawing.Color.FromArgb(0, 198, 28);
			colCenterDark = System.Drawing.Color.FromArgb(2, 101, 54);
		}
		/// <summary>
		/// When false, OnPaint draws nothing; base.OnPaint is not called in either case, so
		/// handlers attached to the Paint event are not raised.
		/// </summary>
		public bool	BalkenZeichnen	= true;

		private Form	parentForm;
		private Form ParentForm
		{
			get
			{
				// The form is cached only once FindForm returns one; while there is none, null is
				// stored and the next access searches again.
				return this.parentForm ?? (this.parentForm = this.FindForm());
			}
		}
		/// <summary>
		/// Set after the first restore so later visibility changes keep the current position; it
		/// stays false while no parent form is found, so the restore is tried again.
		/// </summary>
		private bool	inited		= false;
		private bool	rememberSplitPosition	= true;
		private int		expansion=15;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public FenvitoSplitter()
		{
			//
			// Erforderlich für die Windows.Forms-Klassenzusammenstellung
			//
			InitializeComponent();

            // Without a current user the constructor stops here, leaving ResizeRedraw off and no
            // SizeChanged handler attached, so the thickness is never enforced for this instance.
            if (Benutzerverwaltung.User.Current == null)
            {
                return;
            }
			this.ResizeRedraw	= true;
			base.SizeChanged	+= new System.EventHandler(this._SizeChanged);
		}

		[DefaultValue(true)]
		public bool RememberSplitPosition
		{
			get { return this.rememberSplitPosition; }
			set { this.rememberSplitPosition = value; }
		}
		[DefaultValue(15)]
		public int Expansion
		{
			get { return this.expansion; }
			set { this.expansion = value; }
		}

		private int offset=0;
		[DefaultValue(0)]
		public int Offset
		{
			get { return this.offset; }
			set { this.offset = value; }
		}

		/// <summary>
		/// Setting Size raises SizeChanged again, and the inequality checks end that second call.
		/// Example: docked Left at width 20 with Expansion 15, the width becomes 15, the re-raised
		/// event sees 15 and stops. Fill and None docking are left alone.
		/// </summary>
		private void _SizeChanged(object sender, System.EventArgs e)
		{
			if (this.Dock == DockStyle.Left || this.Dock == DockStyle.Right)
			{
				if (this.Width != this.expansion)
					this.Size = new Size(this.expansion, this.Height);
			}
			else if (this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom)
			{
				if (this.Height != this.expansion)
					this.Size = new Size(this.Width, this.expansion);
			}
		}


		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			// Splitters with the same Name on forms of the same type share one stored value.
			if (Benutzerverwaltung.User.Current != null)
			{
				if (this.ParentForm != null)
				{
					try
					{
						if (this.rememberSplitPosition)
							Benutzerverwaltung.User.Current.SetIntValue(this.ParentForm.GetType(), this.Name, this.SplitPosition);
					}
					catch (NullReferenceException)
					{ }
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.BalkenZeichnen)
			{
				using (SolidBrush
						 brBorderBright = new SolidBrush(colBorderDark),
						 brBorderDark   = new SolidBrush(colBorderBright),
						 brCenterBright = new SolidBrush(colCenterBright),
						 brCenterMedium = new SolidBrush(colCenterMedium),
						 brCenterDark   = new SolidBrush(colCenterDark))
				{
					if (this.Dock == DockStyle.Top || Dock == DockStyle.Bottom)
					{
						// Example with Height 15, Offset 0 and Width 200: midval is 7 and the bar
						// fills rows 6 to 10. Its long lines run 187 pixels from x 6, and the end
						// caps sit at x 5 and x 193.
						int midval = (this.Height >> 1) + this.offset;
						e.Graphics.FillRectangle(brBorderDark,   6, midval-1, this.Width - 13, 1);
						e.Graphics.FillRectangle(brCenterBright, 7, midval-0, this.Width - 15, 1);
						e.Graphics.FillRectangle(brCenterBright, 6, midval-0, 1, 2);
						e.Graphics.FillRectangle(brCenterMedium, 7, midval+1, this.Width - 15, 1);
						e.Graphics.FillRectangle(brCenterMedium, this.Width - 8, midval, 1, 2);
						e.Graphics.FillRectangle(brCenterDark,   this.Width - 8, midval+1, 1, 2);
						e.Graphics.FillRectangle(brCenterDark,   6, midval+2, this.Width - 13, 1);
						e.Graphics.FillRectangle(brBorderBright, 6, midval+3, this.Width - 13, 1);
						e.Graphics.FillRectangle(brBorderDark,   5, midval+0, 1, 3);
						e.Graphics.FillRectangle(brBorderBright, this.Width - 7, midval, 1, 3);
					}
					else
					{
						int midval = (this.Width >> 1) + this.offset;
						e.Graphics.FillRectangle(brBorderDark,   midval-2, 6, 1, this.Height - 13);
						e.Graphics.FillRectangle(brCenterBright, midval-1, 7, 1, this.Height - 15);
						e.Graphics.FillRectangle(brCenterBright, midval-1, 6, 2, 1);
						e.Graphics.FillRectangle(brCenterMedium, midval+0, 7, 1, this.Height - 15);
						e.Graphics.FillRectangle(brCenterMedium, midval-1, this.Height - 8, 2, 1);
						e.Graphics.FillRectangle(brCenterDark,   midval+0, this.Height - 8, 2, 1);
						e.Graphics.FillRectangle(brCenterDark,   midval+1, 6, 1, this.Height - 13);
						e.Graphics.FillRectangle(brBorderBright, midval+2, 6, 1, this.Height - 13);
						e.Graphics.FillRectangle(brBorderDark,   midval-1, 5, 3, 1);
						e.Graphics.FillRectangle(brBorderBright, midval-1, this.Height - 7, 3, 1);
					}
				}
			}
		}

		/// <summary>
		/// Stellt beim ersten Anzeigen die gespeicherte Splitposition wieder her
		/// </summary>
		/// <param name="e"></param>
		protected override async void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			// The current SplitPosition is passed as the third argument of GetIntValue; inited
			// becomes true once a form is found, even when RememberSplitPosition is false.
			if (!this.inited && this.Visible)
			{
                if (Benutzerverwaltung.User.Current!= null)
                {
					try
					{
						if (this.ParentForm != null)
						{
							if (this.rememberSplitPosition)
								this.SplitPosition = Benutzerverwaltung.User.Current.GetIntValue(this.ParentForm.GetType(), this.Name, this.SplitPosition);
							this.inited = true;
						}
					}
					catch (NullReferenceException)
					{ }
				}
			}
		}

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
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

        #region Vom Komponenten-Designer generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.SuspendLayout();
			// 
			// FenvitoSplitter
			// 
			this.MinExtra = 50;
			this.MinSize = 50;
			this.ResumeLayout(false);

		}
        #endregion
    }
}
