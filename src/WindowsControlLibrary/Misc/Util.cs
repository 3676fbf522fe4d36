namespace WindowsControlLibrary.Misc
{
   using System;
   using System.Collections.Generic;
   using System.Reflection;
   using System.Text;
   using DatabaseLibrary;

   public static class Util
   {
		public static DateTime AddDays( DateTime DateTime, double Days)
		{
			// AddTicks(0) returns the same value unchanged.
			return
				Days == 0 ?
					DateTime.AddTicks( 0 ) :
					DateTime.AddDays( Days );
		}


      /// <summary>
      /// Moves a weekend result to Monday, or, when going back in FridayMode, to the Friday before.
      /// Example: Friday plus 1 day gives Saturday, which becomes Monday.
      /// </summary>
      public static DateTime AddDays_WorkWeek( DateTime DateTime, double Days, bool FridayMode )
      {
         if( Days == 0 )
            return DateTime.AddTicks( 0 );

         DateTime dt = DateTime.AddDays( Days );

         switch( dt.DayOfWeek )
         {
            case DayOfWeek.Sunday :
            {
               dt = Days > 0 ? dt.AddDays(1) : (FridayMode ? dt.AddDays(-2) : dt.AddDays(1));
               break;
            }

            case DayOfWeek.Saturday :
            {
               dt = Days > 0 ? dt.AddDays(2) : (FridayMode ? dt.AddDays(-1) : dt.AddDays(2));
               break;
            }
         }

         return dt;
      }


      /// <summary>
      /// Return the first non-null argument.
      /// </summary>
		/// <param name="Args">Objects</param>
      public static object Coalesce( params object[] Args )
      {
         foreach( object o in Args )
         {
            if( o != null )
               return o;
         }

         return null;
      }


		/// <summary>
		/// Return the first non-null argument.
		/// </summary>
		/// <param name="Args">Objects</param>
		public static FenvitoDate Coalesce(params FenvitoDate[] Args)
		{
			foreach (FenvitoDate o in Args)
			{
				if (o != null)
					return o;
			}

			return null;
		}


      /// <summary>
      /// Verbindet die beiden 32-Bit-Zahlen zu einer 64-Bit-Zahl
      /// </summary>
      public static UInt64 JoinUInt64( Int32 High, Int32 Low )
      {
         // Low is masked to 32 bits so that a negative Low does not fill the high half with sign
         // bits.
         return (UInt64)High << (Int32)32  |  (UInt64)Low & 0xFFFFFFFFUL;
      }


      /// <summary>
      /// Spaltet eine UInt64-Zahl auf 2 Int32-Zahlen auf
      /// </summary>
      public static Int32 SplitUInt64( UInt64 I64, out Int32 Low )
      {
         Low = (Int32)(I64 & 0x00000000FFFFFFFFL);
			// The cast keeps the high bit, so values above Int32.MaxValue come back negative;
			// JoinUInt64 restores them.
			return (Int32)(I64 >> (Int32)32);
      }


      /// <summary>
      /// Joins the non-empty string representations of the list elements
      /// into one string, with TrennString between each element.
      /// </summary>
      /// <param name="List">List of elements</param>
      /// <param name="TrennString">Separator between the elements</param>
      /// <returns>The joined string</returns>
      public static string Tuple2String<T>( IList<T> List, string TrennString )
      {
         if( List == null  ||  List.Count == 0 )
            return "";

         int	 n  = 0;

         StringBuilder	sb =	new StringBuilder();
         foreach( T o in List )
         {
            string s = o.ToString();
            if( !string.IsNullOrEmpty(s) )
            {
               if( n++ > 0 )
                  sb.Append( TrennString );

               sb.Append( s );
            }
         }

         return sb.ToString();
      }
   }


   public static class ExceptionHelper
   {
      private static Type					tException = typeof( Exception );
      private static MethodInfo miHResult       = tException.GetMethod( "get_HResult", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );


      public static int GetHResult( Exception Exc )
      {
         try 
         {
				return
               Convert.ToInt32( miHResult.Invoke( Exc, null ) );
         }
         catch
         {
            // Returns 1 if the value cannot be read.
            return 1;
         }
      }
   }
}
