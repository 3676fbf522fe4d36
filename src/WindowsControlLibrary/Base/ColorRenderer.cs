using System.Windows.Forms;

namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The renderer of the tool strip of the base forms: the professional style with its colour
	/// table.
	/// </summary>
	public class ColorRenderer : ToolStripProfessionalRenderer
	{
	}
}
