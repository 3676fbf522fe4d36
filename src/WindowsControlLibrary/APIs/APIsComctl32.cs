using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowsControlLibrary.APIs
{
	/// <summary>
	/// Diese Klasse enthält die Dll-Exports zur ComCtl32-Bearbeitung.
	/// </summary>
	/// <remarks>
	/// Entwickler greifen auf die Methoden zu, indem der Namen der Klasse 
	/// gefolgt vom Namen der gewünschten Methode eingegeben wird. Beispiel: 
	/// APIsComctl32.GetMajorVersion...
	/// </remarks>
	public class APIsComctl32
	{
		#region dllexports

		// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/commctls/bumper/dllgetversion.asp

		[DllImport("Comctl32.dll", CharSet=CharSet.Auto)]
		static extern int DllGetVersion(ref APIsStructs.DLLVERSIONINFO2 pdvi);

		#endregion

		/// <summary>Ruft die Versionsinformationen der dll ab
		/// </summary>
		/// <remarks>Die Methode ist nur unter den Versionen 4.70, 4.71, 5.80, 5.81, 6.0 und 6.01 zulässig.
		/// Wenn die eigene Anwendung Top-Level-Fenster unter Verwendung von Steuerelementen anlegt,
		/// die in unterschiedlichen Versionen von Comctl32.dll vorhanden sind, sollte DllGetVersion 
		/// verwendet werden, um die Version dieser Datei zu ermitteln.</remarks>
		public static int GetMajorVersion()
		{
			APIsStructs.DLLVERSIONINFO2 fi = new APIsStructs.DLLVERSIONINFO2();

			// Set the size.
			fi.info1.cbSize = Marshal.SizeOf(typeof(APIsStructs.DLLVERSIONINFO2));
			// The return code is not checked; if the call fails, the major version stays at its
			// default of 0.
			DllGetVersion(ref fi);

			return fi.info1.dwMajorVersion;
		}
	}
}
