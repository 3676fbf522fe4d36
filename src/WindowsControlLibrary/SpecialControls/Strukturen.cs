/*
 * Handles category trees stored as nested sets in the StrukturTyp table, where each node has
 * lft/rgt bounds and a root ID. FullPath turns a node ID into a readable path by climbing through
 * enclosing nodes, and ParsePath walks a path back down to an ID. Both leave the root given by
 * strukturTyp out of paths. StrukturenListe keeps an owner's links to such nodes in a link table,
 * loads them with their paths, and writes every Add and Remove straight to the database.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DatabaseLibrary;
using Fenvito.Globalization;

namespace WindowsControlLibrary.SpecialControls
{
    /// <summary>
    /// Ressourcenkategorien
    /// </summary>	
    public class Strukturen
    {
        /// <summary>
        /// Indexed by the StrukturTyp value minus one in GetStrukturBezeichnung.
        /// </summary>
        public static readonly string[] StrukturenTypenBezeichnungen ={"Materialkategorien", "Werkzeugkategorien", "Maschinenkategorien", 
                                                                  "Arbeitskraftkategorien", "Arbeitskraftgruppenkategorien", 
                                                                  "Werkbereichkategorien", "Personalpoolkategorien",  
                                                                  "Maschinenpoolkategorien", "Betriebskalenderkategorien",   
                                                                  "Stücklisten", "Arbeitsgangkategorien", "Nutzungskategorien"};

        /// <summary>
        /// Any of the three splits a path in ParsePath, while FullPath writes only the backslash.
        /// </summary>
        public static readonly char[] Separators = new char[] { '\\', '/', '.' };


        public static string GetStrukturBezeichnung(StrukturTyp typ)
        {
            // Enum value 1 maps to the first name, and the text is translated before it is
            // returned.
            return Sprachtools.Translate(StrukturenTypenBezeichnungen[((int)typ) - 1]);
        }

        public static string GetStrukturTypBezeichnung(StrukturTyp typ)
        {
            return Sprachtools.Translate(typ.ToString());
        }

        /// <summary>
        /// Erzeugt zu einer Struktur einen aussagekräftigen Pfad
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pk"></param>
        /// <param name="strukturTyp"></param>
        /// <param name="isRoot"></param>
        /// <returns></returns>
        public static string FullPath(Benutzerverwaltung.User user, int pk, int strukturTyp, bool isRoot)
        {
            // ID 0 gives an empty path, and so does the type's own root unless isRoot is set.
            if (pk == 0)
                return "";
            if (!isRoot && pk == strukturTyp)
                return "";

            IList id;
            Struktur s = new Struktur(user, pk);
            string res = s.Bezeichnung;
            do
            {
                // lft below and rgt above this node within the same root selects the enclosing
                // nodes. Ordering by lft descending picks the nearest one, so each pass climbs one
                // level until nothing encloses it.
                id = user.Datenbankverbindung.getSingleRow("select StrukturTypID, aBezeichnung from StrukturTyp where lft<" + s.Left + " and rgt>" + s.Right + " and root=" + s.Root + " order by lft desc limit 1");
                if (id != null)
                {
                    res = id[1].ToString() + Strukturen.Separators[0] + res;
                    s = new Struktur(user, int.Parse(id[0].ToString()));
                }
            }
            while (id != null);
            // Example: "Schrauben" under "Kleinteile" under root "Material", whose ID equals
            // strukturTyp, gives "Material\Kleinteile\Schrauben", and the cut leaves
            // "Kleinteile\Schrauben". With isRoot and only the root, IndexOfAny returns -1, so
            // Substring(0) keeps the whole name.
            res = res.Trim(Strukturen.Separators);
            if (s.StrukturID == strukturTyp)
                {
                    res = res.Substring(res.IndexOfAny(Strukturen.Separators)+1);
            }
            return res;
        }
        /// <summary>
        /// Parsed den Pfad und liefert die ID des letzten Elements zurück.
        /// </summary>
        /// <param name="path">Der geparsed werden soll.</param>
        /// <returns>Die ID des letzten Elements, wenns nicht gefunden wurde eine ArgumentException</returns>
        public static int ParsePath(Benutzerverwaltung.User user, string path, int strukturTyp)
        {
            try
            {
                // An empty path maps back to the type's root, matching FullPath's empty result for
                // it.
                if (path == "")
                {
                    return strukturTyp;
                }
                string[] pathSegments = path.Trim(Strukturen.Separators).Split(Strukturen.Separators);
                string sql = "select StrukturTypID from StrukturTyp where StrukturTypID=root and aBezeichnung=?";
                // If the first segment names a root node, the search starts there and skips that
                // segment; otherwise it starts at strukturTyp and every segment is a descendant.
                string sc = user.Datenbankverbindung.gettext(sql, new Parameter("aBezeichnung", pathSegments[0]));
                Struktur s;
                int i;
                if (sc == null)
                {
                    s = new Struktur(user, strukturTyp);
                    i = 0;
                }
                else
                {
                    s = new Struktur(user, int.Parse(sc));
                    i = 1;
                }
                while (i < pathSegments.Length)
                {
                    // Each segment is matched among all descendants of the current node, not only
                    // direct children; when names repeat, the lowest lft wins.
                    sql = "select StrukturTypID from StrukturTyp where lft>" + s.Left
                            + " and rgt<" + s.Right + " and aBezeichnung=? and root=" + s.Root;
                    sql += " order by lft asc limit 1";
                    sc = user.Datenbankverbindung.gettext(sql, new Parameter("aBezeichnung", pathSegments[i]));
                    s = new Struktur(user, int.Parse(sc));
                    i++;
                }
                return s.StrukturID;
            }
            catch (Exception)
            {
                throw new ArgumentException(Sprachtools.Translate("Die Struktur konnte nicht gefunden werden"));
            }
        }

        public static StrukturTyp GetRootStrukturTyp(Benutzerverwaltung.User user, int typID)
        {
            // The stored root ID is cast straight to StrukturTyp, so root IDs and enum values
            // coincide.
            string s = "select root from StrukturTyp where StrukturTypID= " + typID;
            string ss = user.Datenbankverbindung.gettext(s);
            int id = int.Parse(ss);
            StrukturTyp st = (StrukturTyp)(id);
            return st;
        }
    }

    /// <summary>
    /// IDManager für Ressourcen
    /// </summary>	
    public class StrukturenListe
    {
        public DatabaseLibrary.DB_Connection dbConn;
        public readonly IList Items;
        /// <summary>
        /// ID of the owner row; together with idcol and zwischentabelle it selects the link rows.
        /// </summary>
        int ID;
        string zwischentabelle, idcol;
        public StrukturTyp StrukturTyp;
        Benutzerverwaltung.User user;
        public Benutzerverwaltung.User User
        {
            get { return user; }
            set
            {
                user = value;
                dbConn = value.Datenbankverbindung;
            }
        }

        public StrukturenListe(Benutzerverwaltung.User user, int ID, string zwischentabelle, string idcol, StrukturTyp StrukturTyp)
        {
            this.StrukturTyp = StrukturTyp;
            // User must be set before the query below, because its setter supplies dbConn.
            User = user;
            this.ID = ID;
            this.zwischentabelle = zwischentabelle;
            this.idcol = idcol;
            Items = new ArrayList();
            foreach (string item in dbConn.getSingleColumn("select z.StrukturTypID from " + zwischentabelle + " z where z." + idcol + "=" + this.ID))
            {
                // With isRoot false, the type's own root gets an empty path and other nodes lose
                // the root segment.
                string pfad = Strukturen.FullPath(this.User, int.Parse(item), (int)this.StrukturTyp, false);
                Items.Add(new Struktur(int.Parse(item), pfad));
            }
        }

        public Struktur Add(int strukturID, string bez)
        {
            // A duplicate ID returns null without touching the list or the table.
            foreach (Struktur i in Items)
            {
                if (i.StrukturID == strukturID) return null;
            }
            Struktur id = new Struktur(strukturID, bez);
            Items.Add(id);
            dbConn.nonquery("insert into " + zwischentabelle + "(" + idcol + ",StrukturTypID)values(" + ID + "," + strukturID + ")");
            return id;
        }
        public void Remove(Struktur s)
        {
            Items.Remove(s);
            dbConn.nonquery("delete from " + zwischentabelle + " where " + idcol + "=" + ID + " and StrukturTypID=" + s.StrukturID);
        }
        /// <summary>
        /// Removes every link of the owner from the table but leaves Items unchanged.
        /// </summary>
        public void Delete()
        {
            dbConn.nonquery("delete from " + zwischentabelle + " where " + idcol + "=" + ID);
        }
    }
}
