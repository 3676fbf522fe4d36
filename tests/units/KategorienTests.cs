/*
 * Tests for category and structure trees, driven through the editor dialog, the picker and the
 * assignment editor. Each test gets its own instance, so the constructor logs in through the Login
 * fixture and installs a fresh main window, and Dispose tears that window down again. The tests
 * reach controls and private handlers by name through Reach, and Dialogs answers the dialogs they
 * open and records message texts in Seen. Results are checked by reading the database directly,
 * with NestedSetPrüfen testing the lft/rgt numbering of one tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.KategorienControls;
using WindowsControlLibrary.Strukturen;
using Xunit;

namespace Fenvito.Tests.units
{
    /// <summary>Category trees (nested sets in table kategorien), their paths and their assignment to records.</summary>
    public class KategorienTests : IClassFixture<Login>, IDisposable
    {
        /// <summary>
        /// The logged-in user that every dialog, list and category object here is built for.
        /// </summary>
        private readonly User user;
        /// <summary>
        /// The user's own connection, used for direct SQL checks of what the dialogs wrote.
        /// </summary>
        private readonly DB_Connection db;

        public KategorienTests(Login login)
        {
            user = login.As("units", "admin");
            db = user.Datenbankverbindung;
            // The editor's window keeps its place on the main window's screen.
            WindowsControlLibrary.FenvitoBaseForm.MainWindow = new Form();
        }

        public void Dispose()
        {
            // The form is disposed and the static is then cleared, so a later test never finds a
            // disposed window in MainWindow.
            WindowsControlLibrary.FenvitoBaseForm.MainWindow.Dispose();
            WindowsControlLibrary.FenvitoBaseForm.MainWindow = null;
        }

        /// <summary>
        /// Depth-first search that checks a node before its children and returns the first node
        /// whose Text matches exactly, or null if none does.
        /// </summary>
        private static TreeNode Knoten(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text)
                    return n;
                TreeNode t = Knoten(n.Nodes, text);
                if (t != null)
                    return t;
            }
            return null;
        }

        private static void TypWählen(ComboBox cob, KategorienTyp typ)
        {
            // No break, so the last entry of that type is selected. Items that are not
            // KategorieEntry, such as the Struktur entries, are skipped, and the selection stays
            // unchanged if nothing matches.
            for (int i = 0; i < cob.Items.Count; i++)
                if (cob.Items[i] is KategorieEntry && ((KategorieEntry)cob.Items[i]).KatTyp == typ)
                    cob.SelectedIndex = i;
        }

        /// <summary>Every node lies strictly inside its parent, siblings do not overlap, and the root spans 2·n.</summary>
        private void NestedSetPrüfen(int root)
        {
            List<int[]> k = new List<int[]>();
            // Ordering by lft puts the root first, since it has the smallest left value.
            using (DataReaderEx rd = db.getResultReaderEx("SELECT lft, rgt FROM kategorien WHERE root=? ORDER BY lft", new Parameter("root", root)))
                while (rd.Read())
                    k.Add(new[] { rd.GetInt32(0), rd.GetInt32(1) });
            // With n rows numbered 1 to 2n, the root holds lft 1 and rgt 2n. For example, a root
            // plus five imported rows gives 6 rows and root rgt 12.
            Assert.Equal(1, k[0][0]);
            Assert.Equal(2 * k.Count, k[0][1]);
            for (int i = 0; i < k.Count; i++)
            {
                Assert.True(k[i][0] < k[i][1]);
                // Each earlier node j either ends before i starts or strictly encloses it. For
                // example, j=[2,7] encloses i=[3,4] and lies before i=[8,9], while a partial
                // overlap such as [2,5] against [4,6] fails.
                for (int j = 0; j < i; j++)
                    Assert.True(k[j][1] < k[i][0] || (k[j][0] < k[i][0] && k[i][1] < k[j][1]));
            }
        }

        [Fact]
        public void BaumImportierenTeilbaumKopierenUndPfadLesen()
        {
            string csv = Path.Combine(Path.GetTempPath(), "units_kategorien.csv");
            string export = Path.Combine(Path.GetTempPath(), "units_export.csv");
            // Deleting the export first means a file left over from an earlier run cannot satisfy
            // the final check.
            File.Delete(export);
            // The header comes first, then name;depth rows, where depth 1 lies directly under the
            // root. Writing and reading both use Encoding.Default.
            File.WriteAllLines(csv, new[] { "Bezeichnung;Tiefe", "Obst;1", "Aepfel;2", "Boskop;3", "Birnen;2", "Gemuese;1" }, Encoding.Default);
            using (KategorienEditDialog dlg = new KategorienEditDialog(user))
            using (Dialogs d = new Dialogs(csv, export))
            {
                dlg.Show();
                KategorienTreeView links = Reach.Find<KategorienTreeView>(dlg, "tvGrouptree1");
                KategorienTreeView rechts = Reach.Find<KategorienTreeView>(dlg, "tvGrouptree2");
                // The left tree shows article categories and the right tree customer categories.
                TypWählen(Reach.Find<ComboBox>(dlg, "cobKategorienTyp1"), KategorienTyp.ArtikelKategorien);
                TypWählen(Reach.Find<ComboBox>(dlg, "cobKategorienTyp2"), KategorienTyp.KundenKategorien);

                // CSV import builds the tree of article categories.
                Reach.Call(dlg, "Importieren");
                Assert.Contains("Kategorienimport erfolgreich abgeschlossen.", d.Seen);
                NestedSetPrüfen(KategorienTyp.ArtikelKategorien.ID);
                // The root row is excluded, so the five CSV lines must give exactly five rows.
                Assert.Equal(5, Convert.ToInt32(db.getScalar("SELECT COUNT(*) FROM kategorien WHERE root=1 AND KategorienID<>root")));

                // "Alles Kopieren" copies the clicked branch into the customer categories; the
                // click's mouse-up keeps the node selected.
                links.ExpandAll();
                links.SelectedNode = Knoten(links.Nodes, "Boskop");
                // The click point lies 2 pixels inside the selected node's bounds, so the
                // handler's hit test lands on Boskop.
                Reach.Call(dlg, "tvGrouptree1_MouseUp", links, new MouseEventArgs(MouseButtons.Left, 1, links.SelectedNode.Bounds.X + 2, links.SelectedNode.Bounds.Y + 2, 0));
                Reach.Find<Button>(dlg, "buKategorieAllesKopieren").PerformClick();
                NestedSetPrüfen(KategorienTyp.KundenKategorien.ID);
                Assert.NotNull(Knoten(rechts.Nodes, "Boskop"));
                // Only the clicked branch is copied, so Gemuese stays behind.
                Assert.Null(Knoten(rechts.Nodes, "Gemuese"));

                // The path of the copy reads back to its ID.
                int boskop = Convert.ToInt32(db.getScalar("SELECT KategorienID FROM kategorien WHERE root=2 AND aBez LIKE '%Boskop%'"));
                // FullPath joins the names from the top level down to the node with backslashes,
                // and ParsePath turns the same text back into the ID. An unknown segment such as
                // Kirschen throws.
                Assert.Equal("Obst\\Aepfel\\Boskop", new Kategorie(user, boskop).FullPath);
                Assert.Equal(boskop, Kategorien.ParsePath(user, "Obst\\Aepfel\\Boskop", KategorienTyp.KundenKategorien.ID, -1));
                Assert.Throws<ArgumentException>(() => Kategorien.ParsePath(user, "Obst\\Kirschen", KategorienTyp.KundenKategorien.ID, -1));

                // CSV export of the whole left tree gives the imported lines again, in the sorted
                // order of the tree.
                links.SelectedNode = null;
                Reach.Call(dlg, "Exportieren");
                // Each level comes out sorted by name, so Gemuese precedes Obst, and the depths
                // match the import.
                Assert.Equal(new[] { "Bezeichnung;Tiefe", "Gemuese;1", "Obst;1", "Aepfel;2", "Boskop;3", "Birnen;2" }, File.ReadAllLines(export, Encoding.Default));
                dlg.Close();
            }
        }

        [Fact]
        public void StrukturImEditorAngelegtUndPfadGelesen()
        {
            using (KategorienEditDialog dlg = new KategorienEditDialog(user))
            {
                dlg.Show();
                // The structures follow the category types in the type list: their text is their
                // name and their value the structure.
                ComboBox cob = Reach.Find<ComboBox>(dlg, "cobKategorienTyp1");
                Struktur werkzeuge = null;
                // If no Struktur carries the Werkzeuge ID, werkzeuge stays null and the next
                // assert fails.
                foreach (object o in cob.Items)
                    if (o is Struktur s && s.StrukturID == StrukturTyp.Werkzeuge.ID)
                        werkzeuge = s;
                Assert.Equal("Werkzeuge", cob.GetItemText(werkzeuge));
                cob.SelectedItem = werkzeuge;
                Assert.Same(werkzeuge, cob.SelectedValue);

                // A new root and a group beneath it, in the nested set of the structure.
                KategorienTreeView links = Reach.Find<KategorienTreeView>(dlg, "tvGrouptree1");
                // The handler adds a new root, and New then adds a group under the selected root.
                // The Tag of the new node holds its ID.
                Reach.Call(dlg, "miNeuerStamm_Click", null, EventArgs.Empty);
                links.SelectedNode = links.Nodes[0];
                links.New();
                int gruppe = (int)links.Nodes[0].Nodes[0].Tag;
                string pfad = Kategorie.NeuerStamm + "\\" + Kategorie.NeueGruppe;
                Assert.Equal(pfad, Strukturen.FullPath(user, gruppe, StrukturTyp.Werkzeuge.ID, false));
                Assert.Equal(gruppe, Strukturen.ParsePath(user, pfad, StrukturTyp.Werkzeuge.ID));
                // The structure row spans 1 to 6, which is room for itself and two nodes below it
                // (6 = 2·3).
                Assert.Equal("1 6", db.gettext("SELECT CONCAT(lft, ' ', rgt) FROM strukturtyp WHERE StrukturTypID=2"));

                // The unused group is deleted once the question is confirmed.
                links.SelectedNode = links.Nodes[0].Nodes[0];
                // Dialogs with no arguments answers the delete question.
                using (new Dialogs())
                    links.DeleteSelected(null);
                Assert.Empty(links.Nodes[0].Nodes);
                Assert.Equal("0", db.gettext("SELECT COUNT(*) FROM strukturtyp WHERE StrukturTypID=" + gruppe));
                dlg.Close();
            }
        }

        [Fact]
        public void StrukturpfadImBaumDesTypsAufgelöst()
        {
            // Holz\Eiche under Material and under Maschine, each with its stored full path.
            StrukturTyp[] typen = { StrukturTyp.Material, StrukturTyp.Maschine };
            int[] eiche = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // AddChild returns the new node, and its ID is the parent for Eiche.
                // UpdateFullPath then stores the paths below Holz.
                int holz = new Struktur(user, typen[i]).AddChild("Holz").StrukturID;
                eiche[i] = new Struktur(user, holz).AddChild("Eiche").StrukturID;
                Assert.True(Strukturen.UpdateFullPath(user, new Struktur(user, holz)));
            }
            // The same path text resolves to a different ID in each type's tree.
            for (int i = 0; i < 2; i++)
                Assert.Equal(eiche[i], Strukturen.ParsePath(user, "Holz\\Eiche", typen[i].ID));
        }

        [Fact]
        public void StrukturZuordnungBleibtNachUndoDoppelterEinträge()
        {
            // An article linked twice to the same structure: undoing the editor keeps one link.
            int buche = new Struktur(user, StrukturTyp.Material).AddChild("Buche").StrukturID;
            // The identical row is inserted twice, so the list loads two items.
            for (int i = 0; i < 2; i++)
                db.nonquery("INSERT INTO artikelkategorienzuordnung (BasisArtikelID, KategorienID, bStruktur) VALUES (4711, ?, 1)", new Parameter("KategorienID", buche));
            StrukturenListe liste = new StrukturenListe(user, 4711, "artikelkategorienzuordnung", "BasisArtikelID", true);
            Assert.Equal(2, liste.Items.Count);
            // PrepareUndo has to come before Undo. After the undo, both the list and the table
            // hold a single link.
            liste.PrepareUndo();
            liste.Undo();
            Assert.Single(liste.Items);
            Assert.Equal(1, Convert.ToInt32(db.getScalar("SELECT COUNT(*) FROM artikelkategorienzuordnung WHERE BasisArtikelID=4711")));
        }

        [Fact]
        public void UmbenennungMitTrennzeichenNenntDasZeichen()
        {
            Kategorie bohrer = new Kategorie(user, KategorienTyp.LieferantenKategorien.ID).AddChild("Bohrer");
            // The backslash is the path separator, so renaming with it is refused.
            ApplicationException ex = Assert.Throws<ApplicationException>(() => bohrer.Rename("Bo\\hrer"));
            Assert.Equal("Die Bezeichnung darf keines der folgenden Zeichen enthalten: \\.", ex.Message);
            // Re-reading the category from the database shows that the failed rename wrote
            // nothing.
            Assert.Equal("Bohrer", new Kategorie(user, bohrer.KategorienID).Bezeichnung);
        }

        [Fact]
        public void KategorieImPickerGewählt()
        {
            Kategorie bosch = new Kategorie(user, KategorienTyp.HerstellerKategorien.ID).AddChild("Bosch");
            Kategorie elektro = bosch.AddChild("Elektro");
            using (Form form = new Form())
            using (Dialogs d = new Dialogs(f =>
            {
                // The callback runs on the dialog the picker opens. It selects Elektro there and
                // returns OK, which the picker then takes over.
                KategorienControl baum = Reach.Find<KategorienControl>(f);
                baum.tvGrouptree.ExpandAll();
                baum.SelectedNode = Knoten(baum.tvGrouptree.Nodes, "Elektro");
                return DialogResult.OK;
            }))
            {
                KategorienPicker picker = new KategorienPicker();
                form.Controls.Add(picker);
                form.Show();
                // User and type are set only after the form is shown.
                picker.User = user;
                picker.KategorienTyp = KategorienTyp.HerstellerKategorien;

                // The search button opens the tree of the manufacturer categories.
                Reach.Find<Button>(picker, "buSuchen").PerformClick();
                Assert.Equal(elektro.KategorienID, picker.KategorienID);
                Assert.Equal("Bosch\\Elektro", Reach.Find<TextBox>(picker, "tbPath").Text);
                form.Close();
            }
        }

        [Fact]
        public void KategorienEinemDatensatzZuordnenUndLesen()
        {
            Kategorie root = new Kategorie(user, KategorienTyp.TourKategorien.ID);
            Kategorie nord = root.AddChild("Nord");
            Kategorie süd = root.AddChild("Süd");
            // The list holds the assignments of record 7 in kundenkategorienzuordnung.
            KategorienListe liste = new KategorienListe(user, 7, "kundenkategorienzuordnung", "KundenID", KategorienTyp.TourKategorien);
            using (KategorienEditor ed = new KategorienEditor(liste, null, false))
            {
                ed.Show();
                KategorienTreeView baum = Reach.Find<KategorienTreeView>(ed, "tvGrouptree");
                Assert.NotNull(baum);
                Assert.NotNull(Reach.Find<Button>(ed, "buAdd"));
                foreach (string k in new[] { "Nord", "Süd" })
                {
                    // Each node is selected and then added through buAdd.
                    baum.SelectedNode = Knoten(baum.Nodes, k);
                    Reach.Find<Button>(ed, "buAdd").PerformClick();
                }
                ed.Close();
            }

            // Written at once: a new list of the record reads both back.
            List<int> ids = new List<int>();
            // A fresh list reads the rows back without any save, so buAdd writes at once.
            foreach (Kategorie k in new KategorienListe(user, 7, "kundenkategorienzuordnung", "KundenID", KategorienTyp.TourKategorien).Items)
                ids.Add(k.KategorienID);
            ids.Sort();
            Assert.Equal(new[] { nord.KategorienID, süd.KategorienID }, ids.ToArray());
            // Record 8 has no rows, which shows the assignments are kept per record.
            Assert.Empty(new KategorienListe(user, 8, "kundenkategorienzuordnung", "KundenID", KategorienTyp.TourKategorien).Items);
        }
    }
}
