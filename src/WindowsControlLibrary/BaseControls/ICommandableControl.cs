/*
 * Lets callers check and run a ControlCommand, and subscribe to StateChanged.
 */
using System;

namespace WindowsControlLibrary.BaseControls
{
    public interface ICommandableControl
    {
        bool CanExecuteCommand(ControlCommand CMD);

        void ExecuteCommand(ControlCommand CMD);

        event EventHandler StateChanged;
    }
}
