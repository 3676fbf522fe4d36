/*
 * Opens the PDF manuals, either through the shell or inside HilfeFormular windows. On an MTA
 * thread the file is handed to the shell's default program, because Acrobat cannot run there. On
 * other threads one window per manual type is cached in static fields and reused by later calls.
 * The Disposed handler clears the matching field, so the next request builds a fresh window. Jump
 * marks passed to the form are cut to 40 characters. Each window is shown with TopMost switched on
 * and then off, which brings it to the front without pinning it there.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using Fenvito.Globalization;

namespace WindowsControlLibrary.Base
{
    public class HilfeToolkit
    {
        #region Felder
        

        /// <summary>
        /// Alle untergeordneten Formulare, die einen Hilfebutton besitzen, müssen den Suchbegriff der Sprungmarkensuche zuweisen. Es wird der
        /// Einfachheit halber eine zentrale Konstante benutzt, der immer dem gleichen Wert (dem Register) zugewiesen werden sollte.
        /// Mit dieser Sprungmarke wird stets das Handbuch der Warenwirtschaft geöffnet.
        /// </summary>
        public const string SuchpanelSprungmarke = "Suche";
        #endregion

        /// <summary>
        /// Opens the manual at a path relative to the application's startup directory in a new,
        /// uncached help window.
        /// </summary>
        public static void HilfeForm(Form parent, string handbuchPfad, string HandbuchTitel)
        {
            // BeginWait is paired with EndWait in the finally block, so the wait state is ended on
            // every path, including the early return.
            Toolkit.BeginWait();
            try
            {
                // On an MTA thread the PDF is passed to the shell, and no form is created at all.
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.MTA)
                {
                    //Acrobat kann nicht im Multithread-Apartment verwendet werden
                    Process.Start(Application.StartupPath + "\\" + handbuchPfad);
                    return;
                }

                HilfeFormular hilfeForm = new HilfeFormular(handbuchPfad, HandbuchTitel);

                if (hilfeForm != null)
                {
                    // Raising TopMost briefly and then clearing it brings the window in front of
                    // others without keeping it above them.
                    hilfeForm.TopMost = true;
                    hilfeForm.Show();
                    hilfeForm.TopMost = false;
                }
            }
            catch (AxHost.InvalidActiveXStateException icsex)
            {
                // An ActiveX state error shows a translated warning that includes the exception
                // message. Other exceptions are not caught here and propagate after EndWait has
                // run.
                MessageBox.Show(Sprachtools.Translate("Bitte installieren sie zur korrekten Anzeige der Hilfe den Adobe Acrobat Reader 7.\nDieser befindet sich auf der FENVITO Avenue Installations-CD oder kann über http://www.adobe.com kostenfrei bezogen werden.\n\n[ {0} ]", icsex.Message), Sprachtools.Translate(" Fehler beim Öffnen der Hilfe"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Toolkit.EndWait();
            }
        }

        #region Felder
        

        /// <summary>
        /// Cached help windows, one per manual type. A field is null until first use and again
        /// after its window is disposed.
        /// </summary>
        static HilfeFormular HF_Admin = null;
        static HilfeFormular HF_Fibu = null;
        static HilfeFormular HF_PPS = null;
        static HilfeFormular HF_WaWi = null;
        #endregion
        /// <summary>
        /// Shows the manual for the given type and optionally jumps to a named destination, reusing
        /// an already open window for that manual.
        /// </summary>
        public static void HilfeForm(Form parent, HandBuchTyp HandBuch, string Sprungmarke)
        {
            Toolkit.BeginWait();
            try
            {
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.MTA)
                {
                    //Acrobat kann nicht im Multithread-Apartment verwendet werden
                    string path = Application.StartupPath + "\\";
                    // In MTA mode each type maps to a fixed PDF file name. An unknown type throws
                    // ArgumentOutOfRangeException, which the catch below does not handle.
                    switch (HandBuch)
                    {
                        case HandBuchTyp.Admin:
                            Process.Start(path + "Handbuch_Administration.pdf");
                            break;
                        case HandBuchTyp.FiBu:
                            Process.Start(path + "Handbuch_Rechnungswesen.pdf");
                            break;
                        case HandBuchTyp.PPS:
                            Process.Start(path + "Handbuch_Produktion.pdf");
                            break;
                        case HandBuchTyp.WaWi:
                            Process.Start(path + "Handbuch_Warenwirtschaft.pdf");
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("HandBuch");
                    }
                    return;
                }

                // The shared search jump mark always opens the Warenwirtschaft manual, whatever
                // type was passed.
                if (Sprungmarke == SuchpanelSprungmarke)
                {
                    HandBuch = HandBuchTyp.WaWi;
                }

                HilfeFormular neueHilfeForm = null;
                // Each window is created lazily and subscribes to Disposed, so closing it resets
                // its cache field. An unknown type has no case here, leaves neueHilfeForm null and
                // shows nothing.
                switch (HandBuch)
                {
                    case HandBuchTyp.Admin:
                        if (HF_Admin == null)
                        {
                            HF_Admin = new HilfeFormular(HandBuch);
                            HF_Admin.Disposed += new EventHandler(HF_Disposed);
                        }
                        neueHilfeForm = HF_Admin;
                        break;
                    case HandBuchTyp.FiBu:
                        if (HF_Fibu == null)
                        {
                            HF_Fibu = new HilfeFormular(HandBuch);
                            HF_Fibu.Disposed += new EventHandler(HF_Disposed);
                        }
                        neueHilfeForm = HF_Fibu;
                        break;
                    case HandBuchTyp.PPS:
                        if (HF_PPS == null)
                        {
                            HF_PPS = new HilfeFormular(HandBuch);
                            HF_PPS.Disposed += new EventHandler(HF_Disposed);
                        }
                        neueHilfeForm = HF_PPS;
                        break;
                    case HandBuchTyp.WaWi:
                        if (HF_WaWi == null)
                        {
                            HF_WaWi = new HilfeFormular(HandBuch);
                            HF_WaWi.Disposed += new EventHandler(HF_Disposed);
                        }
                        neueHilfeForm = HF_WaWi;
                        break;
                }

                if (neueHilfeForm != null)
                {
                    // A null or empty jump mark shows the window as it is. A longer mark is cut to
                    // its first 40 characters, so a 45-character mark loses its last 5.
                    if (Sprungmarke != null && Sprungmarke != "")
                    {
                        neueHilfeForm.setNamedDest((Sprungmarke.Length > 40) ? Sprungmarke.Substring(0, 40) : Sprungmarke);
                    }
                    neueHilfeForm.TopMost = true;
                    neueHilfeForm.Show();
                    neueHilfeForm.TopMost = false;
                }
            }
            catch (AxHost.InvalidActiveXStateException icsex)
            {
                MessageBox.Show(Sprachtools.Translate("Bitte installieren sie zur korrekten Anzeige der Hilfe den Adobe Acrobat Reader 7.\nDieser befindet sich auf der FENVITO Avenue Installations-CD oder kann über http://www.adobe.com kostenfrei bezogen werden.\n\n[ {0} ]", icsex.Message), Sprachtools.Translate(" Fehler beim Öffnen der Hilfe"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Toolkit.EndWait();
            }
        }

        /// <summary>
        /// Clears the cache field that belongs to the disposed window, chosen by the window's own
        /// HandBuchTyp.
        /// </summary>
        private static void HF_Disposed(object sender, EventArgs e)
        {
            // Senders that are null or not a HilfeFormular are ignored.
            if (sender == null || !(sender is HilfeFormular))
            {
                return;
            }

            HilfeFormular hilfeForm = sender as HilfeFormular;
            switch (hilfeForm.HandBuchTyp)
            {
                case HandBuchTyp.Admin:
                    HF_Admin = null;
                    break;
                case HandBuchTyp.FiBu:
                    HF_Fibu = null;
                    break;
                case HandBuchTyp.PPS:
                    HF_PPS = null;
                    break;
                case HandBuchTyp.WaWi:
                    HF_WaWi = null;
                    break;
            }
        }

        /// <summary>
        /// Shows the jump mark together with the form and manual it belongs to. Pressing OK copies
        /// the mark to the clipboard; Cancel leaves the clipboard unchanged.
        /// </summary>
        public static void SprungMarkenTest(HandBuchTyp handBuchTyp, string formular, string sprungmarke)
        {
            DialogResult antwort = MessageBox.Show(Sprachtools.Translate("Sprungmarke: {0}\n\nFormular : {1}\nHandbuch: {2}", sprungmarke, formular, handBuchTyp), Sprachtools.Translate("Sprungmarkenausgabe"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (antwort == DialogResult.OK)
            {
                Clipboard.SetDataObject(sprungmarke);
            }
        }

        /// <summary>
        /// Entfernt alle Zeichen, die keine Wortzeichen sind (u.a. \ und Whitespaces)
        /// 
        /// Ist der Rückgabe-String länger als 40 Zeichen, wird er gekürzt, da der Adobe Acrobat nur Sprungmarken 
        /// bis zu 40 Zeichen Länge verarbeiten kann
        /// 
        /// </summary>
        public static string SprungmarkeAufräumen(string sprungmarke)
        {
            /*Alle Nicht-Wortzeichen (auch Whitespaces) werden entfernt*/
            string str = Regex.Replace(sprungmarke, @"[^\w]", "");

            /*Längere Sprungmarken können vom Adobe Acrobat Reader nicht verarbeitet werden*/
            return (str.Length > 40) ? str.Substring(0, 40) : str;
        }



    }
}
