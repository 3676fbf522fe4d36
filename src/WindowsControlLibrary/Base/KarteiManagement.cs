/*
 * Manages user-added tab pages of one FenvitoTabControl and their rows in dynKartei, found by the
 * control's ControlGuid and each tab's name. KarteikartenLaden rebuilds saved tabs from the table,
 * and neueKartei inserts a row plus a tab and lets the user name it. Karteikarte_Umbenennen and
 * Karteikarte_delete change or remove the rows for a tab's current name in dynKartei and
 * dynSynapse inside a transaction. Each created tab gets a dynamic field control, which is also
 * added to the caller's ArrayList and removed from it on delete. LadeTabPage maps a mouse point to
 * the tab whose header contains it.
 */
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary;
using WindowsControlLibrary.Interface;
using Fenvito.Globalization;

namespace WindowsControlLibrary.Base
{
    /// <summary>
    /// Dynamische Karteikarten werden verwaltet
    /// </summary>
    public class KarteiManagement
    {
        private DB_Connection dbConn;
        /// <summary>
        /// Must be a FenvitoTabControl, because each database method casts it to read ControlGuid.
        /// </summary>
        private TabControl TabControl;
        /// <summary>
        /// Replaced by the caller's list in the constructor, so the caller sees additions and
        /// removals made here.
        /// </summary>
        private ArrayList al = new ArrayList();

        public KarteiManagement(TabControl TabControl, string FenvitoKlassenInfo, ArrayList al)
        {
            this.dbConn = User.Current.Datenbankverbindung;
            this.TabControl = TabControl;
            this.al = al;
        }
        /// <param name="point">punkt,x Y mouse</param>
        public TabPage LadeTabPage(Point point)
        {
            // Hit test on tab headers, where the left and top edges count but the right and bottom
            // edges do not. For example, a header at X 10 with width 80 matches x from 10 to 89,
            // and x 90 falls to the next tab or to null.
            for (int i = 0; i < TabControl.TabCount; i++)
            {
                if (TabControl.GetTabRect(i).X <= point.X)// > 0 bzw wenn linkeste seite bei link äußeren rand)
                {
                    if ((TabControl.GetTabRect(i).X + TabControl.GetTabRect(i).Width) > point.X)
                    {
                        if (TabControl.GetTabRect(i).Y <= point.Y)
                        {
                            if (TabControl.GetTabRect(i).Y + TabControl.GetTabRect(i).Height > point.Y)
                            {
                                return (TabPage)TabControl.GetControl(i);
                            }
                        }
                    }
                }
            }
            return null;
        }


        public TabPage neueKartei()
        {
            TabPage neueTab = new TabPage();
            int newKarteiID;
            try
            {
                // The transaction stays open through the naming dialog, so the insert and the
                // rename commit or roll back together.
                dbConn.BeginTransaction();
                TabControl.Controls.Add(neueTab);

                neueTab.Tag = "kundenspezifisch";



                LadeDynFeld(neueTab);//Neues Dynamisches Feld wird Drangesetzt

                TabControl.SelectedTab = neueTab;

                //neuer Eintrag wird in der Datenbank erstellt

                newKarteiID = dbConn.InsertValues_ID("dynKartei",
                     new Parameter("aTabControlGuid", ((FenvitoTabControl)(TabControl)).ControlGuid.ToString()),
                      new Parameter("aKartei", "new"));

                // The row was inserted with the placeholder name "new". The tab's Name uses the
                // same "tcneu" plus ID form as KarteikartenLaden.
                neueTab.Text = Sprachtools.Translate("neue Kartei{0}", newKarteiID.ToString());

                neueTab.Name = "tcneu" + newKarteiID;

                //Karteikartenname kann der User ändern

                #region Karteiname ändern
                Form KarteiName = (Form)ObjectSupport.ObjectLoader(Dlls.CustomizingModul, "Fenvito.Customizing.Controls.ControlDialog", neueTab.Text);
                // Without OK, the translated default text is kept and written to the row.
                if (KarteiName.ShowDialog() == DialogResult.OK)
                {
                    neueTab.Text = ((IControlDialog)KarteiName).TextResult;
                }

                //Datenbank
                string wherelong = "aTabControlGuid='" + ((FenvitoTabControl)(TabControl)).ControlGuid.ToString() + "'" + " and aKartei = 'new'";
                // The fresh row is found by the placeholder "new" together with this control's
                // GUID.
                dbConn.UpdateValues("dynKartei", wherelong,
                    new Parameter("aKartei", neueTab.Text));

                dbConn.Commit();
                return neueTab;
                #endregion

            }
            catch (Exception)
            {
                #region fehler
                // Any exception rolls back the insert and disposes the tab, which also removes it
                // from the TabControl; the caller gets null.
                dbConn.Rollback();
                neueTab.Dispose();
                FenvitoEvents.Notification(Sprachtools.Translate("Der Karteiname ist ungültig. Bitte überprüfen Sie dass keine Karteinamen doppelt vergeben sind"));
                return null;
                #endregion
            }

        }

        /// <summary>
        ///Alle Karteikarten für das aktuelle Karteikartenfeld werden geladen
        /// </summary>
        public void KarteikartenLaden()
        {

            #region Karteikarten laden
            if (TabControl != null)
            {

                string sqlString = "SELECT * FROM DynKartei WHERE aTabControlGuid='" + ((FenvitoTabControl)(TabControl)).ControlGuid.ToString() + "'";
                FenvitoDataTable dtKarteien = new FenvitoDataTable(User.Current.Datenbankverbindung, sqlString);

                // Creates one tab per dynKartei row of this control, captioned with aKartei.
                // Nothing happens when TabControl is null.
                while (!dtKarteien.EOF)
                {
                    //Karteikarten werden mit Namen, Line, eine neue Liste mit Iversitems erstellt
                    TabPage tcneu = new TabPage();
                    TabControl.Controls.Add(tcneu);
                    tcneu.Tag = "kundenspezifisch";
                    tcneu.Name = "tcneu" + (dtKarteien.GetInt32("dynKarteiID"));
                    tcneu.Text = dtKarteien.GetString("aKartei");


                    LadeDynFeld(tcneu);//Karteikarten

                    dtKarteien.Next();
                }
            }
            #endregion
        }

        /// <summary>
        /// Ein dynamisches Feld wird für eine Karteikarte geladen
        /// </summary>
        /// <param name="tcneu">Karteikarte</param>
        private void LadeDynFeld(TabPage tcneu)
        {
            var dbFeld = ((Control)ObjectSupport.ObjectLoader(Dlls.CustomizingModul, "Fenvito.Customizing.Controls.DynamischesFeld"));
            dbFeld.Width = TabControl.Width - 4;
            dbFeld.Height = TabControl.Height;
            dbFeld.Dock = DockStyle.Fill;
            tcneu.Controls.Add(dbFeld);

            #region Liste für dynam Felder
            // The loaded control must implement IDynamischesFeld; otherwise this cast throws
            // InvalidCastException.
            IDynamischesFeld dfeld = (IDynamischesFeld)dbFeld;
            dfeld.InitializeDynamicField(TabControl);
            al.Add(dfeld);
            #endregion

        }

        public string Karteikarte_GetText(TabPage page)
        {
            return page.Text;
        }

        /// <summary>
        /// Karteikarte kann umbenannt werden
        /// </summary>
        public void Karteikarte_Umbenennen(TabPage helppage, string text)
        {
            // An empty name is ignored without error. The WHERE clause is built from the tab's
            // current text, which is why the text changes only after the commit; single quotes are
            // doubled so the SQL string literal stays intact.
            if (text != "")
            {
                string where = "aTabControlGuid='" + ((FenvitoTabControl)(TabControl)).ControlGuid.ToString() + "'"
                   + " AND aKartei = '" + helppage.Text.Replace("'", "''") + "'";
                foreach (TabPage Page in TabControl.Controls)
                {
                    // Names are compared case-insensitively with the other tabs. For example,
                    // renaming to "Notizen" while "NOTIZEN" exists throws before any database
                    // change.
                    if ((Page != helppage) && (Page.Text.ToLower().Equals(text.ToLower())))
                    {
                        throw new Exception();
                    }
                }
                try
                {
                    #region Name an Datenbank
                    //für das aktuelle Karteikartenfeld (und nur für das aktuelle deswegen TabConntrolGUid) wird der name der Karteikarte in der datenbank geändert
                    dbConn.BeginTransaction();

                    dbConn.UpdateValues("dynKartei", where,
                           new Parameter("aKartei", text));

                    // dynSynapse rows refer to the tab by the same GUID and name, so they are
                    // renamed together with the dynKartei row.
                    dbConn.UpdateValues("dynSynapse", where, new Parameter("aKartei", text));

                    dbConn.Commit();
                    helppage.Text = text;
                    #endregion
                }
                catch
                {
                    #region CATCH
                    dbConn.Rollback();
                    // The database error is rolled back and replaced by a plain Exception, so
                    // callers only learn that renaming failed.
                    throw new Exception();
                    #endregion

                }

            }
        }
        /// <summary>
        /// Karteikarte löschen
        /// </summary>
        /// <param name="helppage">Karteikarte</param>
        public void Karteikarte_delete(TabPage helppage)
        {
            // Records whether BeginTransaction ran, so an exception before it, for example from a
            // null page, does not call Rollback.
            bool transaktionOffen = false;
            try
            {
                string wherelong = "aTabControlGuid='" + ((FenvitoTabControl)(TabControl)).ControlGuid.ToString() + "'" +
                        " and aKartei = '" + helppage.Text.Replace("'", "''") + "'";

                dbConn.BeginTransaction();
                transaktionOffen = true;

                dbConn.DeleteRow("dynKartei", wherelong);
                dbConn.DeleteMultipleRows("DynSynapse", wherelong);
                // Liste der dynamischen Felder wird bereinigt


                foreach (IDynamischesFeld c in helppage.Controls)
                {
                    al.Remove(c);
                }
                dbConn.Commit();
                transaktionOffen = false;
                // Disposing after the commit removes the page from the TabControl.
                helppage.Dispose();//lösch alle steuerungselemente von dem tabpage


            }
            catch (Exception err)
            {
                if (transaktionOffen)
                {
                    dbConn.Rollback();
                }
                // Errors are shown to the user here and not passed on to the caller.
                System.Windows.Forms.MessageBox.Show(Sprachtools.Translate("Kartei konnte nicht gelöscht werden: {0}", err.Message));
            }
        }
    }
}
