using System;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// A group box that reports when the focus enters or leaves it (ActivatedChanged), so that the
	/// form's Neu/Bearbeiten/Löschen go to the commandable control inside it while it is active.
	/// </summary>
	public class FocusableGroupBox : GroupBox
	{
		private bool activated = false;

		public event EventHandler ActivatedChanged;

		/// <summary>
		/// Raised when the commandable control inside reports a changed state.
		/// </summary>
		public event EventHandler StateChanged;

		public bool Activated
		{
			get { return activated; }
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			SetActivated(true);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			SetActivated(false);
		}

		private void SetActivated(bool value)
		{
			if (activated == value) return;
			activated = value;
			ActivatedChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is ICommandableControl)
				((ICommandableControl)e.Control).StateChanged += Child_StateChanged;
			else if (e.Control is WindowsControlLibrary.ICommandableControl)
				((WindowsControlLibrary.ICommandableControl)e.Control).StateChanged += Child_StateChanged;
		}

		private void Child_StateChanged(object sender, EventArgs e)
		{
			StateChanged?.Invoke(this, e);
		}

		/// <summary>
		/// The first control inside that takes commands. A control of the older kind knows only
		/// Neu, Bearbeiten and Löschen, which have the same values in both enums.
		/// </summary>
		public bool CanExecuteCommand(ControlCommand cmd)
		{
			foreach (Control c in Controls)
			{
				if (c is ICommandableControl)
					return ((ICommandableControl)c).CanExecuteCommand(cmd);
				if (c is WindowsControlLibrary.ICommandableControl)
					return cmd <= ControlCommand.Löschen && ((WindowsControlLibrary.ICommandableControl)c).CanExecuteCommand((WindowsControlLibrary.ControlCommand)(int)cmd);
			}
			return false;
		}

		public void ExecuteCommand(ControlCommand cmd)
		{
			foreach (Control c in Controls)
			{
				if (c is ICommandableControl)
				{
					((ICommandableControl)c).ExecuteCommand(cmd);
					return;
				}
				if (c is WindowsControlLibrary.ICommandableControl)
				{
					if (cmd <= ControlCommand.Löschen)
						((WindowsControlLibrary.ICommandableControl)c).ExecuteCommand((WindowsControlLibrary.ControlCommand)(int)cmd);
					return;
				}
			}
		}
	}
}
