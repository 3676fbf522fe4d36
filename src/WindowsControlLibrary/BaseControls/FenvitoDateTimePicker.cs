namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// How the picker reads a typed date; the forms only set Standard.
	/// </summary>
	public enum DateTimePickerAlgorithm
	{
		Standard
	}

	/// <summary>
	/// The date picker under the name the currency form uses, with the algorithm its designer code sets.
	/// </summary>
	public class FenvitoDateTimePicker : FenvitoDatePicker
	{
		public DateTimePickerAlgorithm Algorithmus { get; set; }

		/// <summary>The designer code sets the alignment flags that the date picker only reads.</summary>
		public new bool LeftAllign { get; set; }

		public new bool TopAllign { get; set; }

		/// <summary>The designer code sets null for "the picker's own format", which is kept then.</summary>
		public new string CustomFormat
		{
			get { return base.CustomFormat; }
			set { if (value != null) base.CustomFormat = value; }
		}
	}
}
