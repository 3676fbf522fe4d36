using DatabaseLibrary;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for VerkaufsgebieteImage.
	/// </summary>
	public class VerkaufsgebieteImage : FenvitoImage
	{
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="id">das zugehörige Verkaufsgebiet</param>
		public VerkaufsgebieteImage(int id) : base("verkaufsgebiete_bilder", "verkaufsgebietID", "blobBild", id){}
	}
}
