using System.Net;
using System.Net.Sockets;

namespace WindowsControlLibrary
{
	/// <summary>Resolves a host name (default: this computer) to its IPv4 addresses.</summary>
	public class Resolver
	{
		readonly IPAddress[] addresses;

		public Resolver() : this(Dns.GetHostName())
		{
		}

		public Resolver(string Host)
		{
			try
			{
				addresses = System.Array.FindAll(Dns.GetHostAddresses(Host), a => a.AddressFamily == AddressFamily.InterNetwork);
			}
			catch (SocketException)
			{
				addresses = new IPAddress[0];
			}
		}

		/// <summary>The address with the given index in dotted form; null when there is none.</summary>
		public string DottetAddress(int Index)
		{
			return Index < addresses.Length ? addresses[Index].ToString() : null;
		}
	}
}
