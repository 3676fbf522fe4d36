using System;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls
{
	/// <summary>
	/// A one-line list box that shows one value of an EnumWrapper type like a label; the user
	/// picks another value with the arrow keys or the wheel, unless the box is protected.
	/// </summary>
	public class FenvitoListBoxLabel : ListBox
	{
		private bool isProtected;
		private int gesperrterIndex = -1;

		/// <summary>
		/// Fills the box with the values of the EnumWrapper subclass T.
		/// </summary>
		public void Itemssetzen(Type T)
		{
			Items.Clear();
			foreach (EnumWrapper e in EnumWrapper.GetValues(T))
				Items.Add(e);
		}

		/// <summary>
		/// Shows the value with the ID; an unknown ID clears the selection.
		/// </summary>
		public void ItemSelektieren(int ID)
		{
			int index = -1;
			for (int i = 0; i < Items.Count; i++)
				if (((EnumWrapper)Items[i]).ID == ID) index = i;
			gesperrterIndex = index;
			SelectedIndex = index;
		}

		public EnumWrapper SelektiertesItem
		{
			get { return SelectedItem as EnumWrapper; }
		}

		public bool Protected
		{
			get { return isProtected; }
			set
			{
				isProtected = value;
				gesperrterIndex = SelectedIndex;
			}
		}

		public bool Rechtsbündig
		{
			get { return RightToLeft == RightToLeft.Yes; }
			set { RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// A protected box keeps its value: a change by the user is taken back.
			if (isProtected && SelectedIndex != gesperrterIndex)
			{
				SelectedIndex = gesperrterIndex;
				return;
			}
			gesperrterIndex = SelectedIndex;
			base.OnSelectedIndexChanged(e);
		}
	}
}
