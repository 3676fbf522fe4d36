using System.Drawing;

namespace WindowsControlLibrary.Properties
{
	/// <summary>
	/// The library's images. The image files are not in the repository: every image is a blank,
	/// transparent placeholder of the usual size.
	/// </summary>
	internal static class Resources
	{
		private static Bitmap Blank(int size = 16)
		{
			return new Bitmap(size, size);
		}

		internal static Bitmap abbrechen => Blank();
		internal static Bitmap bearbeiten1 => Blank();
		internal static Bitmap currency1 => Blank();
		internal static Bitmap Diskette_grau => Blank();
		internal static Bitmap drucker => Blank();
		internal static Bitmap exit => Blank();
		internal static Bitmap export => Blank();
		internal static Bitmap Fernglas => Blank();
		internal static Bitmap Haken => Blank();
		internal static Bitmap help => Blank();
		internal static Bitmap Historie => Blank();
		internal static Bitmap import => Blank();
		internal static Bitmap kopieren2 => Blank();
		internal static Bitmap Löschen2 => Blank();
		internal static Bitmap neu2 => Blank();
		internal static Bitmap Search2 => Blank();
		internal static Bitmap Search3 => Blank();

		/// <summary>The sRGB ICC profile of the PDF/A output intent.</summary>
		internal static byte[] sRGBProfile => PDFA.SRgbProfile.Build();
	}
}
