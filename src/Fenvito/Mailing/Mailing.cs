// The mail classes are built from WindowsControlLibrary.SmtpMail (the copies in this folder stay out
// of the build); Fenvito/BugReports/BugReporter.cs still names this namespace in a using.
namespace Fenvito.Mailing
{
}
