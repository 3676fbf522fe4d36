/*
 * Contracts for a device connection and its commands. The connection can be initialized,
 * customized, closed and checked through Online, can enable or disable a code by symbol, and
 * raises two receive events. It also hands out command objects that send a command string with
 * data, optionally with a storage character, either synchronously or asynchronously, and expose a
 * Status.
 */
namespace WindowsControlLibrary.Interfaces
{
    public interface IIT3800
    {
        int Init();
        void Close();
        bool Online { get; }
        int Customize();
        int EnableCode(string Symbol, bool Enabled);
        WindowsControlLibrary.Interfaces.IIT3800_Cmd NewCommand();
        event RxEvent RxEventHandler;
        event RxDataEvent RxDataEventHandler;
    }

    public interface IIT3800_Cmd
    {
        void Init();
        int Send(string Cmd, string Data);
        int Send(string Cmd, string Data, char Storage);
        void SendAsync(string Cmd, string Data);
        void SendAsync(string Cmd, string Data, char Storage);
        int Status { get;}
    }
}
