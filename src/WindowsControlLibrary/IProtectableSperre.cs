using System.ComponentModel;

namespace WindowsControlLibrary
{
    /// <summary>
    /// A flag for a locked record, kept separate from Protected.
    /// </summary>
    public interface IProtectableSperre
    {
        /// <summary>
        /// Gibt an, ob der Datensatz gesperrt ist.
        /// </summary>
        [DefaultValue(false)]
        bool ProtectedSperre { get; set; }
    }
}
