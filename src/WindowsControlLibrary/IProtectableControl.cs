using System.ComponentModel;

namespace WindowsControlLibrary
{
    /// <summary>
    /// A control that can be switched read-only.
    /// </summary>
    public interface IProtectableControl
    {
        /// <summary>
        /// Gibt an, ob das Control geschützt ist, oder sein Inhalt geändert werden darf.
        /// </summary>
        [DefaultValue(false)]
        bool Protected { get; set; }
    }
}
