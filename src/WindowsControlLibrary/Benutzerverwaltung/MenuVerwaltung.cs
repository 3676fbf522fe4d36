/*
 * Keeps a per-user mask of visible menu entries, with bit i of ba belonging to the entry
 * menu_list[i]. The constructor loads the user's menu version and bit bytes, then expands the
 * stored menu text for that version into backslash paths such as "File\Open". BuildMenuList
 * flattens a live WinForms menu into an encoded list that marks nesting with '>' and '<', and
 * ExpandMenuList turns such a list into paths. BuildTree and PrepareMenu look up each item's path
 * to set a checkbox or visibility, sharing curr_path across their recursion. Save writes ba back
 * to the user row.
 */
#nullable disable
using DatabaseLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    public class MenuVerwaltung
    {
        //muss die gesamte Menueliste auf der UI seite mit anzeigen
        //ausserdem soll zumindest angezeigt werden, ob einige Item's deaktiviert werden müssen
        // diese Informationen werden dann im User Objekt gespeichert
        //welches dann auch in der Datenbank gespeichert wird

        private User user;
        private DB_Connection dbConn;
        internal List<string> menu_list;

        /// <summary>
        /// Bit i is the visibility of menu_list[i]; both must stay the same length and order.
        /// </summary>
        internal BitArray ba;
        private bool bNeedRebuild;
        internal byte[] byteArray;
        /// <summary>
        /// Identifies the stored menu text the bits refer to; Save writes it back with the bits.
        /// </summary>
        private int versID;
        private string curr_path;
        /// <summary>
        /// Tag value for tree nodes whose path is not in menu_list.
        /// </summary>
        private int counter = -1;

        /// <summary>
        /// If the user row has no bytes, menu_list and ba stay null, so InitMenuList must run
        /// before the other methods are used.
        /// </summary>
        public MenuVerwaltung(User User)
        {
            user = User;
            dbConn = user.Datenbankverbindung;

            //Versions-ID
            DataReaderEx dre = dbConn.getResultReaderEx("SELECT MenuVersID,MenuBitArray FROM " + user.table +
                                                        " WHERE UserID=" + user.UserID.ToString());
            try
            {
                if (dre != null)
                {
                    //hier müssen die Rechte für das Usermenü gelesen und das BitArray erstellt werden
                    int ByteArray = 0;
                    if (dre.Read())
                    {
                        versID = dre.GetInt32(0);
                        // GetBytes with a null buffer returns the column length in bytes, which
                        // sizes the buffer filled next.
                        ByteArray = Convert.ToInt32(dre.GetBytes(1, 0, null, 0, 0));
                        byteArray = new byte[ByteArray];
                        dre.GetBytes(1, 0, byteArray, 0, ByteArray);
                        ba = new BitArray(byteArray);
                    }

                    if (ByteArray > 0)
                    {
                        // Capacity is only a starting size; Load_ExpandMenuList fills the list
                        // from the stored text.
                        menu_list = new List<string>((int)ByteArray);

                        Load_ExpandMenuList(versID);
                    }
                }
            }
            finally
            {
                dre?.Dispose();
            }
        }

        public List<string> MenüListe => menu_list;

        public int ID
        {
            get => versID;
            set => versID = value;
        }

        /// <summary>
        /// Top-level items are added as plain text and children are encoded by BuildMenuList_1.
        /// Example: File with children Open and Save becomes "File&gt;", "Open", "Save&lt;". When
        /// BSave is true, the encoded list is stored as one newline-joined text and the new id is
        /// returned; otherwise the result is 0.
        /// </summary>
        public int BuildMenuList(Menu.MenuItemCollection MIC, bool BSave)
        {
            menu_list.Clear();
            foreach (MenuItem MI in MIC)
            {
                menu_list.Add(MI.Text);
                // No need to check for separators, they cannot have child items
                if (MI.MenuItems.Count > 0) BuildMenuList_1(MI.MenuItems);
            }

            // neue Menüliste speichern
            if (BSave)
            {
                string strMenuList = "";
                foreach (string strML in menu_list) strMenuList = strMenuList + strML + "\n";
                strMenuList = strMenuList.TrimEnd('\n');

                Parameter[] para = {new Parameter("Liste", strMenuList)};
                return dbConn.InsertValues_ID("Menuliste", para);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Appends '&gt;' to the parent's entry, then adds each non-separator child with its
        /// subtree, then appends '&lt;' to the last entry added. Closes nest, so File &gt; Recent
        /// &gt; A ends in "A&lt;&lt;".
        /// </summary>
        private void BuildMenuList_1(Menu.MenuItemCollection MIC)
        {
            //Erzeugt die stark codierte Menü-Struktur
            menu_list[menu_list.Count - 1] += ">";
            foreach (MenuItem MI in MIC)
            {
                if (MI.Text == "-")
                {
                    continue;
                }

                menu_list.Add(MI.Text);

                if (MI.MenuItems.Count > 0)
                {
                    curr_path = curr_path + "\\" + MI.Text;
                    BuildMenuList_1(MI.MenuItems);
                }
            }

            menu_list[menu_list.Count - 1] += "<";
        }


        public void BuildTree(Menu.MenuItemCollection MIC, TreeView TreeView)
        {
            int iIndex;

            foreach (MenuItem MI in MIC)
            {
                curr_path = MI.Text;
                TreeNode TN = new TreeNode(MI.Text);
                iIndex = menu_list.IndexOf(curr_path);
                if (iIndex > -1)
                {
                    TN.Checked = ba[iIndex];
                    TN.Tag = iIndex;
                }
                else
                {
                    TN.Tag = counter;
                    bNeedRebuild = true;
                }

                TreeView.Nodes.Add(TN);
                if (MI.MenuItems.Count > 0)
                {
                    BuildTree_1(MI.MenuItems, TreeView.Nodes[TreeView.Nodes.Count - 1]);
                }
            }
        }

        private void BuildTree_1(Menu.MenuItemCollection MIC, TreeNode TN)
        {
            int iIndex;
            int deli;

            foreach (MenuItem MI in MIC)
            {
                if (MI.Text == "-")
                {
                    continue;
                }

                TreeNode TN1 = new TreeNode(MI.Text);
                // Sub-items are looked up by their full path, so a renamed or moved item misses
                // the list, gets counter as its Tag and flags a rebuild.
                iIndex = menu_list.IndexOf(curr_path + "\\" + MI.Text);
                if (iIndex > -1)
                {
                    TN1.Tag = iIndex;
                    TN1.Checked = ba[iIndex];
                }
                else
                {
                    TN1.Tag = counter;
                    bNeedRebuild = true;
                }

                TN.Nodes.Add(TN1);
                if (MI.MenuItems.Count > 0)
                {
                    // Extended before recursing; the callee trims the last segment on exit, so
                    // curr_path is restored for the next sibling.
                    curr_path = curr_path + "\\" + MI.Text;
                    BuildTree_1(MI.MenuItems, TN.Nodes[TN.Nodes.Count - 1]);
                }
            }

            // Drops the last path segment; a path without a backslash becomes empty.
            deli = curr_path.LastIndexOf('\\');
            if (deli == -1)
            {
                curr_path = "";
            }
            else
            {
                curr_path = curr_path.Remove(deli, curr_path.Length - deli);
            }
        }

        /// <summary>
        /// Rebuilds menu_list from the live menu and moves each stored bit to its entry's new
        /// position. Entries not in the old list start unset.
        /// </summary>
        public void ConvertMenuList(Menu.MenuItemCollection MIC)
        {
            // Copied first, because BuildMenuList clears menu_list in place.
            List<string> old_menu_list = new List<string>(menu_list);
            BuildMenuList(MIC, false);
            string[] SL = new string[menu_list.Count];
            int i = 0;
            foreach (string str in menu_list)
            {
                SL[i] = str;
                i++;
            }

            // Expands the new encoded list so it can be matched path by path against the old
            // expanded one.
            ExpandMenuList(SL);
            BitArray new_ba = new BitArray(menu_list.Count);
            for (i = 0; i < menu_list.Count; i++)
            {
                int old_index = old_menu_list.IndexOf(menu_list[i]);
                // Each bit follows its path to the new position. The length check guards against
                // an old list longer than ba.
                if (old_index > -1 && old_index < ba.Length) new_ba[i] = ba[old_index];
            }
            ba = new_ba;
            // Resized so that Save's CopyTo fits the new bit count; 10 entries need (10 + 7) / 8 =
            // 2 bytes.
            byteArray = new byte[(menu_list.Count + 7) / 8];
            i = 0;
        }


        /// <summary>
        /// Rebuilds menu_list as full paths from an encoded list; the result is always true.
        /// strDummy holds the current parent path.
        /// </summary>
        private bool ExpandMenuList(string[] SL)
        {
            menu_list.Clear();
            string strText = "";
            string strDummy = "";
            foreach (string str in SL)
            {
                // Strips the nesting marks so only the item text remains.
                strText = str.TrimEnd(new char[] {'>', '<'});
                if (strDummy == "")
                {
                    menu_list.Add(strText);
                }
                else
                {
                    menu_list.Add(strDummy + "\\" + strText);
                }

                // A trailing '>' opens a level, so this item becomes the parent of the entries
                // that follow.
                if (str.LastIndexOf('>') > 0)
                {
                    if (strDummy == "")
                    {
                        strDummy = strText;
                    }
                    else
                    {
                        strDummy = strDummy + "\\" + strText;
                    }
                }
                else if (str.LastIndexOf('<') > 0)
                {
                    strText = str;
                    // Each '<' closes one level by dropping the last segment of the parent path.
                    // Example: "Save<" under "File" adds "File\Save" and resets the parent to
                    // empty.
                    while (strText.LastIndexOf('<') > 0)
                    {
                        // Klammer von >hier< entfernen
                        strText = strText.Remove(strText.Length - 1, 1);
                        int lastSeperator = strDummy.LastIndexOf('\\');
                        if (lastSeperator == -1)
                        {
                            strDummy = "";
                        }
                        else
                        {
                            strDummy = strDummy.Remove(lastSeperator,
                                strDummy.Length - lastSeperator);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Starts over from the live menu with every bit set to BChecked, sizing byteArray for
        /// Save.
        /// </summary>
        public void InitMenuList(Menu.MenuItemCollection MIC, bool BChecked)
        {
            menu_list = new List<string>(128);
            BuildMenuList(MIC, false);
            byteArray = new byte[(menu_list.Count + 7) / 8];
            string[] SL = new string[menu_list.Count];
            menu_list.CopyTo(SL);
            ExpandMenuList(SL);
            ba = new BitArray(menu_list.Count, BChecked);
        }

        public bool Load_ExpandMenuList(int ID)
        {
            menu_list.Clear();
            string SQL = "SELECT Liste FROM Menuliste WHERE MenuVersID=" + ID.ToString();
            string strMenuList = dbConn.gettext(SQL);
            // When no text exists for the version, false is returned and menu_list is left empty.
            if (strMenuList == null) return false;
            string[] SL = strMenuList.Split('\n');
            ExpandMenuList(SL);

            return true;
        }

        /// <summary>
        /// Top-level items are matched by their own text. Items missing from the list get BDefault
        /// and set bNeedRebuild, which this class never resets, so the result stays true for the
        /// life of the instance.
        /// </summary>
        public bool PrepareMenu(Menu.MenuItemCollection MIC, bool BDefault)
        {
            int iIndex;

            foreach (MenuItem MI in MIC)
            {
                curr_path = MI.Text;
                iIndex = menu_list.IndexOf(curr_path);
                if (iIndex > -1)
                {
                    MI.Visible = ba[iIndex];
                }
                else
                {
                    MI.Visible = BDefault;
                    bNeedRebuild = true;
                }

                if (MI.MenuItems.Count > 0)
                {
                    PrepareMenu_1(MI.MenuItems, BDefault);
                }
            }

            return bNeedRebuild;
        }


        private void PrepareMenu_1(Menu.MenuItemCollection MIC, bool BDefault)
        {
            int iIndex;
            int deli;
            // A separator is hidden when no visible item came after the previous separator (or the
            // start of the submenu). After a separator is left alone, the flag is set again so a
            // directly following separator is hidden.
            bool bFirstSeperator = true;

            foreach (MenuItem MI in MIC)
            {
                if (MI.Text == "-")
                {
                    if (bFirstSeperator)
                    {
                        MI.Visible = false;
                    }
                    else
                    {
                        bFirstSeperator = true;
                    }

                    continue;
                }

                iIndex = menu_list.IndexOf(curr_path + "\\" + MI.Text);

                if (iIndex > -1)
                {
                    MI.Visible = ba[iIndex];
                }
                else
                {
                    MI.Visible = BDefault;
                    bNeedRebuild = true;
                }

                // A visible item allows the next separator to stay as it is.
                if (MI.Visible == true)
                {
                    bFirstSeperator = false;
                }

                if (MI.MenuItems.Count > 0)
                {
                    curr_path = curr_path + "\\" + MI.Text;
                    PrepareMenu_1(MI.MenuItems, BDefault);
                }
            }

            deli = curr_path.LastIndexOf('\\');
            if (deli == -1)
            {
                curr_path = "";
            }
            else
            {
                curr_path = curr_path.Remove(deli, curr_path.Length - deli);
            }
        }


        /// <summary>
        /// byteArray must already hold at least ba.Length bits, as set by the constructor,
        /// InitMenuList or ConvertMenuList.
        /// </summary>
        public void Save(User SelUser)
        {
            ba.CopyTo
                (byteArray, 0);

            //bit array beinhaltet die gesetzten Flags
            try
            {
                // The update runs in a transaction; on failure it is rolled back and the exception
                // rethrown.
                dbConn.BeginTransaction();

                dbConn.UpdateValues("User", "UserID=" + SelUser.UserID.ToString(),
                    new Parameter("MenuVersID", versID),
                    new Parameter("MenuBitArray", byteArray));

                dbConn.Commit();
            }
            catch (Exception ee)
            {
                dbConn.Rollback();
                throw ee;
            }
        }

        /// <summary>
        /// Checks or unchecks every node at every depth through SetTree_1.
        /// </summary>
        public void SetTree(TreeView TV, bool BChecked)
        {
            foreach (TreeNode TN in TV.Nodes)
            {
                TN.Checked = BChecked;
                if (TN.Nodes.Count > 0)
                {
                    SetTree_1(TN, BChecked);
                }
            }
        }

        private void SetTree_1(TreeNode TN1, bool BChecked)
        {
            foreach (TreeNode TN in TN1.Nodes)
            {
                TN.Checked = BChecked;
                if (TN.Nodes.Count > 0)
                {
                    SetTree_1(TN, BChecked);
                }
            }
        }
    }
}
