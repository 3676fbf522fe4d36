/*
 * Carries the dialog as an IProgressDialog to StartThread handlers, so that work on the worker
 * thread can report progress.
 */
namespace WindowsControlLibrary.SpecialControls.ProgressDialoge
{
	/// <summary>
	/// Zusammenfassung für ProgressDialogStartEvent.
	/// </summary>
	public class ProgressDialogStartEvent
	{
		private IProgressDialog ipd;

		public ProgressDialogStartEvent(IProgressDialog ipd)
		{
			this.ipd = ipd;
		}

		public IProgressDialog IProgressDialog{
			get{return this.ipd;}
		}
	}
}
