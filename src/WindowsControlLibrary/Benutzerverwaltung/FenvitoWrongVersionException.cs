/*
 * Exception for a tenant that needs another program version; the parameterless constructor uses a
 * fixed German message, and the others pass theirs on.
 */
using System;

namespace WindowsControlLibrary.Benutzerverwaltung {
	public class FenvitoWrongVersionException : System.ApplicationException {
		public FenvitoWrongVersionException() : base("Diese Mandant benötigt eine andere FENVITO Avenue Version.") {}
		public FenvitoWrongVersionException(string MSG) : base(MSG) {}
		public FenvitoWrongVersionException(string MSG, Exception Inner) : base(MSG,Inner) {}
	}
}
