/*
 * Describes a mail client that logs on and off, collects recipients by type and file attachments,
 * sends a message or documents, resets, and reports error text.
 */
using System;

namespace WindowsControlLibrary.SmtpMail
{
    public interface I_MAPI
    {
        bool AddRecip(string Name, string Addr, WindowsControlLibrary.SmtpMail.MAPIBase.RcpType Type);
        void Attach(string FilePath);
        string Error();
        bool Logon(string UserProfile, string Password, IntPtr hwnd);
        bool Logoff();
        bool Send(string Subject, string Body, int Priority);
        bool SendDocuments(string Files);
        void Reset();
    }
}
