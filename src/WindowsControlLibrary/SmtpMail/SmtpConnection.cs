/*
 * Holds a raw SMTP conversation over TCP. Open connects and wraps the socket stream in an ASCII
 * reader and writer, SendCommand and SendData write to the server, GetReply reads its numbered
 * replies, and Close tears everything down. While Logging is on, every command and reply line is
 * kept in an in-memory log, prefixed C:, S: or E:. Open must come before the send and reply
 * methods, because the reader and writer exist only between Open and Close.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace WindowsControlLibrary.SmtpMail
{
    /// <summary>
    /// One parsed reply line: its three-digit code, or -1 if that did not parse, and the text after
    /// the separator character.
    /// </summary>
    struct Reply
    {
        public int Code;
        public string Text;
    }

    internal class SmtpConnection
    {
        TcpClient socket;
        StreamReader reader;
        StreamWriter writer;
        bool connected,
             logging = true;
        /// <summary>
        /// Grows for the whole life of the connection; nothing in this class clears it.
        /// </summary>
        ArrayList log = new ArrayList();

        public bool Connected
        {
            get { return connected; }
        }

        public bool Logging
        {
            get { return logging; }
            set { logging = value; }
        }

        public ArrayList Log
        {
            get { return log; }
        }

        /// <summary>
        /// Joins the log entries, each followed by CRLF; an empty log gives an empty string.
        /// </summary>
        public string Log_Text
        {
            get
            {
                string tmp = "";
                foreach (string l in log)
                    tmp += l + "\r\n";
                return tmp;
            }
        }

        /// <summary>
        /// The TcpClient is created only here and Close closes it, so a closed connection object
        /// cannot be opened again.
        /// </summary>
        internal SmtpConnection()
        {
            socket = new TcpClient();
        }

        internal void Open(string host)
        {
            // Port 25 is the standard SMTP port.
            Open(host, 25);
        }

        internal void Open(string host, int port)
        {
            if (host == null || host.Trim().Length == 0 || port <= 0)
                throw new ArgumentException("Invalid Argument found.");

            socket.Connect(host, port);
            // Reader and writer share the one network stream. Close flushes and shuts the writer
            // before the reader, so buffered data still reaches the open stream.
            reader = new StreamReader(socket.GetStream(), Encoding.ASCII);
            writer = new StreamWriter(socket.GetStream(), Encoding.ASCII);
            connected = true;
        }

        internal void Close()
        {
            writer.Flush();
            writer.Close();

            reader.Close();

            reader = null;
            writer = null;

            socket.Close();
            connected = false;
        }

        /// <summary>
        /// SendCommand on an open SMTP Connection
        /// </summary>
        /// <param name="cmd">the name of the command</param>
        internal void SendCommand(string cmd)
        {
            // write to protocol
            if (logging)
                log.Add("C: " + cmd);

            writer.WriteLine(cmd);
            writer.Flush();
        }

        /// <summary>
        /// Send Data to a connection
        /// </summary>
        /// <param name="buf">the databuffer</param>
        /// <param name="start">the start of the real data in the buffer</param>
        /// <param name="length">the length of real data in the buffer</param>
        internal void SendData(char[] buf, int start, int length)
        {
            // write to protocol
            if (logging)
                log.Add("C: [DATA:" + length + "]");

            // Unlike SendCommand this does not flush, so the data may stay buffered until the next
            // SendCommand or Close flushes the writer.
            writer.Write(buf, start, length);
        }

        /// <summary>
        /// Lines whose fourth character is '-' announce further lines, so reading continues until a
        /// line without it or the end of the stream, appending each continuation line with CRLF.
        /// The code comes from the first three characters of the first line; a null first line,
        /// meaning the server closed the stream, gives -1.
        /// </summary>
        internal void GetReply(out string reply, out int code)
        {
            // read reply
            string r = reader.ReadLine();
            if (logging)
                log.Add("S: " + r);

            reply = r;

            // check for multiple lines
            while (r != null && "-".Equals(r.Substring(3,1)))
            {
                r = reader.ReadLine();
                if (r != null)
                {
                    if (logging)
                        log.Add("S: " + r);
                    reply += (r + "\r\n");
                }
            }

            code = (reply == null ? -1 : int.Parse(reply.Substring(0, 3)));
        }

        /// <summary>
        /// Returns each line as a Reply and stops after the line whose fourth character is a space,
        /// the last line of an SMTP reply. Example: "250-SIZE 1000" then "250 OK" gives two entries
        /// with code 250 and texts "SIZE 1000" and "OK", and the overall code 250 from the last
        /// line. With no line read, code is -1.
        /// </summary>
        internal void GetReply(out ArrayList reply, out int code)
        {
            Reply r = new Reply();
            reply = new ArrayList();

            // read reply
            string s = reader.ReadLine();
            while (s != null)
            {
                if (logging)
                    log.Add("S: " + s);

                r = new Reply();

                try {
                    // A line too short or not numeric gives -1 for that entry and an E: log line
                    // instead of failing the whole read.
                    r.Code = Convert.ToInt32(s.Substring(0, 3));
                }
                catch (Exception ex)
                {
                    if (logging)
                        log.Add("E: " + ex.Message);
                    r.Code = -1;
                }
                r.Text = (s.Length > 4 ? s.Substring(4) : "");

                reply.Add(r);

                if (s.Length > 3 && " ".Equals(s.Substring(3, 1)))
                    break;

                s = reader.ReadLine();
            }

            code = (reply.Count == 0 ? -1 : r.Code);
        }
    }
}
