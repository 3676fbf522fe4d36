using System;
using DatabaseLibrary;
using System.Windows.Forms;

namespace WindowsControlLibrary.BugReporterDialoge
{
    /// <summary>
    /// Hilfsklasse zum Erzeugen des Error-Dialogs.
    /// </summary>
    public class ErrorDialogHelper : I_ErrorDialogHelper
    {
        #region I_ErrorDialogHelper Member

        /// <summary>
        /// Schnittstelle zum Erzeugen des ErrorDialogs aus OfficeControlLibrary.
        /// </summary>
        public Form CreateErrorDialog(Exception e, string sqlStatement)
        {
            // Returns a plain Form so the database side needs no reference to this dialog type.
            // The caller shows and disposes it.
            return new ErrorDialog(e, sqlStatement);
        }

        #endregion
    }
}
