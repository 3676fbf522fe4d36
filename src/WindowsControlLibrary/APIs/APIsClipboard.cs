using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowsControlLibrary.APIs
{
	/// <summary>
	/// Diese Klasse enthält die Dll-Exports zur Bearbeitung der Zwischenablage.
	/// </summary>
	/// <remarks>
	/// Entwickler greifen auf die Methoden zu, indem der Namen der Klasse 
	/// gefolgt vom Namen der gewünschten Methode eingegeben wird. Beispiel: 
	/// APIsClipboard.ClearClipboard...
	/// </remarks>
	public class APIsClipboard
	{
		#region dllexports

		/*
		  * MSDN: http://msdn.microsoft.com/library/de-de/clipboard/wm_clipboardupdate.asp
		  * http://www.pinvoke.net/default.aspx/user32.emptyclipboard
		  * http://www.pinvoke.net/default.aspx/user32.openclipboard
		  * http://www.pinvoke.net/default.aspx/user32.closeclipboard
		  */

		[DllImport("user32.dll")]	
		static protected extern bool EmptyClipboard();
		[DllImport("user32.dll")]
		static protected extern bool OpenClipboard(IntPtr hWnd);
		[DllImport("user32.dll")]
		static protected extern bool CloseClipboard();

		#endregion dllexports

		/// <summary>Leert die Zwischenablage
		/// </summary>
		public static bool ClearClipboard(IntPtr hWnd)
		{
			// Abfrage, ob er auf das Clipboard zugreifen kann
			if (APIsClipboard.OpenClipboard(hWnd) == false) return false;	
			// The clipboard has to be open to be emptied; it is closed again either way so other
			// programs can still reach it.
			bool status = APIsClipboard.EmptyClipboard();
			APIsClipboard.CloseClipboard();
			// False means the clipboard could not be opened or emptied.
			return status;
		}
	}
}
