using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// The button of the Fenvito forms. A protected button cannot be clicked. ProtectedSperre
	/// keeps the button out of the form-wide switch to read-only (see FenvitoDialogHelper).
	/// </summary>
	public class FenvitoButton : Button, IProtectableControl, IProtectableSperre
	{
		private bool isProtected = false;
		private bool protectedSperre = false;
		private bool returnKeyClick = false;

		[DefaultValue(false)]
		public bool Protected
		{
			get { return isProtected; }
			set
			{
				isProtected = value;
				Enabled = !value;
			}
		}

		[DefaultValue(false)]
		public bool ProtectedSperre
		{
			get { return protectedSperre; }
			set { protectedSperre = value; }
		}

		/// <summary>
		/// When set, the Return key clicks the focused button instead of moving on.
		/// </summary>
		[DefaultValue(false)]
		public bool ReturnKeyClick
		{
			get { return returnKeyClick; }
			set { returnKeyClick = value; }
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (returnKeyClick && keyData == Keys.Return && !isProtected)
			{
				PerformClick();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
