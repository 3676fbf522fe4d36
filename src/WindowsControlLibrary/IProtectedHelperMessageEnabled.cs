using System.ComponentModel;

namespace WindowsControlLibrary
{
    /// <summary>
    /// The text shown to the user while the control is protected.
    /// </summary>
    public interface IProtectedHelperMessageEnabled
    {
        /// <summary>
        /// Setzt die Nachricht, die bei aktiviertem Protected-Status angezeigt wird.
        /// </summary>
        [DefaultValue("")]
        string ProtectedHelperMessage { get; set; }

    }
}
