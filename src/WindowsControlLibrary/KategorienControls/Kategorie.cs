/*
 * Represents one node of a category tree stored as a nested set in the kategorien table. Each row
 * carries the ID of its tree's top node (root) and lft/rgt bounds, and a node's descendants are
 * the rows of the same root whose bounds lie inside its own. Single nodes are loaded by ID, while
 * the static queries fill many instances from one reader through the private constructor. AddChild
 * and Delete change bounds or rows in the database, and AddChild and Rename then refresh the
 * stored full path through the Kategorien class. Labels are kept as JSON text wrapped in ZJson
 * together with the current user's language code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.KategorienControls
{
	public class Kategorie : IDatabaseRow
	{
        /// <summary>
        /// Owner of this instance and the source of its connection; every construction path sets
        /// both before any query runs.
        /// </summary>
        private User user;
        private DB_Connection dbConn;
		private ZJson zjBezeichnung;
		/// <summary>
		/// Nested-set data: root is the ID of the tree's top node and left/right bound the subtree.
		/// Level is filled only by GetListe and stays 0 after Load or GetKategorien.
		/// </summary>
		private int id, left, root, right, level;
		/// <summary>
		/// Cached result of FullPath; null or empty means it has not been computed yet.
		/// </summary>
		private string path;

		/// <summary>
		/// Used by the static list methods, which set the fields straight from their own reader
		/// instead of calling Load.
		/// </summary>
		private Kategorie()
		{}
		public Kategorie(User User, int ID)
        {
			this.dbConn = User.Datenbankverbindung;
			this.user = User;
			this.id = ID;
			Load();
		}

		/// <summary>
		/// The top node of a tree stores its own ID as root, so a node is the root exactly when
		/// both match.
		/// </summary>
		public bool IsRoot
		{
			get{return id == root;}
		}

		public int ID
		{
			get{return id;}
		}
		public int KategorienID
		{
			get{return id;}
		}
		public int Left
		{
			get{return left;}
		}
		public int Level
		{
			get{return level;}
		}
		public int Right
		{
			get{return right;}
		}
		public int Root
		{
			get{return root;}
		}
		public string Bezeichnung
		{
			get{return zjBezeichnung.GetString();}
			set{zjBezeichnung.SetString(value);}
		}

		public string FullPath
		{
			get
            {
				// Computed on first read through Kategorien.FullPath and then cached; assigning
				// null or empty through the setter forces a fresh lookup on the next read.
				if (string.IsNullOrEmpty(path))
				{
					path = Kategorien.FullPath(User.Current, ID, Root);
				}
				return path;
			}
			set{path = value;}
		}

		private void Load()
		{
			using(DataReaderEx DR = dbConn.getResultReaderEx("SELECT " + dbConn.Functions.SQL_Cache.ExpressionString + " root,lft,rgt,aBez FROM kategorien WHERE KategorienID="+id.ToString()))
			{
				// A missing ID throws here, so a constructed instance never carries unloaded
				// bounds.
				if(DR.Read() == false) throw new System.ApplicationException(
					Sprachtools.Translate("Die Kategorie (ID:{0}) konnte nicht gefunden werden!", id));
				left  = DR.GetInt32("lft");
				root  = DR.GetInt32("root");
				right = DR.GetInt32("rgt");
				zjBezeichnung = new ZJson(User.Current.ISO639_2B, DR.GetString("aBez"));
			}
		}
        
		/// <summary>
		/// Fügt einen Unterknoten ein.
		/// </summary>
		/// <param name="Name">Bezeichnung des neuen Knotens.</param>
		/// <returns></returns>
		public Kategorie AddChild(string Name)
		{
			// -1 stands for no supplier and is stored as NULL by the two-argument overload.
			return AddChild(Name, -1);
		}

		/// <summary>
		/// Fügt einen Unterknoten ein.
		/// </summary>
		/// <param name="Name">Bezeichnung des neuen Knotens.</param>
		/// <param name="LieferantID">ID des Lieferanten. Bei -1 ist es „keinem Lieferanten“ zugewiesen.</param>
		/// <returns></returns>
		public Kategorie AddChild(string Name, int LieferantID)
		{
			try
			{
				// Reloads the bounds first, because inserts elsewhere in the tree may have shifted
				// them since this instance was read. They are not refreshed again after the insert
				// below.
				Load();
				dbConn.BeginTransaction();
				// Opens a gap of two at this node's right edge: nodes starting after it move
				// right, and nodes whose right bound is at or past it, including this node and its
				// ancestors, grow by two. Example: parent (1,4) with child (2,3) becomes (1,6),
				// and the child stays (2,3).
				dbConn.nonquery("UPDATE kategorien SET lft=lft+2 WHERE root=? AND lft>?",
					new Parameter("root", root)
					,new Parameter("rgt", right));
				dbConn.nonquery("UPDATE kategorien SET rgt=rgt+2 WHERE root=? AND rgt>=?",
					new Parameter("root", root)
					,new Parameter("rgt", right));
				// The new node takes the freed slot at the old right bound, so it becomes the last
				// child; in the example it gets (4,5).
				int NeueKatID = dbConn.InsertValues_ID("kategorien",
					new Parameter("aBez", new ZJson(Name, user.ISO639_2B).JSON),
					new Parameter("root", root),
					new Parameter("lft" , right),
					new Parameter("rgt" , right+1),
                    new Parameter("LieferantID", (LieferantID == -1 ? null : (object)LieferantID)));
				dbConn.Commit();
                // The new node is loaded only after the commit, so Load finds the inserted row;
                // its full path is stored afterwards, outside the transaction.
                Kategorie Kategorie = new Kategorie(User.Current, NeueKatID);
                Kategorien.UpdateFullPath(user, Kategorie);
                return Kategorie;
            }
            catch
			{
				// Any failure undoes both shifts and the insert, and then the original exception
				// is rethrown.
				dbConn.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Returns true when the subtree was deleted or KT is null. Returns false when the user
		/// answers No or Cancel, or when the database library raises its constraint exception.
		/// </summary>
		public bool Delete(KategorienTyp KT)
		{
			// A null type returns true without checking or deleting anything.
			if (KT == null) return true;
			// Yes by default, so a category with no references is deleted without a prompt.
			DialogResult d = DialogResult.Yes;
			try
			{

				// Für das löschen einer Kategorie gleich welcher Art, wollen wir Kategorieverbundenen Tabellen prüfen ob KategorienID darin vorkommt
				// sollte eine ausgabe ergeben, wird das Löschen mit der Option JA/NEIN bestätigt.
				if(Convert.ToInt32(user.Datenbankverbindung.getScalar("SELECT SUM(Anzahl) FROM ( " +
					"(SELECT COUNT(*) AS Anzahl FROM ansprechpartnerkategorienzuordnung apkz WHERE apkz.KategorienID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM kundenkategorienzuordnung kkz WHERE kkz.KategorienID=" + KategorienID.ToString()+ ")" +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM ArtikelKategorienzuordnung akz WHERE akz.KategorienID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM LieferantenartikelKategorienZuordnung lkz WHERE lkz.KategorienID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM StaffeldefinitionKategorienZuordnung skz WHERE skz.KategorienID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM PersonalKategorienZuordnung pkz WHERE pkz.KategorienID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM stuecklistenkategorienzuordnung skz WHERE skz.KategorienID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM stuecklisten s WHERE s.GruppeID=" + KategorienID.ToString()+ ") " + //für den Löschen Test von Baugruppen/Einzelteilen
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM rabatte r WHERE r.ArtikelKategorieID=" + KategorienID.ToString()+ " OR r.KundenKategorieID =" + KategorienID.ToString() +") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM lieferantenartikelstamm l WHERE l.WarengruppenID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM aufgaben a WHERE a.KategorienID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM formulare f WHERE f.FormularGrpID=" + KategorienID.ToString()+ ") " +
					"UNION ALL (SELECT COUNT(*) AS Anzahl FROM kunden k WHERE k.TourID=" + KategorienID.ToString()+ ") " +
					") a"
					)) > 0)
				{
					// The type only picks the wording of the prompt; a type not listed here leaves
					// the suffix empty.
					string KategorienZusatz = "";
					if (KT == KategorienTyp.ArtikelKategorien)				KategorienZusatz = Sprachtools.Translate(" Artikelkategorie");
					else if (KT == KategorienTyp.KundenKategorien)			KategorienZusatz = Sprachtools.Translate(" Kundenkategorie");
					else if (KT == KategorienTyp.LieferantenKategorien)		KategorienZusatz = Sprachtools.Translate(" Lieferantenkategorie");
					else if (KT == KategorienTyp.HerstellerKategorien)		KategorienZusatz = Sprachtools.Translate(" Herstellerkategorie");
					else if (KT == KategorienTyp.InteressentenKategorien)	KategorienZusatz = Sprachtools.Translate(" Interessentenkategorie");
					else if (KT == KategorienTyp.AdressKategorien)			KategorienZusatz = Sprachtools.Translate(" Eventkategorie");
					else if (KT == KategorienTyp.FormularKategorien)		KategorienZusatz = Sprachtools.Translate(" Formularkategorie");
					else if (KT == KategorienTyp.TourKategorien)			KategorienZusatz = Sprachtools.Translate(" Tourkategorie");
					else if (KT == KategorienTyp.PersonalKategorien)		KategorienZusatz = Sprachtools.Translate(" Personalkategorie");
					else if (KT == KategorienTyp.StuecklistenKategorien)	KategorienZusatz = Sprachtools.Translate(" Stücklistenkategorie");
					else if (KT == KategorienTyp.AufgabenKategorien)		KategorienZusatz = Sprachtools.Translate(" Aufgabenkategorie");
					// No is the default button, so pressing Enter keeps the category.
					d = MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die {0} wird bereits verwendet."+
						"\r\n\nMöchten Sie sie trotzdem löschen.", KategorienZusatz), WindowsControlLibrary.Globalization.Sprachtools.S_Hinweis,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
				}
				switch (d)
				{
					case DialogResult.Cancel	:return false;
					case DialogResult.No 	 	:return false;
					// Removes the node and every row of the same tree whose bounds lie within its
					// own, which is the whole subtree. The remaining nodes keep their bounds, and
					// the gap left behind does not change any containment comparison.
					case DialogResult.Yes		:user.Datenbankverbindung.nonquery("DELETE alle FROM kategorien this,kategorien alle WHERE alle.lft>=this.lft AND alle.rgt<=this.rgt AND this.kategorienID=" + KategorienID.ToString() + " AND alle.root=" + Root.ToString()); return true;
					default : return true;
				}
			}
			catch (DatabaseLibrary.Base.FenvitoConstraintException) {return false;}
		}

		/// <summary>
		/// Tests containment by bounds within the same tree, and a node counts as its own
		/// subcategory. Example: for Kat (2,9), this (3,4) gives true and this (10,11) gives false;
		/// a null Kat gives false.
		/// </summary>
		public bool IstGleichOderUnterKategorieVon(Kategorie Kat)
		{
			return Kat != null
				&& this.root  == Kat.Root 
				&& this.left  >= Kat.Left 
				&& this.right <= Kat.Right;
		}

		public void Rename(string Newlabel)
		{
			// Rejects labels holding any of Kategorien.Separators and names the first offending
			// character. A null label throws here before anything is written.
			int i = Newlabel.IndexOfAny(Kategorien.Separators);
			if (i != -1) throw new ApplicationException(
				Sprachtools.Translate("Die Bezeichnung darf keines der folgenden Zeichen enthalten: {0}.",Newlabel[i]));
			zjBezeichnung.SetString(Newlabel);
			// Writes only the label column; the bounds stay untouched.
			dbConn.UpdateValues("kategorien", "KategorienID=" + id.ToString(),
				new Parameter("aBez", zjBezeichnung.JSON));
			Kategorien.UpdateFullPath(user, this);
			this.Bezeichnung = Newlabel;
		}

		public override string ToString()
		{
			return Bezeichnung;
		}
		

		public static IList GetListe(User User, KategorienTyp KategorienTyp)
		{
			return GetListe(User, KategorienTyp, -1);
		}
		public static IList GetListe(User User, KategorienTyp KategorienTyp, int LieferantID)
		{
			IList il = new List<Kategorie>();

			// For each node, counts the nodes of the same tree whose bounds enclose it, itself
			// included, which gives its depth: root 1, its children 2, their children 3. The
			// type's ID is used as the root value, so each type has its own tree. The doubled
			// braces leave a {0} slot for the supplier filter that is filled below.
			string S = "SELECT node1.kategorienID AS ID,node1.aBez AS Bez,COUNT(*) AS level,node1.rgt,node1.lft,node1.root FROM kategorien node1 JOIN kategorien node2 ON node1.root=node2.root" +
				string.Format(" WHERE {{0}} node1.root={0}", KategorienTyp.ID) +
				" AND node1.lft BETWEEN node2.lft AND node2.rgt GROUP BY node1.lft";
			// -1 keeps only rows without a supplier. Otherwise the node and each counted ancestor
			// must both carry the given supplier, so ancestors belonging to another supplier are
			// not counted in the level.
			S = (LieferantID == -1 ? 
				string.Format(S, "node1.LieferantID IS NULL AND node2.LieferantID IS NULL AND") :
				string.Format(S, string.Format("node1.LieferantID={0} AND node2.LieferantID={1} AND", LieferantID, LieferantID)));
			using(IDataReaderEx DR = User.Datenbankverbindung.getResultReaderEx(S))
			{
				ISOcode isoC = User.Current.ISO639_2B;
				while(DR.Read())
				{
					// Filled straight from the row, so no extra query is needed per node.
					Kategorie Kat   = new Kategorie();
					Kat.dbConn      = User.Datenbankverbindung;
					Kat.user        = User;
					Kat.id          = DR.GetInt32("ID");
					Kat.left        = DR.GetInt32("lft");
					Kat.root        = DR.GetInt32("root");
					Kat.right       = DR.GetInt32("rgt");
					Kat.level       = DR.GetInt32("level");
					Kat.zjBezeichnung  = new ZJson(isoC, DR.GetString("Bez"));
					il.Add(Kat);
				}
			}
			return il;
		}

		public static List<int> GetListeIDs(string Pfad, KategorienTyp Typ)
		{
			List<int> Liste = new List<int>();
			// Path elements are separated by backslashes and run from the top level down to the
			// wanted category, without the root node.
			string[] Pfadelemente = Pfad.Split('\\');
			if (Pfadelemente.Length > 0)
			{
				// Only the last element is searched in the database, lowercased and wrapped as
				// JSON; the other elements are checked in the loop below.
				ZJson zjLastElement = new ZJson(User.Current.ISO639_2B, Pfadelemente[Pfadelemente.Length - 1].ToLower());
				// Joins each matching category with all its enclosing nodes, itself included but
				// the root excluded, sorted per category from the top down, so the rows of one
				// category line up with the path elements. A type ID above 0 limits the search to
				// that type's tree, while None searches all trees.
				string Cmd = "SELECT k1.KategorienID,k2.aBez FROM kategorien k1 JOIN kategorien k2"+
					" ON k1.root=k2.root AND k2.lft<=k1.lft AND k2.rgt>=k1.rgt AND k2.kategorienid<>k2.root"+
					" WHERE k1.aBez LIKE ?" +
					(Typ.ID > 0 ? " AND k1.root=" + Typ.ID.ToString() : "") + 
					" ORDER BY k1.kategorienid,k2.lft";
				using (DataReaderEx DRX = User.Current.Datenbankverbindung.getResultReaderEx(Cmd,
					new Parameter("aBez", string.IsNullOrWhiteSpace(zjLastElement.JSON) ? "" : zjLastElement.JSON)))
				{
					// Rows arrive grouped per category, and OwnerID 0 marks that no group has
					// started yet.
					int OwnerID = 0;
					int Zaehler = 0;
					bool NichtUebereinstimmend = false;
					while (DRX.Read())
					{
						if (DRX.GetInt32("KategorienID") != OwnerID)
						{
							// When a new group begins, the previous one is kept if every name
							// matched and it had exactly as many levels as the path. Example: for
							// "A\B\C", a candidate with ancestors A, B, C passes, and one with X,
							// A, B, C fails on both position and length.
							if(OwnerID != 0 && !NichtUebereinstimmend && Zaehler == Pfadelemente.Length)
							{
								Liste.Add(OwnerID);
							}
							OwnerID = DRX.GetInt32("KategorienID");
							Zaehler = 0;
							NichtUebereinstimmend = false;
						}
						// Compares the row's label with the path element at the same depth; any
						// depth beyond the path also counts as a mismatch.
						if (Zaehler >= Pfadelemente.Length || 
							Pfadelemente[Zaehler] != new ZJson(User.Current.ISO639_2B, DRX.GetString("aBez")).GetString())
						{
							NichtUebereinstimmend = true;
						}
						++Zaehler;
					}
					// The last group has no following row to trigger the check, so it is tested
					// here.
					if(OwnerID != 0 && !NichtUebereinstimmend && Zaehler == Pfadelemente.Length)
					{
						Liste.Add(OwnerID);
					}
				}
			}
			return Liste;
        }

        /// <summary>
        /// Loads the categories linked to one record through a join table. The table name and ID
        /// column are placed into the SQL text as given, so they must be plain identifiers from
        /// code. With StrukturEnthalten set, only rows with bStruktur=0 are returned; level is not
        /// set.
        /// </summary>
        internal static List<Kategorie> GetKategorien(User User, int ListenID, string ZwischenTabelle, string IDCol, bool StrukturEnthalten)
        {
            List<Kategorie> Liste = new List<Kategorie>();
            using (DataReaderEx DR = User.Datenbankverbindung.getResultReaderEx(
                "SELECT kg.* FROM kategorien kg," + ZwischenTabelle + " z WHERE z." + IDCol + "=" + ListenID.ToString() + " AND kg.KategorienID=z.KategorienID" +
                (StrukturEnthalten ? " AND z.bStruktur=0" : "")))
            {
                ISOcode isoC = User.Current.ISO639_2B;
                while (DR.Read())
                {
                    Kategorie Kat = new Kategorie();
                    Kat.dbConn      = User.Datenbankverbindung;
                    Kat.user        = User;
                    Kat.id          = DR.GetInt32("kategorienID");
                    Kat.left        = DR.GetInt32("lft");
                    Kat.root        = DR.GetInt32("root");
                    Kat.right       = DR.GetInt32("rgt");
                    Kat.zjBezeichnung = new ZJson(isoC, DR.GetString("aBez"));
                    Liste.Add(Kat);
                }
            }
            return Liste;
        }
		/// <summary>
		/// Default labels for new nodes, translated once when the class's static fields are
		/// initialized.
		/// </summary>
		public static string NeueGruppe = Sprachtools.Translate("Neue Gruppe");
		public static string NeuerStamm = Sprachtools.Translate("Neuer Stamm");
		public static string NeuerBereich = Sprachtools.Translate("Neuer Bereich");
		public static string NeuePosition = Sprachtools.Translate("Neue Position");
		public static string NeueKategorie = Sprachtools.Translate("Neue Kategorie");
		public static string NeueRessource = Sprachtools.Translate("Neue Ressource");
	}
}
