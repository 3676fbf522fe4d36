/*
 * Production order kinds: Angebot is explicitly 0 and Auftrag is 1.
 */
namespace WindowsControlLibrary.Interfaces
{
    public enum FertigungsauftragTyp
    {
        Angebot = 0,
        Auftrag = 1,       
    }
}
