/*
 * Text box contract with a SucheNachÄnderung flag whose designer default is true.
 */
using System.ComponentModel;

namespace WindowsControlLibrary
{
    public interface ITextBox
    {
        [DefaultValue(true)]
        bool SucheNachÄnderung { get; set; }
    }
}
