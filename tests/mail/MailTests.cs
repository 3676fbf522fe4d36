/*
 * Sends one composed message through MailMessage.SendMessage under each mail client setting and
 * checks where it lands: the local SMTP server, the Simple MAPI outbox, the Outlook outbox, the
 * David outbox, or the named-pipe proxy. xUnit builds a new instance for each test, so the
 * constructor and Dispose wrap every test. The constructor logs in, points the mandant's SMTP
 * server at the local one and remembers the user's client setting. Dispose puts back that setting
 * and the registry values, then stops the server. Each test sets ExternerEMailClient before it
 * sends, because that value picks the route.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Interop.DvApi32;
using MAPI_NamedPipe;
using Fenvito.Tests.Support;
using Microsoft.Office.Interop.Outlook;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.SmtpMail;
using Xunit;

namespace Fenvito.Tests.mail
{
	/// <summary>
	/// Mail through WindowsControlLibrary.SmtpMail.MailMessage, with the logged-in user's mail
	/// client setting and the mandant's SMTP server pointing at a local SMTP server.
	/// </summary>
	public class MailTests : IClassFixture<Login>, IDisposable
	{
		/// <summary>
		/// A new server for each test instance, so Received holds only this test's mails and
		/// Single() can count on it.
		/// </summary>
		private readonly LocalSmtpServer smtp = new LocalSmtpServer();
		private readonly string anhang = Path.Combine(Path.GetTempPath(), "mail_anhang.txt");
		/// <summary>
		/// User.Current is shared with the other tests, so the client setting the tests change is
		/// put back from this value in Dispose.
		/// </summary>
		private readonly int clientVorher;
		// The code keeps the mail client setting in the registry; Simple MAPI goes direct unless a test says 64-bit.
		private readonly Settings settings = new Settings(@"Software\Valnefen\FENVITO", ("MAPI Client", null), ("MAPI Client 64Bit", 0));

		public MailTests(Login login)
		{
			login.As("mail");
			User.Current.Mandant.SMTP_Server = "127.0.0.1";
			User.Current.Mandant.SMTP_Port = smtp.Port;
			// This is read after the login, so Dispose restores the mail test user's own value.
			clientVorher = User.Current.ExternerEMailClient;
			if (!File.Exists(anhang))
				File.WriteAllText(anhang, "Inhalt des Anhangs");
		}

		public void Dispose()
		{
			User.Current.ExternerEMailClient = clientVorher;
			settings.Dispose();
			smtp.Dispose();
		}

		/// <summary>
		/// Recipient lists take the form "Name &lt;addr&gt;; addr". Every test sends the same
		/// sender, subject, HTML body and attachment, so only the recipients vary.
		/// </summary>
		private MailMessage Nachricht(string empfänger, string cc = null)
		{
			return new MailMessage
			{
				AbsenderMail = "Fritz Sender <fritz@example.org>",
				EmpfängerMail = empfänger,
				CC = cc,
				Betreff = "Angebot 4711",
				Nachricht = "<p>Guten Tag</p>",
				Anhang = anhang
			};
		}

		[Fact]
		public void MailWithTwoRecipientsCcAndAttachmentReachesTheSmtpServer()
		{
			User.Current.ExternerEMailClient = 0;

			// Two TO recipients and one CC. The envelope must list all three bare addresses in the
			// order TO then CC, with display names dropped.
			Assert.True(Nachricht("Anna Adler <anna@example.org>; bert@example.org", "carl@example.org").SendMessage(true));

			LocalSmtpServer.Mail mail = smtp.Received.Single();
			Assert.Equal("fritz@example.org", mail.From);
			Assert.Equal(new[] { "anna@example.org", "bert@example.org", "carl@example.org" }, mail.Rcpt);
			Assert.Contains("Subject: Angebot 4711", mail.Data);
			Assert.Contains("Cc: carl@example.org", mail.Data);
			// The attachment travels base64-encoded inside the DATA part, named by its file name
			// alone.
			Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(anhang)), mail.Data);
			Assert.Contains("filename=mail_anhang.txt", mail.Data);
		}

		[Fact]
		public void BadAddressIsRefusedAndNothingIsSent()
		{
			User.Current.ExternerEMailClient = 0;

			// "anna.example.org" has no @. The send throws with that address in its message, and
			// the server receives nothing.
			Exception ex = Assert.ThrowsAny<Exception>(() => Nachricht("anna.example.org; bert@example.org").SendMessage(true));

			Assert.Contains("anna.example.org", ex.Message);
			Assert.Empty(smtp.Received);
			// CheckValidAddress returns null for a valid list, including the "Name <addr>" form,
			// and non-null for an address with a double @.
			Assert.NotNull(EMailAdresse.CheckValidAddress("anna@@example.org"));
			Assert.Null(EMailAdresse.CheckValidAddress("Anna Adler <anna@example.org>; bert@example.org"));
		}

		[Fact]
		public void MoreThan50CopiesGoOutInMailsOfAtMost50()
		{
			User.Current.ExternerEMailClient = 0;
			// 120 CC addresses, cc1 to cc120, joined with "; ".
			string cc = string.Join("; ", Enumerable.Range(1, 120).Select(i => "cc" + i + "@example.org"));

			Assert.True(Nachricht("anna@example.org", cc).SendMessage(true));

			List<LocalSmtpServer.Mail> mails = smtp.Received;
			// The 120 copies split 50 + 50 + 20, and each mail also carries the one TO address, so
			// the mails hold 51, 51 and 21 recipients.
			Assert.Equal(new[] { 51, 51, 21 }, mails.Select(m => m.Rcpt.Count));
			Assert.All(mails, m => Assert.Equal("anna@example.org", m.Rcpt[0]));
			// Joining the CC parts of all mails in order gives back all 120 addresses, none lost
			// or repeated.
			Assert.Equal(Enumerable.Range(1, 120).Select(i => "cc" + i + "@example.org"), mails.SelectMany(m => m.Rcpt.Skip(1)));
		}

		[Fact]
		public void EachMailClientSettingTakesItsRoute()
		{
			// 1: Simple MAPI
			User.Current.ExternerEMailClient = 1;
			int mapi = SimpleMAPI.Outbox.Count;
			Assert.True(Nachricht("Anna Adler <anna@example.org>", "carl@example.org").SendMessage(true));
			SimpleMAPI.Message m = SimpleMAPI.Outbox.Last();
			Assert.Equal(mapi + 1, SimpleMAPI.Outbox.Count);
			// Simple MAPI gets the name and the address apart; a CC with no display name gets an
			// empty name.
			Assert.Equal(new[] { ("Anna Adler", "anna@example.org", MAPIBase.RcpType.TO), ("", "carl@example.org", MAPIBase.RcpType.CC) }, m.Recipients);
			Assert.Equal(new[] { anhang }, m.Attachments);
			Assert.Equal("Angebot 4711", m.Subject);

			// 2: Outlook
			User.Current.ExternerEMailClient = 2;
			Assert.True(Nachricht("Anna Adler <anna@example.org>", "carl@example.org").SendMessage(true));
			MailItemClass item = ApplicationClass.Outbox.Last();
			// Outlook gets each recipient as a single string, with type 1 for TO and 2 for CC. For
			// the CC the test expects an empty name before the bracketed address.
			Assert.Equal(new[] { ("Anna Adler <anna@example.org>", 1), (" <carl@example.org>", 2) }, item.RecipientList.Items.Select(r => (r.Name, r.Type)));
			Assert.Equal(anhang, item.AttachmentList.Items.Single().Source);
			Assert.Equal("<p>Guten Tag</p>", item.HTMLBody);

			// 3: Exchange over SMTP, the sender as originator
			User.Current.ExternerEMailClient = 3;
			Assert.True(Nachricht("Anna Adler <anna@example.org>", "carl@example.org").SendMessage(true));
			// Single() holds because settings 1 and 2 did not use the SMTP server earlier in this
			// test.
			LocalSmtpServer.Mail mail = smtp.Received.Single();
			Assert.Equal("fritz@example.org", mail.From);
			Assert.Equal(new[] { "anna@example.org", "carl@example.org" }, mail.Rcpt);

			// 4: David
			User.Current.ExternerEMailClient = 4;
			// The outbox is opened before the send, so Items.Last() is the item this send added.
			Archive outbox = new DavidAPI().Logon("", "", "", "", "", "NOAUTH").GetSpecialArchive(DvArchiveTypes.davidOUTBOX);
			Assert.True(Nachricht("Anna Adler <anna@example.org>", "carl@example.org").SendMessage(true));
			Interop.DvApi32.MailItem david = outbox.Items.Last();
			Assert.Equal("fritz@example.org", david.Options.Sender);
			Assert.Equal("anna@example.org", david.Recipients.Single().Address);
			Assert.Equal("carl@example.org", david.CC.Single().Address);
			Assert.Equal(anhang, david.Attachments.Single().Path);

			// 5: an external client gets the attachments as documents, then the message as well
			User.Current.ExternerEMailClient = 5;
			int vorher = SimpleMAPI.Outbox.Count;
			Assert.True(Nachricht("Anna Adler <anna@example.org>").SendMessage(true));
			// Skip(vorher) keeps only this send's messages. Setting 5 yields two: first the
			// attachment with no recipients, then the mail to the recipient.
			List<SimpleMAPI.Message> extern5 = SimpleMAPI.Outbox.Skip(vorher).ToList();
			Assert.Equal(2, extern5.Count);
			Assert.Empty(extern5[0].Recipients);
			Assert.Equal(new[] { anhang }, extern5[0].Attachments);
			Assert.Equal("anna@example.org", extern5[1].Recipients.Single().Addr);
		}

		[Fact]
		public void OutlookReportsAnAttachmentItCannotRead()
		{
			// A file Outlook can't read (gone or locked since the caller checked it) must not leave the mail without it unnoticed.
			User.Current.ExternerEMailClient = 2;
			// Under setting 2 the factory's instance is the Outlook route. Attaching a file that
			// does not exist must throw rather than drop the file.
			I_MAPI outlook = MAPIFactory.Instance;
			Assert.True(outlook.Logon("", "", IntPtr.Zero));
			Assert.Throws<System.Runtime.InteropServices.COMException>(() => outlook.Attach(Path.Combine(Path.GetTempPath(), "mail_fehlt.txt")));
		}

		[Fact]
		public async Task SimpleMapiOf64BitGoesThroughTheNamedPipeProxy()
		{
			User.Current.ExternerEMailClient = 1;
			// The user's setting that the external mail client is a 64-bit program.
			using (new Settings(User.Current.RegistryBasePath, ("MAPI Client 64Bit", 1)))
			{
				// The listener runs on its own task and waits up to 3 seconds. Handed is read
				// before the send so that exactly one hand-off can be counted.
				Task proxy = Task.Run(() => MapiNpProxyServer.Listen(TimeSpan.FromSeconds(3)));
				int handed = MapiNpProxyServer.Handed;

				Assert.True(Nachricht("Anna Adler <anna@example.org>", "carl@example.org").SendMessage(true));

				Assert.Equal(handed + 1, MapiNpProxyServer.Handed);
				SimpleMAPI.Message m = SimpleMAPI.Outbox.Last();
				Assert.Equal(new[] { ("Anna Adler", "anna@example.org", MAPIBase.RcpType.TO), ("", "carl@example.org", MAPIBase.RcpType.CC) }, m.Recipients);
				Assert.Equal(new[] { anhang }, m.Attachments);
				// WhenAny returns the proxy task only if the listener ends within 10 seconds; if
				// the delay finishes first, Assert.Same fails.
				Assert.Same(proxy, await Task.WhenAny(proxy, Task.Delay(10000)));
			}
		}
	}
}
