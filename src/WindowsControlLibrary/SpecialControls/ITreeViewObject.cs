/*
 * Contract for a tree entry with a settable Bezeichnung, the integers LeftValue, RightValue and
 * RootValue, and record and type ids.
 */
namespace WindowsControlLibrary.SpecialControls
{
	public interface ITreeViewObject
	{
		string Bezeichnung
		{
			get;
			set;
		}

		int LeftValue
		{
			get;
			set;
		}

		int RightValue
		{
			get;
			set;
		}

		int RootValue
		{
			get;
			set;
		}

		int DatensatzID
		{
			get;
			set;
		}

		int TypID
		{
			get;
			set;
		}

		int UnterTypID
		{
			get;
			set;
		}
	}
}
