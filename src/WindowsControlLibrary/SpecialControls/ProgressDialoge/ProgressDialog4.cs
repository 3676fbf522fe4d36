using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using System.Threading;
using WindowsControlLibrary.Base;
using DatabaseLibrary;
using DatabaseLibrary.olddata;

namespace WindowsControlLibrary.SpecialControls.ProgressDialoge
{
    /// <summary>
    /// Two-bar dialog. OnLoad starts a worker thread that raises StartThread. The handler does the
    /// work on that thread and reports only through the IProgressDialog2 methods, which queue the
    /// matching ...Method onto the UI thread.
    /// </summary>
    public class ProgressDialog4 : FenvitoBaseDialog, IProgressDialog2
    {
        private bool Abort;
        private int GesamtMin;
        private int GesamtMax;
        private int EinzelMin;
        private int EinzelMax;

        /// <summary>
        /// Item progress not yet turned into overall bar units. ResetEinzelProgressMethod clears
        /// it.
        /// </summary>
        private decimal DifCurrent = 0;
        private int GesamtCurrent;
        private int EinzelCurrent;

        private string GesamtCaption = "";
        private string EinzelCaption = "";

        private int Gesamtstep = 1;
        private int Einzelstep = 1;
        private string CaptionCurrent = "";
        private System.Threading.Thread t;

        public delegate void SetMinimumGesamtDelagate(int val);

        public delegate void SetMaximumGesamtDeleagte(int val);

        public delegate void SetMinimumEinzelDelagate(int val);

        public delegate void SetMaximumEinzelDeleagte(int val);

        public delegate void SetGesamtValueDelegate(int val);

        public delegate void SetEinzelValueDelegate(int val);

        public delegate void SetGesamtStepDelegate(int val);

        public delegate void SetEinzelStepDelegate(int val);

        public delegate void IncrementGesamtDelegate(int val);

        public delegate void IncrementEinzelDelegate(int val);

        public delegate void PerformStepDelegate();

        public delegate void SetTextDelegate(string val);

        public delegate void CloseDialogDelegate(bool abrorted);

        public delegate void ResetEinzelProgressDelegate();

        public delegate void SetGesamtCaptionDelegate(string val);

        public delegate void SetEinzelCaptionDelegate(string val);

        public delegate void OnStartThread(object sender, ProgressDialog4StartEvent evt);

        public event OnStartThread StartThread;

        private IContainer components = null;
        private ProgressBar pbGesamt;
        private ProgressBar pbEinzel;
        private Button buAbbrechen;
        private Label lGesamt;
        private Label lEinzel;

        public ProgressDialog4()
        {
            InitializeComponent();
        }

        public ProgressDialog4(int gesammtmax, string caption)
        {
            InitializeComponent();
            // Only the label count is stored here. pbGesamt.Maximum is scaled only by
            // SetGesamtMaximum.
            this.GesamtMax = gesammtmax;
            this.CaptionCurrent = caption;
            this.Text = caption;
            this.lEinzel.Text = "";
            this.lGesamt.Text = "";
            this.pbEinzel.Step = this.Einzelstep;
            this.pbGesamt.Step = this.Gesamtstep;
        }

        /// <summary>
        /// Personal Unterfortschrittsanzeige
        /// </summary>
        private void GetGesamtFortschritt(int einzellinc)
        {
            // pbGesamt counts 1000 units per overall item, so a large item moves it in fractions.
            // With EinzelMax 5000, dif is 5. One unit is added for every 5 of item progress, so
            // 5000 steps of 1 add 1000 units. Larger increments add several units in one call.
            if (EinzelMax >= 1000)
            {
                // Wenn der Einzelfortschritt kleiner ist geht das Inkrement schief, da magisch auf ganze int Zahlen gerundet wird deswegen mit Faktor *1000 arbeiten

                decimal dif = EinzelMax;

                // Faktor im Durchschnitt 2mal Inkrementieren
                dif = dif / 1000;

                DifCurrent = DifCurrent + einzellinc;

                int units = (int)(DifCurrent / dif);
                if (units > 0)
                {
                    pbGesamt.Increment(units);
                    DifCurrent = DifCurrent - units * dif;
                }
            }
            else
            {
                // Items below 1000 add a whole overall item (1000 units) only once DifCurrent
                // reaches EinzelMax. With EinzelMax 200, nothing moves until 200 and then 1000 is
                // added. With EinzelMax still 0, every call adds 1000.
                DifCurrent = DifCurrent + einzellinc;
                if (DifCurrent >= EinzelMax)
                {
                    pbGesamt.Increment(1000);
                    DifCurrent = DifCurrent - EinzelMax;
                }
            }
        }



        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Started here because the caller's ShowDialog blocks until the form closes, so the
            // work has to run elsewhere.
            t = new System.Threading.Thread(this.StartSomething);
            t.Name = "FenvitoWorkerThread";
            t.IsBackground = true; // als Hintergrund wird der thread sofort beendet, wenn die Hauptanwendung beendet wird
            t.Start();
            Application.DoEvents();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Tab:
                case Keys.Return:
                    return base.ProcessCmdKey(ref msg, keyData);

                default:
                    return true; //alle übrigen Tastendrücke abfangen
            }
        }

        /// <summary>
        /// Als Thread durch Laden der Form gestartet, da Form-Aufruf modal Blockierend ist, d. H. Der Code wird hier erst weiterausgeführt wen die Form beendet ist.
        /// </summary>
        private void StartSomething()
        {
            // The handler runs on the worker thread, not the UI thread. Without a handler the
            // thread ends at once and only the cancel button closes the dialog.
            if (StartThread != null)
            {
                StartThread(this, new ProgressDialog4StartEvent(this));
            }
        }

        private void SetMinimumGesamtMethod(int val)
        {
            pbGesamt.Minimum = val;
            GesamtMin = val;
        }
        private void SetMaximumGesamtMethod(int val)
        {
            // Scaled by 1000 to match GetGesamtFortschritt. For val 4, Maximum is 4000 while the
            // label still shows "von 4".
            pbGesamt.Maximum = val * 1000;
            GesamtMax = val;
        }
        private void SetMinimumEinzelMethod(int val)
        {
            pbEinzel.Minimum = val;
            EinzelMin = val;
        }
        private void SetMaximumEinzelMethod(int val)
        {
            pbEinzel.Maximum = val;
            EinzelMax = val;
        }
        private void SetValueGesamtMethod(int val)
        {
            // The bar is left alone. Only the label counter changes, and it appears on the next
            // IncrementGesamt or caption update.
            GesamtCurrent = val;
        }
        private void SetValueEinzelMethod(int val)
        {
            pbEinzel.Value = val; // Wenn das auf Gesamt ebenso gemacht wird, kann man den Gesammtmaximalwert nicht ändern!!!
            EinzelCurrent = val;
        }
        private void SetStepGesamtMethod(int val)
        {
            pbGesamt.Step = val;
            Gesamtstep = val;
        }
        private void SetStepEinzelMethod(int val)
        {
            pbEinzel.Step = val;
            Einzelstep = val;
        }
        private void IncrementGesamtMethod(int val)
        {
            // Moves only the label count. The bar advances through GetGesamtFortschritt.
            GesamtCurrent = GesamtCurrent + val;
            lGesamt.Text = GesamtCaption + " " + GesamtCurrent + " von " + GesamtMax;
        }
        private void IncrementEinzelMethod(int val)
        {
            // The bar clamps at Maximum but EinzelCurrent is not clamped, so the label count can
            // pass EinzelMax.
            pbEinzel.Increment(val);
            EinzelCurrent = EinzelCurrent + val;
            lEinzel.Text = EinzelCaption + " " + EinzelCurrent + " von " + EinzelMax;
            GetGesamtFortschritt(val); // Während des Incrementierens vom Einzelprogress wird auch automatisch der Gesammtfortschritt incrementiert
        }
        private void PerformStepMethod()
        {
            // Gesamtstep 1 moves pbGesamt by one raw unit, which is 1/1000 of an overall item.
            pbGesamt.PerformStep();
            pbEinzel.PerformStep();
        }
        private void SetTextMethod(string val)
        {
            Text = val;
        }
        private void CloseDialogMethod(bool aborted)
        {
            Abort = aborted;
            // There is no Close call. For a form shown with ShowDialog, assigning DialogResult
            // ends the dialog.
            if (Abort)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
        private void ResetEinzelProgressMethod()
        {
            // DifCurrent is cleared so a partial remainder from the previous item is not added to
            // the next one.
            EinzelCurrent = pbEinzel.Minimum;
            pbEinzel.Value = pbEinzel.Minimum;
            DifCurrent = 0;
        }
        private void SetCaptionGesamtMethod(string val)
        {
            lGesamt.Text = val + " " + GesamtCurrent + " von " + GesamtMax;
            GesamtCaption = val;
        }
        private void SetCaptionEinzelMethod(string val)
        {
            lEinzel.Text = val + " " + EinzelCurrent + " von " + EinzelMax;
            EinzelCaption = val;
        }

        public bool Aborted
        {
            get { return Abort; }
        }

        /// <summary>
        /// Setzt den Minimalwert des gesammt-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetGesamtMinimum(int val)
        {
            // BeginInvoke queues the call on the UI thread and returns at once, and queued calls
            // run in order. It throws if the form handle does not exist, which is why the worker
            // is only started in OnLoad.
            BeginInvoke(new SetMinimumGesamtDelagate(this.SetMinimumGesamtMethod), new object[] { val });
        }

        /// <summary>
        /// Setzt den Maximalwert des Gesammt-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetGesamtMaximum(int val)
        {
            BeginInvoke(new SetMaximumGesamtDeleagte(this.SetMaximumGesamtMethod), new object[] { val });
        }

        /// <summary>
        /// Setzt den Minimalwert des Einzel-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetEinzelMinimum(int val)
        {
            BeginInvoke(new SetMinimumEinzelDelagate(this.SetMinimumEinzelMethod), new object[] { val });
        }

        /// <summary>
        /// Setzt den Maximalwert des Einzel-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetEinzelMaximum(int val)
        {
            BeginInvoke(new SetMaximumEinzelDeleagte(this.SetMaximumEinzelMethod), new object[] { val });
        }
        /// <summary>
        /// Setzt den Wert des Gesammt-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetGesamtValue(int val)
        {
            BeginInvoke(new SetGesamtValueDelegate(this.SetValueGesamtMethod), new object[] { val });
        }


        /// <summary>
        /// Setzt den Wert des Einzel-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetEinzelValue(int val)
        {
            BeginInvoke(new SetEinzelValueDelegate(this.SetValueEinzelMethod), new object[] { val });
        }

        /// <summary>
        /// Setzt den Inkrement des Gesammt-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetGesamtStep(int val)
        {
            BeginInvoke(new SetGesamtStepDelegate(this.SetStepGesamtMethod), new object[] { val });
        }

        /// <summary>
        /// Setzt den Inkrement des Einzel-Progressbars auf den uebergebenen Wert
        /// </summary>
        public void SetEinzelStep(int val)
        {
            BeginInvoke(new SetEinzelStepDelegate(this.SetStepEinzelMethod), new object[] { val });
        }

        /// <summary>
        /// erhoeht den Wert des Gesammt-Progressbars um den uebergebenen Wert
        /// </summary>
        public void IncrementGesamt(int val)
        {
            BeginInvoke(new IncrementGesamtDelegate(this.IncrementGesamtMethod), new object[] { val });
        }

        /// <summary>
        /// erhoeht den Wert des Einzel-Progressbars um den uebergebenen Wert
        /// </summary>
        public void IncrementEinzel(int val)
        {
            BeginInvoke(new IncrementEinzelDelegate(this.IncrementEinzelMethod), new object[] { val });
        }

        /// <summary>
        /// erhoeht den Wert des Gesammt- und Einzel-Progressbars um den Inkrement
        /// </summary>
        public void PerformStep()
        {
            this.BeginInvoke(new PerformStepDelegate(this.PerformStepMethod));
        }

        /// <summary>
        /// Setzt den Text der Progressdialog
        /// </summary>
        public void SetText(string val)
        {
            BeginInvoke(new SetTextDelegate(this.SetTextMethod), new object[] { val });
        }

        /// <summary>
        /// Schliest Dialog
        /// </summary>
        public void CloseDialog(bool aborted)
        {
            // This returns before the dialog has closed, so the worker carries on.
            BeginInvoke(new CloseDialogDelegate(this.CloseDialogMethod), new object[] { aborted } );
        }

        /// <summary>
        /// Setzt den EinzelFortschritt auf 0
        /// </summary>
        public void ResetEinzelProgress()
        {
            BeginInvoke(new ResetEinzelProgressDelegate(this.ResetEinzelProgressMethod));
        }

        /// <summary>
        /// Setzt den Text-Label überpogessbar Gesamt
        /// </summary>
        public void SetGesamtCaption(string val)
        {
            BeginInvoke(new SetGesamtCaptionDelegate(this.SetCaptionGesamtMethod), new object[] { val });
        }

        /// <summary>
        /// Setzt den Text-Label überpogessbar Einzel
        /// </summary>
        public void SetEinzelCaption(string val)
        {
            BeginInvoke(new SetEinzelCaptionDelegate(this.SetCaptionEinzelMethod), new object[] { val });
        }

        private void buAbbrechen_Click(object sender, EventArgs e)
        {
            // Abort is set before Join so a worker polling Aborted can stop. Close runs only after
            // the worker thread has ended.
            DialogResult = DialogResult.Cancel;
            Abort = true;
            this.t.Join();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        ///<summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        ///</summary>
        private void InitializeComponent()
        {
            this.pbGesamt = new System.Windows.Forms.ProgressBar();
            this.pbEinzel = new System.Windows.Forms.ProgressBar();
            this.buAbbrechen = new System.Windows.Forms.Button();
            this.lGesamt = new System.Windows.Forms.Label();
            this.lEinzel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pbGesamt
            // 
            this.pbGesamt.Location = new System.Drawing.Point(16, 39);
            this.pbGesamt.Name = "pbGesamt";
            this.pbGesamt.Size = new System.Drawing.Size(484, 19);
            this.pbGesamt.TabIndex = 0;
            // 
            // pbEinzel
            // 
            this.pbEinzel.Location = new System.Drawing.Point(16, 99);
            this.pbEinzel.Name = "pbEinzel";
            this.pbEinzel.Size = new System.Drawing.Size(484, 18);
            this.pbEinzel.TabIndex = 1;
            // 
            // buAbbrechen
            // 
            this.buAbbrechen.Location = new System.Drawing.Point(206, 133);
            this.buAbbrechen.Name = "buAbbrechen";
            this.buAbbrechen.Size = new System.Drawing.Size(102, 27);
            this.buAbbrechen.TabIndex = 2;
            this.buAbbrechen.Text = "Abbrechen";
            this.buAbbrechen.UseVisualStyleBackColor = true;
            this.buAbbrechen.Click += new System.EventHandler(this.buAbbrechen_Click);
            // 
            // lGesamt
            // 
            this.lGesamt.Location = new System.Drawing.Point(13, 2);
            this.lGesamt.Name = "lGesamt";
            this.lGesamt.Size = new System.Drawing.Size(487, 34);
            this.lGesamt.TabIndex = 3;
            this.lGesamt.Text = "Fortschritt X von Y";
            this.lGesamt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lEinzel
            // 
            this.lEinzel.Location = new System.Drawing.Point(12, 61);
            this.lEinzel.Name = "lEinzel";
            this.lEinzel.Size = new System.Drawing.Size(488, 34);
            this.lEinzel.TabIndex = 4;
            this.lEinzel.Text = "Fortschritt X von Y";
            this.lEinzel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ProgressDialog4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 167);
            this.Controls.Add(this.lEinzel);
            this.Controls.Add(this.lGesamt);
            this.Controls.Add(this.buAbbrechen);
            this.Controls.Add(this.pbEinzel);
            this.Controls.Add(this.pbGesamt);
            this.Name = "ProgressDialog4";
            this.Text = "ProgressDialog4";
            this.ResumeLayout(false);

        }
        #endregion
    }
    /// <summary>
    /// Eigene Event-Klasse um den Anzeigethread Ausserhalb der Klasse ProgressDialog4 lossen zu können
    /// </summary>
    public class ProgressDialog4StartEvent
    {
        private IProgressDialog2 ipd;
        public ProgressDialog4StartEvent(IProgressDialog2 ipd)
        {
            this.ipd = ipd;
        }

        public IProgressDialog2 IProgressDialog2
        {
            get { return this.ipd; }
        }
    }
}
