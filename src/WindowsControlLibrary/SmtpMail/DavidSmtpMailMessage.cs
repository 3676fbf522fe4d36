/*
 * Builds and sends an outgoing mail through the David COM API. Send logs on without
 * authentication, creates a mail item in the outbox, and fills in the sender, recipients, subject
 * and attachments. It sets both an HTML body and a plain-text body. Base64 images embedded in the
 * HTML are decoded, and their src attributes are rewritten to cid:imageN references.
 * AttachInlineHTMLimages then writes each image to a temp file and attaches it under that content
 * ID, and the temp files are deleted once the mail has been sent. Any error is shown in a message
 * box, and Send returns false.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using WindowsControlLibrary.Globalization;
using Interop.DvApi32;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary.SmtpMail
{
	public class DavidSmtpMailMessage
	{
		/// <summary>
		/// The lists and strings start empty rather than null, so Send can iterate and test them
		/// directly; Priority stays 0 and SenderName stays null.
		/// </summary>
		public DavidSmtpMailMessage()
		{
			Sender = "";
			Recipients = new List<(string Name, string Address)>();
			CC = new List<(string Name, string Address)>();
			BCC = new List<(string Name, string Address)>();
			Subject = "";
			Attachments = new List<string>();
			Content = "";
		}

		public string Sender { get; set; }
		public List<(string Name, string Address)> Recipients { get; private set; }
		public List<(string Name, string Address)> CC { get; private set; }
		public List<(string Name, string Address)> BCC { get; private set; }
		public string Subject { get; set; }
		public List<string> Attachments { get; private set; }
		public string Content { get; set; }
		public int Priority { get; set; }
		public string SenderName { get; set; } = null;

		/// <summary>
		/// Der Bildname im HTML muss mit src="cid:image0" bzw. src="image0" oder hochgezählt bis image(n) geschrieben sein
		/// </summary>
		public bool Send()
		{
			try
			{
				// A COMException from this call or from any later COM call lands in the first
				// catch, which shows the installation hint instead of the raw message.
				DavidAPI david = new DavidAPI();
				david.LoginOptions = (DvLoginOptions)DvLoginOptionTypes.davidNOAUTO;
				Account account = david.Logon("", "", "", "", "", "NOAUTH");
				Archive archive = account.GetSpecialArchive(DvArchiveTypes.davidOUTBOX);
				MailItem newMail = (MailItem)archive.NewItem(DvItemTypes.davidITEM_MAIL);
				if (!string.IsNullOrEmpty(Sender))
				{
					// The sender is set from the Address of a new address item created in the
					// outbox, not from the raw string; DisplayName is set only when SenderName is
					// non-empty.
					AddressItem addresse = (AddressItem)archive.NewItem(DvItemTypes.davidITEM_ADDRESS);
					addresse.EMail = Sender;
					if (!string.IsNullOrEmpty(SenderName))
					{
						addresse.DisplayName = SenderName;
					}
					newMail.Options.Sender = addresse.Address;
				}
				// Pairs with an empty name or a null address are skipped silently (see
				// AddAdressesTo).
				AddAdressesTo(Recipients, newMail.Recipients);
				AddAdressesTo(CC, newMail.CC);
				AddAdressesTo(BCC, newMail.BCC);
				newMail.Subject = Subject;
				//Bilder extrahieren
				string HTML = Content;
				// This must run before HTMLText is assigned, because it rewrites the local HTML
				// copy. Content itself is left unchanged.
				List<(Image, string)> inlineImages = ExtrahiereUndErsetzeBilder(ref HTML);

				// The returned temp paths are kept so that DeleteTmpFiles can remove them after
				// sending.
				List<string> imagePaths = AttachInlineHTMLimages(inlineImages, ref newMail);

				foreach (string att in Attachments)
				{
					newMail.Attachments.Add(att);
				}

				newMail.BodyText.HTMLText = HTML;
				// Tags are stripped lazily and entities decoded afterwards, e.g. "<p>A &amp;
				// B</p>" becomes "A & B".
				newMail.BodyText.PlainText = System.Web.HttpUtility.HtmlDecode(Regex.Replace(HTML, "<(.|\n)*?>", ""));
				newMail.Options.OptimizedDelivery = true;
				newMail.Options.UserHold = false;
				DvMessagePriority dpri;
				// The guards cover every int, so default is never reached. Below 3 is high (1 is the
				// highest), 3 is normal and above 3 is low; the unset Priority of 0 gives high.
				switch (Priority)
				{
					case int i when i < 3:
						dpri = DvMessagePriority.davidPRIORITY_HIGH;
						break;
					case int i when i == 3:
						dpri = DvMessagePriority.davidPRIORITY_NORMAL;
						break;
					case int i when i > 3:
						dpri = DvMessagePriority.davidPRIORITY_LOW;
						break;
					default:
						throw new Exception(Sprachtools.Translate("Dieser Fehler sollte niemals auftreten"));
				}
				newMail.Options.Priority = dpri;
				newMail.Send();
				// The temp image files are removed only after newMail.Send() has returned.
				DeleteTmpFiles(imagePaths);

				account.Logoff();
				return true;
			}
			catch (COMException)
			{
				MessageBox.Show(Sprachtools.Translate("Fehler bei der Initialisierung der erforderlichen David-Komponente. Bitte überprüfen Sie, ob sich auf Ihrem Computer \"Tobit David\" befindet."), Sprachtools.S_Fehler);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Each image is saved as imageN.jpg in the temp folder and attached with content ID
		/// cid:imageN. That ID matches the src the extractor wrote into the HTML, so the mail
		/// client can resolve it.
		/// </summary>
		public List<string> AttachInlineHTMLimages(List<(Image bild, string imageName)> inlineImages, ref MailItem mailItem)
		{
			List<string> tmpImagePaths = new List<string>();
			foreach (var item in inlineImages)
			{
				Image bild = item.bild;
				string imageName = item.imageName;
				var tmpImagePath = Path.GetTempPath() + imageName + ".jpg";
				bild.Save(tmpImagePath);
				mailItem.Attachments.Add(tmpImagePath, $"cid:{imageName}");
				tmpImagePaths.Add(tmpImagePath);
			}
			return tmpImagePaths;
		}

		/// <summary>
		/// An address given without a name is dropped, so it never reaches the mail; the third
		/// argument is always empty.
		/// </summary>
		private void AddAdressesTo(List<(string Name, string Address)> source, Addresses destination)
		{
			foreach (var (Name, Address) in source)
			{
				if (!string.IsNullOrEmpty(Name) && Address != null)
				{
					destination.Add(Name, Address, "");
				}
			}
		}

		/// <summary>
		/// The loop runs while a data URI remains and replaces only the first match on each pass,
		/// so each pass consumes one image and i numbers them in order. For example, two images
		/// become src="cid:image0" and src="cid:image1". The payload is the text after the first
		/// comma, so "data:image/png;base64,AAAA" yields "AAAA". A payload without a comma, or one
		/// that is not valid base64, throws, and Send shows that message.
		/// </summary>
		private List<(Image bild, string imageName)> ExtrahiereUndErsetzeBilder(ref string HTML)
		{
			Regex reg = new Regex("src=\"data:image/.*?\"");
			int i = 0;
			List<(Image bild, string imageName)> inlineImages = new List<(Image bild, string imageName)>();
			while (reg.IsMatch(HTML))
			{
				var imageType = new Regex("image/.*?;").Match(HTML).Value.Replace("image/", "").Replace(";", "");
				string imageName = string.Format("image{0}", i);
				string MIMEtype = "image/" + imageType;

				string HTMLBildWert = reg.Match(HTML).Value.Replace("src=\"", "").Replace("\"", "").Split(',')[1];

				HTML = reg.Replace(HTML, $"alt=\"{imageName}\" src=\"cid:{imageName}\"", 1);

				// The stream stays open because the image reads from it for its whole lifetime.
				MemoryStream mem = new MemoryStream(Convert.FromBase64String(HTMLBildWert));
				{
					mem.Position = 0;
					Image img = Image.FromStream(mem);
					inlineImages.Add((img, imageName));
					i++;
				}
			}
			return inlineImages;
		}

		private void DeleteTmpFiles(List<string> imagePaths)
		{
			// Deletes the files in parallel and skips paths that no longer exist.
			imagePaths.AsParallel().Where(path => File.Exists(path)).ForAll(path => File.Delete(path));
		}
	}
}
