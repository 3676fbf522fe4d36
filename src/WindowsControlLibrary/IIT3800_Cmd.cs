/*
 * Command contract returned by IIT3800.NewCommand. Send returns an int and SendAsync returns
 * nothing, each optionally with a Storage character.
 */
namespace WindowsControlLibrary
{
    public interface IIT3800_Cmd
    {
        void Init();
        int Send(string Cmd, string Data);
        int Send(string Cmd, string Data, char Storage);
        void SendAsync(string Cmd, string Data);
        void SendAsync(string Cmd, string Data, char Storage);
        int Status { get; }

    }
}
