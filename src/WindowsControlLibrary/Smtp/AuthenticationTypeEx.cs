using System;

namespace WindowsControlLibrary.Smtp
{
	/// <summary>
	/// The type of authentication to use when AUTH is invoked.
	/// </summary>
	[Flags]
	public enum AuthenticationTypeEx
	{
		/// <summary>
		/// Empty (0) means no method selected, while None (1) is a selectable bit for "no
		/// authentication", so the two can be told apart in a combined mask.
		/// </summary>
		Empty = 0,
		None = 1,
		LOGIN = 2,
		PLAIN = 4,
		CRAM_MD5 = 8,
		Auto = 16,
		NTLM = 32,
		WDigest = 64,
	}
}
