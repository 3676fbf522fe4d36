using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// The label of the Fenvito forms. With FixedSize it keeps the size it was given and does not
	/// grow with a longer (translated) text.
	/// </summary>
	public class FenvitoLabel : Label
	{
		private bool fixedSize = false;

		[DefaultValue(false)]
		public bool FixedSize
		{
			get { return fixedSize; }
			set
			{
				fixedSize = value;
				if (value)
					AutoSize = false;
			}
		}
	}
}
