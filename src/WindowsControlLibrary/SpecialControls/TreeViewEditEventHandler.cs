/*
 * Delegate type for handlers that receive the sender and a TreeViewEditEventArgs.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary.SpecialControls
{
	public delegate void TreeViewEditEventHandler(object sender, TreeViewEditEventArgs e);
}
