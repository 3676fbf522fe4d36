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
	/// <summary>
	/// Fixed set of category kinds; each ID is also the KategorienID of that kind's root category.
	/// </summary>
	public class KategorienTyp : EnumWrapper{
		private KategorienTyp(int id,string bez ) : base(id,bez){}

		public static KategorienTyp GetByID(int val){
			return (KategorienTyp)GetByID(typeof(KategorienTyp),val);
		}

		public static KategorienTyp[] GetValues(){
			return (KategorienTyp[])EnumWrapper.GetValues(typeof(KategorienTyp));
		}

		public static readonly KategorienTyp
			None = new KategorienTyp(0,"Unbekannt"),
			ArtikelKategorien = new KategorienTyp(1, "Artikelkategorien"),
			KundenKategorien= new KategorienTyp(2, "Kundenkategorien"),
			LieferantenKategorien=new KategorienTyp(3, "Lieferantenkategorien"),
			HerstellerKategorien=new KategorienTyp(4, "Herstellerkategorien"),
			InteressentenKategorien=new KategorienTyp(5, "Interessentenkategorien"),
			AdressKategorien=new KategorienTyp(6, "Eventkategorien"),
			FormularKategorien=new KategorienTyp(7, "Formularkategorien"),
			TourKategorien=new KategorienTyp(8, "Tourkategorien"),
			PersonalKategorien=new KategorienTyp(9, "Personalkategorien"),
			StuecklistenKategorien=new KategorienTyp(10, "Stücklistenkategorien"),
			AufgabenKategorien = new KategorienTyp(2000, "Aufgabenkategorien")
			;
	}

	public class Kategorien{
		/// <summary>
		/// Both slash directions are accepted when reading; paths are always built with the
		/// backslash.
		/// </summary>
		public static readonly char[] Separators = new char[]{'\\', '/'};

		public static string GetKategorienBezeichnung(KategorienTyp typ){
			return new Kategorie(User.Current, (int)typ).Bezeichnung;
		}

		public static string FullPath(User user, int pk, int kategorienTyp){
			// The root of the kind, or 0, has an empty path.
			if (pk == kategorienTyp || pk == 0)
				return "";
			Kategorie k = new Kategorie(user, pk);
			string ret = k.Bezeichnung;

			IList l;
			// Nested-set walk: the ancestor with the largest lft below k.Left is the direct
			// parent, so the path is built outward one level at a time.
			while ( (l = user.Datenbankverbindung.getSingleRow("select KategorienID, aBez from Kategorien where lft<" + k.Left + " and rgt>" + k.Right + " and root=" + k.Root + " order by lft desc limit 1") ) != null){
					ret = new ZJson(user.ISO639_2B, l[1].ToString()).GetString() + Kategorien.Separators[0] + ret;
					k = new Kategorie(user, int.Parse(l[0].ToString()));
			}
			ret = ret.Trim(Separators);
			// When the walk ends at the kind's root, the root name is cut off, e.g.
			// "Artikelkategorien\Obst\Äpfel" becomes "Obst\Äpfel".
			if (k.KategorienID == kategorienTyp)
				ret = ret.Substring(ret.IndexOfAny(Separators)+1);
			return ret;
		}

		/// <summary>
		/// Writes aFullSubPath (the path below the root, per language, as JSON) for Kat and the
		/// categories under it, or for every category when Kat is null.
		/// </summary>
		public static bool UpdateFullPath(User user, Kategorie Kat)
		{
			DB_Connection db = user.Datenbankverbindung;
			string q = "SELECT k1.KategorienID,k2.aBez FROM kategorien k1 JOIN kategorien k2 ON k2.root=k1.root AND k2.lft<=k1.lft AND k2.rgt>=k1.rgt AND k2.KategorienID<>k2.root";
			List<Parameter> p = new List<Parameter>();
			if (Kat != null){
				q += " WHERE k1.root=? AND k1.lft>=? AND k1.rgt<=?";
				p.Add(new Parameter("root", Kat.Root));
				p.Add(new Parameter("lft", Kat.Left));
				p.Add(new Parameter("rgt", Kat.Right));
			}
			SortedList<int, List<ZJson>> pfade = new SortedList<int, List<ZJson>>();
			using (DataReaderEx rd = db.getResultReaderEx(q + " ORDER BY k1.KategorienID,k2.lft", p.ToArray()))
				while (rd.Read()){
					List<ZJson> l;
					if (!pfade.TryGetValue(rd.GetInt32(0), out l))
						pfade.Add(rd.GetInt32(0), l = new List<ZJson>());
					l.Add(new ZJson(user.ISO639_2B, rd.GetString(1)));
				}
			foreach (KeyValuePair<int, List<ZJson>> e in pfade){
				ZJson pfad = new ZJson(user.ISO639_2B);
				foreach (ZJson seg in e.Value)
					foreach (string iso in seg.Keys)
						if (pfad.GetString(iso) == null){
							List<string> teile = new List<string>();
							foreach (ZJson s in e.Value)
								teile.Add(s.GetString(iso) ?? s.ToString());
							pfad.SetString(iso, string.Join(Separators[0].ToString(), teile.ToArray()));
						}
				db.UpdateValues("kategorien", "KategorienID=" + e.Key, new Parameter("aFullSubPath", pfad.JSON));
			}
			return true;
		}

		/// <summary>
		/// Turns a path back into a KategorienID; "" gives the kind's root, and any failure becomes
		/// an ArgumentException.
		/// </summary>
		public static int ParsePath(User user, string path, int kategorienTyp, int lieferantID){
			try{
				if (path == "")
					return kategorienTyp;
				string[] paths = path.Trim(Separators).Split(Separators);
				string q = "select KategorienID from kategorien where kategorienID=root and aBez=?";
				if (lieferantID == -1)
					q += " and lieferantID is null";
				else
					q += " and lieferantID=" + lieferantID;
				string id = user.Datenbankverbindung.gettext(q, new Parameter("aBez", new ZJson(user.ISO639_2B, paths[0]).JSON));
				Kategorie k;

				int start;
				// When the first segment is not a root category, the path is read as relative to
				// the kind's root.
				if (id == null){
					k = new Kategorie(user, kategorienTyp);
					start = 0;
				}else{
					k = new Kategorie(user, int.Parse(id));
					start = 1;
				}

				for (int i = start; i < paths.Length; ++i){
					// The first matching descendant by lft is taken, so the segment can match
					// deeper than the direct child level.
					q = "select KategorienID from Kategorien where lft>" + k.Left + " and rgt<" + k.Right + " and aBez=? and root=" + k.Root;
					if (lieferantID == -1)
						q += " and lieferantID is null";
					else
						q += " and lieferantID=" + lieferantID;
					q += " order by lft asc limit 1";
					id = user.Datenbankverbindung.gettext(q, new Parameter("aBez", new ZJson(user.ISO639_2B, paths[i]).JSON));
					k = new Kategorie(user, int.Parse(id));
				}
				return k.KategorienID;
			}catch (Exception){
				throw new ArgumentException(Sprachtools.Translate("Die Kategorie konnte nicht gefunden werden"));}
		}
	}

	/// <summary>
	/// Categories attached to one record via a link table; every Add and Remove writes to the
	/// database at once.
	/// </summary>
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

			IList kategorien = Kategorie.GetKategorien(user, ID, zwischentabelle, idcol, false);
			this.history = history;
			foreach (Kategorie k in kategorien){
					Items.Add(k);
			}
		}

		/// <summary>
		/// Every category is inserted again for newID, so the link rows are duplicated for the new
		/// record.
		/// </summary>
		public KategorienListe CopyToID(int newID){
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
			// A category already in the list is skipped and null is returned.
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
			User.Current.Datenbankverbindung.nonquery("delete from " + zwischentabelle + " where " + idcol + "=" + ID);
		}

		/// <summary>
		/// Takes a snapshot of the current categories keyed by ID; Undo restores it.
		/// </summary>
		public void PrepareUndo(){
			undoListe = new SortedList<int, Kategorie>();
			foreach (Kategorie k in Items){
				if (!undoListe.ContainsKey(k.ID))
					undoListe.Add(k.ID, k);
			}
		}

		private SortedList<int, Kategorie> undoListe;

		private History history;

		public void Undo(){
			if (undoListe == null)
				return;

			SortedList<int, Kategorie> l = new SortedList<int, Kategorie>();
			// Duplicate IDs are removed first, so both lists have unique sorted keys for the merge
			// below.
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

			// Merge over two sorted ID lists: only in the snapshot means re-add, only in the
			// current list means remove, and in both means keep.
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
