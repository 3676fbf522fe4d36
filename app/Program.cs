using System;
using System.Threading;
using System.Windows.Forms;

namespace Mainproject
{
	static class Program
	{
		/// <summary>
		/// Start: the edition goes into the thread data slot "FENVITO Avenue" before login, then the start page.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.ThreadException += (s, e) =>
			{
				Console.Error.WriteLine(e.Exception);
				// After Application.Exit (the error dialog's buttons) no window is left to report to.
				if (Application.OpenForms.Count > 0)
					new WindowsControlLibrary.BugReporterDialoge.InternalErrorDialog(e.Exception, null).ShowDialog();
			};
			bool demo = Array.Exists(args, a => a.Equals("/demo", StringComparison.OrdinalIgnoreCase));
			Thread.SetData(Thread.GetNamedDataSlot("FENVITO Avenue"), demo ? "DEMO" : "FULL");
			Application.Run(new StartSeite(demo));
		}
	}
}
