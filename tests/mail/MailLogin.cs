using Microsoft.Win32;
using WindowsControlLibrary.Benutzerverwaltung;

namespace Fenvito.Tests.mail
{
	/// <summary>boss of the mandant mail_t1 logged in (through the login helper of part other).</summary>
	public static class MailLogin
	{
		public static void Ensure()
		{
			if (User.Current?.Datenbankverbindung?.Database != "mail_t1")
				Fenvito.Tests.other.OtherLogin.Boss("mail_t1");
		}

		/// <summary>The user's setting that the external mail client is a 64-bit program.</summary>
		public static void Set64Bit(bool on)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(User.Current.RegistryBasePath))
				key.SetValue("MAPI Client 64Bit", on ? 1 : 0);
		}
	}
}
