// The program MapiNpProxyServer_x64.exe of the MapiNpProxyServer stand-in (see there). The named-pipe
// client starts it with -L<culture>; it ends when no client has connected for ten minutes.
using System;
using System.Globalization;
using System.Threading;

namespace MAPI_NamedPipe
{
	static class Program
	{
		static void Main(string[] args)
		{
			foreach (string arg in args)
			{
				if (arg.StartsWith("-L") && arg.Length > 2)
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(arg.Substring(2));
				}
			}
			MapiNpProxyServer.Listen(TimeSpan.FromMinutes(10));
		}
	}
}
