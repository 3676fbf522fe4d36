/*
 * Exception for a client that requires a different program version, with a fixed German default
 * message.
 */
using System;

namespace WindowsControlLibrary
{
	public class FenvitoWrongVersionException : System.ApplicationException  
	{
		public FenvitoWrongVersionException() : 
			base(@"Diese Mandant benötigt eine andere FENVITO Avenue Version.")	{
		}

		public FenvitoWrongVersionException(string msg) : 
			base(msg)	{
		}

		public FenvitoWrongVersionException(string msg, Exception inner) : 
			base(msg, inner)	{
		}
	}
}
