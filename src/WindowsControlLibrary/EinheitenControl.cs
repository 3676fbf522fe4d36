/*
 * Provides a Windows Forms input for a number plus a unit of measure, with a decimal text box, a
 * unit combo box and an optional calculate button for area and volume. Assigning EinheitKategorie
 * fills the combo box with that category's units behind an empty "no unit" entry and rebuilds the
 * "convert to" context menu. When EinheitenUmrechnen is on, the control's Tag keeps the current
 * quantity in the category's standard unit. Text edits refresh the Tag, and a unit change rewrites
 * the number from it. Validation insists that a non-zero number has a unit, and a chosen unit has
 * a number.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Text;
using DatabaseLibrary;
using Fenvito.Globalization;
using WindowsControlLibrary.SpecialControls.Einheiten;
using WindowsControlLibrary.CustomizedControls;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Beschreibung für EinheitenControl.
	/// </summary>
	public class EinheitenControl : FenvitoUserControl, IProtectableControl, IValidatableControl, IContentchangeableControl
	{
		#region Events

		/// <summary>
		/// Raised on every text change in the value box and on every unit selection change,
		/// including ones caused by code.
		/// </summary>
		public event EventHandler ContentChanged;
		/// <summary>
		/// Raised only when WertEinheit is assigned, not when the user picks a unit in the combo
		/// box.
		/// </summary>
		public event EventHandler AuswahlGeändert;

		#endregion

		#region Felder

		private IList einheitenListe;
		private bool isprotected;
		private bool showBerechnenButton = true;
		/// <summary>
		/// Records the layout state that BerechnenButtonAnpassen last applied; it starts true
		/// because the designer places the button as visible.
		/// </summary>
		private bool berechnenButtonSichtbar = true;
		private Benutzerverwaltung.User user;
		private ArrayList aktEinheiten;
		protected Einheit standardEinheit;
		/// <summary>
		/// Must be non-null for the Wert setter to have any effect; reading WertEinheit replaces it
		/// with a fresh object each time.
		/// </summary>
		protected WertEinheit aktWertEinheit;
		private EinheitKategorie kategorie;

		private WertEinheit minWertEinheit;
		private WertEinheit maxWertEinheit;

		/// <summary>
		/// Turns on keeping the Tag in the standard unit and rewriting the number when the unit
		/// changes.
		/// </summary>
		private bool bEinheitenUmrechnen;
		/// <summary>
		/// Set while the unit-change handler runs, so that the text changes it causes do not
		/// overwrite the Tag.
		/// </summary>
		private bool isLoading;

		#endregion
		
		protected ErrorProvider errorProvider;
		private System.ComponentModel.IContainer components;
		protected DecimalTextBox tbWert;
		protected FenvitoComboBox cobEinheit;
		protected ContextMenu contextMenu1;
		private FenvitoButton buBerechnen;
		private MenuItem miUmrechnen;
		
		public EinheitenControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The setter ignores values outside 0 to 9, so the text box keeps its designer format
			// if the configured count is out of range.
			this.MaxNachkommaStellen = FenvitoEinrichtung.GetEinrichtung().MengenAngabenNKS_PPS;

			// Menu entries, the error provider and right alignment are set up only when a current
			// user exists.
			if(Benutzerverwaltung.User.Current != null)
			{
				this.user = Benutzerverwaltung.User.Current;

				this.contextMenu1.MenuItems.Add(
					new MenuItem(Sprachtools.Translate("Bearbeiten"), new EventHandler(this.OnBearbeiten)));
				
				this.contextMenu1.MenuItems.Add(
					new MenuItem(Sprachtools.Translate("Hinzufügen"), new EventHandler(this.OnHinzufügen)));

				miUmrechnen = new MenuItem(Sprachtools.Translate("Umrechnen in .."));
				this.contextMenu1.MenuItems.Add(miUmrechnen);

				this.errorProvider = new ErrorProvider();
				this.tbWert.TextAlign = HorizontalAlignment.Right;

				// With no category set yet, this hides the button; the combo box moves from 88 to
				// 110 and the text box widens from 88 to 110.
				this.BerechnenButtonAnpassen();
			}
		}

		#region Properties

		/// <summary>
		/// Wert der TextBox ohne das formatieren des Strings durchzuführen. Daher: Nach dem setzen
		/// können keine "Fehler" auftauchen, da die Zahl in Wirklichkeit gar nicht umgesetzt wird.
		/// Zahlen, die zu groß sind (mehr als 9 ziffern) werden nicht akzeptiert.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal ValueWithoutValidating
		{
			get
			{
				// Parses with Convert.ToDecimal under the current culture; text that does not
				// parse yields 0 instead of an error, and so does empty text.
				decimal result = 0;

				if (this.tbWert.Text != "")
				{
					try
					{
						result = Convert.ToDecimal(this.tbWert.Text);
					}
					catch (Exception)
					{
						result = 0;
					}
				}
				else
				{
					return 0;
				}

				return result;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Einheit EinheitWithoutValidating
		{
			get
			{
				Einheit result;

				// The empty first entry is a string, so selecting it returns null here, just as
				// having no selection does.
				if (this.cobEinheit.SelectedItem is Einheit)
				{
					try
					{
						result = (Einheit) this.cobEinheit.SelectedItem;
					}
					catch (Exception)
					{
						result = null;
					}
				}
				else
				{
					return null;
				}

				return result;
			}
		}

		[DefaultValue(true)]
		public bool ShowBerechnenButton
		{
			get
			{
				return this.showBerechnenButton;
			}
			set
			{
				this.showBerechnenButton = value;
				this.BerechnenButtonAnpassen();
			}
		}

		[DefaultValue(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowCombobox
		{
			get
			{
				return this.cobEinheit.Visible;
			}
			set
			{
				this.cobEinheit.Visible = value;

				if (value)
				{
					// The right anchor is removed while the width changes so the text box is not
					// stretched or shrunk along with the control, then restored.
					this.tbWert.Anchor -= AnchorStyles.Right;
					// Example: 88 + 58 + 22 gives a width of 168, the designer size.
					this.Width = this.tbWert.Width + this.cobEinheit.Width + this.buBerechnen.Width;
					this.tbWert.Anchor |= AnchorStyles.Right;
				}
				else
				{
					this.tbWert.Anchor -= AnchorStyles.Right;
					this.Width = this.tbWert.Width;
					this.tbWert.Anchor |= AnchorStyles.Right;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MaxNachkommaStellen
		{
			get
			{
				// Strips the leading 'n' of the standard numeric format, so "n3" reads back as 3.
				return int.Parse(this.tbWert.Format.Trim('n'));
			}
			set
			{
				if (value < 10 && value >= 0)
				{
					this.tbWert.Format = "n" + value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MaxLength
		{
			set
			{
				// Negative lengths are ignored.
				if (value >= 0)
				{
					this.tbWert.MaxLength = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal MaxValue
		{
			set
			{
				this.tbWert.MaxValue = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal MinValue
		{
			set
			{
				this.tbWert.MinValue = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WertEinheit MaxWertEinheit
		{
			get
			{
				return this.maxWertEinheit;
			}
			set
			{
				this.maxWertEinheit = value;
				// Re-runs the unit-change handler, which may rewrite the number from the Tag and
				// raises ContentChanged.
				this.cobEinheit_SelectedIndexChanged(this, null);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WertEinheit MinWertEinheit
		{
			get
			{
				return this.minWertEinheit;
			}
			set
			{
				this.minWertEinheit = value;
				this.cobEinheit_SelectedIndexChanged(this, null);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EinheitKategorie EinheitKategorie
		{
			get
			{
				return this.kategorie;
			}
			set
			{
				// Reassigning the same category keeps the list and selection unchanged.
				if (this.kategorie == value)
				{
					return;
				}
				this.kategorie = value;
				// Clears the cached standard unit so that StandardEinheit loads the one for the
				// new category.
				this.standardEinheit = null;
				this.aktEinheiten = Einheiten.GetEinheitenByKategorie(kategorie);
                this.cobEinheit.Items.Clear();
                // The empty string entry at index 0 lets the user choose "no unit"; the Einheit
                // getter maps it to null.
                this.cobEinheit.Items.Add("");

                foreach (Einheit e in this.aktEinheiten)
                {
                    this.cobEinheit.Items.Add(e);
                }

				// Selecting the standard unit can fire SelectedIndexChanged and with it
				// ContentChanged.
				this.cobEinheit.SelectedItem = Einheiten.GetStandardEinheit(kategorie);

                this.BerechnenButtonAnpassen();
			    this.UmrechnenContextMenuAnpassen();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Benutzerverwaltung.User User
		{
			get
			{
				return this.user;
			}
			set
			{
				this.user = value;
			}
		}

		/// <summary>
		/// Gibt die im Control ausgewählte Einheit zurück oder legt diese fest
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Einheit Einheit
		{
			get
			{
				if (cobEinheit.SelectedItem != null)
				{
					// Distinguishes the empty "no unit" entry from a real unit by its display
					// text.
					if(this.cobEinheit.SelectedItem.ToString() != "")
						return (Einheit) this.cobEinheit.SelectedItem;

					return null;
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					// Sets the category first so the combo box holds this unit's list before the
					// unit is selected by its display text.
					this.EinheitKategorie = value.Kategorie;
					this.cobEinheit.Text = value.MatchCode;
				}
				else
				{
					// Index -1 clears the selection entirely rather than choosing the empty entry.
					this.cobEinheit.SelectedIndex = -1;
				}
				
				// Einheit setzten
				if (this.aktWertEinheit != null)
				{
					this.aktWertEinheit.AktEinheit = value;
				}
			}
		}

		/// <summary>
		/// Gibt den Wert im Control zurüchk oder legt diesen fest
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal Wert
		{
			get
			{
				return this.tbWert.Value;
			}
			set
			{
				// With no current WertEinheit the assignment is dropped; callers assign
				// WertEinheit or read it first to create one.
				if ( this.aktWertEinheit != null )
				{
					this.aktWertEinheit.Wert = value;

					if (this.aktWertEinheit.AktEinheit != null)
					{
						this.tbWert.Value = value;
					}
					else
					{
						// Without a unit, the number is kept in aktWertEinheit but the box is
						// shown empty.
						this.tbWert.Text = "";
					}
				}
			}
		}

		public Einheit StandardEinheit
		{
			get
			{
				if (kategorie == null) return null;

				// Loaded once per category and cached until EinheitKategorie changes.
				if (this.standardEinheit == null)
				{
					this.standardEinheit = Einheiten.GetStandardEinheit(kategorie);
				}
				return this.standardEinheit;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WertEinheit WertEinheit
		{
			get
			{
				if (this.Einheit != null)
				{
				    // Builds a new WertEinheit from the displayed number and the unit reloaded by
				    // its ID, and stores it in aktWertEinheit as a side effect; a unit with ID 0
				    // gives null and leaves aktWertEinheit as it was.
				    return this.Einheit.ID == 0 ? null : (this.aktWertEinheit = new WertEinheit(this.Wert, Einheiten.GetEinheitByID(this.Einheit.ID)));
				}
				else
				{
					return null;
				}
			}
			set
			{
                // Must be stored before the Wert setter runs, since that setter does nothing while
                // aktWertEinheit is null.
                this.aktWertEinheit = value;

				if (this.aktWertEinheit != null)
				{
					this.Wert = value.Wert;
					// Setting the unit may reload the combo box and fire the unit-change handler
					// before AuswahlGeändert is raised.
					this.Einheit = value.AktEinheit;
				}
				else
				{
					this.tbWert.Text = "";
					this.Einheit = null;
				}
				this.OnAuswahlGeändert();

				// Refreshes the Tag last, once both number and unit reflect the new WertEinheit.
				this.SetzeUmrechnungsTag();
			}
		}

		#region Standardmäßiges Umrechnen auf ID

		[DefaultValue(false)]
		public bool EinheitenUmrechnen
		{
			get
			{
				return this.bEinheitenUmrechnen;
			}
			set
			{
				this.bEinheitenUmrechnen = value;
			}
		}

		private void OnAuswahlGeändert()
		{
			if (this.AuswahlGeändert != null) this.AuswahlGeändert(this, EventArgs.Empty);
		}

		private void OnEinheitGeändert()
		{
			// The Tag must hold a boxed decimal here and in SetzeUmrechnungsTag, since both unbox
			// it directly.
			if(!this.EinheitenUmrechnen || this.Protected || this.Tag == null) return;

			// Re-expresses the quantity kept in the standard unit in the newly selected unit, so
			// changing the unit rewrites the number instead of reinterpreting it.
			WertEinheit umgerechnet = new WertEinheit((decimal)Tag, this.StandardEinheit);
			this.Wert = umgerechnet.Convert(this.Einheit).Wert;
		}

		#endregion

		#endregion
		
		#region IBentzerverwaltungControl Member
		public bool Protected
		{
			get
			{
				return this.isprotected;
			}
			set
			{
				this.isprotected = value;
				// The text box stays locked while its ProtectedSperre is set, even after the
				// control is unprotected.
				this.tbWert.Protected = this.tbWert.ProtectedSperre | this.isprotected;
				this.cobEinheit.Protected = this.isprotected;
				this.buBerechnen.Protected = this.isprotected;
			}
		}

		public bool TextboxProtected
		{
			get
			{
				return this.tbWert.Protected;
			}
			set
			{
 				this.tbWert.Protected = value;
			}
		}

		public bool TextboxProtectedSperre
		{
			get
			{
				return this.tbWert.ProtectedSperre;
			}
			set
			{
				this.tbWert.ProtectedSperre = value;
			}
		}

		public bool ComboboxProtected
		{
			get
			{
				return this.cobEinheit.Protected;
			}
			set
			{
				this.cobEinheit.Protected = value;
			}
		}
		#endregion

		#region IErweiterbareListe Member

		public IList EinheitenListe
		{
			get
			{
				return this.einheitenListe;
			}
			set
			{
				this.einheitenListe = value;
			}
		}

		#endregion

		#region Methoden


 			#region Kontextmenü

		/// <summary>
		/// EventHandler für den Hinzufüge-Button
		/// </summary>
		private void OnHinzufügen(object sender, EventArgs e)
		{
			EinheitenEditDialog dlg = new EinheitenEditDialog(false);

			dlg.ShowDialog();
		}

		/// <summary>
		/// EventHandler für den Bearbeiten-Button
		/// </summary>
		public void OnBearbeiten(object sender, EventArgs e)
		{
			// Only an existing unit can be edited; after OK the edited unit is selected again,
			// which may reload the unit list.
			if (this.Einheit != null)
			{
				EinheitenEditDialog dlg = new EinheitenEditDialog(this.Einheit, false);
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					this.Einheit = dlg.AktuelleEinheit;
				}
			}
		}

		/// <summary>
		/// EventHandler für Umrechnen
		/// </summary>
		private void OnUpUmrechnen(object sender, EventArgs e)
		{
			if (this.Einheit != null)
			{
				Einheit einheit = this.Einheit;
				Einheit umgerechneteEinheit = null;

				// Finds the unit of the same category with the smallest Faktor above the current
				// one, that is, the next larger unit.
				ArrayList einheiten = Einheiten.GetEinheitenByKategorie(einheit.Kategorie);

				decimal neuerWert = this.WertEinheit.Wert;

				Einheit standard = Einheiten.GetStandardEinheit(einheit.Kategorie);

				// A category with only one unit makes the conversion do nothing, without a
				// message.
				if (einheiten.Count > 0+1)
				{

					for (int i = 0; i < einheiten.Count; i++)
					{
						if (((Einheit)einheiten[i]).Faktor > einheit.Faktor)
						{
							if(umgerechneteEinheit == null)
								umgerechneteEinheit = (Einheit)einheiten[i];

							if(((Einheit)einheiten[i]).Faktor < umgerechneteEinheit.Faktor)
								umgerechneteEinheit = (Einheit)einheiten[i];
						}
					}

					if (umgerechneteEinheit != null)
					{
						decimal umrechnungsFaktor;

						// Example: with a current and standard Faktor of 1 and a next unit of
						// 1000, the ratio is 1000 and a value of 2500 becomes 2.5.
						if(einheit.Faktor >= standard.Faktor)
						{
							umrechnungsFaktor = umgerechneteEinheit.Faktor / einheit.Faktor;
							neuerWert /= umrechnungsFaktor;
						}
						else
						{
							// Below the standard unit the factors are multiplied instead of
							// divided.
							umrechnungsFaktor = umgerechneteEinheit.Faktor * einheit.Faktor;
							neuerWert *= umrechnungsFaktor;
						}

						this.WertEinheit = new WertEinheit(neuerWert, umgerechneteEinheit);
					}
					else
					{
						Benutzerverwaltung.FenvitoEvents.Notification(Sprachtools.Translate("In eine weitere Einheit kann nicht umgerechnet werden!"));
					}
				}
			}
		}

		private void OnDownUmrechnen(object sender, EventArgs e)
		{
		}

			#endregion
		#endregion

		#region EventHandler
		private void EinheitenControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A protected control always passes validation and leaves any shown error unchanged.
			if (this.Protected)
			{
				return;
			}
			try
			{
				// A non-zero number requires a unit; the empty entry counts as no unit.
				if(this.tbWert.Text != "" && this.tbWert.Value != 0)
				{
					if (this.Einheit == null)
					{
						this.errorProvider.SetError(this, Sprachtools.Translate("Bitte wählen Sie eine Einheit aus der Liste aus!"));
						e.Cancel = true;
					}
					else
					{
						if(this.Einheit.Kategorie == null)
						{
							// A unit without a category is thrown here and reported by the catch
							// block below as a request to pick another unit.
							throw new ApplicationException();
						}
						this.errorProvider.SetError(this, "");
					}
				}
				else
				{
					if (this.Einheit != null && this.Einheit.Kategorie == null)
					{
						throw new ApplicationException();
					}
					else if (this.Einheit == null && this.tbWert.Text == "")
					{
						this.errorProvider.SetError(this, "");
					}
					else if (this.tbWert.Text == "")
					{
						e.Cancel = true;
						this.errorProvider.SetError(this, Sprachtools.Translate("Bitte geben Sie einen gültigen Wert ein!"));
					}
					else
					{
						this.errorProvider.SetError(this, "");
					}
				}
			}
			catch (Exception)
			{
				// Also reached if reading the text box value itself throws.
				this.errorProvider.SetError(this, Sprachtools.Translate("Bitte wählen Sie eine andere Einheit aus der Liste aus!"));
				e.Cancel = true;
			}
		}

		private void cobEinheit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    // Holds off Tag updates from tbWert_TextChanged while OnEinheitGeändert rewrites the
		    // number, so the Tag stays the source for the conversion.
		    this.isLoading = true;
			this.OnEinheitGeändert();

			if (tbWert.Text == "")
			{
				// Puts a formatted zero into an empty box once a unit has been chosen.
				tbWert.Value = 0;
			}

			if (this.ContentChanged != null) this.ContentChanged(this, EventArgs.Empty);

		    this.isLoading = false;
		}

		private void tbWert_TextChanged(object sender, System.EventArgs e)
		{
			if (this.ContentChanged != null) this.ContentChanged(this, EventArgs.Empty);
            
            // Only text changes outside the unit-change handler update the Tag.
            if(!this.isLoading) 
                this.SetzeUmrechnungsTag();
		}
		#endregion

		#region zusätzliche Methoden

		private void AddEinheitenVonKategorie(EinheitKategorie einheitKategorie)
		{
			// Appends to the existing items without clearing them or adding the empty entry,
			// unlike the EinheitKategorie setter.
			aktEinheiten = Einheiten.GetEinheitenByKategorie(einheitKategorie);

			foreach (Einheit e in aktEinheiten)
			{
				this.cobEinheit.Items.Add(e);
			}
		}

		public void SetErrorprovider(string message)
		{
			this.errorProvider.SetError(this, message);
		}
		
		#endregion
		
		/// <summary>
		/// Tag holds the current value converted to the standard unit, as a decimal. It is
		/// skipped unless EinheitenUmrechnen is on and both a standard unit and
		/// a value unit exist.
		/// </summary>
		private void SetzeUmrechnungsTag()
		{
			// Each read of WertEinheit builds a new object, so the conversion reflects the text
			// and unit shown at this moment.
			if(!this.EinheitenUmrechnen || this.StandardEinheit == null || this.WertEinheit == null) return;

			if(this.Tag == null)
                this.Tag = this.WertEinheit.Convert(this.StandardEinheit).Wert;
			else
			{
				decimal tag = this.WertEinheit.Convert(this.StandardEinheit).Wert;
			    
				// The Tag is assigned only when the converted value differs.
				if (tag != (decimal)this.Tag)
				{
				    this.Tag = tag;
			    }
			}
		}

        private void BerechnenButtonAnpassen()
        {
            int buttonValue = 0;
            int textboxValue = 0;

            // The checks of berechnenButtonSichtbar make this idempotent, so the layout is shifted
            // only once per state change; buBerechnen.Visible would read false while the parent
            // is hidden. With a 22 wide button, showing it moves the combo box from 88 to 66
            // and shrinks the text box from 88 to 66.
            if ((this.kategorie == EinheitKategorie.Fläche || this.kategorie == EinheitKategorie.Volumen) &&
                this.showBerechnenButton)
            {
                if (this.berechnenButtonSichtbar) return;

                this.buBerechnen.Visible = this.berechnenButtonSichtbar = true;
                buttonValue = this.cobEinheit.Location.X - this.buBerechnen.Width;
                textboxValue = this.tbWert.Width - this.buBerechnen.Width;

                this.cobEinheit.Location = new Point(buttonValue, this.cobEinheit.Location.Y);
                this.tbWert.Width = textboxValue;
            }
            else if ((this.kategorie != EinheitKategorie.Fläche && this.kategorie != EinheitKategorie.Volumen) ||
                     !this.showBerechnenButton)
            {
                if(!this.berechnenButtonSichtbar) return;

                this.buBerechnen.Visible = this.berechnenButtonSichtbar = false;
                buttonValue = this.cobEinheit.Location.X + this.buBerechnen.Width;
                textboxValue = this.tbWert.Width + this.buBerechnen.Width;

                this.cobEinheit.Location = new Point(buttonValue, this.cobEinheit.Location.Y);
                this.tbWert.Width = textboxValue;
            }
        }

        private void UmrechnenContextMenuAnpassen()
        {
            // Cleared first so that changing the category never leaves entries from the previous
            // category.
            this.miUmrechnen.MenuItems.Clear();
            if (this.kategorie == null) return;

            foreach (Einheit einheit in Einheiten.GetEinheitenByKategorie(this.kategorie))
            {
                var menuItem = new FenvitoMenuItem(einheit.Bezeichnung);
                // The unit ID is stored as a boxed int, which miTemp_Click unboxes to reload the
                // target unit.
                menuItem.Tag = (int) einheit.ID;
                menuItem.Click += new EventHandler(this.miTemp_Click);

                this.miUmrechnen.MenuItems.Add(menuItem);
            }
        }

        private void miTemp_Click(object sender, EventArgs e)
        {
            WertEinheit wertEinheit = this.WertEinheit;
            // With no unit selected, or a unit with ID 0, the menu entry does nothing.
            if (wertEinheit == null) return;
            // Assigning through WertEinheit updates both the number and the selected unit and
            // raises AuswahlGeändert.
            this.WertEinheit = wertEinheit.Convert(Einheiten.GetEinheitByID((int)((FenvitoMenuItem)sender).Tag));
        }

        private void buBerechnen_Click(object sender, EventArgs e)
        {
            // Only area and volume have a dimension dialog; for any other category the click does
            // nothing.
            if (this.kategorie == EinheitKategorie.Fläche)
            {
                var flaechenEingabeDialog = new FlaechenDimensionenEingabeDialog();
                if (flaechenEingabeDialog.ShowDialog() == DialogResult.OK)
                {
                    // The result is dropped if no WertEinheit exists yet, since the Wert setter
                    // ignores values then.
                    this.Wert = flaechenEingabeDialog.Fläche;
                }
            }
            else if (this.kategorie == EinheitKategorie.Volumen)
            {
                var volumenEingabeDialog = new VolumenDimensionenEingabeDialog();
                if (volumenEingabeDialog.ShowDialog() == DialogResult.OK)
                {
                    this.Wert = volumenEingabeDialog.Volumen;
                }
            }

        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F3 opens the dimension dialog only while the text box has focus, the category is
            // area or volume and the control is not protected.
            if (keyData == Keys.F3)
            {
                if (this.tbWert.Focused)
                {
                    if (this.kategorie == EinheitKategorie.Fläche || this.kategorie == EinheitKategorie.Volumen)
                    {
                        if(!this.Protected) this.buBerechnen_Click(null, EventArgs.Empty);
                    }
                }
            }
            // The key is always passed on, so F3 still reaches the base handling after the dialog
            // closes.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Validating

        public bool ValidateAndAcceptChanges()
        {
            var e = new CancelEventArgs();
            // Raises Validating directly, which runs EinheitenControl_Validating and any outside
            // handlers; a single cancel makes the result false.
            this.OnValidating(e);
            return !e.Cancel;
        }

        #endregion

        #region Colors

        public Color TbWertForeColor
        {
            get
            {
                return this.tbWert.ForeColor;
            }
            set
            {
                this.tbWert.ForeColor = value;
            }
        }

        #endregion

        #region Component Designer-generierter Code
		#region Disposed

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinheitenControl));
            this.tbWert = new WindowsControlLibrary.CustomizedControls.DecimalTextBox();
            this.cobEinheit = new FenvitoComboBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.buBerechnen = new WindowsControlLibrary.CustomizedControls.FenvitoButton();
            this.SuspendLayout();
            // 
            // tbWert
            // 
            this.tbWert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWert.BackColor = System.Drawing.SystemColors.Window;
            this.tbWert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbWert.Location = new System.Drawing.Point(0, 0);
            this.tbWert.MaxValue = new decimal(new int[] {
            1316134902,
            2328,
            0,
            65536});
            this.tbWert.MinValue = new decimal(new int[] {
            1316134902,
            2328,
            0,
            -2147418112});
            this.tbWert.Name = "tbWert";
            this.tbWert.Size = new System.Drawing.Size(88, 23);
            this.tbWert.TabIndex = 3;
            this.tbWert.Value = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.tbWert.TextChanged += new System.EventHandler(this.tbWert_TextChanged);
            // 
            // cobEinheit
            // 
            this.cobEinheit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cobEinheit.BackColor = System.Drawing.SystemColors.Window;
            this.cobEinheit.ContextMenu = this.contextMenu1;
            this.cobEinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobEinheit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cobEinheit.Location = new System.Drawing.Point(88, 0);
            this.cobEinheit.Name = "cobEinheit";
            this.cobEinheit.Size = new System.Drawing.Size(58, 23);
            this.cobEinheit.TabIndex = 4;
            this.cobEinheit.SelectedIndexChanged += new System.EventHandler(this.cobEinheit_SelectedIndexChanged);
            // 
            // buBerechnen
            // 
            this.buBerechnen.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buBerechnen.Image = ((System.Drawing.Image)(resources.GetObject("buBerechnen.Image")));
            this.buBerechnen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buBerechnen.Location = new System.Drawing.Point(146, 0);
            this.buBerechnen.Name = "buBerechnen";
            this.buBerechnen.Size = new System.Drawing.Size(22, 23);
            this.buBerechnen.TabIndex = 5;
            this.buBerechnen.Click += new System.EventHandler(this.buBerechnen_Click);
            // 
            // EinheitenControl
            // 
            this.Controls.Add(this.buBerechnen);
            this.Controls.Add(this.tbWert);
            this.Controls.Add(this.cobEinheit);
            this.Name = "EinheitenControl";
            this.Size = new System.Drawing.Size(168, 23);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.EinheitenControl_Validating);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
