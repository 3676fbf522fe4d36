namespace WindowsControlLibrary.Interfaces
{
    /// <summary>
    /// Suchmodus für Archivsuche
    /// </summary>
    public enum eArchivSuche
    {
        /// <summary>
        /// OHNE leaves archived entries out, MIT includes them, NUR shows only archived ones.
        /// </summary>
        OHNE,
        MIT,
        NUR
    };
}
