namespace WindowsControlLibrary
{
    /// <summary>
    /// Interface um Eingabevalidierungen für die Windows Forms anzubinden
    /// </summary>
    public interface IValidatableControl
    {
        /// <summary>
        /// Validiert den Input und gibt im Erfolgsfall true zurück. Im Fehlerfalle wird eine Meldung
        /// angezeigt.
        /// </summary>
        /// <returns></returns>
        bool ValidateAndAcceptChanges();
    }
}
