/*
 * Sends mail with System.Net.Mail through the SMTP server and port configured for the current
 * user's Mandant, behind the same I_MAPI calls as the Outlook sender. Logon builds the SmtpClient
 * with credentials and a new MailMessage; AddRecip, Attach and Send fill and send that message,
 * and Reset clears it for the next mail. Logon must come first, since the other calls use the
 * message it creates, and only Send catches exceptions, storing their message for Error.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace WindowsControlLibrary.SmtpMail
{
    internal class SmtpExchange : I_MAPI
    {
        SmtpClient client;
        System.Net.Mail.MailMessage msg;
        string username;
        string password;
        string errormsg;

        public bool AddRecip(string Name, string Addr, MAPIBase.RcpType Type)
        {
            MailAddress ma = new MailAddress(Addr, Name);

            // MAPI_ORIG sets the sender and then matches none of the branches below, so it returns
            // false even though From was set.
            if (Type == MAPIBase.RcpType.MAPI_ORIG)
                msg.From = ma;

            if (Type == MAPIBase.RcpType.MAPI_TO)
                msg.To.Add(ma);
            else if (Type == MAPIBase.RcpType.MAPI_CC)
                msg.CC.Add(ma);
            else if (Type == MAPIBase.RcpType.MAPI_BCC)
                msg.Bcc.Add(ma);
            else
                return false;

            return true;
        }

        public void Attach(string FilePath)
        {
            this.msg.Attachments.Add(new Attachment(FilePath));
        }

        public string Error()
        {
            return errormsg;
        }

        public bool Logon(string UserProfile, string Password, IntPtr hwnd)
        {
            // Server and port come from the current user's Mandant, not from the arguments;
            // UserProfile and Password only supply the credentials.
            WindowsControlLibrary.Mandanten.Mandant m = WindowsControlLibrary.Benutzerverwaltung.User.Current.Mandant;

            client = new SmtpClient(m.SMTP_Server, m.SMTP_Port);

            client.DeliveryMethod = SmtpDeliveryMethod.Network;

            // setup username / password authentication credentials or use NetworkCredentials
            // in Windows environment...
            username = UserProfile.Trim('\\');
            password = Password;

            // setup the standard authentication method for username or 
            // Windows credentials...
            // (what UseDefaultCredentials sets; Mono refuses that setter, not these credentials)
            if (username == null || username.Length == 0)
                client.Credentials = CredentialCache.DefaultNetworkCredentials;
            else
            {
                int p = username.IndexOf('\\');

                if (p == -1)
                    client.Credentials = new NetworkCredential(username, password);
                else
                    client.Credentials = new NetworkCredential(username.Remove(0, p + 1), password, username.Substring(0, p));
            }

            // new mail message object
            this.msg = new System.Net.Mail.MailMessage();

            return true;
        }

        /// <summary>
        /// After this, Send catches the null message and returns false, while AddRecip and Attach
        /// throw until Logon runs again.
        /// </summary>
        public bool Logoff()
        {
            this.msg = null;
            this.client = null;
            return true;
        }

        public bool Send(string Subject, string Body, int Priority)
        {
            bool res = true;

            try {
                // Example: Priority 0 or 6 falls to the default case and becomes normal.
                switch (Priority)
                {
                    // Priorities 1 and 2 become high, 4 and 5 become low, and every other value
                    // becomes normal, matching the Outlook path.
                    case 1:
                    case 2:
                        msg.Priority = MailPriority.High;
                        break;

                    case 3:
                        msg.Priority = MailPriority.Normal;
                        break;

                    case 4:
                    case 5:
                        msg.Priority = MailPriority.Low;
                        break;

                    default:
                        msg.Priority = MailPriority.Normal;
                        break;
                }

                msg.Subject = Subject;
                msg.SubjectEncoding = Encoding.Default;
                // The body is always sent as HTML, and both subject and body use the system
                // default encoding.
                msg.IsBodyHtml = true;
                msg.Body = Body;
                msg.BodyEncoding = Encoding.Default;

                // Any failure here or above, a missing Logon included, is stored for Error and
                // reported as false.
                client.Send(msg);
            }
            catch (Exception e)
            { 
                res = false;
                errormsg = e.Message;
            }

            return res;
        }

        public bool SendDocuments(string Files) { return false; }

        /// <summary>
        /// Clears recipients, attachments, body and priority so the same message can carry the next
        /// mail; From and Subject stay, and Send sets Subject again anyway.
        /// </summary>
        public void Reset()
        {
            if (msg != null)
            {
                msg.To.Clear();
                msg.CC.Clear();
                msg.Bcc.Clear();
                msg.Attachments.Clear();
                msg.Priority = MailPriority.Normal;
                msg.Body = null;
            }
        }
    }
}
