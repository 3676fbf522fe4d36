using System;
using System.Windows.Forms;

namespace WindowsControlLibrary {
	/// <summary>
	/// Zusammenfassung für Einheitensuchdialog.
	/// </summary>
	public class EinheitenSuchDialog : FenvitoBaseDialog {
		/// <summary>
		/// <c>User.</c> für den Zugriff auf die Datenbank!
		/// </summary>

		Benutzerverwaltung.User user;
		/// <summary>
		/// Die ausgewählte <c>Einheit</c>
		/// </summary>
		public Einheit aktEinheit;

		/// <summary>
		/// Set only by the constructor that receives an Einheiten collection; otherwise it stays
		/// null.
		/// </summary>
		Einheiten einheiten;


		#region Form-Elements
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private EinheitenSuchPanel einheitenSuchPanel1;
		private FenvitoButton buOK;
		private FenvitoButton buAbbrechen;
		#endregion
		#region Konstruktoren
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public EinheitenSuchDialog() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}
		/// <summary>
		/// Konstruktor mit <c>User</c>
		/// </summary>
		/// <param name="user">Aktueller User</param>
		public EinheitenSuchDialog(Benutzerverwaltung.User user) {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			this.user = user;
			einheitenSuchPanel1.User = user;

			// Only the constructors that take a user wire these handlers, so with the default
			// constructor aktEinheit is never set from the list.
			einheitenSuchPanel1.EinheitenListView.SelectedIndexChanged += new System.EventHandler(this.lvEinheiten_SelectedIndexChanged);
			einheitenSuchPanel1.EinheitenListView.ItemActivate += new System.EventHandler(this.EinheitenListView_ItemActivate);
			buOK.Click += new System.EventHandler(this.buOK_Click);
		}
		/// <summary>
		/// Konstruktor mit <c>User</c> und einer vorgegebenen <c>EinheitenCollection</c>
		/// </summary>
		/// <param name="user">User-Objekt</param>
		/// <param name="einheiten">Einheiten für die ListView</param>
		public EinheitenSuchDialog(Benutzerverwaltung.User user, Einheiten einheiten) {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			this.einheiten = einheiten;
			InitializeComponent();
			// The panel only exists after InitializeComponent, so it can receive the collection
			// only from this point on.
			einheitenSuchPanel1.Einheiten = einheiten;

			this.user = user;
			einheitenSuchPanel1.User = user;
	
			einheitenSuchPanel1.EinheitenListView.SelectedIndexChanged += new System.EventHandler(this.lvEinheiten_SelectedIndexChanged);
			einheitenSuchPanel1.EinheitenListView.ItemActivate += new System.EventHandler(this.EinheitenListView_ItemActivate);
			buOK.Click += new System.EventHandler(this.buOK_Click);
		}

		#endregion

		/// <summary>
		/// Die Suche wird auf eine vorgegebene Kategorie beschränkt
		/// </summary>
		/// <param name="keinesuche">Wenn <c>true</c> wird beim Drücken von "suche" immer eine neue Suche gestartet</param>
		/// <param name="kategorie">Kategorie die durchsucht wird</param>
		public void SetFesteKategorie(bool keinesuche, EinheitKategorie kategorie) {
			einheitenSuchPanel1.SetFesteEinheitenkategorie(keinesuche, kategorie);
		}

		#region Eventhandler
		private void lvEinheiten_SelectedIndexChanged(object sender, System.EventArgs e) {
			try {
				// Each item's Tag holds its Einheit, and only the first selected index is used.
				// Clearing the selection keeps the previously chosen Einheit.
				if(einheitenSuchPanel1.EinheitenListView.SelectedItems.Count > 0) {
					this.aktEinheit = (Einheit)einheitenSuchPanel1.EinheitenListView.Items[einheitenSuchPanel1.EinheitenListView.SelectedIndices[0]].Tag;
				}
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		private void EinheitenListView_ItemActivate(object sender, System.EventArgs e) {
			// Activating an item closes the dialog with OK, the same as the OK button.
			this.DialogResult = DialogResult.OK;
		}
		private void buOK_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.OK;
		}
		#endregion
		
		/// <summary>
		/// Liefert die gewählte <c>Einheit</c> zurück.
		/// </summary>
		public Einheit GewählteEinheit {
			// Null until an item has been selected.
			get { return aktEinheit; }
		}

		/// <summary>
		/// Bereinigung aller verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinheitenSuchDialog));
			this.einheitenSuchPanel1 = new EinheitenSuchPanel();
			this.buOK = new FenvitoButton();
			this.buAbbrechen = new FenvitoButton();
			this.SuspendLayout();
			// 
			// einheitenSuchPanel1
			// 
			this.einheitenSuchPanel1.AutomatischeSuche = true;
			this.einheitenSuchPanel1.Location = new System.Drawing.Point(0, 0);
			this.einheitenSuchPanel1.Name = "einheitenSuchPanel1";
			this.einheitenSuchPanel1.ProtectedSperre = true;
			this.einheitenSuchPanel1.Size = new System.Drawing.Size(432, 368);
			this.einheitenSuchPanel1.SucheBeimStart = true;
			this.einheitenSuchPanel1.TabIndex = 0;
			// 
			// buOK
			// 
			this.buOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buOK.Location = new System.Drawing.Point(264, 376);
			this.buOK.Name = "buOK";
			this.buOK.Size = new System.Drawing.Size(75, 23);
			this.buOK.TabIndex = 1;
			this.buOK.Text = "OK";
			// 
			// buAbbrechen
			// 
			this.buAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buAbbrechen.Location = new System.Drawing.Point(352, 376);
			this.buAbbrechen.Name = "buAbbrechen";
			this.buAbbrechen.Size = new System.Drawing.Size(75, 23);
			this.buAbbrechen.TabIndex = 2;
			this.buAbbrechen.Text = "Abbrechen";
			// 
			// EinheitenSuchDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(432, 405);
			this.Controls.Add(this.buAbbrechen);
			this.Controls.Add(this.buOK);
			this.Controls.Add(this.einheitenSuchPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EinheitenSuchDialog";
			this.Text = "Einheiten suchen";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
