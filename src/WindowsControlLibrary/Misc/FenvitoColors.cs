/*
 * Resolves the application's configurable colours for the current user and keeps each one in a
 * static cache keyed by colour enum, so a colour is read from the user's colour set only on first
 * use. ResetCache must run after the user's colours change, otherwise the cached values keep being
 * returned.
 */
namespace WindowsControlLibrary.Misc
{
   using System.Drawing;

   using WindowsControlLibrary.FenvitoEinrichtung;
   using WindowsControlLibrary.Benutzerverwaltung;
   using DatabaseLibrary;


   public class FenvitoColors
   {
      private static ZDictionary<eFenvitoColors,Color> cache = new ZDictionary<eFenvitoColors, Color>();


      public static Color DefaultBackColor		=> SystemColors.Window;
      public static Color DefaultBackText       => SystemColors.Control;
      public static Color DefaultFontColor      => SystemColors.ControlText;

      public static Color ProtectedBackColor		=> GetColor(eFenvitoColors.ProtectedBackColor);
      public static Color ProtectedFontColor		=> SystemColors.ControlText;
      public static Color Scrollfarbe				=> GetColor(eFenvitoColors.Scrollfarbe);
      public static Color SelectionColor_A		=> GetColor(eFenvitoColors.GridColor_PD1);
      public static Color FenvitoBackColor       => GetColor(eFenvitoColors.TextBackgroundColor);

      public static Color GetColor( eFenvitoColors E )
      {
			try
			{
				Color color = new Color();
				// Without a current user the empty Color is returned and nothing is cached, so a
				// call made after login still reads the real value.
				if (User.Current == null)
					return color;

				if (!cache.TryGetValue(E, out color))
				{
					color = User.Current.FenvitoColorSet[E];
					cache.Add(E, color);
				}

				return color;
			}
			catch
			{
				// If anything fails, the value comes from the static FenvitoColorSet.GetValue.
				return FenvitoColorSet.GetValue(E);
			}
		}

		public static void ResetCache()
      {
         cache.Clear();
      }

      /// <summary>
      /// The name the user configuration calls after a colour change.
      /// </summary>
      public static void ResetColors()
      {
         ResetCache();
      }
   }
}
