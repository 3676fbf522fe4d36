/*
 * Composes and sends one email from public fields: sender, recipients, CC, BCC, subject, body and
 * a semicolon-separated attachment list. SendMessage parses each address string with
 * ExtractAddresses into Name_Addr entries and adds the sender copy and archive address to BCC. It
 * then sends in passes of at most 50 CC and 50 BCC entries. The transport is picked from
 * User.Current.ExternerEMailClient: DavidSmtpMailMessage for 4, FenvitoSmtpMailMessage for 0, and
 * an I_MAPI client from MAPIFactory for any other value. Address errors are gathered into one text
 * that is either shown in a message box or thrown, depending on the exc argument. EMailAdresse
 * formats and validates address strings, and MAPIFactory caches one client per kind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Datenbank;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.Misc;

namespace WindowsControlLibrary.SmtpMail
{
	public class MailMessage
	{
		public string EmpfängerMail = "";
		public string EmpfängerName = "";
		public string CC;
		public string BCC;
		public string Betreff = "";
		public string Nachricht;
		public string Anhang = "";
		public string Prolog = "";
		public string AbsenderMail;
		public string AbsenderName;
		public bool AsHtml = true;
		public string Fax = "";
		public int AdressID = 0;
		public int EmpfID=0;
		public int PostbuchID = 0;
		public bool KopieAnAbsender = false;
		public string ArchivC;
		public bool ausBelegGeöffnet;
		public IKontaktObjekt Kontaktobj;
		public int TeilnehmerIndex=0;

		/// <summary>
		/// Defaults to 3, which SendMessage maps to normal priority; only the Priority setter
		/// changes it.
		/// </summary>
		private int priority = 3;

		static MailMessage()
		{
            // Maps file extensions to MIME types for SMTP attachments. The default comparer is
            // case-sensitive, so ".PDF" misses here and falls through to the registry lookup in
            // SendMessage.
            dictContent = new Dictionary<string, string>(24)
            {
                {".bmp", "image/bmp"},
                {".doc", "application/msword"},
                {".exe", "application/x-msdownload"},
                {".dll", "application/x-msdownload"},
                {".gif", "image/gif"},
                {".htm", "text/html"},
                {".html", "text/html"},
                {".jpg", "image/jpeg"},
                {".jpeg", "image/jpeg"},
                {".mp3", "audio/mpeg"},
                {".pdf", "application/pdf"},
                {".png", "image/png"},
                {".ppt", "application/vnd.ms-powerpoint"},
                {".rar", "application/x-rar-compressed"},
                {".rpt", "application/x-rpt"},
                {".sql", "text/plain"},
                {".ttx", "text/plain"},
                {".txt", "text/plain"},
                {".xbr", "text/xml"},
                {".xls", "application/vnd.ms-excel"},
                {".xml", "text/xml"},
                {".xsd", "text/xml"},
                {".zip", "application/zip"}
            };
        }

		public MailMessage()
		{
			// With no current user both fields become "unknown". That text has no '@', so
			// ExtractAddresses marks it as an error, and the SMTP path then reports "unknown" as a
			// faulty address.
			AbsenderMail = User.Current?.EMail ?? "unknown";
			AbsenderName = User.Current?.VollName?.Trim() ?? "unknown";
		}

		public EMailAdresse Empfänger => new EMailAdresse(EmpfängerName, EmpfängerMail);

		public EMailAdresse Absender => new EMailAdresse(AbsenderName, AbsenderMail);

		public int Priority
		{
			//1=very high, 2=high, 3=normal, 4=low, 5=very low
			set
			{
				// Values outside 1–5 are ignored and the previous priority is kept. This is why
				// the SMTP switch never reaches its default case through this setter.
				if (value >= 1 && value <= 5)
				{
					priority = value;
				}
			}
			get => priority;
		}

		private static readonly char[] semicolon = {';'};
		private static readonly char[] colons = {',', ';'};

		/// <summary>
		/// Recomputed on every read. For example, Anhang "a.pdf; ;b.txt" yields ["a.pdf", "b.txt"],
		/// because blank fragments are dropped after trimming.
		/// </summary>
		public string[] Attachments
		{
			get
			{
				List<string> tmp = new List<string>();
				foreach (string file in Anhang.Split(semicolon, StringSplitOptions.RemoveEmptyEntries))
				{
					string clean = file.Trim();
					if (clean != "")
					{
						tmp.Add(clean);
					}
				}
				return tmp.ToArray();
			}
		}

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
			return na.Adresse;
		}

		private static readonly char[] brackets = {'<', '>'};

		/// <summary>
		/// Splits on both ',' and ';', so a comma inside an unquoted display name splits it into
		/// two entries. Returns null for null or blank input; otherwise it returns one Name_Addr
		/// per fragment. A fragment that cannot be parsed keeps its raw text in Error and is still
		/// added to the list.
		/// </summary>
		public static List<Name_Addr> ExtractAddresses(string Adresse)
		{
			if (Adresse == null)
			{
				return null;
			}

			Adresse = Adresse.Trim();

			if (Adresse == "")
			{
				return null;
			}

			List<Name_Addr> addresslist = new List<Name_Addr>();

			int index;
			int endindex;

			foreach (string listadr in Adresse.Split(colons, StringSplitOptions.RemoveEmptyEntries))
			{
				string adr = listadr;
				Name_Addr na = new Name_Addr();
				// When "@@" occurs at least twice, each occurrence becomes "§§". The '@' checks
				// below then see only the real '@', and the replacement is undone when Adresse is
				// stored.
				int vonfehler = listadr.IndexOf("@@");
				if (vonfehler > -1 && listadr.LastIndexOf("@@") > vonfehler)
				{
					adr = listadr.Replace("@@", "§§");
				}
				index = adr.IndexOf('<');
				endindex = adr.IndexOf('>');
				if (index != -1 && index < endindex)
				{
					string[] parts = adr.Split(brackets, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length >= 2)
					{
						if (parts[1].IndexOf('@') > 0)
						{
							// Any non-blank text after the closing '>' marks the entry as an error.
							if (parts.Length > 2 && string.Join("", parts, 2, parts.Length - 2).Trim() != "")
							{
								na.Error = listadr;
							}
							else
							{
								na.Adresse = parts[1].Trim().Replace("§§", "@@");
								if (na.Adresse == "")
								{
									// The Adresse setter turns null into "", so this stores an
									// empty string.
									na.Adresse = null;
								}
								na.Name = parts[0].Trim(' ', '"');
								if (na.Name.IndexOfAny(colons) != -1)
								{
									na.Name = '"' + na.Name + '"';
								}
							}
						}
						else
						{
							na.Error = listadr;
						}
					}
					else if (parts.Length == 1)
					{
						if (parts[0].IndexOf('@') > 0)
						{
							na.Adresse = parts[0].Trim().Replace("§§", "@@");
							if (na.Adresse == "")
							{
								na.Adresse = null;
							}

							na.Name = "";
						}
						else
						{
							na.Error = listadr;
						}
					}
				}
				else if (index == -1 && endindex == -1 && adr.IndexOf('@') > 0)
				{
					string vorname = "";
					string middle = "";
					string surname = "";

					na.Adresse = adr.Trim(' ', '"').Replace("§§", "@@");
					int first = na.Adresse.IndexOf(" ");
					int last = na.Adresse.LastIndexOf(" ");
					if (na.Adresse == "")
					{
						na.Adresse = null;
						na.Error = listadr;
					}

					if ((first != -1) && (last != -1))
					{
						vorname = na.Adresse.Substring(0, first);
						middle = na.Adresse.Substring(first, (last - first));
						surname = na.Adresse.Substring(last, (na.Adresse.Length - last));
						if (surname.IndexOf("@") > 0)
						{
							surname = surname.TrimStart();
							na.Adresse = surname.Replace("§§", "@@");
							na.Name = vorname + middle;
						}
						else
						{
							na.Error = listadr;
						}
					}
					else
					{
						na.Name = "";
						na.Adresse = adr.Trim(' ', '"').Replace("§§", "@@");
					}
				}
				else
				{
					// Reached for a lone '<' or '>', '>' before '<', or text without an '@' after
					// its first character.
					na.Error = listadr;
				}
				addresslist.Add(na);
			}
			return addresslist;
		}

		/// <summary>
		/// Keeps only entries with a non-empty Adresse. CC and BCC entries that failed parsing
		/// without setting an address are therefore dropped here rather than reported.
		/// </summary>
		public static List<Name_Addr> RemoveEmptyAdresses(List<Name_Addr> Liste)
		{
			if (Liste == null)
			{
				return null;
			}
			return new List<Name_Addr>(Liste.Where(na => !string.IsNullOrEmpty(na.Adresse)));
		}

		/// <summary>
		/// With exc true, errors are thrown; otherwise they are shown in a message box and false is
		/// returned. Returns true only if every pass reported success.
		/// </summary>
		public bool SendMessage(bool exc)
		{
			string fehler = "";
			bool ok = false;

			List<Name_Addr> from = ExtractAddresses(AbsenderMail);
			List<Name_Addr> to = ExtractAddresses(EmpfängerMail);
			Trace.WriteLine("Empfängermails: "+string.Join(" | ",to?.Select(o=>o.Adresse) ?? new string[0]));
			List<Name_Addr> cc = RemoveEmptyAdresses(ExtractAddresses(CC));
			List<Name_Addr> bcc = RemoveEmptyAdresses(ExtractAddresses(BCC));

			// Adds the first parsed sender entry as-is. If that entry carries an Error, the error
			// is reported with the other BCC errors.
			if (KopieAnAbsender && from != null && from.Count > 0)
			{
				if (bcc == null)
				{
					bcc = new List<Name_Addr>(from);
				}
				else
				{
					bcc.Add(from[0]);
				}
			}

			if (!string.IsNullOrEmpty(ArchivC))
			{
				if (bcc == null)
				{
					bcc = new List<Name_Addr>();
				}
				// The archive address is used without parsing and has an empty name.
				var na = new Name_Addr { Adresse = ArchivC };
				bcc.Add(na);
			}

			I_MAPI MAPI = null;

			// Each pass removes up to 50 entries from cc and from bcc, while the To list goes into
			// every pass. For example, 120 CC addresses give three separate messages with 50, 50
			// and 20 CC entries, each sent to all To recipients.
			do
			{
				List<Name_Addr> ccList;
				if (cc != null && cc.Count > 0)
				{
					ccList = new List<Name_Addr>(cc.Take(50));
					cc.RemoveRange(0, ccList.Count);
				}
				else
				{
					ccList = new List<Name_Addr>();
				}

				List<Name_Addr> bccList;
				if (bcc != null && bcc.Count > 0)
				{
					bccList = new List<Name_Addr>(bcc.Take(50));
					bcc.RemoveRange(0, bccList.Count);
				}
				else
				{
					bccList = new List<Name_Addr>();
				}

				// Client 4 uses DavidSmtpMailMessage. Without a sender David sends from its own
				// account; a faulty sender is reported like the other address errors.
				if (User.Current?.ExternerEMailClient == 4)
				{
					var message = new DavidSmtpMailMessage
					{
						Content = Nachricht
					};
					if (from != null && from.Count > 0)
					{
						if (from[0].Error == null)
							message.Sender = from[0].Adresse;
						else
							fehler += from[0].Error + "\r";
					}

					AddAddressesTo(to, message.Recipients, ref fehler);
					AddAddressesTo(ccList, message.CC, ref fehler);
					AddAddressesTo(bccList, message.BCC, ref fehler);

					// All address errors are checked before any attachment is read, so nothing is
					// sent when one address is faulty.
					if (fehler != "")
					{
						if (!exc)
						{
							MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", fehler), Sprachtools.Translate("E-Mail versenden"), MessageBoxButtons.OK,
											MessageBoxIcon.Error);
						}
						else
						{
							throw new Exception(Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", fehler));
						}

						return false;
					}
					message.Subject = Betreff;
					message.Priority = priority;

					// A missing file throws when exc is true. Otherwise a message box is shown and
					// the message is still sent without that file.
					foreach (string at in Attachments)
					{
						if (File.Exists(at))
						{
							message.Attachments.Add(at);
						}
						else
						{
							if (exc)
							{
								throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", at));
							}

							MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", at), Sprachtools.Translate("E-Mail versenden"), MessageBoxButtons.OK,
											MessageBoxIcon.Error);
						}
					}

					ok = message.Send();
				}
				else
				{
					if (User.Current.ExternerEMailClient != 0)
					{
						// The client is fetched once and reused for later passes. MAPIFactory
						// hands out a cached instance except for the 64-bit client, which it
						// creates anew.
						if (MAPI == null)
						{
							MAPI = MAPIFactory.Instance;
						}
						try
						{
							if (!MAPI.Logon(User.Current.SMTP_Username, User.Current.SMTP_Password, IntPtr.Zero))
							{
								// When logon fails and the error text contains this code, an
								// OutlookMAPI client is restarted before the failure is reported.
								if (MAPI.Error().Contains("0x800706BA")) (MAPI as OutlookMAPI)?.Restart();
								if (!exc)
								{
									MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Anmeldung am externen E-Mail-Programm ist fehlgeschlagen.\rBitte überprüfen sie ihre Zugangsdaten.\r\r[ MAPISendMail: {0} ]", MAPI.Error()), Sprachtools.Translate("E-Mail versenden")
										, MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
								else
								{
									throw new Exception(Sprachtools.Translate("Die Anmeldung am externen E-Mail-Programm ist fehlgeschlagen.\rBitte überprüfen sie ihre Zugangsdaten.\r\r[ MAPISendMail: {0} ]", MAPI.Error()));
								}

								return false;
							}

							// Client 5 joins the existing attachment paths with ';' and strips the
							// last separator: "a.pdf;b.txt;" becomes "a.pdf;b.txt". A missing file
							// throws whatever exc is. After SendDocuments succeeds, ok is set, but
							// the pass still goes on to add recipients and call Send below.
							if (User.Current.ExternerEMailClient == 5)
							{
								var documents = new System.Text.StringBuilder();
								foreach (string at in Attachments)
								{
									if (File.Exists(at))
									{
										documents.Append(at).Append(';');
									}
									else
									{
										throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", at));
									}
								}
								if (documents.Length > 0) documents.Length -= 1;

								if (!MAPI.SendDocuments(documents.ToString()))
								{
									if (!exc)
									{
										MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Beim Versand ist ein Fehler aufgetreten.\r[ MAPISendMail: {0} ]", MAPI.Error()), Sprachtools.Translate("E-Mail versenden"),
														MessageBoxButtons.OK, MessageBoxIcon.Error);
									}
									else
									{
										throw new Exception(Sprachtools.Translate("Beim Versand ist ein Fehler aufgetreten.\r[ MAPISendMail: {0} ]", MAPI.Error()));
									}

									return false;
								}

								ok = true;
							}

							// Only client 3 receives the sender as an originator recipient, and
							// only when the sender parsed without error.
							if (User.Current.ExternerEMailClient == 3 && from != null && from.Count > 0)
							{
								if (from[0].Error == null) MAPI.AddRecip(from[0].Name, from[0].Adresse, MAPIBase.RcpType.MAPI_ORIG);
							}

							if (MAPI is OutlookMAPI) (MAPI as OutlookMAPI).AsHtml = this.AsHtml;

							if (to != null)
							{
								foreach (Name_Addr na in to)
								{
									if (na.Error == null) MAPI.AddRecip(na.Name, na.Adresse, MAPIBase.RcpType.MAPI_TO);
									else fehler += na.Error + "\r";
								}
							}

							if (ccList != null)
							{
								foreach (Name_Addr na in ccList)
								{
									if (na.Error == null) MAPI.AddRecip(na.Name, na.Adresse, MAPIBase.RcpType.MAPI_CC);
									else fehler += na.Error + "\r";
								}
							}

							if (bccList != null)
							{
								foreach (Name_Addr na in bccList)
								{
									if (na.Error == null) MAPI.AddRecip(na.Name, na.Adresse, MAPIBase.RcpType.MAPI_BCC);
									else fehler += na.Error + "\r";
								}
							}

							if (fehler != "")
							{
								if (!exc)
								{
									MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", fehler));
								}
								else
								{
									throw new Exception(Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", fehler));
								}

								return false;
							}

							foreach (string s in Attachments)
							{
								if (File.Exists(s)) MAPI.Attach(s);
								else
								{
									throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", s));
								}
							}

							// Passes the raw 1–5 priority to the client.
							if (MAPI.Send(Betreff, Nachricht, priority))
							{
								ok = true;
							}
							else
							{
								if (!exc)
								{
									MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Beim Versand ist ein Fehler aufgetreten.\r[ MAPISendMail: {0} ]", MAPI.Error())
										, Sprachtools.Translate("E-Mail versenden")
										, MessageBoxButtons.OK
										, MessageBoxIcon.Error);
								}
								else
								{
									throw new Exception(Sprachtools.Translate("Beim Versand ist ein Fehler aufgetreten.\r[ MAPISendMail: {0} ]", MAPI.Error()));
								}

								return false;
							}
						}
						finally
						{
							// Runs on every exit from the pass, including early returns and
							// exceptions.
							MAPI.Reset();
						}
					}
					else
					{
						var message = new FenvitoSmtpMailMessage
						{
							IsBodyHtml = true,
							HTML = Nachricht
						};
						// A missing or faulty sender is reported like the other address errors.
						if (from != null && from.Count > 0 && from[0].Error == null && !string.IsNullOrEmpty(from[0].Adresse))
							message.From = new MailAddress(from[0].Adresse);
						else
							fehler += AbsenderMail + "\r";
						AddAddressesTo(to, message.To, ref fehler);
						AddAddressesTo(ccList, message.CC, ref fehler);
						AddAddressesTo(bccList, message.Bcc, ref fehler);

						if (fehler != "")
						{
							if (!exc)
							{
								MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", fehler)
									, Sprachtools.Translate("E-Mail versenden")
									, MessageBoxButtons.OK
									, MessageBoxIcon.Error);
							}
							else
							{
								throw new Exception(Sprachtools.Translate("Fehlerhafte Adresse(n):\r{0}", fehler));
							}

							return false;
						}

						message.Subject = Betreff;
						// Priorities 1 and 2 map to High, 3 to Normal, and 4 and 5 to Low.
						switch (priority)
						{
							case 1:
							case 2:
							{
								message.Priority = MailPriority.High;
								break;
							}
							case 3:
							{
								message.Priority = MailPriority.Normal;
								break;
							}
							case 4:
							case 5:
							{
								message.Priority = MailPriority.Low;
								break;
							}
							default:
								throw new Exception();
						}

						foreach (string at in Attachments)
						{
							if (File.Exists(at))
							{
								Attachment attachment = new Attachment(at);
								string extension = Path.GetExtension(at);
								if (extension != null)
								{
									// Looks up the extension in dictContent first, then in the
									// registry under HKEY_CLASSES_ROOT\<extension>, value "Content
									// Type". Registry failures are swallowed. If neither source
									// gives a type, application/octet-stream is used.
									if (!dictContent.TryGetValue(extension, out string contentType))
									{											// finde ContentType in Registry
										try
										{
											using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension))
											{
												if (key != null)
												{
													contentType = key.GetValue("Content Type", "").ToString().Trim();
												}
											}
										}
										catch
										{
											/* do nothing */
										}
									}

									ContentType contents = new ContentType("application/octet-stream");
									attachment.ContentType = string.IsNullOrEmpty(contentType) ? contents : new ContentType(contentType);
									// .NET puts the attachment's name back into its content type when sending; Mono doesn't.
									attachment.ContentType.Name = Path.GetFileName(at);
								}

								message.Attachments.Add(attachment);
							}
							else
							{
								if (exc)
								{
									throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", at));
								}

								MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Datei '{0}' konnte nicht gefunden werden.", at), Sprachtools.Translate("E-Mail versenden"), MessageBoxButtons.OK,
												MessageBoxIcon.Error);
							}
						}

						ok = message.Send();
					}
				}
			} while (ok && ((cc != null && cc.Count != 0) || (bcc != null && bcc.Count != 0)));

            // Only the 64-bit client, which the factory does not cache, is disconnected here;
            // cached clients stay logged on.
            if (MAPI is SimpleMAPI_NP_Client me) me.Disconnect();

			return ok;
		}

		/// <summary>
		/// Fills the recipient lists of DavidSmtpMailMessage with (address, name) pairs. Each
		/// faulty entry appends its raw text and "\r" to fehler.
		/// </summary>
		private void AddAddressesTo(List<Name_Addr> addresses, List<(string email, string name)> to, ref string fehler)
		{
			if (addresses != null && addresses.Count > 0)
			{
				foreach (Name_Addr na in addresses)
				{
					if (na.Error == null)
					{
						to.Add((na.Adresse, na.Name));
					}
					else
					{
						fehler += na.Error + "\r";
					}
				}
			}
		}

		/// <summary>
		/// Same as the tuple overload, but only the address text is kept.
		/// </summary>
		private void AddAddressesTo(List<Name_Addr> addresses, List<string> to, ref string fehler)
		{
			if (addresses != null && addresses.Count > 0)
			{
				foreach (Name_Addr na in addresses)
				{
					if (na.Error == null)
					{
						to.Add(na.Adresse);
					}
					else
					{
						fehler += na.Error + "\r";
					}
				}
			}
		}

		/// <summary>
		/// Unlike the other overloads, this one also rejects entries with an empty address. Such an
		/// entry with no Error still appends "\r", so fehler becomes non-empty and the send is
		/// stopped. The MailAddress constructor throws FormatException for text it cannot parse,
		/// and that exception is not caught here.
		/// </summary>
		private void AddAddressesTo(List<Name_Addr> addresses, MailAddressCollection to, ref string fehler)
		{
			if (addresses != null && addresses.Count > 0)
			{
				foreach (Name_Addr na in addresses)
				{
					if (na.Error == null && !string.IsNullOrEmpty(na.Adresse))
					{
						MailAddress ma;
						if (!string.IsNullOrEmpty(na.Name))
						{
							ma = new MailAddress(na.Adresse, na.Name);
						}
						else
						{
							ma = new MailAddress(na.Adresse);
						}

						to.Add(ma);
					}
					else
					{
						fehler += na.Error + "\r";
					}
				}
			}
		}

		private static readonly Dictionary<string, string> dictContent;
	}

	public class EMailAdresse
	{
		public string Name;
		public string EMail;

		public EMailAdresse(string name, string email)
		{
			Name = name;
			EMail = email;
		}

		public override string ToString() => Formatiert;

		public string Formatiert
		{
			get
			{
				string n = Name == null ? "" : Name.Trim();
				string e = EMail == null ? "" : EMail.Trim();
				if (n != "" && e != "")
				{
					e = e.Replace(";", "; ");
					int sti = e.IndexOf(';');
					string result;
					if (sti > 0)
					{
						e = e.Insert(sti, ">");
						result = n + " <" + e;
					}
					else
					{
						result = n + " <" + e + ">";
					}

					return result;
				}
				if (n != "")
				{
					return n;
				}
				return e;
			}
		}

		private static bool Check_AT(System.Text.StringBuilder sb)
		{
			string s = sb.ToString().Replace(" ", "").TrimEnd(';', '>');

			int oeffnung = s.IndexOf('<');
			int i = s.IndexOf('@');
			return (oeffnung <= -1 || oeffnung + 1 != i)
				   && i != 0
				   && s.Length != i;
		}

		/// <summary>
		/// Returns null when the input is empty or every address passes, otherwise text naming the
		/// first failing entry. Parse failures and a null or empty result return the whole input.
		/// An empty address or one containing ".." returns the parse Error if set, else the name
		/// and address.
		/// </summary>
		public static string CheckValidAddress(string Adressen)
		{
			if (string.IsNullOrEmpty(Adressen))
			{
				return null;
			}

			List<Name_Addr> na;
			try
			{
				na = MailMessage.ExtractAddresses(Adressen);
			}
			catch
			{
				return Adressen;
			}
			if (na == null || na.Count == 0)
			{
				return Adressen;
			}

			foreach (Name_Addr addr in na)
			{
				string a = addr.Adresse;
				if (string.IsNullOrEmpty(a) || a.IndexOf("..") != -1)
				{
					return addr.Error ?? addr.Name + " " + a;
				}
				bool at = false;
				string s = null;
				int vonfehler = a.IndexOf("@@");
				// Later failures return the name followed by s. s holds the address only when a
				// "@@" pair was substituted, so otherwise the result is just the name and a space.
				if (vonfehler > -1 && a.LastIndexOf("@@") > vonfehler)
				{
					s = a;
					a = a.Replace("@@VON ", "§§§").Replace("@@", "§§");
				}

				// An address may not start or end with '@', '.', '-', '_' or '~'.
				foreach (char c in extrazeichen)
				{
					if (a.StartsWith(c.ToString()) || a.EndsWith(c.ToString()))
					{
						return addr.Name + " " + s;
					}
				}
				// Exactly one '@' is allowed. Other characters must be letters, digits, '.', '-',
				// '_' or '~', or '§' when a substitution took place.
				foreach (char c in a.ToCharArray())
				{
					if (c == '@')
					{
						if (at)
						{
							return addr.Name + " " + s;
						}

						at = true;
					}
					else if (!char.IsLetterOrDigit(c) && !c.IsIn('.', '-', '_', '~'))
					{
						if (s == null || c != '§')
						{
							return addr.Name + " " + s;
						}
					}
				}

				if (!at)
				{
					return addr.Name + " " + s;
				}
			}
			return null;
		}

		private static readonly char[] extrazeichen = new[] {'@', '.', '-', '_', '~'};
	}

	/// <summary>
	/// One parsed address. Error holds the raw fragment when parsing failed and stays null
	/// otherwise.
	/// </summary>
	public class Name_Addr
	{
		private string name = "";
		private string adresse = "";
		private string org_adresse;
		public string Error;

		public Name_Addr()
		{
		}

		public Name_Addr(string Name, string Adresse)
		{
			this.Name = Name;
			this.Adresse = Adresse;
		}

		/// <summary>
		/// The setter stores null or empty as "" and trims anything else, so Name is never null;
		/// Adresse and Org_Adresse setters behave the same.
		/// </summary>
		public string Name
		{
			get => name;
			set => name = string.IsNullOrEmpty(value) ? "" : value.Trim();
		}

		public string Adresse
		{
			get => adresse;
			set => adresse = string.IsNullOrEmpty(value) ? "" : value.Trim();
		}

		public string Org_Adresse
		{
			get => org_adresse;
			set => org_adresse = string.IsNullOrEmpty(value) ? "" : value.Trim();
		}
	}

	/// <summary>
	/// Chooses the client from User.Current.ExternerEMailClient. 0 gives null. 2 and 3 give a
	/// cached OutlookMAPI and SmtpExchange. Any other value gives a new SimpleMAPI_NP_Client per
	/// call when the 64-bit flag is set, else a cached SimpleMAPI.
	/// </summary>
	public sealed class MAPIFactory
	{
		private static I_MAPI Creator()
		{
			switch (User.Current.ExternerEMailClient)
			{
				case 0: return null;

                case 2: return outlookMAPI ?? (outlookMAPI = new OutlookMAPI());

                case 3: return exchangeMAPI ?? (exchangeMAPI = new SmtpExchange());

				default: return User.Current.ExternerEMailClient_64Bit ? SimpleMAPI_NP_Client.Create() : simpleMAPI ?? (simpleMAPI = new SimpleMAPI());
			}
		}

		public static I_MAPI Instance => Creator();

		static MAPIFactory()
		{
		}

		/// <summary>
		/// Logs off the three cached clients when an instance is finalized. The clients live in
		/// static fields shared by every caller of Instance.
		/// </summary>
		~MAPIFactory()
		{
			simpleMAPI?.Logoff();
			outlookMAPI?.Logoff();
			exchangeMAPI?.Logoff();
		}

		private static I_MAPI simpleMAPI;
		private static I_MAPI outlookMAPI;
		private static I_MAPI exchangeMAPI;
	}
}
