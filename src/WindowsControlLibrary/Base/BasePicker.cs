namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The picker base under the name the newer pickers use.
	/// </summary>
	public class BasePicker : WindowsControlLibrary.BasePicker
	{
		public BasePicker()
		{
		}

		public BasePicker(bool allowAlpha) : base(allowAlpha)
		{
		}
	}
}
