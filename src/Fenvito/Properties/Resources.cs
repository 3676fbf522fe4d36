using System.Drawing;

namespace Fenvito.Properties
{
	/// <summary>
	/// The program's images. The image files are not in the repository: every image is a blank,
	/// transparent placeholder of the usual size.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap Logo_32_32 => new Bitmap(32, 32);
	}
}
