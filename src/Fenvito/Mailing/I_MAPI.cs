/*
 * Contract whose calls take recipient names and addresses, file paths, a subject, body and integer
 * priority, and a window handle at Logon. Most calls return bool, and Error returns a string.
 */
using System;
using System.Windows.Forms;

namespace Fenvito.Mailing
{
    public interface I_MAPI
    {
        bool AddRecip(string Name, string Addr, MAPIBase.RcpType Type);
        void Attach(string FilePath);
        string Error();
        bool Logon(string UserProfile, string Password, IntPtr hwnd);
        bool Logoff();
        bool Send(string Subject, string Body, int Priority);
        bool SendDocuments(string Files);
        void Reset();
    }
}
