/*
 * Builds and sends an e-mail through either an external MAPI mail program or the internal SMTP
 * client, depending on the current user's setting. MailMessage keeps the recipients, copies,
 * sender and attachments as raw semicolon-separated strings. SendMessage parses them with
 * ExtractAddresses into Name_Addr entries and gathers every entry that carries an Error. Outside
 * the single-document Outlook mode, it refuses to send while any entry is faulty. EMailAdresse
 * formats a name and address pair, and its static CheckValidAddress validates an address string
 * segment by segment, independently of that parser. The exc flag of SendMessage decides whether
 * failures appear in a message box or are thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using Benutzerverwaltung;

using Fenvito.Globalization;

using DatabaseLibrary.Base;

using WindowsControlLibrary.Smtp;

namespace Fenvito.Mailing
{
  /// <summary>
  /// Klasse für den Versand von Mails
  /// </summary>
  public class MailMessage
  {
    /// <summary>
    /// CC and BCC are semicolon-separated address lists that SendMessage parses with
    /// ExtractAddresses, just like EmpfängerMail.
    /// </summary>
    public string CC;
    public string BCC;
    /// <summary>
    /// A single archive address that SendMessage appends to the BCC list unparsed, with no name and
    /// no error check.
    /// </summary>
    public string ArchivC;

    public string EmpfängerMail = "";
    public string EmpfängerName = "";

    public string AbsenderMail;
    public string AbsenderName;

    public string Betreff = "";
    public string Nachricht;

    /// <summary>
    /// Semicolon-separated file paths, split and trimmed by the Attachments property.
    /// </summary>
    public string Anhang = "";

    public string Fax = "";

    public int EmpfID;
    public int AdressID;

    public int PostbuchID;

    public bool ausBelegGeöffnet;

    public int TeilnehmerIndex;

    /// <summary>
    /// Starts at 3, the middle of the 1-to-5 range accepted by Priority.
    /// </summary>
    private int priority = 3;

    /// <summary>
    /// When set, SendMessage adds the first parsed sender address as a BCC recipient.
    /// </summary>
    public bool KopieAnAbsender;

    public WindowsControlLibrary.IKontaktObjekt Kontaktobj
      = null;

    // Trennzeichen der einzelnen Adressen
    private static char[] semicolon = new char[] { ';' };
    // Zeichen, bei denen der Name in Anführungszeichen gesetzt wird
    private static char[] colons = new char[] { ',', ';' };
    // Klammern um die eigentliche Adresse
    private static char[] brackets = new char[] { '<', '>' };
    // Mimetypes
    private static Dictionary<string, string> dictContent
      = new Dictionary<string, string>(24);

    /// <summary>
    /// Fills the extension-to-MIME-type table used when SMTP attachments are built. The dictionary
    /// uses the default case-sensitive comparer, so ".PDF" is not found here and falls through to
    /// the registry lookup in SendMessage.
    /// </summary>
    static MailMessage()
    {
      dictContent.Add(".bmp", "image/bmp");
      dictContent.Add(".doc", "application/msword");
      dictContent.Add(".exe", "application/x-msdownload");
      dictContent.Add(".dll", "application/x-msdownload");
      dictContent.Add(".gif", "image/gif");
      dictContent.Add(".htm", "text/html");
      dictContent.Add(".html", "text/html");
      dictContent.Add(".jpg", "image/jpeg");
      dictContent.Add(".jpeg", "image/jpeg");
      dictContent.Add(".mp3", "audio/mpeg");
      dictContent.Add(".pdf", "application/pdf");
      dictContent.Add(".png", "image/png");
      dictContent.Add(".ppt", "application/vnd.ms-powerpoint");
      dictContent.Add(".rar", "application/x-rar-compressed");
      dictContent.Add(".rpt", "application/x-rpt");
      dictContent.Add(".sql", "text/plain");
      dictContent.Add(".ttx", "text/plain");
      dictContent.Add(".txt", "text/plain");
      dictContent.Add(".xbr", "text/xml");
      dictContent.Add(".xls", "application/vnd.ms-excel");
      dictContent.Add(".xml", "text/xml");
      dictContent.Add(".xsd", "text/xml");
      dictContent.Add(".zip", "application/zip");
    }

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public MailMessage()
      : base()
    {
      // The sender defaults to the logged-in user and can be overwritten before sending.
      AbsenderMail = User.Current.Mail;
      AbsenderName = User.Current.VollName;
    }

    /// <summary>
    /// Die E-Mail Adresse des Empfängers.
    /// </summary>
    public EMailAdresse Empfänger
    {
      // A new EMailAdresse is built on every read, so changes to it do not write back into
      // EmpfängerName or EmpfängerMail.
      get { return new EMailAdresse(EmpfängerName, EmpfängerMail); }
    }

    /// <summary>
    /// Die E-Mail Adresse des Absenders.
    /// </summary>
    public EMailAdresse Absender
    {
      get { return new EMailAdresse(AbsenderName, AbsenderMail); }
    }

    /// <summary>
    /// Priorität der E-Mail von 1 (höchste) bis 5 (niedrigste).
    /// </summary>
    [Browsable(false)]
    public int Priority
    {
      get { return this.priority; }
      set
      {
        // Values outside 1 to 5 are ignored silently, and the previous priority is kept.
        if (value >= 1 && value <= 5)
        {
          this.priority = value;
        }
      }
    }

    /// <summary>
    /// Erzeugt die textuelle Darstellung einer Adresse mit Name.
    /// </summary>
    /// <param name="na">Eine Name_Addr Instanz.</param>
    /// <returns>Eine Zeichenfolge.</returns>
    public string BuildAddresses(Name_Addr na)
    {
      if (string.IsNullOrEmpty(na.Adresse))
      {
        return "";
      }
      if (!string.IsNullOrEmpty(na.Name))
      {
        return na.Name + " <" + na.Adresse + ">";
      }
      else
      {
        return na.Adresse;
      }
    }

    /// <summary>
    /// Extrahiert alle validen Adressen aus der
    /// angegebenen Mailadresse.
    /// </summary>
    /// <param name="Adresse">Eine valide Mailadresse.</param>
    /// <returns>Eine Liste mit den Adressen.</returns>
    public List<Name_Addr> ExtractAddresses(string Adresse)
    {
      // Null or blank input yields null rather than an empty list, so callers in SendMessage test
      // for null before looping.
      if (Adresse == null) return null;
      Adresse = Adresse.Trim();
      if (Adresse == "") return null;
      List<Name_Addr> lines = new List<Name_Addr>();
      // Each semicolon segment becomes one Name_Addr. A faulty segment keeps its raw text in Error
      // and usually leaves Adresse unset.
      string[] parts = Adresse.Split(semicolon,
        StringSplitOptions.RemoveEmptyEntries);
      int myL, myR;
      Name_Addr na;
      string[] coltmp;
      string nm, ml, sn;
      int ic, iclast;
      foreach (string str in parts)
      {
        na = new Name_Addr();
        myL = str.IndexOf('<');
        myR = str.IndexOf('>');
        // Takes the bracket form only when '<' comes before '>'. A segment with misplaced brackets
        // fails the next branch as well and ends up as an error.
        if (myL != -1 && myL < myR)
        {
          coltmp = str.Split(brackets, StringSplitOptions.RemoveEmptyEntries);
          if (coltmp.Length >= 2)
          {
            // The '@' must appear after the first character of the bracketed text. An address
            // starting with '@' is treated as an error.
            if (coltmp[1].IndexOf('@') > 0)
            {
              // Any non-blank text after the closing bracket marks the entry as an error.
              if (coltmp.Length > 2 && string.Join("", coltmp, 2, coltmp.Length - 2).Trim() != "")
              {
                na.Error = str;
              }
              else
              {
                na.Adresse = coltmp[1].Trim();
                if (na.Adresse == "") na.Adresse = null;
                // Surrounding spaces and quotes are removed from the name. A name that contains a
                // comma is then quoted again, for example "Doe, Jane".
                na.Name = coltmp[0].Trim(new char[] { ' ', '"' });
                if (na.Name.IndexOfAny(colons) != -1)
                {
                  na.Name = '"' + na.Name + '"';
                }
              }
            }
            else
            {
              na.Error = str;
            }
          }
          else if (coltmp.Length == 1)
          {
            if (coltmp[0].IndexOf('@') > 0)
            {
              na.Adresse = coltmp[0].Trim();
              if (na.Adresse == "")
              {
                na.Adresse = null;
              }
              na.Name = "";
            }
            else
            {
              na.Error = str;
            }
          }
        }
        else if (myL == -1 && myR == -1 && str.IndexOf('@') > 0)
        {
          nm = ""; ml = ""; sn = "";
          na.Adresse = str.Trim(new char[] { ' ', '"' });
          ic = na.Adresse.IndexOf(" ");
          iclast = na.Adresse.LastIndexOf(" ");
          if (na.Adresse == "")
          {
            na.Adresse = null;
            na.Error = str;
          }
          if (ic != -1 && iclast != -1)
          {
            nm = na.Adresse.Substring(0, ic);
            ml = na.Adresse.Substring(ic, iclast - ic);
            sn = na.Adresse.Substring(iclast, na.Adresse.Length - iclast);

            if (sn.IndexOf("@") > 0)
            {
              // An empty trim-character array makes TrimStart remove leading whitespace, which
              // drops the space that Substring kept at iclast.
              sn = sn.TrimStart(new char[0]);
              na.Adresse = sn;
              na.Name = nm + ml;
            }
            else
            {
              na.Error = str;
            }
          }
          else
          {
            na.Name = "";
            na.Adresse = str.Trim(new char[] { ' ', '"' });
          }
        }
        else
        {
          na.Error = str;
        }
        lines.Add(na);
      }
      return lines;
    }

    /// <summary>
    /// Ein Array der Dateinamen aller Attachments.
    /// </summary>
    public string[] Attachments
    {
      // Splits Anhang on ';', trims each part and drops blank parts. A null Anhang gives an empty
      // array.
      get
      {
        List<string> att = new List<string>();
        if (this.Anhang != null)
        {
          foreach (string str in this.Anhang.Split(semicolon,
            StringSplitOptions.RemoveEmptyEntries))
          {
            string s = str.Trim();
            if (s != "")
            {
              att.Add(s);
            }
          }
        }
        return att.ToArray();
      }
    }
    /// <summary>
    /// Sendet die Mail
    /// </summary>
    /// <returns>true, wenn die Mail versendet wurde, sonst false.</returns>
    public bool SendMessage(bool exc)
    {
      string error = "";

      List<Name_Addr> lstAbsender = ExtractAddresses(AbsenderMail);
      List<Name_Addr> lstAddr = ExtractAddresses(EmpfängerMail);
      List<Name_Addr> cc = ExtractAddresses(CC);
      List<Name_Addr> bcc = ExtractAddresses(BCC);

      // If there is no BCC list, bcc becomes the very same list object as lstAbsender. Any archive
      // address added below is then also appended to lstAbsender, but later code reads only its
      // first entry.
      if (KopieAnAbsender
        && lstAbsender != null
        && lstAbsender.Count > 0)
      {
        if (bcc == null)
        {
          bcc = lstAbsender;
        }
        else
        {
          bcc.Add(lstAbsender[0]);
        }
      }

      if (!string.IsNullOrEmpty(ArchivC))
      {
        if (bcc == null)
        {
          bcc = new List<Name_Addr>();
        }
        // The archive entry has no name and no Error, so it always passes the error check below.
        Name_Addr na = new Name_Addr();
        na.Adresse = ArchivC;
        bcc.Add(na);
      }

      User user = User.Current;

      // Any client setting other than Intern goes through MAPI. The finally block calls Reset on
      // every exit from the try, including the early returns and throws.
      if (user.ExternerEMailClient != SMTPClientID.Intern)
      {
        I_MAPI mapi = MAPIFactory.Instance;
        try
        {
          if (!mapi.Logon(user.SMTP_Username, user.SMTP_Password, IntPtr.Zero))
          {
            // When the logon error text contains this code and the instance is an OutlookMAPI,
            // Outlook is restarted before the failure is reported.
            if (mapi.Error().Contains("0x800706BA") && (mapi as OutlookMAPI) != null)
            {
              (mapi as OutlookMAPI).Restart();
            }
            const string s
              = "Die Anmeldung am externen E-Mail-Programm ist fehlgeschlagen."
              + "\rBitte überprüfen sie ihre Zugangsdaten."
              + "\r\r[ MAPISendMail: {0} ]";
            string str = Sprachtools.Translate(s, mapi.Error());
            if (!exc)
            {
              MessageBox.Show(str,
                                Sprachtools.Translate("E-Mail versenden"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
              throw new Exception(str);
            }
            return false;
          }
          // In OutlookSingle mode only the attachment list is passed to SendDocuments. Recipients,
          // subject, body and priority are not used, and the address lists are never checked for
          // errors.
          if (User.Current.ExternerEMailClient == SMTPClientID.OutlookSingle)
          {
            StringBuilder sb = new StringBuilder();
            foreach (string str in this.Attachments)
            {
              if (File.Exists(str))
              {
                sb.Append(str);
                sb.Append(';');
              }
              else
              {
                string s = "Die Datei '{0}' konnte nicht gefunden werden.";
                throw new FenvitoIllegalOperationException(
                  Sprachtools.Translate(s, str));
              }
            }
            // Drops the trailing separator, so "a.pdf; b.txt" becomes "a.pdf;b.txt".
            if (sb.Length > 0)
            {
              // remove last semicolon
              --sb.Length;
            }
            if (!mapi.SendDocuments(sb.ToString()))
            {
              const string s
                = "Beim Versand ist ein Fehler aufgetreten."
                + "\r[ MAPISendMail: {0} ]";
              string str = Sprachtools.Translate(s, mapi.Error());
              if (!exc)
              {
                MessageBox.Show(
                  str,
                  Sprachtools.Translate("E-Mail versenden"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
              else
              {
                throw new Exception(str);
              }
              return false;
            }
            return true;
          }
          // Only the first parsed sender is registered as originator. A faulty sender is skipped
          // silently here, unlike in the SMTP branch.
          if (lstAbsender != null)
          {
            if (lstAbsender.Count > 0)
            {
              Name_Addr first = lstAbsender[0];
              if (first.Error == null)
              {
                mapi.AddRecip(first.Name, first.Adresse, MAPIBase.RcpType.Originator);
              }
            }
          }
          if (lstAddr != null)
          {
            foreach (Name_Addr na in lstAddr)
            {
              if (na.Error == null)
              {
                mapi.AddRecip(na.Name, na.Adresse, MAPIBase.RcpType.TO);
              }
              else
              {
                // Faulty entries from all lists are collected, one per line, so the single report
                // below names every bad address at once.
                error += na.Error + '\r';
              }
            }
          }
          if (cc != null)
          {
            foreach (Name_Addr na in cc)
            {
              if (na.Error == null)
              {
                mapi.AddRecip(na.Name, na.Adresse, MAPIBase.RcpType.CC);
              }
              else
              {
                error += na.Error + '\r';
              }
            }
          }
          if (bcc != null)
          {
            foreach (Name_Addr na in bcc)
            {
              if (na.Error == null)
              {
                mapi.AddRecip(na.Name, na.Adresse, MAPIBase.RcpType.BCC);
              }
              else
              {
                error += na.Error + '\r';
              }
            }
          }

          if (error != "")
          {
            if (!exc)
            {
              MessageBox.Show(Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", error));
            }
            else
            {
              throw new Exception(
                Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", error));
            }
            return false;
          }
          // Runs after the address check, so an attachment error is only raised once all addresses
          // are valid. Recipients already added to mapi are then discarded by Reset in the finally
          // block.
          if (this.Anhang != null)
          {
            foreach (string str in this.Attachments)
            {
              if (File.Exists(str))
              {
                mapi.Attach(str);
              }
              else
              {
                string s = "Die Datei '{0}' konnte nicht gefunden werden.";
                throw new FenvitoIllegalOperationException(
                  Sprachtools.Translate(s, str));
              }
            }
          }
          if (!mapi.Send(this.Betreff, this.Nachricht, priority))
          {
            const string s
              = "Beim Versand ist ein Fehler aufgetreten."
              + "\r[ MAPISendMail: {0} ]";
            string str = Sprachtools.Translate(s, mapi.Error());
            if (!exc)
            {
              MessageBox.Show(
                str,
                Sprachtools.Translate("E-Mail versenden"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
              throw new Exception(str);
            }
            return false;
          }
          return true;
        }
        finally
        {
          mapi.Reset();
        }
      }
      else
      {
        SmtpMailMessage mail = new SmtpMailMessage();
        // A missing or faulty sender address is reported like the other address errors.
        if (lstAbsender != null && lstAbsender.Count > 0 && lstAbsender[0].Error == null)
        {
          mail.From = lstAbsender[0];
        }
        else
        {
          error += AbsenderMail + '\r';
        }
        if (lstAddr != null)
        {
          foreach (Name_Addr na in lstAddr)
          {
            if (na.Error == null)
            {
              mail.To.Add(na.Name, na.Adresse);
            }
            else
            {
              error += na.Error + '\r';
            }
          }
        }
        if (cc != null)
        {
          foreach (Name_Addr na in cc)
          {
            if (na.Error == null)
            {
              mail.Cc.Add(na.Name, na.Adresse);
            }
            else
            {
              error += na.Error + '\r';
            }
          }
        }
        if (bcc != null)
        {
          foreach (Name_Addr na in bcc)
          {
            if (na.Error == null)
            {
              mail.Bcc.Add(na.Name, na.Adresse);
            }
            else
            {
              error += na.Error + '\r';
            }
          }
        }
        if (error != "")
        {
          if (!exc)
          {
            MessageBox.Show(
              Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", error),
              Sprachtools.Translate("E-Mail versenden"),
              MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          else
          {
            throw new Exception(
              Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", error));
          }
          return false;
        }
        // Server and port come from the current user's client settings, not from this message.
        mail.Host = Benutzerverwaltung.User.Current.Mandant.SMTP_Server;
        mail.Port = Benutzerverwaltung.User.Current.Mandant.SMTP_Port;
        mail.Subject = this.Betreff;
        mail.Priority = priority;
        mail.Body = Nachricht;
        foreach (string str in this.Attachments)
        {
          if (File.Exists(str))
          {
            MailAttachment ma = new MailAttachment(str);
            string ext = Path.GetExtension(str);
            string ct = null;
            // A content type is looked up in the static table first, then under the extension's
            // key in HKEY_CLASSES_ROOT. Registry errors are swallowed, and
            // application/octet-stream is used when both lookups find nothing.
            if (!dictContent.TryGetValue(ext, out ct))
            {
              // unknown extensions are looked up in the registry
              try
              {
                using (RegistryKey rkey = Registry.ClassesRoot.OpenSubKey(ext))
                {
                  if (rkey != null)
                  {
                    ct = rkey.GetValue("Content Type", "").ToString().Trim();
                  }
                }
              }
              catch
              {
              }
            }
            ma.ContentType = string.IsNullOrEmpty(ct)
              ? "application/octet-stream"
              : ct;
            mail.Attachments.Add(ma);
          }
          else
          {
            // With exc false, a missing file is reported and skipped, and the loop carries on. The
            // mail is then sent without that attachment.
            if (!exc)
            {
              MessageBox.Show(
                Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", str),
                Sprachtools.Translate("E-Mail versenden"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
              throw new FenvitoIllegalOperationException(
                Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", str));
            }
          }
        }
        return mail.SendMessage();
      }
    }

  }

  /// <summary>
  /// Eine E-Mail-Adressen mit Name.
  /// </summary>
  public class EMailAdresse
  {
    public string Name, EMail;

    public override string ToString()
    {
      return Formatiert;
    }

    /// <summary>
    /// Initialisiert eine neue Instanz der EMailAdresse-Klasse.
    /// </summary>
    /// <param name="name">Der Name des Benutzers.</param>
    /// <param name="email">Die E-Mail-Adresse.</param>
    public EMailAdresse(string name, string email)
    {
      Name = name;
      EMail = email;
    }

    /// <summary>
    /// Die E-Mail Adresse(n) im MIME-Format.
    /// </summary>
    public string Formatiert
    {
      // Name and address are trimmed. When only one of them is present, that one is returned
      // alone.
      get
      {
        string n = Name == null ? "" : Name.Trim();
        string e = EMail == null ? "" : EMail.Trim();
        if (n != "" && e != "")
        {
          e = e.Replace(";", "; ");
          string ss = "";
          // For an address list, only the first address is bracketed. Name "Jane" with "a@x;b@y"
          // becomes "a@x; b@y", then ">" is inserted before the first ';', giving "Jane <a@x>;
          // b@y".
          int ind = e.IndexOf(';');
          if (ind > 0)
          {
            e = e.Insert(ind, ">");
            ss = string.Format("{0} <{1}", n, e);
          }
          else
          {
            ss = string.Format("{0} <{1}>", n, e);
          }
          return ss;
        }
        if (n == "")
        {
          return e;
        }
        return n;
      }
    }


    // Internal check for '@' and '<' '>'
    private static bool Check_AT(StringBuilder sb)
    {
      // Spaces are removed and trailing ';' and '>' are trimmed before the '@' is located. False
      // means the '@' directly follows '<', is the first character, or is the last character. For
      // example, "Jane <@x>" and "a@" both fail, while "a@x" passes.
      string s = sb.ToString().Replace(" ", "");
      string str = s.TrimEnd(new char[] { ';', '>' });
      int l = str.IndexOf('<');
      int a = str.IndexOf('@');
      if (l > -1 && l + 1 == a)
      {
        return false;
      }
      return (a != 0 && str.Length - 1 != a);
    }

    /// <summary>
    /// Checks if a MIME address is a valid address.
    /// </summary>
    /// <param name="Adresse">
    /// The string given by the user is a sequence
    /// of strings that is separated by a semicolon.
    /// Each sequence is either a "naked" e-mail address
    /// or a name in combination with an e-mail address
    /// like this:
    /// &quot;John Doe&quot; &lt;jdoe@mail.example&gt;.
    /// If a name contains a semicolon then it has to be
    /// enclosed in quotation marks.
    /// </param>
    /// <returns>
    /// null if all addresses are valid,
    /// or empty string if the e-mail address is empty.
    ///
    /// Otherwise the first invalid part of
    /// <paramref name="Adresse"/> is returned.
    /// </returns>
    /// <example>
    /// Two valid MIME-Address examples are given.
    /// <code>john.doe@mail.example;jane.doe@mail.example;</code>
    /// <code>John Doe &lt;jdoe@mail.example&gt;; jane.doe@mail.example;</code>
    /// </example>
    public static string CheckValidAddress(string Adresse)
    {
      if (Adresse == null) return "";
      int AtCount, LeftCount, RightCount;
      bool inOuter, inBracket;
      StringBuilder sb;

      // Outer semicolons and spaces are trimmed first, so an input of only separators returns an
      // empty string rather than null.
      Adresse = Adresse.Trim(new char[] { ';', ' ' });
      if (Adresse == "") return Adresse;

      AtCount = 0;
      LeftCount = 0;
      RightCount = 0;
      inOuter = true;
      inBracket = false;
      sb = new StringBuilder();
      // The appended sentinel character marks the end of the last segment, so the segment check
      // below also runs for text that has no trailing ';'.
      Adresse = Adresse + '¤';
      foreach (char ch in Adresse.ToCharArray())
      {
        sb.Append(ch);
        if (ch == '\\') continue;
        if (ch == '@')
        {
          AtCount++;
          continue;
        }
        if (ch == '<')
        {
          LeftCount++;
          continue;
        }
        if (ch == '>')
        {
          RightCount++;
          continue;
        }
        // Each quote character toggles this flag, so a ';' inside a quoted name does not end the
        // segment.
        if (ch == '"')
        {
          inBracket = !inBracket;
          continue;
        }
        // At each segment end, the segment must contain exactly one '@', at most one matching pair
        // of brackets and no open quote, and it must pass Check_AT. The first failing segment is
        // returned without its trailing ';'. For "a@x; Jane <b@y", the second segment fails on the
        // unmatched '<' and " Jane <b@y" is returned.
        if ((ch == ';' && inBracket == false) || (ch == '¤'))
        {
          // The sentinel is removed from the buffer, so it never shows up in a returned segment.
          if (ch == '¤') --sb.Length;
          inOuter &= (
            AtCount == 1 &&
            LeftCount == RightCount &&
            LeftCount <= 1 &&
            inBracket == false &&
            Check_AT(sb));
          if (inOuter == false)
          {
            return sb.ToString().TrimEnd(new char[] { ';' });
          }
          if (ch == '¤')
          {
            break;
          }
          // The counters and quote state are reset, so each segment is judged on its own.
          sb.Length = 0;
          LeftCount = 0;
          RightCount = 0;
          AtCount = 0;
          inBracket = false;
          continue;
        }
      }
      // The loop only ends at the sentinel after every segment has passed, so null here means
      // every segment is valid.
      if (inOuter)
        return null;
      return sb.ToString().TrimEnd(new char[] { ';' });
    }
  }

  /// <summary>
  /// Eine E-Mail-Adresse, die seperat in Name und
  /// Adresse nachgehalten wird.
  /// </summary>
  public class Name_Addr
  {
    public string Name;
    public string Adresse;
    /// <summary>
    /// Holds the raw segment text when parsing failed. SendMessage adds an entry only while this
    /// field is null.
    /// </summary>
    public string Error;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="Fenvito.Mailing.Name_Addr"/> class.
    /// </summary>
    public Name_Addr()
    {
    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="Fenvito.Mailing.Name_Addr"/> class.
    /// </summary>
    /// <param name="Name">Name des Benutzers.</param>
    /// <param name="Adresse">Die der E-Mail Adresse.</param>
    public Name_Addr(string Name, string Adresse)
    {
      this.Name = Name;
      this.Adresse = Adresse;
    }
  }
}
