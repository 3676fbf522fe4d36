namespace WindowsControlLibrary.BaseControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsControlLibrary.Benutzerverwaltung;
    using WindowsControlLibrary.Globalization;
    using WindowsControlLibrary.Interfaces;
    using WindowsControlLibrary.Misc;
    #region Documentation
    /// <summary>
    /// eine speziell angepasste Textbox für Fenvito-Eingaben, u.a. ist ein Rechtsklick-Kontextmenu möglich, kann Protection Mode aufweisen, feuert ChangeEvent's 
    /// </summary>
    #endregion
    public class FenvitoTextBox : TextBox, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IProtectedHelperMessageEnabled, IProtectableSperre, ITextBox
    {
        #region Zusatzcontextmenüeinträge
        /// <summary>
        /// die Liste der zusätzlichen Kontextmenüeinträge
        /// </summary>
        public System.Collections.Generic.List<MenuItem> ZusatzMenuItems = new System.Collections.Generic.List<MenuItem>();
        #endregion


        #region Eigenschaften

        #region Kontextmenü

        /// <summary>
        /// das Kontextmenü der TextBox
        /// </summary>
        private ContextMenu contextMenu;

        // muss public sein, da es sonst nicht von außen geändert werden kann
        /// <summary>
        /// Kontextmenü erweitern
        /// </summary>
        public bool ContextMenuErweitern;

        // muss public sein, da es sonst nicht von außen geändert werden kann
        /// <summary>
        /// Kontextmenü ReadOnly
        /// </summary>
        public bool ContextMenuReadOnly;

        #endregion


        #region BackColor-Sachen

        #region Documentation
        /// <summary>
        /// Hintergrundwert, wird von allen LostFocus-Aktionen zurückgesetzt
        /// </summary>
        #endregion
        private int originalFarbe;

        #region Documentation
        /// <summary>
        /// weißt Translationen an, das ToolTip nicht zu übersetzen
        /// </summary>
        #endregion
        private bool forceTranslate;
        #region Documentation
        /// <summary>
        /// FenvitoTextBoxes werden nicht gefärbt, obwohl es nicht Scanner_Box heißt.
        /// </summary>
        #endregion
        public bool isScannerTextBox;

        /// <summary>
        /// FenvitoTextBoxes werden nicht gefärbt, obwohl es nicht Scanner_Box heißt.
        /// </summary>
        public bool isAdvSuche;
        #region Documentation
        /// <summary>
        /// NIT-Modus aktiv?
        /// </summary>
        #endregion
        private bool nitmodus;
        #region Documentation
        /// <summary>
        /// dauerhafter schreibgeschützter Modus aktiv?
        /// </summary>
        #endregion
        private bool protectableSperre;
        #region Documentation
        /// <summary>
        /// aktiviert Suchen bei Enter in Suchfeldern? Default: false
        /// </summary>
        #endregion
        private bool sucheBeginnenBeiEnter;

        #region Documentation
        /// <summary>
        /// MaxLength für Einzeiler
        /// </summary>
        #endregion
        public const int MaxLength_SingleLine = 60;
        #region Documentation
        /// <summary>
        /// MaxLength für Mehrzeiler
        /// </summary>
        #endregion
        public const int MaxLength_MultiLine = 65000;
        #endregion

        #region TabForwardHandling
        #region Documentation
        /// <summary>
        /// Suchlauf nach Änderung in dieser TextBox okay? Default: true
        /// </summary>
        #endregion
        private bool sucheNachÄnderung = true;
        #region Documentation
        /// <summary>
        /// ist das Control im Tab-Modus oder nicht?
        /// </summary>
        #endregion
        private bool tabForwardHandling = true;
        #endregion

        #endregion


        #region Konstruktoren


        #region Documentation
        /// <summary>
        /// setzt die Defaults
        /// </summary>
        #endregion
        public FenvitoTextBox()
        {
            this.InitializeComponent();

            // Without a current user the colour and length defaults are skipped: originalFarbe
            // stays 0 and MaxLength keeps the TextBox default.
            if (User.Current == null)
                return;

            this.originalFarbe = this.BackColor.ToArgb();
            this.MaxLength = MaxLength_SingleLine;
        }

        /// <summary>
        /// setzt die Defaults
        /// </summary>
        /// <param name="MaxLength">MaxLength der TextBox</param>
        public FenvitoTextBox(int MaxLength)
        {
            this.InitializeComponent();

            if (User.Current == null)
                return;

            this.originalFarbe = this.BackColor.ToArgb();
            this.MaxLength = MaxLength;
        }

        #endregion Konstruktoren


        #region setter / getter

        #region Documentation
        /// <summary>
        /// verhindert Übersetzung, Schreibweise wie bei RegularPropertyCheckBox, um versehentliche entsprechik Übersetzung zu verhindern
        /// </summary>
        #endregion
        [DefaultValue(false)]
        public bool ForceTranslate
        {
            get { return this.forceTranslate; }
            set { this.forceTranslate = value; }
        }

        #region Documentation
        /// <summary>
        /// verhindert die Eingabe von Buchstaben, sortiert Bindestriche, Whitespaces, etc. Zahlen
        /// </summary>
        #endregion
        [DefaultValue(false)]
        public bool Nitmodus
        {
            get { return nitmodus; }
            set
            {
                this.nitmodus = value;
                // Switching NIT mode on clears any existing text in an editable box, so no
                // unformatted content remains.
                if (!Protected && nitmodus && !string.IsNullOrEmpty(Text))
                    this.Text = "";
            }
        }

        #region Protected-Modus
        /// <summary>
        /// setzt den schreibgeschützten Modus, um Hintergrund zu färben usw.
        /// </summary>
        #endregion
        [DefaultValue(false)]
        public bool Protected
        {
            get { return base.ReadOnly; }
            set
            {
                // While ProtectedSperre is set, every assignment is forced to true, so Protected
                // cannot be switched off.
                if (protectableSperre)
                    value = true;

                // A protected box is skipped by Tab.
                base.TabStop = !value;
                // BackColor und Color verändern, sofern im Protected-Modus
                base.ReadOnly = value;
                base.ForeColor = value ? FenvitoColors.ProtectedFontColor : FenvitoColors.DefaultFontColor;
                base.BackColor = value ? FenvitoColors.ProtectedBackColor : FenvitoColors.DefaultBackColor;

                // im schreibgeschützten Modus kann Inhalt nur noch markiert und kopiert werden
                if (this.contextMenu != null)
                    foreach (MenuItem m in this.contextMenu.MenuItems)
                    {
                        // Items with Tag true keep their state; items without a Tag or with Tag
                        // false follow the protection. Copy and Select All are recognised by their
                        // translated caption, so they must keep exactly these captions to stay
                        // usable. Only a menu that already exists when Protected is set is changed
                        // here.
                        bool found = m.Tag == null;
                        if (!found && m.Tag is bool)
                            found = !(bool)m.Tag;

                        if (found &&
                            (m.Text != Sprachtools.Translate("Kopieren") &&
                             m.Text != Sprachtools.Translate("Alle auswählen")))
                            m.Enabled = !value;
                    }
            }
        }

        #region ProtectedSperre-Modus
        /// <summary>
        /// setzt den schreibgeschützten Modus, der mit Protect am Control nicht reduziert werden kann.
        /// </summary>
        #endregion
        [DefaultValue(false)]
        public bool ProtectedSperre
        {
            set
            {
                this.protectableSperre = value;
                if (value)
                    Protected = true;
            }
            get { return this.protectableSperre; }
        }

        /// <summary>
        /// Schalter, um Aktion bei Enter (=Suchen) zu beeinflussen
        /// </summary>
        [DefaultValue(false)]
        public bool SucheBeginnenBeiEnter
        {
            get { return this.sucheBeginnenBeiEnter; }
            set { this.sucheBeginnenBeiEnter = value; }
        }
        #region SucheNachÄnderung
        /// <summary>
        /// gibt an, ob ein Suchlauf nach einem TextChanged erwünscht ist, Defaultwert: TRUE
        /// bei den wenigen Formularen, bei denen es nicht erwünscht ist, wird der Wert im Formconstruktor auf false gesetzt
        /// </summary>
        #endregion
        [DefaultValue(true)]
        public bool SucheNachÄnderung
        {
            get
            {
                return this.sucheNachÄnderung;
            }
            set
            {
                this.sucheNachÄnderung = value;
            }
        }

        /// <summary>
        /// bestimmt ob in diesem Control das Tab-Forwardhandling von Toolkit durchgeführt wird (DEFAULT: true),
        /// falls nicht übernimmt das Betriebssystem / .net Smart Client Framework die Verarbeitung
        /// des Tab-Keys. Die Proceesing Aktionen in den Keydown-Leisten der Formulare bleiben auch
        /// bei false erhalten.
        /// </summary>
        #region Documentation
        /// <returns>Standardverhalten von Textboxen gewünscht: false</returns>
        #endregion
        [DefaultValue(true)]
        public bool TabForwardHandling
        {
            get
            {
                return this.tabForwardHandling;
            }
            set
            {
                this.tabForwardHandling = value;
            }
        }
        #endregion setter / getter

        #region Properties

        /// <summary>
        /// die teilt der TextBox die Länge mit, die standardmäßig in der Entwicklung
        /// (experimentell) <see cref="MaxLength_SingleLine"/>. Bei aktiviertem Mehrzeilerbetrieb
        /// wird automatisch die Einstellung von <see cref="MaxLength_MultiLine"/> geladen.
        /// </summary>
        [DefaultValue(FenvitoTextBox.MaxLength_SingleLine)]
        public override int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
            set
            {
                if (base.MaxLength != value)
                    base.MaxLength = value;
            }
        }

        #region Documentation
        /// <summary>
        /// teilt dem Control mit, was es anzeigen soll, wenn entweder Control.Enter + Control.ProtectedHelperMessageEnabled=true oder Help.ShowHelp (Message, HelpString, HelpNavigator.TopicID)
        /// </summary>
        #endregion
        [DefaultValue("")]
        public string ProtectedHelperMessage
        {
            get { return this.protectedHelperMessage; }
            set { this.protectedHelperMessage = value; }
        }

        /// <summary>
        /// Kapselt die Text-Eigenschaft von Textbox
        /// </summary>
        [DefaultValue("")]
        public override string Text
        {
            set { base.Text = value; }
            get { return base.Text; }
        }
        #endregion Properties

        #region public

        /// <summary>
        /// Kontextmenü im Eingabecontrol hinzufügen
        /// </summary>
        public void ContextMenuHinzufügen()
        {
            // Only multiline boxes or boxes with ContextMenuErweitern get a menu. It is built
            // once, although this method runs on every VisibleChanged.
            if (this.Multiline || this.ContextMenuErweitern)
            {
                if (this.contextMenu == null)
                {
                    /* Menü anlegen:
                     *      Rückgängig
                     *      Ausschneiden
                     *      Kopieren
                     *      Einfügen
                     *      Löschen
                     *      Alle auswählen
                    */
                    System.Collections.Generic.List<MenuItem> menuitems = new System.Collections.Generic.List<MenuItem>();

                    menuitems.Add(new MenuItem(Sprachtools.Translate("Rückgängig"), new EventHandler(this.OnRückgängig)));
                    menuitems.Add(new MenuItem("-"));

                    MenuItem Suche = null;
                    MenuItem Signatur = null;
                    MenuItem Textbaustein = null;

                    if (Multiline)
                    {
                        Suche = new MenuItem(Sprachtools.Translate("Suchen.."), new EventHandler(this.OnSuchen));
                        Suche.Shortcut = Shortcut.CtrlF;

                        Signatur = new MenuItem(Sprachtools.Translate("Signatur"), new EventHandler(this.OnSignatur));
                        Signatur.Shortcut = Shortcut.CtrlD;

                        Textbaustein = new MenuItem(Sprachtools.Translate("Textbausteine.."), new EventHandler(this.OnTextbaustein));
                        Textbaustein.Shortcut = Shortcut.CtrlT;
                    }

                    // A read-only menu leaves out search, snippets, signature, cut, paste and
                    // delete.
                    if (!ContextMenuReadOnly)
                    {
                        if (Multiline)
                        {
                            menuitems.Add(Suche);
                            menuitems.Add(Textbaustein);
                            menuitems.Add(Signatur);
                            menuitems.Add(new MenuItem("-"));
                        }

                        menuitems.Add(new MenuItem(Sprachtools.Translate("Ausschneiden"), new EventHandler(this.OnAusschneiden)));
                    }
                    menuitems.Add(new MenuItem(Sprachtools.Translate("Kopieren"), new EventHandler(this.OnKopieren)));
                    if (!ContextMenuReadOnly)
                    {
                        menuitems.Add(new MenuItem(Sprachtools.Translate("Einfügen"), new EventHandler(this.OnEinfügen)));
                        menuitems.Add(new MenuItem(Sprachtools.Translate("Löschen"), new EventHandler(this.OnLöschen)));
                        menuitems.Add(new MenuItem("-"));
                    }
                    menuitems.Add(new MenuItem(Sprachtools.Translate("Alle auswählen"), new EventHandler(this.OnAllesMarkieren)));

                    if (this.ContextMenuErweitern)
                    {
                        menuitems.Add(new MenuItem("-"));

                        foreach (MenuItem itm in this.ZusatzMenuItems)
                            menuitems.Add(itm);

                        // In an extended menu every item except Copy, Select All and items tagged
                        // true starts disabled. Setting Protected to false enables them.
                        foreach (MenuItem m in menuitems)
                        {
                            bool found = m.Tag == null;
                            if (!found && m.Tag is bool)
                                found = !(bool)m.Tag;

                            if (found && (m.Text != Sprachtools.Translate("Kopieren") && m.Text != Sprachtools.Translate("Alle auswählen")))
                                m.Enabled = false;
                        }
                    }

                    this.contextMenu = new ContextMenu(menuitems.ToArray());
                    this.ContextMenu = this.contextMenu;
                }
            }
        }

        /// <summary>
        /// übernimmt das aktuell an TextBox.ContextMenu gebundene Contextmenü
        /// als Contextmenü der FenvitoTextBox
        /// </summary>
        public void RefreshCustomizedCM()
        {
            // Stores the menu currently bound to the box in the field. Protected and the once-only
            // check in ContextMenuHinzufügen then act on that menu.
            contextMenu = base.ContextMenu;
        }

        /// <summary>
        /// überschreibt das Standardcontextmenü von TextBox mit dem bisher für
        /// Fenvito verwendeten. Dabei wird das bisher an TextBox.ContextMenu
        /// gebundene Contextmenü überschrieben und nicht wie bisher duch Hinzufügen
        /// einzelner Items in <see cref="FenvitoTextBox.ContextMenuHinzufügen"/>
        /// </summary>
        #region Documentation
        /// <param name="cutomizedCM">das neue Contextmenü für die Textbox</param>
        #endregion
        public void RefreshCustomizedCM(ContextMenu cutomizedCM)
        {
            // Only binds the menu to the control. The field used by Protected stays as it was
            // until the overload without a parameter is called.
            this.ContextMenu = cutomizedCM;
        }

        #endregion


        #region private

        #region Documentation
        /// <summary>
        /// eine Unterschrift mit Datum, Uhrzeit und vollem Namen des aktuellen Benutzers
        /// </summary>
        #endregion
        private void MarkerEinfügen()
        {
            ScrollToEnd();
            // A signature always starts on its own line. A line break is added when the text is
            // not empty and does not already end with one.
            if (!this.Text.EndsWith("\r\n") && this.Text != "")
                this.SelectedText = "\r\n";
            User user = User.Current;
            // The time comes from the database connection, not the local clock. The line reads:
            // short date, comma, short time, full user name, line break.
            DateTime now = user.Datenbankverbindung.GetDateTime();
            this.SelectedText = now.ToShortDateString() + ", " + now.ToShortTimeString() + " " + user.VollName + "\r\n";
        }

        #region Documentation
        /// <summary>
        /// Stringzusammensetzung Zahlenenfolge bei NIT, Punkte und Minuszeichen werden hinzugefügt
        /// </summary>
        #endregion
        private string NitZusammenstellen()
        {
            string neu = "";

            #region Documentation
            // falscher Zeichen am Ende werden entfernt, sonst wird die Zeichenkette mit geänderter Position zurückgegeben.
            // 012-3456.789-01
            // Bindestriche Text.Split('-').Length
            // Punkte      Text.Split('.').Length
            // Cursor im Text.SelectionStart
            #endregion

            if (this.löschengedrückt || this.entfernengedrückt)
            {
                // text holds the content from before Backspace or Delete, copied in OnKeyDown. A
                // different separator count means the key removed a separator. In that case the
                // digit next to it is removed from the copy instead, because otherwise the
                // reformatting would just put the separator back. The fixed indices rest on the
                // layout "123.456.789-0", with the hyphen at 11 and the dots at 3 and 7.
                if (this.Text.Split('-').Length != this.text.Split('-').Length)
                {
                    if (this.löschengedrückt)
                        this.text = this.text.Remove(10, 1);
                    else if (this.text.Length > 12)
                        this.text = this.text.Remove(12, 1);
                    else
                        this.text = this.Text;
                }
                else if (this.Text.Split('.').Length != this.text.Split('.').Length)
                {
                    // A caret after index 3 means the second dot (index 7) was hit. Backspace
                    // removes the digit before it and Delete the digit after it. The first dot is
                    // handled the same way at indices 2 and 4.
                    if (this.SelectionStart > 3)
                    {
                        if (this.löschengedrückt)
                            this.text = this.text.Remove(6, 1);

                        else if (this.text.Length > 8)
                            this.text = this.text.Remove(8, 1);
                        else
                            this.text = this.Text;
                    }
                    else
                    {
                        if (this.löschengedrückt)
                            this.text = this.text.Remove(2, 1);
                        else if (this.text.Length > 4)
                            this.text = this.text.Remove(4, 1);
                        else
                            this.text = this.Text;
                    }
                }
                else
                    this.text = this.Text;
            }
            else
                this.text = this.Text;

            // Keeps only the digits and rebuilds the separators: a dot after the 3rd and the 6th
            // digit, and a hyphen after the 9th. Example: "12345678901" becomes "123.456.789-01".
            // Even "123" becomes "123." with a trailing dot.
            for (int i = 0; i < this.text.Length; i++)
            {
                string s = this.text.Substring(i, 1);
                if (char.IsDigit(s[0]))
                {
                    neu += s;
                    if (neu.Length == 3 || neu.Length == 7)//nach der 3. oder 7. Stelle ein Punkt
                        neu += ".";
                    else
                        if (neu.Length == 11)
                        neu += "-";
                }
            }

            // A different separator count means the formatting inserted a separator before the
            // caret. FireDirty then moves the caret one step further so it stays behind the typed
            // digit.
            if (neu != this.text && !this.löschengedrückt && !this.entfernengedrückt)
            {
                if (neu.Split(new char[] { '.', '-' }).Length != this.text.Split(new char[] { '.', '-' }).Length)
                    this.zeichenhinzugefügt = true;
                else
                    this.zeichenhinzugefügt = false;
            }
            return neu;
        }

        #region Documentation
        /// <summary>
        /// scrollt per Code zum Ende des Textes
        /// </summary>
        #endregion
        private void ScrollToEnd()
        {
            this.Select(this.Text.Length, 0);
            this.ScrollToCaret();
        }

        #region Documentation
        /// <summary>
        /// versucht, die Änderungen in der Textbox zu akzeptieren
        /// </summary>
        /// <returns>true=wenn erfolgreich, false=wenn nicht akzeptiert werden kann</returns>
        #endregion
        public bool ValidateAndAcceptChanges()
        {
            CancelEventArgs evt = new CancelEventArgs();
            // Runs the Validating handlers directly; false means one of them set Cancel.
            this.OnValidating(evt);
            return !evt.Cancel;
        }

        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (dlg != null)
            {
                dlg.Dispose();
                dlg = null;
            }
        }
        SucheInTextDlg dlg;

        private void dlg_Weitersuchen(object sender, EventArgs e)
        {
            if (dlg != null)
            {
                // Keeps the found text highlighted while the search dialog has the focus.
                this.HideSelection = false;
                // Case-insensitive search that starts after the current selection, so repeated
                // calls step through all matches.
                int gefunden = this.Text.ToLower().IndexOf(dlg.SuchText.ToLower(), this.SelectionStart + this.SelectionLength);

                if (gefunden == -1)
                {
                    // When there is no further match, the caret goes back to the start, so the
                    // next search begins at the top again.
                    this.SelectionStart = 0;
                    this.SelectionLength = 0;
                    this.ScrollToCaret();
                    FenvitoEvents.Notification(Sprachtools.Translate("Keine weiteren Übereinstimmungen gefunden."));
                }
                else
                {
                    this.SelectionStart = gefunden;
                    this.SelectionLength = dlg.SuchText.Length;
                    this.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// beobachtet das Veränderungsevent der Textbox, feuert die selbstdefnierten Events
        /// </summary>
        private void FireDirty(object sender, EventArgs e)
        {
            // A call not caused by the formatting starts with a fresh caret position and no
            // inserted-separator mark.
            if (!this.textgeändert)
            {
                this.selektionsindex = 0;
                this.zeichenhinzugefügt = false;
            }

            // Assigning Text below raises TextChanged again before this call returns. textgeändert
            // marks that nested call, which only restores the caret and clears the key flags. This
            // way ContentChanged fires once per user edit and the formatting does not recurse.
            if (textgeändert)
            {
                textgeändert = false;

                int automaticNewIndex = this.selektionsindex;

                if (!this.entfernengedrückt)
                {
                    if (this.zeichenhinzugefügt || ((automaticNewIndex - 1 == Text.LastIndexOf(".")) || (automaticNewIndex - 1 == Text.LastIndexOf("-")))
                        && !this.löschengedrückt)
                        automaticNewIndex++;

                    if (!this.zeichenhinzugefügt && this.SelectionStart == 0 && this.SelectionStart == 1 &&
                        this.SelectionStart == 4 && this.SelectionStart == 5 && this.SelectionStart == 8 &&
                        this.SelectionStart == 9)
                        automaticNewIndex--;

                    if (this.löschengedrückt)
                    {
                        // After Backspace the caret would land right behind a separator at 3, 7 or
                        // 11. It is moved in front of that separator unless it is at the end of
                        // the text.
                        if (automaticNewIndex == 3 || automaticNewIndex == 7 || automaticNewIndex == 11)
                            if (automaticNewIndex - 1 != Text.Length)
                                automaticNewIndex--;
                    }
                }
                this.SelectionStart = automaticNewIndex;

                this.löschengedrückt = false;
                this.entfernengedrückt = false;
            }
            else
            {
                // ContentChanged is raised only for editable boxes with FireDirtyOn set. It fires
                // before the NIT formatting changes the text.
                if (!this.Protected && this.FireDirtyOn)
                    if (ContentChanged != null)
                        ContentChanged(sender, e);

                if (!this.Protected)
                {
                    if ((this.Nitmodus) && (!string.IsNullOrEmpty(Text)))
                    {
                        string z = this.NitZusammenstellen();
                        if (z != this.Text)
                        {
                            // The flag and the saved caret must be set before Text is assigned,
                            // because the assignment runs the nested FireDirty at once.
                            textgeändert = true;
                            this.selektionsindex = this.SelectionStart;
                            this.Text = z;
                        }
                    }
                }
            }
        }

        #region Contextmenü
        private void OnAllesMarkieren(object sender, System.EventArgs e)
        {
            Focus();
            SelectAll();
        }

        private void OnAusschneiden(object sender, System.EventArgs e)
        {
            Cut();
        }

        private void OnEinfügen(object sender, System.EventArgs e)
        {
            Paste();
        }
        #endregion

        /// <summary>
        /// beim Betreten des Controls wird die ProtectedHelperMessage behandelt
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            FenvitoControlHelper.ProtectedHelperMessage(this);
        }

        /// <summary>
        /// gibt es Ereignisse zum Tastendruck?, 
        /// wir fangen den Clear im Nit.Modus ab, da der Event überschrieben wird
        /// und somit nicht nicht im Control angestoßen wird.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (this.nitmodus && !string.IsNullOrEmpty(Text))
            {
                // 8 and 46 are Backspace and Delete. The text is copied before the key takes
                // effect so that NitZusammenstellen can compare against it.
                if ((e.KeyValue == 8) || (e.KeyValue == 46))
                {
                    text = Text;
                    löschengedrückt = e.KeyValue == 8;
                    entfernengedrückt = e.KeyValue == 46;
                }
                else
                {
                    löschengedrückt = false;
                    entfernengedrückt = false;
                }
            }
        }

        /// <summary>
        /// lässt Zahlenwerte im Nit.Modus zu
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (this.nitmodus)
            {
                // Besides digits, only Backspace (8) and the control codes of Ctrl+C (3), Ctrl+V
                // (22) and Ctrl+X (24) get through. Digits are refused once the text is longer
                // than 12 characters, so typing stops at 13 characters, e.g. "123.456.789-0".
                if ((!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != 24 && e.KeyChar != 3 && e.KeyChar != 22) ||
                   (char.IsDigit(e.KeyChar)) && Text.Length > 12)
                {
                    e.Handled = true;
                }
            }
        }
        private void OnKopieren(object sender, EventArgs e)
        {
            Copy();
        }

        private void OnLöschen(object sender, EventArgs e)
        {
            if (this.Protected)
                return;
            // Replacing Text raises TextChanged, so FireDirty runs just as it does for typed
            // input.
            Text = Text.Remove(SelectionStart, SelectionLength);
        }

        private void OnRückgängig(object sender, EventArgs e)
        {
            Undo();
        }

        private void OnSignatur(object sender, EventArgs e)
        {
            if (this.Protected)
                return;
            this.MarkerEinfügen();
        }

        #region Contextmenü
        private void OnSuchen(object sender, EventArgs e)
        {
            // Closing the old dialog runs dlg_FormClosed, which disposes it and clears dlg before
            // the new dialog is assigned.
            if (dlg != null)
                dlg.Close();

            dlg = new SucheInTextDlg();
            dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
            this.FindForm().AddOwnedForm(dlg);
            dlg.SuchText = this.SelectedText;
            dlg.Show();
            // Set after Show, directly above the box. Location is in the parent's coordinates,
            // hence PointToScreen on the parent.
            dlg.Location = this.Parent.PointToScreen(new Point(this.Location.X, this.Location.Y - dlg.Height));
            dlg.Weitersuchen += new EventHandler(dlg_Weitersuchen);

            // Moves the caret to the start so the search begins there.
            this.SelectionStart = 0;
        }

        private void OnTextbaustein(object sender, System.EventArgs e)
        {
            if (this.Protected)
                return;
            // The snippet form is loaded by name and disposed after its dialog closes.
            using (Form TextModulForm = (Form)Interfaces.ObjectSupport.ObjectLoader(Interfaces.Dlls.TextModul, "Textmodul.TextModulFormular", new object[] { User.Current, true, User.Current.Sprache.ID }))
            {
                if (TextModulForm.ShowDialog(this) == DialogResult.OK)
                {
                    // Assigning Text moves the caret, so the position is saved and restored. The
                    // caret then stands in front of the inserted text.
                    int akt = this.SelectionStart;
                    this.Text = this.Text.Insert(this.SelectionStart, Converter.ConvertRtfToText((TextModulForm as ITextbausteinSuchDialog).SelectedRtf));
                    this.SelectionStart = akt;
                    this.ScrollToCaret();
                }
            }
        }
        #endregion
        /// <summary>
        /// 
        /// holt das Kontextmenü in normalen Textboxen erst beim 
        /// erstmaligen Zeigen der Textbox
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs on every visibility change; ContextMenuHinzufügen builds the menu only the
            // first time.
            this.ContextMenuHinzufügen();
        }

        /// <summary>
        /// 
        /// verarbeitet Tasten vor der Textbox: Entf wird bei nicht schreibgeschützter Textbox
        /// nicht als Befehlstaste behandelt, Strg+Q wird verarbeitet und abgeschlossen,
        /// in Einzeilern werden die Tasten für vorheriges/nächstes Control an das Toolkit weitergeleitet.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning false keeps Delete out of command-key processing, so it reaches OnKeyDown
            // and edits the text; there NIT mode records it.
            if (!this.ReadOnly && keyData == Keys.Delete)
                return false;

            // Ctrl+Q is always reported as handled, whatever the base returns.
            if (keyData == (Keys.Control | Keys.Q))
            {
                base.ProcessCmdKey(ref msg, keyData);
                return true;
            }

            if (!this.Multiline)
            {
                if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.VorigesControl1) ||
                    keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.VorigesControl2))
                {
                    // Previous-field keys always go to the Toolkit in single-line boxes,
                    // regardless of TabForwardHandling.
                    Toolkit.Prev(this);
                    return true;
                }

                // In scanner boxes the next-field keys go to the normal processing.
                if (!isScannerTextBox)
                {
                    if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.NächstesControl1) ||
                        keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.NächstesControl2))
                    {
                        if (this.tabForwardHandling)
                        {
                            Toolkit.Next(this);
                            return true;
                        }
                        else
                        {
                            // With Toolkit tab handling off, the next-field key is replaced by the
                            // search key before the base processing, so a search shortcut is
                            // processed instead.
                            if (this.sucheBeginnenBeiEnter)
                                keyData = FenvitoTastenBelegung.GetKey(FenvitoKeyActions.SucheBeginnen);
                        }
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void FenvitoTextBox_GotFocus(object sender, EventArgs e)
        {
            // Protected, scanner and advanced-search boxes keep their colours when they get the
            // focus.
            if (!this.Protected && !isScannerTextBox && !isAdvSuche)
                this.BackColor = FenvitoColors.FenvitoBackColor;
        }

        private void FenvitoTextBox_LostFocus(object sender, EventArgs e)
        {
            if (!this.Protected && !isScannerTextBox && !isAdvSuche)
                try
                {
                    // Restores the colour read in the constructor, not a BackColor set later. A
                    // zero originalFarbe gives a fully transparent colour, which the TextBox can
                    // refuse with ArgumentException; the colour then stays as it is.
                    base.BackColor = Color.FromArgb(originalFarbe);
                }
                catch (ArgumentException)
                { }
        }

        /// <summary>
        /// versucht, dem Control beim Übergang nach MultiLine die entsprechende Größe zu geben MaxLength =  MaxLength_MultiLine
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FenvitoTextBox_MultilineChanged(object sender, EventArgs e)
        {
            if (this.Multiline)
            {
                this.AcceptsReturn = true;  // wichtig bei Multiline
                this.AcceptsTab = true; // wichtig bei Multiline
                this.ScrollBars = ScrollBars.Both; // wichtig bei Multiline
                // Multiline boxes leave Tab to the TextBox itself, which with AcceptsTab inserts
                // tab characters.
                TabForwardHandling = false; // wichtig bei Multiline
            }
            // MaxLength is switched only when it holds the other default, so a length set by the
            // caller is kept in both directions.
            if (this.Multiline && this.MaxLength == MaxLength_SingleLine)
            {
                this.MaxLength = MaxLength_MultiLine;
            }
            else if (!this.Multiline && this.MaxLength == MaxLength_MultiLine)
                this.MaxLength = MaxLength_SingleLine;
        }

        #endregion

        #region FenvitoTextBox'e

        #region Documentation
        /// <summary>
        /// gibt an, dass der Inhalt durch die NIT-Formatierung überschrieben wurde
        /// </summary>
        #endregion
        private bool textgeändert;
        #region Documentation
        /// <summary>
        /// merkt sich die Cursorposition vor der NIT-Formatierung
        /// </summary>
        #endregion
        private int selektionsindex;
        #region Documentation
        /// <summary>
        /// gibt der NIT-Formatierung die Info, ob Entf gedrückt worden ist und der Zustand der Textbox nocht umgeändert werden muss.
        /// </summary>
        #endregion
        private bool entfernengedrückt;
        #region Documentation
        /// <summary>
        /// gibt der NIT-Formatierung die Info, ob Löschen gedrückt worden ist und der Zustand der Textbox nocht umgeändert werden muss.
        /// </summary>
        #endregion
        private bool löschengedrückt;
        #region Documentation
        /// <summary>
        /// gibt die Info, ob Zeichen im NIT-Modus hinzugefügt worden sind und der Zustand der Textbox nocht umgeändert werden muss.
        /// </summary>
        #endregion
        private bool zeichenhinzugefügt;
        #region Documentation
        /// <summary>
        /// hier sollen die Änderungen des Controls (z.b. Nit.Modus) zwischengespeichert werden, bevor sie im
        /// Down-Event ankommen
        /// </summary>
        #endregion
        private string text = "";

        /// <summary>
        /// feuert das ContentChanged-Event
        /// </summary>
        public event System.EventHandler ContentChanged;

        #region Documentation
        /// <summary>
        /// hier wird bestimmt, ob ein ContentChanged-Event für den Parentcontainer ausgelöst wird
        /// </summary>
        #endregion
        public bool FireDirtyOn = true;

        #region Documentation
        /// <summary>
        /// Hilfenachricht für das geschützte Control
        /// </summary>
        #endregion
        private string protectedHelperMessage = "";
        #endregion

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
          if (disposing && (components != null)) {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FenvitoTextBox
            // 
            this.GotFocus += new System.EventHandler(this.FenvitoTextBox_GotFocus);
            this.LostFocus += new System.EventHandler(this.FenvitoTextBox_LostFocus);
            this.MultilineChanged += new System.EventHandler(this.FenvitoTextBox_MultilineChanged);
            this.TextChanged += new System.EventHandler(FireDirty);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
