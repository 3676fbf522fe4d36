// Named by a using (SmtpMail/SimpleMAPI_NP_Client.cs); no type of it is used.
namespace WindowsControlLibrary.DatenbankZugriff
{
}
