namespace WindowsControlLibrary
{
    /// <summary>
    /// Aufzählung zur Festlegung der zudem ListViewItem_ItemActivate
    /// auszuführenden Aktionen
    /// </summary>
    public enum ItemActivateAktion
    {
        /// <summary>
        /// keine zusätzliche Aktion
        /// </summary>
        Keine, 

        /// <summary>
        /// Methode InitializeForm_Beim... wird aufgerufen.
        /// </summary>
        Beabeiten
    }
}
