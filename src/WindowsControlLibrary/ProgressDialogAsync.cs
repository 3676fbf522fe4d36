/*
 * Runs one shared progress dialog on its own worker thread and lets any thread start, suspend,
 * resume, hide or end it through static methods. These methods only set the volatile status and
 * signal an AutoResetEvent. Runner pumps the dialog until it is signalled, then shows it, moves it
 * off-screen or closes it according to the status. ProgressDialog4StartEvent just carries an
 * IProgressDialog2 reference.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.SpecialControls.ProgressDialoge;
namespace WindowsControlLibrary {
	/// <summary>
	/// Summary description for ProgressDialogAsync.
	/// </summary>
	public class ProgressDialogAsync {
		
		private volatile int wait = 300;
		private Point location = new Point(600, 460);
		public static void StartProgressbar(Form parent, String title) {
			// Suspending first hides any running dialog before it is reused with the new parent
			// and title.
			SuspendProgressbar();
			
			if (staticDlg == null) {
				staticDlg = new ProgressDialogAsync(parent, title);
				staticDlg.status = ProgressDialogStatus.Active;
				staticDlg.Show();
				staticDlg.resumable = true;
			} else {
				int waitCount = 0;
				// Waits up to 50 times 50 ms, about 2.5 s, for the worker to be running and the
				// dialog to exist. If that never happens, the call returns without changing
				// anything.
				while (waitCount < 50 && (staticDlg.dlg == null || staticDlg.thread == null || !staticDlg.thread.IsAlive))
				{
					Thread.Sleep(50);
					waitCount++;
				}
				if (waitCount>=50)
				{
					return;
				}
				staticDlg.SetParentAndTitle(parent,title);
				staticDlg.status = ProgressDialogStatus.Active;
				staticDlg.ProgressAutoResetEvent.Set();
			}
		}
		public static Form SuspendProgressbar() {
			if (staticDlg != null) {
				int waitCount = 0;
				while (waitCount < 50 && (staticDlg.dlg == null || staticDlg.thread == null || !staticDlg.thread.IsAlive))
				{
					Thread.Sleep(50);
					waitCount++;
				}
				if (waitCount>=50)
				{
					return null;
				}
				staticDlg.status = ProgressDialogStatus.Suspended;
				staticDlg.ProgressAutoResetEvent.Set();
				// Returns the parent of the suspended dialog, or null when there is no dialog or
				// the worker is not ready.
				return staticDlg.parent;
			}
			return null;
		}
		public static void ResumeProgressbar(Form parent) {
			if (staticDlg != null) {
				if (staticDlg.resumable) {
					int waitCount = 0;
					while (waitCount < 50 && (staticDlg.dlg == null || staticDlg.thread == null || !staticDlg.thread.IsAlive))
					{
						Thread.Sleep(50);
						waitCount++;
					}
					if (waitCount>=50)
						return;
					staticDlg.SetParentAndTitle(parent,staticDlg.title);
					staticDlg.status = ProgressDialogStatus.Active;
					staticDlg.ProgressAutoResetEvent.Set();
				}
			}
		}
		public static void ResumeProgressbar(Form parent,string title) {
			if (staticDlg != null) {
				if (staticDlg.resumable) {
					int waitCount = 0;
					while (waitCount < 50 && (staticDlg.dlg == null || staticDlg.thread == null || !staticDlg.thread.IsAlive))
					{
						Thread.Sleep(50);
						waitCount++;
					}
					if (waitCount>=50)
						return;
					staticDlg.SetParentAndTitle(parent,title);
					staticDlg.status = ProgressDialogStatus.Active;
					staticDlg.ProgressAutoResetEvent.Set();
				}
			}
		}
		
		public static void DisposeProgressbar() {
			SuspendProgressbar();
			if (staticDlg != null) {
				// Keeps the worker thread but hides the dialog, and makes both ResumeProgressbar
				// overloads do nothing.
				staticDlg.resumable = false;
				staticDlg.status = ProgressDialogStatus.Inactive;
				staticDlg.ProgressAutoResetEvent.Set();
			}
		}
		public static void KillProgressbarThread()
		{
			if (staticDlg!=null)
			{
				staticDlg.status = ProgressDialogStatus.KillThread;
				staticDlg.ProgressAutoResetEvent.Set();
				// Dropping the reference makes the next StartProgressbar create a new dialog and
				// thread. The old worker leaves its loop and calls DoClose.
				staticDlg = null;
			}
		}
		public static ProgressDialogStatus Status
		{
			get
			{
				if (staticDlg!=null)
				{
					return staticDlg.status;
				}
				else
				{
					return ProgressDialogStatus.Inactive;
				}

			}
		}

		private ProgressDialog2 dlg;
		private volatile AutoResetEvent ProgressAutoResetEvent = new AutoResetEvent(false);

		private static ProgressDialogAsync staticDlg;

		private bool resumable;

		private volatile String title;

		private volatile Thread thread;
		private volatile ProgressDialogStatus status;
		private Form parent;

		private ProgressDialogAsync(Form parent, String title) {
			this.SetParentAndTitle(parent,title);
		}
		private void SetParentAndTitle(Form parent,String title)
		{			
			this.title = title;
			this.parent = parent;
		}
		public void Show() {
			thread = new Thread(new ThreadStart(Runner));
			thread.Start();
		}
		private void Runner() {
			// The event is created with the object, before the worker thread starts.
			dlg = new ProgressDialog2(this,title);
			dlg.Show();
			// Between signals, the dialog is updated and messages are pumped every wait
			// milliseconds: 300 while active and 3000 while hidden.
			while (status != ProgressDialogStatus.KillThread) {
				do
				{
					dlg.DoUpdate();
					Application.DoEvents();
				} while (!ProgressAutoResetEvent.WaitOne(wait,false));

				if (status != ProgressDialogStatus.KillThread)
				{
					Point p = dlg.Location;
					// A hidden dialog sits at -1000, so only a positive X is remembered. This
					// keeps the last visible position for the next show.
					if (p.X > 0)
						location = new Point(dlg.Location.X,dlg.Location.Y);
					if (status == ProgressDialogStatus.Active)
					{
						dlg.DoShowHide(title,location.X,location.Y);
						wait = 300;
					}
					else
					{
						// Suspended and Inactive both hide the dialog by moving it off-screen
						// rather than closing it, so the same form can be shown again.
						dlg.DoShowHide(title,-1000,-1000);
						wait = 3000;
					}
					// The same event is kept after every wake-up, so a signal sent
					// during the update is seen on the next wait.
				}
			}
			dlg.DoClose();
		}
	}




	public class ProgressDialog4StartEvent
	{
		private IProgressDialog2 ipd;
		public ProgressDialog4StartEvent(IProgressDialog2 ipd)
		{
			this.ipd = ipd;
		}
		public IProgressDialog2 IProgressDialog2
		{
			get
			{
				return ipd;
			}
		}
	}
}
