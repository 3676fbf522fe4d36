/*
 * Date entry control made of a text box and a button that opens a month calendar in a borderless
 * popup form owned by the host form. The Value getter parses the typed text loosely: it accepts
 * several separators, digit-only shorthand and a missing year, orders day and month by culture,
 * and hands the result to DB_Connection.DBStringToDate. The Value and FenvitoValue setters write
 * text in customFormat and raise AuswahlGeändert, while every text change raises ContentChanged.
 * On validation the text is parsed, written back in customFormat and checked against MinDate and
 * MaxDate, and the errorProvider shows the outcome. The popup is built on the first button click
 * and reused afterwards, and a time of day can be added through a context-menu dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Generic;

using DatabaseLibrary;

using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.BaseControls
{
    /// <summary>
    /// The date is kept only as the text in textBox, and every read of Value or FenvitoValue parses
    /// it again. The time of day is kept apart in uhrzeit.
    /// </summary>
    public class FenvitoDatePicker : System.Windows.Forms.UserControl, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IProtectedHelperMessageEnabled, IProtectableSperre
    {
        #region Events and Delegates

        /// <summary>
        /// Raised by the Value setter only when the text changes, by the FenvitoValue setter on
        /// every set, after the time dialog closes with OK, and when the text is emptied while
        /// allowEmpty is true.
        /// </summary>
        public event System.EventHandler AuswahlGeändert;

        #endregion

        #region Membervariables

        /// <summary>
        /// Preselects the calendar when FenvitoValue is null or outside the range;
        /// DateTime.MinValue means no date is set.
        /// </summary>
        public DateTime HiddenDate = DateTime.MinValue;
        private DateTime lastDateVon;
        private DateTime lastDateBis;
        private DateTime aktuellesDate;
        private FenvitoMonthCalendar monthCalendar;
        private Form form;
        /// <summary>
        /// The defaults are 1900-01-01 and 9999-01-01; the setters below check neither value.
        /// </summary>
        private DateTime maxDate = new DateTime(9999, 1, 1);
        private DateTime minDate = new DateTime(1900, 1, 1);
        private DateTimePickerFormat format = DateTimePickerFormat.Short;
        private bool allowEmpty = true;
        private TimeSpan uhrzeit = new TimeSpan();
        /// <summary>
        /// Taken from the culture that is current when the instance is created; it is used to
        /// format dates and, through CustomFormat, to set the text box MaxLength.
        /// </summary>
        private string customFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        private bool isProtected = false;
        private bool protectableSperre = false;
        private bool uhrzeitmöglich = false;
        /// <summary>
        /// Static, so every instance uses this one Font object.
        /// </summary>
        private static readonly Font font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
        private string protectedHelperMessage = "";

        #endregion Membervariables

        #region public Eigenschaften

        public FenvitoDatePicker()
        {
            // The designer code assigns its own Font and MaxLength, so the lines below must run
            // after it to replace them.
            this.InitializeComponent();

            this.Font = font;

            // The invariant short date pattern is "MM/dd/yyyy", so MaxLength starts at 10 until
            // CustomFormat is assigned.
            this.textBox.MaxLength = CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern.Length;
            this.buChoose.Image = FenvitoSuchButton.SuchImage;
        }

        public DateTime DateVon
        {
            set { this.lastDateVon = value; }
        }
        public DateTime DateBis
        {
            set { this.lastDateBis = value; }
        }
        public DateTime SelectedDate
        {
            set { this.aktuellesDate = value; }
        }

        public TimeSpan Uhrzeit
        {
            get
            {
                return this.uhrzeit;
            }
            set
            {
                this.uhrzeit = value;
            }
        }

        /// <summary>
        /// Private, so outside code reads and writes dates through FenvitoValue; both the parse and
        /// the time of day are applied on every get.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        private DateTime Value
        {
            get
            {
                try
                {
                    // With AllowEmpty an empty text reads as minDate, which is not
                    // DateTime.MinValue; without it an empty text falls through and throws below.
                    if (AllowEmpty)
                    {
                        if (this.textBox.Text == null || this.textBox.Text == "")
                        {
                            return minDate;
                        }
                    }
                    
                    string dateString = this.textBox.Text.Trim();

                    // Splitting "05. 12. 2024" gives ["05", "", "12", "", "2024"]; the empty
                    // pieces are dropped further down.
                    string[] splitted = dateString.Split(new char[] { '/', '\\', '.', ':', '#', '-', '*', ',', ';', ' ' });

                    string dateSeparator = "";
                    // The first non-digit character becomes the separator used to rebuild the
                    // string, e.g. "." for "05-12.2024"? No: "-" there, since it comes first.
                    if (Regex.Matches(dateString, @"[^\d]").Count > 0)
                    {
                        dateSeparator = Regex.Matches(dateString, @"[^\d]")[0].Value;
                    }
                    else
                    {
                        // Reached only for digit-only text, which has no separator of its own.
                        switch ( CultureInfo.CurrentCulture.ThreeLetterISOLanguageName)
                        {
                            case "fra":
                                dateSeparator = "/";
                                break;
                            case "spa":
                                dateSeparator = "/";
                                break;
                            case "esp":
                                dateSeparator = "/";
                                break;
                            case "eng":
                                dateSeparator = "/";
                                break;
                            default:
                                dateSeparator = ".";
                                break;
                        }
                    }
                    
                    // Fewer than two pieces means the text contains none of the split characters,
                    // so only digit shorthand can be accepted.
                    if (splitted.Length < 2)
                    {
                        bool digitsOnly = true;
                        
                        foreach (char c in dateString)
                        {
                            if (c < '0' || c > '9')
                            {
                                digitsOnly = false;
                            }
                        }

                        if (digitsOnly)
                        {
                            // Four digits give day and month, e.g. "0512" becomes ["05", "12"],
                            // and the year is filled in below.
                            if (dateString.Length == 4)
                            {
                                splitted = new string[2];
                                splitted[0] = dateString.Substring(0, 2);
                                splitted[1] = dateString.Substring(2);
                            }
                            else if (dateString.Length == 6)
                            {
                                splitted = new string[3];
                                splitted[0] = dateString.Substring(0, 2);
                                splitted[1] = dateString.Substring(2, 2);
                                // A first year digit above '4' selects 19, otherwise 20: "051299"
                                // gives "1999", and "051224" gives "2024".
                                splitted[2] = ((dateString[4] > '4') ? "19" : "20") + dateString.Substring(4);
                            }
                            else if (dateString.Length == 8)
                            {
                                splitted = new string[3];
                                splitted[0] = dateString.Substring(0, 2);
                                splitted[1] = dateString.Substring(2, 2);
                                splitted[2] = dateString.Substring(4);
                            }
                            else
                            {
                                // Any other length, including an empty text, is rejected by the
                                // throw below.
                                digitsOnly = false;
                            }
                        }

                        if (!digitsOnly)
                        {
                            throw new FormatException ( Sprachtools.Translate ( "Es wurde ein ungültiges Datum eingegeben." ) );
                        }
                    }

                    // Drops the empty pieces that come from runs of separators.
                    List<string> splittedList = new List<string>();
                    foreach (string teil in splitted)
                    {
                        if (teil.Trim() != "")
                        {
                            splittedList.Add(teil);
                        }
                    }

                    if (this.Format == DateTimePickerFormat.Custom)
                    {
                        // For month-and-year formats a day "01" is put first. "12/2024" becomes
                        // ["01", "12", "2024"], and for "yyyy/mm" the pieces "2024/12" are
                        // reversed first, giving the same result.
                        if (string.Compare(customFormat, "mm.yyyy", true) == 0 ||
                            string.Compare(customFormat, "mm/yyyy", true) == 0 ||
                            string.Compare(customFormat, "yyyy/mm", true) == 0)
                        {
                            if (string.Compare(customFormat, "yyyy/mm", true) == 0)
                            {
                                splittedList.Reverse();
                            }
                            splittedList.Insert(0, "01");
                        }
                    }

                    splitted = splittedList.ToArray();

                    string[] normalized = new string[5];

                    // At most five pieces are kept; any after the fifth are ignored.
                    for (int i = 0; i < splitted.Length && i < normalized.Length; ++i)
                    {
                        normalized[i] = splitted[i];
                    }
                    // A date without a year gets the current year, e.g. "05.12" is read in the
                    // current year.
                    if (splitted.Length < 3)
                    {
                        normalized[2] = DateTime.Today.Year.ToString() ?? "";
                    }
                    if (splitted.Length < 4)
                    {
                        normalized[3] = "00";
                    }
                    if (splitted.Length < 5)
                    {
                        normalized[4] = "00";
                    }

                    string tempDateString = normalized[0] + dateSeparator + normalized[1];
                    if (splitted.Length > 2)
                    {
                        // With an explicit year whose length differs from the current year's, the
                        // current century digits are prefixed. With the year 2024, "24" becomes
                        // "2024" and "99" becomes "2099", unlike the six-digit shorthand above.
                        string year = Convert.ToString(DateTime.Now.Year);
                        string leadingZeroe = String.Empty;
                        for (int i = 0; i < year.Length - 2; i++)
                            leadingZeroe += year[i];
                        
                        normalized[2] = (normalized[2].Length != year.Length ? leadingZeroe : "") + normalized[2];

                        tempDateString = tempDateString + dateSeparator + normalized[2];
                    }

                    // Only a month typed exactly as "0" becomes "1"; "00" is left as it is.
                    if (normalized[1] != null && normalized[1] == "0")
                        normalized[1] = "1";

                    string newDateString = string.Empty;

                    newDateString = normalized[0] + dateSeparator +
                            normalized[1] + dateSeparator +
                            normalized[2];

                    // Erste Zahl ist der Tag, zweite ist der Monat
                    if (CultureInfo.CurrentCulture == DbTools.CI_fr_FR ||
                        CultureInfo.CurrentCulture.ThreeLetterISOLanguageName == "fra" ||
                        CultureInfo.CurrentCulture == DbTools.CI_es_CO ||
                        CultureInfo.CurrentCulture.ThreeLetterISOLanguageName == "spa" ||
                        CultureInfo.CurrentCulture == DbTools.CI_en_EU ||
                        CultureInfo.CurrentCulture.ThreeLetterISOLanguageName == "eng")
                    {
                        // For these cultures the first two numbers are swapped, so the string is
                        // ordered month, day, year. The CultureInfo checks use ==, which compares
                        // references, and so the language-name checks carry the match for other
                        // culture objects.
                        newDateString = normalized[1] + dateSeparator +
                            normalized[0] + dateSeparator +
                            normalized[2];
                    }

                    DateTime returnDate = DB_Connection.DBStringToDate(newDateString);

                    // The stored time of day is added only when Uhrzeitmöglich is on; otherwise
                    // the result has no time part.
                    if (this.Uhrzeitmöglich)
                    {
                        returnDate = returnDate.Add(this.uhrzeit);
                    }

                    return returnDate;
                }
                catch (Exception ex)
                {
                    // Parse failures leave the getter; FenvitoValue, ShowCalendar and OnValidating
                    // each catch them.
                    throw ex;
                }
            }
            set
            {
                // The formatted text is compared with the current text, so assigning an unchanged
                // date raises no event.
                string newStringValue = value.ToString(customFormat, DateTimeFormatInfo.CurrentInfo);

                if (this.Uhrzeitmöglich)
                {
                    this.Uhrzeit = value.TimeOfDay;
                }

                if (this.textBox.Text != newStringValue)
                {
                    textBox.Text = newStringValue;

                    this.OnAuswahlGeändert();
                }
            }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public FenvitoDate FenvitoValue
        {
            get
            {
                try
                {
                    // Text that cannot be parsed reads as null after the exception is traced, so
                    // callers cannot tell it apart from an empty field.
                    return (textBox.Text == "") ? null : new FenvitoDate(Value);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    Trace.WriteLine(ex.StackTrace);
                    return null;
                }
            }
            set
            {
                DateTimeFormatInfo dtfi = DateTimeFormatInfo.CurrentInfo;
                // Null clears the text, which in textBox_TextChanged raises AuswahlGeändert when
                // allowEmpty is set, and this setter then raises it again.
                string newStringValue = (value == null) ? "" : value.Date.ToString(customFormat, dtfi);
                if (value != null)
                    this.aktuellesDate = value.Date;
                if (Uhrzeitmöglich && value != null)
                { this.Uhrzeit = value.Date.TimeOfDay; }

                if (this.textBox.Text != newStringValue)
                {
                    textBox.Text = newStringValue;
                }

                // Unlike the Value setter, this raises AuswahlGeändert even when the text is
                // unchanged.
                this.OnAuswahlGeändert();
            }
        }

        public void RepairFenvitoDate(FenvitoDate richtigeDate)
        {
            DateTimeFormatInfo dtfi = DateTimeFormatInfo.CurrentInfo;
            CultureInfo CI = CultureInfo.CurrentCulture;

            // Runs on the current value, if there is one, before it is replaced.
            this.FenvitoValue?.updateCustomFormat();
            this.FenvitoValue = richtigeDate;
            // This reparses the text just written, so the date comes back through the same
            // culture-dependent day and month ordering as typed input.
            DateTime dt = this.FenvitoValue.Date;

            string reparierterText = dt.ToString ( this.customFormat, dtfi );
            // CI is compared by reference, so the text is rewritten only when the current culture
            // is that very object.
            if(CI == DbTools.CI_fr_FR)
                textBox.Text = reparierterText;
        }

        /// <summary>
        /// Compares characters 0–1 and 3–4 of both strings, e.g. "05.12.2024" and "12.05.2024" give
        /// true; both strings need at least five characters or Substring throws.
        /// </summary>
        private bool IsMonatUndTageGetausch ( string date1, string date2 )
        {
            string tag1 = date1.Substring ( 0, 2 );
            string monat1 = date1.Substring ( 3, 2 );
            string tag2 = date2.Substring ( 0, 2 );
            string monat2 = date2.Substring ( 3, 2 );

            if ( string.Compare ( tag1, monat2 ) == 0 &&
                 string.Compare ( monat1, tag2 ) == 0 )
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Only Custom affects parsing, where it turns on the month-and-year handling in the Value
        /// getter.
        /// </summary>
        [DefaultValue(DateTimePickerFormat.Short)]
        public DateTimePickerFormat Format
        {
            get {  return this.format; }
            set
            {
                this.format = value;
            }
        }
        public DateTime MaxDate
        {
            get { return maxDate;  }
            set { maxDate = value; }
        }
        public DateTime MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }
        [DefaultValue(true)]
        public bool AllowEmpty
        {
            get { return allowEmpty; }
            set { allowEmpty = value; }
        }
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool LeftAllign
        {
            get { return false; }
        }

        [DefaultValue(false)]
        public bool Protected
        {
            get { return this.isProtected; }
            set 
            {
                // Both inner controls always lose their tab stop, so tabbing reaches only the
                // UserControl itself, and only while it is not protected; OnGotFocus then passes
                // focus on.
                this.isProtected = value;
                this.buChoose.Enabled = !value;
                this.textBox.Protected = value;
                this.buChoose.TabStop = false;
                this.textBox.TabStop = false;
                base.TabStop = !this.isProtected;
            }
        }
        
        [DefaultValue(false)]
        public bool ProtectedSperre
        {
            get { return this.protectableSperre; }
            set { this.protectableSperre = value; }
        }

        public bool Uhrzeitmöglich
        {
            get { return uhrzeitmöglich; }
            set
            {
                // Setting false only clears the flag; the menu is left as it is.
                uhrzeitmöglich = value;
                if (value)
                {
                    textBox.ContextMenuErweitern = true;
                    textBox.ContextMenuHinzufügen();
                    MenuItem uhrzeit = new MenuItem ( Sprachtools.Translate ( "Uhrzeit" ), new EventHandler ( OnUhrzeit ) );
                    textBox.ContextMenu.MenuItems.Add ( uhrzeit );
                }
            }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	    [Browsable(false)]
        public bool TopAllign
        {
            get { return false; }
        }

        [DefaultValue("dd.MM.yyyy")]
        public string CustomFormat
        {
	        get { return this.customFormat; }
	        set 
            {
                // MaxLength follows the format length, e.g. 10 for "dd.MM.yyyy", which also limits
                // how long digit shorthand and separated input can be.
                this.textBox.MaxLength = value.Length;
                this.customFormat = value; 
            }
        }

        [DefaultValue("")]
        public string ProtectedHelperMessage
        {
            get { return this.protectedHelperMessage; }
            set { this.protectedHelperMessage = value; }
        }

        #endregion public Eigenschaften

        #region public Events and Delegates

        /// <summary>
        /// Raised on every text change and after the time dialog closes with OK.
        /// </summary>
        public event System.EventHandler ContentChanged;

        #endregion public Events and Delegates

        #region protected Methoden

        protected void OnAuswahlGeändert()
        {
            if ( this.AuswahlGeändert != null )
            {
                this.AuswahlGeändert(this, EventArgs.Empty);
            }
        }

        #endregion protected Methoden

        #region private Methoden

        private void ShowCalendar()
        {
            // Without braces the try block is the body of this if; a parse error only leaves the
            // previous selection in place.
            if (textBox.Text != "")
            
                try
                {
                    monthCalendar.SelectionStart = Value;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            
            Point point = this.PointToScreen(new Point(0, 0));
            // Clamps the popup into the screen working area. The Max calls come last, so the left
            // and top edges win when the popup is larger than the area. The size used here is the
            // form's size before it is fitted to the calendar below.
            point.X = Math.Min(point.X, Screen.GetWorkingArea(this).Right - form.Width);
            point.X = Math.Max(point.X, Screen.GetWorkingArea(this).Left);
            point.Y = Math.Min(point.Y, Screen.GetWorkingArea(this).Bottom - form.Height);
            point.Y = Math.Max(point.Y, Screen.GetWorkingArea(this).Top);
            form.Location = point;
            form.StartPosition = FormStartPosition.Manual;

            form.Show();
            // The form is sized after Show so that it matches the one-month calendar.
            monthCalendar.CalendarDimensions = new Size ( 1, 1 );
            form.Size = monthCalendar.Size;
        }

        public bool ValidateAndAcceptChanges()
        {
            // Runs the same check as focus validation, including any Validating handlers, so the
            // error icon is set as a side effect.
            System.ComponentModel.CancelEventArgs e = new CancelEventArgs ( );
            OnValidating ( e );
            return !e.Cancel;
        }

        #endregion private Methoden

        #region private Eventhandler

        private void buChoose_Click(object sender, System.EventArgs e)
        {
            // While protected the calendar cannot be opened, either by click or by F3/F4.
            if (this.isProtected)
                return;
            // A visible popup is hidden, so the button toggles the calendar.
            if (form?.Visible == true)
            // Nur verstecken, wenn auch angezeigt
            {
                form.Hide();
                return;
            }

            if (form?.Visible == false)
                this.ShowCalendar ( );
            else
            {
                // The calendar and popup are built only once; MinDate, MaxDate and the preselected
                // date are applied only here and are not updated on later openings.
                this.monthCalendar = new FenvitoMonthCalendar ( );
                monthCalendar.ShowWeekNumbers = true;
                monthCalendar.MaxSelectionCount = 1;
                monthCalendar.KeyDown += new KeyEventHandler(FormKeyPressed);
                monthCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler ( monthCalendar_DateSelected );
                // The upper bound is exclusive here but inclusive for HiddenDate below.
                if (this.FenvitoValue != null && FenvitoValue.Date >= MinDate && FenvitoValue.Date < MaxDate)
                {
                    monthCalendar.SelectionStart = FenvitoValue.Date;
                    monthCalendar.SelectionEnd = FenvitoValue.Date;
                }
                else
                {
                    // Falls das Datum aus Performancegründen nicht geladen wurde
                    if (this.HiddenDate != DateTime.MinValue &&
                        this.HiddenDate >= this.MinDate &&
                        this.HiddenDate <= this.MaxDate)
                    {
                        this.monthCalendar.SelectionStart = this.HiddenDate;
                        this.monthCalendar.SelectionEnd = this.HiddenDate;
                    }
                }

                // MonthCalendar throws ArgumentOutOfRangeException, an ArgumentException, for
                // dates it cannot show or for a MinDate later than MaxDate; in that case its own
                // limit stays in place.
                try
                {
                    monthCalendar.MinDate = this.MinDate;
                }
                catch (ArgumentException)
                {
                }
                try
                {
                    monthCalendar.MaxDate = this.MaxDate;
                }
                catch (ArgumentException)
                {
                }
                form = new Form()
                {
                    FormBorderStyle = FormBorderStyle.None,
                    ShowInTaskbar = false,
                    TopMost = true
                };
                this.form.Controls.Add(monthCalendar);
                // Moving the host form hides the popup, and ownership keeps the popup above its
                // owner.
                this.FindForm().Move += this.Parent_Moving;
                this.FindForm().AddOwnedForm(this.form);
                this.ShowCalendar();
            }
        }
        private void FormKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // Enter accepts the highlighted date as a click would; the handler does not use
                // its arguments.
                this.monthCalendar_DateSelected(null, null);
                return;
            }
            if (e.KeyData == Keys.Escape)
            {
                this.form.Hide();
            }
        }

        void monthCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            form.Hide();
            // With Uhrzeitmöglich the calendar's date is combined with the stored time of day; the
            // Value setter then writes the text and raises AuswahlGeändert if the text changed.
            this.Value = this.Uhrzeitmöglich ? monthCalendar.SelectionStart.Date.Add(this.uhrzeit) : monthCalendar.SelectionStart;

            // Clears any error icon left from earlier input.
            OnValidated(EventArgs.Empty);
        }

        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);
            FenvitoControlHelper.ProtectedHelperMessage(this);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus received by the UserControl is passed to the text box, since the control
            // itself has no input.
            textBox.Focus();
        }
        protected override void OnLeave ( EventArgs e )
        {
            base.OnLeave(e);

            if ( this.form != null )
                form.Hide ( );
        }
        private void OnUhrzeit(object sender, EventArgs e)
        {
            using ( UhrzeitDialog uhrzeitDialog = new UhrzeitDialog ( Uhrzeit ) )
            {
                // The dialog starts with the current Uhrzeit; Cancel leaves it unchanged and
                // raises no event.
                if ( System.Windows.Forms.DialogResult.OK == uhrzeitDialog.ShowDialog ( this ) )
                {
                    Uhrzeit = uhrzeitDialog.Uhrzeit;

                    ContentChanged?.Invoke(this, e);
                    OnAuswahlGeändert();
                }
            }
        }
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            errorProvider.SetError(this, "");
        }
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            base.OnValidating(e);

            String errorMessage = Sprachtools.Translate("Das angegebene Datum ist ungültig");
            // A protected control is never flagged, and validation never cancels.
            if (!isProtected)
            {
                // An empty text is accepted as valid when AllowEmpty is set.
                if (AllowEmpty && textBox.Text.Length == 0)
                {
                    return;
                }

                try
                {
                    // Parses and writes the text back in customFormat, so shorthand such as "0512"
                    // is replaced by the formatted date and AuswahlGeändert is raised.
                    this.Value = this.Value;

                    // ArgumentOutOfRangeException derives from ArgumentException, so this throw
                    // lands in the ArgumentException branch below.
                    if (this.Value < this.MinDate || this.Value > this.MaxDate)
                    {
                        throw new ArgumentOutOfRangeException(null, Sprachtools.Translate("Das Datum muss zwischen {0} und {1} liegen.",
                            new object[2] { this.MinDate.ToShortDateString(), this.MaxDate.ToShortDateString() }));
                    }

                    errorProvider.SetError(this, "");
                }
                catch (FormatException)
                {
                    e.Cancel = true;
                    errorProvider.SetError(this, errorMessage);
                }
                catch (ArgumentException)
                {
                    e.Cancel = true;
                    errorProvider.SetError(this, errorMessage);
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    errorProvider.SetError(this, ex.Message);
                }
            }
        }
        private void Parent_Moving(object sender, EventArgs e)
        {
            if (this.form != null)
                form.Hide ( );
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is used only while the popup is visible; otherwise it goes on to the base
            // handling.
            if (keyData == Keys.Escape)
            {
                if (form?.Visible == true)
                {
                    form.Hide ( );
                    return true;
                }
            }
            // F3 and F4 act like the button, and so they also toggle the calendar.
            if (keyData == Keys.F3 || keyData == Keys.F4)
            {
                buChoose_Click(null, null);
                return true;
            }

            // Enter and Down move on to the next field through Toolkit.Next, and Shift+Enter and
            // Up move back through Toolkit.Prev; they are consumed in each case.
            if (keyData == Keys.Enter || keyData == Keys.Down)
            {
                Toolkit.Next(this);
                return true;
            }
            else if (keyData == (Keys.Shift | Keys.Enter) || keyData == Keys.Up)
            {
                Toolkit.Prev(this);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void textBox_TextChanged(object sender, System.EventArgs e)
        {
            ContentChanged?.Invoke(this, e);
            // AuswahlGeändert is raised here only when the text is cleared; changes made by typing
            // raise only ContentChanged.
            if (textBox.Text.Length == 0 && allowEmpty)
            {
                OnAuswahlGeändert();
            }
        }

        #endregion private Eventhandler

        #region Vom Designer generierter Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the validation errors set by OnValidating and cleared by OnValidated and
        /// DateSelected.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button buChoose;
        /// <summary>
        /// Public, so callers can change the text directly; such text is only parsed when it is
        /// next read or validated.
        /// </summary>
        public FenvitoTextBox textBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buChoose = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBox = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // buChoose
            // 
            this.buChoose.Dock = System.Windows.Forms.DockStyle.Right;
            this.buChoose.Image = global::WindowsControlLibrary.Properties.Resources.Search2;
            this.buChoose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buChoose.Location = new System.Drawing.Point(69, 0);
            this.buChoose.Name = "buChoose";
            this.buChoose.Size = new System.Drawing.Size(19, 21);
            this.buChoose.TabIndex = 1;
            this.buChoose.TabStop = false;
            this.buChoose.Click += new System.EventHandler(this.buChoose_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataMember = "";
            // 
            // textBox
            // 
            this.textBox.BackColor = System.Drawing.SystemColors.Window;
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.MaxLength = 32767;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(69, 21);
            this.textBox.TabIndex = 2;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // FenvitoDatePicker
            // 
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.buChoose);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "FenvitoDatePicker";
            this.Size = new System.Drawing.Size(88, 21);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        #endregion


    }

}
