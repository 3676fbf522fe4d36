namespace WindowsControlLibrary
{
	/// <summary>
	/// Repräsentiert das Bild eines Kunden
	/// </summary>
	public class GeschäftspartnerImage : FenvitoImage
	{
		/// <summary>
		/// legt so ein Bild Objekt an
		/// </summary>
		/// <param name="id">die ID des Kunden, von dem wir ein Bild haben wollen</param>
		public GeschäftspartnerImage(int id) : base("kunden_bilder", "kundenID", "blobBild", id){}
	}
}
