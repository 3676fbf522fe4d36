namespace WindowsControlLibrary.Smtp
{
	/// <summary>
	/// The type of authentication to use when AUTH is invoked.
	/// </summary>	
	public enum AuthenticationType:int
	{
		/// <summary>
		/// A single choice, not combinable; AuthenticationTypeEx is the flag form of the same
		/// methods.
		/// </summary>
		None = 0,
		LOGIN = 1,
		PLAIN = 2,
		CRAM_MD5 = 3,
		Auto = 4,
		NTLM = 5,
		WDigest = 6,
	}
}
