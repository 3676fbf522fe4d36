using System.Windows.Forms;
using System.Reflection;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Diese Klasse wurde dazu entwickelt, das Aussehen von Anwendungen zu überprüfen,
    /// insbesondere in Bezug auf die Verwendung von visuellen Formatvorlagen.
    /// http://msdn.microsoft.com/de-de/library/ms171614.aspx
	/// </summary>
	public class VisualStyle
	{
        /// <summary>
        /// -1 means not yet determined, 1 means enabled, 0 means disabled; the result is cached for
        /// the life of the process.
        /// </summary>
        private static int enabled = -1;
		/// <summary>
		/// Gibt einen Wert die aktuelle Art des visuellen Darstellung zurück, für den Fall vorhanden ist (Windows XP und höher).
		/// </summary>
		/// <value>Wahr, baut zuvor visual style, ansonsten false.</value>
		public static bool UseVisualStyles
		{
			get
			{
			    if (enabled == -1)
			    {
					// GetEntryAssembly can return null when called in the context
					// of an unmanaged host (e.g. comm control embedded in html)
					// Jump straight to the System.Windows.Forms visual styles 
					// check if we are executing in that environment.
					try
					{
						Assembly appAssembly = Assembly.GetEntryAssembly();
						// With no entry assembly, reflection is skipped and only
						// RenderWithVisualStyles below decides the result.
						enabled = (appAssembly == null)
							? 1		// Test for WinForms only.
							: (((bool) Assembly.GetAssembly(typeof(System.Windows.Forms.Application))
								.GetType("System.Windows.Forms.Application")
								.GetProperty("UseVisualStyles", BindingFlags.NonPublic | BindingFlags.Static)
								.GetValue(null,null))
									? 1
									: 0);
					}
					catch
                    {
						// Any reflection failure, such as the internal property being missing,
						// counts as disabled.
						enabled = 0;
                    }

				    // Additional check (visual styles may be disabled in the
				    // rendering settings of the application)
				    enabled = (enabled == 1
				               && System.Windows.Forms.Application.RenderWithVisualStyles)
				              ? 1 : 0;
			    }

			    return enabled == 1;
			}
		}
	}
}
