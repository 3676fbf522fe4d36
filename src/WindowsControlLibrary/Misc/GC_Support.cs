/*
 * Forces a full garbage collection, then pumps the Windows message queue and swallows any
 * exception. The time stamp it records is what HC_Support uses to space out forced collections.
 */
namespace WindowsControlLibrary.Misc
{
   using System;
   using System.Windows.Forms;
   using System.Diagnostics;
   using Microsoft.Win32;

   using WindowsControlLibrary.Base;

   public class GC_Support
   {
      internal static DateTime dtLastRun = DateTime.MinValue;

      public static void ForceGC()
      {
         try
         {
            // The stamp is set first, so a collection that fails still counts for the throttle.
            GC_Support.dtLastRun = DateTime.Now;
            Trace.WriteLine( "GC.Collect()", "WindowsControlLibrary.GC_Support");
            GC.Collect();
            Trace.WriteLine( "DoEvents() -> Start", "WindowsControlLibrary.GC_Support");
            Application.DoEvents();
            Trace.WriteLine( "DoEvents() -> Ende", "WindowsControlLibrary.GC_Support");
         }
            // ReSharper disable once EmptyGeneralCatchClause
         catch{}
      }
   }
}
