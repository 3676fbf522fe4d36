/*
 * Event handler delegates for a new entry and for a changed boolean value.
 */
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary
{
    public delegate void NeuerEintragEventHandler(object sender, NeuerEintragEventArgs e);
    public delegate void BoolValueChangedEventHandler(object sender, BoolValueChangedEventArgs e);
}
