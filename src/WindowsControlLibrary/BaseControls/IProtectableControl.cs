/*
 * Read-write Protected flag; DefaultValue(false) informs designers but does not initialize it.
 */
using System.ComponentModel;

namespace WindowsControlLibrary.BaseControls
{
    public interface IProtectableControl
    {
        [DefaultValue(false)]
        bool Protected { get; set; }
    }
}
