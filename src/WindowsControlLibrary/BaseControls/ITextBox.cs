/*
 * Read-write SucheNachÄnderung flag, which designers show as defaulting to true.
 */
using System.ComponentModel;

namespace WindowsControlLibrary.BaseControls
{
    public interface ITextBox
    {
        [DefaultValue(true)]
        bool SucheNachÄnderung { get; set; }
    }
}
