/*
 * Drives the client side of a mail exchange over a named pipe. Each call builds a request
 * structure, serializes it with the base class's binfrm and sends it through Send_Cmd_Stat,
 * storing the returned code in errorcode. A flags field records which steps have succeeded. Logon
 * and Logoff read that field to decide whether to send anything, while the other calls only add
 * their bit. ErrorCode exposes the last reply code and IsLoggedOn the Logon bit.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using System.IO.Pipes;
using System.Reflection;

namespace MAPI_NamedPipe
{
    public class MapiNpClient : WindowsControlLibrary.MAPI.MapiSupport
    {
        /// <summary>
        /// Each step gets its own bit, from 1 up to 256, so several finished steps can be recorded
        /// together in the one status field.
        /// </summary>
        [Flags]
        private enum Status
        {
            Hello = 1,
            Logon = (1 << 1),
            Originator = (1 << 2),
            TO = (1 << 3),
            CC = (1 << 4),
            BCC = (1 << 5),
            Body = (1 << 6),
            Attachment = (1 << 7),
            Logoff = (1 << 8),
        }

        NamedPipeClientStream pipeClient;
        Status status;
        int errorcode;
        string protoVersion = "";

        public MapiNpClient(NamedPipeClientStream PipeClient) :
            base(WindowsControlLibrary.MAPI.Term.Clt, WindowsControlLibrary.MAPI.Term.Srv)
        {
            pipeClient = PipeClient;
            // The same pipe stream is also handed to the base-class field sb, wrapped in a
            // StreamBinary.
            sb = new WindowsControlLibrary.MAPI.StreamBinary( PipeClient);
        }

        public int Handshake() {
            protoVersion = null;
            byte[] bytes;
            WindowsControlLibrary.MAPI.Payload Payloadtyp;
            string cmd;

            // Reads commands until a Hello arrives or an Exit is read; every other command is
            // skipped.
            do {
                cmd = Read_Cmd(out Payloadtyp, out bytes);
                if (cmd == WindowsControlLibrary.MAPI.Cmd.Hello) {
                    // The Hello payload is split on Term.Srv and scanned for a "PROT" token; the
                    // element after it is checked as the protocol.
                    string[] strArr = DecodePayloadAsString(
                        Payloadtyp, bytes).Split(WindowsControlLibrary.MAPI.Term.Srv);

                    for (int i = 0; i < strArr.Length; i++) {
                        if (strArr[i] == "PROT") {
                            if (CheckProtocol(strArr[++i]) != 0)
                                return -1;
                        }

                    }

                    // The reply carries the second comma-separated field of this assembly's full
                    // name, which is its Version= part.
                    errorcode = Send_Cmd_Stat(
                            WindowsControlLibrary.MAPI.Cmd.Hello,
                            "from FENVITO Avenue (" +
                            Assembly.GetExecutingAssembly().FullName.Split(',')[1] +
                            " )",
                            WindowsControlLibrary.MAPI.Payload.String);

                    // A failed reply leaves Hello unset but still ends in a return of 0, so only
                    // ErrorCode shows the failure; -1 is returned only for a protocol mismatch.
                    if (errorcode != 0)
                        break;

                    status |= Status.Hello;
                    break;
                }
            }
            while (cmd != WindowsControlLibrary.MAPI.Cmd.Exit);
            return 0;
        }

        /// <summary>
        /// Splits on commas and succeeds when one part equals the whole argument, storing it in
        /// protoVersion. For "2", the split gives ["2"], which matches, so it returns 0; otherwise
        /// it returns -1.
        /// </summary>
        int CheckProtocol(string Protocol) {
            string[] ss = Protocol.Split(',');
            for (int i = 0; i < ss.Length; i++) {
                if (ss[i] == Protocol) {
                    protoVersion = ss[i];
                    return 0;
                }
            }
            return -1;
        }


        public int Logon(string User, string Password) {
            // A repeated Logon first logs off and then clears every flag, including Hello and
            // Logoff, so a later Logoff is sent again.
            if ((this.status & Status.Logon) == Status.Logon) {
                this.Logoff();
                this.status = (Status)0;
            }

            WindowsControlLibrary.MAPI.STCT_LOGON logon = new WindowsControlLibrary.MAPI.STCT_LOGON();
            logon.UserProfile = User;
            logon.Password = Password;
            logon.Hwnd = IntPtr.Zero;

            using (MemoryStream ms = new MemoryStream()) {
                binfrm.Serialize(ms, logon);
                this.errorcode = Send_Cmd_Stat(
                                          WindowsControlLibrary.MAPI.Cmd.Logon,
                                           ms.ToArray(),
                                           WindowsControlLibrary.MAPI.Payload.Logon);
            }

            // Only a zero reply code sets the Logon flag; the code is returned either way.
            if (this.errorcode == (int)0) {
                this.status |= Status.Logon;
            }
            return this.errorcode;
        }




        public int Logoff() {
            // Once Logoff has succeeded, it sends nothing more. It does not clear the Logon flag,
            // so IsLoggedOn stays true until the next Logon resets status.
            if ((status & Status.Logoff) == Status.Logoff)
                return 0;

            errorcode = Send_Cmd_Stat(WindowsControlLibrary.MAPI.Cmd.Logoff, "", WindowsControlLibrary.MAPI.Payload.None);

            if (errorcode == 0) {
                status |= Status.Logoff;
            }
            return errorcode;
        }

        public int AddRecipient(string Name, string Addr, WindowsControlLibrary.SmtpMail.MAPIBase.RcpType Type) {
            WindowsControlLibrary.MAPI.STCT_RECIPIENT recip = new WindowsControlLibrary.MAPI.STCT_RECIPIENT();
            recip.Name = Name;
            recip.Addr = Addr;
            recip.Type = Type;

            using (MemoryStream ms = new MemoryStream()) {
                binfrm.Serialize(ms, recip);
                this.errorcode = Send_Cmd_Stat(
                                          WindowsControlLibrary.MAPI.Cmd.AddRecipient,
                                           ms.ToArray(),
                                           WindowsControlLibrary.MAPI.Payload.Recipient);
            }

            if (errorcode == 0) {
                // RcpType values other than these four are still sent to the server, but they
                // record no flag.
                switch (Type) {
                    case WindowsControlLibrary.SmtpMail.MAPIBase.RcpType.RcpOriginator:
                        status |= Status.Originator;
                        break;
                    case WindowsControlLibrary.SmtpMail.MAPIBase.RcpType.RcpTo:
                        status |= Status.TO;
                        break;
                    case WindowsControlLibrary.SmtpMail.MAPIBase.RcpType.RcpCC:
                        status |= Status.CC;
                        break;
                    case WindowsControlLibrary.SmtpMail.MAPIBase.RcpType.RcpBcc:
                        status |= Status.BCC;
                        break;
                }
            }
            return errorcode;
        }

        public int AttachFile(string Filename) {
            WindowsControlLibrary.MAPI.STCT_ATTACHMENT attachment = new WindowsControlLibrary.MAPI.STCT_ATTACHMENT();
            attachment.Filename = Filename;

            using (MemoryStream ms = new MemoryStream()) {
                binfrm.Serialize(ms, attachment);
                errorcode = Send_Cmd_Stat(
                                          WindowsControlLibrary.MAPI.Cmd.AddAttachment,
                                          ms.ToArray(),
                                          WindowsControlLibrary.MAPI.Payload.Attachment);
            }

            if (errorcode == 0) {
                status |= Status.Attachment;
            }
            return errorcode;
        }

        public int SendMessage(string Subject, string Body, int Priority) {
            WindowsControlLibrary.MAPI.STCT_MESSAGE msg = new WindowsControlLibrary.MAPI.STCT_MESSAGE();
            msg.Priority = Priority;
            msg.Subject = Subject;
            msg.Body = Body;

            using (MemoryStream ms = new MemoryStream()) {
                binfrm.Serialize(ms, msg);
                errorcode = Send_Cmd_Stat(
                                          WindowsControlLibrary.MAPI.Cmd.SendMessage,
                                          ms.ToArray(),
                                          WindowsControlLibrary.MAPI.Payload.Message);
            }

            if (errorcode == 0) {
                status |= Status.Body;
            }
            return errorcode;
        }

        public int SendDocuments(string Files) {
            WindowsControlLibrary.MAPI.STCT_DOCUMENTS docs = new WindowsControlLibrary.MAPI.STCT_DOCUMENTS();
            docs.Files = Files;
            // The file list travels as one string, with ';' set as its separator field, e.g.
            // "a.pdf;b.pdf".
            docs.Separator = ';';

            using (MemoryStream ms = new MemoryStream()) {
                binfrm.Serialize(ms, docs);
                errorcode = Send_Cmd_Stat(
                                          WindowsControlLibrary.MAPI.Cmd.SendDocuments,
                                          ms.ToArray(),
                                          WindowsControlLibrary.MAPI.Payload.Documents);
            }

            // Sending documents and sending a message both set the Body flag, so status cannot
            // tell which one was sent.
            if (errorcode == 0) {
                status |= Status.Body;
            }
            return errorcode;
        }




        public bool IsLoggedOn { get { return ((this.status & Status.Logon) == Status.Logon); } }
        public int ErrorCode { get { return errorcode; } }
    }
}
