/*
 * Adds two wrappers that pass this list view's window handle to native user32 calls, one scrolling
 * by x and y.
 */
using System.Windows.Forms;


namespace WindowsControlLibrary.Varianten
{
	public class OptionenListView : BaseControls.ListViewControl.FenvitoListView
	{
		public OptionenListView()
		{
		}

		public void Scroll(int x, int y)
		{
			APIs.APIsUser32.SendMessage(Handle, 0x1014, x, y);
		}

		public void ShowScrollBar()
		{
			APIs.APIsUser32.ShowScrollBar(Handle, 0, false);
		}
	}
}
