/*
 * Gives static entry points to the one shared ProgressDialogAsyncNew instance. Callers can start,
 * suspend, resume, close or end the shared progress dialog without holding an object, and each
 * call forwards unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using DatabaseLibrary;
using DatabaseLibrary.olddata;

namespace WindowsControlLibrary.SpecialControls.ProgressDialoge
{
    public class ProgressDialogAsync
    {
        private Point location = new Point(600, 460);

        private volatile string title;
        private Form parent;

        private ProgressDialogAsync(Form parent, string title)
        {
            SetParentAndTitle(parent, title);
        }

        private void SetParentAndTitle(Form parent, string title)
        {
            this.title = title;
            this.parent = parent;
        }

        #region static methods

        /// <summary>
        /// Call this first: it is the only call that creates the dialog thread and makes the dialog
        /// resumable.
        /// </summary>
        public static void StartProgressbar(Form parent, string title)
        {
            ProgressDialogAsyncNew.Instance.StartProgressbar(parent,title);
        }

        public static Form SuspendProgressbar()
        {
            return ProgressDialogAsyncNew.Instance.SuspendProgressbar();
        }

        public static void ResumeProgressbar(Form parent)
        {
            ProgressDialogAsyncNew.Instance.ResumeProgressbar(parent);
        }

        public static void ResumeProgressbar(Form parent, string title)
        {
            ProgressDialogAsyncNew.Instance.ResumeProgressbar(parent, title);
        }

        public static void DisposeProgressbar()
        {
            ProgressDialogAsyncNew.Instance.DisposeProgressbar();
        }
        /// <summary>
        /// Blocks the caller until the dialog thread has left its loop.
        /// </summary>
        public static void KillProgressbarThread()
        {
            ProgressDialogAsyncNew.Instance.KillProgressbarThread();
        }
        public static ProgressDialogStatus Status
        {
            get
            {
                return ProgressDialogAsyncNew.Instance.Status;
            } 
        }
        #endregion
    }
}
