/*
 * Event data that carries a text string alongside a tree node, both exposed as public, writable
 * fields.
 */
using System;

namespace WindowsControlLibrary.SpecialControls
{
    public class TreeViewEditEventArgs : EventArgs
    {
        public string Text;
        public System.Windows.Forms.TreeNode Node;
        public TreeViewEditEventArgs(string mytext, System.Windows.Forms.TreeNode tn)
        {
            Text = mytext;
            Node = tn;
        }
        /// <summary>
        /// Leaves Text and Node null until a caller assigns them.
        /// </summary>
        public TreeViewEditEventArgs()
        { }
    }
}
