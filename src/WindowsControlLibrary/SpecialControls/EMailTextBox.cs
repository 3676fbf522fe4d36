/*
 * A text box for e-mail addresses that checks its trimmed text when focus leaves it. If
 * EMailAdresse.CheckValidAddress reports a problem, it cancels the focus change and shows a
 * translated message on an ErrorProvider. The message is cleared again after a validation that
 * succeeds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using WindowsControlLibrary.SmtpMail;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung.Modul;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.SpecialControls
{
	public class EMailTextBox : FenvitoTextBox
	{
		private System.ComponentModel.IContainer components;
		private ErrorProvider errorProvider1;

        /// <summary>
        /// Control the error icon is attached to. It stays null when User.Current is null, and then
        /// no message is set or cleared.
        /// </summary>
        public Control ErrorProviderHost;

		public EMailTextBox()
		{
			InitializeComponent();
			if(User.Current==null) return;
            ErrorProviderHost = this;

			// Matches the DefaultValue(100) on MaxLength, so the designer treats 100 as unchanged.
			MaxLength=100;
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

		[DefaultValue(100)]
		public override int MaxLength
		{
			get
			{
				return base.MaxLength;
			}
			set
			{ 
				base.MaxLength=value;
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


		protected override void OnValidated(EventArgs e)
		{
			base.OnValidated (e);
            if(this.ErrorProviderHost!=null)
                this.errorProvider1.SetError(this.ErrorProviderHost, "");
		}





		protected override void OnValidating(CancelEventArgs e)
		{
			if(Protected==false)
			{
				string checkEMail=Text.Trim();
				if(String.IsNullOrEmpty(checkEMail)==false)
				{
					// A non-empty result counts as invalid and is inserted as {0} into the
					// message; empty input is never checked.
					string result=EMailAdresse.CheckValidAddress(checkEMail);
					if(String.IsNullOrEmpty(result)==false)
					{
						e.Cancel=true;
						if(this.ErrorProviderHost!=null)
							this.errorProvider1.SetError(this.ErrorProviderHost, Sprachtools.Translate("Die Adresse [{0}] scheint ungültig zu sein.",result));
					}
				}
			}
			base.OnValidating (e);
		}
		


		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// errorProvider1 was created inside components, so disposing the container also disposes
		/// it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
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
		#endregion
	}


}
