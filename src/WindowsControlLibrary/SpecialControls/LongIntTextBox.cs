/*
 * A text box for 64-bit integers that mirrors the 32-bit integer box. Keys are limited to digits
 * and one minus sign, Value parses and range-checks the text, and validation rewrites the text
 * through Value and Format or cancels with an ErrorProvider message. Unlike that box, the Value
 * setter throws on out-of-range input, and the host is set regardless of the current user.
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
	[DesignerCategory("Form")]
	public class LongIntTextBox:FenvitoTextBox
	{
		private long currentValue;
		private long max;
		private long min;
		private string format;
		private System.ComponentModel.IContainer components;
		private ErrorProvider errorProvider1;

        public Control ErrorProviderHost;

		public LongIntTextBox()
		{
			InitializeComponent();
			// The setters run MaxLengthAnpassen; after both have run, MaxLength is 20, that is 19
			// digits plus a sign.
			MaxValue=Int64.MaxValue;
			MinValue=(Int64.MinValue+1);
            ErrorProviderHost = this;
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

		[DefaultValue(Int64.MaxValue),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long MaxValue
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

		[DefaultValue(Int64.MinValue)]
		public long MinValue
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
		public long Value
		{
			get
			{
				// Parse errors surface as FormatException and range failures as OverflowException.
				// Both reach the caller, and OnValidating turns them into error messages.
				if(Text == "" && AllowEmpty) return 0;
                currentValue = long.Parse(this.Text, NumberStyles.AllowThousands|NumberStyles.AllowLeadingSign);
				if(currentValue>MaxValue || currentValue<MinValue)
				{
					throw new System.OverflowException();
				}
				return currentValue;
			}
			set
			{
				// Unlike the 32-bit box, an out-of-range value throws to the caller instead of
				// only setting the error hint; Text is left unchanged.
				if(value>MaxValue || value<MinValue)
				{
					throw new System.OverflowException();
				}
				currentValue=value;
				Text=currentValue.ToString(format);				
			}
		}

		
		public string Format
		{
			get
			{
				return format;
			}
			set
			{
				// No reformatting happens here; the new format shows on the next Value assignment
				// or validation.
				format=value;
			}
		}
		
		[DefaultValue("")]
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
		/// Computes the widest bound in characters, plus one for a minus sign, at least 1. Math.Abs
		/// would throw for Int64.MinValue, so that bound cannot be set.
		/// </summary>
		private void MaxLengthAnpassen()
		{
			int minLength=(int)Math.Log10(Math.Abs(MinValue))+1;
			int maxLength=(int)Math.Log10(Math.Abs(MaxValue))+1;
			if(MinValue<0)
			{
				minLength++;
			}
			if(MaxValue<0)
			{
				maxLength++;
			}
			MaxLength=Math.Max(Math.Max(minLength,maxLength),1);
		}

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.SelectAll();
        }

		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus (e);
			SelectAll();
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
			NumberFormatInfo numberFormatInfo=CultureInfo.CurrentCulture.NumberFormat;
            
            if (!Char.IsDigit(e.KeyChar))
            {
                // Same filter as the 32-bit box: the culture's negative sign is accepted only once
                // and only when MinValue is negative, and backspace and three other control
                // characters pass.
                if (e.KeyChar.ToString() != numberFormatInfo.NegativeSign || (this.Text.IndexOf(numberFormatInfo.NegativeSign) != -1 || this.MinValue >= 0))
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
					// There is no empty-text guard here. With AllowEmpty, empty text reads as 0,
					// so validation writes 0, formatted, into the box.
					Text=Value.ToString(Format);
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
		
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
