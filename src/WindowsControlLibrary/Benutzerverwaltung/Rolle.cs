using System;
using System.Collections.Generic;

namespace WindowsControlLibrary.Benutzerverwaltung
{
	/// <summary>
	/// A role of the rights system, the typed form of the two-character hex codes in Role
	/// ("41" = Admin / Benutzer). Equal codes give the same instance.
	/// </summary>
	public sealed class Rolle : IComparable<Rolle>, IComparable
	{
		static readonly Dictionary<int, Rolle> rollen = new Dictionary<int, Rolle>();

		public static readonly Rolle Null = Get(0);
		public static readonly Rolle System_Admin = Converter(Role.Admin);
		public static readonly Rolle System_Benutzer_Admin = Converter(Role.Admin_Benutzer);
		public static readonly Rolle Stammdaten_Einheiten_Admin = Converter(Role.Admin_Stammdaten_Einheiten);

		readonly int value;

		Rolle(int Value)
		{
			value = Value;
		}

		static Rolle Get(int Value)
		{
			lock (rollen)
			{
				Rolle r;
				if (!rollen.TryGetValue(Value, out r))
				{
					r = new Rolle(Value);
					rollen.Add(Value, r);
				}
				return r;
			}
		}

		/// <summary>The role of a hex code; null for a missing code.</summary>
		public static Rolle Converter(string Role)
		{
			if (Role == null || Role.Trim() == "")
				return null;
			return Get(Convert.ToByte(Role.Trim(), 16));
		}

		public static Rolle Converter(byte Value)
		{
			return Get(Value);
		}

		public int Value
		{
			get { return value; }
		}

		/// <summary>The hex code ("41").</summary>
		public string LegacyName
		{
			get { return value.ToString("X2"); }
		}

		public string Name
		{
			get { return Roles.GetRoleName(LegacyName); }
		}

		public override string ToString()
		{
			return Name;
		}

		public int CompareTo(Rolle Other)
		{
			return Other == null ? 1 : value.CompareTo(Other.value);
		}

		int IComparable.CompareTo(object Other)
		{
			return CompareTo(Other as Rolle);
		}

		public override bool Equals(object Other)
		{
			Rolle r = Other as Rolle;
			return r != null && r.value == value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public static bool operator ==(Rolle A, Rolle B)
		{
			if (ReferenceEquals(A, B)) return true;
			if (ReferenceEquals(A, null) || ReferenceEquals(B, null)) return false;
			return A.value == B.value;
		}

		public static bool operator !=(Rolle A, Rolle B)
		{
			return !(A == B);
		}

		/// <summary>
		/// The role rights of a rights blob as (role, rights byte) pairs. A blob is either the old
		/// plain list of byte pairs (role, rights), or starts with User.magicHeader and a version
		/// byte: version User.RechteBlobVersion3 is followed by the pairs behind the owner's ID,
		/// encrypted (Gruppe.Save), any other version by the plain pairs.
		/// </summary>
		public static IEnumerable<KeyValuePair<Rolle, byte>> Unroll(byte[] Blob, int ID)
		{
			return Unroll(Blob, ID, true);
		}

		/// <summary>Unroll without checking the owner's ID (to show a blob).</summary>
		internal static IEnumerable<KeyValuePair<Rolle, byte>> Unroll(byte[] Blob)
		{
			return Unroll(Blob, 0, false);
		}

		static IEnumerable<KeyValuePair<Rolle, byte>> Unroll(byte[] Blob, int ID, bool CheckID)
		{
			if (Blob == null || Blob.Length < 2)
				yield break;

			byte[] pairs = Blob;
			int start = 0;
			if (Blob.Length >= 3 && BitConverter.ToUInt16(Blob, 0) == User.magicHeader)
			{
				if (Blob[2] == User.RechteBlobVersion3)
				{
					byte[] data = new byte[Blob.Length - 3];
					Array.Copy(Blob, 3, data, 0, data.Length);
					pairs = CallaTia.PublicCryptoClass.Decrypt(data, null, 2);
					if (CheckID && BitConverter.ToInt32(pairs, 0) != ID)
						throw new System.Security.SecurityException(Globalization.Sprachtools.Translate("Die Rollenrechte gehören nicht zu diesem Datensatz."));
					start = 4;
				}
				else
					start = 3;
			}

			for (int i = start; i + 1 < pairs.Length; i += 2)
				yield return new KeyValuePair<Rolle, byte>(Get(pairs[i]), pairs[i + 1]);
		}

		/// <summary>A rights blob (header, plain version, pairs) of role/rights pairs.</summary>
		public static byte[] Roll(byte[] Pairs)
		{
			byte[] blob = new byte[Pairs.Length + 3];
			BitConverter.GetBytes(User.magicHeader).CopyTo(blob, 0);
			blob[2] = User.RechteBlobVersion2;
			Pairs.CopyTo(blob, 3);
			return blob;
		}
	}
}
