namespace WindowsControlLibrary
{
    /// <summary>
    /// event arguments signaling collapse and expand aktions
    /// </summary>
    public delegate void TreeListViewCancelEventHandler(object sender, TreeListViewCancelEventArgs e);
}
