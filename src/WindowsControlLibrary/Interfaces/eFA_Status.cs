/*
 * Production order statuses: Erstellt through Alle count 0 to 8 in order, and None is -1.
 */
namespace WindowsControlLibrary.Interfaces
{
    public enum eFA_Status
    {
        Erstellt,
        Terminiert,
        Disponiert,
        Eingesteuert,
        InBearbeitung,
        Ausgesteuert,
        Abgeschlossen,
        Archiviert,
        Alle,
        None = -1
    }
}
