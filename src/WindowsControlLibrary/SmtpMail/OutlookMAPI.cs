/*
 * Sends mail through Outlook over COM interop, behind the same I_MAPI calls as the SMTP sender.
 * The Outlook application and its MAPI namespace are static and shared by every instance, created
 * lazily by the constructor, while each instance holds its own mail item. A caller logs on, which
 * creates a fresh mail item, then adds recipients and attachments, then sends; before Logon those
 * calls find no mail item and do nothing. Failures are traced and their message kept in a static
 * error string read through Error, except in Attach, which rethrows.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Drawing;
using Microsoft.Office.Interop.Outlook;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
using Convert = System.Convert;

namespace WindowsControlLibrary.SmtpMail
{
    public class OutlookMAPI : MAPIBase, I_MAPI
    {
        /// <summary>
        /// Shared by all instances, so one Outlook application and namespace serve every sender
        /// until Restart clears them.
        /// </summary>
        static Microsoft.Office.Interop.Outlook.Application app = null;
        static Microsoft.Office.Interop.Outlook.NameSpace nspc = null;
        Microsoft.Office.Interop.Outlook._MailItem mailItem;
        bool asHtml = true;
        /// <summary>
        /// Static like the application, so an error set by one instance is visible through Error on
        /// every other; Logon and Send clear it, AddRecip only sets it.
        /// </summary>
        static string error = "";

        /// <summary>
        /// Creates the shared application and namespace only when they are missing. A COM failure
        /// is rethrown as an ApplicationException carrying the translated message, with the
        /// original exception as inner exception.
        /// </summary>
        public OutlookMAPI()
        {
            try
            {
                if (app == null)
                    app = new Microsoft.Office.Interop.Outlook.Application();

                if (nspc == null)
                    nspc = app.GetNamespace("MAPI");
            }
            catch (COMException ex)
            { throw new ApplicationException(Globalization.Sprachtools.Translate("Es konnte keine Verbindung mit Microsoft® Office Outlook® hergestellt werden.)\r" +
                "\rUrsache: COM-Exception\r({0}", new object[] { ex.Message }), ex); }
        }

        /// <summary>
        /// Logs off the shared namespace whenever any instance is finalized, not only the last one.
        /// Errors are only traced, since an exception escaping a finalizer would end the process.
        /// </summary>
        ~OutlookMAPI()
        {
            try
            {
                if (nspc != null)
                {
                    nspc.Logoff();
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Outlook Exc: " + ex.Message, "~OutlookMAPI");
            }
        }

        public bool AsHtml { get { return asHtml;  } set { asHtml = value; } }

        /// <summary>
        /// Restart Outlook for association with new credentials (for SharedDB usage)
        /// </summary>
        public void Restart()
        {
            // Clearing the static fields makes the next constructor build a new application and
            // namespace. The constructor call below does that at once, and its finalizer is
            // suppressed so that collecting the throwaway instance cannot log off the namespace it
            // has just created.
            app = null;
            nspc = null;
            GC.SuppressFinalize(new OutlookMAPI());
        }

        public bool AddRecip(string Name, string Addr, MAPIBase.RcpType Type)
        {
            try
            {
                if (mailItem != null)
                {
                    Microsoft.Office.Interop.Outlook.Recipients Rcp = mailItem.Recipients;
                    // Outlook resolves the combined form, for example name "Sales" and address
                    // "s@host" give "Sales <s@host>".
                    string addr = Name + " <" + Addr + ">";

                    Microsoft.Office.Interop.Outlook.Recipient xRcp = Rcp.Add(addr);

                    // 1, 2 and 3 are Outlook's To, CC and BCC recipient types. Any other type,
                    // MAPI_ORIG included, throws, is caught below and returns false with the
                    // message in error, although Rcp.Add has already added the recipient.
                    int type;
                    switch (Type)
                    {
                        case RcpType.MAPI_TO: type = 1; break;
                        case RcpType.MAPI_CC: type = 2; break;
                        case RcpType.MAPI_BCC: type = 3; break;
                        default:
                            throw new System.Exception("Recipient-Typ konnte nicht festgestellt werden");
                    }
                    xRcp.Type = type;
                    return true;
                }
            }
            catch (System.Exception ex)
            { 
                Trace.WriteLine(ex.Message);
                error = ex.Message;
            }
            return false;
        }

        public void Attach(string FilePath)
        { 
            try
            {
                if (mailItem != null)
                {
                    // Attaches a copy of the file; the two Missing arguments leave position and
                    // display name to Outlook.
                    mailItem.Attachments.Add(FilePath, OlAttachmentType.olByValue, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Clears the shared error, logs on to the namespace without a dialog and in a new session,
        /// then creates the mail item that AddRecip, Attach and Send work on. Calling it again
        /// replaces the mail item, so earlier recipients and attachments no longer belong to this
        /// instance.
        /// </summary>
        public bool Logon(string UserProfile, string Password, IntPtr hwnd)
        {
            try
            {
                error = "";
                nspc.Logon(UserProfile, Password, false, true);
                mailItem = app.CreateItem(OlItemType.olMailItem) as Microsoft.Office.Interop.Outlook._MailItem;
                return true;
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.Message);
                error = ex.Message;
            }
            return false;
        }

        public bool Logoff()
        {
            try
            {
                nspc?.Logoff();
                // Dropping the mail item makes later AddRecip and Send calls return false until
                // Logon runs again.
                mailItem = null;
                return true;
            }
            catch (System.Exception ex) 
            { 
                Trace.WriteLine(ex.Message); 
            }
            return false;
        }

        public bool Send(string Subject, string Body, int Priority)
        {
            try
            {
                error = "";
                if(mailItem != null)
                {
                    // Inline base64 images are taken out of the HTML first. The returned names
                    // match the cid references now written into Body, so each image is saved to
                    // the temp folder and attached as an embedded item under that name.
                    List<(string, Image)> ölpferd = ExtrahiereUndKorrigiereBilder(ref Body);
                    List<string> zuLöscheneDateien = new List<string>();
                    for(int i = 0; i < ölpferd.Count; i++)
                    {
                        string bild_name = ölpferd[i].Item1;
                        Image bild = ölpferd[i].Item2;

                        // Example: image0 becomes the temp folder path plus image0.jpg;
                        // GetTempPath ends with a separator, so plain concatenation forms a valid
                        // path.
                        string pfad = Path.GetTempPath() + bild_name + ".jpg";
                        bild.Save(pfad);
                        zuLöscheneDateien.Add(pfad);

                        Attachment attachment = mailItem.Attachments.Add(pfad, Microsoft.Office.Interop.Outlook.OlAttachmentType.olEmbeddeditem, 0, Type.Missing);
                        // The first property receives the MIME type and the second the image name,
                        // which ties the attachment to the cid reference in the HTML.
                        attachment.PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x370E001F", "image/jpg");
                        attachment.PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x3712001F", bild_name);
                    }

                    mailItem.Subject = Subject;

                    // In HTML mode Body is used as it stands after the image rewrite above.
                    if (AsHtml)
                    {
                        mailItem.BodyFormat = OlBodyFormat.olFormatHTML;
                        mailItem.HTMLBody = Body;       // Body ist in diesem Fall HTML, d.h. <html>...</html>
                    }
                    else
                    {
                        mailItem.BodyFormat = OlBodyFormat.olFormatPlain;
                        // The plain-text path strips anything that looks like a tag, then decodes
                        // entities, so "&amp;" becomes "&".
                        mailItem.Body = HttpUtility.HtmlDecode(Regex.Replace(Body, "<(.|n)*?>", ""));
                    }

                    // Priority 3 is normal; values below it map to high importance, values above it to low.
                    if (Priority < 3)
                    {
                        mailItem.Importance = OlImportance.olImportanceHigh;
                    }
                    else if (Priority == 3)
                    {
                        mailItem.Importance = OlImportance.olImportanceNormal;
                    }
                    else
                    {
                        mailItem.Importance = OlImportance.olImportanceLow;
                    }
                    mailItem.Send();

                    // The temporary image files are deleted only after Send returns; an exception
                    // before this point leaves them in the temp folder.
                    foreach(string zuLöschendeDatei in zuLöscheneDateien)
                        if (System.IO.File.Exists(zuLöschendeDatei))
                            System.IO.File.Delete(zuLöschendeDatei);

                    return true;
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.Message);
                error = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Each pass takes the first src="data:image/..." attribute. Example:
        /// src="data:image/png;base64,AAAA" gives the base64 text AAAA after the comma, and the
        /// attribute is replaced by alt="image0" src="cid:image0"; the next pass finds the next
        /// data URI and uses image1. Because each pass replaces exactly one match, the loop ends
        /// once no data URI remains. Invalid base64 or image data throws, which Send catches.
        /// </summary>
        List<(string, Image)> ExtrahiereUndKorrigiereBilder(ref string HTML)
        {
            int dateiIndex = 0;

            List<(string, Image)> ergebnisListe = new List<(string, Image)>();

            Regex imageRegexFinder = new Regex("src=\"data:image/.*?\"");

            string encoding;

            while (imageRegexFinder.IsMatch(HTML))
            {
                encoding = new Regex("image/.*?;").Match(HTML).Value.Replace("image/", "").Replace(";", "");        // image/jpeg, image/png etc.

                string imageName = String.Format("image{0}", dateiIndex);

                string oldPath = imageRegexFinder.Match(HTML).Value.Replace("src=\"", "").Replace("\"", "").Split(',')[1];
                HTML = imageRegexFinder.Replace(HTML, "alt=\"" + imageName + "\" src=\"cid:" + imageName + "\"", 1); // 1 Ersetzung
                // Image.FromStream needs its stream to stay open for the image's lifetime, so the
                // stream is not disposed here.
                MemoryStream Stream = new MemoryStream(Convert.FromBase64String(oldPath));
                {
                    Stream.Position = 0;
                    Image Image = Image.FromStream(Stream);

                    dateiIndex++;

                    ergebnisListe.Add((imageName, Image));
                }
            }
            return ergebnisListe;
        }

        /// <summary>
        /// Nothing to reset here, since Logon creates a fresh mail item for each mail.
        /// </summary>
        public void Reset() { }

        public string Error() { return error; }

        /// <summary>
        /// Sending documents is not supported by this sender and always reports false.
        /// </summary>
        public bool SendDocuments(string Files) { return false;  }
    }
}
