namespace WindowsControlLibrary.Mandanten
{
	/// <summary>
	/// The main window: changes to another mandant or restarts the program (Mandantenverwaltung
	/// calls Mandantenwechsel(2) after a new mandant was made).
	/// </summary>
	public interface IMandantenwechsel
	{
		void Mandantenwechsel(int Modus);
	}
}
