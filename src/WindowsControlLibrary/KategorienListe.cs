/*
 * Keeps the categories linked to one record (ID) in a link table whose table and key-column names
 * are passed in. Every Add and Remove updates three places: the in-memory Items, the table through
 * User.Current's database connection, and an optional History. The constructor loads the existing
 * links without writing anything. CopyToID writes the same links for another record. PrepareUndo
 * takes a snapshot, and a later Undo restores it by adding and removing only the differences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fenvito.Globalization;
using Fenvito.BusinessLogic;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Änderungsverfolgung;
using DatabaseLibrary;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.KategorienControls;

namespace WindowsControlLibrary
{
	public class KategorienListe{
		public KategorienCollection Items{get{return items;}}
		private KategorienCollection items = new KategorienCollection();

		private int ID;
		private string zwischentabelle;
		private string idcol;
		public KategorienTyp KategorienTyp;

		public int LieferantID{get{return lieferantID;}}
		private int lieferantID;

		private KategorienListe(){}
		public KategorienListe(User user, int ID, string zwischentabelle, string idcol, KategorienTyp KategorienTyp) : this(user, ID, zwischentabelle, idcol, KategorienTyp, null, -1){}
		public KategorienListe(User user, int ID, string zwischentabelle, string idcol, KategorienTyp KategorienTyp, History history) : this(user, ID, zwischentabelle, idcol, KategorienTyp, history, -1){}
		public KategorienListe(User user, int ID, string zwischentabelle, string idcol, KategorienTyp KategorienTyp, History history, int lieferantID)
		{
			this.KategorienTyp = KategorienTyp;
			this.ID = ID;
			this.zwischentabelle = zwischentabelle;
			this.idcol = idcol;
			this.lieferantID = lieferantID;

			// Fills Items from the stored links; no rows are written here, and history is set only
			// after loading, so nothing is logged.
			IList kategorien = Kategorie.GetKategorien(user, ID, zwischentabelle, idcol, false);
			this.history = history;
			foreach (Kategorie k in kategorien){
					Items.Add(k);
			}
		}

		public KategorienListe CopyToID(int newID){
			// The private constructor loads nothing, so the copy starts empty, and each Add below
			// inserts a link row for newID and logs it to the shared history.
			KategorienListe ll = new KategorienListe();
			ll.history = history;
			ll.KategorienTyp = this.KategorienTyp;
			ll.ID = newID;
			ll.zwischentabelle = zwischentabelle;
			ll.idcol = idcol;
			ll.lieferantID = lieferantID;
			foreach (Kategorie item in items)
				ll.Add(item.KategorienID, item.Bezeichnung);
			return ll;
		}

		public Kategorie Add(int kategorienID, string bez){
			// A category already in the list is not added twice; the caller gets null instead of
			// the new Kategorie.
			foreach (Kategorie k in Items)
				if (k.KategorienID == kategorienID)
					return null;

			Kategorie ret = new Kategorie(User.Current, kategorienID);
			Add(ret);
			return ret;
		}

		private void Add(Kategorie k){
			Items.Add(k);
			User.Current.Datenbankverbindung.nonquery("insert into " + zwischentabelle + "(" + idcol + ",KategorienID)values("+ID+","+k.ID+")");
			if (history != null)
				history.LogItemHinzugefügt("Kategorie", k.FullPath, true);
		}

		public void Remove(Kategorie k){
			Remove(k, false);
		}

		/// <summary>
		/// Artikelkategorie: the link table also holds structures (bStruktur=1), which stay.
		/// </summary>
		public void Remove(Kategorie k, bool Artikelkategorie){
			Items.Remove(k);
			User.Current.Datenbankverbindung.nonquery("delete from " + zwischentabelle + " where " + idcol + "=" + ID + " and KategorienID=" + k.KategorienID + (Artikelkategorie ? " and bStruktur=0" : ""));
			if (history != null)
				history.LogItemGelöscht("Kategorie", k.FullPath, true);
		}

		public void Delete(){
			// Removes every link row of the record, but Items keeps its entries.
			User.Current.Datenbankverbindung.nonquery("delete from " + zwischentabelle + " where " + idcol + "=" + ID);
		}

		public void PrepareUndo(){
			undoListe = new SortedList<int, Kategorie>();
			foreach (Kategorie k in Items){
				// The snapshot is keyed and sorted by ID, and duplicates are dropped; Undo relies
				// on that sort order for its merge.
				if (!undoListe.ContainsKey(k.ID))
					undoListe.Add(k.ID, k);
			}
		}

		private SortedList<int, Kategorie> undoListe;

		private History history;

		public void Undo(){
			// Undo does nothing until PrepareUndo has run.
			if (undoListe == null)
				return;

			// Collapses the current list into a sorted, duplicate-free copy; for a duplicate, all
			// of its rows are deleted and one is inserted again.
			SortedList<int, Kategorie> l = new SortedList<int, Kategorie>();
			for (int i = 0; i < Items.Count; ++i){
				Kategorie k = Items[i];
				if (!l.ContainsKey(k.ID))
					l.Add(k.ID, k);
				else{
					Items.Remove(k);
					User.Current.Datenbankverbindung.nonquery("delete from " + zwischentabelle + " where " + idcol + "=" + ID + " and KategorienID=" + k.KategorienID);
					User.Current.Datenbankverbindung.nonquery("insert into " + zwischentabelle + "(" + idcol + ",KategorienID)values("+ID+","+k.ID+")");
				}
			}

			// Merges the two ID-sorted lists: IDs only in the snapshot are added back and IDs only
			// in the current list are removed. Example: snapshot {3,5}, current {5,7} gives Add 3,
			// then 5 matches, then Remove 7.
			int il = 0, iu = 0;
			while (il < l.Count || iu < undoListe.Count){
				if (il == l.Count || (iu < undoListe.Count && undoListe.Values[iu].ID < l.Values[il].ID)){
					Add(undoListe.Values[iu]);
					++iu;
				}
				else if (iu == undoListe.Count || undoListe.Values[iu].ID > l.Values[il].ID){
					Remove(l.Values[il]);
					++il;
				}
				else{
					++il;
					++iu;}
			}
		}
	}
}
