/*
 * A MonthCalendar subclass that applies the SystemEventsMemoryLeak workaround to itself on
 * construction and disposes its components container, when present, during disposal.
 */
using System;

namespace WindowsControlLibrary {

public class FenvitoMonthCalendar : System.Windows.Forms.MonthCalendar {

        public FenvitoMonthCalendar() {
			InitializeComponent();
            WindowsControlLibrary.SystemEventsMemoryLeak.Workaround(this);
		}

		protected override void Dispose(System.Boolean disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
        }

		private System.ComponentModel.IContainer components;
	}
}
