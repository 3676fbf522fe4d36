/*
 * Routes user notifications either straight to a message box or into a buffer that is later shown
 * in one log window. BeginCacheEvents and EndCacheEvents nest through a level counter: only the
 * outermost Begin creates the buffer, and only the matching outermost End shows the collected
 * messages and drops the buffer. While buffering, Notification stores trimmed messages, skipping
 * duplicates unless allowed. A context set with SetKontext prefixes only the next buffered
 * message. Without a buffer, each message opens a modal box on the main window's thread, with the
 * progress dialog suspended around it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.SpecialControls.ProgressDialoge;

namespace WindowsControlLibrary.Misc
{
	public static class FenvitoEvents
	{
		/// <summary>
		/// Null whenever no caching is active; its presence is the on/off switch that
		/// IsCacheEventsActive and Notification test.
		/// </summary>
		private static IList Buffer;
		/// <summary>
		/// Nesting depth; Begin, Begin, End leaves 1, so buffering continues.
		/// </summary>
		private static int   Level;
        private static string Kontext;

        static FenvitoEvents()
        {
        }

        public static bool IsCacheEventsActive
        {
            get
            {
                return Buffer != null;
            }
        }

        public static string Messages
        {
            get
            {
                // Null rather than an empty string when not caching; otherwise each message is
                // followed by a newline.
                if (Buffer == null)
                {
                    return null;
                }
                StringBuilder SB = new StringBuilder();
                foreach (string S in Buffer)
                {
                    SB.Append(S);
                    SB.Append(Environment.NewLine);
                }
                return SB.ToString();
            }
        }

        public static void BeginCacheEvents()
		{
			if (Level==0)
			{
				Buffer = new List<string>();
                Kontext = null;
			}
			Level++;
		}

        /// <summary>
        /// Empties the buffer but keeps caching active and leaves the level unchanged.
        /// </summary>
        public static void ClearCache()
        {
            if (Buffer != null)
            {
                Buffer.Clear();
            }
        }

		public static void EndCacheEvents (Form Parent)
		{
			EndCacheEvents(Parent, true, "");
		}

        public static void EndCacheEvents (Form Parent, bool Show)
        {
            EndCacheEvents(Parent, Show, "");
        }

		public static void EndCacheEvents (Form Parent, bool Show, string Caption)
		{
			// An End without a matching Begin is ignored, so Level never goes negative.
			if (Level == 0)
			{
				return;
			}
			Level--;

			if (Level == 0)
			{
                Kontext = null;
				if (Buffer==null)
				{
					throw new InvalidOperationException(Sprachtools.Translate("BeginCacheEvents muss vor dem aufruf von EndCacheEvents aufgerufen werden."));
				}
				if (Show && Buffer.Count!=0)
				{
                    // A custom caption is used only when it is non-empty.
                    using (EventLogWindow Log = (Caption != null && Caption!="") ? new EventLogWindow(Messages, Caption) : new EventLogWindow(Messages))
                    {
                        // The given parent takes precedence, with the main window as fallback;
                        // when neither exists it throws before the buffer is reset.
                        if (Parent != null)
                        {
                            ProgressDialogAsync.SuspendProgressbar();
                            Log.ShowDialog(Parent);
                            ProgressDialogAsync.ResumeProgressbar(Parent);
                        }
                        else if (FenvitoBaseForm4.MainWindow != null)
                        {
                            ProgressDialogAsync.SuspendProgressbar();
                            Log.ShowDialog((IWin32Window)FenvitoBaseForm4.MainWindow);
                            ProgressDialogAsync.ResumeProgressbar(FenvitoBaseForm4.MainWindow);
                        }
                        else
                        {
                            throw new ArgumentNullException("Der Parent für das EventLogFenster ist null!!!");
                        }
                    }
                }
				// Dropping the buffer switches Notification back to immediate message boxes.
				Buffer = null;
			}		
		}

        public static void Notification (string Message)
		{
			Notification (Message, false, Sprachtools.Translate("Hinweis"), MessageBoxIcon.Information);
		}

        public static void Notification(Exception E)
        {
            if (E is DatabaseLibrary.Base.FenvitoTimeoutException)
            {
                Notification(E.Message, Sprachtools.Translate("Speichern fehlgeschlagen"), MessageBoxIcon.Warning);
            }
            else
            {
                Notification(E.Message, Sprachtools.Translate("Hinweis"), MessageBoxIcon.Information);
            }
        }

        public static void Notification(Exception E, string Caption)
        {
            Notification(E.Message, Caption, MessageBoxIcon.Information);
        }

        public static void Notification (string Message, string Caption)
		{
			Notification (Message, false, Caption, MessageBoxIcon.Information);
		}

        public static void Notification (string Message, bool AllowDoubles)
		{
			Notification (Message, AllowDoubles, Sprachtools.Translate("Hinweis"), MessageBoxIcon.Information);
		}

        public static void Notification(Exception E, string Caption, MessageBoxIcon Icon)
        {
            Notification(E.Message, Caption, Icon);
        }

        public static void Notification(string Message, string Caption, MessageBoxIcon Icon)
		{
			Notification (Message, false, Caption, Icon);
		}

		public static void Notification (string Message, bool AllowDoubles, string Caption)
		{
			Notification (Message, AllowDoubles, Caption, MessageBoxIcon.Information);
        }

        public static void Notification(string Message, bool AllowDoubles, string Caption, MessageBoxIcon Icon)
		{
			// Every message is logged first, whether it is buffered or shown.
			Logger.Log(Message);
			
            if (Buffer != null)
			{
                if (Kontext != null)
                {
                    // Example: with context "Import" and message "x", the stored text is "***
                    // Import ***\r\nx"; the context is then cleared so it heads only this message.
                    Message = "*** " + Kontext + " ***\r\n" + Message;
                    Kontext = null;
                }

                Message = Message.Trim();

                // The duplicate check compares the trimmed text, including any context header.
                if (AllowDoubles || Buffer.IndexOf(Message) == -1)
                {
                    Buffer.Add(Message);
                }
			}
			else
			{
                var saveCurrentProgressdialog = ProgressDialogAsync.SuspendProgressbar();

                var currentForm = FenvitoBaseForm4.MainWindow;
                // Called from another thread, the box is shown through Invoke on the main window;
                // it is used as owner only while visible.
                if (currentForm == null || !currentForm.InvokeRequired)
                {
                    MessageBox.Show(currentForm != null && currentForm.Visible ? currentForm : null, Message, Caption, MessageBoxButtons.OK, Icon);
                } else
                {
                    currentForm.Invoke(new MethodInvoker(delegate()
                    {
                        MessageBox.Show(currentForm != null && currentForm.Visible ? currentForm : null, Message, Caption, MessageBoxButtons.OK, Icon);
                    }));
                }

                // Restores whatever progress dialog state was saved before the box was shown.
                ProgressDialogAsync.ResumeProgressbar(saveCurrentProgressdialog);
				
			}
		}

        public static void SetKontext(string Kontext)
        {
            FenvitoEvents.Kontext=Kontext;
        }

        public static void TestCacheIsDisabled()
        {

        }
	}
}
