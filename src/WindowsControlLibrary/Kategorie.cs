/*
 * Represents one category node of a nested-set tree stored in the kategorien table. Each node
 * carries lft and rgt bounds, and every node of a tree shares one root value; the root node is the
 * one whose id equals that value. Static loaders build instances straight from query rows: all
 * categories of a type with their depth, categories linked through a join table, and the IDs
 * matching a path string. Instance methods rename a node, delete its subtree, or insert a last
 * child by shifting bounds inside a transaction. The full path is fetched on first access and then
 * cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	public class Kategorie : DatabaseLibrary.IDatabaseRow
	{

		private User user;
		private DB_Connection dbConn;
		private int id;
		private string bezeichnung;
		private string path;

		private int level;
		private int left;
		private int right;
		private int root;
        /// <summary>
        /// A node is the root of its tree exactly when its own id equals the shared root value.
        /// </summary>
        public bool IsRoot
        {
            get
            {
                return this.id == this.root;
            }
        }

        /// \anchor KategorienGetListe
		///<summary>
		///Holt alle Kategorien des angegebenen Typs aus der Datenbank. 
		///</summary>
		///<param name="kategorienTyp">Typ der zu holenden Kategorien</param>
		///<returns>Liste aller Kategorien des Typs samt ihrer Ebene</returns>
		public static IList GetListe(User user, KategorienTyp kategorienTyp)
		{
			// A supplier id of -1 restricts the result to categories that have no supplier.
			return GetListe(user, kategorienTyp, -1);
		}

		public static IList GetListe(User user, KategorienTyp kategorienTyp, int lieferantID)
		{
			IList li = new ArrayList();

			// The level counts every node of the same tree whose lft..rgt range contains this
			// node's lft, itself included. The root gets level 1 and its direct children get 2.
			// The {0} slot receives the supplier filter.
			string sql = @"SELECT node1.kategorienID AS ID, node1.abez AS Bez, COUNT(*) AS level, node1.rgt, node1.lft, node1.root
				FROM kategorien node1
				JOIN kategorien node2 ON node1.root=node2.root
				WHERE {0} node1.root=" + (int)kategorienTyp + @" AND node1.lft BETWEEN node2.lft AND node2.rgt
				GROUP BY node1.lft";
			// The supplier condition is applied to both joined nodes, so depth is counted only
			// among nodes of the same supplier.
			if (lieferantID != -1)
			{
				sql = String.Format(sql, "node1.LieferantID=" + lieferantID + " AND node2.LieferantID=" + lieferantID + " AND ");
			}
			else
			{
				sql = String.Format(sql, "node1.LieferantID IS NULL AND node2.LieferantID IS NULL AND ");
			}

			using (IDataReaderEx showBD = user.Datenbankverbindung.getResultReaderEx(sql))
			{
				while (showBD.Read())
				{
					Kategorie kat = new Kategorie();
					kat.dbConn = user.Datenbankverbindung;
					kat.user = user;
					kat.id = showBD.GetInt32("ID");
					kat.root = showBD.GetInt32("root");
					kat.level = showBD.GetInt32("level");
					kat.right = showBD.GetInt32("rgt");
					kat.left = showBD.GetInt32("lft");
					kat.bezeichnung = showBD.GetString("Bez");
					li.Add(kat);
				}
			}

			return li;
		}

		/// <summary>
		/// Splits the path on '\' or '/' and selects candidates whose name matches the last
		/// segment, ignoring case. For each candidate the query returns its ancestors below the
		/// root, itself included, ordered by lft. Those names are then compared position by
		/// position with the path parts, this time case-sensitively. For "A/B/C", a chain A,B,C
		/// matches. A chain A,X,C differs, and a chain B,C fails because it has only 2 entries
		/// instead of 3.
		/// </summary>
		public static List<int> GetListeIDs(string pfad, KategorienTyp typ)
		{
			List<int> res = new List<int>();
			char[] separators = { '\\', '/' };

			string[] pfadparts = pfad.Split(separators);
			
			if (pfadparts.Length > 0)
			{
				// Only the last segment appears in the SQL, and it is escaped before being
				// concatenated.
				string last = DbTools.Escape(pfadparts[pfadparts.Length - 1]);
				string sql = "SELECT k1.kategorienid, k2.abez FROM kategorien k1 JOIN kategorien k2 ON k1.root=k2.root AND k2.lft<=k1.lft AND k2.rgt>=k1.rgt AND k2.kategorienid != k2.root WHERE LOWER(k1.abez) = LOWER('" + last + "') " + (typ.ID>0 ? "AND k1.root=" + typ.ID + " " : "") + "ORDER BY k1.kategorienid, k2.lft";
				

				using (DataReaderEx showBD = User.Current.Datenbankverbindung.getResultReaderEx(sql))
				{					
					int currentid = 0;
					int i = 0;
					bool differs = false;
					while (showBD.Read())
					{
						if (showBD.GetInt32("kategorienid") != currentid)
						{
							// When the candidate id changes, the previous candidate is judged: no
							// mismatch and exactly as many ancestors as path parts.
							if (currentid != 0 && !differs && i==pfadparts.Length)
							{
								res.Add(currentid);
							}
							currentid = showBD.GetInt32("kategorienid");
							i = 0;
							differs = false;
						}
						// An ancestor chain longer than the path also counts as a mismatch.
						if (i >= pfadparts.Length || pfadparts[i] != showBD.GetString("abez"))
						{
							differs = true;
						}
						i++;
					}

					// The last candidate is never followed by an id change, so it has to be judged
					// after the loop.
					if (currentid != 0 && !differs && i == pfadparts.Length)
					{
						res.Add(currentid);
					}
				}
			}

			return res;

		}

		/// <summary>
		/// Loads a single category by ID and throws ApplicationException if none exists. Level is
		/// not read here and stays 0.
		/// </summary>
		public Kategorie(User user, int ID)
		{
			this.dbConn = user.Datenbankverbindung;
			this.user = user;
			this.id = ID;

			using (DataReaderEx rEx = this.dbConn.getResultReaderEx("SELECT * FROM kategorien WHERE KategorienID=" + ID))
			{
				if (!rEx.Read()) throw new ApplicationException(Sprachtools.Translate("Die Kategorie (ID:{0}) konnte nicht gefunden werden", this.id));
				
				this.right = rEx.GetInt32("rgt");
				this.left = rEx.GetInt32("lft");
				this.root = rEx.GetInt32("root");
				this.bezeichnung = rEx.GetString("aBez");
			}
		}

		private Kategorie(){}

		/// <summary>
		/// Returns the categories linked to listenID through the given join table and id column.
		/// Level is not set on these objects.
		/// </summary>
		internal static ArrayList GetKategorien(User user, int listenID, string zwischentabelle, string idcol)
		{
			ArrayList returl = new ArrayList();

			DB_Connection dbConn = user.Datenbankverbindung;
			using (DataReaderEx BD = dbConn.getResultReaderEx("select kg.* from kategorien kg,"+zwischentabelle+" z where z."+idcol+"="+listenID+" and kg.KategorienID=z.KategorienID"))
			{
				while (BD.Read())
				{
					Kategorie k = new Kategorie();
					k.dbConn = user.Datenbankverbindung;
					k.user = user;
					k.id = BD.GetInt32("kategorienID");
					k.right = BD.GetInt32("rgt");
					k.left = BD.GetInt32("lft");
					k.root = BD.GetInt32("root");
					k.bezeichnung = BD.GetString("aBez");
					returl.Add(k);
				}
			}
			return returl;
		}

		/// <summary>
		/// Runs only when KT is null. It deletes this node and every node of the same tree lying
		/// inside its lft/rgt range.
		/// </summary>
		public void Delete(KategorienTyp KT)
		{
			if (KT == null)
			{
				user.Datenbankverbindung.nonquery("delete alle from kategorien this,kategorien alle where alle.lft>=this.lft and alle.rgt<=this.rgt and this.kategorienID=" +
					KategorienID + " and alle.root=" + Root);
			}
		}

		/// <summary>
		/// Rejects any label containing a character from Kategorien.Separators. It writes the name
		/// to the database first and then updates the cached name.
		/// </summary>
		public void Rename(string newlabel)
		{
			if (newlabel.IndexOfAny(Kategorien.Separators) != -1)
			{
				throw new ApplicationException(Sprachtools.Translate("Die Bezeichnung darf keines der folgenden Zeichen enthalten: {0} oder {1}", Kategorien.Separators[0], Kategorien.Separators[1]));
			}
			dbConn.UpdateValues("Kategorien", "KategorienID=" + KategorienID,
				new Parameter("abez", newlabel));
			this.bezeichnung = newlabel;

		}

		public Kategorie AddChild(string name)
		{
			return AddChild(name, -1);
		}

		/// <summary>
		/// Inserts the child as the last child. Nodes with lft above Right, and every rgt at or
		/// above Right, shift by 2, which also moves this node's rgt. Example: a parent at 1..4
		/// becomes 1..6, and the child gets 4..5. A supplier id of -1 is stored as null.
		/// </summary>
		public Kategorie AddChild(string name,int lieferantID)
		{
			try
			{
				dbConn.BeginTransaction();
				dbConn.nonquery("update Kategorien set lft = lft + 2 where root = ? and lft >?",
					new Parameter("root", Root), new Parameter("rgt", Right));
				dbConn.nonquery("update Kategorien set rgt = rgt + 2 where root = ? and rgt >=?",
					new Parameter("root", Root), new Parameter("rgt", Right));


				// This instance's own rgt field is refreshed after the commit.
				int neuID = dbConn.InsertValues_ID("Kategorien", new Parameter("root", Root),
												  new Parameter("abez", name),
												  new Parameter("lft", Right),
												  new Parameter("rgt", Right + 1),
												  new Parameter("lieferantID", ((lieferantID == -1) ? null : (object)lieferantID)));

				dbConn.Commit();
				// The in-memory bound moves by the same 2 as the row, so a second AddChild on this
				// instance computes positions from the new value.
				right += 2;
				return new Kategorie(User.Current, neuID);
			}
			catch (Exception)
			{
				// Any failure rolls back both shifts and the insert, then rethrows the original
				// exception.
				dbConn.Rollback();
				throw;
			}
		}
				

/// <summary>
/// Nested ranges within the same tree mean the node is either kat itself or lies below it.
/// </summary>
public bool IstGleichOderUnterKategorieVon(Kategorie kat)
{
	return Left >= kat.Left && Right <= kat.Right && Root == kat.Root;
}
#region Getter -------------------------------------------------------------------------------

public int Level { get { return level; } }

public int Left { get { return left; } }

public int Right { get { return right; } }

public int Root { get { return root; } }

public int KategorienID { get { return id; } }

public string Bezeichnung { get { return bezeichnung; } }

///<summary>
///Gibt den kompletten Pfad der aktuellen Kategorien zurück.
///</summary>
public string FullPath
{
	get
	{
		// A null or empty cached path triggers a lookup, which is then reused on later reads.
		if (this.path == null || this.path == "")
		{
			this.path = Kategorien.FullPath(User.Current, ID, Root);
		}
		return this.path;
	}
}
#endregion

///<summary>
///Gibt die ID der Kategorie zurück
///</summary>
public int ID
{
	get
	{
		return this.id;
	}
}

public override string ToString()
{
	return Bezeichnung;
}

}
}
