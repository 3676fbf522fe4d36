/*
 * A text box for 32-bit integers bounded by MinValue and MaxValue. Key presses are filtered to
 * digits and a single minus sign, and the Value property parses or formats the text. Leaving the
 * control validates through Value and rewrites the text in the chosen Format, or cancels the focus
 * change on bad or out-of-range input. Errors appear on an ErrorProvider at ErrorProviderHost and
 * are cleared in OnValidated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung.Modul;

namespace WindowsControlLibrary.SpecialControls
{
	[System.ComponentModel.DesignerCategory("Form")]
	public class IntegerTextBox:FenvitoTextBox
	{
		private int currentValue;
		private int max;
		private int min;
		private string format;
		private System.ComponentModel.IContainer components;
		private ErrorProvider errorProvider1;

        public Control ErrorProviderHost;

		public IntegerTextBox()
		{
			InitializeComponent();
			max=Int32.MaxValue;
			// Math.Abs in MaxLengthAnpassen throws OverflowException for Int32.MinValue, so a
			// bound of Int32.MinValue cannot be set. These field writes skip MaxLengthAnpassen, so
			// MaxLength keeps its base default until a bound is set.
			min=Int32.MinValue+1;
			if(User.Current==null) return;
            ErrorProviderHost = this;
		}

        /// <summary>
        /// Right matches the alignment InitializeComponent sets, so the designer does not serialize
        /// it.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Right)]
        public new HorizontalAlignment TextAlign
        {
            get => base.TextAlign;
            set => base.TextAlign = value;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

		private bool allowEmpty=true;

		[DefaultValue(true)]
		public bool AllowEmpty
		{
			set
			{
				allowEmpty=value;
			}
			get
			{
				return allowEmpty;
			}
		}

		[DefaultValue(Int32.MaxValue),Browsable(true)]
		public int MaxValue
		{
			get
			{
                return max;
			}
			set
			{ 
				max=value;
				MaxLengthAnpassen();
			}
		}

		[DefaultValue(Int32.MinValue+1),Browsable(true)]
		public int MinValue
		{
			get
			{
                return min;
			}
			set
			{
				min=value;
				MaxLengthAnpassen();
			}
		}


		[DefaultValue(0)]
		public int Value
		{
			get
			{
				try
				{
					// Empty text reads as 0 only when AllowEmpty is set; otherwise Int32.Parse
					// throws FormatException, which this getter does not catch.
					if(Text == "" && AllowEmpty)
					{
						return 0;
					}
					currentValue=Int32.Parse(Text,NumberStyles.AllowLeadingSign|NumberStyles.AllowThousands);
					if(currentValue>max || currentValue<min)
					{
						throw new OverflowException();
					}
					return currentValue;
				}
				catch(OverflowException)
				{
                    // An out-of-range value sets the hint and is rethrown, so OnValidating
                    // sees the overflow from here.
                    this.errorProvider1.SetError(this.ErrorProviderHost, Sprachtools.Translate("Der Wert war zu klein oder zu groß. Gültige Werte müssen im Bereich {0} bis {1} liegen.", this.min, this.max));
					throw;
				}
			}
			set
			{
				try
				{
					// An out-of-range value is not stored: the text stays as it was and only the
					// error hint is set.
					if(value>max || value<min)
					{
						throw new OverflowException();
					}
					currentValue=value;
					Text=currentValue.ToString(format);
				}
				catch(OverflowException)
				{
                    this.errorProvider1.SetError(this.ErrorProviderHost, Sprachtools.Translate("Der Wert war zu klein oder zu groß. Gültige Werte müssen im Bereich {0} bis {1} liegen.", this.min, this.max));
				}				
			}
		}

		[DefaultValue(null)]
		public string Format
		{
			get
			{
				return format;
			}
			set
			{
				if(format!=value)
				{
					format=value;
					if(Text!="")
					{
						// Reads the current text and writes it back, so existing text is shown in
						// the new format at once.
						Value=Value;
					}
				}
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text=value;
			}
		}		
		
		/// <summary>
		/// Sets MaxLength to the widest bound in characters, counting one for a minus sign. For
		/// example, min -999 and max 50000 give 4 and 5, so MaxLength is 5.
		/// </summary>
		private void MaxLengthAnpassen()
		{
			int minLength=(int)Math.Log10(Math.Abs(min))+1;
			int maxLength=(int)Math.Log10(Math.Abs(max))+1;
			if(min<0)
			{
				minLength++;
			}
			if(max<0)
			{
				maxLength++;
			}
			MaxLength=Math.Max(Math.Max(minLength,maxLength),1);
		}
		
		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter (e);
			SelectAll();
		}
		

		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus (e);
			SelectAll();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
            NumberFormatInfo info = CultureInfo.CurrentCulture.NumberFormat;
			if (!Char.IsDigit(e.KeyChar))
			{
                // A non-digit is dropped unless it is the culture's negative sign while the text
                // has none and MinValue is below zero, or it is backspace or one of three other
                // control characters.
                if (e.KeyChar.ToString() != info.NegativeSign || (this.Text.IndexOf(info.NegativeSign) != -1 || this.MinValue >= 0))
                {
                    if (((e.KeyChar != '\b') && (e.KeyChar != 24)) && ((e.KeyChar != '\x0003') && (e.KeyChar != '\x0016')))
                    {
                        e.Handled = true;
                    }
                }
            }
		}

		protected override void OnValidated(EventArgs e)
		{
			base.OnValidated (e);
            this.errorProvider1.SetError(this.ErrorProviderHost, "");
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			if(Protected==false)
			{
				try
				{
					// Rewriting Text normalizes the entry. For example, "1234" with format "N0" in
					// an English culture becomes "1,234", which Value can parse again because
					// AllowThousands is set.
					if(!((Text == "") && AllowEmpty))
					{
						Text=Value.ToString(Format);
					}
				}
				catch(FormatException)
				{
					e.Cancel=true;
                    this.errorProvider1.SetError(this.ErrorProviderHost, Sprachtools.Translate("Es wurde ein ungültiger Wert eingegeben. Gültige Werte müssen im Bereich {0} bis {1} liegen.", this.min, this.max));
				}
				catch(OverflowException)
				{
					e.Cancel=true;
                    this.errorProvider1.SetError(this.ErrorProviderHost, Sprachtools.Translate("Der Wert war zu klein oder zu groß. Gültige Werte müssen im Bereich {0} bis {1} liegen.", this.min, this.max));
				}
			}			
			base.OnValidating (e);
		}
		
		#region Vom Komponenten-Designer generierter Code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

	}
}
