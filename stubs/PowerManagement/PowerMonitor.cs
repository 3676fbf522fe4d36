// Stand-in for the power-state monitor (namespace System.PowerManagement) that the program uses
// but that is not here: ResumedEx says whether the machine is running, that is not suspended
// since the last suspend event, taken from the system's power mode events.
using Microsoft.Win32;

namespace System.PowerManagement
{
	public static class PowerMonitor
	{
		static volatile bool resumed = true;

		static PowerMonitor()
		{
			try
			{
				SystemEvents.PowerModeChanged += (s, e) =>
				{
					if (e.Mode == PowerModes.Suspend)
						resumed = false;
					else if (e.Mode == PowerModes.Resume)
						resumed = true;
				};
			}
			catch
			{
			}
		}

		public static bool ResumedEx => resumed;
	}
}
