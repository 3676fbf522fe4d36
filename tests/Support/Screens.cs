using System;
using System.Windows.Forms;
using WindowsControlLibrary;

namespace Fenvito.Tests.Support
{
	/// <summary>Screens as the program opens them: inside its main window.</summary>
	public static class Screens
	{
		/// <summary>Runs the job with an MDI main window standing in as FenvitoBaseForm.MainWindow.</summary>
		public static void InMainWindow(Action<Form> job)
		{
			Form mainWindow = FenvitoBaseForm.MainWindow;
			Form main = new Form { IsMdiContainer = true };
			try
			{
				FenvitoBaseForm.MainWindow = main;
				main.Show();
				job(main);
			}
			finally
			{
				main.Dispose();
				FenvitoBaseForm.MainWindow = mainWindow;
			}
		}
	}
}
