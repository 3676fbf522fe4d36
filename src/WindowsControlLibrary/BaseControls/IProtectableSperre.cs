/*
 * Read-write ProtectedSperre flag, whose designer default is false.
 */
using System.ComponentModel;

namespace WindowsControlLibrary.BaseControls
{
    public interface IProtectableSperre
    {
        [DefaultValue(false)]
        bool ProtectedSperre { get; set; }
    }
}
