using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Ersatz für die ProgressDialogAsync-Klasse.
	/// </summary>
	public class ProgressDialogAsyncNew
	{
		private ProgressDialog2 mProgressDialog;
		/// <summary>
		/// Volatile because the callers write the status while the background loop reads it.
		/// </summary>
		private volatile ProgressDialogStatus mStatus;
		private System.Windows.Forms.Form mParent;
		private bool isThreadRunning;
		private System.Threading.Thread mShowDialogThread;
		private Point mLocation = new Point(600, 460);
		private string mTitle = String.Empty;
		private int mWait = 300;
		private bool isResumable;

		/// <summary>
		/// A single shared instance, created on first access.
		/// </summary>
		private static ProgressDialogAsyncNew sInstance;
		// mRunnerSyncEvent is used to suspend/resume the background
		// thread as necessary.
		private System.Threading.AutoResetEvent mRunnerSyncEvent = new System.Threading.AutoResetEvent(false);
		
		#region Constructor
		private ProgressDialogAsyncNew(){}
		#endregion
		#region Properties
		/// <summary>
		/// Retrieves the singleton instance of ProgressDialog. Note
		/// that the instance won't appear unless it's launched.
		/// </summary>
		public static ProgressDialogAsyncNew Instance
		{
			get
			{
				if (sInstance == null)
				{
					sInstance = new ProgressDialogAsyncNew();
				}
				return sInstance;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Runs on its own background thread, which creates and so owns the dialog; it sleeps on
		/// the event and then acts on the current status.
		/// </summary>
		private void ShowProgressDialogThread()
		{
			isThreadRunning = true;
			
			mProgressDialog = new ProgressDialog2(mTitle);
			
			// KillThread is checked only after each wake-up, so it must always be followed by a
			// Set.
			while (mStatus != ProgressDialogStatus.KillThread)
			{
				// wait until there's something to do
				mRunnerSyncEvent.WaitOne();

				switch (mStatus)
				{
					case ProgressDialogStatus.Active :
						// show the progressbar
						mProgressDialog.Show(); //opens window at wrong position
	
						// Only a position on screen is remembered; the -1000 used for hiding is
						// never taken over, so resuming reopens at the last visible spot.
						if (mProgressDialog.Location.X > 0)
						{
							mLocation = new Point(mProgressDialog.Location.X, mProgressDialog.Location.Y); //to be able to reposition panel
						}
						mProgressDialog.DoShowHide(mTitle, this.mLocation.X, this.mLocation.Y); //show it at the desired position

						mWait = 300; //andauernd 300 ms warten kann zu Ausführungsproblemen in anwendenden Programmen bezüglich der Zeit im Thread führen

						// No message loop runs on this thread, so DoEvents every 300 ms keeps the
						// window painting.
						while (mStatus == ProgressDialogStatus.Active)
						{
							mProgressDialog.DoUpdate(); //show it nicely, update
							Application.DoEvents();
							Thread.Sleep(mWait); // wait
						}
						break;

					case ProgressDialogStatus.Suspended :
						// hide the progressbar
						mProgressDialog.DoShowHide(mTitle, -1000, -1000);
						// Checks only every 3 seconds, so after a resume or kill the dialog may
						// react up to 3 seconds late.
						mWait = 3000;
						while (mStatus == ProgressDialogStatus.Suspended)
						{
							// wait in 3-second interval, reduziert CPU-Last auf nahezu 0
							Thread.Sleep(mWait);
						}
						break;
					
					// Hides the dialog and returns to waiting on the event.
					case ProgressDialogStatus.Inactive :
						// hide the progressbar
						mProgressDialog.DoShowHide(mTitle, -1000, -1000);
						break;
					
					case ProgressDialogStatus.KillThread :
						//break out of while loop
						break;
				}
			}
			// The dialog is closed on the thread that created it.
			mProgressDialog.DoClose();
			isThreadRunning = false;
		}

		private void SetParentAndTitle(System.Windows.Forms.Form parent, string title)
		{
			// set private members whenever one calls StartProgressbar
			mTitle = title;
			mParent = parent;
		}

		/// <summary>
		/// Starts a progressbar with new title and new position of the parent form (see properties).
		/// </summary>
		/// <param name="parent">Parent form (for position of progressbar).</param>
		/// <param name="title">Title of the progressbar.</param>
		public void StartProgressbar(System.Windows.Forms.Form parent, string title)
		{
			//position and title of the progressbar
			mParent = parent;
			mTitle = title;

			// The status is set before the event is signalled, so the thread sees Active when it
			// wakes.
			mStatus = ProgressDialogStatus.Active;
			isResumable = true;

			lock (mRunnerSyncEvent)
			{
				if (!isThreadRunning)
				{
					// Set under the lock before the start, so a second call cannot start another
					// thread; the thread sets it again itself.
					isThreadRunning = true;
					mRunnerSyncEvent.Reset();
					mShowDialogThread = new Thread(new ThreadStart(ShowProgressDialogThread));
					mShowDialogThread.IsBackground = true;
					mShowDialogThread.Start();
					// The auto-reset event stays signalled until the new thread's first WaitOne
					// consumes it.
					mRunnerSyncEvent.Set();
				}
				else//restart with low cpu-load
				{
					mRunnerSyncEvent.Set();
				}
			}
		}
		
		/// <summary>
		/// Hides the currently activated progressbar.
		/// </summary>
		/// <returns>The window that is currently set as the parent for the progressbar.</returns>
		public System.Windows.Forms.Form SuspendProgressbar()
		{
			mStatus = ProgressDialogStatus.Suspended;
			mRunnerSyncEvent.Set();

			//to be restarted by ResumeProgressbar();
			return mParent;
		}

		/// <summary>
		/// Resumes an already launched progressbar.
		/// </summary>
		/// <param name="parent">New parent (e.g. for changed position of the progressbar).</param>
		public void ResumeProgressbar(System.Windows.Forms.Form parent)
		{
			ResumeProgressbar(parent, mTitle); //new title is just title
		}

		/// <summary>
		/// Resumes an already launched progressbar.
		/// </summary>
		/// <param name="parent">New parent (for new position of the progressbar).</param>
		/// <param name="title">New title (e.g. when the progressbar is used for a different loop)</param>
		public void ResumeProgressbar(System.Windows.Forms.Form parent, string title)
		{
			
			// False after DisposeProgressbar, so resuming is ignored until StartProgressbar runs
			// again.
			if (isResumable) //is resumable once an instance is started (to be restarted after a closed window)
			{
				SetParentAndTitle(parent, title);

				mStatus = ProgressDialogStatus.Active;
				mRunnerSyncEvent.Set();
			}
		}

		/// <summary>
		/// Closes a progressbar.
		/// </summary>
		public void DisposeProgressbar()
		{
			isResumable = false;
			mStatus = ProgressDialogStatus.Inactive;
			mRunnerSyncEvent.Set();
		}

		/// <summary>
		/// Kills the background thread for the progressbar and waits for it to finish.
		/// Must be called before the form displaying the progressbar is closed.
		/// </summary>
		public void KillProgressbarThread()
		{
			// Join blocks the caller until the loop ends, which from the suspended state can take
			// up to 3 seconds.
			mStatus = ProgressDialogStatus.KillThread;
			// make sure the thread isn't blocked by WaitOne()
			this.mRunnerSyncEvent.Set();
			// wait for the thread to finish
			if (mShowDialogThread != null && mShowDialogThread.IsAlive)
			{
				mShowDialogThread.Join();
			}
		}
		#endregion
	}
}
