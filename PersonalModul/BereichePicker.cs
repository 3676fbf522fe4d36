using WindowsControlLibrary;
using WindowsControlLibrary.Interfaces;

namespace Unternehmensstruktur
{
	/// <summary>
	/// Picks an area of the company structure (table bereiche). The user administration swaps it in
	/// for its department text box.
	/// </summary>
	public class BereichePicker : FenvitoComboBox, IBereichsPicker
	{
		public BereichePicker()
		{
			Laden("aBez", "BereicheID", "bereiche", null, true);
		}

		public int BereichsID
		{
			get { return SelectedID; }
			set { SelectedID = value; }
		}
	}
}
