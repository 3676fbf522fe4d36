/*
 * Width and height pair held as two ints, cx and cy.
 */
using System.Security.Permissions;

namespace WindowsControlLibrary.BugReporterDialoge
{	
	public struct SIZE	
	{
		public int cx;
		public int cy;
	}
}
