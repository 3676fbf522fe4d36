using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary
{
	/// <summary>
	/// The combo box of the Fenvito forms: it can be switched read-only (Protected), reports user
	/// changes through ContentChanged and, loaded with Laden, lists the rows of a table with their
	/// IDs (SelectedID). Items may also be EnumWrapper values, whose ID SelectedID gives.
	/// </summary>
	public partial class FenvitoComboBox : ComboBox, IFenvitoControl, IProtectableControl, IProtectableSperre, IContentchangeableControl, IProtectedHelperMessageEnabled, IValidatableControl
	{
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONDBLCLK = 0x0203;

		private bool isProtected = false;
		private bool protectableSperre = false;
		private string protectedHelperMessage = "";
		private bool fireDirtyOn = true;
		private bool laden = false;

		/// <summary>
		/// The selected index when the list was last opened; -2 while it is closed.
		/// </summary>
		protected int openIdx = -2;

		public event EventHandler ContentChanged;

		public FenvitoComboBox()
		{
			TextChanged += FireDirty;
			// Windows changes the text of a DropDownList with its selection (TextChanged); Mono doesn't.
			if (Type.GetType("Mono.Runtime") != null)
				SelectedIndexChanged += (s, e) => { if (DropDownStyle == ComboBoxStyle.DropDownList) FireDirty(s, e); };
		}

		private void FireDirty(object sender, EventArgs e)
		{
			// Loading the list is no change by the user.
			if (!isProtected && fireDirtyOn && !laden)
				ContentChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// False while the content is set by the program, so that it does not count as a change.
		/// </summary>
		[DefaultValue(true)]
		public bool FireDirtyOn
		{
			get { return fireDirtyOn; }
			set { fireDirtyOn = value; }
		}

		[DefaultValue(false)]
		public bool Protected
		{
			get { return isProtected; }
			set
			{
				// Locked records stay read-only, as with FenvitoTextBox.
				if (protectableSperre) value = true;
				isProtected = value;
				TabStop = !value;
				BackColor = value ? FenvitoColors.ProtectedBackColor : FenvitoColors.DefaultBackColor;
				ForeColor = value ? FenvitoColors.ProtectedFontColor : FenvitoColors.DefaultFontColor;
			}
		}

		[DefaultValue(false)]
		public bool ProtectedSperre
		{
			get { return protectableSperre; }
			set { protectableSperre = value; }
		}

		[DefaultValue("")]
		public string ProtectedHelperMessage
		{
			get { return protectedHelperMessage; }
			set { protectedHelperMessage = value; }
		}

		/// <summary>
		/// The ID of the selected row (or EnumWrapper); -1 when nothing is selected. Setting an ID
		/// that is not in the list clears the selection.
		/// </summary>
		[DefaultValue(0)]
		public int SelectedID
		{
			get { return ItemID(SelectedItem); }
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					if (ItemID(Items[i]) == value)
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}

		private static int ItemID(object item)
		{
			if (item is EnumWrapper4DataSource)
				return (int)((EnumWrapper4DataSource)item).ValueMember;
			if (item is EnumWrapper)
				return ((EnumWrapper)item).ID;
			return -1;
		}

		public bool ValidateAndAcceptChanges()
		{
			CancelEventArgs cea = new CancelEventArgs();
			OnValidating(cea);
			return !cea.Cancel;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			FenvitoControlHelper.ProtectedHelperMessage(this);
		}

		protected override void OnDropDown(EventArgs e)
		{
			openIdx = SelectedIndex;
			base.OnDropDown(e);
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			openIdx = -2;
			base.OnDropDownClosed(e);
		}

		protected override void WndProc(ref Message m)
		{
			// A protected box does not open its list.
			if (isProtected && (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK))
				return;
			base.WndProc(ref m);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// A protected box ignores the keys that change the selection; Tab still moves on.
			if (isProtected && (keyData & Keys.KeyCode) != Keys.Tab)
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (isProtected)
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}
	}
}
