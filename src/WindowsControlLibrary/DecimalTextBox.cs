/*
 * A text box for decimal numbers that keeps Value and Text in step through a numeric format
 * string. Typing is filtered key by key in OnKeyPress, and each text change is checked in
 * OnTextChanged against the range and the number of decimal places, with problems shown through an
 * ErrorProvider. On leaving the control, OnValidating turns on the exception flag, reads Value so
 * that range and zero rules throw, and on success rewrites Text in the canonical format. On
 * failure it cancels validation and shows the message. Changing MinValue, MaxValue or Format
 * recalculates MaxLength from the widest formatted bound.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
    [DesignerCategory("Form")]
    public class DecimalTextBox : FenvitoTextBox
    {
        /// <summary>
        /// With these bounds and "n2", in a culture with one-character separators, min formats as
        /// "-999,999,999,999.00", so MaxLength becomes 19.
        /// </summary>
        decimal max = 999999999999.0M, min = -999999999999.0M;
        string format = "n2";
        decimal currentValue;
        bool allowEmpty = true;
        bool allowZero = true;
        /// <summary>
        /// Only while this is true does the Value getter throw for zero or out-of-range values.
        /// OnValidating sets it and resets it in finally, so reads from other code just return the
        /// number.
        /// </summary>
        bool bEnableException = false;
        /// <summary>
        /// When true, a mouse click selects the whole text; focus and Enter select all regardless.
        /// </summary>
        public bool SelectContentOnClick = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ErrorProvider errorProvider1;

        public DecimalTextBox()
        {
            InitializeComponent();
            UpdateMaxLength();
        }

        private void UpdateMaxLength()
        {
            // Group separators count toward the limit, so a typed number with no separators has
            // room for more digits than the formatted one shows.
            this.MaxLength = Math.Max(max.ToString(format).Length, min.ToString(format).Length);
        }
        [DefaultValue(true)]
        public bool AllowEmpty
        {
            get
            {
                return allowEmpty;
            }
            set
            {
                allowEmpty = value;
            }
        }

        [DefaultValue(true)]
        public bool AllowZero
        {
            get
            {
                return allowZero;
            }
            set
            {
                allowZero = value;
            }
        }

        public decimal MaxValue
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
                UpdateMaxLength();
            }
        }

        public decimal MinValue
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
                UpdateMaxLength();
            }
        }

        /// <summary>
        /// Reads the digit count after the format's first character. "n2" gives 1 / 10 / 10 = 0.01.
        /// A format with no parsable count, such as "n", throws inside the try, and 1 is returned.
        /// </summary>
        public decimal GetMinPositiveValue()
        {
            decimal IntermediateValue = 1;
            try
            {
                int intermediates = int.Parse(format.Substring(1));
                for (int C = 0; C < intermediates; C++)
                {
                    IntermediateValue = IntermediateValue / 10;
                }
            }
            catch
            { };
            return IntermediateValue;
        }

        [DefaultValue(0)]
        public decimal Value
        {
            get
            {
                // Empty text reads as 0 only when both empty and zero are allowed. Otherwise
                // decimal.Parse("") throws FormatException, which OnValidating reports.
                if (Text == "" && AllowEmpty && AllowZero)
                    return 0;

                // In the designer the stored value is returned without parsing the text.
                if (this.DesignMode)
                    return currentValue;

                // NumberStyles.Currency accepts the current culture's currency symbol, group
                // separators, sign and parentheses as well as plain digits.
                currentValue = decimal.Parse(Text, NumberStyles.Currency);
                if (currentValue == 0 && !AllowZero && bEnableException)
                    throw new OverflowException(
                        Sprachtools.Translate("Der eingegebene Wert darf nicht 0 sein."));

                // Without the exception flag, an out-of-range number is still returned as parsed.
                if (currentValue > this.max || currentValue < this.min)
                {
                    if (bEnableException)
                        throw new OverflowException(
                        Sprachtools.Translate("Der eingegebene Wert muss zwischen {0} und {1} liegen.", this.min, this.max));
                }
                return currentValue;
            }
            set
            {
                currentValue = value;
                // Setting Text runs OnTextChanged, so the formatted value is checked like typed
                // input.
                Text = currentValue.ToString(format);
            }
        }

        [DefaultValue("n2")]
        public string Format
        {
            get
            {
                return format;
            }
            set
            {
                if (format != value)
                {
                    format = value;
                    if (Text != "")
                    {
                        // Reading Value parses the text made with the old format; writing it back
                        // reformats, so "1.50" under "n2" becomes "1.500" after switching to "n3".
                        Value = Value;
                    }
                    UpdateMaxLength();
                }
            }
        }
        /// <summary>
        /// Errors leave before base.OnTextChanged, so TextChanged subscribers only hear about text
        /// that parses and passes these checks.
        /// </summary>
        override protected void OnTextChanged(EventArgs e)
        {
            if (Text != "")
            {
                try
                {
                    decimal meinWert = decimal.Parse(Text, NumberStyles.Currency);

                    if (meinWert < this.min)
                    {
                        // falls die Ziffer nicht gültig ist, Error-Message anzeigen
                        errorProvider1.SetError(this, Sprachtools.Translate("Der Wert ist zu klein. Minimum: {0}", min));
                        return;
                    }
                    if (meinWert > this.max)
                    {
                        errorProvider1.SetError(this, Sprachtools.Translate("Der Wert ist zu groß. Maximum: {0}", max));
                        return;
                    }        
                    // # Abfrage der Nachkommastellen                    
                    decimal controllwert = 0.3333333333333333333333333333m;
                    string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    int controlint = controllwert.ToString(this.Format).Length - controllwert.ToString(this.Format).IndexOf(decimalSeparator) - 1;

                    // If plain ToString is longer than the formatted string, digits were lost to
                    // rounding. For example, "1.234" under "n2" becomes "1.23", 5 > 4, so an
                    // error. Trailing zeros count too: "1.500" keeps its scale and fails the same
                    // way. Skipped when Protected is true.
                    if ((meinWert.ToString().Length > meinWert.ToString(this.Format).Length) && !Protected)
                    {
                        errorProvider1.SetError(this, Sprachtools.Translate("Es sind nur {0} Nachkommastellen möglich.", controlint));
                        return;
                    }
                }
                // falls die Ziffer nicht gültig ist, Error-Message anzeigen
                catch (FormatException)
                {
                    errorProvider1.SetError(this, Sprachtools.Translate("Es wurde ein ungültiger Wert eingegeben."));
                    return;
                }
            }
            // Reached only for empty or valid text, so any earlier error message is cleared here.
            errorProvider1.SetError(this, "");
            base.OnTextChanged(e);
        }

        private string FormatValue(decimal value)
        {
            return currentValue.ToString(format);
        }

        override protected void OnValidating(CancelEventArgs e)
        {
            if (!this.Protected)
            {
                try
                {

                    // falls der Wert nicht in Ordnung ist, gibt es hier eine Exception
                    bEnableException = true;
                    // Reading Value can throw here; on success the text is rewritten in the
                    // canonical format, e.g. "1234,5" becomes "1.234,50" under a German culture.
                    Text = Value.ToString(Format);
                }
                catch (FormatException Fex)
                {
                    // Cancelling keeps focus in the control until the value is corrected.
                    e.Cancel = true;
                    this.errorProvider1.SetError(this, Fex.Message);
                }
                catch (OverflowException Fex)
                {
                    e.Cancel = true;
                    this.errorProvider1.SetError(this, Fex.Message);
                }
                finally
                {
                    bEnableException = false;
                }
            }

            base.OnValidating(e);
        }

        override protected void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            errorProvider1.SetError(this, "");
        }

        /// <summary>
        /// Clears both the text and the stored value, so design-mode reads of Value also return 0.
        /// </summary>
        public void Empty()
        {
            this.Text = "";
            this.currentValue = 0.00M;
        }

        /// <summary>
        /// A key is rejected unless it is a digit; the culture's negative sign while none is
        /// present and MinValue is below zero; the currency decimal separator while none is present
        /// or the existing one is inside the selection; or one of the four listed control
        /// characters.
        /// </summary>
        override protected void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            NumberFormatInfo Format = CultureInfo.CurrentCulture.NumberFormat;

            // wenn sein Zeichen keine Ziffer ist....
            if (!Char.IsDigit(e.KeyChar))
            {
                // ...und es auch nicht das Minus-Zeichen ist...  
                if ((e.KeyChar.ToString() != Format.NegativeSign) ||
                    Text.IndexOf(Format.NegativeSign) != -1 ||
                    MinValue >= 0)
                {
                    // ...und es auch nicht der Dezimaltrenner ist...
                    if ((e.KeyChar.ToString() !=
                        Format.CurrencyDecimalSeparator) || (Text.IndexOf(Format.CurrencyDecimalSeparator) != -1 && !CommaIsSelected()))
                    {
                        // ...dann ist das Zeichen auch nicht meins
                        if ((e.KeyChar != (char)8) &&
                            (e.KeyChar != (char)24) && (e.KeyChar != (char)3) && (e.KeyChar != (char)22))
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        private bool CommaIsSelected()
        {
            NumberFormatInfo Format = CultureInfo.CurrentCulture.NumberFormat;
            // True when the selection covers the separator. For "12.5" with the separator at 2,
            // start 1 and length 2 cover indexes 1 to 2, so it is true, and a typed separator may
            // replace it.
            return !(SelectionStart > Text.IndexOf(Format.CurrencyDecimalSeparator) ||
              SelectionStart - 1 + SelectionLength < Text.IndexOf(Format.CurrencyDecimalSeparator));
        }

        override protected void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
        /// <summary>
        /// The default of Right matches the alignment set in InitializeComponent.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Right)]
        public new HorizontalAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        /// <summary>
        /// Hidden from designer serialization; the text is produced from Value and Format.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Hidden because UpdateMaxLength computes it from the bounds and the format.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
            set
            {
                base.MaxLength = value;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Selecting all on focus lets typing replace the whole number.
            this.SelectAll();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.SelectAll();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (SelectContentOnClick)
            {
                this.SelectAll();
            }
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
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
