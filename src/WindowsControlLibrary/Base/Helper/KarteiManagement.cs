/*
 * Manages user-added tab pages on a tab control. Each page is stored as a dynKartei row keyed by
 * the control's GUID and the page caption, with related DynSynapse rows matched the same way.
 * KarteikartenLaden rebuilds the pages from the database, and neueKartei, Karteikarte_Umbenennen
 * and Karteikarte_delete add, rename and remove pages inside a transaction. Each page hosts one
 * dynamic-field control loaded from the customizing module. The list passed to the constructor
 * tracks these controls. The tab control must be the library's subclass exposing ControlGuid, or
 * the casts throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.Base.Helper
{
    public class KarteiManagement
    {
        DB_Connection dbConn;
        TabControl TabControl;

        List<IDynamischesFeld> al = new List<IDynamischesFeld>();

        public KarteiManagement(TabControl TabControl, string FenvitoKlassenInfo, List<IDynamischesFeld> AL)
        {
            dbConn = User.Current.Datenbankverbindung;
            this.TabControl = TabControl;
            // The list is kept by reference, so pages loaded or deleted here change the caller's
            // list too.
            al = AL;
        }

        static string SqlText(string Wert)
        {
            if (Wert == null)
                return Wert;

            // Makes a value usable inside a quoted SQL literal by doubling backslashes and single
            // quotes, so O'Neil becomes O''Neil. A null value is returned unchanged.
            return Wert.Replace("\\", "\\\\").Replace("'", "''");
        }

        public void Karteikarte_delete(TabPage Helppage)
        {
            bool transaktionOffen = false;
            try
            {
                // Rows are matched by the page's current caption, so that caption must equal the
                // stored aKartei value.
                string Where = "aTabControlGuid='" + ((FenvitoTabControl)TabControl).ControlGuid.ToString() + @"' and aKartei = '" + SqlText(Helppage.Text) + "'";

                dbConn.BeginTransaction();
                transaktionOffen = true;
                dbConn.DeleteRow("dynKartei", Where);
                dbConn.DeleteMultipleRows("DynSynapse", Where);
                // Every control on the page is cast to IDynamischesFeld, so any other control
                // throws here and the transaction is rolled back.
                foreach (IDynamischesFeld idb in Helppage.Controls)
                    al.Remove(idb);
                dbConn.Commit();
                transaktionOffen = false;

                Helppage.Dispose();
            }
            catch (Exception ex)
            {
                // Rollback runs only if BeginTransaction succeeded. The error is shown in a
                // message box rather than rethrown.
                if (transaktionOffen)
                    dbConn.Rollback();
                MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Kartei konnte nicht gelöscht werden: {0}", ex.Message));
            }
        }

        public string Karteikarte_GetText(TabPage Page)
        {
            return Page.Text;
        }

        public void Karteikarte_Umbenennen(TabPage Helppage, string Text)
        {
            if (Text != "")
            {
                string Where = "aTabControlGuid='" + ((FenvitoTabControl)TabControl).ControlGuid.ToString() + @"' AND aKartei = '" + SqlText(Helppage.Text) + "'";

                foreach (Control c in TabControl.Controls)
                {
                    // Names are compared case-insensitively against the other pages, so "adressen"
                    // blocks "Adressen". A clash throws before any database change.
                    if ((!object.Equals(c, Helppage)) && c.Text.ToLower().Equals(Text.ToLower()))
                        throw new Exception();
                }

                try
                {
                    dbConn.BeginTransaction();
                    dbConn.UpdateValues("dynKartei", Where, new Parameter("aKartei", Text));
                    dbConn.UpdateValues("dynSynapse", Where, new Parameter("aKartei", Text));
                    dbConn.Commit();
                    // The caption changes only after both tables commit. Any failure rolls back
                    // and is rethrown as a plain Exception.
                    Helppage.Text = Text;
                }
                catch
                {
                    dbConn.Rollback();
                    throw new Exception();
                }
            }
        }

        public void KarteikartenLaden()
        {
            if (TabControl != null)
            {
                string Sql = "SELECT * FROM DynKartei WHERE aTabControlGuid='" + ((FenvitoTabControl)TabControl).ControlGuid.ToString() + "'";

                FenvitoDataTable rs = new FenvitoDataTable(User.Current.Datenbankverbindung, Sql);

                while (!rs.EOF)
                {
                    // Each stored row becomes a page tagged as customer-specific, and its name
                    // comes from dynKarteiID: id 7 gives "tcneu7".
                    TabPage TCneu = new TabPage();
                    TabControl.Controls.Add(TCneu);
                    TCneu.Tag = "kundenspezifisch";
                    TCneu.Name = "tcneu" + rs.GetInt32("dynKarteiID").ToString();
                    TCneu.Text = rs.GetString("aKartei");

                    LadeDynFeld(TCneu);

                    rs.Next();
                }
            }
        }

        void LadeDynFeld(TabPage TCneu)
        {
            // Creates the control by type name, fills the page with it and registers it in the
            // shared list.
            Control uc = (Control)ObjectSupport.ObjectLoader(Dlls.CustomizingModul, "CustomizingModul.Controls.DynamischesFeld");
            uc.Width = TabControl.Width - 4;
            uc.Height = TabControl.Height;
            uc.Dock = DockStyle.Fill;
            TCneu.Controls.Add(uc);

            IDynamischesFeld idb = (IDynamischesFeld)uc;
            idb.InitializeDynamicField(TabControl);

            al.Add(idb);
        }

        public TabPage LadeTabPage(Point Point)
        {
            // Returns the page whose tab header contains the point, with the left and top edges
            // inclusive and the right and bottom edges exclusive. Returns null if no tab contains
            // it.
            for (int i = 0; i < TabControl.TabCount; i++)

                if (TabControl.GetTabRect(i).X <= Point.X && TabControl.GetTabRect(i).X + TabControl.GetTabRect(i).Width > Point.X &&
                    TabControl.GetTabRect(i).Y <= Point.Y && TabControl.GetTabRect(i).Y + TabControl.GetTabRect(i).Height > Point.Y)

                    return (TabPage)TabControl.GetControl(i);
            
            return null;
        }

        public TabPage neueKartei()
        {
            TabPage TCneu = new TabPage();

            try
            {
                dbConn.BeginTransaction();

                TabControl.Controls.Add(TCneu);
                TCneu.Tag = "kundenspezifisch";

                LadeDynFeld(TCneu);

                TabControl.SelectedTab = TCneu;

                // The row is inserted with the placeholder caption "new" and renamed below through
                // that placeholder. The final caption is either the dialog's result or the
                // translated default carrying the new id.
                int DynKarteiId = dbConn.InsertValues_ID("dynKartei", 
                    new Parameter("aTabControlGuid", ((FenvitoTabControl)TabControl).ControlGuid.ToString()),
                    new Parameter("aKartei", "new"));

                TCneu.Text = Sprachtools.Translate("neue Kartei{0}", DynKarteiId.ToString());
                TCneu.Name = "tcneu" + DynKarteiId.ToString();

                using (Form dlg = (Form)ObjectSupport.ObjectLoader(Dlls.CustomizingModul, "CustomizingModul.Controls.ControlDialog", TCneu.Text))
                {
                    if (dlg.ShowDialog(TabControl.Parent) == DialogResult.OK)
                        TCneu.Text = ((IControlDialog)dlg).TextResult;
                }
                
                string Where = "aTabControlGuid='" + ((FenvitoTabControl)TabControl).ControlGuid.ToString() + @"' and aKartei = 'new'";

                dbConn.UpdateValues("dynKartei", Where, new Parameter("aKartei", TCneu.Text));

                dbConn.Commit();

                return TCneu;
            }
            catch
            {
                // Any failure, including one in the dialog, rolls back, disposes the page, shows a
                // duplicate-name notice and returns null.
                dbConn.Rollback();

                TCneu.Dispose();

                FenvitoEvents.Notification(Sprachtools.Translate("Der Karteiname ist ungültig. Bitte überprüfen Sie dass keine Karteinamen doppelt vergeben sind"));

                return null;
            }
        }
	}
}
