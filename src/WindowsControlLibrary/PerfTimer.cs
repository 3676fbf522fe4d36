using System.IO;
using System.Runtime.InteropServices;

namespace WindowsControlLibrary
{
	public class	PerfTimer
	{
		//  Frequency of the hardware counter in counts / second
		protected long m_i64Frequency;

		//  Stores the starting point in counts of the timer hardware.
		protected long m_i64Start;


		//  Win32 API entry point to query current time in counts
		[DllImport("KERNEL32", EntryPoint="QueryPerformanceCounter")]
		static extern bool QueryPerformanceCounter(ref long nPfCt);

		//  Win32 API entry point to query frequency of timer hardware
		[DllImport("KERNEL32", EntryPoint="QueryPerformanceFrequency")]
		static extern bool QueryPerformanceFrequency(ref long nPfFreq);

        /// <summary>
        /// Shared by all instances: one writer on the log file, opened by the first instance and
        /// closed when the count drops back to zero.
        /// </summary>
        static System.IO.StreamWriter fs;
        static int instances=0;
        private bool counted;

        /// <summary>
        /// Constructor: Initializes class with frequency of timer hardware and
        ///              starts the timer.
        /// </summary>
        public PerfTimer()
        {
            // Not synchronized; two constructors racing can both see zero and open the file twice.
            if (instances == 0)
            {
            
                 fs = File.AppendText("c:\\fenvito.log");
            }
            instances++;
            counted = true;
			QueryPerformanceFrequency(ref m_i64Frequency);

			// reset the start count
			m_i64Start = 0;

			//  start the timer.  This will initialize m_i64Start with
			//  the current cycle count of the hardware timer
			Start();
		}
		
		/// <summary>
		/// Runs on the finalizer thread at an unpredictable time, so the file may stay open long
		/// after the last timer is unused, and a new instance created afterwards reopens it.
		/// </summary>
		~PerfTimer()
        {
            if (!counted)
            {
                return;
            }
            instances--;
            if (instances == 0)
            {
                fs.Close();
            }
        }

        /// <summary>
		/// Start or reset the timer
		/// </summary>
		private void Start()
		{
			//  Obtain the initial value of the timer hardware
			QueryPerformanceCounter( ref m_i64Start);
		}


		/// <summary>
		/// Returns number of seconds since this method was last called
		/// or since the timer was started.
		/// </summary>
		/// <returns>Time in seconds since last call to this method</returns>
		public double	Seconds()
		{
			//  Query the timer for the current number of counts
			long	nStop = 0;	// the current number of counts
			// Each call restarts the interval, so two consecutive Log calls report the time
			// between them, not since construction.
			QueryPerformanceCounter(ref nStop);
			
			//  Calculate the number of seconds that have elapsed since the timer
			//  was last started or reset.
			double	retval = (double)(nStop - m_i64Start) / (double)m_i64Frequency;
			m_i64Start = nStop;	// save the current number of counts

			return retval;
		}

        public void Log(string text)
        {
            // Appends the elapsed seconds since the previous Seconds or Log call, e.g. "query
            // 0.3"; the writer is not flushed here, so lines appear only when it is closed or its
            // buffer fills.
            fs.WriteLine(text+" "+Seconds());
        }
	}
}
