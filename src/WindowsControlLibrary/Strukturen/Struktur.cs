/*
 * Loads, lists, renames, extends and deletes nodes of category trees stored as nested sets in the
 * strukturtyp table, where each row carries root, lft and rgt. A node's subtree is every row of
 * the same root whose lft and rgt fall inside its own pair. Depth is not stored; the list queries
 * compute it by counting enclosing nodes. Labels are held as per-language JSON in a ZJson, read
 * and written in the current user's language. Instances from the User constructors carry a
 * connection and can change the table, while those built from an id and label only hold display
 * data.
 */
using System;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using System.Collections.Generic;
using WindowsControlLibrary.KategorienControls;
using System.Windows.Forms;

namespace WindowsControlLibrary.Strukturen;

public class Struktur
{
	public StrukturTyp strukturtyp;

	private User user;

	private DB_Connection dbConn;

	private ZJson zjBezeichnung;

	private int id;

	private int left;

	private int level;

	private int right;

	private int root;

	private string path = "";

	public int Left => left;

	public int Level => level;

	public int Right => right;

	public int Root => root;

	public int StrukturID => id;

	/// <summary>
	/// Reads and writes only the current language's entry of the multilingual label; other
	/// languages stay in the JSON.
	/// </summary>
	public string Bezeichnung
	{
		get
		{
			return zjBezeichnung.GetString();
		}
		set
		{
			zjBezeichnung.SetString(value);
		}
	}

	/// <summary>
	/// Computed on first read through Strukturen.FullPath and cached in path. An empty string
	/// counts as not yet computed and is recomputed on the next read.
	/// </summary>
	public string FullPath
	{
		get
		{
			if (string.IsNullOrEmpty(path))
			{
				path = Strukturen.FullPath(User.Current, id, Root, true);
			}
			return path;
		}
		set
		{
			path = value;
		}
	}

	public string Name => ToString();

	/// <summary>
	/// Returns the cached value without computing it, so it stays empty until FullPath has been
	/// read or set.
	/// </summary>
	public string Path => path;

	/// <summary>
	/// Loads lft, rgt, root and label for the row with this id and throws a not-found exception if
	/// there is none. The level field stays 0, because only the list queries compute depth.
	/// </summary>
	public Struktur(User User, int ID)
	{
		dbConn = User.Datenbankverbindung;
		user = User;
		id = ID;
		using (IDataReaderEx data = dbConn.getResultReaderEx("SELECT * FROM strukturtyp WHERE StrukturTypID=" + ID, Array.Empty<Parameter>()))
		{
			if (data.Read())
			{
				left = data.GetInt32("lft");
				right = data.GetInt32("rgt");
				root = data.GetInt32("root");
				zjBezeichnung = new ZJson(User.Current.ISO639_2B, data.GetString("aBezeichnung"));
				return;
			}
		}
		throw new FenvitoRecordNotFoundException(Sprachtools.Translate("Die Struktur (ID:{0}) konnte nicht gefunden werden!", id));
	}

	public Struktur(User User, StrukturTyp Strukturtyp)
	{
		dbConn = User.Datenbankverbindung;
		user = User;
		// The enum value is the row id. The row with that id is the tree root used by the GetListe
		// overloads.
		id = (int)(EnumWrapper)Strukturtyp;
		strukturtyp = Strukturtyp;
		using (IDataReaderEx data = dbConn.getResultReaderEx("SELECT * FROM strukturtyp WHERE StrukturTypID=" + id, Array.Empty<Parameter>()))
		{
			if (data.Read())
			{
				left = data.GetInt32("lft");
				right = data.GetInt32("rgt");
				root = data.GetInt32("root");
				zjBezeichnung = new ZJson(User.Current.ISO639_2B, data.GetString("aBezeichnung"));
				return;
			}
		}
		throw new FenvitoRecordNotFoundException(Sprachtools.Translate("Die Struktur (ID:{0}) konnte nicht gefunden werden!", id));
	}

	/// <summary>
	/// No user or connection is stored, so an instance from here or the next constructor cannot run
	/// AddChild, Delete, Löschen or Rename.
	/// </summary>
	public Struktur(int ID, string Bezeichnung)
	{
		id = ID;
		zjBezeichnung = new ZJson(User.Current.ISO639_2B, Bezeichnung);
	}

	public Struktur(int ID, ZJson Bezeichnung_JSON)
	{
		id = ID;
		zjBezeichnung = Bezeichnung_JSON;
	}

	public Struktur(User User, int ID, string Path)
	{
		id = ID;
		path = Path;
		// The caller's path is cached up front, so FullPath does not query it again. This overload
		// throws an ApplicationException when the row is missing, unlike the other two.
		FullPath = path;
		dbConn = User.Datenbankverbindung;
		user = User;
		using IDataReaderEx data = dbConn.getResultReaderEx("SELECT * FROM strukturtyp WHERE StrukturTypID=" + id, Array.Empty<Parameter>());
		if (!data.Read())
		{
			throw new ApplicationException(Sprachtools.Translate("Die Struktur konnte nicht gefunden werden!"));
		}
		left = data.GetInt32("lft");
		right = data.GetInt32("rgt");
		root = data.GetInt32("root");
		zjBezeichnung = new ZJson(User.Current.ISO639_2B, data.GetString("aBezeichnung"));
	}

	public Struktur AddChild(string Name)
	{
		try
		{
			// The shared ZJson is cleared and refilled so the JSON written for the child holds
			// only Name under the current language.
			zjBezeichnung.JSON = null;
			Bezeichnung = Name;
			dbConn.BeginTransaction();
			// Opens a gap of two at this node's rgt. Example: with this node at lft 1, rgt 4, rows
			// with lft above 4 move up by two, rgt 4 becomes 6, and the child takes lft 4, rgt 5.
			// The second update uses >= so this node's own rgt grows too.
			dbConn.nonquery("UPDATE strukturtyp SET lft=lft+2 WHERE root=? AND lft>?", new Parameter("root", root), new Parameter("rgt", right));
			dbConn.nonquery("UPDATE strukturtyp SET rgt=rgt+2 WHERE root=? AND rgt>=?", new Parameter("root", root), new Parameter("rgt", right));
			// The new row id is kept apart from this instance's id, and this node's rgt is moved
			// past the new child; its lft and label are not refreshed.
			int childId = dbConn.InsertValues_ID("strukturtyp", new Parameter("aBezeichnung", zjBezeichnung.JSON), new Parameter("root", root), new Parameter("lft", right), new Parameter("rgt", right + 1));
			dbConn.Commit();
			right += 2;
			return new Struktur(childId, Name);
		}
		catch
		{
			// Any failure after BeginTransaction rolls back both shifts and the insert before the
			// exception is passed on.
			dbConn.Rollback();
			throw;
		}
	}

	public void Delete()
	{
		// Removes this node and its whole subtree in one statement, using the in-memory bounds,
		// with no check for references.
		user.Datenbankverbindung.nonquery("DELETE FROM strukturtyp WHERE lft>=" + left + " AND rgt<=" + right + " AND root=" + root);
	}

	/// <summary>
	/// Matches first against the given language, then against every language's value, so a label
	/// used in any language counts.
	/// </summary>
	public bool HatBezeichung(ISOcode ISO, string Bezeichnung)
	{
		if (zjBezeichnung.GetString(ISO) == Bezeichnung)
		{
			return true;
		}
		foreach (string item in zjBezeichnung.Values)
		{
			if (item == Bezeichnung)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The reference count covers ST's subtree, but the delete targets this instance's row id. The
	/// delete reads the bounds from the table, not from memory. A constraint exception from the
	/// database is reported as false.
	/// </summary>
	public bool Löschen(Struktur ST)
	{
		try
		{
			DialogResult dialogResult = DialogResult.Yes;
			// Sums the rows in eight tables whose category lies inside ST's subtree. Any use at
			// all triggers the question, whose default button is No.
			if (Convert.ToInt32(user.Datenbankverbindung.getScalar("SELECT SUM(Cnt) FROM ((SELECT Count(*) AS Cnt FROM ARBEITSGANG  ag JOIN strukturtyp s ON s.strukturtypid=ag.untertypid WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + ") UNION ALL (SELECT Count(*) AS Cnt FROM Arbeitskraft  ak JOIN strukturtyp s ON s.strukturtypid=ak.untertypid WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + ") UNION ALL (SELECT Count(*) AS Cnt FROM Werkzeug w JOIN strukturtyp s ON s.strukturtypid=w.untertypid WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + ") UNION ALL (SELECT Count(*) AS Cnt FROM Maschine m JOIN strukturtyp s ON s.strukturtypid=m.untertypid WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + ") UNION ALL (SELECT Count(*) AS Cnt FROM fahrtenbuch f JOIN strukturtyp s ON s.strukturtypid=f.KategorieID WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + ") UNION ALL (SELECT Count(*) AS Cnt FROM betriebskalender bk JOIN strukturtyp s ON s.strukturtypid=bk.untertypid WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + ") UNION ALL (SELECT Count(*) AS Cnt FROM fahrzeug fz JOIN strukturtyp s ON s.strukturtypid=fz.KategorieID WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + ") UNION ALL (SELECT Count(*) AS Cnt FROM poolressourcen prs JOIN strukturtyp s ON s.strukturtypid=prs.eResUntertyp WHERE lft>=" + ST.Left + " AND rgt<=" + ST.Right + " AND root=" + ST.Root + "))AS t ")) > 0)
			{
				dialogResult = MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Struktur wird bereits verwendet.\r\n\nMöchten Sie sie trotzdem löschen."), Sprachtools.S_Hinweis, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			}
			switch (dialogResult)
			{
			case DialogResult.No:
				return false;
			case DialogResult.Cancel:
				return false;
			case DialogResult.Yes:
				// Self-join: this is the row with this instance's id, and alle is every row of the
				// same root inside its lft..rgt.
				user.Datenbankverbindung.nonquery("DELETE alle FROM strukturtyp this,strukturtyp alle WHERE alle.lft>=this.lft AND alle.rgt<=this.rgt AND this.strukturtypid=" + StrukturID + " AND alle.root=" + Root);
				return true;
			}
		}
		catch (FenvitoConstraintException)
		{
			return false;
		}
		return true;
	}

	public void Rename(string Newlabel)
	{
		// Rejects the name before anything is written. The message shows only the first separator
		// character.
		if (Newlabel.IndexOfAny(Kategorien.Separators) != -1)
		{
			throw new ApplicationException(Sprachtools.Translate("Die Bezeichnung darf keines der folgenden Zeichen enthalten: {0}.", Kategorien.Separators[0]));
		}
		zjBezeichnung.SetString(Newlabel);
		dbConn.UpdateValues("strukturtyp", "StrukturTypID=" + id, new Parameter("aBezeichnung", zjBezeichnung.JSON));
		Bezeichnung = Newlabel;
		// Child paths contain this label, so cached paths are rebuilt after the new name has been
		// saved.
		Strukturen.UpdateFullPath(user, this);
	}

	public override string ToString()
	{
		return Bezeichnung;
	}

	/// <summary>
	/// Lists every node of one tree. For each node, level counts the nodes whose lft..rgt range
	/// holds its lft, itself included, so the root has level 1 and its children level 2. Items get
	/// lft, rgt and level but not root.
	/// </summary>
	public static List<Struktur> GetListe(User User, StrukturTyp StrukturTyp)
	{
		List<Struktur> list = new List<Struktur>();
		string cmd = "SELECT node1.StrukturTypID as ID,node1.aBezeichnung as Bez,COUNT(*) AS level,node1.rgt,node1.lft FROM strukturtyp AS node1, StrukturTyp AS node2 WHERE node1.root=" + (int)(EnumWrapper)StrukturTyp + " AND node2.root=" + (int)(EnumWrapper)StrukturTyp + " AND node1.lft between node2.lft AND node2.rgt GROUP BY node1.lft";
		using IDataReaderEx dataReaderEx = User.Datenbankverbindung.getResultReaderEx(cmd);
		ISOcode iSO639_2B = User.Current.ISO639_2B;
		while (dataReaderEx.Read())
		{
            Struktur item = new(dataReaderEx.GetInt32("ID"), new ZJson(iSO639_2B, dataReaderEx.GetString("Bez")).GetString())
            {
                left = dataReaderEx.GetInt16("lft"),
                right = dataReaderEx.GetInt16("rgt"),
                level = dataReaderEx.GetInt32("level")
            };
            list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// Same query without lft and rgt, so these items only carry id, translated label and level.
	/// </summary>
	public static List<Struktur> GetListe(User User, int Strukturtypid)
	{
		List<Struktur> list = new List<Struktur>();
		string cmd = "SELECT node1.StrukturTypID as ID,node1.aBezeichnung as Bez,COUNT(*) AS level FROM StrukturTyp as node1, StrukturTyp as node2 WHERE node1.root=" + Strukturtypid + " AND node2.root=" + Strukturtypid + " AND node1.lft BETWEEN node2.lft AND node2.rgt GROUP BY node1.lft";
		using IDataReaderEx dataReaderEx = User.Datenbankverbindung.getResultReaderEx(cmd);
		ISOcode iSO639_2B = User.Current.ISO639_2B;
		while (dataReaderEx.Read())
		{
			Struktur item = new Struktur(dataReaderEx.GetInt32("ID"), new ZJson(iSO639_2B, dataReaderEx.GetString("Bez")).GetString());
			item.level = dataReaderEx.GetInt32("Level");
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// Filters the full list of the tree by depth, where 1 is the root.
	/// </summary>
	public static List<Struktur> GetListe(int Level, StrukturTyp Strukturtyp, User User)
	{
		List<Struktur> list = new List<Struktur>();
		foreach (Struktur item2 in GetListe(User, Strukturtyp))
		{
			if (item2.level == Level)
			{
				list.Add(item2);
			}
		}
		return list;
	}

	/// <summary>
	/// Keeps the raw JSON text as the label instead of resolving it to the current language.
	/// </summary>
	public static List<Struktur> GetListe_JSON(User User, int Strukturtypid)
	{
		List<Struktur> list = new List<Struktur>();
		string cmd = "SELECT node1.StrukturTypID as ID,node1.aBezeichnung as Bez,COUNT(*) AS level FROM StrukturTyp as node1, StrukturTyp as node2 WHERE node1.root=" + Strukturtypid + " AND node2.root=" + Strukturtypid + " AND node1.lft BETWEEN node2.lft AND node2.rgt GROUP BY node1.lft";
		using IDataReaderEx dataReaderEx = User.Datenbankverbindung.getResultReaderEx(cmd);
		ISOcode iSO639_2B = User.Current.ISO639_2B;
		while (dataReaderEx.Read())
		{
			Struktur item = new Struktur(dataReaderEx.GetInt32("ID"), dataReaderEx.GetString("Bez"));
			item.level = dataReaderEx.GetInt32("Level");
			list.Add(item);
		}
		return list;
	}
}
