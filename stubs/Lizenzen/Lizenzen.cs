// Stand-in for the maker's licence library (CallaTia.Lizenzen). The licence keys it reads are not
// here and none is made, so it refuses every licence: every count is 0, OpenLicense fails with
// LizenzStatus.NichtLizenziert, no extended feature is on. LizenzTyp 0, the code's "content-less"
// licence of forms that need none, is no licence and is not refused.
// Its members that are no licence check do their plain work: the station key, the index server
// login from the settings (Reticulum), the connection to it (dbc), the connection time stamps and
// the user list from the session table (Lizenzen.Db.cs).
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace CallaTia
{
	public static partial class Lizenzen
	{
		static LizenzStatus lastError = LizenzStatus.OK;

		/// <summary>Why the last OpenLicense returned null.</summary>
		public static LizenzStatus LastError
		{
			get { return lastError; }
		}

		/// <summary>The licence number; there is no licence.</summary>
		public static string LizenzNr
		{
			get { return ""; }
		}

		/// <summary>Number of seats of a licence type; 0 means not licensed.</summary>
		public static int GetLicenseCount(LizenzTyp Typ)
		{
			return Typ == 0 ? int.MaxValue : 0;
		}

		/// <summary>Takes a seat; null when none is given, the reason in LastError.</summary>
		public static Lizenz OpenLicense(LizenzTyp Typ)
		{
			if (Typ == 0)
			{
				lastError = LizenzStatus.OK;
				return new Lizenz(Typ);
			}
			lastError = LizenzStatus.NichtLizenziert;
			return null;
		}

		public static void CloseLicense(Lizenz Lizenz)
		{
			if (Lizenz != null)
				Lizenz.bValid = false;
		}

		/// <summary>Releases the time lock of a failed open; no seat is ever locked here.</summary>
		public static void RemoveTimeLock(LizenzTyp Typ)
		{
		}

		/// <summary>Frees the seats of a type that this station holds; it holds none.</summary>
		public static void FreeEx(LizenzTyp Typ)
		{
		}

		public static bool CheckExtendedFeature(int Feature)
		{
			return false;
		}

		public static bool CheckExtendedFeature(LicFunktionsIndex Feature)
		{
			return CheckExtendedFeature((int)Feature);
		}

		public static int GetFeatureID(LizenzTyp Typ)
		{
			return unchecked((int)(uint)Typ);
		}

		/// <summary>Count of a feature within a main licence.</summary>
		public static int Get_LicCount(Lizenz Main, int FeatureID)
		{
			return 0;
		}

		static string stationKey;

		/// <summary>Key of this workstation (machine and Windows user).</summary>
		public static string StationKey
		{
			get
			{
				if (stationKey == null)
				{
					byte[] hash;
					using (MD5 md5 = MD5.Create())
						hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
					StringBuilder sb = new StringBuilder(16);
					for (int i = 0; i < 8; i++)
						sb.Append(hash[i].ToString("X2"));
					stationKey = sb.ToString();
				}
				return stationKey;
			}
		}

		/// <summary>Settings key of the edition in the thread slot "FENVITO Avenue".</summary>
		internal static string RegistryKeyName
		{
			get
			{
				object edition = Thread.GetData(Thread.GetNamedDataSlot("FENVITO Avenue"));
				return edition != null && edition.ToString() == "DEMO" ? @"Software\Valnefen\FENVITO DEMO" : @"Software\Valnefen\FENVITO";
			}
		}

		/// <summary>
		/// Hands out the login (User) and the password (Password) for the index server from the
		/// settings.
		/// </summary>
		public static string Reticulum(out string Login)
		{
			using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(RegistryKeyName))
			{
				Login = reg.GetValue("User", "client").ToString();
				return reg.GetValue("Password", "").ToString();
			}
		}
	}

	/// <summary>The licence library's reversible cipher (keyed by a number).</summary>
	public static class PublicCryptoClass
	{
		static SymmetricAlgorithm Algorithm(int Key)
		{
			Aes aes = Aes.Create();
			using (SHA256 sha = SHA256.Create())
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes("CallaTia/" + Key));
			return aes;
		}

		/// <summary>Encrypts Data; IV null takes a new random one, which leads the result.</summary>
		public static byte[] Crypt(byte[] Data, byte[] IV, int Key)
		{
			using (SymmetricAlgorithm aes = Algorithm(Key))
			{
				if (IV != null)
					aes.IV = IV;
				using (ICryptoTransform enc = aes.CreateEncryptor())
				{
					byte[] body = enc.TransformFinalBlock(Data, 0, Data.Length);
					byte[] result = new byte[aes.IV.Length + body.Length];
					aes.IV.CopyTo(result, 0);
					body.CopyTo(result, aes.IV.Length);
					return result;
				}
			}
		}

		public static byte[] Decrypt(byte[] Data, byte[] IV, int Key)
		{
			using (SymmetricAlgorithm aes = Algorithm(Key))
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(Data, iv, iv.Length);
				aes.IV = iv;
				using (ICryptoTransform dec = aes.CreateDecryptor())
					return dec.TransformFinalBlock(Data, iv.Length, Data.Length - iv.Length);
			}
		}

		public static byte[] CryptString1(string Text, byte[] IV, int Key)
		{
			return Crypt(Encoding.UTF8.GetBytes(Text), IV, Key);
		}

		public static string DecryptString1(byte[] Data, byte[] IV, int Key)
		{
			return Encoding.UTF8.GetString(Decrypt(Data, IV, Key));
		}

		public static string Unicode2Ansi_String(string Value)
		{
			if (string.IsNullOrEmpty(Value))
				return Value;
			Encoding ansi = Encoding.Default;
			return ansi.GetString(Encoding.Convert(Encoding.Unicode, ansi, Encoding.Unicode.GetBytes(Value)));
		}
	}
}
