using System;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Double Buffered Panel ready to use in the VS designer
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    public class DoubleBufferingPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Get an instance of this class
        /// </summary>
        public DoubleBufferingPanel()
        {
            // All three styles together draw each paint pass off screen and skip the separate
            // background erase, which removes flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint
                       | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
                         | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            // Applies the new styles to the already created control.
            this.UpdateStyles();
        }
    }
}
