/*
 * Keeps each user's menu permissions as an ordered list of menu item paths plus a bit array, where
 * bit i belongs to list entry i. The constructor loads the template version and the packed bits,
 * then expands the stored list. BuildTree and PrepareMenu walk a live menu, look up each item's
 * path and apply its bit as a checkbox or as visibility. BuildMenuList writes the menu back into
 * the stored nested form, and Save writes the bits. The walks share curr_path, so only one may run
 * at a time.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Benutzerverwaltung
{
	public class MenuVerwaltung
	{
		//Benutzer und Datenbankverbindung
		private User user;
		private DB_Connection dbConn;

		//Pfadstring für BuildMenu
		private string curr_path = "";

		//Bool für Indikator, ob Liste +- geändert werden muss (z.B. in Build löschen)
		private bool bNeedRebuild = false;

		//ID der Template-Version
		private int versID;

		//Menü und Items
		internal ArrayList menu_list;

		internal byte[] byteArray;
		/// <summary>
		/// Bit i is the state of menu_list[i]; byteArray holds the same bits packed eight per byte,
		/// as stored in MenuBitArray.
		/// </summary>
		internal BitArray ba;

		public MenuVerwaltung(User user)
		{
			this.user = user;
			dbConn = user.Datenbankverbindung;
			using(DataReaderEx reader = dbConn.getResultReaderEx(
				"SELECT MenuVersID,MenuBitArray FROM " + user.table + " WHERE UserID=" + user.UserID))
			{
				if(reader != null)
				{
					int i = 0;
					if(reader.Read())
					{
						versID = reader.GetInt32(0);
						// GetBytes with a null buffer returns the blob length, which sizes
						// byteArray before the second call reads the data.
						i = Convert.ToInt32(reader.GetBytes(1, 0, null, 0, 0));
						byteArray = new byte[i];
						reader.GetBytes(1, 0, byteArray, 0, i);
						ba = new BitArray(byteArray);
					}
					// With no row or an empty blob, menu_list stays null until InitMenuList
					// creates it.
					if(i > 0)
					{
						menu_list = new ArrayList(i);
						Load_ExpandMenuList(versID);
					}
				}
			}
		}

		#region Properties

		public ArrayList MenüListe
		{
			get
			{
				return menu_list;
			}
		}

		public int ID
		{
			get
			{
				return versID;
			}
			set
			{
				versID = value;
			}
		}

		#endregion


		/// <summary>
		/// Items found in the list get their index as Tag and their bit as check state. Unknown
		/// items get counter (-1) and flag a rebuild.
		/// </summary>
		public void BuildTree(Menu.MenuItemCollection mic, TreeView treeView)
		{
			TreeNode tn;
			foreach(MenuItem mi in mic)
			{
				curr_path = mi.Text;
				tn = new TreeNode(mi.Text);
				int id = menu_list.IndexOf(curr_path);
				if(id > -1)
				{
					tn.Checked = ba[id];
					tn.Tag = id;
				}
				else
				{
					tn.Tag = counter;
					bNeedRebuild = true;
				}
				treeView.Nodes.Add(tn);
				if(mi.MenuItems.Count > 0)
					BuildTree_1(mi.MenuItems,treeView.Nodes[treeView.Nodes.Count-1]);
			}

		}

		/// <summary>
		/// Separators are skipped. Before descending, the item's text is appended to curr_path, and
		/// the trailing step removes the last segment again. From "Datei", child "Export" makes
		/// "Datei\Export", its children look up "Datei\Export\PDF", and on return the path is
		/// "Datei" again.
		/// </summary>
		private void BuildTree_1(Menu.MenuItemCollection mic,TreeNode tn)
		{
			int id;
			TreeNode tn_sub;
			foreach(MenuItem mi in mic)
				if(mi.Text != "-")
				{
					tn_sub = new TreeNode(mi.Text);
					id = menu_list.IndexOf(curr_path + '\\' + mi.Text);
					if(id > -1)
					{
						tn_sub.Tag = id;
						tn_sub.Checked = ba[id];
					}
					else
					{
						tn_sub.Tag = counter;
						bNeedRebuild = true;
					}
					tn.Nodes.Add(tn_sub);
					if(mi.MenuItems.Count > 0)
					{
						curr_path += '\\' + mi.Text;
						BuildTree_1(mi.MenuItems,tn.Nodes[tn.Nodes.Count-1]);
					}
				}
			int i = curr_path.LastIndexOf('\\');
			if(i == -1)
				curr_path = "";
			else
				curr_path = curr_path.Remove(i,curr_path.Length-i);
		}

		public void SetTree(TreeView tv,bool bChecked)
		{
				foreach(TreeNode tn in tv.Nodes)
				{
					tn.Checked = bChecked;
					if(tn.Nodes.Count > 0)
						SetTree_1(tn,bChecked);
				}
		}
		private void SetTree_1(TreeNode tn1,bool bChecked)
		{
				foreach(TreeNode tn in tn1.Nodes)
				{
					tn.Checked = bChecked;
					if(tn.Nodes.Count > 0)
						SetTree_1(tn,bChecked);
				}
		}


		/// <summary>
		/// This class only ever sets the rebuild flag to true, so the result reports any lookup
		/// miss since construction.
		/// </summary>
		public bool PrepareMenu(Menu.MenuItemCollection mic,bool bDefault)
		{
			int id;
			foreach(MenuItem mi in mic)
			{
				curr_path = mi.Text;
				id = menu_list.IndexOf(curr_path);
				if(id > -1)
					mi.Visible = ba[id];
				else
				{
					mi.Visible = bDefault;
					bNeedRebuild = true;
				}
				if(mi.MenuItems.Count > 0)
					PrepareMenu_1(mi.MenuItems,bDefault);
			}
			return bNeedRebuild;
		}
		/// <summary>
		/// A separator is hidden when no visible item came before it in the submenu or since the
		/// previous separator. A separator after a visible item keeps its visibility and restarts
		/// the check: for "-", hidden A, "-", visible B, "-", only the last one is left as is.
		/// </summary>
		private void PrepareMenu_1(Menu.MenuItemCollection mic,bool bDefault)
		{
			int id;
			bool bHide = true;
			foreach(MenuItem mi in mic)
			{
				if(mi.Text == "-")
				{
					if(bHide)
					{
						mi.Visible = false;
					}
					else
					{
						bHide = true;
					}
				}
				else
				{
					id = menu_list.IndexOf(curr_path + '\\' + mi.Text);
					if(id > -1)
						mi.Visible = ba[id];
					else
					{
						mi.Visible = bDefault;
						bNeedRebuild = true;
					}
					if(mi.Visible)
						bHide = false;
					if(mi.MenuItems.Count > 0)
					{
						curr_path += '\\' + mi.Text;
						PrepareMenu_1(mi.MenuItems,bDefault);
					}
				}
			}
			int i = curr_path.LastIndexOf('\\');
			if(i == -1)
				curr_path = "";
			else
				curr_path = curr_path.Remove(i,curr_path.Length-i);
		}


		/// <summary>
		/// Produces the stored encoding, not paths: a parent gets "&gt;" before its children, and
		/// the last child gets one "&lt;" per closed level. Datei holding Öffnen and Export holding
		/// PDF gives "Datei&gt;", "Öffnen", "Export&gt;", "PDF&lt;&lt;". With bSave the entries are
		/// joined by newlines and inserted into Menuliste; otherwise 0 is returned.
		/// </summary>
		public int BuildMenuList(Menu.MenuItemCollection mic,bool bSave)
		{
			menu_list.Clear();
			foreach(MenuItem mi in mic)
			{
				menu_list.Add(mi.Text);
				if(mi.MenuItems.Count > 0)
					BuildMenuList_1(mi.MenuItems);
			}
			if(bSave)
			{
				string menu_list_string = "";
				foreach(string tmp in menu_list)
					menu_list_string += tmp + '\n';
				menu_list_string = menu_list_string.TrimEnd('\n');
				return dbConn.InsertValues_ID("Menuliste",new Parameter("Liste",menu_list_string));
			}
			return 0;
		}

		private void BuildMenuList_1(Menu.MenuItemCollection mic)
		{
			menu_list[menu_list.Count-1] = menu_list[menu_list.Count-1].ToString() + ">";
			foreach(MenuItem mi in mic)
				if(mi.Text != "-")
				{
					menu_list.Add(mi.Text);
					if(mi.MenuItems.Count > 0)
					{
						curr_path += '\\' + mi.Text;
						BuildMenuList_1(mi.MenuItems);
					}
				}
			menu_list[menu_list.Count-1] = menu_list[menu_list.Count-1].ToString() + "<";
		}

		public bool Load_ExpandMenuList(int ID)
		{
			menu_list.Clear();
			string sql = "SELECT Liste FROM Menuliste WHERE MenuVersID=" + ID;
			string sql_res = dbConn.gettext(sql);
			if(sql_res == null)
				return false;
			string[] arr = sql_res.Split('\n');
			ExpandMenuList(arr);
			return true;
		}
		/// <summary>
		/// str_push holds the current parent prefix: "&gt;" pushes the name and each trailing
		/// "&lt;" pops one segment. "Datei&gt;", "Öffnen", "Export&gt;", "PDF&lt;&lt;" become
		/// Datei, Datei\Öffnen, Datei\Export, Datei\Export\PDF, leaving the prefix empty. Markers
		/// count only after the first character.
		/// </summary>
		private bool ExpandMenuList(string[] sl)
		{
			menu_list.Clear();
			string tmp = "";
			string str_push = "";
			foreach (string str in sl)
			{
				tmp = str.TrimEnd('>','<');
				if (str_push == "")
					menu_list.Add(tmp);
				else
					menu_list.Add(str_push + '\\' + tmp);

				if (str.LastIndexOf('>') > 0)
				{
					//Wenn > an Stelle > 0 vorhanden ist 
					if (str_push == "")
						str_push = tmp;
					else
						str_push += '\\' + tmp;
				}
				else if (str.LastIndexOf('<') > 0)
				{
					//Wenn < an Stelle > 0 vorhanden ist 
					tmp = str;
					while (tmp.LastIndexOf('<') > 0)
					{
						//Solange < in str vorhanden ist
						tmp = tmp.Remove(tmp.Length - 1, 1);
						int i = str_push.LastIndexOf('\\');
						if (i == -1)
							str_push = "";
						else
							str_push = str_push.Remove(i, str_push.Length - i);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Expansion keeps the entry count, so 13 items need (13+7)/8 = 2 bytes. Every bit starts
		/// as bChecked.
		/// </summary>
		public void InitMenuList(Menu.MenuItemCollection mic,bool bChecked)
		{
			menu_list = new ArrayList(128);
			BuildMenuList(mic,false);
			byteArray = new byte[(menu_list.Count + 7) / 8];
			string[] tl = new string[menu_list.Count];
			menu_list.CopyTo(tl);
			ExpandMenuList(tl);
			ba = new BitArray(menu_list.Count,bChecked);
		}
		/// <summary>
		/// Requires menu_list and ba to be loaded. Each new path takes the bit of the same path in
		/// the old list; new paths and indexes beyond ba start unchecked.
		/// </summary>
		public void ConvertMenuList(Menu.MenuItemCollection mic)
		{
			ArrayList old_menu_list = new ArrayList(menu_list);
			BuildMenuList(mic, false);
			string[] result = new string[menu_list.Count];
			int cnt = 0;
			foreach (string str in menu_list)
			{
				result[cnt] = str;
				cnt++;
			}
			ExpandMenuList(result);
			BitArray new_ba = new BitArray(menu_list.Count);
			for (cnt = 0; cnt < menu_list.Count; cnt++)
			{
				int old_index = old_menu_list.IndexOf(menu_list[cnt]);
				if (old_index > -1 && old_index < ba.Length) new_ba[cnt] = ba[old_index];
			}
			ba = new_ba;
			byteArray = new byte[(menu_list.Count + 7) / 8];
		}


		/// <summary>
		/// Writes to selUser's row, which need not be the loaded user. On failure the transaction
		/// is rolled back and the exception rethrown.
		/// </summary>
		public void Save(User selUser)
		{
			ba.CopyTo(byteArray,0);
			try
			{
				dbConn.BeginTransaction();
				dbConn.UpdateValues("User","UserID="+selUser.UserID,
					new Parameter("MenuVersID",versID),
					new Parameter("MenuBitArray",byteArray));
				dbConn.Commit();
			}
			catch(Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}
		}
		int counter = -1;
	}
}
