using DatabaseLibrary;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for BasisartikelImage.
	/// </summary>
	public class BasisartikelImage : FenvitoImage
	{
		/// <summary>
		/// legt so ein Bild Objekt an
		/// </summary>
		/// <param name="id">die ID des Basisartikels, von dem wir ein Bild haben wollen</param>
		public BasisartikelImage(int id) : base("basisartikel_bilder", "basisartikelID", "blobBild", id){}
	}
}
