namespace WindowsControlLibrary
{
    /// <summary>
    /// event arguments needed by label editing event handlers.
    /// </summary>
    public delegate void TreeListViewLabelEditEventHandler(object sender, TreeListViewLabelEditEventArgs e);
 
}
