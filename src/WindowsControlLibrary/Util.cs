/*
 * Static helpers for clamping integers, picking the first non-null value and adding days while
 * moving the result off weekends. The private constructor prevents instances.
 */
using System;
using Fenvito.Globalization;
using DatabaseLibrary;

namespace WindowsControlLibrary
{
    public sealed class Util
    {
        private Util() { }

        /// <summary>	
        /// z.b.: Util.Clamp(val, 0, 100);
        /// </summary>	
        public static int Clamp(int val, int min, int max)
        {
            // min is checked first, so when min exceeds max a low value gives min and any other
            // value gives max. Clamp(150, 0, 100) returns 100.
            if (val < min)
                return min;
            if (val > max)
                return max;
            return val;
        }

        ///<summary>	
        /// Entspricht COALESCE in SQL
        ///</summary>	
        public static object Coalesce(params object[] args)
        {

            // Returns null when every argument is null or none is given.
            foreach (object o in args)
            {
                if (o != null)
                    return o;
            }
            return null;
        }

        public static FenvitoDate Coalesce(params FenvitoDate[] args)
        {
          foreach (FenvitoDate s in args)
          {
            if (s != null)
              return s;
          }
          return null;
        }

        public static DateTime AddDays_WorkWeek(DateTime DateTime, double Days)
        {
          return AddDays_WorkWeek(DateTime, Days, true);
        }

        public static DateTime AddDays_WorkWeek(DateTime DateTime, double Days, bool FridayMode)
        {
            if (Days == 0)
                return DateTime.AddTicks(0);

            // Only the day the result lands on is checked. Friday + 1 lands on Saturday and moves
            // +2 to Monday. Monday - 1 lands on Sunday and, with FridayMode, moves -2 to Friday,
            // otherwise +1 to Monday.
            DateTime dt = DateTime.AddDays(Days);
            DayOfWeek Wochentag = dt.DayOfWeek;

            if (Wochentag == DayOfWeek.Sunday)
                //So ist am Sonntag --> +1 Tag = Montags
                dt = dt.AddDays(Days > 0 ? 1 : (FridayMode ? -2 : 1));

            if (Wochentag == DayOfWeek.Saturday)
                //Sa ist am Samstag --> +2 Tage = Montags
                dt = dt.AddDays(Days > 0 ? 2 : (FridayMode ? -1 : 2));

            return dt;
        }

    }
}
