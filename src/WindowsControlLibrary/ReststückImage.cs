namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for ReststückImage.
	/// </summary>
	public class ReststückImage : FenvitoImage
	{
		/// <summary>
		/// ReststückImage
		/// </summary>
		public ReststückImage(int id) : base("reststuecke_bilder", "ReststueckID", "blobBild", id){}
	}
}
