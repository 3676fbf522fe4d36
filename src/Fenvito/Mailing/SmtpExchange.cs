/*
 * Sends mail over SMTP through the current user's tenant server and port, building one MailMessage
 * between Logon and Logoff. Logon must come first because it creates both the client and the
 * message. AddRecip, Attach and Send then work on that message, Reset clears it for reuse and
 * Logoff drops both. Send catches its exceptions and keeps their text for Error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.Net;


namespace Fenvito.Mailing
{
    class SmtpExchange : I_MAPI
    {
        private SmtpClient client;
        private MailMessage msg;
        private string username;
        private string password;
        private string errormsg;

        /// <summary>
        /// The MailAddress constructor throws on a malformed address before the message changes.
        /// Originator sets the sender and returns false, as an unknown type does; only the three
        /// recipient kinds return true.
        /// </summary>
        public bool AddRecip(string Name, string Addr, MAPIBase.RcpType Type)
        {
            MailAddress address;

            address = new MailAddress(Addr, Name);
            switch (Type)
            {
                case MAPIBase.RcpType.Originator: msg.From = address; return false;
                case MAPIBase.RcpType.TO: msg.To.Add(address); break;
                case MAPIBase.RcpType.CC: msg.CC.Add(address); break;
                case MAPIBase.RcpType.BCC: msg.Bcc.Add(address); break;
                default: return false;
            }

            return true;
        }        

        public void Attach(string FilePath)
        {
            msg.Attachments.Add(new Attachment(FilePath));
        }

        public string Error()
        {
            return errormsg;
        }

        public bool Logon(string UserProfile, string Password, IntPtr hwnd)
        {
            int usernameEnd;            
            Benutzerverwaltung.User user = Benutzerverwaltung.User.Current;
            Mandanten.Mandant mandant = user.Mandant;

            client = new SmtpClient(mandant.SMTP_Server, mandant.SMTP_Port);
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.UseDefaultCredentials = string.IsNullOrEmpty(UserProfile.Trim('\\'));

            username = UserProfile.Trim('\\');
            password = Password;            
            
            if (!client.UseDefaultCredentials)
            {
                usernameEnd = username.IndexOf('\\');
                if (usernameEnd == -1)
                {
                    client.Credentials = new NetworkCredential(username, password);
                }
                else
                {
                    // Remove(0, usernameEnd + 1) drops the domain and its backslash, and
                    // Substring(0, usernameEnd) keeps the domain alone.
                    client.Credentials = new NetworkCredential(username.Remove(0, usernameEnd +1), password, username.Substring(0, usernameEnd));
                }
            }            

            // Each Logon starts a fresh message, so recipients and attachments added before it are
            // lost.
            msg = new MailMessage();

            return true;  
        }       

        public bool Logoff()
        {
            msg = null;
            client = null;
            
            return true;
        }

        public bool Send(string Subject, string Body, int Priority)
        {            
            bool retval = true;

            try
            {
                // 1 is the highest priority and 5 the lowest (MailMessage.Priority): 2 and 1 map
                // to High, 5 and 4 to Low, and every other value maps to Normal.
                switch (Priority)
                {
                    case 5: // niedrig
                    case 4:
                        msg.Priority = MailPriority.Low;
                        break;
                    case 2:
                    case 1: // hoch
                        msg.Priority = MailPriority.High;
                        break;                    
                    default:
                        msg.Priority = MailPriority.Normal;
                        break;
                }

                msg.Subject = Subject;
                msg.SubjectEncoding = Encoding.Default;
                msg.Body = Body;
                msg.BodyEncoding = Encoding.Default;
                client.Send(msg);
            }
            catch (Exception exc)
            {
                retval = false;
                // Only the latest failure's text is kept; a later successful Send does not clear
                // it.
                this.errormsg = exc.Message;                
            }

            return retval;
        }

        public bool SendDocuments(string Files)
        {
            return false;
        }

        /// <summary>
        /// Subject, sender and encodings are left as they are. Send sets a new subject each time,
        /// but the sender stays until AddRecip sets another. Before Logon there is no message and
        /// nothing happens.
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
