/*
 * Shows a list of postal-code, place, area-code and state rows read from the database, filtered by
 * what is typed into linked fields, and writes the chosen row back into those fields. The Ort, PLZ
 * and AddVorwahlField members give each linked field a reference to this popup. NotifyChange
 * delays a refresh with responseTimer, while ShowPopup and Anzeigen refresh at once. Every refresh
 * goes through OnResponseTimerTick, which picks the source field, rebuilds the list in Füllen and
 * shows the popup. SetPos and the Land and BundesLand fields must be set before the first refresh.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.AnschriftControls
{
	public class OrtsauswahlPopup : InputHelperPopup
	{
		// private controls
		private InputHelperCombo cobOrt;
		private InputHelperCombo cobPLZ;
		private InputHelperCombo cobVorwahl;
		private WindowsControlLibrary.BaseControls.FenvitoComboBox cobBundesLand;
		private WindowsControlLibrary.BaseControls.FenvitoComboBox cobLand;


		/// <summary>
		/// Extra area-code fields: each is filled when a row is confirmed, and each can act as a
		/// filter source in Füllen.
		/// </summary>
		private System.Collections.IList vorwahlen = new System.Collections.ArrayList();
		// Wartezeit, um das Popup sichtbar zu machen
		private int POPUPDELAY = 800;

		// Kontrolle, zu der wir ein Popup anzeigen
		private System.Object komponente;
		private System.Windows.Forms.ColumnHeader chPLZ;
		private System.Windows.Forms.ColumnHeader chOrt;
		private System.Windows.Forms.ColumnHeader chVorwahl;
		private System.Windows.Forms.ColumnHeader chBundesland;
		private System.Windows.Forms.Timer responseTimer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;


		public OrtsauswahlPopup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if(User.Current == null) return;

			Sprachtools.ControlÜbersetzen(this);
		}


		public OrtsauswahlPopup(DatabaseLibrary.DB_Connection DBConn):
			base(DBConn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if(WindowsControlLibrary.Benutzerverwaltung.User.Current == null) return;

			Sprachtools.ControlÜbersetzen(this);
		}


		public InputHelperCombo Vorwahl
		{
			set { cobVorwahl = value; }
			get { return cobVorwahl; }
		}


		public WindowsControlLibrary.BaseControls.FenvitoComboBox BundesLand
		{
			set { cobBundesLand = value; }
			get { return cobBundesLand; }
		}


		public WindowsControlLibrary.BaseControls.FenvitoComboBox Land
		{
			set { cobLand = value; }
			get { return cobLand; }
		}


		public InputHelperCombo Ort
		{
			set 
			{
				cobOrt = value;
				cobOrt.popup = this;
			}
			get { return cobOrt; }
		}


		public InputHelperCombo PLZ
		{
			set 
			{
				cobPLZ = value;
				cobPLZ.popup = this;
			}
			get { return cobPLZ; }
		}


		/// <summary>
		/// Adding a field a second time does nothing, so it is filled only once per confirmation.
		/// </summary>
		public void AddVorwahlField(InputHelperCombo IHC)
		{
			if(!vorwahlen.Contains(IHC))
			{
				vorwahlen.Add(IHC);
				IHC.popup = this;
			}
		}


		/// <summary>
		/// Popup anzeigen
		/// </summary>
		public void Anzeigen()
		{
			// No delay; the source is whichever field was last recorded, or Ort if none was.
			OnResponseTimerTick();
		}


		protected override void ConfirmSelection(System.Int32 IDX)
		{
			// Sub-item columns follow the column order chPLZ, chOrt, chVorwahl; the row Tag is
			// cast to int as the state ID.
			cobPLZ.Text = lvList.Items2[IDX].SubItems[0].Text;
			cobOrt.Text = lvList.Items2[IDX].SubItems[1].Text;
			cobBundesLand.SelectedID = (int)lvList.Items2[IDX].Tag;
			cobVorwahl.Text = lvList.Items2[IDX].SubItems[2].Text;

			if(cobVorwahl.Modified == true)
				cobVorwahl.Modified = false;
			else
				cobVorwahl.Modified = true;

			foreach(InputHelperCombo c in vorwahlen)
			{
				// chVorwahl.Index is 2, the third column added, so this is the same value written
				// to cobVorwahl.
				c.Text = lvList.Items2[IDX].SubItems[chVorwahl.Index].Text;
			}
			// The base OnClosing cancels the close and hides the popup, so it can be reused.
			this.Close();
		}


		private void Füllen(TextBox Komponente)
		{
			lvList.Items.Clear();

			// With no country selected the list stays empty and no query runs.
			if(cobLand.SelectedID < 0) return;  

			// Query zusammenbauen
			string strQuery = "select o.aPLZ, o.aOrt, o.aVorwahl, b.aBundName, b.BundID " +
				"from ort o JOIN bundesland b ON b.BundID = o.BundID " +
				"where (o.BundID=b.BundID and o.LandID=" + cobLand.SelectedID.ToString() + ")";

			// The state filter applies only when a state is selected and its text is not empty.
			if(cobBundesLand.SelectedID > 0 && !string.IsNullOrEmpty(cobBundesLand.Text)) strQuery += " and b.BundID = " + cobBundesLand.SelectedID.ToString();

			if(Komponente == cobOrt) 
			{
				// Both place and PLZ are prefix-matched; with Ort "Ber" and an empty PLZ, the PLZ
				// clause becomes like '%' and matches every code.
				strQuery += " and o.aOrt like '" + DatabaseLibrary.DbTools.Escape(cobOrt.Text) + "%'";
				strQuery += " and o.aPLZ like '" + DatabaseLibrary.DbTools.Escape(cobPLZ.Text) + "%'";
			}
			else if(Komponente == cobPLZ) 
			{
				strQuery += " and o.aPLZ like '" + DatabaseLibrary.DbTools.Escape(cobPLZ.Text) + "%'";
				strQuery += " and o.aOrt like '" + DatabaseLibrary.DbTools.Escape(cobOrt.Text) + "%'";
			}
			else if(vorwahlen.Contains(Komponente)) 
			{
				// For area-code fields only the area code filters, and an empty entry adds no
				// filter.
				if(Komponente.Text.Length != 0)
					strQuery += " and aVorwahl like '" + DatabaseLibrary.DbTools.Escape(Komponente.Text) + "%'";
			}

			lvList.Init(User.Current.Datenbankverbindung, strQuery, "BundID", 500);
		}


		public override void NotifyChange(System.Object Komponente)
		{
			// die zuerst geänderte Komponente merken
			if(!responseTimer.Enabled) {
				komponente = Komponente;
				responseTimer.Interval = POPUPDELAY;
			}
			else {
				// sonst Counter auf Null...
				responseTimer.Stop();
			}

			// bei bestehender Sichtbarkeit Timer neu starten
			if (this.Visible) responseTimer.Start();
		}


		/// <summary>
		/// öffnet das Popup, wenn Eingegeben wurde
		/// </summary>
		public override void ShowPopup(Control Komponente)
		{
			komponente = Komponente;
			OnResponseTimerTick();
		}


		private void OnResponseTimerTick ()
		{
			try {
				// Without a recorded source, the place field drives the query.
				if (komponente == null) {
					komponente = cobOrt;
				}

				lastMessageFrom = komponente;
				// A source that is not a TextBox throws here, and the catch below reports it.
				int CTPos = ((TextBox)komponente).SelectionStart;

				Füllen ((TextBox)komponente);

				// The popup is positioned only when it first appears, at offset dx, dy from refPos
				// in screen coordinates.
				if(!this.Visible) { 
					Show();
					Location = refPos.PointToScreen(new System.Drawing.Point(dx, dy));
				}

				Control theControl = (Control)komponente;
				// Focus goes back to the field so the user can keep typing while the list is open.
				if(theControl != null) theControl.Focus();
			}
			catch(Exception ex)
			{
				FenvitoEvents.Notification(ex.Message);
			}
		}


		#region Windows Form Designer generated code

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
			this.components = new System.ComponentModel.Container();
			this.chPLZ = new System.Windows.Forms.ColumnHeader();
			this.chOrt = new System.Windows.Forms.ColumnHeader();
			this.chVorwahl = new System.Windows.Forms.ColumnHeader();
			this.chBundesland = new System.Windows.Forms.ColumnHeader();
			this.responseTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lvList
			// 
			this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.chPLZ,
																					 this.chOrt,
																					 this.chVorwahl,
																					 this.chBundesland});
			this.lvList.Size = new System.Drawing.Size(416, 168);
			// 
			// chPLZ
			// 
			this.chPLZ.Text = "PLZ";
			this.chPLZ.Width = 55;
			// 
			// chOrt
			// 
			this.chOrt.Text = "Ort";
			this.chOrt.Width = 160;
			// 
			// chVorwahl
			// 
			this.chVorwahl.Text = "Vorwahl";
			this.chVorwahl.Width = 55;
			// 
			// chBundesland
			// 
			this.chBundesland.Text = "Bundesland";
			this.chBundesland.Width = 120;
			// 
			// responseTimer
			// 
			this.responseTimer.Interval = 2000;
			this.responseTimer.Tick += new System.EventHandler(this.responseTimer_Tick);
			// 
			// OrtsauswahlPopup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 168);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "OrtsauswahlPopup";
			this.Text = "Auswahl";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void responseTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes the timer fire only once per delay.
			responseTimer.Stop();
			OnResponseTimerTick();
		}
	}
}
