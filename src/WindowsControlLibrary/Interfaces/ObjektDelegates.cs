/*
 * Delegate types for events. IncomingCallEventHandler serves ITelephony.IncomingCall. RxDataEvent,
 * which carries a string, and RxEvent, which carries a single byte, serve the two events of
 * ICodeScanner_1D_2D.
 */
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Berichtsgenerator;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Forms;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.SpecialControls.Zeiterfassung;
using DatabaseLibrary;
using DatabaseLibrary.Base;

namespace WindowsControlLibrary.Interfaces
{
    public delegate void IncomingCallEventHandler(object sender, IncomingCallEventArgs e);
    
    public delegate void RxDataEvent(string S);

    public delegate void RxEvent(byte C);
}
