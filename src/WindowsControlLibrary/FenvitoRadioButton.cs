using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// RadioButton that can be locked read-only like FenvitoCheckBox and reports changes through
	/// ContentChanged. A protected button shows the protected background colour.
	/// </summary>
	public class FenvitoRadioButton : RadioButton, IProtectableControl, IContentchangeableControl
	{
		private static Color protectedBackColor = Color.Empty;
		private bool isProtected = false;
		private Color originalBackColor;

		public event EventHandler ContentChanged;

		public FenvitoRadioButton()
		{
			CheckedChanged += (s, e) => ContentChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Takes the protected colour from FenvitoColors again after the colour set changed.
		/// </summary>
		public static void ResetColors()
		{
			protectedBackColor = Color.Empty;
		}

		[DefaultValue(false)]
		public bool Protected
		{
			get { return isProtected; }
			set
			{
				if (isProtected == value) return;
				isProtected = value;
				TabStop = !value;
				if (value)
				{
					originalBackColor = BackColor;
					if (protectedBackColor.IsEmpty)
						protectedBackColor = FenvitoColors.ProtectedBackColor;
					BackColor = protectedBackColor;
				}
				else
					BackColor = originalBackColor;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// While protected, clicks do not change the check state.
			if (!isProtected)
				base.OnClick(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (isProtected)
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
