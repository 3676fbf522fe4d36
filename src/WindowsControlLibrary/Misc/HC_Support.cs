/*
 * Watches the process's GDI and USER handle usage and forces a garbage collection when it gets
 * high. Per-type counts come by reflection from the Windows Forms internal handle collector, and
 * process totals come from GetGuiResources; GetUserHandleCounter merges both into one dictionary
 * keyed by type name. ForceGC reads that dictionary only after a time throttle, and the Format
 * methods render it as text while keeping GC counts as a baseline for Format2.
 */
namespace WindowsControlLibrary.Misc
{
   using System;
   using System.Windows.Forms;
   using System.Diagnostics;
   using Microsoft.Win32;
   using System.Collections.Generic;
   using System.Reflection;
   using System.Runtime.InteropServices;
   using System.Text;

   using WindowsControlLibrary.Base;

   public class HC_Support
   {
      /// <summary>
      /// With flag 0 this returns the process's GDI object count, and with flag 1 its USER object
      /// count.
      /// </summary>
      [ DllImport("User32", EntryPoint = "GetGuiResources") ]
      static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

      /// <summary>
      /// One row of a handle report. Count holds the live handles and ThreshHold the collector's
      /// threshold, which stays 0 for the process totals from GetGuiResources.
      /// </summary>
      public struct THandleCollector
      {
         public int Count;
         public int ThreshHold;
      }

      /// <summary>
      /// These reflection handles into the internal collector stay null when the types are not
      /// found. Any later use then throws inside a try, so readers get null.
      /// </summary>
      private static System.Reflection.FieldInfo		handleCollector_handleTypes;
      private static System.Reflection.FieldInfo		hT_name;
      private static System.Reflection.FieldInfo		hT_threshHold;
      private static System.Reflection.MethodInfo		hT_handleCount;

      /// <summary>
      /// Collection counts per generation, saved by Format, Format1 and Format2 as the baseline
      /// that Format2 subtracts.
      /// </summary>
      private static int GC0_Count = 0;
      private static int GC1_Count = 0;
      private static int GC2_Count = 0;

      public  static readonly int	StdGDIHandleCount = 2500;
      public  static readonly int	StdWindowHandleCount = 2500;

      private static int	gdiHandleCount = StdGDIHandleCount;
      /// <summary>
      /// The larger of the GDI and USER totals from the last CollectGuiResources run, or -1 before
      /// the first run or after a failure. Above 9000 it shortens the ForceGC throttle to 10
      /// seconds and forces a collection outright.
      /// </summary>
      private static int	lastMaxHandleCounter = -1;
      /// <summary>
      /// Both limits are set only by the static constructor: the registry quota, 10000 when the
      /// value is absent or reading fails, and 0 when the registry key does not exist.
      /// </summary>
      public  static readonly int	GDIHandleLimit;

      public  static readonly int	USERHandleLimit;
      private static int	windowHandleCount = StdWindowHandleCount;


      /// <summary>
      /// Where the framework lacks the internal handle collector (Mono), the handle counts per type
      /// stay unknown and GetUserHandleCounter reports none.
      /// </summary>
      static HC_Support()
      {
         // To access the handle count we need to use reflection, because
         // the HandleCollector is internal (System.Internal).
         Assembly windowsForms = typeof( Form ).Assembly;
         System.Type t_handleCollector = windowsForms.GetType("System.Internal.HandleCollector", false);
         System.Type t_handleType	  = windowsForms.GetType("System.Internal.HandleCollector+HandleType", false);

         BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
         if (t_handleCollector != null && t_handleType != null)
         {
            HC_Support.handleCollector_handleTypes = t_handleCollector.GetField("handleTypes", BindingFlags.Static | BindingFlags.NonPublic);
            HC_Support.hT_handleCount = t_handleType.GetMethod("GetHandleCount", flags);
            HC_Support.hT_threshHold	 = t_handleType.GetField("threshHold", flags);
            HC_Support.hT_name		 = t_handleType.GetField("name", flags);
         }

         try
         {
            using( RegistryKey rk = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows" ) )
            {
               if( rk != null )
               {
                  HC_Support.GDIHandleLimit  = Convert.ToInt32( rk.GetValue( "GDIProcessHandleQuota", 10000 ) );
                  HC_Support.USERHandleLimit = Convert.ToInt32( rk.GetValue( "USERProcessHandleQuota", 10000 ) );
               }
            }
         }
         catch
         {
            HC_Support.GDIHandleLimit  = 10000;
            HC_Support.USERHandleLimit = 10000;
         }
      }


      #region Windows/GDIHandleCount

      public static int GDIHandleCount
      {
         get{ return HC_Support.gdiHandleCount; }
         set
         {
            // Values other than 0 or 500 to 5000 are ignored and the old value stays. A value of 0
            // turns the per-type check in ForceGC off, because that check needs a threshold of at
            // least 500.
            if( value == 0 || (value >= 500 && value <= 5000)  )
               HC_Support.gdiHandleCount = value;
         }
      }

      public static int WindowHandleCount
      {
         get{ return HC_Support.windowHandleCount; }
         set
         {
            if( value == 0 || (value >= 500 && value <= 5000)  )
               HC_Support.windowHandleCount = value;
         }
      }


      #endregion Windows/GDIHandleCount


      /// <summary>
      /// Returns two entries, the GDI total first and the USER total second, with thresholds left
      /// at 0. On failure the list is empty and the max counter is reset to -1.
      /// </summary>
      private static List<THandleCollector> CollectGuiResources()
      {
         List<THandleCollector>	listTHC = new List<THandleCollector>();
         THandleCollector			thc;

         try
         {
            using( Process currproc = Process.GetCurrentProcess() )
            {
               int gdiCount	 = GetGuiResources( currproc.Handle, 0 );
               int userCount   = GetGuiResources( currproc.Handle, 1 );

               thc = new THandleCollector{ Count = gdiCount };
               listTHC.Add( thc );

               thc = new THandleCollector{ Count = userCount };
               listTHC.Add( thc );

               HC_Support.lastMaxHandleCounter = gdiCount > userCount ? gdiCount : userCount;
            }
         }
            // ReSharper disable once EmptyGeneralCatchClause
         catch
         {
            HC_Support.lastMaxHandleCounter = -1;
         }

         return listTHC;
      }


      /// <summary>
      /// Ruft ForceGC mit den aktuellen Werten der Handle-Counter auf.
      /// </summary>
      public static bool ForceGC()
      {
         return
            HC_Support.ForceGC( HC_Support.gdiHandleCount, HC_Support.windowHandleCount );
      }


      /// <summary>
      /// Returns true only when it forced a collection; any exception yields false. Example with
      /// the default thresholds, once past the throttle: a "GDI" count of 2600 against 2500
      /// triggers a collection, and 2400 does not.
      /// </summary>
      public static bool ForceGC( int GDIHandleCount, int WinHandleCount )
      {
         try
         {
            // dtLastRun starts at DateTime.MinValue, so the first call never hits the throttle.
            // After that, at least 60 seconds must pass since the last forced collection, or 10
            // when the last total was above 9000.
            double timeLastRun = DateTime.Now.Subtract( GC_Support.dtLastRun ).TotalSeconds;

            if( HC_Support.lastMaxHandleCounter > 9000 )
            {
               if( timeLastRun < 10 )
                  return false;
            }
            else
            {
               if( timeLastRun < 60 )
                  return false;
            }

            // Hier nur zugreifen, wenn wirklich ein Reset fällig sein könnte
            // sonst Performance dahin!
            SortedDictionary<string,THandleCollector>	sdHC = HC_Support.GetUserHandleCounter( FenvitoBaseForm4.MainWindow );

            // The dictionary read just refreshed lastMaxHandleCounter, so the first test below
            // sees current totals. A null result ends the call with false.
            if( sdHC != null )
            {
               foreach( string key in sdHC.Keys )
               {
                  THandleCollector	thc;
                  sdHC.TryGetValue( key, out thc );

                  // Any one condition is enough. Keys other than "winGDI", "GDI" and "Window"
                  // matter only through the overall total test.
                  if( (HC_Support.lastMaxHandleCounter > 9000 ||
                      ( key == "winGDI"  && thc.Count > 9000) ||
                      ( key == "GDI"  && thc.Count >= GDIHandleCount  && GDIHandleCount  >= 500 ) ||
                      ( key == "Window" && thc.Count >= WinHandleCount && WinHandleCount >= 500 )) )
                  {
                     GC_Support.ForceGC();
                     return true;
                  }
               }
            }
         }
            // ReSharper disable once EmptyGeneralCatchClause
         catch {}

         return false;
      }


      /// <summary>
      /// Builds a multi-line report with one "name: count / threshold" line per handle type,
      /// followed by the three generation collection counts.
      /// </summary>
      public static string Format( SortedDictionary<string,THandleCollector> SDHC )
      {
         if( SDHC == null )
            return "";

         THandleCollector	thc;
         StringBuilder		sb = new StringBuilder( "User-Handle (Name,Anzahl,Schwellenwert):\r\n" );

         foreach( string key in SDHC.Keys )
         {
            SDHC.TryGetValue( key, out thc );
            sb.AppendFormat( "  {0}: {1} / {2}\r\n", key, thc.Count, thc.ThreshHold );
         }
         sb.AppendLine();

         HC_Support.GC0_Count = GC.CollectionCount( 0 );
         HC_Support.GC1_Count = GC.CollectionCount( 1 );
         HC_Support.GC2_Count = GC.CollectionCount( 2 );

         sb.AppendFormat( "GC::CollectionCount(0): {0}\r\n", HC_Support.GC0_Count );
         sb.AppendFormat( "GC::CollectionCount(1): {0}\r\n", HC_Support.GC1_Count );
         sb.AppendFormat( "GC::CollectionCount(2): {0}\r\n", HC_Support.GC2_Count );

         return sb.ToString();
      }


      /// <summary>
      /// A single-line variant of Format that puts the GC counts first and then the handle types,
      /// separated by commas with the trailing comma trimmed. It also resets the Format2 baseline.
      /// </summary>
      public static string Format1( SortedDictionary<string,THandleCollector> SDHC )
      {
         if( SDHC == null )
            return "";

         THandleCollector	thc;
         StringBuilder		sb = new StringBuilder();

         HC_Support.GC0_Count = GC.CollectionCount( 0 );
         HC_Support.GC1_Count = GC.CollectionCount( 1 );
         HC_Support.GC2_Count = GC.CollectionCount( 2 );

         sb.AppendFormat( "GC: {0},{1},{2}; ", HC_Support.GC0_Count, HC_Support.GC1_Count, HC_Support.GC2_Count );

         sb.Append( "UsrHnd: " );

         foreach( string key in SDHC.Keys )
         {
            SDHC.TryGetValue( key, out thc );
            sb.AppendFormat( "{0} {1}/{2},", key, thc.Count, thc.ThreshHold );
         }

         return sb.ToString().TrimEnd( new char[] { ',' } );
      }


      /// <summary>
      /// Diffs two snapshots, SDHC1 the newer and SDHC2 the older. Only SDHC1's keys are listed,
      /// and a key absent from SDHC2 counts as 0 there. The format "+0;-0;±0" signs each delta, so
      /// 120 against 100 prints "120 (+20)" and equal values print "±0".
      /// </summary>
      public static string Format2( SortedDictionary<string,THandleCollector> SDHC1, SortedDictionary<string,THandleCollector> SDHC2 )
      {
         if( SDHC1 == null )
            return "";

         THandleCollector	thc1, thc2;
         StringBuilder		sb = new StringBuilder( "User-Handle (Name,Anzahl,Schwellenwert):\r\n" );

         foreach( string key in SDHC1.Keys )
         {
            if( !SDHC1.TryGetValue( key, out thc1 ) )
            {
               thc1.Count = 0;
               thc1.ThreshHold = 0;
            }

            if( !SDHC2.TryGetValue( key, out thc2 ) )
            {
               thc2.Count = 0;
               thc2.ThreshHold = 0;
            }

            sb.AppendFormat( "  {0}: {1} ({2}) / {3} ({4})\r\n",
                             key,
                             thc1.Count,
                             (thc1.Count - thc2.Count).ToString( "+0;-0;±0" ),
                             thc1.ThreshHold,
                             (thc1.ThreshHold - thc2.ThreshHold).ToString( "+0;-0;±0" ) );
         }
         sb.AppendLine();

         int gc0 = GC.CollectionCount( 0 ),
             gc1 = GC.CollectionCount( 1 ),
             gc2 = GC.CollectionCount( 2 );

         // Each line shows the current count, the baseline from the previous Format call and the
         // difference. The baseline then moves to now, so the next call shows only new
         // collections.
         sb.AppendFormat( "GC::CollectionCount(0): {0} / {1} ({2})\r\n", gc0, HC_Support.GC0_Count, (gc0 - HC_Support.GC0_Count).ToString( "+0;-0;±0" ) );
         sb.AppendFormat( "GC::CollectionCount(1): {0} / {1} ({2})\r\n", gc1, HC_Support.GC1_Count, (gc1 - HC_Support.GC1_Count).ToString( "+0;-0;±0" ) );
         sb.AppendFormat( "GC::CollectionCount(2): {0} / {1} ({2})\r\n", gc2, HC_Support.GC2_Count, (gc2 - HC_Support.GC2_Count).ToString( "+0;-0;±0" ) );

         HC_Support.GC0_Count = gc0;
         HC_Support.GC1_Count = gc1;
         HC_Support.GC2_Count = gc2;

         return sb.ToString();
      }


		/// <summary>
		/// Gives the same totals as CollectGuiResources but leaves lastMaxHandleCounter unchanged;
		/// returns 0 when the query fails.
		/// </summary>
		public static int GetMaxHandleCount()
		{
			try
			{
				using (Process currproc = Process.GetCurrentProcess())
				{
					int gdiCount	= GetGuiResources(currproc.Handle, 0);
					int userCount	= GetGuiResources(currproc.Handle, 1);

					return gdiCount > userCount ? gdiCount : userCount;
				}	// using process currproc
			}
			catch
			{
				return 0;
			}
		}


      /// <summary>
      /// Returns null for a null form or on any failure.
      /// </summary>
      public static SortedDictionary<string,THandleCollector> GetUserHandleCounter( Form Form )
      {
         if( Form == null )
            return null;

         try
         {
            // handleTypes is static, so the form is ignored here and only serves the null check
            // above.
            Array handles = HC_Support.handleCollector_handleTypes.GetValue( Form ) as Array;
            SortedDictionary<string,THandleCollector>	sdHC = new SortedDictionary<string,THandleCollector>();

            for( int i = 0; i < handles.Length; i++ )
            {
               object o = handles.GetValue( i );

               if( o != null )
               {
                  int handleCount	 = (int)HC_Support.hT_handleCount.Invoke( o, null );
                  // Types with no live handles are left out. Entries that share a name are merged
                  // by adding count and threshold, so "GDI" entries of 10/500 and 5/500 become
                  // 15/1000.
                  if( handleCount != 0 )
                  {
                     int	 threshHold = (int)HC_Support.hT_threshHold.GetValue( o );
                     string	 name		= (string)HC_Support.hT_name.GetValue( o );

                     THandleCollector	thc;
                     if( sdHC.TryGetValue( name, out thc ) )
                     {
                        thc.Count += handleCount;
                        thc.ThreshHold += threshHold;
                        sdHC[ name ] = thc;
                     }
                     else
                     {
                        thc = new THandleCollector	{ Count = handleCount, ThreshHold = threshHold };
                        sdHC.Add( name, thc );
                     }
                  }
               }
            }

            // This call also refreshes lastMaxHandleCounter. If the query failed, the list is
            // empty and indexing it throws, so the whole call returns null.
            List<THandleCollector>	listTHC = HC_Support.CollectGuiResources();

            sdHC.Add( "winGDI", listTHC[ 0 ] );
            sdHC.Add( "winUser", listTHC[ 1 ] );

            return sdHC;
         }
            // ReSharper disable once EmptyGeneralCatchClause
         catch {}

         return null;
      }


      public static string GetUserHandleCounter()
      {
         return
            HC_Support.Format( GetUserHandleCounter( FenvitoBaseForm4.MainWindow) );
      }


      public static string GetUserHandleCounter1()
      {
         return
            HC_Support.Format1( GetUserHandleCounter( FenvitoBaseForm4.MainWindow ) );
		}
	}
}
