/*
 * Edits one postal address (street, PO box, postcode, town, country and state) held in an
 * Anschrift object. Setting the Anschrift property loads the country list from the database
 * whenever the user has changed, creates the place-selection popup and copies the address into the
 * inputs. ValidateAndAcceptChanges writes the inputs back and raises Validating. Picking a country
 * looks up that country's state naming and either fills and shows the state combo or hides and
 * locks it. Text edits set Modified, which loading an address resets, and Protected locks or
 * unlocks all inputs together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Benutzerverwaltung;

using DatabaseLibrary;
using DatabaseLibrary.Dal;

using WindowsControlLibrary.Base;
using WindowsControlLibrary.Interface;

using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	public class AnschriftsFeld : FenvitoUserControl, IValidatableControl, IProtectableControl, ILocalUser
	{
		#region Variablen
		public FenvitoLabel laBundesland;
		private System.ComponentModel.IContainer components;
		private OrtsauswahlPopup popup;
		private Benutzerverwaltung.User user;
		/// <summary>
		/// User for which the country list was last loaded; the Anschrift setter reloads the list
		/// when user no longer equals it.
		/// </summary>
		private Benutzerverwaltung.User old_user;
		private DB_Connection dbConn;
		private bool isProtected=false;
		private bool modified=false;
		/// <summary>
		/// Result of the last AktLandnameÜberprüfen call: true when the selected item's name still
		/// matches the database.
		/// </summary>
		private bool landnamegewechselt;
		public FenvitoButton buKarte;
		public FenvitoLabel label2;
		private Anschrift anschrift;
		private FenvitoLabel label3;
		private FenvitoLabel label4;
		public FenvitoLabel label16;
		private FenvitoLabel label19;
		public EditableComboBox cobBundesland;
		public FenvitoComboBox cobLand;
		public InputHelperCombo tbVorwahl;
		public InputHelperCombo tbOrt;
		public FenvitoTextBox tbStraße;
		public InputHelperCombo tbPLZ;
		public FenvitoTextBox tbPostfach;
		private FenvitoSuchButton buSuchen;
		#endregion
		#region comp code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			#region Component Designer generated code
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnschriftsFeld));
			this.laBundesland = new FenvitoLabel();
			this.label2 = new FenvitoLabel();
			this.cobBundesland = new EditableComboBox();
			this.cobLand = new FenvitoComboBox();
			this.tbOrt = new InputHelperCombo();
			this.label3 = new FenvitoLabel();
			this.tbStraße = new FenvitoTextBox();
			this.label4 = new FenvitoLabel();
			this.tbPLZ = new InputHelperCombo();
			this.tbVorwahl = new InputHelperCombo();
			this.tbPostfach = new FenvitoTextBox();
			this.label16 = new FenvitoLabel();
			this.label19 = new FenvitoLabel();
			this.buSuchen = new FenvitoSuchButton();
			this.buKarte = new FenvitoButton();
			this.SuspendLayout();
			// 
			// laBundesland
			// 
			this.laBundesland.FixedSize = true;
			this.laBundesland.Location = new System.Drawing.Point(256, 65);
			this.laBundesland.Name = "laBundesland";
			this.laBundesland.Size = new System.Drawing.Size(80, 20);
			this.laBundesland.TabIndex = 11;
			this.laBundesland.Text = "Bundesland";
			this.laBundesland.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.label2.Location = new System.Drawing.Point(341, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "Postfach";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cobBundesland
			// 
			this.cobBundesland.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cobBundesland.HinzufügenOhneFrage = true;
			this.cobBundesland.IsReadOnly = false;
			this.cobBundesland.Location = new System.Drawing.Point(340, 64);
			this.cobBundesland.MaxLength = 50;
			this.cobBundesland.Name = "cobBundesland";
			this.cobBundesland.ProtectedHelperMessage = "Für dieses Land sind keine Bundesländer hinterlegt. Bitte wenden Sie sich an Ihren" +
				" Administrator";
			this.cobBundesland.Size = new System.Drawing.Size(140, 23);
			this.cobBundesland.Sorted = true;
			this.cobBundesland.TabIndex = 12;
			this.cobBundesland.Bearbeiten += new System.EventHandler(this.cobBundesland_Bearbeiten);
			this.cobBundesland.NeuerEintrag += new NeuerEintragEventHandler(this.cobBundesland_NeuerEintrag);
			this.cobBundesland.TextChanged += new System.EventHandler(this.control_TextChanged);
			// 
			// cobLand
			// 
			this.cobLand.Location = new System.Drawing.Point(88, 64);
			this.cobLand.MaxLength = 50;
			this.cobLand.Name = "cobLand";
			this.cobLand.Size = new System.Drawing.Size(172, 23);
			this.cobLand.Sorted = true;
			this.cobLand.TabIndex = 10;
			this.cobLand.Text = "Deutschland";
			this.cobLand.SelectedIndexChanged += new System.EventHandler(this.cobLand_SelectedIndexChanged);
			this.cobLand.TextChanged += new System.EventHandler(this.control_TextChanged);
			// 
			// tbOrt
			// 
			this.tbOrt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbOrt.Location = new System.Drawing.Point(184, 32);
			this.tbOrt.Name = "tbOrt";
			this.tbOrt.Size = new System.Drawing.Size(277, 21);
			this.tbOrt.TabIndex = 7;
			this.tbOrt.TextChanged += new System.EventHandler(this.control_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 21);
			this.label3.TabIndex = 0;
			this.label3.Text = "Straße";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbStraße
			// 
			this.tbStraße.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbStraße.Location = new System.Drawing.Point(88, 0);
			this.tbStraße.Name = "tbStraße";
			this.tbStraße.Size = new System.Drawing.Size(240, 21);
			this.tbStraße.TabIndex = 1;
			this.tbStraße.TextChanged += new System.EventHandler(this.control_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 21);
			this.label4.TabIndex = 4;
			this.label4.Text = "PLZ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbPLZ
			// 
			this.tbPLZ.Location = new System.Drawing.Point(88, 32);
			this.tbPLZ.MaxLength = 12;
			this.tbPLZ.Name = "tbPLZ";
			this.tbPLZ.Size = new System.Drawing.Size(56, 21);
			this.tbPLZ.TabIndex = 5;
			this.tbPLZ.TextChanged += new System.EventHandler(this.control_TextChanged);
            // 
            // tbVorwahl
            // 
            this.tbVorwahl.Location = new System.Drawing.Point(0, 0);
            this.tbVorwahl.Name = "tbVorwahl";
            this.tbVorwahl.Size = new System.Drawing.Size(100, 20);
            this.tbVorwahl.TabIndex = 0;
			// 
			// tbPostfach
			// 
			this.tbPostfach.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.tbPostfach.Location = new System.Drawing.Point(397, 0);
			this.tbPostfach.MaxLength = 8;
			this.tbPostfach.Name = "tbPostfach";
			this.tbPostfach.Size = new System.Drawing.Size(56, 21);
			this.tbPostfach.TabIndex = 3;
			this.tbPostfach.TextChanged += new System.EventHandler(this.control_TextChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(151, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(32, 21);
			this.label16.TabIndex = 6;
			this.label16.Text = "Ort";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(0, 65);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(40, 20);
			this.label19.TabIndex = 9;
			this.label19.Text = "Land";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buSuchen
			// 
			this.buSuchen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.buSuchen.Location = new System.Drawing.Point(461, 32);
			this.buSuchen.Name = "buSuchen";
			this.buSuchen.Size = new System.Drawing.Size(19, 21);
			this.buSuchen.TabIndex = 8;
			this.buSuchen.TabStop = false;
			this.toolTip.SetToolTip(this.buSuchen, "F3 drücken, um Auswahlliste anzuzeigen");
			this.buSuchen.Click += new System.EventHandler(this.buSuchen_Click);
			// 
			// buKarte
			// 
			this.buKarte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.buKarte.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buKarte.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buKarte.ForeColor = System.Drawing.Color.Blue;
			this.buKarte.Image = ((System.Drawing.Image)(resources.GetObject("buKarte.Image")));
			this.buKarte.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.buKarte.Location = new System.Drawing.Point(456, 0);
			this.buKarte.Name = "buKarte";
			this.buKarte.Size = new System.Drawing.Size(24, 23);
			this.buKarte.TabIndex = 13;
			this.buKarte.TabStop = false;
			this.buKarte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.buKarte, "Zeigt diese Anschrift auf der Karte in Google Maps an. - STRG + W");
			this.buKarte.Click += new System.EventHandler(this.buKarte_Click);
			// 
			// AnschriftsFeld
			// 
			this.Controls.Add(this.buKarte);
			this.Controls.Add(this.buSuchen);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cobBundesland);
			this.Controls.Add(this.cobLand);
			this.Controls.Add(this.tbOrt);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbStraße);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.tbPLZ);
			this.Controls.Add(this.tbPostfach);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.laBundesland);
			this.Name = "AnschriftsFeld";
			this.Size = new System.Drawing.Size(480, 88);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion
		#region Eigenschaften
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OrtsauswahlPopup PopUp
		{
			// The popup is created on first read, which needs user to be set.
			get
			{
				if(popup==null)
				{
					LoadPopUp();
				}
				return popup;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Modified
		{
			get{return modified;}
			set{modified=value;}
		}
		[DefaultValue(false)]
		public bool Protected
		{
			get
			{return isProtected;}
			set
			{
				isProtected = value;
				this.tbPLZ.Protected=value;
				this.tbOrt.Protected=value;
				this.tbStraße.Protected=value;
				this.tbPostfach.Protected=value;
				this.cobLand.Protected=value;
				// While ProtectedSperre is set (Landgewechselt sets it for countries without
				// states), the state combo stays locked even when the field is unprotected.
				if(!cobBundesland.ProtectedSperre)
				{
					this.cobBundesland.Protected=value;
				}
				this.buSuchen.Enabled=!value;
			}
		}
		[DefaultValue(null)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Benutzerverwaltung.User User
		{
			get
			{
                return user;
			}
			set
			{
				// A null value falls back to the current user, but dbConn keeps its previous
				// connection.
				if(value==null)
				{
					user=Benutzerverwaltung.User.Current;
				}
				else
				{
					user=value;
					dbConn=user.Datenbankverbindung;
				}
				if (Benutzerverwaltung.User.Current!=null)
				{
					// Assigning the current address back through its setter reloads the country
					// list for the new user and refills the inputs.
					Anschrift arg = this.Anschrift;
					this.Anschrift = arg;
				}
			}
		}
		[DefaultValue(null)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Anschrift Anschrift
		{
			get
			{return anschrift;}
			set
			{
				// With no logged-in user, nothing is loaded or shown, and the value is dropped.
				if (Benutzerverwaltung.User.Current==null)
				{
					return;
				}
				bool neu=false;
				// neu becomes true on first use or after a user switch, so the country list is
				// reloaded only then.
				if(user==null)
				{
					user=Benutzerverwaltung.User.Current;
					old_user=user;
					neu=true;
				}
				else if (user!=old_user)
				{
					old_user=user;
					neu=true;
				}
				if(neu)
				{
					LoadComboLand();
				}
				if(popup==null)
				{
					LoadPopUp();
				}
				// A null address still loads the lists but leaves the inputs, anschrift and
				// modified untouched.
				if(value==null)
					return;
				anschrift=value;
				tbPostfach.Text=anschrift.Postfach;
				tbStraße.Text=anschrift.Straße;
				tbOrt.Text=anschrift.Ort;
				tbPLZ.Text=anschrift.Plz;
				cobLand.Text=anschrift.Land;
				// If the country is not among the loaded items, the list is reloaded from the
				// database once and the name is set again.
				if(cobLand.Text=="")
				{
					this.LoadComboLand();
					cobLand.Text=anschrift.Land;
				}
				cobLand.SelectionLength=0;
				cobBundesland.Text=anschrift.Bundesland;
				cobBundesland.SelectionLength=0;
				// Filling the inputs fires TextChanged, which sets modified, so it is reset here
				// to mark a freshly loaded address as unchanged.
				modified=false;
			}
		}
		#endregion
		#region Loader
		private void LoadPopUp()
		{
			// The popup is bound to these inputs, so a chosen place fills state, country, town,
			// postcode and area code directly.
			popup=new OrtsauswahlPopup(user.Datenbankverbindung);
			popup.SetPos(this.cobLand,0,0);
   			popup.BundesLand=this.cobBundesland;
			popup.Land=this.cobLand;   	
			popup.Ort=this.tbOrt;
			popup.PLZ=this.tbPLZ;
			popup.Vorwahl=this.tbVorwahl;
		}
		public void LoadComboLand()
		{
			dbConn=user.Datenbankverbindung;
			// The count is used only as the list's starting capacity; a null result counts as 0.
			object count=dbConn.getScalar("SELECT COUNT(*) FROM land",new Parameter[0]);
			List<EnumWrapper4DataSource> values=new List<EnumWrapper4DataSource>(Convert.ToInt32(count ?? 0));
			using(IDataReaderEx dra=dbConn.getResultReaderEx("SELECT aLandname,LandID FROM land",new Parameter[0]))
			{
				while(dra.Read())
				{
					EnumWrapper4DataSource ew=new EnumWrapper4DataSource(dra.GetNullsafeString("aLandname"),dra.GetInt32("LandID"));
					if(ew!=null)
					{
						values.Add(ew);
					}
				}
			}
			this.cobLand.Items.Clear();
			if(values.Count>0)
			{
				this.cobLand.Items.AddRange(values.ToArray());
			}
			// Each item is an EnumWrapper4DataSource holding the country name for display and the
			// LandID as value.
			this.cobLand.ValueMember="ValueMember";
			this.cobLand.DisplayMember="DisplayMember";
			this.cobLand.SelectionLength=0;
		}
		#endregion
		#region Event-Handler
		private string landtext="";
		public AnschriftsFeld()
		{
			InitializeComponent();
			user=Benutzerverwaltung.User.Current;
			if (user==null)
			{
				return;
			}
			dbConn=user.Datenbankverbindung;
			this.cobLand.DropDownStyle=ComboBoxStyle.DropDownList;
			this.cobLand.SelectedIndexChanged+=new System.EventHandler(cobLand_SelectedIndexChanged);
			this.cobBundesland.DropDownStyle=ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Copies every input into the address before raising Validating, so handlers check the
		/// entered values; returns false when a handler cancels. With no address loaded it returns
		/// true without validating.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			if (this.anschrift==null) return true;
			anschrift.Plz = tbPLZ.Text;
			anschrift.Ort = tbOrt.Text;
			anschrift.Land = cobLand.Text;
			anschrift.Straße = tbStraße.Text;
			anschrift.Postfach = tbPostfach.Text;
			anschrift.Bundesland = cobBundesland.Text;
			CancelEventArgs ev = new CancelEventArgs();
			this.OnValidating(ev);
			return !ev.Cancel;
		}
		private void Landgewechselt()
		{
			if(cobLand.SelectedItem==null) return;
			// ValueMember holds the LandID loaded in LoadComboLand.
			int landid=(int)(cobLand.SelectedItem as EnumWrapper4DataSource).ValueMember;
			if(anschrift!=null)
			{
				anschrift.landidtemp=landid;
			}
			System.Collections.IList laBunDB=null;
			if(landid!=-1)
			{
				// The row holds the singular [0] and plural [1] term used for states in this
				// country.
				laBunDB=dbConn.getSingleRow_Raw("SELECT "+dbConn.Functions.SQL_Cache.ExpressionString+" b.aBezeichnungEinzahl,b.aBezeichnungMehrzahl FROM land l,bundeslandbezeichnung b WHERE l.BundeslandBezeichnungID=b.BundeslandBezeichnungID and l.LandID="+landid,new Parameter[0]);
			}

			if(landid!=-1 && laBunDB!=null && laBunDB.Count>0)
			{
				// Fills the state combo with this country's states, leaving out names containing
				// INTRASTAT, and labels it with the singular term.
				this.cobBundesland.SetContent(laBunDB[1].ToString(),user.Datenbankverbindung,"bundesland","BundID","aBundname","WHERE aBundname NOT LIKE '%INTRASTAT%' AND LandID="+landid.ToString());
				this.cobBundesland.EnsureInited();
				this.laBundesland.Text=laBunDB[0].ToString();
				// The combo follows the control's own Protected flag, and the lock set for
				// state-less countries is released.
				this.cobBundesland.Protected=this.isProtected;
				this.cobBundesland.ProtectedSperre=false;
				this.cobBundesland.Visible=true;
				this.laBundesland.Visible=true;
			}
			else
			{
				// A country without state naming, or no country, hides the state combo and locks
				// it until another country is chosen.
				cobBundesland.SelectedIndex=-1;
				cobBundesland.Protected=true;
				cobBundesland.ProtectedSperre=true;
				cobBundesland.Visible=false;
				laBundesland.Visible=false;
			}
			// The old state belongs to the previous country, so it is cleared in both branches.
			this.cobBundesland.Text="";
			this.cobBundesland.SelectionLength=0;

			return;
		}
		/// <summary>
		/// Returns true only when the database name for id equals the shown country text. With no
		/// row it returns false; with a different name it also stores that name in landtext, e.g. a
		/// country renamed after the list was loaded.
		/// </summary>
		private bool AktLandnameÜberprüfen(int id)
		{
			System.Collections.IList laMe=dbConn.getSingleColumn_Raw("SELECT "+dbConn.Functions.SQL_Cache.ExpressionString+" l.aLandname FROM land l WHERE l.LandID="+id,new Parameter[0]);
			if(laMe.Count==0) return false;
			if((string)laMe[0]!=cobLand.Text)
			{
				landtext=(string)laMe[0];
				return false;
			}
			return true;			
		}
		private void cobLand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			modified=true;
			Landgewechselt();
			if(cobLand.SelectedItem!=null)
			{
				// On a name mismatch the list is reloaded and the current database name is
				// selected.
				landnamegewechselt=AktLandnameÜberprüfen((int)(cobLand.SelectedItem as EnumWrapper4DataSource).ValueMember);
				if(!landnamegewechselt)
				{
					this.LoadComboLand();
					this.cobLand.Text=landtext;
				}
			}
		}

		private void buSuchen_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Windows.Forms.ControlPaint.DrawComboButton(e.Graphics,0,0,buSuchen.Width,buSuchen.Height,System.Windows.Forms.ButtonState.Normal);
		}
		
		private void buSuchen_Click(object sender, System.EventArgs e)
		{
			// A disposed popup is rebuilt before showing it again.
			if(PopUp.IsDisposed)
			{
				this.LoadPopUp();
			}
			popup.Anzeigen();
		}
		private void control_TextChanged(object sender, System.EventArgs e)
		{
			modified=true;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl+G opens the map link, the same as clicking buKarte.
			if(keyData==(Keys.G | Keys.Control))
			{
				this.buKarte_Click(this, new EventArgs());
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		public void buKarte_Click(object sender, EventArgs e)
		{
			// Street, town and country are URL-escaped, and null texts become empty strings before
			// being placed into the map search link.
			Toolkit.ExecuteLink(string.Format("http://www.google.de/maps?q=,{0},{1},{2}",Uri.EscapeDataString(this.tbStraße.Text ?? ""), Uri.EscapeDataString(this.tbOrt.Text ?? ""), Uri.EscapeDataString(this.cobLand.Text ?? "")));
		}

		/// <summary>
		/// States cannot be edited here; both edit and new-entry requests only point the user to
		/// the master data screen.
		/// </summary>
		private void cobBundesland_Bearbeiten(object sender, EventArgs e)
		{
			FenvitoEvents.Notification (Sprachtools.Translate("Bitte bearbeiten Sie die Bundesländer unter 'Datei->Stammdaten->Länder'"));
		}

		private void cobBundesland_NeuerEintrag(object sender, NeuerEintragEventArgs e)
		{
			FenvitoEvents.Notification (Sprachtools.Translate("Bitte bearbeiten Sie die Bundesländer unter 'Datei->Stammdaten->Länder'"));
		}



		/// <summary>
		/// Empties all inputs and drops the address, so ValidateAndAcceptChanges returns true until
		/// a new address is set.
		/// </summary>
		public void Clear()
		{
			this.tbOrt.Text="";
			this.tbPLZ.Text="";
			this.cobLand.Text="";
			this.tbStraße.Text="";
			this.tbVorwahl.Text="";
			this.tbVorwahl.Text="";
			this.tbPostfach.Text="";            
			this.cobBundesland.Text="";
			this.anschrift=null;
		}



		#endregion
	}
}
