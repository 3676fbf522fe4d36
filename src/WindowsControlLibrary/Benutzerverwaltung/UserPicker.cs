/*
 * Picker control for choosing a user by ID. Setting UserID, directly or through DatensatzID,
 * User_ID, Mitarbeiter or validation, fills the name and number boxes from the database and raises
 * OnAuswahlGeändert. Mitarbeiter builds the User object lazily from the stored ID. Typed numbers
 * are resolved in PickerValidating, and Suchen opens a selection dialog chosen by the current
 * user's rights.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DatabaseLibrary;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Base;
using Benutzerverwaltung;

namespace WindowsControlLibrary.Benutzerverwaltung {
	/// <summary>Auswahl für Kunden und Sachbearbeiter</summary>
	public class UserPicker : BasePicker2 {
		/// <summary>zu benutzender Datensatz</summary>
		private User user;

		private System.ComponentModel.IContainer components = null;

		public UserPicker():base(false) {
			InitializeComponent();
		}
		/// <summary>der zu verwaltende Datensatz</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public User Mitarbeiter{
			get { 
				// Null for an invalid ID; otherwise the cached User, created from datensatzID on
				// first access.
				if( !DatensatzToolkit.IsValidID(datensatzID) ) return null;
				return user??(user=new User(User.Current,datensatzID));
			}
			set { 
				user = value;
				// Null is passed on as ID 0.
				UserID = value == null ? 0 : value.ID;
			}
		}

		/// <summary>abwärtskompatibel bei wechselndem User_ID und Personal_ID in Personaltabelle</summary>
		public bool PersonalKompatibilität {
			get;
			set;
		}

		#region Overrides from BasePicker (for code-behind-integration)
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override int DatensatzID {set { UserID = value;}}
		#endregion
		/// <summary>die eindeutige Kennung des zu verwaltenden Datensatzes</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int UserID {
			// Invalid IDs read as -1.
			get {return DatensatzToolkit.IsValidID(datensatzID) ? datensatzID : -1;	}
			set {
				// A matching cached user refreshes the boxes without a query. Otherwise work is
				// done only when the ID really changed, so repeating the same ID without a cached
				// user does nothing.
				bool geaendert = (datensatzID != value);
				datensatzID = value;
				if (user != null && user.ID == value) {
					tbBezeichnung.Text = user.VollName;
					tbCode.Text = user.UserNummer;
					OnAuswahlGeändert();
				} else if (geaendert) {
					user = null;
					if (DatensatzToolkit.IsValidID(value)) {
						DB_Connection dbcon = User.Datenbankverbindung;
						// Columns: display name, user type, PersID, user number.
						System.Collections.IList user_Infos = dbcon.getSingleRow_Raw(
							"SELECT " + dbcon.Functions.SQL_Cache.ExpressionString + " TRIM(CONCAT(aVName,' ',aName)),eTyp,PersID,aUsernummer FROM " + User.table +
								string.Format(" WHERE UserID={0}", value)
						);
						// When compatibility is on and no user row exists, the ID is tried as a
						// personnel ID, with the type column fixed at '2'.
						if (PersonalKompatibilität) {
							if (user_Infos == null || user_Infos.Count == 0) {
								user_Infos = dbcon.getSingleRow_Raw(
									"SELECT " + dbcon.Functions.SQL_Cache.ExpressionString + " TRIM(CONCAT(aVName,' ',aName)),'2',PersID,Nummer FROM personal" +
										string.Format(" WHERE PersID={0}", value)
								);
							}
						}
						if (user_Infos != null && user_Infos.Count > 0) {
							string qry_name = null;
							// The type selects the source of the name via user_Infos[2]: e.g.
							// Lieferant reads aFirm1 and aFirm2 from kunden by KundenID, while
							// other types keep the name from the first query.
							Benutzertyp created_by = Benutzertyp.GetByID(Convert.ToInt32(user_Infos[1]));
							if (created_by == Benutzertyp.Personal) {
								qry_name = string.Format("aVName,' ',aName)) FROM personal WHERE PersID={0}", user_Infos[2]);
							} else if (created_by == Benutzertyp.Lieferant) {
								qry_name = string.Format("aFirm1,' ',aFirm2)) FROM kunden WHERE KundenID={0}", user_Infos[2]);
							} else if (created_by == Benutzertyp.Fremdarbeiter) {
								qry_name = string.Format("aVName,' ',aName)) FROM leiharbeiter WHERE LeihArbID={0}", user_Infos[2]);
							}
							if (qry_name != null) {
								user_Infos[0] = dbcon.getScalar(
										"SELECT " + dbcon.Functions.SQL_Cache.ExpressionString + " TRIM(CONCAT(" + qry_name
								);
							}
							tbBezeichnung.Text = user_Infos[0] == null ? "" : user_Infos[0].ToString();
							tbCode.Text = user_Infos[3].ToString();
							OnAuswahlGeändert();
						} else {
							// Even with no match, the event is raised after emptying.
							Empty();
							OnAuswahlGeändert();
						}
					} else {
						Empty();
						OnAuswahlGeändert();
					}
				}
			}
		}
		/// <summary>die eindeutige Kennung des zu verwaltenden Datensatzes</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int? User_ID {
			get { return DatensatzToolkit.IsValidID(datensatzID) ? datensatzID : (int?)null; }
			// Null or invalid values become 0.
			set { UserID = DatensatzToolkit.IsValidID(value) ? (int)value : 0; }
		}

		/// <summary>Inhaltsprüfung</summary>
		protected override void PickerValidating() {
			// Resolves the typed number with User.Exists unless the box is empty and empty is
			// allowed, in which case the selection is cleared.
			if( tbCode.Text != "" || !AllowEmpty) {
				UserID = User.Exists(tbCode.Text);
			} else {
				Mitarbeiter = null;
			}
		}

		/// <summary>öffnet den Suchdialog</summary>
		protected override bool Suchen() {
			IBenutzerauswahl user_selector;
			// Users lacking either the user read right or read access to the user admin role get
			// the simpler dialog seeded with the cached selection; others get the management form.
			using (user_selector = (!User.Current.Rechte.Permission(Access.UsrRead) || !User.Current.RolePermission(Rolle.System_Benutzer_Admin, RoleAccess.Read))
					? (IBenutzerauswahl)new BenutzerauswahlDialog(this.user)
					: (IBenutzerauswahl)new BenutzerverwaltungsFormular(User.Current, true)) {
				if (user_selector.ShowDialog(this) == DialogResult.OK) {
					Mitarbeiter = user_selector.AusgewählterUser;
					return true;
				}
			}
			return false;
		}

		#region Ressourcen freigeben
		/// <summary> clean up any resources being used.</summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Vom Komponenten-Designer generierter Code
		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
			this.SuspendLayout();
			// 
			// buSuchen
			// 
			this.buSuchen.Size = new System.Drawing.Size(19, 20);
			// 
			// tbBezeichnung
			// 
			this.tbBezeichnung.Size = new System.Drawing.Size(211, 21);
			// 
			// UserPicker
			// 
			this.Name = "UserPicker";
			this.Size = new System.Drawing.Size(280, 20);
			((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
