using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Fenvito.Tests.mail
{
	/// <summary>
	/// Answers modal dialogs as a user would: while the action runs, a timer looks at the newest
	/// open form and posts what the step function returns for it (null: wait).
	/// </summary>
	public static class DialogDriver
	{
		public static void Run(Action action, Func<Form, Action> step)
		{
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += (s, e) =>
				{
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
					Action a = top == null ? null : step(top);
					if (a != null)
						top.BeginInvoke(a);
				};
				timer.Start();
				action();
			}
		}

		public static Button Button(Control form, string name) => (Button)form.Controls.Find(name, true)[0];

		/// <summary>For a file dialog: enters the file name and accepts it.</summary>
		public static Action SaveAs(Form dialog, string file)
		{
			if (!(dialog.AcceptButton is Button ok))
				return null;
			ComboBox name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith(".txt"));
			if (name == null)
				return null;
			name.Text = file;
			return ok.PerformClick;
		}

		private static IEnumerable<Control> All(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in All(x))
					yield return y;
			}
		}
	}
}
