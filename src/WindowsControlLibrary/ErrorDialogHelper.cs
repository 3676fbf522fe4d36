/*
 * Lets code that only knows I_ErrorDialogHelper create an ErrorDialog for an exception and
 * optional SQL text, without showing it.
 */
using System;
using DatabaseLibrary;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for ErrorDialogHelper.
	/// </summary>
	public class ErrorDialogHelper : I_ErrorDialogHelper
	{
		public ErrorDialogHelper()
		{

		}

		#region I_ErrorDialogHelper Member

		public System.Windows.Forms.Form CreateErrorDialog(System.Exception e, string sqlstatement)
		{
			return new ErrorDialog(e, sqlstatement);
		}

		#endregion
	}
}
