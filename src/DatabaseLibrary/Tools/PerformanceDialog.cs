using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DatabaseLibrary.Tools
{
	/// <summary>
	/// The measuring window: lists each finished measure sequence with its total time. While it
	/// is open, measuring is on (MeasureIsEnabled); Measure leaves this window's own input out.
	/// </summary>
	public class PerformanceDialog : Form
	{
		private readonly ListView list = new ListView();

		public static bool MeasureIsEnabled { get; private set; }

		public PerformanceDialog()
		{
			Text = "Messung";
			Width = 700;
			Height = 400;
			this.list.Dock = DockStyle.Fill;
			this.list.View = View.Details;
			this.list.Columns.Add("Ablauf", 120);
			this.list.Columns.Add("Beschreibung", 440);
			this.list.Columns.Add("ms", 100);
			Controls.Add(this.list);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			MeasureIsEnabled = true;
			Measure.SequenceFinished += Finished;
			Measure.Enable(typeof(PerformanceDialog), null, null);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Measure.SequenceFinished -= Finished;
			MeasureIsEnabled = false;
			base.OnFormClosed(e);
		}

		private void Finished(string key, Measure.TupleMutable<string, string, string> description, List<Measure.Span> spans)
		{
			double ms = spans.Sum(s => s.Stopwatch.Elapsed.TotalMilliseconds);
			ListViewItem item = new ListViewItem(new[] { key, description.Item1 + " " + description.Item2, ms.ToString("0.0") });
			if (IsHandleCreated)
				BeginInvoke((Action)(() => this.list.Items.Insert(0, item)));
		}
	}
}
