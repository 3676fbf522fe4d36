/*
 * Decides once per process whether visual styles are in use and caches the answer in enabled,
 * where -1 means not yet decided.
 */
namespace WindowsControlLibrary.Misc
{
   using System.Windows.Forms;
   using System.Reflection;
   using System.Security;

   using WindowsControlLibrary.Base;


   public class VisualStyle
   {
      private static int enabled = -1;

      /// <summary>
      /// Gets a value indicating if visual styles are enabled.
      /// </summary>
      public static bool UseVisualStyles
      {
         get
         {
            if( enabled == -1 )
            {
               try
               {
                  // Without an entry assembly, visual styles are assumed to be on. Otherwise the
                  // internal Application.UseVisualStyles flag is read by reflection, and any
                  // failure counts as off.
                  if( Assembly.GetEntryAssembly() == null )
                     enabled = 1;
                  else
                  enabled = (bool)Assembly.GetAssembly(typeof(Application)).
                           GetType("System.Windows.Forms.Application").
                           GetProperty("UseVisualStyles", BindingFlags.NonPublic | BindingFlags.Static).
                           GetValue(null, null) ? 1 : 0;
               }
               catch
               {
                  enabled = 0;
               }

               // The answer also requires the current rendering to support visual styles.
               enabled = (enabled == 1 && Application.RenderWithVisualStyles) ? 1 : 0;
            }

            return enabled == 1;
         }
      }
   }
}
