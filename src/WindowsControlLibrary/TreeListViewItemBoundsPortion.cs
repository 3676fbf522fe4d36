using System;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Flags telling which portion of the item.
    /// </summary>
    [Serializable]
    public enum TreeListViewItemBoundsPortion
    {
        /// <summary>
        /// Label is 2 and ItemOnly is 3, which is not declaration order. Code that relies on the
        /// numbers needs these explicit values.
        /// </summary>
        Entire,
        Icon,
        ItemOnly = 3,
        Label = 2,
        PlusMinus = 4
    }
}
