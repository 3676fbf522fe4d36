/*
 * Contract for controls that raise a ContentChanged event.
 */
using System;

namespace WindowsControlLibrary.BaseControls
{
    public interface IContentchangeableControl
    {
        event EventHandler ContentChanged;
    }
}
