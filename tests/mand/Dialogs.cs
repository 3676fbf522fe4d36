using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Fenvito.Tests.mand
{
	/// <summary>
	/// Answers the modal dialogs that the code shows while a call runs (message boxes, the
	/// connection error dialog): each one is handed to the answer, which may fill it in and gives
	/// the button; its caption is kept in Seen.
	/// </summary>
	sealed class Dialogs : IDisposable
	{
		readonly Timer timer = new Timer { Interval = 50 };
		public readonly List<string> Seen = new List<string>();

		public Dialogs(Func<Form, DialogResult> answer)
		{
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal && f.Visible && f.DialogResult == DialogResult.None)
					{
						Seen.Add(f.Text);
						f.DialogResult = answer(f);
					}
			};
			timer.Start();
		}

		public void Dispose() => timer.Dispose();
	}
}
