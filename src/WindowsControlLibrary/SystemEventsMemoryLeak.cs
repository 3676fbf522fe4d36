using System;
using Microsoft.Win32;
using Fenvito;
namespace WindowsControlLibrary {
	/// <summary>
	/// Summary description for SystemEventsMemoryLeak.
	/// Workaround to avoid dotnet memory leak from 
	/// http://stackoverflow.com/questions/822690/any-way-to-prevent-memory-leaks-from-locale-changed-events-in-windows-application
	/// </summary>
	internal sealed class SystemEventsMemoryLeak {
		private SystemEventsMemoryLeak() {
		}

		/// <summary>
		/// Detaches the handler that the target registered under its "UserPreferenceChanged"
		/// method, so the static SystemEvents no longer hold a reference to the target. A failure
		/// is only logged, so callers never see an exception.
		/// </summary>
		public static void Workaround(Object target) {
			try {
				SystemEvents.UserPreferenceChanged -=
					(UserPreferenceChangedEventHandler)
					Delegate.CreateDelegate(typeof(UserPreferenceChangedEventHandler), target, "UserPreferenceChanged");
			}
			catch (Exception exc) { // wahrscheinlich keine Berechtigung
				Logger.Log(exc, true);
			}
		}
	}
}
