using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
	/// <summary>Runs the marked method when the test assembly is loaded (the C# compiler knows the name).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace Fenvito.Tests.Support
{
	/// <summary>
	/// A modal dialog that no test answers would wait forever and hang the whole run: one still open
	/// after 30 s is closed with Cancel and named on the console, so that its test fails instead.
	/// </summary>
	static class Watchdog
	{
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Start() => new Thread(Watch) { IsBackground = true }.Start();

		static void Watch()
		{
			var since = new Dictionary<Form, DateTime>();
			while (true)
			{
				Thread.Sleep(5000);
				try
				{
					Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray();
					foreach (Form f in since.Keys.Except(open).ToList())
						since.Remove(f);
					foreach (Form f in open)
						if (!since.ContainsKey(f))
							since[f] = DateTime.Now;
						else if (DateTime.Now - since[f] > TimeSpan.FromSeconds(30))
						{
							Console.Error.WriteLine("A dialog that no test answers is closed: " + f.GetType().Name + " " + Dialogs.Text(f));
							f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.Cancel));
						}
				}
				catch (Exception)
				{
					// The forms changed while they were read; the next round reads them again.
				}
			}
		}
	}
}
