/*
 * Defines three letter access levels and keeps its own id-to-instance Hashtable instead of using
 * the base class lookup; the private constructor fills it.
 */
using System.Collections;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for BriefRechte.
	/// </summary>
	public class BriefRechte : EnumWrapper
	{
		private BriefRechte(int val, string name) : base(val, name)
		{
			table[val] = this;
		}

		public static BriefRechte GetByID(int val)
		{
			return (BriefRechte)table[val];
		}
		
		public static BriefRechte[] GetValues()
		{
			return (BriefRechte[])(new ArrayList(table.Values).ToArray(typeof(BriefRechte)));
		}
		
		/// <summary>
		/// Must stay above the instance fields, because static initializers run in textual order
		/// and the table has to exist before the constructors write to it.
		/// </summary>
		static Hashtable table = new Hashtable();

		public static BriefRechte PublicReadWrite = new BriefRechte(0, "public lesen+schreiben");
		public static BriefRechte PublicRead = new BriefRechte(1, "public lesen");
		public static BriefRechte Private = new BriefRechte(2, "private");
	}
}
