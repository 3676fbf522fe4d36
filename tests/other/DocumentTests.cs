/*
 * Tests the mandant's document control inside a real form. Zeige sets the control up the way the
 * dialog does. Each test points the "Dokumentenpfad" registry value at a fresh temp root, drops
 * files on the file list through OnDragDrop, and checks the copied files, the list and the
 * mandantendokumente rows: aZielVerzeichnis for the target folder and aUser for the lock. Each
 * finally block restores the registry values and deletes the root.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CallaTia;
using Fenvito.Tests.Support;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.SpecialControls;
using WindowsControlLibrary.SpecialControls.Dokumentenverwaltung;
using Xunit;

namespace Fenvito.Tests.other
{
    public class DocumentTests : IClassFixture<Login>
    {
        private readonly Login login;

        public DocumentTests(Login login) => this.login = login;

        /// <summary>As the dialog "Dokumente des Mandanten" sets up its control.</summary>
        static DocControl Zeige(Form form, User boss, string ordner)
        {
            // The control is added and the form shown before Initialize and Activate. Activate
            // gets the database name, which the tree shows as its root node.
            var dc = new DocControl { Dock = DockStyle.Fill };
            form.Controls.Add(dc);
            form.Show();
            dc.Initialize("MandantenDokumente", ordner);
            dc.Activate(boss.Datenbankverbindung.Database);
            return dc;
        }

        [Fact]
        public void AFileDroppedOnAFolderOfTheMandantsDocumentsIsCopiedAndListed()
        {
            User boss = login.As("other_doc");
            // This user may not open the licensed dialog, so the test uses the control directly.
            Assert.Throws<LicenseException>(() => new DocControlDialog(boss));

            // Removing the root first keeps files from an earlier run out of the tree and the
            // list.
            string wurzel = Path.Combine(Path.GetTempPath(), "other_docs");
            if (Directory.Exists(wurzel))
                Directory.Delete(wurzel, true);
            // DocPfad(boss).Mandanten is built from this registry value.
            Settings settings = new Settings(boss.RegistryBasePath, ("Dokumentenpfad", wurzel));
            try
            {
                string ordner = new DocPfad(boss).Mandanten;
                Directory.CreateDirectory(Path.Combine(ordner, "Verträge"));
                string quelle = Path.Combine(Path.GetTempPath(), "other_Angebot.txt");
                File.WriteAllText(quelle, "Angebot");
                using (var form = new Form())
                {
                    DocControl dc = Zeige(form, boss, ordner);
                    // Controls are found by name, searching all nested controls.
                    var dtv = (TreeView)dc.Controls.Find("dtv", true)[0];
                    var lv = (ListView)dc.Controls.Find("lvDateien", true)[0];
                    Assert.Equal(boss.Datenbankverbindung.Database, dtv.Nodes[0].Text);
                    Assert.Equal(new[] { "Verträge" }, dtv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                    dtv.SelectedNode = dtv.Nodes[0].Nodes[0];
                    // The drop target is the folder selected in the tree; the FileDrop data names
                    // the source file to copy.
                    Reach.Call(lv, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { quelle }), 1, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                    Assert.Equal("Angebot", File.ReadAllText(Path.Combine(ordner, "Verträge", "other_Angebot.txt")));
                    // The list shows the file name in lower case.
                    Assert.Contains("other_angebot.txt", lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // The record's target folder is stored with leading or trailing separators,
                    // which Trim strips.
                    Assert.Equal("Verträge", boss.Datenbankverbindung.gettext("SELECT aZielVerzeichnis FROM mandantendokumente").Trim('/', '\\'));

                    // Deleting the folder "Vert" in the tree keeps the records of the folder "Verträge" beside it.
                    Directory.CreateDirectory(Path.Combine(ordner, "Vert"));
                    // Rereads the folders so the new "Vert" node appears.
                    Reach.Call(dtv, "GetDirs", false);
                    dtv.SelectedNode = dtv.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Vert");
                    // Dialogs answers the confirmation that Delete brings up.
                    using (new Dialogs())
                        Reach.Call(dtv, "DirectoryTreeView_KeyDown", dtv, new KeyEventArgs(Keys.Delete));
                    Assert.False(Directory.Exists(Path.Combine(ordner, "Vert")));
                    // "Vert" is a prefix of "Verträge", so this catches a delete that matches
                    // records by their leading text. The ?? "" turns a missing record into a
                    // failed assert instead of a null reference.
                    Assert.Equal("Verträge", (boss.Datenbankverbindung.gettext("SELECT aZielVerzeichnis FROM mandantendokumente") ?? "").Trim('/', '\\'));
                }
            }
            finally
            {
                settings.Dispose();
                Directory.Delete(wurzel, true);
            }
        }

        [Fact]
        public void AFileIsFreedWhenItsProgramEndsThoughAnotherFileWasSelectedMeanwhile()
        {
            User boss = login.As("other_doclock");
            string wurzel = Path.Combine(Path.GetTempPath(), "other_doclock");
            if (Directory.Exists(wurzel))
                Directory.Delete(wurzel, true);
            Settings settings = new Settings(boss.RegistryBasePath, ("Dokumentenpfad", wurzel));
            try
            {
                string ordner = new DocPfad(boss).Mandanten;
                Directory.CreateDirectory(ordner);
                // The document is its own program: it runs until the file "los" exists.
                string los = Path.Combine(wurzel, "los");
                string skript = Path.Combine(Path.GetTempPath(), "other_skript.sh"), notiz = Path.Combine(Path.GetTempPath(), "other_notiz.txt");
                File.WriteAllText(skript, "#!/bin/sh\nwhile [ ! -e '" + los + "' ]; do sleep 0.1; done\n");
                File.WriteAllText(notiz, "Notiz");
                using (var form = new Form())
                {
                    DocControl dc = Zeige(form, boss, ordner);
                    var lv = (ListView)dc.Controls.Find("lvDateien", true)[0];
                    foreach (string datei in new[] { skript, notiz })
                        Reach.Call(lv, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { datei }), 1, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                    // The drop copied the script into the mandant folder, so that copy is the one
                    // made executable and run.
                    System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(ordner, "other_skript.sh")).WaitForExit();
                    void Wähle(string name)
                    {
                        lv.SelectedItems.Clear();
                        lv.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                    }
                    // Returns the aUser lock of a file's record, or null when nobody holds it.
                    string Sperre(string name) => boss.Datenbankverbindung.gettext("SELECT aUser FROM mandantendokumente WHERE aDateiName='" + name + "'");

                    Wähle("other_skript.sh");
                    // Activating the item opens the file and locks its record with the user's ID.
                    Reach.Call(dc, "lvDateien_ItemActivate", lv, System.EventArgs.Empty);
                    Assert.Equal(boss.ID.ToString(), Sperre("other_skript.sh"));
                    // Another file is selected before the program ends. The lock must still be
                    // freed for the file that was started, not for the selected one.
                    Wähle("other_notiz.txt");
                    // Creating "los" ends the script.
                    File.WriteAllText(los, "");
                    // DoEvents keeps the UI thread's message queue running while waiting up to 10
                    // seconds for the lock to clear.
                    System.Threading.SpinWait.SpinUntil(() => { Application.DoEvents(); return Sperre("other_skript.sh") == null; }, 10000);
                    Assert.Null(Sperre("other_skript.sh"));
                    // The note was never opened, so it holds no lock either.
                    Assert.Null(Sperre("other_notiz.txt"));
                }
            }
            finally
            {
                settings.Dispose();
                Directory.Delete(wurzel, true);
            }
        }
    }
}
