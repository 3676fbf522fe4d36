using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Fenvito.Tests.Support
{
	/// <summary>
	/// Answers the modal dialogs that the code shows while a test runs, as a user would: every 50 ms
	/// the topmost open dialog is handed to the answer, which gives what to do with it (null: wait).
	/// Seen keeps the text of each answered dialog (a message box's message, else its caption).
	/// Disposed before the test ends, so that nothing answers the dialogs of the next one.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		readonly Timer timer = new Timer { Interval = 50 };
		readonly Func<Form, Action> answer;
		public readonly List<string> Seen = new List<string>();
		/// <summary>The dialogs whose answers are posted and not yet ended (an answer may open another dialog first).</summary>
		readonly HashSet<Form> posted = new HashSet<Form>();

		public Dialogs(Func<Form, Action> answer)
		{
			this.answer = answer;
			timer.Tick += (s, e) =>
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None);
				Action a = top == null || posted.Contains(top) ? null : answer(top);
				if (a == null)
					return;
				Seen.Add(Text(top));
				posted.Add(top);
				top.BeginInvoke(new Action(() => { a(); posted.Remove(top); }));
			};
			timer.Start();
		}

		/// <summary>Each dialog closes with the result that the function gives (it may fill the dialog in first).</summary>
		public Dialogs(Func<Form, DialogResult> result)
			: this(f => { DialogResult r = result(f); return () => f.DialogResult = r; })
		{
		}

		/// <summary>The file dialogs get the paths in turn; message boxes are confirmed (Yes or OK).</summary>
		public Dialogs(params string[] paths)
			: this(Confirm(new Queue<string>(paths)))
		{
		}

		static Func<Form, Action> Confirm(Queue<string> paths) => f => IsFileDialog(f) ? FileName(f, paths.Dequeue()) : Yes(f);

		public void Dispose() => timer.Dispose();

		/// <summary>A message box's message, another dialog's caption.</summary>
		public static string Text(Form f) => f.GetType().Name == "MessageBoxForm" ? (string)f.GetType().GetField("msgbox_text", All).GetValue(f) : f.Text;

		/// <summary>Closes the dialog with Yes where a message box asks, else with OK.</summary>
		public static Action Yes(Form f)
		{
			FieldInfo buttons = f.GetType().Name == "MessageBoxForm" ? f.GetType().GetField("msgbox_buttons", All) : null;
			MessageBoxButtons b = buttons == null ? MessageBoxButtons.OK : (MessageBoxButtons)buttons.GetValue(f);
			return () => f.DialogResult = b == MessageBoxButtons.YesNo || b == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
		}

		/// <summary>Clicks the named button of the dialog.</summary>
		public static Action Click(Form f, string button) => ((Button)f.Controls.Find(button, true)[0]).PerformClick;

		public static bool IsFileDialog(Form f) => f.GetType().Name == "DialogForm" && f.GetType().GetField("owner", All)?.GetValue(f) is FileDialog;

		/// <summary>In an open or save dialog: enters the path and opens or saves it.</summary>
		public static Action FileName(Form f, string path)
		{
			FileDialog dlg = (FileDialog)f.GetType().GetField("owner", All).GetValue(f);
			return () =>
			{
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dlg)).Text = path;
				typeof(FileDialog).GetMethod("OnClickOpenSaveButton", All).Invoke(dlg, new object[] { null, EventArgs.Empty });
			};
		}
	}
}
