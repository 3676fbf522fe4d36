/*
 * A RichTextBox for formatted notes that keeps a fixed set of tab stops in its RTF. Every write
 * through Rtf or SelectionFont runs the text through SetFixedTabs, so printed output gets the same
 * tabs. A context menu offers undo, search, text blocks, a date/user signature, a formatting
 * palette and clipboard actions. ContentChanged is raised from TextChanged while the box is
 * unprotected and FireDirtyOn is set. The default font is stored first through
 * FontVorgabe(voreinstellung) and applied the first time the empty box becomes visible. The static
 * AppendRichText joins two RTF strings by loading them into temporary instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;

namespace WindowsControlLibrary
{
    public class FenvitoRichTextBox : RichTextBox, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IEmptyableControl, IProtectableSperre
    {
        private bool protectableSperre = false;
        private event EventHandler contentChanged;
        private RtfPalette pal = null;
        private System.Windows.Forms.MenuItem miPalette;
        private Color originalVordergrund;
        private Color originalHintergrund;
        private SchriftartVoreinstellungen voreinstellung = null;
        private ContextMenu menu;
        private bool firstTimeVisible = true;
        /// <summary>
        /// Tab positions for SelectionTabs and the matching RTF tab control words. Both are built
        /// once in the static constructor with 21 entries each.
        /// </summary>
        private static readonly int[] iTabs;
        private static readonly string sTabs;
        /// <summary>
        /// Minimal RTF document that uses the default font. An empty box is loaded with it.
        /// </summary>
        public static readonly string rtfHeader;
        /// <summary>
        /// When false, TextChanged no longer raises ContentChanged, so text can be set in code
        /// without marking the content as changed.
        /// </summary>
        public bool FireDirtyOn = true;
        private System.ComponentModel.IContainer components;

        public event EventHandler ContentChanged
        {
            add { contentChanged += value; }
            remove { contentChanged -= value; }
        }

        /// <summary>
        /// Runs once per process. If a user is logged in, the font comes from the user's
        /// article-text preset; otherwise a fixed font at 8 pt is used. The RTF \fs word takes
        /// half-points, so 8 pt becomes \fs16. If anything fails, for example reading the preset, a
        /// fixed header is used instead.
        /// </summary>
        static FenvitoRichTextBox()
        {
            try
            {
                //Default-Font ermitteln
                Font ff;
                if (Benutzerverwaltung.User.Current == null)
                    ff = new Font("Microsoft Sans Serif", 8.0f);
                else
                    ff = SchriftartVoreinstellungen.ArtikelTexte.Font;

                //Font-Infos erzeugen
                string Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1031{\\fonttbl{\\f0\\fnil\\fcharset0 "
                    + ff.Name
                    + ";}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs"
                    + Convert.ToInt32(ff.SizeInPoints * 2)
                    + "\\par\r\n}\r\n";

                rtfHeader = Rtf;
            }
            catch
            {
                rtfHeader = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1031{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs17\\par\r\n}\r\n";
            }

            //Tabstops einstellen
            const int nTabs = 21;
            // Example: i=0 gives 48 and i=20 gives 1008. sTabs becomes "\tx720\tx1440...\tx15120".
            iTabs = new int[nTabs];
            for (int i = 0; i < nTabs; i++)
                iTabs[i] = (i + 1) * 48;
            sTabs = "";
            for (int i = 1; i <= nTabs; i++)
                sTabs += "\\tx" + (i * 720);
        }

        /// <summary>
        /// Returns null or empty input unchanged. RTF that already has a "\pard\tx" is also left
        /// alone. Otherwise sTabs is inserted directly after the first "\pard" (5 characters), so
        /// "\pard\f0" becomes "\pard\tx720...\tx15120\f0". Input with no "\pard" is returned
        /// unchanged. Exceptions are only traced, and the input is returned.
        /// </summary>
        public static string SetFixedTabs(string Rtf)
        {
            //Fuer Rtf => fix Tabs für Druck
            if (Rtf != null && Rtf != "")
            {
                try
                {
                    string Rtf2 = Rtf;
                    int nTabIndex = Rtf2.IndexOf("\\pard\\tx");
                    if (nTabIndex == -1)
                    {
                        nTabIndex = Rtf2.IndexOf("\\pard");
                        if (nTabIndex > -1)
                        {
                            nTabIndex += 5;
                            Rtf = Rtf2.Substring(0, nTabIndex) + sTabs + Rtf2.Substring(nTabIndex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message, "SetFixedTabs");
                }
            }
            
            return Rtf;
        }

        /// <summary>
        /// Writes the RTF straight to the base control, skipping conversion. Each following
        /// self-assignment then goes through the overridden Rtf setter, which reapplies the tab fix
        /// and restores the selection font and color.
        /// </summary>
        public void SetBaseRTF(string rtf)
        {
            base.Rtf = rtf;
            this.Rtf = this.Rtf;
            this.Rtf = this.Rtf;	//wird benutzt. Bitte nicht entfernen
            this.Rtf = this.Rtf;	//(ist ein bekannter Bug der .net-RichTextbox)
        }

        public FenvitoRichTextBox()
        {
            //
            // Required designer support.
            //
            InitializeComponent();
            // SelectionTabs is set to iTabs here and again after ScrollBars. Then the control's
            // RTF is replaced with a tab-fixed version, or with rtfHeader if it is empty.
            SelectionTabs = iTabs;
            this.ScrollBars = RichTextBoxScrollBars.Both;

            SelectionTabs = iTabs;

            //Fix Tabs, damit es im Druck auch richtig aussieht
            if (base.Rtf == null || base.Rtf == "")
                base.Rtf = SetFixedTabs(rtfHeader);
            else
                base.Rtf = SetFixedTabs(base.Rtf);

            this.HideSelection = false;
            this.TextChanged += new EventHandler(this.FireDirty);
            this.LinkClicked += new LinkClickedEventHandler(this.LinkWasClicked);

            menu = new ContextMenu();
            menu.MenuItems.Add(new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Rückgängig"), new EventHandler(this.RichTextBox_Undo)));
            menu.MenuItems.Add("-");
            MenuItem mi = new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Suchen.."), new EventHandler(this.OnSuchen));
            mi.Shortcut = Shortcut.CtrlF;
            menu.MenuItems.Add(mi);
            mi = new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Textbausteine.."), new EventHandler(this.OnTextbaustein));
            mi.Shortcut = Shortcut.CtrlT;
            menu.MenuItems.Add(mi);
            mi = new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Signatur"), new EventHandler(this.OnSignatur));
            mi.Shortcut = Shortcut.CtrlD;
            menu.MenuItems.Add(mi);
            miPalette = new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Palette"), new EventHandler(this.RichTextBox_Palette));
            miPalette.Shortcut = Shortcut.CtrlP;
            menu.MenuItems.Add(miPalette);
            menu.MenuItems.Add("-");
            menu.MenuItems.Add(new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Ausschneiden"), new EventHandler(this.RichTextBox_Cut)));
            menu.MenuItems.Add(new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Kopieren"), new EventHandler(this.RichTextBox_Copy)));
            menu.MenuItems.Add(new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Einfügen"), new EventHandler(this.RichTextBox_Paste)));
            menu.MenuItems.Add(new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Löschen"), new EventHandler(this.RichTextBox_Delete)));
            menu.MenuItems.Add("-");
            menu.MenuItems.Add(new MenuItem(Fenvito.Globalization.Sprachtools.Translate("Alles Markieren"), new EventHandler(this.RichTextBox_SelectAll)));

            this.ContextMenu = menu;

            this.GotFocus += new EventHandler(this.FenvitoRichTextBox_GotFocus);
            this.LostFocus += new EventHandler(this.FenvitoRichTextBox_LostFocus);
            // TabStop is false, so the box is skipped in tab order, and AcceptsTab (see
            // InitializeComponent) makes the Tab key insert a tab character.
            this.TabStop = false;
        }

        /// <summary>
        /// Removes only the palette entry. Its Ctrl+P shortcut leaves with it.
        /// </summary>
        public void miPaletteEntfernen()
        {
            menu.MenuItems.Remove(miPalette);
        }

        /// <summary>
        /// The setter saves the selection font and color first, because replacing the whole RTF
        /// resets them, and puts them back at the end. An empty or whitespace value does not clear
        /// the text: it only reapplies the tab fix to the current content, or loads rtfHeader if
        /// there is none. Empty() depends on this and clears Text first.
        /// </summary>
        public new string Rtf
        {
            get { return base.Rtf; }
            set
            {
                Font origFont = this.SelectionFont;
                Color ziel = this.SelectionColor;
                value = Converter.ConvertToRtfIfNot(value);
              
                if (value == null || value.Trim() == "" || value == "")
                {						
                    //Minimaler Header
                    if (base.Rtf == null || base.Rtf == "")
                        base.Rtf = SetFixedTabs(rtfHeader);
                    base.Rtf = SetFixedTabs(base.Rtf);
                }
                else
                {
                    base.Rtf  = SetFixedTabs(value);
                }
                
                base.SelectionFont = origFont;
                this.SelectionColor = ziel;
            }
        }

        /// <summary>
        /// Replacing the RTF to fix tabs loses the selection. The start and length are saved before
        /// and re-selected afterwards, so the toggle methods keep the user's selection.
        /// </summary>
        public new Font SelectionFont
        {
            get { return base.SelectionFont; }
            set
            {
                int selStart = this.SelectionStart;
                int selLength = this.SelectionLength;
                base.SelectionFont = value;
                base.Rtf = SetFixedTabs(base.Rtf);
                this.Select(selStart, selLength);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The preset is applied only once, only while a user is logged in, only when the box
            // is blank and only after a preset was stored. Text that was already loaded keeps its
            // formatting.
            if (Benutzerverwaltung.User.Current != null && this.Visible && firstTimeVisible && this.Text.Trim() == "" && voreinstellung != null)
            {
                firstTimeVisible = false; //sonst gibts einen wiederholt FontVorgabe()-Aufruf
                FontVorgabe();
            }
        }

        //default-Fonteinstellung
        public void FontVorgabe(SchriftartVoreinstellungen voreinstellung)
        {
            this.voreinstellung = voreinstellung;
        }

        private void FontVorgabe()
        {
            //Schriftart/-größe hier setzen, damit in der Seitenvorschau richtige Größe benutzt wird
            if (voreinstellung != null)
            {
                this.Font = voreinstellung.Font;
                this.ForeColor = voreinstellung.SchriftFarbe;
                // SelectionFont goes through the overridden setter, so the tab fix is applied here
                // as well. The foreground read back becomes the color restored on focus loss and
                // on unprotect.
                this.SelectionFont = voreinstellung.Font;
                this.SelectionColor = voreinstellung.SchriftFarbe;
                this.originalVordergrund = this.ForeColor;
                this.originalHintergrund = FenvitoColors.DefaultBackColor;
                this.Modified = false; //Änderung soll nicht als bekannt weitergegeben werden
            }
        }

        /// <summary>
        /// Forwards the TextChanged sender and args unchanged. Nothing is raised while the box is
        /// ReadOnly.
        /// </summary>
        private void FireDirty(object sender, EventArgs e)
        {
            if(this.Protected == false && FireDirtyOn)
                if (contentChanged != null)
                    contentChanged(sender, e);
        }

        private void LinkWasClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // The link text is handed to the shell. Any failure, such as an unknown scheme, is
                // reported through FenvitoEvents instead of being thrown.
                Process.Start(e.LinkText);
            }
            catch (Exception ex)
            {
                FenvitoEvents.Notification(ex);
            }
        }

        private void WasClosed(object sender, EventArgs e)
        {
            this.pal = null;
        }

        /// <summary>
        /// Works as a toggle: a second call closes the open palette. The palette is owned by the
        /// form, shown, and then placed centred above the box. Example: a box 400 wide and a
        /// palette 200 wide give an X offset of 100, and Y is moved up by the palette's height.
        /// WasClosed clears pal when the user closes it.
        /// </summary>
        private void RichTextBox_Palette(object sender, EventArgs e)
        {
            if (this.pal != null)
            {
                this.pal.Close();
                this.pal = null;
                return;
            }

            this.pal = new RtfPalette(this);
            this.pal.Closed += new EventHandler(this.WasClosed);
            this.FindForm().AddOwnedForm(this.pal);
            this.pal.Show();

            Point ziel = this.PointToScreen(new Point(0, 0));
            ziel.X += (this.Width - this.pal.Width) / 2;
            ziel.Y -= this.pal.Height;
            this.pal.Location = ziel;
        }

        private void RichTextBox_Paste(object sender, EventArgs e)
        {
            base.Paste();
        }

        private void RichTextBox_Copy(object sender, EventArgs e)
        {
            this.Copy();
        }

        private void RichTextBox_Cut(object sender, EventArgs e)
        {
            this.Cut();
        }

        private void RichTextBox_SelectAll(object sender, EventArgs e)
        {
            this.SelectAll();
        }

        private void RichTextBox_Undo(object sender, EventArgs e)
        {
            this.Undo();
        }

        /// <summary>
        /// Replaces the selection with nothing, so it deletes without touching the clipboard.
        /// </summary>
        private void RichTextBox_Delete(object sender, EventArgs e)
        {
            this.SelectedText = "";
        }

        /// <summary>
        /// Some fonts do not support every style, and then the Font constructor throws
        /// ArgumentException. The fallback is the first available style in the order Regular,
        /// Italic, Bold, Underline, else Strikeout; the requested combination is dropped
        /// completely. The second constructor call is not guarded.
        /// </summary>
        public Font CreateFont(FontFamily ff, float size, FontStyle fs)
        {
            try
            {
                return new Font(ff, size, fs);
            }
            catch (ArgumentException)
            {
                if (ff.IsStyleAvailable(FontStyle.Regular))
                    fs = FontStyle.Regular;
                else if (ff.IsStyleAvailable(FontStyle.Italic))
                    fs = FontStyle.Italic;
                else if (ff.IsStyleAvailable(FontStyle.Bold))
                    fs = FontStyle.Bold;
                else if (ff.IsStyleAvailable(FontStyle.Underline))
                    fs = FontStyle.Underline;
                else
                    fs = FontStyle.Strikeout;
                return new Font(ff, size, fs);
            }
        }

        /// <summary>
        /// SelectionFont is null when the selection mixes fonts, so nothing happens then. Only the
        /// bold bit is flipped, and the other style bits are kept. The underline, italic and
        /// strikeout toggles below work the same way.
        /// </summary>
        public void RichTextBox_ToggleBold(object sender, EventArgs e)
        {
            if (this.SelectionFont != null)
            {
                Font origFont = this.SelectionFont;
                FontStyle newStyle = this.SelectionFont.Style;
                if (this.SelectionFont.Bold)
                    newStyle &= ~FontStyle.Bold;
                else
                    newStyle |= FontStyle.Bold;
                this.SelectionFont = this.CreateFont(origFont.FontFamily, origFont.Size, newStyle);
            }
        }

        public void RichTextBox_ToggleUnderline(object sender, EventArgs e)
        {
            if (this.SelectionFont != null)
            {
                Font origFont = this.SelectionFont;
                FontStyle newStyle = this.SelectionFont.Style;
                if (this.SelectionFont.Underline)
                    newStyle &= ~FontStyle.Underline;
                else
                    newStyle |= FontStyle.Underline;
                this.SelectionFont = this.CreateFont(origFont.FontFamily, origFont.Size, newStyle);
            }
        }

        public void RichTextBox_ToggleItalic(object sender, EventArgs e)
        {
            if (this.SelectionFont != null)
            {
                Font origFont = this.SelectionFont;
                FontStyle newStyle = this.SelectionFont.Style;
                if (this.SelectionFont.Italic)
                    newStyle &= ~FontStyle.Italic;
                else
                    newStyle |= FontStyle.Italic;
                this.SelectionFont = this.CreateFont(origFont.FontFamily, origFont.Size, newStyle);
            }
        }

        public void RichTextBox_ToggleStrikeOut(object sender, EventArgs e)
        {
            if (this.SelectionFont != null)
            {
                Font origFont = this.SelectionFont;
                FontStyle newStyle = this.SelectionFont.Style;
                if (this.SelectionFont.Strikeout)
                    newStyle &= ~FontStyle.Strikeout;
                else
                    newStyle |= FontStyle.Strikeout;
                this.SelectionFont = this.CreateFont(origFont.FontFamily, origFont.Size, newStyle);
            }
        }

        /// <summary>
        /// Keeps family and size and removes every style bit.
        /// </summary>
        public void RichTextBox_Normal(object sender, EventArgs e)
        {
            if (this.SelectionFont != null)
            {
                Font origFont = this.SelectionFont;
                this.SelectionFont = this.CreateFont(origFont.FontFamily, origFont.Size, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Protection maps onto ReadOnly. Protecting closes an open palette and sets the protected
        /// background. Unprotecting restores originalHintergrund, which is set only by FontVorgabe.
        /// </summary>
        public bool Protected
        {
            get { return this.ReadOnly; }
            set
            {
                this.ReadOnly = value;
                if (value)
                {
                    if (this.pal != null)
                        this.pal.Close();

                    this.BackColor = FenvitoColors.ProtectedBackColor;
                }
                else
                    this.BackColor = this.originalHintergrund;
            }
        }

        const int WM_CONTEXTMENU = 0x007B;         // CONTEXT MENU REQUESTED
        const int WM_RBUTTONDOWN = 0x0204;         // RIGHT MOUSE BUTTON DOWN
        const int WM_RBUTTONUP = 0x0205;           // RIGHT MOUSE BUTTON UP
        /// <summary>
        /// While ReadOnly, context-menu and right-button messages are dropped so the menu cannot
        /// open. Every other message, and every message while editable, reaches the base control.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if(!this.ReadOnly || m.Msg != WM_CONTEXTMENU && 
                                 m.Msg != WM_RBUTTONDOWN && 
                                 m.Msg != WM_RBUTTONUP)
                base.WndProc (ref m);
        }

        /// <summary>
        /// Raises Validating without a focus change. The result is false only if a handler cancels.
        /// </summary>
        public bool ValidateAndAcceptChanges()
        {
            CancelEventArgs e = new CancelEventArgs();
            this.OnValidating(e);
            return !e.Cancel;
        }

        private void FenvitoRichTextBox_GotFocus(object sender, EventArgs e)
        {
            if (this.Protected == false)
                this.BackColor = FenvitoColors.FenvitoBackColor;
        }

        private void FenvitoRichTextBox_LostFocus(object sender, EventArgs e)
        {
            if (this.Protected == false)
                this.BackColor = this.originalHintergrund;
        }

        private SucheInTextDlg dlg;
        /// <summary>
        /// Case-insensitive search that starts after the current selection. Example: in "abc abc"
        /// with 0..3 selected, "abc" is found at 4. On a miss the caret goes back to 0 and a notice
        /// is shown, so the next search starts over from the top.
        /// </summary>
        private void dlg_Weitersuchen(object sender, EventArgs e)
        {
            this.HideSelection = false;
            int nIndex = this.Text.ToLower().IndexOf(dlg.SuchText.ToLower(), this.SelectionStart + this.SelectionLength);
            if (nIndex != -1)
            {
                this.SelectionStart = nIndex;
                this.SelectionLength = dlg.SuchText.Length;
                this.ScrollToCaret();
            }
            else
            {
                this.SelectionStart = 0;
                this.SelectionLength = 0;
                this.ScrollToCaret();
                FenvitoEvents.Notification(Fenvito.Globalization.Sprachtools.Translate("Keine weiteren Übereinstimmungen gefunden."));
            }
        }

        /// <summary>
        /// A new dialog is created on each call, prefilled with the selected text and placed just
        /// above the box. The caret is set to 0 so the first Weitersuchen searches from the start.
        /// </summary>
        private void OnSuchen(object sender, EventArgs e)
        {
            dlg = new SucheInTextDlg();
            this.FindForm().AddOwnedForm(dlg);
            dlg.SuchText = this.SelectedText;
            dlg.Show();
            dlg.Location = this.Parent.PointToScreen(new Point(this.Location.X, this.Location.Y - dlg.Height));	
            dlg.Weitersuchen += new EventHandler(this.dlg_Weitersuchen);
            this.SelectionStart = 0;
        }

        /// <summary>
        /// Öffnet die Textbausteinauswahl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        //Textbausteinaufruf
        private void OnTextbaustein(object sender, EventArgs e)
        {
            // The dialog is created by type name through ObjectLoader and cast to both the
            // interface and Form. On OK the RTF is inserted at the caret without replacing a
            // selection, and the caret returns to where the insertion began.
            WindowsControlLibrary.Interfaces.ITextbausteinSuchDialog dlg = (WindowsControlLibrary.Interfaces.ITextbausteinSuchDialog)WindowsControlLibrary.Interfaces.ObjectSupport.ObjectLoader(WindowsControlLibrary.Interfaces.Dlls.TextModul, "Textmodul.TextModulFormular", new object[] { Benutzerverwaltung.User.Current, true });
            if (((Form)dlg).ShowDialog() == DialogResult.OK)
            {
                int start = this.SelectionStart;
                this.SelectionLength = 0; //per Definition an die Cursorposition einfügen
                this.SelectedRtf = dlg.SelectedRtf;
                this.SelectionStart = start;
                this.ScrollToCaret();
            }
        }

        /// <summary>
        /// Fügt standartmäßig in der FenvitoRichTextbox "\r\n", das aktuelle Datum &amp; Uhrzeit des Rechners, sowie den aktuellen User ein.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnSignatur(object sender, EventArgs e)
        {
          MarkerEinfügen();
        }
     
        public void ScrollToEnd()
        {
            this.Select(this.Text.Length, 0);
            this.ScrollToCaret();
        }

        /// <summary>
        /// Appends at the very end. A line break is added first unless the text is empty or already
        /// ends with one. The date and the time are read from the database connection in two
        /// separate calls, and the user's full name and a line break follow.
        /// </summary>
        public void MarkerEinfügen()
        {
            ScrollToEnd();
            if (!this.Text.EndsWith("\r\n") && this.Text != "")
                this.SelectedText = "\r\n";
            this.SelectedText = Benutzerverwaltung.User.Current.Datenbankverbindung.GetDateTime().ToShortDateString() + ", " + Benutzerverwaltung.User.Current.Datenbankverbindung.GetDateTime().ToShortTimeString() + " " + Benutzerverwaltung.User.Current.VollName + "\r\n";
        }

	    #region IEmptyableControl Member

        /// <summary>
        /// Order matters: Text is cleared first, the font preset is reapplied, and the Rtf
        /// self-assignment then runs the setter's empty path, which reloads the current, now empty,
        /// content with the tab fix.
        /// </summary>
        public void Empty()
        {
            this.Text = "";
            FontVorgabe(); //Font-Einstellungen müssen aktualisiert werden
            Rtf = Rtf; //sonst ist der Text nicht weg!
        }

        #endregion

        #region IProtectableSperre Member

        [DefaultValue(false)]
        public bool ProtectedSperre
        {
            get {
                return protectableSperre;
            }
            set {
                protectableSperre = value;
            }
        }

        #endregion

        /// <summary>
        /// Converts plain text to RTF and removes the last "\par" (4 characters), so the inserted
        /// text does not end the paragraph at the insertion point.
        /// </summary>
        public void InsertUnformatedText(string text)
        {
            string rtf = Converter.ConvertTextToRtf(text);
            int position = rtf.LastIndexOf("\\par");
            if(position > -1)
                rtf = rtf.Substring(0, position) + rtf.Substring(position+4);
            SelectedRtf = rtf;
        }

        /// <summary>
        /// RichText in eine vorhandene RichText integrieren
        /// </summary>
        /// <param name="rtf1"></param>
        /// <param name="rtf2"></param>
        /// <returns></returns>
        public static string AppendRichText(string rtf1, string rtf2)
        {
            bool rtf1_empty = false, rtf2_empty = false;

            //rtf1 und rtf2 auf Gültigkeit prüfen
            FenvitoRichTextBox rtb1 = new FenvitoRichTextBox();  
            FenvitoRichTextBox rtb2 = new FenvitoRichTextBox();

            //rtf1
            try
            {
                rtb1.Rtf = rtf1;
                rtb1.SelectAll();
                rtf1_empty = rtb1.SelectedText.Length <= 0;
            }
            catch
            {
                rtf1_empty = true;
            }

            //rtf2
            try
            {
                rtb2.Rtf = rtf2;
                rtb2.SelectAll();
                rtf2_empty = rtb2.SelectedText.Length <= 0;
            }
            catch
            {
                rtf2_empty = true;
            }

            if (rtf1_empty || rtf2_empty)
            {
                rtb1.Dispose();
                rtb2.Dispose();
            }

            if (rtf1_empty)
            {
                if (rtf2_empty)
                {
                    using (FenvitoRichTextBox rtbLeer = new FenvitoRichTextBox())
                        return rtbLeer.Text;
                }
            }

            if (rtf1_empty)
                return rtf2;
            else if (rtf2_empty)
                return rtf1;

            rtb1.Select(rtb1.Text.Length, 0);
            rtb2.SelectAll();

            //neuer, leerer Paragraph zur Trennung beider RTFs
            FenvitoRichTextBox rtbSep = new FenvitoRichTextBox();
            rtbSep.Text = "\n\n";
            rtbSep.SelectAll();

            rtb1.Select(rtb1.Text.Length, 0);
            rtb1.SelectedRtf = rtbSep.SelectedRtf;

            rtb2.SelectAll();
            rtb1.Select(rtb1.Text.Length, 0);
            rtb1.SelectedRtf = rtb2.SelectedRtf;
            
            // Read after both inserts, and only then are the temporary boxes disposed.
            string result = rtb1.Rtf;
            rtb1.Dispose();
            rtb2.Dispose();
            rtbSep.Dispose();
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FenvitoRichTextBox
            // 
            this.AcceptsTab = true;
            this.ResumeLayout(false);

        }
    }
}
