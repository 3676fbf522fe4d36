/*
 * Holds a process-wide switch that timer code can query through TimerIsEnabled. DisableTimer and
 * EnableTimer flip it and write a log entry, and the private constructor leaves only static use.
 */
using System.Collections.Concurrent;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using Fenvito;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Der TimerThreadManager stellt eine Ablaufsteuerung von Timer-Threads (und anderen Threads) dar.
    /// </summary>
	public class TimerThreadManager
	{
		private TimerThreadManager()
		{
		}


	    /// <summary>
	    /// Volatile so that a change made on one thread is seen by other threads reading the flag.
	    /// </summary>
	    private static volatile bool enableTimers = true;

        public static bool TimerIsEnabled
        {
            get { return enableTimers; }
        }

        public static void DisableTimer()
        {
            enableTimers = false;
            Fenvito.Logger.Log("Timer deaktiviert");
        }

        public static void EnableTimer()
        {
            enableTimers = true;
            Fenvito.Logger.Log("Timer aktiviert");
        }
	}
}
