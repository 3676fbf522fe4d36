namespace WindowsControlLibrary
{
	/// <summary>
	/// The group box under the flat name, with the commands of the older forms.
	/// </summary>
	public class FocusableGroupBox : BaseControls.FocusableGroupBox
	{
		public bool CanExecuteCommand(ControlCommand cmd)
		{
			return CanExecuteCommand((BaseControls.ControlCommand)(int)cmd);
		}

		public void ExecuteCommand(ControlCommand cmd)
		{
			ExecuteCommand((BaseControls.ControlCommand)(int)cmd);
		}
	}
}
