using System;
using System.Collections;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Das sind besondere Fenvito-Events:
	/// Ermöglicht das Cachen von Benachrichtigungen
	/// </summary>
	public sealed class FenvitoEvents
	{
		private FenvitoEvents(){}
		private static IList buffer = null;
		private static int level = 0;
		private static string kontext = null;

		/// <summary>
		/// Test, ob der Chaching Mode wirklich aus ist
		/// </summary>
		public static void TestCacheIsDisabled()
		{
		}

		/// <summary>
		/// Enthält true, falls gerade gecacht wird
		/// </summary>
		public static bool IsCacheEventsActive{get{return buffer!=null;}}

		/// <summary>
		/// Enthält, falls Caching aktiv ist, die gecachten Benachrichtigungen
		/// </summary>
		public static string Messages
		{
			get
			{
				// This is null while not caching. Otherwise every message is followed by a
				// newline.
				if(buffer==null) return null;
				System.Text.StringBuilder Ret = new System.Text.StringBuilder();

				foreach(string S in buffer)
				{
					Ret.Append(S);
					Ret.Append(Environment.NewLine);
				}
				return Ret.ToString();
			}
		}



		/// <summary>
		/// Löscht evtl. gecachte Benachrichtigungen
		/// </summary>
		public static void ClearCache()
		{
			// The nesting depth and caching state stay as they are.
			if(buffer!=null) buffer.Clear();
		}

		/// <summary>
		/// Schaltet das Cachen ein.
		/// Jeder BeginCacheEvents()-Aufruf muss von einem Enable*CacheEvents()-Aufruf begleitet werden.
		/// Diese verschachteln sich nach der Stack-Regel.
		/// </summary>
		public static void BeginCacheEvents()
		{
			// Only the outermost call starts a fresh buffer and drops any context. Nested calls
			// only raise the depth.
			if(level==0)
			{
				buffer = new ArrayList();
				kontext=null;
			}
			level++;
		}


		/// <summary>
		/// Beendet das Cachen, dabei werden evtl. gecachte Messages angezeigt.
		/// </summary>
		/// <param name="parent">Parent,auf den die Anzeige bezogen werden soll</param>
		/// <param name="show">Sollen die Messages nur gecached werden oder angezeigt?</param>
		public static void EndCacheEvents(Form parent, bool show)
		{
			EndCacheEvents(parent, show, "");
		}

		/// <summary>
		/// Beendet das Cachen, dabei werden evtl. gecachte Messages angezeigt.
		/// </summary>
		/// <param name="parent">Parent,auf den die Anzeige bezogen werden soll</param>
		/// <param name="show">Sollen die Messages nur gecached werden oder angezeigt?</param>
		/// <param name="caption">Titel des EventLogFensters</param>
		public static void EndCacheEvents(Form parent, bool show, string caption)
		{
			// An End without a matching Begin is ignored.
			if(level==0) return;
			level--;
			// Only the outermost End shows the collected messages and then discards them, which
			// switches caching off.
			if(level==0)
			{
				kontext = null;

				if(buffer==null) throw new InvalidOperationException(Fenvito.Globalization.Sprachtools.Translate("BeginCacheEvents muss vor dem aufruf von EndCacheEvents aufgerufen werden."));
				if(show && buffer.Count!=0)
				{
					EventLogWindow LogWindow;
					if(caption!=null && caption!="")
						LogWindow = new EventLogWindow(Messages, caption);
					else
						LogWindow = new EventLogWindow(Messages);

					if(parent!=null)
						LogWindow.ShowDialog(parent);
					else 
					{
						// Without a parent, the main window hosts the dialog, and the progress bar
						// is suspended while it is open.
						if(FenvitoBaseForm.MainWindow!=null)
						{
							ProgressDialogAsync.SuspendProgressbar();
							LogWindow.ShowDialog(FenvitoBaseForm.MainWindow);
							ProgressDialogAsync.ResumeProgressbar(FenvitoBaseForm.MainWindow);
						}
						else
							throw new ArgumentNullException("Der Parent für das EventLogFenster ist null!!!");
					}
				}
				buffer = null;
			}
		}


		/// <summary>
		/// siehe EndCacheEvents(Form parent, bool show)
		/// </summary>
		public static void EndCacheEvents(Form parent)
		{
			EndCacheEvents(parent, true);
		}

		/// <summary>
		/// setzt den aktuellen Kontext (Domäne), in dem Nachrichten verfasst werden
		/// </summary>
		/// <param name="kontext">Bezeichnung des Kontextes (z.B. "FormKundenadressen")</param>
		public static void SetKontext(string kontext)
		{
			FenvitoEvents.kontext = kontext;
		}
		
		/// <summary>
		/// Notification without the ability to supress the message via settings
		/// </summary>
		/// <param name="message">normal notification message (use simple text, no formatting)</param>
		public static void Notification(string message)
		{
			Notification(message, false, "Hinweis", MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Notification without the ability to supress the message via settings
		/// </summary>
		public static void Notification(string message, string caption)
		{
			Notification(message, false, caption, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Notification without the ability to supress the message via settings
		/// </summary>
		public static void Notification(string message, string caption, MessageBoxIcon Icon)
		{
			Notification(message, false, caption, Icon);
		}
		
		/// <summary>
		/// Notification of a certain type
		/// </summary>
		/// <param name="message">normal notification message (use simple text, no formatting)</param>
		/// <param name="allowDoubles">true, if the message shall be shown multiple times</param>
		public static void Notification(string message, bool allowDoubles)
		{
			Notification(message, allowDoubles, "Hinweis", MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Notification of a certain type
		/// </summary>
		public static void Notification(string message, bool allowDoubles, string caption)
		{
			Notification(message, allowDoubles, caption, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Notification of a certain type
		/// </summary>
		public static void Notification(string message, bool allowDoubles, string caption, MessageBoxIcon Icon)
		{
			// The message is logged in every case, whether it is cached or shown.
			Fenvito.Logger.Log(message, false);
	
			if(buffer!=null)
			{
				// The context header goes only on the first message cached after SetKontext and is
				// then cleared.
				if(kontext!=null)
				{
					message = "*** "+kontext+" ***\r\n"+message;
					kontext = null;
				}
				// The text is trimmed before the duplicate check, so texts differing only in outer
				// whitespace count as one. Caption and icon are not kept while caching.
				message = message.Trim();

				if(allowDoubles || buffer.IndexOf(message)==-1)
					buffer.Add(message);
			}
			else
			{
				// The progress bar is hidden around the modal box and restored to the form
				// returned here.
				Form savedProgressBar = ProgressDialogAsync.SuspendProgressbar();
				MessageBox.Show(message, caption, MessageBoxButtons.OK, Icon);
				ProgressDialogAsync.ResumeProgressbar(savedProgressBar);
			}
		}
		
		/// <summary>
		/// make a notification for an exception
		/// </summary>
		public static void Notification(System.Exception e)
		{
			// Timeouts get their own caption and a warning icon. Like all exception overloads,
			// this drops duplicates while caching.
			if(e is DatabaseLibrary.Base.FenvitoTimeoutException)
			{
				Notification(e.Message,"Speichern fehlgeschlagen",MessageBoxIcon.Exclamation);
			}
			else
			{
				Notification(e.Message,"Hinweis",MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Sonderfall: Notification mit Tiel
		/// </summary>
		public static void Notification(System.Exception e,string caption)
		{
			Notification(e.Message,caption,MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Sonderfall: Notification mit Title
		/// </summary>
		public static void Notification(System.Exception e,string caption,MessageBoxIcon Icon)
		{
			Notification(e.Message,caption,Icon);
		}
	}
}
