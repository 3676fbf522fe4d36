/*
 * Turns Environment.OSVersion into a readable system name for the bug report: a non-NT platform
 * returns its platform name, and an NT version is looked up by its major and minor number.
 */
using System;

namespace Fenvito.BugReports
{
	/// <summary>
	/// Name of the operating system for the bug report.
	/// </summary>
	public static class OSDetect
	{
		public static string OSName
		{
			get
			{
				OperatingSystem os = Environment.OSVersion;
				if (os.Platform != PlatformID.Win32NT)
				{
					return os.Platform == PlatformID.Unix ? "Unix" : os.Platform.ToString();
				}
				// The key is Major*10+Minor, so version 6.1 gives 61 and "Windows 7"; an unlisted
				// version such as 6.4 falls to the default and reads "Windows NT 6.4".
				switch (os.Version.Major * 10 + os.Version.Minor)
				{
					case 50: return "Windows 2000";
					case 51: return "Windows XP";
					case 52: return "Windows Server 2003";
					case 60: return "Windows Vista";
					case 61: return "Windows 7";
					case 62: return "Windows 8";
					case 63: return "Windows 8.1";
					case 100: return os.Version.Build >= 22000 ? "Windows 11" : "Windows 10";
					default: return "Windows NT " + os.Version.ToString(2);
				}
			}
		}
	}
}
