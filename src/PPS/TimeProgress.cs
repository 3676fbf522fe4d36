/*
 * Wraps a TimeProgressDialog that Show runs on its own thread, and forwards range, progress,
 * description and abort calls to it. TopMost, Text and Focus go through OnDialogThread; the other
 * members call the dialog directly. Close and Dispose set the dialog to null, so afterwards only
 * they may still be called.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace PPS
{
	/// <summary>
	/// Summary description for TimeProgress.
	/// </summary>
	public class TimeProgress : IDisposable
	{
		public TimeProgress(bool bCanCancel, bool bHasRange, bool bShowTime)
		{
			dlg = new TimeProgressDialog(bCanCancel, bHasRange, bShowTime);
		}



        #region IDisposable Members
        public void Dispose()
        {
			if (dlg!=null)
			{
				dlg.CloseProgressDialog();
				dlg = null;
			}
        }

        #endregion
        public void Show()
        {
            thread = new Thread(new ThreadStart(Runner));
            thread.Start();
			// Busy-waits until the dialog thread has made the dialog visible, so callers can use
			// it as soon as Show returns.
			while(!(dlg.Visible))
			{
				Thread.Sleep(0);
			}
        }
		public bool TopMost
		{
			set{OnDialogThread(() => dlg.TopMost= value); }
			get{return OnDialogThread(() => dlg.TopMost);}
		}

		private T OnDialogThread<T>(Func<T> func)
		{
			// Uses Invoke when called from another thread. Setters pass an assignment lambda,
			// which acts as a Func returning the assigned value.
			return dlg.InvokeRequired ? (T)dlg.Invoke(func) : func();
		}

		public void Close()
        {
			if (dlg != null && !dlg.IsDisposed)
				dlg.CloseProgressDialog();

			dlg = null;
        }

        protected void Runner()
        {
			if (dlg != null)
			{
				dlg.ShowProgressDialog();
			}
		}
		public bool IsAborting
		{
			get{return dlg.IsAborting;}
		}
		public void Reset()
		{
			dlg.Reset();
		}
		public void SetRange(int minimum, int maximum)
		{
			dlg.SetRange(minimum,maximum);
		}
		public void Increment(int value)
		{
			dlg.Increment(value);
		}
		public bool Focus()
		{
			return OnDialogThread(() => dlg.Focus());
		}		
		public string Text
		{
			get
			{
				return OnDialogThread(() => dlg.Text);
			}
			set
			{
				OnDialogThread(() => dlg.Text = value);
			}
		}

		public void SetDescription(string text)
		{
			dlg.SetDescription(text);
		}
		public void SetDetailDescription(string text)
		{
			dlg.SetDetailDescription(text);
		}

		private Thread thread;
        private TimeProgressDialog dlg;
	}
}
