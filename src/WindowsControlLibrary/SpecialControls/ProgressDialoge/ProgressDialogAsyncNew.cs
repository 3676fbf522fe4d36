/*
 * Runs one shared ProgressDialog2 on its own background thread, and other threads steer it by
 * writing mStatus and signalling mRunnerSyncEvent. The worker waits on the event and recreates the
 * dialog if it was closed or disposed, then acts on the status. Active shows the dialog and
 * updates it every 300 ms while pumping messages. Suspended passes -1000,-1000 to DoShowHide and
 * polls every 3 s, Inactive calls DoClose, and KillThread ends the loop. StartProgressbar must
 * come first: it starts the thread and enables resuming, which DisposeProgressbar turns off again.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using System.Diagnostics;
using System.Drawing;
using DatabaseLibrary;
using DatabaseLibrary.olddata;


namespace WindowsControlLibrary.SpecialControls.ProgressDialoge
{
    public class ProgressDialogAsyncNew : IPerfLogger
    {
        private int formNr;
        public int FormNr
        {
            get { return formNr; }
            set { formNr = value; }
        }

        private ProgressDialog2 mProgressDialog;
        /// <summary>
        /// Written by caller threads and read by the worker loop; volatile so each check in the
        /// loop sees the latest value.
        /// </summary>
        private volatile ProgressDialogStatus mStatus;

        /// <summary>
        /// Each Set wakes one WaitOne and then clears itself. A Set made while the worker is busy
        /// stays pending, so the next WaitOne returns at once.
        /// </summary>
        private AutoResetEvent mRunnerSyncEvent = new AutoResetEvent(false);
        private System.Windows.Forms.Form mParent;

        /// <summary>
        /// Set by StartProgressbar under the lock and by the worker, and cleared only when the
        /// worker loop ends, which lets a later Start create a new thread.
        /// </summary>
        private bool isThreadRunning;

        private System.Threading.Thread mShowDialogThread;
        /// <summary>
        /// Last visible position; the default 600,460 is used until the dialog has been seen at X
        /// &gt; 0.
        /// </summary>
        private Point mLocation = new Point(600, 460);
        private IntPtr mParentHandle = IntPtr.Zero;
        private string mTitle = string.Empty;
        private int mWait = 300;
        /// <summary>
        /// True from StartProgressbar until DisposeProgressbar; ResumeProgressbar does nothing
        /// while it is false.
        /// </summary>
        private bool isResumable;

        private static ProgressDialogAsyncNew sInstance;
        private ProgressDialogAsyncNew()
        {
        }

        /// <summary>
        /// Created on first access; every static member of ProgressDialogAsync goes through this
        /// one instance.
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

        /// <summary>
        /// Reading Form.Handle can throw, for example on a disposed form. Any failure falls back to
        /// IntPtr.Zero, which is what DoClose then receives.
        /// </summary>
        private void SetParentHandle()
        {
            try
            {
                this.mParentHandle = this.mParent == null ? IntPtr.Zero : mParent.Handle;
            }
            catch
            {
                mParentHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Runs on the worker thread, so the dialog is constructed there and pumped by the
        /// Application.DoEvents calls in the Active loop. The handlers null mProgressDialog when
        /// the form closes or is disposed, and the loop detects that.
        /// </summary>
        private void CreateDialog()
        {
            mProgressDialog = new ProgressDialog2(mTitle);
            mProgressDialog.Disposed += new EventHandler(mProgressDialog_Disposed);
            mProgressDialog.FormClosed += new FormClosedEventHandler(mProgressDialog_FormClosed);
            FenvitoBaseForm2.PerfLogger(this, 'O');
        }

        private void ShowProgressDialogThread()
        {
            isThreadRunning = true;
            
            CreateDialog();

            // The condition is checked only after a full pass, so KillThread takes effect once a
            // Set wakes the wait and the pass finishes.
            while (mStatus != ProgressDialogStatus.KillThread)
            {
                mRunnerSyncEvent.WaitOne();

                // A null dialog, or one whose Handle read throws, counts as gone.
                bool useInnerStatus = (mProgressDialog == null); 
                if (!useInnerStatus)
                {
                    try
                    {
                        int hl = mProgressDialog.Handle.ToInt32();
                    }
                    catch (ObjectDisposedException ode)
                    {
                        Trace.WriteLine(ode.Message,"PDA_NEW-Exc");
                        useInnerStatus = true;
                    }
                    catch (NullReferenceException nre)
                    {
                        Trace.WriteLine(nre.Message, "PDA_NEW-Exc");
                        useInnerStatus = true;
                    }
                }

                if (useInnerStatus) //objecte im Speicher nicht vorhanden
                {
                    // While the status is still the enum's zero value no dialog is created, so a
                    // wake-up before any command does nothing.
                    if (this.mStatus != default(ProgressDialogStatus))
                    {
                        CreateDialog();
                    }
                }

                if (mProgressDialog != null)
                {
                    switch (this.mStatus)
                    {
                        case ProgressDialogStatus.KillThread:
                        // continue jumps to the loop condition, which is now false, so the loop
                        // ends and the dialog is closed below.
                        continue;

                        case ProgressDialogStatus.Active:
                            if (!mProgressDialog.Visible)
                            {
                                mProgressDialog.Show();
                            }
                            // Keeps a position the dialog may have been moved to. X > 0 skips the
                            // -1000 used while suspended, so resuming returns to the last visible
                            // spot.
                            if (mProgressDialog.Location.X > 0)
                            {
                                mLocation = new Point(mProgressDialog.Location.X, mProgressDialog.Location.Y);
                            }
                            mProgressDialog.DoShowHide(mTitle, mLocation.X, mLocation.Y);

                            mWait = 300;
                            // Runs until another thread changes mStatus or a close or dispose
                            // handler nulls the dialog. The event is not checked here, so a change
                            // is noticed within one 300 ms sleep.
                            while (mStatus == ProgressDialogStatus.Active && mProgressDialog != null)
                            {
                                mProgressDialog.DoUpdate();


                                Application.DoEvents();
                                System.Threading.Thread.Sleep(mWait);
                            }
                            break;
                        case ProgressDialogStatus.Suspended:
                            mProgressDialog.DoShowHide(mTitle, -1000, -1000);
                            mWait = 3000;
                            // Polls instead of waiting on the event, so a Resume can take up to 3
                            // s to show; its pending Set then lets the next WaitOne pass at once.
                            while (mStatus == ProgressDialogStatus.Suspended)
                            {
                                System.Threading.Thread.Sleep(mWait);
                            }
                            break;

                        case ProgressDialogStatus.Inactive:
                            // Afterwards the loop waits for the next Set. If the form closed or
                            // was disposed, the handlers nulled mProgressDialog and the next pass
                            // with a set status creates a new one.
                            mProgressDialog.DoClose(mParentHandle);
                            break;
                        default: // fuer EmptyStatus bzw. kommt nicht bei Initialwert Empty beim ersten mal aufruf
                            break;
                    }
                }
            }

            // Reached only after KillThread has ended the loop.
            if (mProgressDialog != null)
            {
                mProgressDialog.DoClose(mParentHandle);
            }

            isThreadRunning = false;
        }

        private void mProgressDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            FenvitoBaseForm2.PerfLogger(this, 'C');
            mProgressDialog = null;
        }

        private void mProgressDialog_Disposed(object sender, EventArgs e)
        {
            FenvitoBaseForm2.PerfLogger(this,'D');
            mProgressDialog = null;
        }

        private void SetParentAndTitle(Form parent, string title)
        {
            this.mTitle = title;
            this.mParent = parent;
            this.SetParentHandle();
        }


        public void StartProgressbar(Form parent, string title)
        {
            this.mTitle = title;
            this.mParent = parent;
            this.SetParentHandle();
            mStatus = ProgressDialogStatus.Active;
            isResumable = true;
            // The lock makes the check and the thread start atomic between callers.
            // isThreadRunning is set before the thread runs, so a second call in between cannot
            // start another thread.
            lock (mRunnerSyncEvent)
            {
                if (!isThreadRunning)
                {
                    isThreadRunning = true;
                    // Reset clears any stale signal, and the Set below lets the new thread's first
                    // WaitOne pass so it acts on Active right away.
                    mRunnerSyncEvent.Reset();
                    mShowDialogThread = new System.Threading.Thread(this.ShowProgressDialogThread);
                    mShowDialogThread.IsBackground = true;
                    mShowDialogThread.Start();
                    mRunnerSyncEvent.Set();
                }
                else
                {
                    mRunnerSyncEvent.Set();
                }
            }
            
        }

        public Form SuspendProgressbar()
        {
            mStatus = ProgressDialogStatus.Suspended;
            mRunnerSyncEvent.Set();
            // Returns the form last given to Start or Resume, so the caller can pass it back to
            // ResumeProgressbar.
            return this.mParent;
        }

        public void ResumeProgressbar(Form parent)
        {
            this.ResumeProgressbar(parent, mTitle);
        }

        public void ResumeProgressbar(Form parent, string title)
        {
            if (isResumable)
            {
                SetParentAndTitle(parent, title);
                mStatus = ProgressDialogStatus.Active;
                mRunnerSyncEvent.Set();
            }
        }

        public void DisposeProgressbar()
        {
            isResumable = false;
            mStatus = ProgressDialogStatus.Inactive;
            mRunnerSyncEvent.Set();
        }
        public void KillProgressbarThread()
        {
            mStatus = ProgressDialogStatus.KillThread;
            mRunnerSyncEvent.Set();
            // Join can wait up to one 3 s sleep while Suspended or one 300 ms sleep while Active
            // before the worker sees KillThread.
            if (this.mShowDialogThread != null && mShowDialogThread.IsAlive)
            {
                mShowDialogThread.Join();
            }
            
        }
        public ProgressDialogStatus Status
        {
            get { return this.mStatus; }
        }

        /// <summary>
        /// True while the worker holds a dialog; the close and dispose handlers turn it false
        /// again.
        /// </summary>
        public bool ProgressForm_IsValid
        {
            get
            {
                return (mProgressDialog != null);
            }
        }

    }
}
