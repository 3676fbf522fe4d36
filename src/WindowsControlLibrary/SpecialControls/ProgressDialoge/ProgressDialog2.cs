/*
 * Shows a top-most, borderless-control progress window with a centred text label and a progress
 * bar that advances in steps. The public Do methods can be called from any thread, since they
 * marshal onto the form's UI thread through Invoke. The window is hidden by moving it off-screen
 * rather than closing it, and step updates are ignored while it is there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.SpecialControls.ProgressDialoge;

internal class ProgressDialog2 : Form {
    private IContainer components;
    private FenvitoLabel label;

    public ProgressBar ProgressBar;

    public ProgressDialog2(ProgressDialogAsync parent, string text) {
        InitializeComponent();

        label.Text = text;

        // Control texts are translated only when a current user is set; otherwise the passed text
        // stays as is.
        if (User.Current == null) return;

        Globalization.Sprachtools.ControlÜbersetzen(this);
    }

    public ProgressDialog2(string text) {
        InitializeComponent();

        label.Text = text;

        if (User.Current == null) return;

        Globalization.Sprachtools.ControlÜbersetzen(this);
    }

    [DllImport("USER32.DLL")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    public void DoUpdate() {
        if (InvokeRequired) {
            Invoke(new MethodInvoker(UpdateInternal));
            return;
        }

        UpdateInternal();
    }

    public void DoClose() {
        if (InvokeRequired) {
            Invoke(new MethodInvoker(Close));
            return;
        }

        Close();
    }

    /// <summary>
    /// Closes first, then tries to bring the given window forward; a zero handle skips the call,
    /// and any exception from it is swallowed.
    /// </summary>
    public void DoClose(IntPtr Handle) {
        DoClose();
        try {
            if (!Handle.Equals(IntPtr.Zero)) SetForegroundWindow(Handle);
        } catch { }
    }

    private delegate void StartProgressbarDelegate(string text, int x, int y);

    /// <summary>
    /// A negative x hides the window; any other x resets the bar to zero and shows the new text at
    /// (x, y).
    /// </summary>
    public void DoShowHide(string text, int x, int y) {
        if (InvokeRequired) {
            if (x < 0)
                Invoke(new MethodInvoker(SuspendProgressbar));
            else
                Invoke(new StartProgressbarDelegate(StartProgressbar), text, x, y);

            return;
        }

        if (x < 0)
            SuspendProgressbar();
        else
            StartProgressbar(text, x, y);
    }

    private void StartProgressbar(string text, int x, int y) {
        label.Text = text;
        ProgressBar.Value = 0;
        Location = new Point(x, y);
        Refresh();
    }

    private void SuspendProgressbar() {
        Location = new Point(-1000, -1000);
        Refresh();
    }

    private void UpdateInternal() {
        // A negative X marks the hidden state set by SuspendProgressbar, so no step is taken while
        // the window is parked there.
        if (Location.X < 0) return;

        // Once the bar is full it restarts at zero before stepping, so the bar keeps cycling
        // instead of stopping at full.
        if (ProgressBar.Value >= ProgressBar.Maximum) ProgressBar.Value = 0;
        ProgressBar.PerformStep();
        Refresh();
    }

    #region Vom Windows Form-Designer generierter Code

    protected override void Dispose(bool disposing) {
        if (disposing)
            if (components != null)
                components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        ProgressBar = new ProgressBar();
        label = new FenvitoLabel();
        SuspendLayout();
        //
        // ProgressBar
        //
        ProgressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        ProgressBar.Location = new Point(7, 42);
        ProgressBar.Name = "ProgressBar";
        ProgressBar.Size = new Size(261, 15);
        ProgressBar.TabIndex = 0;
        //
        // label
        //
        label.Dock = DockStyle.Top;
        label.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
        label.Location = new Point(0, 0);
        label.Name = "label";
        label.Size = new Size(274, 37);
        label.TabIndex = 1;
        label.TextAlign = ContentAlignment.MiddleCenter;
        //
        // ProgressDialog2
        //
        AutoScaleBaseSize = new Size(5, 13);
        ClientSize = new Size(274, 95);
        ControlBox = false;
        Controls.Add(label);
        Controls.Add(ProgressBar);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Name = "ProgressDialog2";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        TopMost = true;
        ResumeLayout(false);
    }

    #endregion
}
