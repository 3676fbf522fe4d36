/*
 * Resolves structure nodes to and from backslash-separated text paths. The nodes are stored as
 * nested sets in the strukturtyp table: each node has lft and rgt bounds, and a root column names
 * its tree. FullPath walks upward from a node through its ancestors. ParsePath walks downward from
 * a tree's root to find the node a path names. UpdateFullPath rebuilds the stored aFullSubPath
 * column, which ParsePath matches first. Names are multilingual ZJson values, read in the current
 * user's ISO 639-2/B language.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.JSON;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Würfel;

namespace WindowsControlLibrary.Strukturen
{
	/// <summary>
	/// Klasse mit allgemeinen Strukturfunktionen. 
	/// </summary>
	public class Strukturen
	{
		/// <summary>
		/// Only the first element joins path segments; all elements are trimmed from path ends, and
		/// ParsePath also splits on them.
		/// </summary>
		public static readonly char[] Separators = { '\\' };

		private static List<string> _strukturenTypenBezeichnungen = null;

		/// <summary>
		/// The list is built once, on first read, from StrukturTyp.GetValues in that order; each
		/// read returns a new array copied from the cached list.
		/// </summary>
		public static string[] StrukturenTypenBezeichnungen
		{
			get
			{
				if (_strukturenTypenBezeichnungen == null)
				{
					_strukturenTypenBezeichnungen = new List<string>();
					foreach (StrukturTyp t in StrukturTyp.GetValues())
						_strukturenTypenBezeichnungen.Add(t.ToString());
				}

				return _strukturenTypenBezeichnungen.ToArray();
			}
		}

		/// <summary>
		/// Gibt den vollständigen Strukturpfad der angegebenen Struktur zurück.
		/// </summary>
		/// <param name="User">Benutzer.</param>
		/// <param name="PK">ID.</param>
		/// <param name="StrukturTyp">Strukturtyp.</param>
		/// <param name="ISRoot">Gibt an, ob die Wurzel selbst einen Pfad erhält.</param>
		/// <returns>Pfad der Struktur.</returns>
		public static string FullPath(Benutzerverwaltung.User User, int PK, int StrukturTyp, bool ISRoot)
		{
			// ID 0 has no path. When ISRoot is false, a node whose ID equals StrukturTyp (the root
			// of that type's tree) also yields an empty path.
			if (PK == 0) return "";
			if (!ISRoot && PK == StrukturTyp) return "";

			ISOcode ISO = WindowsControlLibrary.Benutzerverwaltung.User.Current.ISO639_2B;

			Struktur s = new Struktur(User, PK);
			string ret = s.Bezeichnung;

			while (true)
			{
				// Among the nodes of the same tree whose bounds enclose s, the one with the
				// largest lft is the direct parent, so each pass prepends the parent's name. The
				// loop ends at the topmost node, which has no enclosing row. Example: root (1,10)
				// > A (2,9) > B (3,4); starting at B gives A\B, then RootName\A\B.
				IList l = User.Datenbankverbindung.getSingleRow_Raw("SELECT StrukturTypID,aBezeichnung FROM strukturtyp WHERE lft<" + s.Left.ToString() + " AND rgt>" + s.Right.ToString() + " AND root=" + s.Root.ToString() + " ORDER BY lft DESC LIMIT 1");

				if (l == null)
					break;

				ret = new ZJson(ISO, l[1].ToString()).GetString() + Separators[0] + ret;
				s = new Struktur(User, Convert.ToInt32(l[0]));
			}

			ret = ret.Trim(Separators);

			// If the walk ended at the root of the requested type, its leading segment is cut off.
			// The text after the first separator in ZJson's reading of ret is kept, so
			// RootName\A\B becomes A\B. With no separator the index is -1, and the whole string is
			// kept.
			if (s.StrukturID == StrukturTyp)
			{
				ZJson zj = new ZJson(Benutzerverwaltung.User.Current.ISO639_2B, ret);
				ret = ret.Substring(zj.GetString().IndexOfAny(Separators) + 1);
			}

			return ret;
		}

		public static string GetStrukturBezeichnung(StrukturTyp Typ)
		{
			return Typ.Bezeichnung;
		}

		public static StrukturTyp GetRootStrukturTyp(Benutzerverwaltung.User User, int TypID)
		{
			DB_Connection dbConn = User.Datenbankverbindung;

			string qry = "SELECT root FROM strukturtyp WHERE StrukturTypID=" + TypID.ToString();

			// A node's root column holds the ID of its tree's top node, which is then looked up as
			// a StrukturTyp value.
			return StrukturTyp.GetByID(int.Parse(dbConn.gettext(qry)));
		}

		public static string GetStrukturTypBezeichnung(StrukturTyp Typ)
		{
			return Typ.ToString();
		}

		/// <summary>
		/// Wandelt einen Pfad in eine ID um.
		/// Falls der vollständige Pfad nicht gefunden wird, wird versucht ein aBezeichnung der unter dem (sub)pfad steht zu finden.
		/// </summary>
		/// <param name="User">Benutzer.</param>
		/// <param name="Path">Strukturpfad.</param>
		/// <param name="StrukturTyp">Strukturtyp.</param>
		/// <returns>ID, falls der Pfad existiert.</returns>
		public static int ParsePath(Benutzerverwaltung.User User, string Path, int StrukturTyp)
		{
			try
			{
				// An empty path names the tree root itself, whose ID is the type value.
				if (Path == "")
					return StrukturTyp;

				// The first attempt is a direct match against the stored full path in the tree of the type.
				object o = User.Datenbankverbindung.getScalar("SELECT StrukturTypID FROM strukturtyp WHERE root=? AND aFullSubPath LIKE " + DbTools.ValueToDBValue(ZJson.SubSearchString(null, Path)), new Parameter("root", StrukturTyp));

				if (o != null)
					return Convert.ToInt32(o);

				List<Struktur> l = Struktur.GetListe_JSON(User, StrukturTyp);

				// Fallback: segment i is matched only against nodes of the type whose Level is i +
				// 2, and matches are grouped by segment index. For A\B, A is compared with level-2
				// nodes and B with level-3 nodes.
				string[] segments = Path.Trim(Separators).Split(Separators);
				SortedList<int, List<Struktur>> levels = new SortedList<int, List<Struktur>>();

				for (int i = 0; i < segments.Length; i++)
				{
					string seg = segments[i];

					foreach (var s in l)
					{
						if (s.Level != i + 2)
							continue;

						if (s.HatBezeichung(Benutzerverwaltung.User.Current.ISO639_2B, seg))
						{
							List<Struktur> r;
							if (!levels.TryGetValue(i, out r))
							{
								r = new List<Struktur>();
								levels.Add(i, r);
							}

							r.Add(s);
						}
					}
				}

				// A segment with no candidate at its level makes the path unresolvable; the
				// exception thrown here becomes the ArgumentException below.
				if (levels.Count != segments.Length)
					throw new Exception();

				// Every segment has candidates, so the last key is the last segment. A single
				// match there is returned without checking its ancestors.
				if (levels[levels.Count - 1].Count == 1)
					return levels[levels.Count - 1][0].StrukturID;

				string qry;
				int startIndex;
				Struktur st;

				object oo;

				// Otherwise the path is walked downward. The first segment is searched anywhere in
				// the tree, either as a name in the user's language or as a language-neutral name,
				// and at most one ID is taken.
				qry = @"SELECT * FROM (
SELECT StrukturTypID FROM strukturtyp WHERE root=" + StrukturTyp.ToString() + @" AND aBezeichnung LIKE ?
UNION
SELECT StrukturTypID FROM strukturtyp WHERE root=" + StrukturTyp.ToString() + @" AND aBezeichnung LIKE ?
) a LIMIT 1";

				ZJson zj = new ZJson(Benutzerverwaltung.User.Current.ISO639_2B);

				oo = User.Datenbankverbindung.getScalar(qry,
					new Parameter("aBezeichnung", ZJson.SubSearchString(Benutzerverwaltung.User.Current.ISO639_2B, segments[0])),
					new Parameter("aBezeichnung", ZJson.SubSearchString(null, segments[0])));

				// If no node carries the first segment, the walk starts at the root and matches
				// the first segment again inside it. Otherwise it starts below the found node with
				// the second segment.
				if (oo == null)
				{
					st = new Struktur(User, StrukturTyp);
					startIndex = 0;
				}
				else
				{
					st = new Struktur(User, Convert.ToInt32(oo));
					startIndex = 1;
				}

				while (startIndex < segments.Length)
				{
					// Each step takes the descendant of st (bounds strictly inside st's own) that
					// matches the segment and has the smallest lft, i.e. the first in tree order,
					// and descends into it.
					qry = "SELECT StrukturTypID FROM strukturtyp WHERE lft>" + st.Left.ToString() + " AND rgt<" + st.Right.ToString() + " AND (aBezeichnung LIKE ? OR aBezeichnung LIKE ?) AND root=" + StrukturTyp.ToString();

					qry += " ORDER BY lft ASC LIMIT 1";

					oo = User.Datenbankverbindung.getScalar(qry,
						new Parameter("aBezeichnung", ZJson.SubSearchString(Benutzerverwaltung.User.Current.ISO639_2B, segments[startIndex])),
						new Parameter("aBezeichnung", ZJson.SubSearchString(null, segments[startIndex])));

					st = new Struktur(User, Convert.ToInt32(oo));

					startIndex++;
				}

				return st.StrukturID;
			}
			catch
			{
				// if we get here, the specified structure path could not be found!

				throw new ArgumentException(Sprachtools.Translate("Die Struktur konnte nicht gefunden werden!"));
			}
		}

		/// <summary>
		/// Löst alle Strukturfolgen in der Struktur auf, um eine Text-Bezeichnung zu erhalten.
		/// </summary>
		/// <param name="User"></param>
		/// <param name="Kat"></param>
		/// <returns></returns>

		public static bool UpdateFullPath(Benutzerverwaltung.User User, Struktur Kat)
		{
			// Runs in an isolated transaction. Any exception is traced, rolled back and reported
			// as false; true means every selected row was processed.
			DB_Connection dbConn = User.Datenbankverbindung;

			using (TransactionWrapper twrap = TransactionWrapper.Isolate(User.Datenbankverbindung))
			{
				try
				{
					// For node {0}, joins up to seven enclosing nodes k2..k8, each inside the
					// previous one, leaving out enclosing nodes whose lft is 1. A path therefore
					// has at most eight segments. Tag joins the lft values with backslashes
					// (CHAR(92)), and Bez joins the names with CHAR(1), outermost first. Of the
					// rows produced, the one with the longest Tag is used.
					string qry = @"SELECT * FROM (
 SELECT CONCAT_WS(CHAR(92),k8.lft,k7.lft,k6.lft,k5.lft,k4.lft,k3.lft,k2.lft,k1.lft) AS Tag,
  CONCAT_WS(CHAR(1),k8.aBezeichnung,k7.aBezeichnung,k6.aBezeichnung,k5.aBezeichnung,k4.aBezeichnung,k3.aBezeichnung,k2.aBezeichnung,k1.aBezeichnung) AS Bez
 FROM strukturtyp k1
 LEFT JOIN strukturtyp k2 ON k1.root=k2.root AND k1.lft>k2.lft AND k1.rgt<k2.rgt AND k2.lft>1
 LEFT JOIN strukturtyp k3 ON k1.root=k3.root AND k2.lft>k3.lft AND k2.rgt<k3.rgt AND k3.lft>1
 LEFT JOIN strukturtyp k4 ON k1.root=k4.root AND k3.lft>k4.lft AND k3.rgt<k4.rgt AND k4.lft>1
 LEFT JOIN strukturtyp k5 ON k1.root=k5.root AND k4.lft>k5.lft AND k4.rgt<k5.rgt AND k5.lft>1
 LEFT JOIN strukturtyp k6 ON k1.root=k6.root AND k5.lft>k6.lft AND k5.rgt<k6.rgt AND k6.lft>1
 LEFT JOIN strukturtyp k7 ON k1.root=k7.root AND k6.lft>k7.lft AND k6.rgt<k7.rgt AND k7.lft>1
 LEFT JOIN strukturtyp k8 ON k1.root=k8.root AND k7.lft>k8.lft AND k7.rgt<k8.rgt AND k8.lft>1
 WHERE k1.StrukturTypID={0}
 ORDER BY k2.rgt DESC LIMIT 18446744073709551615) a
ORDER BY LENGTH(Tag) DESC
LIMIT 1";

					char trenner = '\\';
					ISOcode i2b = Benutzerverwaltung.User.Current.ISO639_2B;

					// With Kat, only Kat and the nodes inside its bounds in the same tree are
					// refreshed; with null, every row of the table.
					FenvitoDataTable dt = new FenvitoDataTable(dbConn,
						"SELECT StrukturTypID,aFullSubPath FROM strukturtyp"
						+ (Kat != null ? " WHERE root=" + Kat.Root.ToString() + " AND lft>=" + Kat.Left.ToString() + " AND rgt<=" + Kat.Right.ToString() : "")
						);

					dt.First();
					while (!dt.EOF)
					{
						string id = dt.GetString(0);
						List<ZJson> json = new List<ZJson>();
						ZList<ISOcode> keys = new ZList<ISOcode>();
						string pfad = dbConn.getSingleRow_Raw(
							string.Format(qry, id))[1].ToString();

						// A row is rewritten only when the raw concatenation differs from its
						// stored aFullSubPath.
						if (pfad != dt.GetString(1))
						{
							string[] werte = pfad.Split('\x01');
							pfad = "";

							foreach (string w in werte)
							{
								ZJson zj = new ZJson(i2b, w);
								json.Add(zj);
								keys.TryAddRange(zj.IsoCodeKeys);
								pfad += zj.GetString() + trenner;
							}

							ZJson zj2 = new ZJson(i2b);

							// Builds one path per language found in any segment. A segment lacking
							// that language contributes its GetTempString value instead, and the
							// trailing separator is trimmed. Example: segments {deu:Metall,
							// eng:Metal} and {deu:Blech} give deu Metall\Blech, and for eng Metal\
							// followed by the second segment's fallback text.
							foreach (ISOcode c in keys)
							{
								pfad = "";
								foreach (ZJson zj in json)
								{
									pfad += (zj.GetString(c) ?? zj.GetTempString()) + trenner;
								}

								zj2.SetString(c, pfad.TrimEnd(trenner));
							}

							// Doubled backslashes in the escaped JSON are collapsed to single ones
							// before the value is written.
							dbConn.nonquery(
								"UPDATE strukturtyp SET aFullSubPath=" + DbTools.ValueToDBValue(zj2.JSON).Replace(@"\\", @"\") + " WHERE StrukturTypID=" + id);
						}

						dt.Next();
					}

					return true;
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.Message);
					twrap.Rollback();
					return false;
				}
			}
		}
	}
}
