/*
 * Read-write ProtectedHelperMessage string exposed to implementers and the designer.
 */
using System.ComponentModel;

namespace WindowsControlLibrary.BaseControls
{
    public interface IProtectedHelperMessageEnabled
    {
        [DefaultValue("")]
        string ProtectedHelperMessage { get; set; }
    }
}
