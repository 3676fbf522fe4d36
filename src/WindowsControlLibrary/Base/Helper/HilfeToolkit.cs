/*
 * Shows the application's PDF manual, either in an in-app help window or, as a fallback, by
 * handing the PDF file to the shell through Process.Start. The fallback is used on a
 * multi-threaded-apartment thread, or when creating or showing the window throws. A single help
 * window for the main manual is cached in a static field and reused across calls, and its Disposed
 * handler clears that field. Both HilfeForm overloads run their work between BeginWait and
 * EndWait. Separate helpers clean up jump-mark names and offer them for copying.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.Base.Helper
{
    /// <summary>
    /// Summary description for HilfeToolkit.
    /// </summary>
    public class HilfeToolkit
    {
        /// <summary>
        /// Cached help window. It stays null until the HandBuchTyp overload of HilfeForm creates
        /// one, and is null again after that window is disposed.
        /// </summary>
        static HilfeFormular HF_FENVITO_Avenue;

        static string hbGer = Sprachtools.Translate("Handbuch FENVITO Avenue");

        public const string SuchpanelSprungmarke = "Suche";

        public static void HilfeForm(Form Parent, string HandbuchPfad, string HandbuchTitel)
        {
            Toolkit.BeginWait();

            try
            {
                // Windows Forms need a single-threaded apartment, so on an MTA thread the shell
                // opens the file at HandbuchPfad under the startup folder instead.
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.MTA)
                {
                    Process.Start(Application.StartupPath + @"\" + HandbuchPfad);
                    return;
                }

                HilfeFormular HelpForm = new HilfeFormular(HandbuchPfad, HandbuchTitel);
                if (HelpForm != null)
                {
                    HelpForm.Text = Sprachtools.Translate("Handbuch FENVITO Avenue");
                    // TopMost is set only while Show runs, which brings the window to the front
                    // once without keeping it above other windows.
                    HelpForm.TopMost = true;
                    HelpForm.Show();

                    if (HelpForm.WindowState == FormWindowState.Minimized)
                        HelpForm.WindowState = FormWindowState.Normal;
                    HelpForm.TopMost = false;
                }
            }
            catch
            {
                Process.Start(Application.StartupPath + @"\" + HandbuchPfad);
            }

            finally
            {
                Toolkit.EndWait();
            }
        }

        /// <summary>
        /// Looks for the manual PDF in the startup folder, first under the translated manual key,
        /// then under a fixed name chosen by the manual type. If no file exists, nothing is
        /// started. If the translation returns null, nothing is opened. An unlisted manual type
        /// throws NotImplementedException.
        /// </summary>
        private static void Starter(HandBuchTyp HandBuch)
        {
            string Pfad = Application.StartupPath + @"\";

            string HandbuchPfad = Sprachtools.Translate("Handbuch_FENVITO_Avenue");

            if (HandbuchPfad != null)
            {
                string HandbuchWeg = Pfad + HandbuchPfad + ".pdf";

                if (File.Exists(HandbuchWeg))
                {
                    Process.Start(HandbuchWeg);
                    return;
                }

                HandbuchWeg = Pfad + HandbuchPfad + ".pdf";

                if (File.Exists(HandbuchWeg))
                {
                    Process.Start(HandbuchWeg);
                    return;
                }

                switch (HandBuch)
                {
                    case HandBuchTyp.FENVITO_Avenue: HandbuchPfad = "Handbuch FENVITO Avenue"; break;
                    case HandBuchTyp.Admin:         HandbuchPfad = "Handbuch_Administration"; break;
                    case HandBuchTyp.FiBu:          HandbuchPfad = "Handbuch_Rechnungswesen"; break;
                    case HandBuchTyp.PPS:           HandbuchPfad = "Handbuch_Produktion"; break;
                    case HandBuchTyp.WaWi:          HandbuchPfad = "Handbuch_Warenwirtschaft"; break;

                    default: throw new NotImplementedException();
                }

                HandbuchWeg = Pfad + HandbuchPfad + ".pdf";

                if (File.Exists(HandbuchWeg))
                {
                    Process.Start(HandbuchWeg);
                }
            }
        }

        public static void HilfeForm(Form Parent, HandBuchTyp HandBuch, string Sprungmarke)
        {
            Toolkit.BeginWait();

            // The argument is replaced here, so every call opens and caches the main manual.
            HandBuch = HandBuchTyp.FENVITO_Avenue;

            try
            {
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.MTA)
                {
                    Starter(HandBuch);
                    Toolkit.EndWait();
                    return;
                }

                if (HF_FENVITO_Avenue == null)
                {
                    // If the window can't be built, the shell fallback runs and the cache stays
                    // null, so the next call tries again.
                    try
                    {
                        HF_FENVITO_Avenue = new HilfeFormular(HandBuch);
                        HF_FENVITO_Avenue.Disposed += HF_Disposed;
                    }
                    catch
                    {
                        Starter(HandBuch);
                        Toolkit.EndWait();
                        return;
                    }
                }

                HilfeFormular HelpForm = null;
                    HelpForm = HF_FENVITO_Avenue;

                if (HelpForm != null)
                {
                    // The jump mark is cut to 40 characters, the same limit SprungmarkeAufräumen
                    // applies, before the window goes to that named destination.
                    if ((Sprungmarke != null) && (Sprungmarke != ""))
                    {
                        HelpForm.setNamedDest((Sprungmarke.Length > 40) ? Sprungmarke.Substring(0, 40) : Sprungmarke);
                    }

                    HelpForm.Text = Sprachtools.Translate("Handbuch FENVITO Avenue");
                    HelpForm.TopMost = true;
                    HelpForm.Show();

                    if (HelpForm.WindowState == FormWindowState.Minimized)
                        HelpForm.WindowState = FormWindowState.Normal;
                    HelpForm.TopMost = false;
                }
            }
            catch
            {
                Starter(HandBuch);
            }

            finally
            {
                Toolkit.EndWait();
            }
        }

        /// <summary>
        /// Bereinigt einen Sprungmarken-Namen derart, dass er sich problemlos in das
        /// LaTeX-Dokument schreiben lässt, ohne dass danach der pdfTex-Compiler beschwert.
        /// </summary>
        /// <param name="Sprungmarke"></param>
        /// <returns></returns>
        public static string SprungmarkeAufräumen(string Sprungmarke)
        {
            // Drops every non-word character and truncates the result to 40 characters, for
            // example "Kunden-Stamm 1" becomes "KundenStamm1".
            string test = Regex.Replace(Sprungmarke, @"[^\w]", "");

            if (test.Length > 40)
                return test.Substring(0, 40);
            else
                return test;
        }

        public static void SprungMarkenTest(HandBuchTyp HandBuchTyp, string Formular, string Sprungmarke)
        {
            // The jump mark is copied to the clipboard only when the user confirms with OK.
            if (MessageBox.Show(
                    FenvitoBaseForm4.MainWindow,
                    Sprachtools.Translate("Sprungmarke: {0}\n\nFormular: {1}\nHandbuch: {2}", Sprungmarke, Formular, "FENVITO Avenue"),
                    Sprachtools.Translate("Sprungmarkenausgabe"),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                Clipboard.SetDataObject(Sprungmarke);
            }
        }

        static void HF_Disposed(object sender, EventArgs e)
        {
            // Only disposed HilfeFormular senders are handled, and only the main manual's window
            // clears the cache.
            if (sender == null || !(sender is HilfeFormular))
                return;

            switch ((sender as HilfeFormular).HandBuch)
            {
                case HandBuchTyp.FENVITO_Avenue: HF_FENVITO_Avenue = null; break;
            }
        }
    }
}
