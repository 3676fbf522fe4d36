/*
 * A CheckedListBox where one click toggles a check. Each check change is reported through
 * ContentChanged, protection is tied to Enabled, and the configured navigation keys move focus to
 * the previous or next control.
 */
using System;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	public class FenvitoCheckedListBox : CheckedListBox, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl
	{
		private event EventHandler contentChanged;
        private System.ComponentModel.IContainer components;

        public event EventHandler ContentChanged
        {
            add{contentChanged += value;}
            remove{contentChanged -= value;}
        }

        public FenvitoCheckedListBox()
		{
			//
			// Required designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Protected is the inverse of Enabled, so a protected list is also shown disabled and
		/// takes no input.
		/// </summary>
		public bool Protected
		{
			get{return !this.Enabled;}
			set
			{
				this.Enabled = !value;
				//SelectedItem/SelectedIndex wird aus unersichtlichen Gründen nicht gelöscht
				this.SelectedIndex = -1;
			}
		}

		private void OnContentChanged()
		{
			if(contentChanged != null) contentChanged(this, new EventArgs());
		}

		/// <summary>
		/// ItemCheck is raised before the check state is stored, so ContentChanged listeners that
		/// read CheckedItems still see the old state.
		/// </summary>
		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			base.OnItemCheck(ice);
			OnContentChanged();
		}

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Both focus keys are looked up in FenvitoTastenBelegung on every key press. After
            // focus moves, the key still goes to the base handler and is not consumed.
            if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.VorigesControl1))
                Toolkit.Prev(this);
            else if (keyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.NächstesControl1))
                Toolkit.Next(this);
            return base.ProcessCmdKey(ref msg, keyData);
        }

		/// <summary>
		/// Raises Validating directly, without a focus change, and returns false only when a
		/// handler set Cancel.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			System.ComponentModel.CancelEventArgs ee = new System.ComponentModel.CancelEventArgs();
			this.OnValidating(ee);
			return !ee.Cancel;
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
            // FenvitoCheckedListBox
            // 
            this.CheckOnClick = true;
            this.ResumeLayout(false);

        }
	}
}
