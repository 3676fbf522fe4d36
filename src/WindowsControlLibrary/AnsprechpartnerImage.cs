namespace WindowsControlLibrary
{
	/// <summary>
	/// Repräsentiert das Bild eines Ansprechpartners
	/// </summary>
	public class AnsprechpartnerImage : FenvitoImage
	{
		/// <summary>
		/// legt so ein Bild Objekt an
		/// </summary>
		/// <param name="id">the id des Ansprechpartners</param>
		public AnsprechpartnerImage(int id) : base("ansp_bilder", "anspID", "blobBild", id){}
	}
}
