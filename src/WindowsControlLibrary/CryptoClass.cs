using System.Text;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary
{
	/// <summary>
	/// The program's hashes and ciphers for logins and stored passwords: the database login names
	/// and passwords of the users (User.Crypt), MySQL password hashes and the reversible cipher of
	/// stored passwords (SMTP).
	/// </summary>
	public static class CryptoClass
	{
		/// <summary>Key of the cipher for stored passwords.</summary>
		const int PassKey = 1;

		public static string Crypt(string Plaintext)
		{
			return User.Crypt(Plaintext);
		}

		public static string MySQL_make_scramble_password(string Plaintext)
		{
			return User.MySQL_make_scramble_password(Plaintext);
		}

		public static byte[] CryptPass(string Password)
		{
			if (string.IsNullOrEmpty(Password))
				return null;
			return CallaTia.PublicCryptoClass.CryptString1(Password, null, PassKey);
		}

		public static string DecryptPass(byte[] Data)
		{
			if (Data == null || Data.Length == 0)
				return "";
			return CallaTia.PublicCryptoClass.DecryptString1(Data, null, PassKey);
		}
	}
}
