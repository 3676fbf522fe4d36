/*
 * Drives the non-public SmtpConnection class through reflection against a local SMTP server.
 * Sender opens the connection and returns a function that sends one command and reads the reply
 * code. The first test walks a full SMTP dialogue and checks that the log masks the AUTH argument.
 * The second writes the mail body through SendData and relies on Close to deliver it.
 */
using System;
using System.Collections;
using System.Reflection;
using Xunit;

namespace Fenvito.Tests.mail
{
	/// <summary>The raw SMTP client (internal, Smtp.SmtpConnection): a mail sent command by command.</summary>
	public class SmtpConnectionTests
	{
		/// <summary>
		/// Looked up by name in MailMessage's assembly, since the type is not public.
		/// </summary>
		static readonly Type SmtpConnectionType =
			typeof(WindowsControlLibrary.SmtpMail.MailMessage).Assembly.GetType("WindowsControlLibrary.Smtp.SmtpConnection");

		/// <summary>Opens the connection to the port; the result sends a command (none for null) and returns the reply's code.</summary>
		static Func<string, int> Sender(Type t, object c, int port)
		{
			// The overload is picked by its exact parameters (string host, int port).
			t.GetMethod("Open", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(int) }, null)
				.Invoke(c, new object[] { "127.0.0.1", port });
			// GetReply takes a string and an int by reference, which MakeByRefType matches.
			MethodInfo reply = t.GetMethod("GetReply", BindingFlags.Instance | BindingFlags.NonPublic, null,
				new[] { typeof(string).MakeByRefType(), typeof(int).MakeByRefType() }, null);
			return cmd =>
			{
				// A null command only reads a reply, which is used for the server's greeting.
				if (cmd != null)
					t.GetMethod("SendCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { cmd });
				// Invoke writes the by-reference results back into this array; slot 1 holds the
				// reply code.
				object[] args = { null, 0 };
				reply.Invoke(c, args);
				return (int)args[1];
			};
		}

		[Fact]
		public void MailSentCommandByCommandReachesTheServerAndTheLogHidesTheLogin()
		{
			Type t = SmtpConnectionType;
			object c = Activator.CreateInstance(t, true);
			using (var smtp = new LocalSmtpServer())
			{
				Func<string, int> send = Sender(t, c, smtp.Port);
				Assert.Equal(220, send(null));
				Assert.Equal(250, send("HELO fenvito"));
				// The reply is not checked here; this step exists so the log can show the masked
				// credentials.
				send("AUTH PLAIN c2VjcmV0");
				Assert.Equal(250, send("MAIL FROM:<fritz@example.org>"));
				Assert.Equal(250, send("RCPT TO:<erika@example.org>"));
				Assert.Equal(354, send("DATA"));
				// The header, body and closing dot go out as a single command, which ends the DATA
				// part.
				Assert.Equal(250, send("Subject: Roh\r\n\r\nZeile eins\r\n."));
				send("QUIT");
				t.GetMethod("Close", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);

				LocalSmtpServer.Mail mail = Assert.Single(smtp.Received);
				Assert.Equal(new[] { "erika@example.org" }, mail.Rcpt);
				Assert.Contains("Zeile eins", mail.Data);
				string log = (string)t.GetProperty("Log_Text").GetValue(c);
				// The log keeps the command but puts *** in place of its argument.
				Assert.Contains("C: AUTH PLAIN ***", log);
				Assert.DoesNotContain("c2VjcmV0", log);
			}
		}

		[Fact]
		public void DataLeftInTheBufferIsSentOnClose()
		{
			Type t = SmtpConnectionType;
			object c = Activator.CreateInstance(t, true);
			using (var smtp = new LocalSmtpServer())
			{
				Func<string, int> send = Sender(t, c, smtp.Port);
				Assert.Equal(220, send(null));
				Assert.Equal(250, send("HELO fenvito"));
				Assert.Equal(250, send("MAIL FROM:<fritz@example.org>"));
				Assert.Equal(250, send("RCPT TO:<erika@example.org>"));
				Assert.Equal(354, send("DATA"));
				char[] data = "Subject: Gepuffert\r\n\r\nZeile zwei\r\n.\r\n".ToCharArray();
				// The body and its closing dot are written only through SendData, with no command
				// and no reply read.
				t.GetMethod("SendData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { data, 0, data.Length });
				t.GetMethod("Close", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);

				// Polls up to 50 × 100 ms, or 5 seconds, for the mail that Close has to send out.
				for (int i = 0; i < 50 && smtp.Received.Count == 0; i++)
					System.Threading.Thread.Sleep(100);
				LocalSmtpServer.Mail mail = Assert.Single(smtp.Received);
				Assert.Contains("Zeile zwei", mail.Data);
			}
		}
	}
}
