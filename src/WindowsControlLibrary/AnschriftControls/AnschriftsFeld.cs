/*
 * Address editing control whose Anschrift setter loads the country list for the active user,
 * copies the address into the street, post box, postcode, place, country and state fields, and
 * clears the modified flag. Choosing a country runs Landgewechselt, which loads that country's
 * states or hides and locks the state box. Without an ANSCHRIFTENDB_DB license, the country choice
 * also decides whether the place field may open its search popup. ValidateAndAcceptChanges writes
 * the edits back into the bound Anschrift and raises Validating.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;
using CallaTia;

namespace WindowsControlLibrary.AnschriftControls
{
    public partial class AnschriftsFeld : FenvitoUserControl, IValidatableControl, IProtectableControl, ILocalUser
    {
        /// <summary>
        /// The bound address. It stays null until the Anschrift setter gets a value and becomes
        /// null again after Clear; while it is null, ValidateAndAcceptChanges writes nothing.
        /// </summary>
        private Anschrift anschrift;
        private OrtsauswahlPopup popup;
        /// <summary>
        /// user is the account whose connection serves the queries. old_user remembers which
        /// instance the country list was last loaded for, so the list is reloaded only when the
        /// user changes.
        /// </summary>
        private User user;
        private User old_user;
        private DB_Connection dbConn;
        private bool isProtected;
        private bool landnamegewechselt = false;
        private bool modified = false;
        private int marginLabelsTextboxen = 0;

        /// <summary>
        /// With no logged-in user, user and dbConn stay null, and the Anschrift setter later
        /// returns without doing anything.
        /// </summary>
        public AnschriftsFeld()
        {
            InitializeComponent();

            if (User.Current == null) return;
            user = User.Current;
            dbConn = user.Datenbankverbindung;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OrtsauswahlPopup PopUp
        {
            get
            {
                if (popup == null) LoadPopUp();
                return popup;
            }
        }

        /// <summary>
        /// Hier kann der benötigte Benutzer eingestellt werden.
        /// <para>
        /// Setzt man diese Property auf null oder wird nicht gesetzt, 
        /// so wird ein entsprechender Wert von der aktuell angemeldeten Benutzer geholt.
        /// </para>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        public User User
        {
            get { return user; }
            // A null value falls back to User.Current and leaves dbConn as it was. A non-null
            // value also takes that user's connection.
            set {
                if (value == null)
                {
                    user = User.Current;
                }
                else
                {
                    user = value;
                    dbConn = user.Datenbankverbindung;
                }

                // Assigning the address to itself runs the Anschrift setter again. The setter sees
                // the new user, reloads the country list and shows the address again; with no
                // address it stops after the reload.
                if (User.Current != null)
                {
                    Anschrift a = Anschrift;
                    Anschrift = a;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        public Anschrift Anschrift
        {
            get { return anschrift; }
            set {
                if (User.Current == null) return;

                // r marks that the country list must be loaded: either no user was set yet, or
                // user is a different instance from the last one. The object casts make this a
                // reference comparison.
                bool r = false;
                if (user == null)
                {
                    user = User.Current;
                    old_user = user;
                    r = true;
                }
                else if ((object)user != (object)old_user)
                {
                    old_user = user;
                    r = true;
                }
                if (r) cobLand.Laden("aLandname", "LandID", "land", "", false);

                if (popup == null) LoadPopUp();

                // A null value leaves the bound address and all fields unchanged, after the list
                // and popup have been prepared.
                if (value == null) return;

                anschrift = value;

                tbPostfach.Text = anschrift.Postfach;
                tbStraße.Text = anschrift.Straße;
                tbOrt.Text = anschrift.Ort;
                tbPLZ.Text = anschrift.Plz;

                // A negative LandID keeps whatever country is currently selected.
                if (anschrift.LandID >= 0)
                {
                    cobLand.Laden("aLandname", "LandID", "land", "", false);
                    cobLand.SelectedID = anschrift.LandID;
                }

                cobLand.SelectionLength = 0;

                // The state is set after the country. If selecting a country raises
                // SelectedIndexChanged, Landgewechselt reloads the state list and clears its text.
                // An empty state name or a negative BundID leaves no state selected.
                if (anschrift.Bundesland == "" || anschrift.BundID < 0)
                    cobBundesland.SelectedIndex = -1;
                else
                    cobBundesland.SelectedID = anschrift.BundID;
                cobBundesland.SelectionLength = 0;

                // Setting the texts above raises TextChanged, and control_TextChanged marks the
                // control modified, so the flag is reset once loading is done.
                modified = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        [DefaultValue(false)]
        public bool Protected
        {
            get { return isProtected; }

            set
            {
                isProtected = value;
                tbPLZ.Protected = value;
                tbOrt.Protected = value;
                tbStraße.Protected = value;
                tbPostfach.Protected = value;
                cobLand.Protected = value;
                // Landgewechselt sets ProtectedSperre when the chosen country has no states, so
                // unprotecting the control keeps that hidden box locked.
                if (!cobBundesland.ProtectedSperre)
                    cobBundesland.Protected = value;
                buSuchen.Enabled = !value;
            }
        }

        /// <summary>
        /// Die Margins/Abstände der Labels zu den korrespondierenden Textfeldern.
        /// </summary>
        [DefaultValue(0)]
        public int MarginLabelsTextboxen
        {
            get { return marginLabelsTextboxen; }
            // Shifts fields to the right by the value, starting from their current layout. The
            // street, place and state boxes also shrink by the value; the postcode and country
            // fields and the place and state labels only move. Example: from the designer layout,
            // 10 moves tbStraße from X 84 to 94 and narrows it from 244 to 234; setting 10 again
            // moves it to 104.
            set
            {
                marginLabelsTextboxen = value;

                Point p = new Point(
                    tbStraße.Location.X + marginLabelsTextboxen,
                    tbStraße.Location.Y
                    );

                Size s = tbStraße.Size;
                s.Width = s.Width - marginLabelsTextboxen;

                tbStraße.Location = p;
                tbStraße.Size = s;

                p = new Point(
                   tbOrt.Location.X + marginLabelsTextboxen,
                   tbOrt.Location.Y
                   );

                s = tbOrt.Size;
                s.Width = s.Width - marginLabelsTextboxen;

                tbOrt.Location = p;
                tbOrt.Size = s;

                p = new Point(
                  tbPLZ.Location.X + marginLabelsTextboxen,
                  tbPLZ.Location.Y
                  );

                tbPLZ.Location = p;

                p = new Point(
                  label16.Location.X + marginLabelsTextboxen,
                  label16.Location.Y
                  );

                label16.Location = p;


                p = new Point(
                  cobBundesland.Location.X + marginLabelsTextboxen,
                  cobBundesland.Location.Y
                  );

                s = cobBundesland.Size;
                s.Width = s.Width - marginLabelsTextboxen;

                cobBundesland.Location = p;
                cobBundesland.Size = s;

                p = new Point(
                  laBundesland.Location.X + marginLabelsTextboxen,
                  laBundesland.Location.Y
                );

                laBundesland.Location = p;


                p = new Point(
                    cobLand.Location.X + marginLabelsTextboxen,
                    cobLand.Location.Y
                    );

                cobLand.Location = p;
            }
        }

        /// <summary>
        /// Überschreibt alle angezeigten Werte mit leeren Strings
        /// </summary>
        public void Clear()
        {
            tbOrt.Text = "";
            tbPLZ.Text = "";
            cobLand.Text = "";
            tbStraße.Text = "";
            tbVorwahl.Text = "";

            tbVorwahl.Text = "";
            tbPostfach.Text = "";
            cobBundesland.Text = "";

            // With no bound address, ValidateAndAcceptChanges returns true and copies nothing.
            anschrift = null;
        }



        /// <summary>
        /// A country ID of -1, or a country with no joined state designation row, hides the state
        /// label and box and locks them through ProtectedSperre. Otherwise that country's states
        /// are loaded, leaving out names containing INTRASTAT, and the box follows the control's
        /// Protected setting.
        /// </summary>
        private void Landgewechselt()
        {
            if (cobLand.SelectedItem == null) return;

            int landid = (int)(cobLand.SelectedItem as EnumWrapper4DataSource).ValueMember;

            IList list = null;
            if (landid != -1)
                list = dbConn.getSingleRow_Raw("SELECT " + dbConn.Functions.SQL_Cache.ExpressionString + " b.aBezeichnungEinzahl,b.aBezeichnungMehrzahl " +
                    "FROM land l " +
                    "JOIN bundeslandbezeichnung b ON l.BundeslandBezeichnungID=b.BundeslandBezeichnungID " +
                    "WHERE l.LandID=" + landid);

            if (landid != -1 && list != null && list.Count > 0)
            {
                ZJson z = new ZJson(User.Current.ISO639_2B, laBundesland.Text);
                cobBundesland.Laden("aBundname", "BundID", "bundesland", "aBundname NOT LIKE '%INTRASTAT%' AND LandID=" + landid.ToString(), true);
                laBundesland.Text = z.ToString();
                cobBundesland.Protected = isProtected;
                cobBundesland.ProtectedSperre = false;
                cobBundesland.Visible = true;
                laBundesland.Visible = true;
            }
            else
            {
                cobBundesland.SelectedIndex = -1;
                cobBundesland.Protected = true;
                cobBundesland.ProtectedSperre = true;
                cobBundesland.Visible = false;
                laBundesland.Visible = false;
            }

            // Both branches clear the state text, so no state of the previous country stays on
            // screen.
            cobBundesland.Text = "";
            cobBundesland.SelectionLength = 0;
        }



        private void LoadPopUp()
        {
            // The popup gets the country, state, place, postcode and dialing-code controls so it
            // can work on them, and cobLand is passed to SetPos.
            popup = new OrtsauswahlPopup(user.Datenbankverbindung);
            popup.SetPos(cobLand, 0, 0);
            popup.BundesLand = cobBundesland;
            popup.Land = cobLand;
            popup.Ort = tbOrt;
            popup.PLZ = tbPLZ;
            popup.Vorwahl = tbVorwahl;
        }

        /// <summary>
        /// Übernimmt die angezeigten Werte in die Anschrift und lässt das Steuerelement validieren.
        /// </summary>
        /// <returns></returns>
        public bool ValidateAndAcceptChanges()
        {
            if (anschrift == null)
            {
                return true;
            }

            // Values are copied before validation runs, so the Anschrift keeps the edits even when
            // a Validating handler cancels and false is returned. Only the country and state IDs
            // are written, not their names.
            anschrift.Plz = tbPLZ.Text;
            anschrift.Ort = tbOrt.Text;
            anschrift.LandID = cobLand.SelectedID;
            anschrift.Straße = tbStraße.Text;
            anschrift.Postfach = tbPostfach.Text;
            anschrift.BundID = cobBundesland.SelectedID;

            CancelEventArgs EventArgs = new CancelEventArgs();
            OnValidating(EventArgs);
            return !EventArgs.Cancel;
        }

        public void buKarte_Click(object sender, EventArgs e)
        {
            // Builds a map search query from the street, place and country text; Ctrl+G in
            // ProcessCmdKey also leads here.
            Toolkit.ExecuteLink(string.Format("http://www.google.de/maps?q=,{0},{1},{2}", tbStraße.Text, tbOrt.Text, cobLand.Text));
        }

        private void buSuchen_Click(object sender, EventArgs e)
        {
            // Without the license, and with && binding tighter than ||, the search is refused in
            // two cases. Either the client's LandID is 4 and the selected country is none of 4,
            // 38, 39, 18 and 37. Or the selected country differs from the client's and the
            // client's LandID is not 4.
            if (Lizenzen.GetLicenseCount(LizenzTyp.ANSCHRIFTENDB_DB) <= 0 && (cobLand.SelectedID != 4 && cobLand.SelectedID != 38 && cobLand.SelectedID != 39 && cobLand.SelectedID != 18 && cobLand.SelectedID != 37 && 4 == user.Mandant.LandID || (cobLand.SelectedID != user.Mandant.LandID && user.Mandant.LandID != 4)))
            {
                buSuchen.Protected = true;
                MessageBox.Show(this, Sprachtools.Translate("Für die Funktion Orte benötigen Sie die Lizenz CRM."));
                buSuchen.Protected = false;
                return;
            }
            if (PopUp.IsDisposed)
                LoadPopUp();
            popup.Anzeigen();
        }

        private void buSuchen_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawComboButton(e.Graphics, 0, 0, buSuchen.Width, buSuchen.Height, ButtonState.Normal);
        }

        private void cobLand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With the license, any country change marks the control modified; without it, the
            // flag is not set here.
            if (Lizenzen.GetLicenseCount(LizenzTyp.ANSCHRIFTENDB_DB) > 0)
            {
                modified = true;
            }
            Landgewechselt();
            if (Lizenzen.GetLicenseCount(LizenzTyp.ANSCHRIFTENDB_DB) <= 0)
            {
                // Same test as in buSuchen_Click. The result goes into tbOrt.suchvariable, which
                // decides whether the search key opens the popup; with a license the flag keeps
                // its value.
                if (cobLand.SelectedID != 4 && cobLand.SelectedID != 38 && cobLand.SelectedID != 39 && cobLand.SelectedID != 18 && cobLand.SelectedID != 37 && 4 == user.Mandant.LandID || (cobLand.SelectedID != user.Mandant.LandID && user.Mandant.LandID != 4))
                {
                    tbOrt.suchvariable = false;
                    return;
                }
                tbOrt.suchvariable = true;
            }
        }

        private void control_TextChanged(object sender, EventArgs e)
        {
            if (sender is FenvitoComboBox)
            {
                // For combo boxes the FireDirtyOn flag decides whether a text change counts; when
                // it is false, the flag is left as it is.
                if (!((FenvitoComboBox)sender).FireDirtyOn)
                    return;
                else
                    modified = true;
            }
            else
                modified = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+G opens the map link, and returning true keeps the key from further handling.
            if (keyData == (Keys.G | Keys.Control))
            {
                buKarte_Click(this, new EventArgs());
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
