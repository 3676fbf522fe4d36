namespace WindowsControlLibrary
{
    /// <summary>
    /// gemeinsames Interface für alle Picker- und (Text)boxen bzw. Fenvito- und FenvitoTextBox
    /// </summary>
    public interface IBasePicker
    {
        /// <summary>
        /// The common ID accessor shared by all pickers.
        /// </summary>
        int DatensatzID { get; set; }
        string Bezeichnung { get; }
    } 
}
