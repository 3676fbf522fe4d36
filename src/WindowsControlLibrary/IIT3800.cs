/*
 * Contract with Init, Close, Online, Customize, EnableCode and NewCommand. It raises RxEvent with
 * a single byte and RxDataEvent with a string.
 */
namespace WindowsControlLibrary
{
    public interface IIT3800
    {
        int Init();
        void Close();
        bool Online { get;}
        int Customize();
        int EnableCode(string Symbol, bool Enabled);
        IIT3800_Cmd NewCommand();
        event RxEvent RxEventHandler;
        event RxDataEvent RxDataEventHandler;
    }

    // Callback when buffer contains data
    public delegate void RxEvent(byte c);
    public delegate void RxDataEvent(string s);
}
