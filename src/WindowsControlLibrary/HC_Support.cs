/*
 * Reports how many user handles the Windows Forms handle collector has counted per handle type, by
 * reading its private members through reflection, and can trigger a garbage collection when GDI or
 * window handles pass a limit. GetUserHandleCounter builds a name-sorted table of count and
 * threshold per type. Format and Format2 render that table as text, together with the runtime's
 * collection count per generation. Both share the stored collection counts: each call saves the
 * current counts, and Format2 prints the difference from the last saved values, so repeated calls
 * yield running deltas. ForceGC compares the table with the configured limits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;


namespace WindowsControlLibrary
{
	public class HC_Support
	{
		// From http://www.codeproject.com/dotnet/HandleCounter.asp

		#region Statische Variablen
		public static readonly int StdGDIHandleCount    = 2500;
		public static readonly int StdWindowHandleCount = 2500;

		/// <summary>Max. GDI-Handles (500..5000) of the process</summary>
		private static int gdiHandleCount    = StdGDIHandleCount;
		/// <summary>Max. Window-Handles (500..5000) of the process</summary>
		private static int windowHandleCount = StdWindowHandleCount;

		// struct HandleCollector.HandleType
		private static System.Reflection.FieldInfo   hT_name;
		private static System.Reflection.FieldInfo   hT_threshHold;
		private static System.Reflection.MethodInfo  hT_handleCount;

		// Static fields for handle collector info
		private static System.Reflection.FieldInfo handleCollector_handleTypes;
		private static int   GC0_Count = 0;
		private static int   GC1_Count = 0;
		private static int   GC2_Count = 0;
		#endregion


		#region static Initializer
		// Static initializer for handle collector info
		static HC_Support()
		{
			System.Reflection.Assembly a = typeof(Form).Assembly;
			// Both types are looked up with throwOnError set, so if either is absent the static
			// constructor throws and every later use of this class fails with a
			// TypeInitializationException.
			Type t0 =  a.GetType("System.Internal.HandleCollector", true);
			Type t1 =  a.GetType("System.Internal.HandleCollector+HandleType", true);

			System.Reflection.BindingFlags bindingAttr = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// handleTypes is a static field, so later reads through this FieldInfo ignore the
			// instance passed to GetValue.
			handleCollector_handleTypes             = t0.GetField("handleTypes", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
			hT_name           = t1.GetField("name", bindingAttr);
			hT_threshHold     = t1.GetField("threshHold", bindingAttr);
			hT_handleCount    = t1.GetMethod("GetHandleCount", bindingAttr);
		}
		#endregion


		public struct THandleCollector
		{
			public int Count;
			public int ThreshHold;
		}


		public static string GetUserHandleCounter()
		{
			SortedDictionary<string, HC_Support.THandleCollector> sdHC = GetUserHandleCounter(FenvitoBaseForm.MainWindow);
			return Format(sdHC);
		}


		#region GetUserHandleCounter(Form Form)
		public static SortedDictionary<string, HC_Support.THandleCollector> GetUserHandleCounter(Form Form)
		{
			// The form is only checked for null; the static field read below does not depend on
			// which form is passed.
			if (Form == null)
				return null;

			// Any reflection failure, such as a member that was not found, ends in a null result
			// instead of an exception.
			try
			{
				Array a = handleCollector_handleTypes.GetValue(Form) as Array;
			   int handleCount, threshHold;
			   string name;
				THandleCollector hc_New;
				SortedDictionary<string, HC_Support.THandleCollector> sdHC = new SortedDictionary<string, HC_Support.THandleCollector>();

				for (int i = 0; i < a.Length; i++)
				{
					object hT_Type = a.GetValue(i);
					if (hT_Type != null)
					{
						handleCount = (int)hT_handleCount.Invoke(hT_Type, null);
						// Types with no handles are left out of the table.
						if (handleCount != 0)
						{
							threshHold = (int)hT_threshHold.GetValue(hT_Type);
							name = (string)hT_name.GetValue(hT_Type);
							// Entries sharing a name are merged by adding counts and thresholds,
							// e.g. two GDI entries with 10/500 and 5/500 give 15/1000. The struct
							// copy must be written back because the dictionary holds values, not
							// references.
							if (sdHC.TryGetValue(name, out hc_New))
							{
								hc_New.Count += handleCount;
								hc_New.ThreshHold += threshHold;
								sdHC[name] = hc_New;
							}
							else
							{
								hc_New = new THandleCollector();
								hc_New.Count = handleCount;
								hc_New.ThreshHold = threshHold;
								sdHC.Add(name, hc_New);
							}
						}
					}
				}

				return sdHC;
			}
			catch
			{ return null; }
		}
		#endregion


		#region Format(SortedDictionary<string, HC_Support.THandleCollector> sdHC)
		public static string Format(SortedDictionary<string, HC_Support.THandleCollector> sdHC)
		{
			if (sdHC == null)
				return "";

			HC_Support.THandleCollector hc;
			StringBuilder sb = new StringBuilder("User-Handle (Name,Anzahl,Schwellenwert):\r\n");
			foreach (string key in sdHC.Keys)
			{
				sdHC.TryGetValue(key, out hc);
				sb.AppendFormat("  {0}: {1} / {2}\r\n", key, hc.Count, hc.ThreshHold);
			}
			sb.AppendLine();

			// Saved as the baseline that the next Format2 call subtracts from.
			GC0_Count = GC.CollectionCount(0);
			GC1_Count = GC.CollectionCount(1);
			GC2_Count = GC.CollectionCount(2);
			sb.AppendFormat("GC::CollectionCount(0): {0}\r\n", GC0_Count);
			sb.AppendFormat("GC::CollectionCount(1): {0}\r\n", GC1_Count);
			sb.AppendFormat("GC::CollectionCount(2): {0}\r\n", GC2_Count);

			return sb.ToString();
		}
		#endregion


		/// <summary>
		/// Lists each type of the first table with its change against the second, which is treated
		/// as the earlier snapshot. Types found only in the second table are not shown, and types
		/// missing from it count as zero.
		/// </summary>
		public static string Format2(SortedDictionary<string, HC_Support.THandleCollector> sdHC1, SortedDictionary<string, HC_Support.THandleCollector> sdHC2)
		{
			if (sdHC1 == null)
				return "";

			HC_Support.THandleCollector hc1, hc2;
			StringBuilder sb = new StringBuilder("User-Handle (Name,Anzahl,Schwellenwert):\r\n");
			foreach (string key in sdHC1.Keys)
			{
				if (!sdHC1.TryGetValue(key, out hc1))
				{
					hc1.Count = 0;
					hc1.ThreshHold = 0;
				}
				if (!sdHC2.TryGetValue(key, out hc2))
				{
					hc2.Count = 0;
					hc2.ThreshHold = 0;
				}
				// The format +0;-0;±0 marks the sign, e.g. 120 now and 100 before prints 120
				// (+20), and an unchanged value prints ±0.
				sb.AppendFormat("  {0}: {1} ({2}) / {3} ({4})\r\n", key, hc1.Count, (hc1.Count-hc2.Count).ToString("+0;-0;±0"), hc1.ThreshHold, (hc1.ThreshHold-hc2.ThreshHold).ToString("+0;-0;±0"));
			}
			sb.AppendLine();

			int GC0_Count_new = GC.CollectionCount(0);
			int GC1_Count_new = GC.CollectionCount(1);
			int GC2_Count_new = GC.CollectionCount(2);
			sb.AppendFormat("GC::CollectionCount(0): {0} / {1} ({2})\r\n", GC0_Count_new, GC0_Count, (GC0_Count_new - GC0_Count).ToString("+0;-0;±0"));
			sb.AppendFormat("GC::CollectionCount(1): {0} / {1} ({2})\r\n", GC1_Count_new, GC1_Count, (GC1_Count_new - GC1_Count).ToString("+0;-0;±0"));
			sb.AppendFormat("GC::CollectionCount(2): {0} / {1} ({2})\r\n", GC2_Count_new, GC2_Count, (GC2_Count_new - GC2_Count).ToString("+0;-0;±0"));
			// The new counts become the baseline, so repeated calls show the change since the
			// previous call.
			GC0_Count = GC0_Count_new;
			GC1_Count = GC1_Count_new;
			GC2_Count = GC2_Count_new;

			return sb.ToString();
		}


		public static int GDIHandleCount
		{
			get { return HC_Support.gdiHandleCount; }
			set
			{
				// Values other than 0 or 500 to 5000 are silently ignored, e.g. setting 300 keeps
				// the old limit. 0 is stored and switches the GDI check in ForceGC off, because
				// that check requires a limit of at least 500.
				if (value == 0 || (value >= 500 && value <= 5000))
					HC_Support.gdiHandleCount = value;
			}
		}
		public static int WindowHandleCount
		{
			get { return HC_Support.windowHandleCount; }
			set
			{
				// Same range rule as GDIHandleCount, here applied to the window handle limit.
				if (value == 0 || (value >= 500 && value <= 5000))
					HC_Support.windowHandleCount = value;
			}
		}


		public static bool ForceGC()
		{
			return ForceGC(gdiHandleCount, windowHandleCount);
		}
		/// <summary>
		/// Returns true after the first type at or above its limit has started a collection, e.g.
		/// 2600 GDI handles against the default 2500. Returns false when the table cannot be read
		/// or no limit is reached.
		/// </summary>
		public static bool ForceGC(int GDIHandleCount, int WinHandleCount)
		{
			THandleCollector chc;
			SortedDictionary<string, HC_Support.THandleCollector> sdHC = GetUserHandleCounter(FenvitoBaseForm.MainWindow);
			if (sdHC == null)
				return false;
	
			foreach (string key in sdHC.Keys)
			{
				sdHC.TryGetValue(key, out chc);
				// Only the types named exactly GDI and Window are checked; other types never
				// trigger a collection.
				if ((key == "GDI" && chc.Count >= GDIHandleCount && GDIHandleCount >= 500) || (key == "Window" && chc.Count >= WinHandleCount && WinHandleCount >= 500))
				{
					GC_Support.ForceGC();
					return true;
				}
			}
			return false;
		}
	}
}
