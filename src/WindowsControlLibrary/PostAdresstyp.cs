/*
 * A fixed set of postal address types; each instance registers itself in a static table under its
 * numeric value as its static field is created, so GetByID and GetValues can look instances up.
 */
using System.Collections;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for PostAdresstyp.
	/// </summary>
	public class PostAdresstyp : EnumWrapper
	{
		/// <summary>
		/// Declared before the instances because static fields initialize in textual order, so the
		/// table must exist before their constructors add to it.
		/// </summary>
		private static System.Collections.Hashtable table=new System.Collections.Hashtable();

		public static PostAdresstyp KundeInteressent=new PostAdresstyp(0,"Kunde/Interessent");
		public static PostAdresstyp LieferantHersteller=new PostAdresstyp((int)1,"Lieferant/Hersteller");
		public static PostAdresstyp Personal=new PostAdresstyp((int)2,"Personal");
		public static PostAdresstyp Leiharbeiter=new PostAdresstyp((int)3,"Fremdpersonal");
		public static PostAdresstyp Sonstige=new PostAdresstyp((int)4,"Manuell");
        public static PostAdresstyp Ansprechpartner = new PostAdresstyp((int)5, "Ansprechpartner");

		private PostAdresstyp(int val,string name):base(val,name)
		{
			PostAdresstyp.table[(int)val]=this;
		}

		/// <summary>
		/// An unknown value returns null, since Hashtable yields null for a missing key.
		/// </summary>
		public static PostAdresstyp GetByID(int val)
		{
			return (PostAdresstyp)table[(int)val];
		}

		public static PostAdresstyp[] GetValues()
		{
			// The order of the returned array follows the hashtable, not the numeric values.
			ArrayList l=new ArrayList(table.Values);
			return (PostAdresstyp[])l.ToArray(typeof(PostAdresstyp));
		}
	}
}
