/*
 * Control contract that raises ContentChanged when its content changes.
 */
using System;

namespace WindowsControlLibrary
{
    public interface IContentchangeableControl
    {
        event EventHandler ContentChanged;
    }
}
