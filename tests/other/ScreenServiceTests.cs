using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using Benutzerverwaltung;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.SpecialControls.Dokumentenverwaltung;
using Xunit;
using static Fenvito.Tests.Support.Screens;

namespace Fenvito.Tests.other
{
    /// <summary>The services that every screen offers: the tab order editor and the help key.</summary>
    public class ScreenServiceTests : IClassFixture<Login>
    {
        private readonly Login login;

        public ScreenServiceTests(Login login) => this.login = login;

        private static string[] Seiten(BenutzerverwaltungsFormular f) =>
            Reach.Field<TabControl>(f, "tcBenutzer").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray();

        [Fact]
        public void APageMovedInTheTabOrderEditorStaysThereWhenTheScreenOpensAgain()
        {
            User boss = login.As("other_tabs");
            InMainWindow(main =>
            {
                var f = new BenutzerverwaltungsFormular(boss) { MdiParent = main };
                f.Show();
                // "Karteikarten anordnen": the third page one place up.
                using (new Dialogs(d =>
                {
                    Reach.Field<ListBox>(d, "lbTabPages").SelectedIndex = 2;
                    Reach.Field<Button>(d, "buHoch").PerformClick();
                    return DialogResult.OK;
                }))
                    Reach.Call(f, "TabControl_Anpassen", null, EventArgs.Empty);
                string[] reihenfolge = { "tpAllgemein", "tpGruppen", "tpVertraulich", "tpBaumansicht", "tpRollenRechte", "tpEffRollenRechte" };
                Assert.Equal(reihenfolge, Seiten(f));
                f.Close();

                f = new BenutzerverwaltungsFormular(boss) { MdiParent = main };
                f.Show();
                Assert.Equal(reihenfolge, Seiten(f));
                f.Close();
            });
        }

        /// <summary>
        /// The screen opens with the focus in its search field, whose help is in the manual of the
        /// search. On an STA thread, as the program runs (from MTA the manual goes to the shell).
        /// </summary>
        [Fact]
        public void TheHelpKeyOpensTheManualAtTheFocusedPart()
        {
            User boss = login.As("other_hilfe");
            Exception fehler = null;
            var sta = new System.Threading.Thread(() =>
            {
                try
                {
                    InMainWindow(main =>
                    {
                        var f = new BenutzerverwaltungsFormular(boss) { MdiParent = main };
                        f.Show();
                        Assert.True((bool)Reach.Call(f, "ProcessFenvitoKeys", Keys.F1));
                        HilfeFormular hilfe = Application.OpenForms.OfType<HilfeFormular>().Single();
                        try
                        {
                            Assert.Equal("FENVITO Avenue - Handbuch Warenwirtschaft", hilfe.Text);
                            // The manuals are not installed beside the program here: the window says so.
                            Assert.True(Reach.Field<Label>(hilfe, "label1").Visible);
                        }
                        finally
                        {
                            hilfe.Dispose();
                            f.Close();
                        }
                    });
                }
                catch (Exception e)
                {
                    fehler = e;
                }
            });
            sta.SetApartmentState(System.Threading.ApartmentState.STA);
            sta.Start();
            sta.Join();
            if (fehler != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(fehler).Throw();
        }

        /// <summary>
        /// The messages of a long job are collected and shown together at its end, in the event
        /// log window. (The job's progress bar, which steps aside meanwhile, pumps its own X11
        /// message loop on a second thread; Mono's X11 driver can crash with two, so it isn't started here.)
        /// </summary>
        [Fact]
        public void CollectedMessagesAreShownTogether()
        {
            InMainWindow(main =>
            {
                FenvitoEvents.BeginCacheEvents();
                FenvitoEvents.Notification("Zeile 3: Artikel fehlt", "Import", MessageBoxIcon.Warning);
                FenvitoEvents.Notification("Zeile 3: Artikel fehlt", "Import", MessageBoxIcon.Warning);
                FenvitoEvents.Notification("Zeile 7: Preis fehlt", "Import", MessageBoxIcon.Warning);
                string gezeigt = null;
                using (new Dialogs(d =>
                {
                    gezeigt = Reach.Field<TextBox>(d, "textbox").Text;
                    return DialogResult.OK;
                }))
                    FenvitoEvents.EndCacheEvents(null, true);
                Assert.Equal(new[] { "Zeile 3: Artikel fehlt", "Zeile 7: Preis fehlt" }, gezeigt.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            });
        }

        /// <summary>With the setting LogPerf, each screen's opening, closing and disposal go to the log with its number.</summary>
        [Fact]
        public void WithPerformanceLoggingOnAScreenLogsItsOpeningAndClosing()
        {
            User boss = login.As("other_perf");
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                using (new Settings(boss.RegistryBasePath, ("LogPerf", "1")))
                    InMainWindow(main =>
                    {
                        var suche = new DocSearch { MdiParent = main };
                        suche.Show();
                        suche.Close();
                    });
                Trace.Flush();
                var zeilen = Regex.Matches(log.ToString(), @" ([0-9A-F]{6}) (\w) " + Regex.Escape(typeof(DocSearch).FullName)).Cast<Match>().ToArray();
                // Each Dispose call is logged (the close, then the main window's).
                Assert.StartsWith("OCD", string.Concat(zeilen.Select(z => z.Groups[2].Value)));
                Assert.Single(zeilen.Select(z => z.Groups[1].Value).Distinct());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }
    }
}
