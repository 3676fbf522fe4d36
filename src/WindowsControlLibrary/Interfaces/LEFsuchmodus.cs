namespace WindowsControlLibrary.Interfaces
{
    /// <summary>
    /// Filter for listing LEs by whether staff are scheduled.
    /// </summary>
    public enum LEFsuchmodus
    {
        /// <summary>
        /// Alle LEs anzeigen.
        /// </summary>
        ALLE,
        /// <summary>
        /// Nur LEs anzeigen, die Mitarbeiter eingeplant haben.
        /// </summary>
        EINGEPLANTE,
        /// <summary>
        /// Nur LEs anzeigen, die noch keinen Mitarbeiter eingeplant haben.
        /// </summary>
        NICHT_EINGEPLANTE
    };
}
