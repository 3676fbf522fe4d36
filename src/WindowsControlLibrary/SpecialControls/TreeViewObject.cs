/*
 * Plain data holder for ITreeViewObject with a label, left, right and root values, a record id, a
 * structure type and two type ids. The Left, Right, Root, TypID and UnterTypID setters ignore 0,
 * so once any of them holds a nonzero value it can never be reset to 0. The other properties
 * assign directly.
 */
using WindowsControlLibrary.Strukturen;

namespace WindowsControlLibrary.SpecialControls
{
	/// <summary>
	/// Summary description for TreeViewObject.
	/// </summary>
	public class TreeViewObject: ITreeViewObject
	{
		private string bezeichnung;
		private int rightValue;
		private int leftValue;
		private int rootValue;
		private int datensatzID;
		private StrukturTyp strukturTyp;
		private int typID;
		private int untertypID;

		public TreeViewObject()
		{}


		public string Bezeichnung
		{
			get{return bezeichnung;}
			set{bezeichnung=value;}
		}

		/// <summary>
		/// Assigning 0 leaves the previous value unchanged. The same holds for LeftValue,
		/// RootValue, TypID and UnterTypID.
		/// </summary>
		public int RightValue
		{
			get{return rightValue;}
			set
			{
				if(value!=0)
				{
					rightValue = value;
				}
			}
		}

		public int LeftValue
		{
			get{return leftValue;}
			set
			{
				if(value!=0)
				{
					leftValue = value;
				}
			}
		}

		public int RootValue
		{
			get{return rootValue;}
			set
			{
				if(value!=0)
				{
					rootValue = value;
				}
			}
		}

		public int DatensatzID
		{
			get{return datensatzID;}
			set{datensatzID=value;}
		}

		public StrukturTyp StrukturTyp
		{
			get{return this.strukturTyp;}
			set{this.strukturTyp=value;}
		}

		public int TypID
		{
			get{return typID;}
			set
			{
				if(value!=0)
				{
					typID=value;
				}
			}
		}
		public int UnterTypID
		{
			get{return untertypID;}
			set
			{
				if(value!=0)
				{
					untertypID=value;
				}
			}
		}
	}
}
