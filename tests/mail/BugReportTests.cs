/*
 * Drives the bug-report and error-report dialogs as a user would, answering each modal dialog
 * through a Dialogs callback, and checks the mails a loopback SMTP server took in. The constructor
 * logs in as "mail", points the current mandant's SMTP server and port at that server, and sets
 * the user's ExternerEMailClient to 0. Dispose puts back that value, then the registry value "MAPI
 * Client", then stops the server. Every test reads smtp.Received, so it expects exactly the mails
 * its own dialogs sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DatabaseLibrary;
using Fenvito.BugReports;
using Fenvito.Tests.Support;
using WindowsControlLibrary;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.BugReporterDialoge;
using Xunit;

namespace Fenvito.Tests.mail
{
	/// <summary>
	/// Bug reports from the menu entry's dialog and from the error dialog of an SQL error; the
	/// test answers the dialogs as a user would.
	/// </summary>
	public class BugReportTests : IClassFixture<Login>, IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own server on its own
		/// port and an empty list of received mails.
		/// </summary>
		private readonly LocalSmtpServer smtp = new LocalSmtpServer();
		private readonly string screenshot = Path.Combine(Path.GetTempPath(), "screenshot.png");
		/// <summary>
		/// The user's value before the constructor overwrites it; Dispose writes it back, because
		/// User.Current outlives the test.
		/// </summary>
		private readonly int clientVorher;
		// The code keeps the mail client setting in the registry.
		private readonly Settings settings = new Settings(@"Software\Valnefen\FENVITO", ("MAPI Client", null));

		public BugReportTests(Login login)
		{
			login.As("mail");
			// The port lies between 20000 and 32767, since LocalSmtpServer starts at 20000 plus a
			// random offset below 10000 and counts up.
			User.Current.Mandant.SMTP_Server = "127.0.0.1";
			User.Current.Mandant.SMTP_Port = smtp.Port;
			clientVorher = User.Current.ExternerEMailClient;
			User.Current.ExternerEMailClient = 0;
		}

		public void Dispose()
		{
			User.Current.ExternerEMailClient = clientVorher;
			settings.Dispose();
			smtp.Dispose();
		}

		/// <summary>The text of a sent mail with its quoted-printable soft breaks joined.</summary>
		private static string Text(LocalSmtpServer.Mail mail) => mail.Data.Replace("=\r\n", "");

		[Fact]
		public void BugReportCapturesTheScreenAndIsSentToTheFixedAddress()
		{
			// Deleting it first keeps a capture left by an earlier run from satisfying the Base64
			// check below.
			File.Delete(screenshot);
			SendBugOrSuggestionDialog dlg = new SendBugOrSuggestionDialog();
			dlg.Controls.Find("tbKurzbeschreibung", true)[0].Text = "Knopf fehlt";
			dlg.Controls.Find("tbZusatzInfo", true)[0].Text = "Im Kundenstamm fehlt der Knopf.";
			// True between construction and sending; the last assertion expects it false once OK
			// has sent the report.
			Assert.True(SendBugOrSuggestionDialog.InstanzExistiert);

			// Only dlg itself is answered, with a click on its OK button.
			using (new Dialogs(top => top == dlg ? (Action)dlg.OkButton.PerformClick : null))
				dlg.ShowDialog();

			LocalSmtpServer.Mail mail = smtp.Received.Single();
			Assert.Equal(new[] { "bugs@vendor.example" }, mail.Rcpt);
			// The subject is a header line, so it is searched in the raw data; body text goes
			// through Text, which joins the soft line breaks.
			Assert.Contains("Subject: Normal: Knopf fehlt", mail.Data);
			Assert.Contains("Systeminformation:", Text(mail));
			Assert.Contains("Im Kundenstamm fehlt der Knopf.", Text(mail));
			// The attachment's Base64 is wrapped in CR LF lines inside the mail, so all line
			// breaks are removed before the file's encoding is searched for.
			Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(screenshot)), mail.Data.Replace("\r\n", ""));
			Assert.False(SendBugOrSuggestionDialog.InstanzExistiert);
		}

		[Fact]
		public void SqlErrorShowsTheErrorDialogWhoseReportIsSavedAndSent()
		{
			string datei = Path.Combine(Path.GetTempPath(), "mail_fehlerbericht.txt");
			File.Delete(datei);
			string sql = "SELECT * FROM mail_keine_tabelle";
			// Set only inside the ErrorDialog branch, so it proves the failing statement opened
			// that dialog.
			bool gesehen = false;

			using (new Dialogs(top =>
			{
				if (top is ErrorDialog err)
				{
					gesehen = true;
					err.ExitOnButtonClick = false;
					return Dialogs.Click(err, "buSenden");
				}
				if (top is SendErrorDialog send)
				{
					// The callback runs again for the same dialog. The first time, the file is
					// absent, so Speichern is clicked, and the file dialog it opens gets datei
					// below. Once the file exists, the description is filled in and OK sends.
					if (!File.Exists(datei))
						return Dialogs.Click(send, "buSpeichern");
					send.Controls.Find("tbBeschreibung", true)[0].Text = "Beim Speichern";
					return send.OkButton.PerformClick;
				}
				return Dialogs.IsFileDialog(top) ? Dialogs.FileName(top, datei) : null;
			}))
				Assert.ThrowsAny<Exception>(() => User.Current.Datenbankverbindung.nonquery(sql));

			Assert.True(gesehen);
			string gespeichert = File.ReadAllText(datei);
			// The saved report puts the statement after an "SQL:" line and a blank line.
			Assert.Contains("SQL:\r\n\r\n" + sql, gespeichert);
			Assert.Contains("mail_keine_tabelle", gespeichert);
			string gesendet = Text(smtp.Received.Single());
			Assert.Contains(sql, gesendet);
			// The description typed after saving appears only in the sent text, so the mail was
			// built after the save.
			Assert.Contains("Beim Speichern", gesendet);
		}

		[Fact]
		public void UnhandledExceptionDialogSendsTheReportWithItsTrace()
		{
			// As the program's handler of unhandled exceptions opens it.
			InternalErrorDialog dlg = new InternalErrorDialog(new InvalidOperationException("mail_unbehandelt"), null);

			// Two dialogs are answered: OK on the InternalErrorDialog, then OK on the
			// SendErrorDialog that follows it.
			using (new Dialogs(top => top == dlg ? (Action)dlg.OkButton.PerformClick : top is SendErrorDialog send ? send.OkButton.PerformClick : (Action)null))
				dlg.ShowDialog();

			LocalSmtpServer.Mail mail = smtp.Received.Single();
			Assert.Equal(new[] { "bugs@vendor.example" }, mail.Rcpt);
			// The exception type is searched in the joined text; the message is searched in the
			// raw data.
			Assert.Contains("InvalidOperationException", Text(mail));
			Assert.Contains("mail_unbehandelt", mail.Data);
		}
	}
}
