using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace WindowsControlLibrary.Misc
{
    /// <summary>
    /// Image stored for a remnant piece
    /// </summary>
    public class ReststückImage : FenvitoImage
    {
        /// <summary>
        /// inits a new Instance of the remnant image
        /// </summary>
        /// <param name="id">id of the remnant piece</param>
        public ReststückImage(int id)
            : base("reststuecke_bilder", "ReststueckID", "blobBild", id)
        { }
    }

}
