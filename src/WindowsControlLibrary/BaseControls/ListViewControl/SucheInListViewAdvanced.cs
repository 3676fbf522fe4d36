/*
 * Implements a search dialog that steps forward or backward through the rows of a connected list
 * view and marks the current hit by painting every subitem of that row LightCyan, while other rows
 * get back a remembered background colour. The dialog does not do the matching itself. Each search
 * button raises AdvWeitersuchen, and the index and flag values a subscriber leaves in the public
 * properties decide which row deselectPreviousZeile highlights next. The search position lives in
 * sIndex, pIndex and pText plus several flags. OnClosed hands that state to the list view through
 * backupValues, and RecoverAllValues reads it back in the same order. The search text box gets a
 * context menu that is rebuilt on opening, with entries enabled by selection, clipboard, undo and
 * text length.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Codierung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using System.Collections.Generic;

namespace WindowsControlLibrary.BaseControls.ListViewControl
{
    /// <summary>
    /// Only the constructor that takes a list view sets connectedListView, and most search methods
    /// use it without a null check, so a list view must be connected before any search runs.
    /// </summary>
    public class SucheInListViewAdvanced : FenvitoBaseDialog
    {
        private FenvitoListView connectedListView;
        /// <summary>
        /// Row where the next search step starts; deselectPreviousZeile moves it by one in the
        /// current direction, and every restart from the top sets it to 0.
        /// </summary>
        private int sIndex;
        /// <summary>
        /// Row currently marked as the last hit, or -1 when there is none; deselectPreviousZeile
        /// treats any value below -1 as -1.
        /// </summary>
        private int pIndex = -1;
        /// <summary>
        /// True while the search runs backward; each button compares it with its own direction to
        /// decide whether sIndex must be recomputed from pIndex.
        /// </summary>
        private bool changeDirection;
        private bool wortGefunden;
        /// <summary>
        /// Exposed as restartSearch; when it is true and a previous hit exists, the click handlers
        /// let deselectPreviousZeile clear all highlighting and restart.
        /// </summary>
        private bool reInit;
        /// <summary>
        /// True initially and right after a new search text, which makes the next click skip the
        /// direction-switch recalculation of sIndex; every click sets it back to false.
        /// </summary>
        private bool bypass = true;
        /// <summary>
        /// Last trimmed search text; a text that differs from it is treated as a new search.
        /// </summary>
        private string pText;
        /// <summary>
        /// Set by OnClosed and saved with the other state; the backward search clears it again
        /// while a fully highlighted row exists.
        /// </summary>
        private bool fensterWasClosed;

        //Advanced
        private customContextMenu cm;
        /// <summary>
        /// Colour given back to rows that are not the current hit; the list-view constructor
        /// chooses it and RecoverAllValues can overwrite it.
        /// </summary>
        private Color bckgroundColor;

        /// <summary>
        /// Saved pair {sIndex, pIndex} used by RecoverAllValues; both are -1 until a list view
        /// supplies saved values.
        /// </summary>
        int[] recoverIndexes = new int[2] { -1, -1 };
        /// <summary>
        /// Saved flags in the order changeDirection, wortGefunden, reInit, bypass,
        /// fensterWasClosed, matching the argument order of backupValues in OnClosed.
        /// </summary>
        bool[] recoverConditions = new bool[5];

        private System.ComponentModel.IContainer components;
        private FenvitoButton buSuchenWeiter;
        private FenvitoButton buSchliessen;
        private FenvitoLabel fenvitoLabel2;
        private FenvitoTextBox tbSuchtext;
        private FenvitoButton buSuchenZurueck;
        private System.Windows.Forms.ContextMenuStrip rightClickMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem vorwärtsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rückwärtsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem schließenToolStripMenuItem;

        /// <summary>
        /// noMatchColor tints the text box when nothing is found, ueberstimmungszeileColor marks
        /// every subitem of the hit row, and extraColor is the fallback background when every row
        /// already carries the hit colour.
        /// </summary>
        private Color noMatchColor = Color.MistyRose;
        private Color ueberstimmungszeileColor = Color.LightCyan;
        private Color extraColor = Color.LightSlateGray;

        //Advanced
        public event EventHandler AdvWeitersuchen;

        public SucheInListViewAdvanced()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // When User.Current is null the constructor returns right after InitializeComponent,
            // so none of the key, mouse or context-menu handlers below are attached.
            if (User.Current == null) return;

            this.buSuchenWeiter.ReturnKeyClick = true;
            this.buSuchenZurueck.ReturnKeyClick = true;
            this.buSchliessen.ReturnKeyClick = true;
            this.tbSuchtext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSuchtext_KeyDown);

            //Advanced
            this.tbSuchtext.ContentChanged += OnContentChanged;
            // Right-click on the text box opens the custom menu only once cm exists, and cm is
            // first created in the Popup handler of the text box's context menu.
            this.tbSuchtext.MouseDown += OnCustomizedContextMenu;
            this.buSuchenWeiter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buSuchenWeiter_KeyDown);
            this.buSuchenZurueck.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buSuchenZurueck_KeyDown);

            // Right-click anywhere on the dialog surface opens the small strip with Vorwärts,
            // Rückwärts and Schließen.
            this.MouseDown += SucheInListViewAdvanced_MouseDown;

            //Focus on Search Button
            buSuchenWeiter.NotifyDefault(true);
        }

        public SucheInListViewAdvanced(FenvitoListView listview) : this()
        {
            this.connectedListView = listview;
            var cnt = connectedListView.Items.Count;
            // Takes the first row whose background is not the hit colour as the restore colour.
            // Example: rows coloured LightCyan, White, White read LightCyan, repeat, then stop on
            // White. If all three are LightCyan, i reaches 3 and extraColor ends the loop. An
            // empty list leaves bckgroundColor at its default value.
            if (cnt != 0)
            {
                var i = 0;
                do
                {
                    if (i < cnt)
                    {
                        bckgroundColor = connectedListView.Items[i].BackColor;
                        i++;
                    }
                    else
                    {
                        bckgroundColor = extraColor;
                    }
                } while (bckgroundColor == ueberstimmungszeileColor);
            }

            //Advanced
            tbSuchtext.isAdvSuche = true;
            // Enables the extended context menu of the text box and subscribes to its Popup; until
            // that Popup has fired once, cm is null and right-clicking the text box shows nothing
            // custom.
            this.tbSuchtext.ContextMenuErweitern = true;
            this.tbSuchtext.Protected = false;
            this.tbSuchtext.ContextMenuHinzufügen();
            this.tbSuchtext.ContextMenu.Popup += tbSuchtext_ContextMenu_Popup;
        }

        /// <summary>
        /// Raw text of the box; the click handlers compare its trimmed form with pText.
        /// </summary>
        public string SuchText
        {
            get { return tbSuchtext.Text; }
        }

        public FenvitoListView getConnectedListView
        {
            get { return connectedListView; }
        }

        /// <summary>
        /// These properties expose the search state to AdvWeitersuchen subscribers. The click
        /// handlers read sIndex, pIndex, wortGefunden and reInit right after raising the event, so
        /// values written here during the event steer the highlighting.
        /// </summary>
        public int suchIndex
        {
            set { sIndex = value; }
            get { return sIndex; }
        }

        public int previousIndex
        {
            set { pIndex = value; }
            get { return pIndex; }
        }

        public bool wortIsGefunden
        {
            set { wortGefunden = value; }
            get { return wortGefunden; }
        }

        public bool restartSearch
        {
            set { reInit = value; }
            get { return reInit; }
        }

        public bool changeSuchRichtung
        {
            set { changeDirection = value; }
            get { return changeDirection; }
        }

        public bool FensterWasClosed
        {
            set { fensterWasClosed = value; }
            get { return fensterWasClosed; }
        }

        /// <param name="currentIndex">Advanced </param>
        public void deselectPreviousZeile(int currentIndex)
        {
            // Moves the hit highlight and advances sIndex for the next step. currentIndex, and
            // pIndex when it is not -1, must be valid row indexes, because rows are indexed
            // directly.
            if (pIndex < -1) pIndex = -1;

            // Without a previous hit there is no row to move from, so the method shows the
            // no-match state and resets the position to the top.
            if (pIndex == -1) //No previous Index, only possible when Bckground is all bright or All Items are not visible
            {
                noMatchFoundBckground();
                return;
            }

            //Here are all cases that are advanced...
            if (restartSearch) //Restart Search
            {
                // On restart every row is cleared first, and only the hit row is coloured again if
                // a word was found. Callers pass sIndex as currentIndex, so selection and
                // colouring land on the same row.
                clearBckground();

                if (wortIsGefunden)
                {
                    focusSelectItem(sIndex);
                    var previousItem = (connectedListView.Items[currentIndex]) as ListViewItem;
                    for (var i = 0; i < previousItem.SubItems.Count; i++)
                    {
                        previousItem.SubItems[i].BackColor = ueberstimmungszeileColor;
                    }

                    connectedListView.EnsureVisible(sIndex);
                }

                // A forward restart begins again at row 0; a backward restart keeps the hit in
                // pIndex and steps sIndex one row up.
                if (!changeSuchRichtung)
                {
                    sIndex = 0;
                }
                else
                {
                    if (wortGefunden)
                    {
                        pIndex = sIndex;
                    }
                    sIndex--;
                }
            }
            else
            {
                //defocus previous Item
                defocusDeselectItem(pIndex);
                // Normal step: restore the old hit row, then select, colour and scroll to
                // currentIndex and make it the new pIndex. Example: pIndex 2, currentIndex 5 and
                // sIndex 5 going forward restore row 2, highlight row 5, set pIndex to 5 and
                // sIndex to 6.
                var previousItem = (connectedListView.Items[pIndex]) as ListViewItem;

                //Change Bckground to Original
                for (var i = 0; i < previousItem.SubItems.Count; i++)
                {
                    previousItem.SubItems[i].BackColor = bckgroundColor;
                }

                //focus Select current Item
                focusSelectItem(currentIndex);
                var currentItem = (connectedListView.Items[currentIndex]) as ListViewItem;

                for (var i = 0; i < currentItem.SubItems.Count; i++)
                {
                    currentItem.SubItems[i].BackColor = ueberstimmungszeileColor;
                }
                connectedListView.EnsureVisible(currentIndex);

                pIndex = currentIndex;

                if (!changeSuchRichtung)
                {
                    sIndex++;
                }
                else
                {
                    sIndex--;
                }
            }
        }

        /// <summary>
        /// Clears all row marks, tints the text box and puts the position back at the top with no
        /// previous hit.
        /// </summary>
        public void noMatchFoundBckground()
        {
            clearBckground();
            //Textbox turns Red when nothing is found
            tbSuchtext.BackColor = noMatchColor;
            pIndex = -1;
            sIndex = 0;
        }

        public void clearBckground()
        {
            // Repaints every subitem of every row with bckgroundColor and drops selection and
            // focus, so no row is left marked; an empty list is left unchanged.
            if (connectedListView.Items.Count != 0)
            {
                for (var i = 0; i < connectedListView.Items.Count; i++)
                {
                    var currentItem = (connectedListView.Items[i]) as ListViewItem;
                    for (var j = 0; j < currentItem.SubItems.Count; j++)
                    {
                        currentItem.SubItems[j].BackColor = bckgroundColor;
                    }

                    connectedListView.Items[i].Selected = false;
                    connectedListView.Items[i].Focused = false;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one row has all of its subitems in the hit colour; a row that is
        /// only partly coloured does not count.
        /// </summary>
        public bool searchIfBackgroudIsHighlighted()
        {
            bool isHighlighted = false;
            if (connectedListView.Items.Count != 0)
            {
                for (var i = 0; i < connectedListView.Items.Count; i++)
                {
                    var currentItem = (connectedListView.Items[i]) as ListViewItem;
                    int cnt = 0;
                    for (var j = 0; j < currentItem.SubItems.Count; j++)
                    {
                        if (currentItem.SubItems[j].BackColor == ueberstimmungszeileColor)
                        {
                            cnt++;
                        }
                    }

                    if (cnt == currentItem.SubItems.Count)
                    {
                        isHighlighted = true;
                        break;
                    }
                }
            }

            return isHighlighted;
        }

        /// <summary>
        /// Both helpers index Items directly, so index must lie inside the list; with no list view
        /// connected they do nothing.
        /// </summary>
        public void defocusDeselectItem(int index)
        {
            if (connectedListView != null)
            {
                connectedListView.Items[index].Focused = false;
                connectedListView.Items[index].Selected = false;
            }
        }

        public void focusSelectItem(int index)
        {
            if (connectedListView != null)
            {
                connectedListView.Items[index].Focused = true;
                connectedListView.Items[index].Selected = true;
            }
        }

        /// <summary>
        /// Called at the start of each search to undo a no-match tint from an earlier search.
        /// </summary>
        public void beginSuchBckground()
        {
            //Make sure to have the original color of the textbox
            tbSuchtext.BackColor = Color.Empty;
        }

        /// <summary>
        /// Restores the state that OnClosed saved with backupValues, reading both arrays in the
        /// same order. Without a list view it uses the current contents of recoverIndexes and
        /// recoverConditions. On first use those hold -1, -1 and all false, which also sets bypass
        /// to false.
        /// </summary>
        public void RecoverAllValues()
        {
            if (connectedListView != null)
            {
                recoverIndexes = connectedListView.RecoverIndexes;
                recoverConditions = connectedListView.RecoverConditions;
                pText = connectedListView.RecoverText;
                bckgroundColor = connectedListView.RecoverBackgroundColor;
            }

            sIndex = recoverIndexes[0];
            pIndex = recoverIndexes[1];

            changeDirection = recoverConditions[0];
            wortGefunden = recoverConditions[1];
            reInit = recoverConditions[2];
            bypass = recoverConditions[3];
            fensterWasClosed = recoverConditions[4];
        }

        #region Funktionsereignisse

        private void OnCustomizedContextMenu(object sender, MouseEventArgs e)
        {
            // The enabled states are refreshed just before showing, so they match the current
            // selection and clipboard.
            if (e.Button == MouseButtons.Right && cm != null)
            {
                updateCustomCM();
                cm.CustomCM.Show(this.tbSuchtext, new Point(e.X, e.Y));
            }
        }

        private void SucheInListViewAdvanced_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The strip opens one pixel right of and below the click point.
                rightClickMenuStrip.Show(this, new Point(e.X + 1, e.Y + 1));
            }
        }

        protected void OnContentChanged(object sender, EventArgs e)
        {
            // Only edits made while the text box has focus refresh the menu, and only when the box
            // is editable and has a context menu.
            if (((Control)(sender)).Focused)
            {
                if (!tbSuchtext.Protected && tbSuchtext.ContextMenu != null)
                {
                    updateCustomCM();
                }
            }
        }

        private void tbSuchtext_ContextMenu_Popup(object sender, EventArgs e)
        {
            // Each time the menu opens it is rebuilt. Every existing entry gets its Enabled state,
            // then Vorwärts, Rückwärts and Schließen entries bound to the button handlers are
            // appended, and the result replaces the text box's context menu and is wrapped in cm.
            cm = new customContextMenu(tbSuchtext.ContextMenu);

            // Responsible for hiding the Copy, Paste, Cut, Undo, SelectAll and Delete Options when there's no Text in the TextBox
            List<MenuItem> tempMenuItems = new List<MenuItem>();

            foreach (MenuItem item in cm)
            {
                // Entries are recognised by translated caption. Copy, cut and delete need a
                // selection, paste needs text on the clipboard, select-all is offered only when
                // nothing is selected, and undo follows CanUndo.
                if (item.Text == Sprachtools.Translate("Kopieren"))
                {
                    item.Enabled = tbSuchtext.SelectedText.Length == 0 ? false : true;
                }
                else if (item.Text == Sprachtools.Translate("Ausschneiden"))
                {
                    item.Enabled = tbSuchtext.SelectedText.Length == 0 ? false : true;
                }
                else if (item.Text == Sprachtools.Translate("Löschen"))
                {
                    item.Enabled = tbSuchtext.SelectedText.Length == 0 ? false : true;
                }
                else if (item.Text == Sprachtools.Translate("Einfügen"))
                {
                    item.Enabled = Clipboard.ContainsText() ? true : false;
                }
                else if (item.Text == Sprachtools.Translate("Alle auswählen"))
                {
                    item.Enabled = tbSuchtext.SelectedText.Length == 0 ? true : false;
                }
                else if (item.Text == Sprachtools.Translate("Rückgängig"))
                {
                    item.Enabled = tbSuchtext.CanUndo ? true : false;
                }
                tempMenuItems.Add(item);
            }

            MenuItem vorwärts = new MenuItem(Sprachtools.Translate("Vorwärts"), buSuchenWeiter_Click);
            MenuItem rückwärts = new MenuItem(Sprachtools.Translate("Rückwärts"), buSuchenZurueck_Click);
            MenuItem schließen = new MenuItem(Sprachtools.Translate("Schließen"), buSchliessen_Click);

            //Check if something is in the textbox first (dont process the logic if there's nothing) 
            if (tbSuchtext.TextLength == 0)
            {
                vorwärts.Enabled = false;
                rückwärts.Enabled = false;
            }

            tempMenuItems.Add(vorwärts);
            tempMenuItems.Add(rückwärts);
            tempMenuItems.Add(schließen);

            tbSuchtext.ContextMenu = new ContextMenu(tempMenuItems.ToArray());

            //Activate it for replacement
            cm = new customContextMenu(tbSuchtext.ContextMenu);
            tbSuchtext.RefreshCustomizedCM(cm.CustomCM);
        }

        private void updateCustomCM()
        {
            //Update your custom context menu so that copy, paste and all the other commands will be active again
            if (cm != null)
            {
                foreach (MenuItem item in cm)
                {
                    if (item.Text == Sprachtools.Translate("Kopieren"))
                    {
                        item.Enabled = tbSuchtext.SelectedText.Length == 0 ? false : true;
                    }
                    else if (item.Text == Sprachtools.Translate("Ausschneiden"))
                    {
                        item.Enabled = tbSuchtext.SelectedText.Length == 0 ? false : true;
                    }
                    else if (item.Text == Sprachtools.Translate("Löschen"))
                    {
                        item.Enabled = tbSuchtext.SelectedText.Length == 0 ? false : true;
                    }
                    else if (item.Text == Sprachtools.Translate("Einfügen"))
                    {
                        item.Enabled = Clipboard.ContainsText() ? true : false;
                    }
                    else if (item.Text == Sprachtools.Translate("Alle auswählen"))
                    {
                        item.Enabled = tbSuchtext.SelectedText.Length == 0 ? true : false;
                    }
                    else if (item.Text == Sprachtools.Translate("Rückgängig"))
                    {
                        item.Enabled = tbSuchtext.CanUndo ? true : false;
                    }
                    else if (item.Text == Sprachtools.Translate("Vorwärts"))
                    {
                        item.Enabled = tbSuchtext.TextLength == 0 ? false : true;
                    }
                    else if (item.Text == Sprachtools.Translate("Rückwärts"))
                    {
                        item.Enabled = tbSuchtext.TextLength == 0 ? false : true;
                    }
                }

                tbSuchtext.ContextMenu = cm.CustomCM;
                tbSuchtext.RefreshCustomizedCM(cm.CustomCM);
            }
        }

        //Advanced
        private void buSuchenWeiter_Click(object sender, System.EventArgs e)
        {
            // Forward search. An empty list shows the no-match state and stops at once.
            if (connectedListView.Items.Count == 0)
            {
                noMatchFoundBckground();
                return;
            }

            // A position at or past the row count restarts at the top. Example: with 4 rows,
            // sIndex 4 becomes sIndex 0 and pIndex -1.
            if (sIndex >= connectedListView.Items.Count || pIndex >= connectedListView.Items.Count)
            {
                pIndex = -1;
                sIndex = 0;
            }

            connectedListView.Focus();
            beginSuchBckground();
            // A blank or whitespace-only text runs no search; only the focus handling at the end
            // happens.
            if ((this.tbSuchtext.Text.Trim() != ""))
            {
                if (pText != tbSuchtext.Text.Trim()) // new search text or after reinitalize search 
                {
                    clearBckground();

                    //Now, make sure its not your initial search
                    pText = tbSuchtext.Text.Trim();

                    // When the old search had a position, AdvWeitersuchen is raised once with the
                    // new text before the main raise below. The flags are copied first so this
                    // probe can be undone.
                    if (sIndex != 0 && pIndex != -1) //A previous search position exists
                    {
                        int[] temp = new int[] { pIndex, sIndex };
                        var conditions = new bool[] { changeDirection, wortGefunden, reInit, bypass, fensterWasClosed };

                        if (AdvWeitersuchen != null)
                        {
                            AdvWeitersuchen(this, EventArgs.Empty);
                            // After a probe hit, sIndex and pIndex each move one row back: sIndex
                            // not below 0, and pIndex becomes -1 if it was the last row. Example:
                            // 6 rows with sIndex 3 and pIndex 5 become sIndex 2 and pIndex -1.
                            if (wortGefunden)
                            {
                                wortGefunden = conditions[1];
                                restartSearch = conditions[2];
                                sIndex = sIndex - 1;
                                if (sIndex == -1)
                                {
                                    sIndex = 0;
                                }

                                if (pIndex == connectedListView.Items.Count - 1)
                                {
                                    pIndex = -1;
                                }
                                else
                                {
                                    pIndex = pIndex - 1;
                                }
                            }
                            else
                            {//We want to be sure that everything is reinitalized
                                // Without a probe hit, the flags and the old sIndex are restored
                                // and the previous hit is dropped.
                                wortGefunden = conditions[1];
                                restartSearch = conditions[2];
                                sIndex = temp[1];
                                pIndex = -1;
                                reInit = false;
                            }
                        }
                    }

                    // A new text skips the direction switch below for this click.
                    bypass = true;
                }

                // Switching from backward to forward restarts one row after the last hit and wraps
                // past the end to row 0. Example: with 5 rows, pIndex 4 gives sIndex 5, which
                // becomes 0. The -1 check only fires when pIndex was -2.
                if (changeSuchRichtung && !bypass)
                {
                    sIndex = pIndex;
                    sIndex++;
                    if (sIndex == connectedListView.Items.Count)
                    {
                        sIndex = 0;
                    }
                    if (sIndex == -1)
                    {
                        sIndex = pIndex;
                    }
                }

                // Later clicks in the same direction keep the sIndex that deselectPreviousZeile
                // left.
                bypass = false;
                changeSuchRichtung = false;

                if (AdvWeitersuchen != null) // Gefunden!
                {
                    // The subscriber does the matching and reports through the properties; the
                    // branches below only react to the values it leaves.
                    AdvWeitersuchen(this, EventArgs.Empty);

                    //Advanced
                    if (restartSearch && pIndex != -1)
                    {// neue suche in Liste: Doppeltes Ereignis abfangen

                        deselectPreviousZeile(sIndex);
                    }
                    else if (wortGefunden)
                    {
                        if (pIndex == -1)//Begin Search
                        {
                            // On the first hit pIndex is set to the hit itself, so
                            // deselectPreviousZeile has a valid row to restore before it colours
                            // the same row.
                            pIndex = sIndex;
                        }

                        // sIndex may equal Count here. deselectPreviousZeile is only called for
                        // an index inside Items.
                        if (sIndex < connectedListView.Items.Count) //Gehört zur alten Suchmethode
                        {
                            deselectPreviousZeile(sIndex);
                            // After highlighting, focus goes to the form that holds the list view,
                            // if there is one.
                            var old = connectedListView.FindForm();
                            if (old != null) old.Focus();
                        }
                    }
                    else
                    {//more than 1 SearchText
                        // No hit reported: with pIndex -1 this ends in the no-match state.
                        deselectPreviousZeile(sIndex);
                    }

                    // The found flag is reset after every pass, so each click depends on a fresh
                    // report from the subscriber.
                    wortGefunden = false;
                }
            }

            buSuchenWeiter.Focus();
        }

        /// <summary>
        /// Backward search, mirroring the forward path with its own rules. Indexes are reset only
        /// when strictly above the row count, and a new text always restarts at row 0 without a
        /// probe search.
        /// </summary>
        private void buSuchenZurueck_Click(object sender, System.EventArgs e)
        {
            // Stops the forward button from acting as the default button while searching backward.
            buSuchenWeiter.NotifyDefault(false);

            // A saved close flag is cleared once the list still shows a fully highlighted row.
            if (searchIfBackgroudIsHighlighted() && fensterWasClosed)
            {
                this.SuspendLayout();
                fensterWasClosed = false;
                this.ResumeLayout();
            }

            if (connectedListView.Items.Count == 0)
            {
                noMatchFoundBckground();
                return;
            }

            if (sIndex > connectedListView.Items.Count || pIndex > connectedListView.Items.Count)
            {
                pIndex = -1;
                sIndex = 0;
            }

            try
            {
                // A failure to focus the list is shown as a message and the search continues.
                connectedListView.Focus();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }

            beginSuchBckground();

            if ((this.tbSuchtext.Text.Trim() != ""))
            {
                if (pText != tbSuchtext.Text.Trim()) // new search text
                {
                    clearBckground();

                    //zur Sicherheit neuer Cut oder delete
                    pText = tbSuchtext.Text.Trim();
                    // Because bypass is set here, the direction switch below is skipped on this
                    // first pass, and changeSuchRichtung keeps its value.
                    sIndex = 0;
                    pIndex = -1;
                    reInit = false;
                    bypass = true;
                }

                // Switching from forward to backward starts one row above the last hit and wraps
                // from -1 to the last row. Example: with 5 rows, pIndex 0 gives sIndex -1, which
                // becomes 4.
                if (!changeSuchRichtung && !bypass)
                {
                    changeSuchRichtung = true;
                    sIndex = pIndex;
                    sIndex--;
                    if (sIndex == -1)
                    {
                        sIndex = connectedListView.Items.Count - 1;
                    }
                }

                bypass = false;

                if (AdvWeitersuchen != null) // Gefunden!
                {
                    AdvWeitersuchen(this, EventArgs.Empty);

                    //Advanced
                    if (restartSearch && pIndex != -1)
                    {// neue suche in Liste: Doppeltes Ereignis abfangen
                        deselectPreviousZeile(sIndex);
                    }
                    else
                    {
                        if (wortGefunden)
                        {
                            if (pIndex == -1) //Erster Begin Suche
                            {
                                pIndex = sIndex;
                            }

                            if (sIndex <= connectedListView.Items.Count)
                            {
                                deselectPreviousZeile(sIndex);
                                var old = connectedListView.FindForm();
                                if (old != null) old.Focus();
                            }
                        }
                        else if (reInit)
                        {
                            // The first branch failed, so reInit being true here means pIndex is
                            // -1, and deselectPreviousZeile shows the no-match state.
                            deselectPreviousZeile(sIndex);
                        }
                        wortGefunden = false;
                    }
                }
            }

            //Focus back on the dialog
            this.Focus();
        }

        private void cbRichtung_CheckedChanged(object sender, System.EventArgs e)
        {
            // Flips the search direction flag each time it is called.
            if (!changeSuchRichtung)
            {
                changeSuchRichtung = true;
            }
            else
            {
                changeSuchRichtung = false;
            }
        }

        private void tbSuchtext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the text box runs the forward search.
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                buSuchenWeiter.PerformClick();
            }
        }

        private void buSuchenWeiter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                buSuchenWeiter.PerformClick();
            }

            //If not focused, focus the dialog and the suchvorwärts button
            if (!this.Focused)
            {
                this.Focus();
                buSuchenWeiter.Focus();
            }
        }

        private void buSuchenZurueck_KeyDown(object sender, KeyEventArgs e)
        {
            // LButton (1), MButton (4) and Back (8) combine to 13, the value of Keys.Return, so
            // together with Control this matches Ctrl+Enter.
            if (e.KeyData == (System.Windows.Forms.Keys.LButton |
                              System.Windows.Forms.Keys.MButton |
                              System.Windows.Forms.Keys.Back |
                              System.Windows.Forms.Keys.Control))
            {
                buSuchenZurueck.PerformClick();
            }

            // After any key on the backward button, that button keeps focus and the forward button
            // stops acting as default.
            buSuchenWeiter.NotifyDefault(false);
            buSuchenZurueck.Focus();
        }

        #endregion

        #region Interfacesteuerung
        private void buSchliessen_Click(object sender, System.EventArgs e)
        {
            // The close button and the strip entry both go through Close, so OnClosed saves the
            // state either way.
            Close();
        }

        private void schließenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rückwärtsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Strip entries reuse the button click handlers through PerformClick.
            buSuchenZurueck.PerformClick();
        }

        private void vorwärtsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buSuchenWeiter.PerformClick();

            //If not focused, focus the dialog and the suchvorwärts button
            if (!this.Focused)
            {
                this.Focus();
                buSuchenWeiter.Focus();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // The closed flag is set before saving, so the stored state carries it. The state is
            // then handed to the list view in the order RecoverAllValues reads it back, and the
            // dialog's own position is reset to the top.
            fensterWasClosed = true;

            if (connectedListView != null)
            {
                connectedListView.backupValues(sIndex, pIndex, changeDirection, wortGefunden, reInit, bypass, fensterWasClosed, pText, bckgroundColor);
            }

            sIndex = 0;
            pIndex = -1;
            reInit = false;
            bypass = true;

            base.OnClosed(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the dialog and is consumed, so it does not reach the base class.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            //Strg+Enter um zwischen den beiden Buttons zu wechseln (+ Focus)
            if (keyData == (Keys.LButton |
                            Keys.MButton |
                            Keys.Back |
                            Keys.Control))
            {
                // Ctrl+Enter moves focus between the two search buttons. The key is not consumed
                // here and still goes on to the base class.
                if (buSuchenZurueck.Focused)
                {
                    buSuchenWeiter.Focus();
                }
                else
                {
                    buSuchenZurueck.Focus();
                    buSuchenWeiter.NotifyDefault(false);
                }
            }

            if (keyData == Keys.Return) //Press Enter to be able to confirm whatever is highlighted
            {
                // Enter runs the forward search whichever of the two search buttons has focus.
                if (buSuchenZurueck.Focused)
                {
                    buSuchenWeiter.PerformClick();
                }
                else if (buSuchenWeiter.Focused)
                {
                    buSuchenWeiter.PerformClick();
                }
            }

            // Every key except Escape also reaches the base handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Vom Designer generierter Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container and the components it owns, which include the
            // right-click strip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buSuchenWeiter = new WindowsControlLibrary.BaseControls.FenvitoButton();
            this.buSchliessen = new WindowsControlLibrary.BaseControls.FenvitoButton();
            this.fenvitoLabel2 = new WindowsControlLibrary.BaseControls.FenvitoLabel();
            this.tbSuchtext = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
            this.buSuchenZurueck = new WindowsControlLibrary.BaseControls.FenvitoButton();
            this.rightClickMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.vorwärtsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rückwärtsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schließenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightClickMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // buSuchenWeiter
            // 
            this.buSuchenWeiter.Location = new System.Drawing.Point(177, 36);
            this.buSuchenWeiter.Name = "buSuchenWeiter";
            this.buSuchenWeiter.Size = new System.Drawing.Size(92, 23);
            this.buSuchenWeiter.TabIndex = 3;
            this.buSuchenWeiter.Text = "Vorwärts";
            this.buSuchenWeiter.UseVisualStyleBackColor = true;
            this.buSuchenWeiter.Click += new System.EventHandler(this.buSuchenWeiter_Click);
            // 
            // buSchliessen
            // 
            this.buSchliessen.Location = new System.Drawing.Point(275, 36);
            this.buSchliessen.Name = "buSchliessen";
            this.buSchliessen.Size = new System.Drawing.Size(83, 23);
            this.buSchliessen.TabIndex = 5;
            this.buSchliessen.Text = "Schließen";
            this.buSchliessen.UseVisualStyleBackColor = true;
            this.buSchliessen.Click += new System.EventHandler(this.buSchliessen_Click);
            // 
            // fenvitoLabel2
            // 
            this.fenvitoLabel2.AutoSize = true;
            this.fenvitoLabel2.Location = new System.Drawing.Point(12, 12);
            this.fenvitoLabel2.Name = "fenvitoLabel2";
            this.fenvitoLabel2.Size = new System.Drawing.Size(52, 15);
            this.fenvitoLabel2.TabIndex = 6;
            this.fenvitoLabel2.Text = "Suchen:";
            this.fenvitoLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSuchtext
            // 
            this.tbSuchtext.Location = new System.Drawing.Point(81, 9);
            this.tbSuchtext.MaxLength = 32767;
            this.tbSuchtext.Name = "tbSuchtext";
            this.tbSuchtext.Size = new System.Drawing.Size(277, 21);
            this.tbSuchtext.TabIndex = 2;
            // 
            // buSuchenZurueck
            // 
            this.buSuchenZurueck.Location = new System.Drawing.Point(81, 36);
            this.buSuchenZurueck.Name = "buSuchenZurueck";
            this.buSuchenZurueck.Size = new System.Drawing.Size(90, 23);
            this.buSuchenZurueck.TabIndex = 7;
            this.buSuchenZurueck.Text = "Rückwärts";
            this.buSuchenZurueck.UseVisualStyleBackColor = true;
            this.buSuchenZurueck.Click += new System.EventHandler(this.buSuchenZurueck_Click);
            // 
            // rightClickMenuStrip
            // 
            this.rightClickMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vorwärtsToolStripMenuItem,
            this.rückwärtsToolStripMenuItem,
            this.schließenToolStripMenuItem});
            this.rightClickMenuStrip.Name = "rightClickMenuStrip";
            this.rightClickMenuStrip.Size = new System.Drawing.Size(153, 92);
            // 
            // vorwärtsToolStripMenuItem
            // 
            this.vorwärtsToolStripMenuItem.Name = "vorwärtsToolStripMenuItem";
            this.vorwärtsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.vorwärtsToolStripMenuItem.Text = "Vorwärts";
            this.vorwärtsToolStripMenuItem.Click += new System.EventHandler(this.vorwärtsToolStripMenuItem_Click);
            // 
            // rückwärtsToolStripMenuItem
            // 
            this.rückwärtsToolStripMenuItem.Name = "rückwärtsToolStripMenuItem";
            this.rückwärtsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.rückwärtsToolStripMenuItem.Text = "Rückwärts";
            this.rückwärtsToolStripMenuItem.Click += new System.EventHandler(this.rückwärtsToolStripMenuItem_Click);
            // 
            // schließenToolStripMenuItem
            // 
            this.schließenToolStripMenuItem.Name = "schließenToolStripMenuItem";
            this.schließenToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.schließenToolStripMenuItem.Text = "Schließen";
            this.schließenToolStripMenuItem.Click += new System.EventHandler(this.schließenToolStripMenuItem_Click);
            // 
            // SucheInListViewAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 67);
            this.Controls.Add(this.buSuchenZurueck);
            this.Controls.Add(this.tbSuchtext);
            this.Controls.Add(this.fenvitoLabel2);
            this.Controls.Add(this.buSchliessen);
            this.Controls.Add(this.buSuchenWeiter);
            this.Name = "SucheInListViewAdvanced";
            this.Text = "Positionssuche";
            this.rightClickMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
