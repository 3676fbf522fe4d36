/*
 * A popup list that looks up places by postal code, place name or dialling code and writes the
 * chosen row back into the linked input fields. Host code wires the fields in through the
 * properties and AddVorwahlField. NotifyChange, called with a changed field, restarts a delay
 * timer; on each tick the query is rebuilt from the current field texts and loaded into the list.
 * Confirming a row fills the linked fields and every registered dialling-code field, then closes
 * the popup. The komponente field records which field drives the next lookup.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using LicenseLibrary;
using DatabaseLibrary;
using Benutzerverwaltung;
using Utils;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Auswahlliste für Orte nach PLZ, Ort oder Vorwahl.
	/// </summary>
	public class OrtsauswahlPopup : InputHelperPopup
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ColumnHeader chPLZ;
		private System.Windows.Forms.ColumnHeader chOrt;
		private System.Windows.Forms.ColumnHeader chVorwahl;
		private System.Windows.Forms.ColumnHeader chBundesland;
		private System.Windows.Forms.Timer responseTimer;

		private InputHelperCombo cobPLZ; 
		private InputHelperCombo cobOrt;
		private InputHelperCombo cobVorwahl;
		private System.Windows.Forms.ComboBox cobLand;
		private System.Windows.Forms.ComboBox cobBundesLand;

		private object komponente;
		/// <summary>
		/// Delay in milliseconds before a lookup after a change; NotifyChange puts it in place of
		/// the designer interval of 2000 whenever it arms an idle timer.
		/// </summary>
		private int POPUPDELAY = 800;

		/// <summary>
		/// Extra dialling-code fields; each receives the chosen code on confirm, and only these
		/// fields can trigger a dialling-code search.
		/// </summary>
		private System.Collections.IList vorwahlen = new ArrayList();
		
		public OrtsauswahlPopup()
		{
			InitializeComponent();
		}
        public OrtsauswahlPopup(DB_Connection dbConn) : base(dbConn)
        {
            InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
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
		

		protected override void ConfirmSelection(int idx)
		{
			// Subitem indices follow the column order: 0 PLZ, 1 Ort, 2 Vorwahl, 3 Bundesland.
			cobPLZ.Text = (string)lvList.Items2[idx].SubItems[0].Text;
			cobOrt.Text = (string)lvList.Items2[idx].SubItems[1].Text;
			cobBundesLand.Text = (string)lvList.Items2[idx].SubItems[3].Text;
			cobVorwahl.Text = (string)lvList.Items2[idx].SubItems[2].Text;
			if (cobVorwahl.Modified)
			{
				cobVorwahl.Modified = false;
			}
			else
			{
				cobVorwahl.Modified = true;
			}
		
			foreach (InputHelperCombo ihc in vorwahlen)
			{
				ihc.Text = (string)lvList.Items2[idx].SubItems[chVorwahl.Index].Text;
			}
			this.Close();
		}

		public void AddVorwahlField(InputHelperCombo ihc)
		{
			// A field already registered is ignored, so it is neither added twice nor relinked.
			if (!vorwahlen.Contains(ihc))
			{
				vorwahlen.Add(ihc);
				ihc.popup = this;
			}
		}

		public InputHelperCombo Vorwahl
		{
			get {return cobVorwahl;}
			set {cobVorwahl = value;}
		}

		public ComboBox Land
		{
			get {return cobLand;}
			set {cobLand = value;}
		}

		public ComboBox BundesLand
		{
			get {return cobBundesLand;}
			set {cobBundesLand = value;}
		}

		public InputHelperCombo Ort
		{
			get {return cobOrt;}
			// The Ort and PLZ setters also link the combo back to this popup; the Vorwahl setter
			// does not.
			set {cobOrt = value; cobOrt.popup = this;}
		}

		public InputHelperCombo PLZ
		{
			get {return cobPLZ;}
			set {cobPLZ = value; cobPLZ.popup = this;}
		}

		private void Füllen(TextBox komponente)
		{
			lvList.Items.Clear();

            // Resolves the selected country name to its LandID; if no row is found, the list stays
            // cleared and no place query runs.
            string sLand = dbConn.gettext("SELECT " + dbConn.Functions.SQL_Cache.ExpressionString + " LandID FROM land l WHERE aLandname='" + DbTools.Escape(cobLand.Text) + "'");
			if (sLand == null)
				return;
			int iLand = int.Parse(sLand);
			string sSql =  "select o.aPLZ, o.aOrt, o.aVorwahl, b.aBundName, o.ortID from ort o, bundesland b " +
							"where (o.BundID=b.BundID and o.LandID=" + iLand + ")";
            
			string zSql = sSql;
			// All filters are prefix matches, so PLZ "80" matches "80331"; an empty Bundesland
			// adds no filter.
			if(cobBundesLand.Text!="")
				zSql = zSql + " and b.aBundname like '" + DbTools.Escape(cobBundesLand.Text) +"%'";
			if(komponente==cobOrt)
			{
				zSql = zSql + " and o.aOrt like '" + DbTools.Escape(cobOrt.Text) +"%'";
				zSql = zSql + " and o.aPLZ like '" + DbTools.Escape(cobPLZ.Text) +"%'";
			}
			else if (komponente==cobPLZ)
			{
				zSql = zSql + " and o.aPLZ like '" + DbTools.Escape(cobPLZ.Text) +"%'";
				zSql = zSql + " and o.aOrt like '" + DbTools.Escape(cobOrt.Text) +"%'";
			}
			else 
			{
				// The Vorwahl property field filters only if it was also registered through
				// AddVorwahlField, and only when its text is not empty.
				if (vorwahlen.Contains(komponente))
				{
					if (komponente.Text.Length != 0)
					{
						zSql = zSql + " and aVorwahl like '" + DbTools.Escape(komponente.Text) +"%'";
					}
					
				}
			}			
			// The query runs through the current user's connection, not dbConn, and rows are keyed
			// by ortID.
			lvList.Init(User.Current.Datenbankverbindung,zSql,"ortID",500);
			return;
		}

		public override void NotifyChange(object komponente)
		{
			// A change while the timer is running only restarts the countdown and keeps the field
			// from the first change of that burst.
			if (!responseTimer.Enabled)
			{
				this.komponente = komponente;
				responseTimer.Interval = POPUPDELAY;
			}
			else
			{
				responseTimer.Stop();
			}
			// A hidden popup never starts the timer, so only the field is recorded.
			if (this.Visible)
			{
				responseTimer.Start();
			}
		}

		public override void ShowPopup(System.Windows.Forms.Control komponente)
		{
			this.komponente = komponente;
			// Runs the lookup at once, with no delay.
			OnResponseTimerTick();
		}

		private void OnResponseTimerTick()
		{
			if (komponente == null)
			{
				// With no recorded field, the lookup falls back to the Ort field.
				komponente = Ort;
			}
			// The casts need the recorded field to be a TextBox; any other control throws.
			lastMessageFrom = (System.Windows.Forms.TextBox)komponente;
			int start = ((TextBox)komponente).SelectionStart;
			Füllen((System.Windows.Forms.TextBox)komponente);
			// The popup is placed only when first shown, at offset dx, dy from refPos.
			if (!this.Visible)
			{
				this.Show();
				this.Location = refPos.PointToScreen(new Point(dx, dy));
			}
			System.Windows.Forms.Control feld = (System.Windows.Forms.Control)komponente;
			if (feld != null)
			{
				// Focus goes back to the field so typing can continue.
				feld.Focus();
			}

		}

		public void Anzeigen()
		{
			OnResponseTimerTick();
		}

		private void responseTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes each burst of changes produce a single lookup.
			responseTimer.Stop();
			OnResponseTimerTick();
		}
    }
}
