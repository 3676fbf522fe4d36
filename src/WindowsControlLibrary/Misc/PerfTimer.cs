/*
 * Times intervals with the Windows high-resolution performance counter and appends labelled
 * timings to a log file shared by all instances. The first instance opens the shared writer, and
 * the finalizer of the last counted instance closes it. Each Seconds call returns the time since
 * the previous call or since construction, and restarts the measurement.
 */
using System.IO;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary.Misc
{
	/// <summary>
	/// Summary description for PerfTimer.
	/// </summary>
	public class PerfTimer
	{
		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region API

		[DllImport ("KERNEL32")] 
		private static extern bool QueryPerformanceCounter(ref long nPfCt); 
		[DllImport ("KERNEL32")] 
		private static extern bool QueryPerformanceFrequency(ref long nPfFreq); 

		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Vars

		protected long m_i64Frequency; 	// Ticks per Sekunde 
		protected long m_i64Start; 

		/// <summary>
		/// Writer shared by all instances; opened in append mode by the first one.
		/// </summary>
		private static StreamWriter fs;	// only for debug
		/// <summary>
		/// Counts live instances so that only the last finalizer closes the writer.
		/// </summary>
		private static int instances;
		private bool counted;

		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Konstruktoren

		public PerfTimer() 
		{
			if (instances==0) fs=File.AppendText(@"c:\fenvito.log");
			instances++;
			counted = true;

			QueryPerformanceFrequency(ref m_i64Frequency);
			m_i64Start = 0; 
			Start();
		}

		~PerfTimer()
		{
			if (!counted) return;
			instances--;
			if (instances==0) fs.Close();
		}

		#endregion

		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region Meths

		public void Log(string Text)
		{
			// Calls Seconds, so logging also restarts the lap.
			fs.WriteLine(Text + " " + Seconds().ToString());
		}

		public double Seconds()
		{
			long m_i64Current = 0; 
			QueryPerformanceCounter(ref m_i64Current); 

			// Example: a frequency of 10,000,000 ticks per second and a difference of 25,000,000
			// ticks give 2.5 seconds.
			double dSec = ((double)(m_i64Current - m_i64Start)/(double)m_i64Frequency); 
			// Moving the start to now makes the next call measure only the following lap.
			m_i64Start = m_i64Current;
			return dSec;
		}

		//--------------------------------------------------------------------

		private void Start() 
		{ 
			QueryPerformanceCounter(ref m_i64Start); 
		}

		#endregion
	} 
}
