namespace WindowsControlLibrary
{
	/// <summary>
	/// Repräsentiert das Bild einer Kontaktadresse
	/// </summary>
	public class KontaktadressenImage : FenvitoImage
	{
		/// <summary>
		/// legt so ein Bild Objekt an
		/// </summary>
		/// <param name="id">die ID der Kontaktadresse, von der wir ein Bild haben wollen</param>
		public KontaktadressenImage(int id) : base("kontaktadressenbild", "KontakteID", "Passbild", id){}
	}
}
