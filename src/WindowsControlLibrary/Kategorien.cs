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
}
