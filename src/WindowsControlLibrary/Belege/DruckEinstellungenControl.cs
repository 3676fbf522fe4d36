/*
 * Builds one row per ArtikelDruckAnsicht value, each a panel with a label and two checkboxes: one
 * marks the option as set on a new position, the other as inherited from the original position on
 * takeover. SetDruckeinstellungen spreads two flag values over the checkboxes, and
 * GetDruckeinstellungen ORs the checked ones back into two flag values. Both reach the rows
 * through three dictionaries keyed by the value's ID, which the constructor fills once, and only
 * when a current user exists. On resize the panels are stacked into columns with a header over
 * each, and checkbox changes raise ContentChanged unless a load is running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Validating;

namespace WindowsControlLibrary.Belege
{
	public class DruckEinstellungenControl : Base.FenvitoUserControl, IContentchangeableControl, IValidatableControl, IProtectableControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private bool isLoading;
		private bool isProtected = false;
		private ToolTip gesetztToolTip = new ToolTip();

		/// <summary>
		/// Filled only in DruckvoreinstellungenLaden; Set and Get index these for every
		/// ArtikelDruckAnsicht value, so the rows must exist before either is called.
		/// </summary>
		private ZDictionary<int, FenvitoCheckBox> sichtbarCheckboxen = new ZDictionary<int, FenvitoCheckBox>();
		private ZDictionary<int, FenvitoCheckBox> vorbelegCheckboxen = new ZDictionary<int, FenvitoCheckBox>();
		private ZDictionary<int, Label> labels = new ZDictionary<int, Label>();
		private System.Windows.Forms.ToolTip checkboxenToolTip;
		
		public DruckEinstellungenControl()
		{
			InitializeComponent();

			// Without a current user no rows are built and the dictionaries stay empty.
			if(User.Current == null)
				return;

			DruckvoreinstellungenLaden();

			gesetztToolTip.InitialDelay = 0;
		}

		public void SetDruckeinstellungen(BelegTyp belegTyp, ArtikelDruckAnsicht sichtbar, ArtikelDruckAnsicht vorbeleg)
		{
			foreach(ArtikelDruckAnsicht ansicht in ArtikelDruckAnsicht.GetValues())
			{
				// Setting Checked fires CheckedChanged, so this flag keeps the programmatic
				// changes below from raising ContentChanged.
				isLoading = true;
				FenvitoCheckBox sb = sichtbarCheckboxen[ansicht.ID];
				// Flag test: with sichtbar holding A|C, the row for A is checked because A & (A|C)
				// is nonzero, while the row for B is cleared.
				sb.Checked = (sichtbar & ansicht) != 0;				
				checkboxenToolTip.SetToolTip(sb, Sprachtools.Translate("Setzen Sie das Häkchen in diesem Feld wenn diese Option beim Einfügen einer neuen Position {0} gesetzt sein soll.", ansicht.BelegSpezifischeBezeichnung(belegTyp)));

				FenvitoCheckBox vb = vorbelegCheckboxen[ansicht.ID];
				vb.Checked = (vorbeleg & ansicht) != 0;
				checkboxenToolTip.SetToolTip(vb, Sprachtools.Translate("Setzen Sie das Häkchen in diesem Feld wenn diese Option bei Positionsübernahme von der Originalposition {0} geerbt werden soll.", ansicht.BelegSpezifischeBezeichnung(belegTyp)));

				Label label = labels[ansicht.ID];
				label.Text = ansicht.BelegSpezifischeBezeichnung(belegTyp);

				// Gives these two checkboxes a known name so cbSichtbar_CheckedChanged can find
				// them; the names use translated text, so the match works in the current language.
				if (label.Text == Sprachtools.Translate("Liefertermin"))
					sb.Name = Sprachtools.Translate("Liefertermin");
				else if (label.Text == Sprachtools.Translate("bestätigt zum"))
					sb.Name = Sprachtools.Translate("bestätigt zum");

				// A value with no document-specific text hides its whole row for this document
				// type.
				label.Visible = sb.Visible = vb.Visible = label.Text != "";
				isLoading = false;
			}
		}

		public void GetDruckeinstellungen(out ArtikelDruckAnsicht sichtbar, out ArtikelDruckAnsicht vorbeleg)
		{
			// Start with no flags; each checked box ORs its value in, so checking rows A and C
			// yields A|C.
			vorbeleg = 0;
			sichtbar = 0;

			foreach(ArtikelDruckAnsicht ansicht in ArtikelDruckAnsicht.GetValues())
			{
				FenvitoCheckBox sb = sichtbarCheckboxen[ansicht.ID];
				FenvitoCheckBox vb = vorbelegCheckboxen[ansicht.ID];

				if(sb.Checked)
					sichtbar = (sichtbar | ansicht);
				if(vb.Checked)
					vorbeleg = (vorbeleg | ansicht);
			}
		}

		private void DruckvoreinstellungenLaden()
		{
			
			foreach(ArtikelDruckAnsicht artDruckAnsicht in ArtikelDruckAnsicht.GetValues())
			{

				Panel panel = new Panel();
				panel.Name = artDruckAnsicht.Bezeichnung;
				panel.Height = 22;

				FenvitoCheckBox zcbVorBelegung = new FenvitoCheckBox();
				zcbVorBelegung.Width = 20;
				zcbVorBelegung.Dock = DockStyle.Left;
				zcbVorBelegung.CheckedChanged += new EventHandler(cbVorbeleg_CheckedChanged);
				panel.Controls.Add(zcbVorBelegung);

				FenvitoCheckBox zcbSichtbar = new FenvitoCheckBox();
				zcbSichtbar.Width = 20;
				zcbSichtbar.Dock = DockStyle.Left;
				zcbSichtbar.CheckedChanged += new EventHandler(cbSichtbar_CheckedChanged);
				panel.Controls.Add(zcbSichtbar);

				Label label = new Label();
				label.TextAlign = ContentAlignment.MiddleLeft;
				label.Text = artDruckAnsicht.Bezeichnung;
				label.Dock = DockStyle.Left;
				label.Width = 130;
				panel.Controls.Add(label);
								

				// Label plus both checkboxes: 130 + 20 + 20 = 170 pixels.
				panel.Width = label.Width + zcbSichtbar.Width + zcbVorBelegung.Width;
				Controls.Add(panel);					

				sichtbarCheckboxen.Add(artDruckAnsicht.ID, zcbSichtbar);
				vorbelegCheckboxen.Add(artDruckAnsicht.ID, zcbVorBelegung);
				labels.Add(artDruckAnsicht.ID, label);
			}
		}


		/// <summary>
		/// Returns three header labels at the top for a column starting at x; the offsets line them
		/// up with the two checkbox columns of a 170-pixel row.
		/// </summary>
		private Control[] InsertHeader(int x)
		{
			Control[] labels = new Control[3];

			Label gesetztLabel = new Label();
			gesetztLabel.Location = new Point(x + 82, 0);
			gesetztLabel.TextAlign = ContentAlignment.MiddleRight;
			gesetztLabel.Text = Sprachtools.Translate("Gesetzt");
			gesetztLabel.Width = 60;
			labels[0] = gesetztLabel;

			Label label = new Label();
			label.Location = new Point(x + 142, 0);
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Text = "|";
			label.Width = 10;
			labels[1] = label;

			Label gesetztLabel2 = new Label();
			gesetztLabel2.Location = new Point(x + 150, 0);
			gesetztLabel2.TextAlign = ContentAlignment.MiddleLeft;
			gesetztLabel2.Text = Sprachtools.Translate("Erben");
			gesetztLabel2.Width = 60;
			labels[2] = gesetztLabel2;

			return labels;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			int x = 0;
			int y = 22;

			var newControls = new System.Collections.Generic.List<Control>();

			// Only the headers are Labels directly on the control, because row labels sit inside
			// their panels; going backwards keeps the indices valid while removing.
			for(int i = Controls.Count-1; i >= 0; i--)
			{
				if(Controls[i] is Label)
				{
					Control alterHeader = Controls[i];
					Controls.RemoveAt(i);
					alterHeader.Dispose();
				}
			}
			newControls.AddRange(InsertHeader(x));

			// Rows start at y 22, below the header. Once the next row would not fit, a new column
			// starts 5 pixels to the right. With Height 200 and 22-pixel rows, rows land at 22
			// through 176, which gives eight per column.
			foreach(Control c in Controls)
			{
				c.Location = new Point(x, y);
				y += c.Height;
				if(y+c.Height >= Height)
				{
					y = 22;
					x += c.Width + 5;
					// The count starts at 3 and grows by 3, so at most seven header sets are
					// created.
					if(newControls.Count <= 18)
						newControls.AddRange(InsertHeader(x));
				}
			}

			// Headers are added only after layout so the loop above does not move them into the
			// row stack.
			foreach(Control newC in newControls)
			{
				this.Controls.Add(newC);
			}
		}

		#region IContentchangeableControl Members
        public event System.EventHandler ContentChanged;
		private void OnContentChanged()
		{
			if(!isLoading)
			{
				ContentChanged?.Invoke(this, EventArgs.Empty);
            }
		}
		#endregion		

		#region Userinput events

		private void cbSichtbar_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox checkbox = sender as CheckBox;
			if(checkbox != null)
			{
				// Checking "bestätigt zum" forces "Liefertermin" on and locks it. Unchecking
				// unlocks it but leaves it checked.
				if(checkbox.Name == Sprachtools.Translate("bestätigt zum"))
				{
					
					foreach(ArtikelDruckAnsicht artDruckAnsicht in ArtikelDruckAnsicht.GetValues())
					{
						FenvitoCheckBox zcbSichtbar = sichtbarCheckboxen[artDruckAnsicht.ID];

						if( zcbSichtbar.Name == Sprachtools.Translate("Liefertermin"))
						{
							if(checkbox.Checked == true  )
							{
							zcbSichtbar.Checked = true;
							zcbSichtbar.Protected = true;
							zcbSichtbar.Enabled = false;
							}
							else
							{
								zcbSichtbar.Protected = false;
								zcbSichtbar.Enabled = true;
							}
						}

					}
				}
			}
            // Forcing "Liefertermin" on runs this handler for that box as well, so one click can
            // raise ContentChanged twice.
            OnContentChanged();
		}

		private void cbVorbeleg_CheckedChanged(object sender, System.EventArgs e)
		{
			OnContentChanged();
		}

		#endregion

		#region IValidatableControl Members

		/// <summary>
		/// Raises the standard Validating event; if any handler sets Cancel, this returns false.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			CancelEventArgs ev = new CancelEventArgs();
			OnValidating(ev);
			return !ev.Cancel;			
		}

		#endregion

		#region IProtectableControl Members

		/// <summary>
		/// Hides the base member and pushes the value to every checkbox in both sets; labels are
		/// unaffected.
		/// </summary>
		public new bool Protected
		{
			get
			{
				return isProtected;
			}
			set
			{
				isProtected = value;

				foreach(FenvitoCheckBox cb in sichtbarCheckboxen.Values)
				{					
					cb.Protected = value;
				}

				foreach(FenvitoCheckBox cb in vorbelegCheckboxen.Values)
				{					
					cb.Protected = value;
				}
			}
		}

		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}

			gesetztToolTip.Dispose();
			gesetztToolTip = null;

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.checkboxenToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 			
			// checkboxenToolTip
			// 
			// Windows takes 0 as the double-click time (500 ms); Mono's timer refuses a delay of 0.
			this.checkboxenToolTip.AutomaticDelay = 500;
			// 
			// DruckEinstellungenControl
			// 			
			this.AutoScroll = true;
			this.Name = "DruckEinstellungenControl";
			this.Size = new System.Drawing.Size(512, 200);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
