/*
 * Keeps, for one owner ID, the structure nodes linked to it through a junction table whose name
 * and owner-ID column are passed in. Each change to Items is mirrored with an INSERT or DELETE on
 * that table. The constructor loads the links with display paths from Strukturen. PrepareUndo
 * snapshots Items by StrukturID, and Undo later returns list and table to that snapshot through
 * Add and Remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseLibrary;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Strukturen
{
	/// <summary>
	/// Beschreibt eine Strukturliste.
	/// </summary>
	public class StrukturenListe
	{
		#region Fields

		/// <summary>
		/// Set by the User setter. All queries here use it except the existence check in Add(int,
		/// string) and the insert in Add(Struktur, bool).
		/// </summary>
		public DatabaseLibrary.DB_Connection dbConn;
		public readonly List<Struktur> Items = new List<Struktur>();
		public StrukturTyp StrukturTyp;

		private WindowsControlLibrary.Benutzerverwaltung.User user;
		private SortedList<int, Struktur> undoListe;
		private int ID;
		private string idcol;
		private string zwischentabelle;

		#endregion

		/// <summary>
		/// Erstellt eine neue <see cref="StrukturenListe"/>.
		/// </summary>
		/// <param name="ID"></param>
		public StrukturenListe(WindowsControlLibrary.Benutzerverwaltung.User User, int ID, string Zwischentabelle, string IDcol, bool Kategorieenthalten)
		{			
			// Must come first: the setter also assigns dbConn, which the query below uses.
			this.User = User;			
			this.ID = ID;
			zwischentabelle = Zwischentabelle;
			idcol = IDcol;

			// Links are read through KategorienID; with Kategorieenthalten, only rows flagged
			// bStruktur=1 are read. Paths use ISRoot false, so a linked tree root gets an empty
			// path.
			foreach (string r in dbConn.getSingleColumn("SELECT StrukturTypID FROM strukturtyp s JOIN " + zwischentabelle + " z ON s.StrukturTypID=z.KategorienID WHERE z." + idcol + "=" + this.ID.ToString() + (Kategorieenthalten ? " AND z.bStruktur=1" : "")))
			{
				StrukturTyp r3 = Strukturen.GetRootStrukturTyp(User, int.Parse(r));
				string pfad = Strukturen.FullPath(User, int.Parse(r), (int)r3, false);

				Items.Add(new Struktur(this.User, int.Parse(r), pfad));
			}
		}

		public WindowsControlLibrary.Benutzerverwaltung.User User
		{
			get { return this.user; }
			set
			{
				user = value;
				dbConn = value.Datenbankverbindung;
			}
		}

		/// <summary>
		/// Fügt einen neuen Struktur hinzu.
		/// </summary>
		/// <param name="StrukturID"></param>
		/// <param name="Bez"></param>
		/// <returns><see cref="Struktur"/> oder null, falls die StrukturID nicht gültig ist.</returns>
		public Struktur Add(int StrukturID, string Bez)
		{
			// User here resolves to the static User.Current. An unknown ID is rejected before
			// anything is added or written; this overload writes the ID to StrukturTypID rather
			// than KategorienID.
			if (User.Current.Datenbankverbindung.getSingleRow("SELECT * FROM strukturtyp WHERE StrukturTypID=" + StrukturID.ToString()) == null)
				return null;

			var neu = new Struktur(StrukturID, Bez);
			Items.Add(neu);
			dbConn.nonquery("INSERT INTO " + zwischentabelle + "(" + idcol + ",StrukturTypID)VALUES(" + ID.ToString() + "," + StrukturID.ToString() + ")");

			return neu;
		}

		public bool Add(Struktur S, bool Artikelkategorie)
		{
			// Duplicate StrukturIDs are refused only when Artikelkategorie is true; otherwise the
			// same node can be linked twice.
			if (Artikelkategorie)
			{
				foreach (Struktur sf in Items)
				{
					if (S.StrukturID == sf.StrukturID)
						return false;
				}
			}

			Items.Add(S);
			User.Current.Datenbankverbindung.nonquery("INSERT INTO " + zwischentabelle + "(" + idcol + ",KategorienID,bStruktur)VALUES(" + ID.ToString() + "," + S.StrukturID.ToString() + ",1)");

			// Refreshes the stored paths of S and every node inside it.
			Strukturen.UpdateFullPath(User.Current, S);

			return true;
		}

		public Struktur Contains(int ID)
		{
			// Returns the last matching item, or null if none matches.
			Struktur ret = null;

			foreach (Struktur f in Items)
			{
				if (f.StrukturID == ID)
					ret = f;
			}

			return ret;
		}

		public void Delete()
		{
			// Removes all of this owner's links from the table but leaves Items unchanged.
			dbConn.nonquery("DELETE FROM " + zwischentabelle + " WHERE " + idcol + "=" + ID);
		}

		/// <summary>
		/// Merkt sich den aktuellen Stand der Liste für ein späteres Rückgängigmachen.
		/// </summary>
		public void PrepareUndo()
		{
			//Undo-Liste erstellen
			undoListe = new SortedList<int, Struktur>();
			// For duplicate IDs the first occurrence is kept.
			foreach (Struktur S in Items)
			{
				if (!undoListe.ContainsKey(S.StrukturID))
					undoListe.Add(S.StrukturID, S);
			}
		}

		public void Remove(Struktur S, bool Artikelkategorie)
		{
			Items.Remove(S);
			// With Artikelkategorie, rows are matched by KategorienID and bStruktur=1, which
			// deletes every such row for that ID; otherwise they are matched by StrukturTypID.
			dbConn.nonquery("DELETE FROM " + zwischentabelle + " WHERE " + idcol + "=" + ID.ToString() + (Artikelkategorie ? " AND KategorienID=" : " AND StrukturTypID=") + S.StrukturID.ToString() + (Artikelkategorie ? " AND bStruktur = 1" : ""));
		}

		/// <summary>
		/// Macht die Änderungen in Liste rückgängig.
		/// </summary>
		public void Undo()
		{
			if (undoListe == null)
				return;

			SortedList<int, Struktur> isort = new SortedList<int, Struktur>();
			//Duplikate entfernen/in der DB rückgängig machen			
			for (int i = 0; i < Items.Count; i++)
			{
				Struktur S = Items[i];
				if (!isort.ContainsKey(S.StrukturID))
					isort.Add(S.StrukturID, S);
				else
				{
					Remove(S, true);
					dbConn.nonquery("INSERT INTO " + zwischentabelle + "(" + idcol + ",KategorienID,bStruktur)VALUES(" + ID.ToString() + "," + S.StrukturID.ToString() + ",1)");
					i--;
				}
			}

			int c = 0;
			int d = 0;
			// Merges the two ID-sorted lists: IDs only in the snapshot are re-added, IDs only in
			// the current list are removed, and shared IDs are kept. Example: snapshot {3,5},
			// current {3,7} keeps 3, adds 5 and removes 7.
			while (c < isort.Count || d < undoListe.Count)
			{
				if (c == isort.Count || (d < undoListe.Count && undoListe.Values[d].StrukturID < isort.Values[c].StrukturID))
				{//Der Strukturwert fehlt in der Liste			
					Add(undoListe.Values[d], false);
					d++;
				}
				else if (d == undoListe.Count || undoListe.Values[d].StrukturID > isort.Values[c].StrukturID)
				{//Der Strukturwert ist nicht in der Undo-Liste enthalten				
					Remove(isort.Values[c], true);
					c++;
				}
				else
				{//Der Strukturwert ist bereits in der Liste vorhanden				
					c++;
					d++;
				}
			}
		}
	}
}
