/*
 * Wraps one node of a nested-set tree stored in table StrukturTyp, where the root column
 * identifies the tree and a node's descendants are the rows whose lft and rgt lie inside its own
 * pair. GetListe reads a whole tree into lightweight instances with a depth. The loading
 * constructor fills the lft, rgt and root cache that Delete, Rename and AddChild then rely on.
 * Instances built from only an id and a label carry no connection or bounds, so the editing
 * methods need an instance from the loading constructor.
 */
using System;
using System.Collections;
using System.Data;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using Fenvito.Globalization;

namespace WindowsControlLibrary.SpecialControls {
    public class Struktur {
        private User user;
        private DB_Connection dbConn;
        private int id;
        private string bezeichnung;
        private string path = "";
        private int level;
        private int left;
        private int right;
        private int root;

        /// <summary>
        /// Depth comes from counting every node of the same tree whose lft..rgt range encloses
        /// node1, the node itself included. For a root at 1..6 and a child at 2..3, the child
        /// matches twice and gets level 2, while the root gets 1.
        /// </summary>
        public static IList GetListe(User user, StrukturTyp strukturTyp) {
            IList ret = new ArrayList();
            string CommandString =
                "select node1.StrukturTypID as ID, node1.abezeichnung as Bez, count(*) as level"
                + " from StrukturTyp as node1, StrukturTyp as node2 where 1=1"
                + " and node1.root = "
                + (int)strukturTyp
                + " and node2.root = "
                + (int)strukturTyp
                + " and node1.lft between node2.lft and node2.rgt"
                + " group by node1.lft";

            using (IDataReaderEx reader = user.Datenbankverbindung.getResultReaderEx(CommandString)) {
                while (reader.Read()) {
                    Struktur str = new Struktur(reader.GetInt32("ID"), reader.GetString("Bez"));
                    str.level = reader.GetInt32("level");
                    ret.Add(str);
                }
            }
            return ret;
        }

        /// <summary>
        /// Leaves the connection, bounds and root at their defaults; level is filled in only by
        /// GetListe.
        /// </summary>
        public Struktur(int id, string bezeichnung) {
            this.id = id;
            this.bezeichnung = bezeichnung;
        }

        /// <summary>
        /// Loads this node's bounds, root and label, and throws ApplicationException when no row
        /// has the given id.
        /// </summary>
        public Struktur(User user, int ID) {
            dbConn = user.Datenbankverbindung;
            this.user = user;
            id = ID;

            using (IDataReaderEx reader = dbConn.getResultReaderEx("select * from StrukturTyp where StrukturTypID=" + ID)) {
                if (!reader.Read())
                    throw new ApplicationException(Sprachtools.Translate("Die Struktur konnte nicht gefunden werden"));
                right = reader.GetInt32("rgt");
                left = reader.GetInt32("lft");
                root = reader.GetInt32("root");
                bezeichnung = reader.GetString("aBezeichnung");
            }
        }

        /// <summary>
        /// Removes the node and all its descendants in the same tree, since their ranges fall
        /// within Left..Right; the remaining rows keep their lft and rgt values.
        /// </summary>
        public void Delete() {
            user.Datenbankverbindung.nonquery("delete from StrukturTyp where lft>=" + Left + " and rgt<=" + Right + " and root =" + Root);
        }

        public void Rename(string newlabel) {
            // Labels containing any separator character from Kategorien.Separators are refused
            // before the database is touched.
            if (newlabel.IndexOfAny(Kategorien.Separators) != -1)
                throw new ApplicationException(
                    Sprachtools.Translate("Die Bezeichnung darf keines der folgenden Zeichen enthalten: {0}", new string(Kategorien.Separators)));

            dbConn.UpdateValues("StrukturTyp", "StrukturTypID=" + StrukturID, new Parameter("abezeichnung", newlabel));
            // The cached label changes only after the database update has returned.
            bezeichnung = newlabel;
        }

        public Struktur AddChild(string name) {
            Struktur ret;
            try {
                dbConn.BeginTransaction();

                // Opens a two-slot gap just inside this node's right edge. Rows further right move
                // by 2, and rgt values from this node's own rgt onward move too, so this node and
                // its ancestors widen. With 1..4, this node becomes 1..6 and the child gets 4..5.
                dbConn.nonquery("update StrukturTyp set lft = lft + 2 where root = ? and lft >?",
                                new Parameter("root", Root), new Parameter("rgt", Right));
                dbConn.nonquery("update StrukturTyp set rgt = rgt + 2 where root = ? and rgt >=?",
                                new Parameter("root", Root), new Parameter("rgt", Right));


                // Right still holds the value loaded before the shifts, which is exactly the freed
                // slot. The child's id is kept apart from this node's id, and the cached Right is
                // moved past the child after the commit.
                int childId = dbConn.InsertValues_ID("StrukturTyp",
                                            new Parameter("root", Root), new Parameter("abezeichnung", name),
                                            new Parameter("lft", Right), new Parameter("rgt", Right + 1));

                dbConn.Commit();
                // Keeps the cached right edge in step with the committed shift, so a later
                // AddChild appends after the new child.
                right += 2;

                bezeichnung = name;
                ret = new Struktur(childId, bezeichnung);
            }
            catch (Exception) {
                // Any failure in the shifts or the insert rolls back, so the tree's ranges are not
                // left half-shifted.
                dbConn.Rollback();
                throw;
            }
            return ret;
        }

        public int Level {
            get { return level; }
        }

        public int Left {
            get { return left; }
        }

        public int Right {
            get { return right; }
        }

        public int Root {
            get { return root; }
        }

        public int StrukturID {
            get { return id; }
        }

        public string Bezeichnung {
            get { return bezeichnung; }
        }

        public string Path {
            get { return path; }
        }
    }
}
