/*
 * Extends MailMessage to send mail over SMTP, using the current user's credentials and the current
 * Mandant's server and port. Send turns the HTML property into a plain-text alternate view. When
 * IsBodyHtml is set, Send also adds an HTML view in which embedded base64 images are replaced by
 * cid: references backed by linked resources. HTML must be set before Send is called. Send
 * failures are written to Trace and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Mandanten;

namespace WindowsControlLibrary.SmtpMail
{
	public class FenvitoSmtpMailMessage : System.Net.Mail.MailMessage
	{
		/// <summary>
		/// The credentials are copied from User.Current at construction, so later changes to the
		/// user do not affect this instance.
		/// </summary>
		private string username;

		private string passwort;
		/// <summary>
		/// Holds only the stream of the most recently extracted image; Send closes it in finally.
		/// </summary>
		private MemoryStream mem;
		private readonly Regex embeddedImageRegex = new Regex("src=\"data:image/.*?\"");

		public FenvitoSmtpMailMessage() : base()
		{
			username = User.Current.SMTP_Username;
			passwort = User.Current.SMTP_Password;
			SubjectEncoding = System.Text.Encoding.UTF8;
			BodyEncoding = System.Text.Encoding.UTF8;
		}

		public string HTML { get; set; }

		public bool KopieAnAbsender { get; set; }

		public bool Send()
		{
			// The plain text goes to both Body and a text/plain view; a null HTML throws here,
			// before the try block.
			Body = System.Web.HttpUtility.HtmlDecode(Regex.Replace(HTML, "<(.|\n)*?>", ""));
			AlternateView txtView = AlternateView.CreateAlternateViewFromString(Body, System.Text.Encoding.UTF8, "text/plain");
			AlternateViews.Add(txtView);
			if (IsBodyHtml)
			{
				// Body is cleared so that the content travels only in the alternate views.
				Body = string.Empty;
				// A local copy is rewritten, so the HTML property keeps its data URIs.
				string HTML = this.HTML;
				List<LinkedResource> resourceList = new List<LinkedResource>();
				resourceList = ExtrahiereUndKorrigiereBilder(ref HTML);

				AlternateView htmlView = AlternateView.CreateAlternateViewFromString(HTML, System.Text.Encoding.UTF8, "text/html");
				htmlView.TransferEncoding = System.Net.Mime.TransferEncoding.QuotedPrintable;
				if (resourceList.Count > 0)
				{
					foreach (LinkedResource item in resourceList)
					{
						htmlView.LinkedResources.Add(item);
					}
				}

				AlternateViews.Add(htmlView);
			}

			Mandant mandant = User.Current.Mandant;
			SmtpClient client = new SmtpClient(mandant.SMTP_Server, mandant.SMTP_Port);
			client.DeliveryMethod = SmtpDeliveryMethod.Network;

			// An empty user name falls back to the Windows credentials of the process (what
			// UseDefaultCredentials sets; Mono refuses that setter, not these credentials).
			if (String.IsNullOrEmpty(username))
			{
				client.Credentials = CredentialCache.DefaultNetworkCredentials;
			}
			else
			{
				// The name is split at the first backslash: "ab\cd" gives user "cd" and domain
				// "ab", and a name without a backslash passes no domain.
				int sep = username.IndexOf('\\');
				if (sep == -1)
				{
					client.Credentials = new NetworkCredential(username, passwort);
				}
				else
				{
					client.Credentials = new NetworkCredential(username.Remove(0, sep + 1), passwort, username.Substring(0, sep));
				}
			}

			try
			{
				client.Send(this);
				return true;
			}
			catch (SmtpException ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				System.Diagnostics.Trace.WriteLine(ex.StackTrace);
				return false;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				System.Diagnostics.Trace.WriteLine(ex.StackTrace);
				return false;
			}
			finally
			{
				mem?.Close();
			}
		}

		/// <summary>
		/// Each pass rewrites the first data URI to alt="imageN" src="cid:imageN" and wraps the
		/// decoded bytes in a LinkedResource whose ContentId and ContentLink both use imageN. This
		/// lets the HTML view resolve each reference. The MIME type comes from the first
		/// "image/...;" in the remaining HTML.
		/// </summary>
		private List<LinkedResource> ExtrahiereUndKorrigiereBilder(ref string HTML)
		{
			int i = 0;
			List<LinkedResource> resourceList = new List<LinkedResource>();
			while (embeddedImageRegex.IsMatch(HTML))
			{
				var imageType = new Regex("image/.*?;").Match(HTML).Value.Replace("image/", "").Replace(";", "");
				string imageName = string.Format("image{0}", i);
				string MIMEtype = "image/" + imageType;

				string HTMLBildWert = embeddedImageRegex.Match(HTML).Value.Replace("src=\"", "").Replace("\"", "").Split(',')[1];

				HTML = embeddedImageRegex.Replace(HTML, $"alt=\"{imageName}\" src=\"cid:{imageName}\"", 1);

				byte[] imageBytes = Convert.FromBase64String(HTMLBildWert);

				mem = new MemoryStream(imageBytes);

				mem.Position = 0;
				LinkedResource res = new LinkedResource(mem, MIMEtype);
				res.ContentId = imageName;
				res.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
				res.ContentType = new System.Net.Mime.ContentType(MIMEtype);
				res.ContentType.Name = imageName; ;
				res.ContentLink = new Uri("cid:" + imageName);

				i++;
				resourceList.Add(res);
			}
			return resourceList;
		}

		public void ArchiviereMail()
		{
		}
	}
}
