using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Zusammenfassung für ProgressDialog4.
	/// </summary>
	public class ProgressDialog4 : FenvitoBaseDialog, IProgressDialog2
	{
		/// <summary>
		/// Every field below is touched only on the UI thread. The worker reaches them only through
		/// the public methods, which queue their work with BeginInvoke.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar pbGesamt;
		private System.Windows.Forms.ProgressBar pbEinzel;
		private System.Windows.Forms.Button buAbbrechen;
		private System.Windows.Forms.Label lGesamt;
		private System.Windows.Forms.Label lEinzel;
		private bool Abort;
		string	GesamtCaption="";
		string	EinzelCaption="";
		int		GesamtMin;
		int		GesamtMax;
		int		GesamtCurrent;
		int		EinzelMin;
		int		EinzelMax;
		int		EinzelCurrent;
		int		Gesamtstep=1;
		int		Einzelstep=1;
		/// <summary>
		/// Single-item progress that has not yet been passed on to the overall bar, counted in
		/// single-item units.
		/// </summary>
		decimal	DifCurrent;
		Thread	t;
		string	CaptionCurrent="";

		public ProgressDialog4()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}


		/// <summary>
		/// Sets only the stored overall maximum; the bar's own Maximum keeps its designer value
		/// until SetGesamtMaximum runs. The labels start empty until a caption or increment fills
		/// them.
		/// </summary>
		public ProgressDialog4
                (int gesammtmax,string caption)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			GesamtMax=gesammtmax;

			CaptionCurrent=caption;
			this.Text=caption;

			lEinzel.Text="";
			lGesamt.Text="";

			// Both bars start with a step of 1, matching the Gesamtstep and Einzelstep fields.
			pbEinzel.Step=Einzelstep;
			pbGesamt.Step=Gesamtstep;

		}

		/// <summary>
		/// Abhängig vom Prozent der Einzelprozess wird bereichnet ein Prozentsatz des Gesamtvortscritt
		/// Damit wird ein sanfterer Übergang bei der Gesamtfortschritanzeige im Fortschrittbalken ermöglicht
		/// </summary>
		void GetGesamtFortschritt(int einzellinc)
		{
			// The overall bar holds 1000 ticks per overall unit (see SetMaximumGesamtMethod), so
			// one finished item is worth 1000 ticks. For large items toftr is the item size per
			// tick: with EinzelMax 5000, toftr is 5. Ten units make DifCurrent 10, so the bar
			// gains 2 ticks and DifCurrent drops to 0. Any remainder below one tick is kept.
			decimal toftr=EinzelMax;
			if(EinzelMax>=1000)
			{
				toftr=toftr/1000;
				DifCurrent=DifCurrent+einzellinc;
				int ticks=(int)(DifCurrent/toftr);
				if(ticks>0)
				{
					pbGesamt.Increment(ticks);
					DifCurrent=DifCurrent-ticks*toftr;
				}
			}
			else
			{
				// For items under 1000 units the bar jumps a whole overall unit once the item is
				// complete. With EinzelMax 200 and increments of 50, the fourth call adds 1000
				// ticks and DifCurrent returns to 0.
				DifCurrent=DifCurrent+einzellinc;
				if(DifCurrent>=EinzelMax)
				{
						pbGesamt.Increment(1000);
						DifCurrent=DifCurrent-EinzelMax;
				}
			}
		}
		/// <summary>
		/// Dieser Event wird ausgelöst wenn der Dialog zur Anzeige geladen wird.
		/// Hier schreiben Sie Code, um den Dialog zu initialisieren..
		/// Es wird hier der ThreadStart codiert
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// The base load runs first so the form and its handle exist before the worker can
			// BeginInvoke onto it.
			base.OnLoad (e);
			//Thread starten
			t=new Thread(new ThreadStart(StartSomething));

			t.Name="FenvitoWorkerThread";
		    // As a background thread it does not keep the process alive once the UI exits.
		    t.IsBackground=true;
		    t.Start();
		   
		    Application.DoEvents();

        }

		/// <summary>
		/// Return and Tab keep their normal handling; every other command key is reported as
		/// handled and swallowed.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg,Keys keyData)
		{
			
			switch(keyData)
			{
				case Keys.Return:
				case Keys.Tab:
					return base.ProcessCmdKey (ref msg,keyData);
				default:
					return true;
			}
		}
		/// <summary>
		/// In Diese wird der die LongRun() Prozedur gestartet
		/// Im Hauptprogramm wir bestimmt welche Prozedur aufgerufen wird.
		/// </summary>
		private void StartSomething()
		{
			// Runs on the worker thread, so the handler runs there too. It must update the dialog
			// only through the public methods, never through the controls directly. Without a
			// subscriber the thread ends at once.
			if (StartThread!=null) StartThread(this,new ProgressDialog4StartEvent(this));
			
		}
		/// <summary>
		/// Standard Class with SetMinimumValuePBTGes; parametor for Thread
		/// </summary>
		public delegate void SetMinimumGesamtDelagate(int val);
		/// <summary>
		/// Standard Class with SetMinimumValuePBTGes-Method; Delegate for Thread
		/// </summary>
		private void SetMinimumGesamtMethod(int val)
		{
			pbGesamt.Minimum=val;
			GesamtMin=val;
		}
		/// <summary>
		/// Standard Class with SetMaximumValuePBTGes; parametor for Thread
		/// </summary>
		public delegate  void SetMaximumGesamtDeleagte(int val);
		/// <summary>
		/// Standard Class with SetMaximumValuePBTGes-Method; Delegate for Thread
		/// </summary>
		private void SetMaximumGesamtMethod(int val)
		{
			// The bar is scaled by 1000 so GetGesamtFortschritt can move it in fractions of an
			// overall unit. GesamtMax keeps the unscaled count for the label. Values above about
			// 2.1 million overflow int.
			pbGesamt.Maximum=val*1000;
			GesamtMax=val;
		}
		/// <summary>
		/// Standard Class with SetMinimumValuePBTEin; parametor for Thread
		/// </summary>
		public delegate void SetMinimumEinzelDelagate(int val);
		/// <summary>
		/// Standard Class with SetMinimumValuePBTEin-Method; Delegate for Thread
		/// </summary>
		private void SetMinimumEinzelMethod(int val)
		{
			pbEinzel.Minimum=val;
			EinzelMin=val;
		}
		/// <summary>
		/// Standard Class with SetMaximumValuePBTEin; parametor for Thread
		/// </summary>
		public delegate void SetMaximumEinzelDeleagte(int val);
		/// <summary>
		/// Standard Class with SetMaximumValuePBTEin-Method; Delegate for Thread
		/// </summary>
		private void SetMaximumEinzelMethod(int val)
		{
			pbEinzel.Maximum=val;
			EinzelMax=val;
		}
		/// <summary>
		/// Standard Class with SetValuePBTGes; parametor for Thread
		/// </summary>
		public delegate void SetGesamtValueDelegate(int val);
		/// <summary>
		/// Standard Class with SetValuePBTGes-Method; Delegate for Thread
		/// </summary>
		private void SetValueGesamtMethod(int val)
		{
			// Only the counter shown in the label changes; the overall bar is left as it is.
			GesamtCurrent=val;
		}

		/// <summary>
		/// Standard Class with SetValuePBTEin; parametor for Thread
		/// </summary>
		public delegate void SetEinzelValueDelegate(int val);
		/// <summary>
		/// Standard Class with SetValuePBTEin-Method; Delegate for Thread
		/// </summary>
		private void SetValueEinzelMethod(int val)
		{
			pbEinzel.Value=val;
			EinzelCurrent=val;
		}
		/// <summary>
		/// Standard Class with GesamtStep; parametor for Thread
		/// </summary>
		public delegate void SetGesamtStepDelegate(int val);
		/// <summary>
		/// Standard Class with GesamtStep-Method; Delegate for Thread
		/// </summary>
		private void SetStepGesamtMethod(int val)
		{
			pbGesamt.Step=val;
			Gesamtstep=val;
		}
		/// <summary>
		/// Standard Class with EinzelStep; parametor for Thread
		/// </summary>
		public delegate void SetEinzelStepDelegate(int val);
		/// <summary>
		/// Standard Class with EinzelStep-Method; Delegate for Thread
		/// </summary>
		private void SetStepEinzelMethod(int val)
		{
			pbEinzel.Step=val;
			Einzelstep=val;
		}
		/// <summary>
		/// Standard Class with IncrementGesamt; parametor for Thread
		/// </summary>
		public delegate void IncrementGesamtDelegate(int val);
		/// <summary>
		/// Standard Class with IncrementGesamt-Method; Delegate for Thread
		/// </summary>
		private void IncrementGesamtMethod(int val)
		{
			
			GesamtCurrent=GesamtCurrent+val;
			// Label format is "caption current von max".
			lGesamt.Text=GesamtCaption+" "+GesamtCurrent+" von ";
			lGesamt.Text=lGesamt.Text+GesamtMax;
		}
		/// <summary>
		/// Standard Class with IncrementEinzel; parametor for Thread
		/// </summary>
		public delegate void IncrementEinzelDelegate(int val);
		/// <summary>
		/// Standard Class with IncrementEinzel-Method; Delegate for Thread
		/// </summary>
		private void IncrementEinzelMethod(int val)
		{
			pbEinzel.Increment(val);
			EinzelCurrent=EinzelCurrent+val;
			lEinzel.Text=EinzelCaption+" "+EinzelCurrent+" von ";
			lEinzel.Text=lEinzel.Text+EinzelMax;
			// Each single-item increment is also fed into the smoothed overall bar.
			GetGesamtFortschritt(val);
		}
		/// <summary>
		/// StandardClass with PerformStep; parametor for Thread
		/// </summary>
		public delegate void PerformStepDelegate();
		/// <summary>
		/// Standard Class with PerformStep-Method; Delegate for Thread
		/// </summary>
		private void PerformStepMethod()
		{
			pbGesamt.PerformStep();
			pbEinzel.PerformStep();
		}
		/// <summary>
		/// Standard Class with SetText; parametor for Thread
		/// </summary>
		public delegate void SetTextDelegate(string val);
		/// <summary>
		/// Standard Class with SetText-Method; Delegate for Thread
		/// </summary>
		private void SetTextMethod(string val)
		{
			this.Text=val;
		}
		/// <summary>
		/// Standard Class with CloseDialog; parametor for Thread
		/// </summary>
		public delegate void CloseDialogDelegate(bool abrorted);
		/// <summary>
		/// Standard Class with CloseDialog-Method; Delegate for Thread
		/// </summary>
		private void CloseDialogMethod(bool aborted)
		{
			Abort=aborted;
			if(Abort)
			{
				// Assigning DialogResult on a modally shown form closes it. Aborted then reports
				// the chosen outcome.
				DialogResult=DialogResult.Cancel;
			}
			else
			{
				DialogResult=DialogResult.OK;
			}
		}
		/// <summary>
		/// Standard Class with ResetProgressEinzel; parametor for Thread
		/// </summary>
		public delegate void ResetEinzelProgressDelegate();
		/// <summary>
		/// Standard Class with ResetProgressEinzel-Method; Delegate for Thread
		/// </summary>
		private void ResetEinzelProgressMethod()
		{
			// DifCurrent is cleared as well, so progress left over from the previous item is not
			// carried into the next one.
			EinzelCurrent=pbEinzel.Minimum;
			pbEinzel.Value=pbEinzel.Minimum;
			DifCurrent=0;
		}
		/// <summary>
		/// Standard Class with SetCaptionGesamt; parametor for Thread
		/// </summary>
		public delegate void SetGesamtCaptionDelegate(string val);
		/// <summary>
		/// Standard Class with SetCaptionGesamt-Method; Delegate for Thread
		/// </summary>
		private void SetCaptionGesamtMethod(string val)
		{
			lGesamt.Text=val+" "+(GesamtCurrent)+" von "+((GesamtMax)); 
			GesamtCaption=val;
		}
		/// <summary>
		/// Standard Class with SetCaptionEinzel; parametor for Thread
		/// </summary>
		public delegate void SetEinzelCaptionDelegate(string val);
		/// <summary>
		/// Standard Class with SetCaptionEinzel-Method; Delegate for Thread
		/// </summary>
		private void SetCaptionEinzelMethod(string val)
		{
			lEinzel.Text=val+" "+(EinzelCurrent)+" von "+((EinzelMax));
			EinzelCaption=val;
		}

		/// <summary>
		/// True wenn der Vorgang becendet wird
		/// False wenn die ignoriert wirs
		/// </summary>
		public bool Aborted
		{
			// Set by CloseDialog or the cancel button. The worker can poll this to stop early.
			get { return(Abort); }
		}
      /// <summary>
	  /// Minimum Ghesamt
      /// </summary>
      /// <param name="val">-</param>
		public void SetGesamtMinimum(int val)
		{
			// BeginInvoke returns at once and runs the setter on the UI thread. Calls from one
			// thread run in the order they are made. The window handle must already exist, which
			// is the case once OnLoad has started the worker.
			SetMinimumGesamtDelagate dlgt = new SetMinimumGesamtDelagate(this.SetMinimumGesamtMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// Maximum Ghesamt
		/// </summary>
		/// <param name="val">-</param>
		public void SetGesamtMaximum(int val)
		{
			SetMaximumGesamtDeleagte dlgt = new SetMaximumGesamtDeleagte(this.SetMaximumGesamtMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// Minimum Einzel
		/// </summary>
		/// <param name="val">-</param>
		public void SetEinzelMinimum(int val)
		{
			SetMinimumEinzelDelagate dlgt = new SetMinimumEinzelDelagate(this.SetMinimumEinzelMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// Maximum Einzel
		/// </summary>
		/// <param name="val">-</param>
		public void SetEinzelMaximum(int val)
		{
			SetMaximumEinzelDeleagte dlgt = new SetMaximumEinzelDeleagte(this.SetMaximumEinzelMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// Gesamtvalue
		/// </summary>
		/// <param name="val">-</param>
		public void SetGesamtValue(int val)
		{
			SetGesamtValueDelegate dlgt = new SetGesamtValueDelegate(this.SetValueGesamtMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// EinzelValue
		/// </summary>
		/// <param name="val">-</param>
		public void SetEinzelValue(int val)
		{
			SetEinzelValueDelegate dlgt = new SetEinzelValueDelegate(this.SetValueEinzelMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// Gesamtstep
		/// </summary>
		/// <param name="val">-</param>
		public void SetGesamtStep(int val)
		{
			SetGesamtStepDelegate dlgt = new SetGesamtStepDelegate(this.SetStepGesamtMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// Einzelstep
		/// </summary>
		/// <param name="val">-</param>
		public void SetEinzelStep(int val)
		{
			SetEinzelStepDelegate dlgt = new SetEinzelStepDelegate(this.SetStepEinzelMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// AddGesamt
		/// </summary>
		/// <param name="val">-</param>
		public void IncrementGesamt(int val)
		{
			IncrementGesamtDelegate dlgt = new IncrementGesamtDelegate(this.IncrementGesamtMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);


		}
		/// <summary>
		/// AddEinzel
		/// </summary>
		/// <param name="val">-</param>
		public void IncrementEinzel(int val)
		{
			IncrementEinzelDelegate dlgt = new IncrementEinzelDelegate(this.IncrementEinzelMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// PerformStep
		/// </summary>
		public void PerformStep()
		{
			PerformStepDelegate dlgt = new PerformStepDelegate(this.PerformStepMethod);
			BeginInvoke(dlgt);
		}
		/// <summary>
		/// SetText
		/// </summary>
		/// <param name="val">-</param>
		public void SetText(string val)
		{
			SetTextDelegate dlgt = new SetTextDelegate(this.SetTextMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// CloseDialog
		/// </summary>
		/// <param name="aborted">-</param>
		public void CloseDialog(bool aborted)
		{
			CloseDialogDelegate dlgt = new CloseDialogDelegate(this.CloseDialogMethod);
			object[] param = new object[]{aborted};
			BeginInvoke(dlgt, param);	
		}
		/// <summary>
		/// ResetProgresEunzel
		/// </summary>
		public void ResetEinzelProgress()
		{
			ResetEinzelProgressDelegate dlgt = new ResetEinzelProgressDelegate(this.ResetEinzelProgressMethod);
			BeginInvoke(dlgt);
		}

		public void SetGesamtCaption(string val)
		{
			SetGesamtCaptionDelegate dlgt = new SetGesamtCaptionDelegate(this.SetCaptionGesamtMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);
		}
		/// <summary>
		/// SetEinzelCaption
		/// </summary>
		/// <param name="val">-</param>
		public void SetEinzelCaption(string val)
		{
			SetEinzelCaptionDelegate dlgt = new SetEinzelCaptionDelegate(this.SetCaptionEinzelMethod);
			object[] param = new object[]{val};
			BeginInvoke(dlgt,param);	
		}




		/// <summary>
		/// Standard Class with StartThread; parametor for Thread
		/// </summary>
		public delegate void OnStartThread(object sender, ProgressDialog4StartEvent evt);

		/// <summary>
		/// Standard Class with StartThread-Method; Delegate for Thread
		/// </summary>
		public event OnStartThread StartThread;

		#region Vom Komponenten-Designer generierter Code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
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
			this.pbGesamt.Location = new System.Drawing.Point(12, 39);
			this.pbGesamt.Name = "pbGesamt";
			this.pbGesamt.Size = new System.Drawing.Size(371, 18);
			this.pbGesamt.TabIndex = 0;
			// 
			// pbEinzel
			// 
			this.pbEinzel.Location = new System.Drawing.Point(12, 99);
			this.pbEinzel.Name = "pbEinzel";
			this.pbEinzel.Size = new System.Drawing.Size(371, 17);
			this.pbEinzel.TabIndex = 1;
			// 
			// buAbbrechen
			// 
			this.buAbbrechen.Location = new System.Drawing.Point(281, 133);
			this.buAbbrechen.Name = "buAbbrechen";
			this.buAbbrechen.Size = new System.Drawing.Size(102, 27);
			this.buAbbrechen.TabIndex = 2;
			this.buAbbrechen.Text = "Abbrechen";
			this.buAbbrechen.UseVisualStyleBackColor = true;
			this.buAbbrechen.Click += new System.EventHandler(this.buAbbrechen_Click);
			// 
			// lGesamt
			// 
			this.lGesamt.AutoSize = true;
			this.lGesamt.Location = new System.Drawing.Point(9, 9);
			this.lGesamt.Name = "lGesamt";
			this.lGesamt.Size = new System.Drawing.Size(103, 15);
			this.lGesamt.TabIndex = 3;
			this.lGesamt.Text = "Fortschritt X von Y";
			// 
			// lEinzel
			// 
			this.lEinzel.AutoSize = true;
			this.lEinzel.Location = new System.Drawing.Point(9, 71);
			this.lEinzel.Name = "lEinzel";
			this.lEinzel.Size = new System.Drawing.Size(103, 15);
			this.lEinzel.TabIndex = 4;
			this.lEinzel.Text = "Fortschritt X von Y";
			// 
			// ProgressDialog4
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 167);
			this.Controls.Add(this.lEinzel);
			this.Controls.Add(this.lGesamt);
			this.Controls.Add(this.buAbbrechen);
			this.Controls.Add(this.pbEinzel);
			this.Controls.Add(this.pbGesamt);
			this.Name = "ProgressDialog4";
			this.Text = "ProgressDialog4";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void buAbbrechen_Click(object sender, System.EventArgs e)
		{
			// Abort is set before waiting so a worker polling Aborted can see it and return. Join
			// blocks the UI thread until StartSomething has returned, and only then is the form
			// closed.
			this.DialogResult=DialogResult.Cancel;
			Abort =true;
			t.Join();
			this.Close();
		}
	}
}
