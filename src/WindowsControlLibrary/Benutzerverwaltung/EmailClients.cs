/*
 * Lists six mail client kinds numbered 0 to 5; SMTP is the default.
 */
namespace WindowsControlLibrary.Benutzerverwaltung
{
    public enum EmailClients
    {
        SMTP = 0,
        MAPI = 1,
        Outlook = 2,
        Exchange = 3,
        David = 4,
        Extern = 5
    };
}
