/*
 * Plain field holders: one summarizes a message by id, date, sender, subject, unread flag and
 * atts; the other gives an attachment's position, path and name.
 */
using System;

namespace WindowsControlLibrary.SmtpMail
{
    public class MailEnvelop
    {
        public string id;
        public DateTime date;
        public string from;
        public string subject;
        public bool unread;
        public int atts;
    }

    public class MailAttach 
    {
        public int position;
        public string path;
        public string name;
    }
}
