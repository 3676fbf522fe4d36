namespace Fenvito
{    
    /// <summary>
    /// Static-only facade: every overload funnels into Log(string, bool), which records nothing, so
    /// calls here have no observable effect.
    /// </summary>
    public sealed class Logger
    {
		private Logger()
		{}

		
        public static void Log(System.Exception e)
        {
            Log(e, false);
        }

        public static void Log(string s)
        {
            Log(s, false);
        }

        /// <summary>
        /// Zweck : Log einer Exception durch Übergabe der Inhalte als String.
        /// </summary>
        /// <param name="e"></param>
        public static void Log(System.Exception e, bool warnungInDebugMode)
        {
            // A null exception throws NullReferenceException here, before the empty sink is
            // reached.
            Log(e.ToString(), warnungInDebugMode);
        }



        public static void Log(string s, bool warnungInDebugMode) 
        {
        }
    }

}
