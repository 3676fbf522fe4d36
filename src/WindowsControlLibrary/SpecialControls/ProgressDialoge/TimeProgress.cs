/*
 * Runs a TimeProgressDialog modally on a separate thread, so the calling thread keeps working and
 * reports progress through this wrapper. Show starts that thread and waits until the form is
 * visible. The TopMost, Text and Focus members marshal through OnDialogThread; the other members
 * forward to dialog methods that marshal themselves. Close and Dispose close the form and drop the
 * reference, so the other members must not be used afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
namespace WindowsControlLibrary.SpecialControls.ProgressDialoge;
public class TimeProgress : IDisposable
{
    private Thread thread;
	private TimeProgressDialog dlg;
	public TimeProgress(bool bCanCancel, bool bHasRange, bool bShowTime)
	{
		dlg = new TimeProgressDialog(bCanCancel, bHasRange, bShowTime);
	}

	public void Dispose()
	{
		if (dlg != null)
		{
			dlg.CloseProgressDialog();
			dlg = null;
		}
	}

	public void Show()
	{
		// Runner blocks inside the dialog's modal loop until the form closes, so it gets its own
		// thread and Show can return.
		thread  = new Thread(Runner);
		thread.Start();
		// Spins until the form is shown, so later calls act on a visible dialog.
		while (!dlg.Visible)
		{
			Thread.Sleep(0);
		}
	}

	public bool TopMost
	{
		get
		{
			return OnDialogThread(() => dlg.TopMost);
		}
		set
		{
			OnDialogThread(() => dlg.TopMost = value);
		}
	}

	private T OnDialogThread<T>(Func<T> func)
	{
		// Invoke returns object, and the cast recovers T. The setter lambdas are assignment
		// expressions, so they yield the assigned value and fit Func<T>.
		return dlg.InvokeRequired ? (T)dlg.Invoke(func) : func();
	}

	public void Close()
	{
		if (dlg != null && !dlg.IsDisposed)
		{
			dlg.CloseProgressDialog();
		}
		// The reference is cleared even if the form was already disposed.
		dlg = null;
	}

	protected void Runner()
	{
		// Guards against Close or Dispose running before the thread starts.
		if (dlg != null)
		{
			dlg.ShowProgressDialog();
		}
	}

	public bool IsAborting => dlg.IsAborting;

	public void Reset()
	{
		dlg.Reset();
	}

	public void SetRange(int minimum, int maximum)
	{
		dlg.SetRange(minimum, maximum);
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
}
