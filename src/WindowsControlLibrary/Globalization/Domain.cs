/*
 * Defines a fixed set of translatable domains as named static instances built on EnumWrapper, each
 * with an integer ID and a name obtained through Sprachtools.TranslateDom. Callers reach instances
 * by field, by ID through GetByID, or all at once through GetValues.
 */
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.Globalization
{
	/// <summary>
	/// Domain (Universum, Definitionsbereich) eines Translatables
	/// </summary>
	public class Domain : EnumWrapper
	{
		/// <summary>
		/// Being private, it makes the static fields below the only Domain instances; ID and name
		/// are stored by EnumWrapper.
		/// </summary>
		private Domain(int ID, string Bez) : base(ID, Bez)
		{
		}
		public char? Prefix
		{
			get
			{
				// ID 0 is Frei, which gets no prefix; every other domain yields the first
				// character of its stored name, so a name beginning "Artikel" gives 'A'.
				if (ID == 0)
				{
					return null;
				}
				return this.name[0];
			}
		}
		public string Name
		{
			get
			{
				return this.name;
			}
		}
		/// <summary>
		/// The lookup is done by EnumWrapper for typeof(Domain), and the result is cast back.
		/// </summary>
		public static Domain GetByID(int Val)
		{
			return (Domain)EnumWrapper.GetByID(typeof(Domain), Val);
		}
		public static Domain[] GetValues()
		{
			return (Domain[])EnumWrapper.GetValues(typeof(Domain));
		}
		/// <summary>
		/// IDs are not in field order but cover 0 to 15, each used once.
		/// </summary>
		public static readonly Domain Artikel = new Domain(1, Sprachtools.TranslateDom(System, "Artikel"));
		public static readonly Domain Belege = new Domain(2, Sprachtools.TranslateDom(System, "Belege"));
		public static readonly Domain Fibu = new Domain(3, Sprachtools.TranslateDom(System, "Fibu"));
		public static readonly Domain fibu = new Domain(4, Sprachtools.TranslateDom(System, "fibu"));
		public static readonly Domain Frei = new Domain(0, Sprachtools.TranslateDom(System, "Ohne"));
		public static readonly Domain handheld = new Domain(13, Sprachtools.TranslateDom(System, "handheld"));
		public static readonly Domain leitstand = new Domain(14, Sprachtools.TranslateDom(System, "leitstand"));
		public static readonly Domain Logistik = new Domain(10, Sprachtools.TranslateDom(System, "Logistik"));
		public static readonly Domain Kunden = new Domain(5, Sprachtools.TranslateDom(System, "Kunden"));
		public static readonly Domain personal = new Domain(9, Sprachtools.TranslateDom(System, "personal"));
		public static readonly Domain PPS = new Domain(6, Sprachtools.TranslateDom(System, "PPS"));
		public static readonly Domain Rechte = new Domain(7, Sprachtools.TranslateDom(System, "Rechte"));
		public static readonly Domain System = new Domain(8, Sprachtools.TranslateDom(System, "System"));
		public static readonly Domain WaWi = new Domain(15, Sprachtools.TranslateDom(System, "WaWi"));
		public static readonly Domain Zeit = new Domain(11, Sprachtools.TranslateDom(System, "Zeit"));
		public static readonly Domain zLA = new Domain(12, Sprachtools.TranslateDom(System, "fenvitoLocalizableAttribute"));
	}
}
