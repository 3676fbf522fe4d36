using System;
using System.ComponentModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// Handler for the BeforeLabelEdit event.
    /// </summary>
    public delegate void TreeListViewBeforeLabelEditEventHandler(object sender, TreeListViewBeforeLabelEditEventArgs e);

    /// <summary>
    /// Contains the parameters/result for the BeforeLabelEdit event.
    /// </summary>
    public class TreeListViewBeforeLabelEditEventArgs : CancelEventArgs
    {
        #region Constructor

        /// <summary>
        /// Cancel starts false as in CancelEventArgs. Index is stored as given, without a range
        /// check.
        /// </summary>
        public TreeListViewBeforeLabelEditEventArgs(int index)
            : base()
        {
            this.index = index;
        } // TreeListViewBeforeLabelEditEventArgs()

        #endregion // Constructor


        #region Properties

        private int index;
        /// <summary>
        /// Writable after construction, so a handler may replace the index the raiser reads back.
        /// </summary>
        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        } // Index

        #endregion // Properties

    } // TreeListViewBeforeLabelEditEventArgs
} // System.Windows.Forms
