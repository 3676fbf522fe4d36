using System;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Event delegates for TreeListView.
    /// </summary>
    public delegate void TreeListViewEventHandler(object sender, TreeListViewEventArgs e);
    public delegate void TreeListViewBeforeLabelEditEventHandler(object sender, TreeListViewBeforeLabelEditEventArgs e);

    /// <summary>
    /// definitions telling which actions trigger the NodeExpanding event.
    /// </summary>
    [Serializable]
    public enum TreeListViewAction
    {
        /// <summary>
        /// the NodeExpanding event is triggered because the user pressed [+], [-], [left], or [right].
        /// </summary>
        ByKeyboard,
        /// <summary>
        /// the NodeExpanding event is triggered by a mouse click in the [+] area
        /// </summary>
        ByMouse,
        /// <summary>
        /// the NodeExpanding event is triggered to collapse the subitems.
        /// </summary>
        Collapse,
        /// <summary>
        /// the NodeExpanding event is triggered to expand the subitems.
        /// </summary>
        Expand,
        /// <summary>
        /// the NodeExpanding event is triggered for unknown reasons.
        /// </summary>
        Unknown
    }
    /// <summary>
    /// flags telling how to detect a mouse double click.
    /// </summary>
    [Serializable]
    public enum TreeListViewExpandMethod
    {
        /// <summary>
        /// expand an item when the user double clicks the hot icon.
        /// </summary>
        IconDbleClick,
        /// <summary>
        /// expand an item when the user double clicks anywhere on the item.
        /// </summary>
        EntireItemDbleClick,
        /// <summary>
        /// expand an item when the user double clicks the hot icon, the item icon or the item label.
        /// </summary>
        ItemOnlyDbleClick,
        /// <summary>
        /// do not support node expanding by double clicks.
        /// </summary>
        None
    }
    /// <summary>
    /// Simple checks only one item. Recursive also affects child and parent items, following
    /// CheckDirection.
    /// </summary>
    [Serializable]
    public enum CheckBoxesTypes
    {
        None,
        Simple,
        Recursive
    }
    /// <summary>
    /// This is marked Flags, but with implicit values 0, 1, 2, 3. That makes All equal to Upwards |
    /// Downwards.
    /// </summary>
    [Serializable]
    [Flags]
    enum CheckDirection { None, Upwards, Downwards, All };
}
