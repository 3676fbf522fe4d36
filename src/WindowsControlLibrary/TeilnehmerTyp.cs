/*
 * Defines a fixed set of participant types as static instances of a class whose constructor is
 * private. Lookup by id and listing all values are delegated to EnumWrapper, which is given this
 * type.
 */
using System;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Enum wrapper for TeilnehmerTyp
    /// </summary>
    public class TeilnehmerTyp : EnumWrapper
    {        
		/// <summary>
		/// The constructor is private, so the static fields below are the only instances.
		/// </summary>
		private TeilnehmerTyp(int id, string bez)
			: base(id, bez)
		{ }


        public static TeilnehmerTyp GetByID(int val)
        {
            return (TeilnehmerTyp)EnumWrapper.GetByID(typeof(TeilnehmerTyp), val);
        }

        public static TeilnehmerTyp[] GetValues()
        {
            return (TeilnehmerTyp[])EnumWrapper.GetValues(typeof(TeilnehmerTyp));
        }

        
		/// <summary>
		/// Kein has id 0 and an empty label.
		/// </summary>
		public static readonly TeilnehmerTyp Kein = new TeilnehmerTyp(0, "");
		public static readonly TeilnehmerTyp KundeInteressent = new TeilnehmerTyp(1, "Kunde/Interessent");
		public static readonly TeilnehmerTyp LieferantHersteller = new TeilnehmerTyp(2, "Lieferant/Hersteller");
		public static readonly TeilnehmerTyp PersonalBewerber = new TeilnehmerTyp(3, "Personal/Bewerber");
		/// <summary>
		/// This entry's label reads "Fremdpersonal", which differs from its field name.
		/// </summary>
		public static readonly TeilnehmerTyp Leiharbeiter = new TeilnehmerTyp(4, "Fremdpersonal");
		public static readonly TeilnehmerTyp Manuell = new TeilnehmerTyp(5, "manuell");


		
	}
}
