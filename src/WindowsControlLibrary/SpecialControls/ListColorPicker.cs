/*
 * A color picker whose font color button blinks while it has focus. Entering the button starts a
 * 500 ms timer that switches its text between the window text color and white, and leaving stops
 * the timer and restores the first color. IsForeColor is fixed at false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WindowsControlLibrary.SpecialControls
{
    public class ListColorPicker : ColorPicker
    {
        private Timer timer1;
        private int index;
        private Color[] colors = new Color[] { SystemColors.WindowText, Color.White };

        [Browsable(false)]
        [DefaultValue(false)]
        public override bool IsForeColor { get { return false; } }

        public ListColorPicker()
        {
            index = 0;
            buFontcolor.ForeColor = colors[index];
            timer1 = new Timer();
            timer1.Interval = 500;
            timer1.Tick += new EventHandler(timer1_Tick);
            buFontcolor.Enter += new EventHandler(button2_Enter);
            buFontcolor.Leave += new EventHandler(button2_Leave);
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            // 1 - index alternates between 0 and 1 on each tick.
            index = 1 - index;
            buFontcolor.ForeColor = colors[index];
            buFontcolor.Update();
        }

        void button2_Enter(object sender, EventArgs e)
        {
            timer1.Start();
        }

        void button2_Leave(object sender, EventArgs e)
        {
            timer1.Stop();
            index = 0;
            buFontcolor.ForeColor = colors[index];
        }
    }
}
