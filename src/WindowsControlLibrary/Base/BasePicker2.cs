namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The picker base of the newer pickers (UserPicker): BasePicker, with the ID of the picked
	/// record kept in datensatzID.
	/// </summary>
	public class BasePicker2 : WindowsControlLibrary.BasePicker
	{
		protected int datensatzID;

		public BasePicker2(bool allowAlpha) : base(allowAlpha)
		{
		}

		/// <summary>Clears the shown number and name.</summary>
		public void Empty()
		{
			tbCode.Text = "";
			tbBezeichnung.Text = "";
		}
	}
}
