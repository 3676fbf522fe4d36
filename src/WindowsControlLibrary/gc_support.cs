/*
 * Forces a full garbage collection, then pumps pending window messages, tracing each step and
 * ignoring any exception.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	public class GC_Support  
	{
		public static void ForceGC()
		{
			try
			{
				Trace.WriteLine("GC.Collect()","WindowsControlLibrary.GC_Support");
				GC.Collect();
				Trace.WriteLine("DoEvents() -> Start","WindowsControlLibrary.GC_Support");
				Application.DoEvents();
				Trace.WriteLine("DoEvents() -> Ende","WindowsControlLibrary.GC_Support");
			}
			catch{}
		}	
	}
}
