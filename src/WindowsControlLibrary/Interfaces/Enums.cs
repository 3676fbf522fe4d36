/*
 * Holds four enum-like EnumWrapper classes for letter rights, participant kinds, postal address
 * kinds and letter direction. BriefRechte, PostAdresstyp and Posttyp each register their instances
 * in a private Hashtable keyed by value from the constructor, and answer GetByID and GetValues
 * from that table. TeilnehmerTyp delegates both to EnumWrapper.
 */
namespace WindowsControlLibrary.Interfaces
{
	using System;
	using System.Collections;
	using System.Linq;

	using WindowsControlLibrary.Base;
	using WindowsControlLibrary.Globalization;

	/// <summary>
	/// Erlaubte Stati für Briefe.
	/// </summary>
	public class BriefRechte : EnumWrapper
	{
		/// <summary>
		/// Must stay above the static members below. Static initializers run in text order, and the
		/// constructor's table[val] write needs this table to exist already.
		/// </summary>
		private static Hashtable table = new Hashtable();

		public static BriefRechte PublicReadWrite = new BriefRechte(0, Sprachtools.Translate("öffentlich lesen+schreiben"));
		public static BriefRechte PublicRead = new BriefRechte(1, Sprachtools.Translate("öffentlich lesen"));
		public static BriefRechte Private = new BriefRechte(2, Sprachtools.Translate("privat"));

		private BriefRechte(int val, string name)	: base(val, name)
		{
			// A second instance with the same value would replace the first one in the table.
			table[val] = this;
		}

		public static BriefRechte GetByID(int val)
		{
			// Hashtable returns null for an unknown key and the as-cast keeps it null. For
			// example, GetByID(3) yields null instead of throwing.
			return table[val] as BriefRechte;
		}

		public static BriefRechte[] GetValues()
		{
			// Hashtable enumeration order is unspecified, so the array is not guaranteed to be
			// sorted by value.
			return table.Values.OfType<BriefRechte>().ToArray();
		}
	}

    /// <summary>
    /// Art des Teilnehmers.
    /// </summary>
    public class TeilnehmerTyp : EnumWrapper
	{
		#region Ámterdeklarationen

		private TeilnehmerTyp(int id, string bez) : base (id, bez) { }

		/// <summary>
		/// Gibt den entsprechenden TeilnehmerTyp eines Wertes zurück.
		/// </summary>
		public static new TeilnehmerTyp GetByID(int val) { return (TeilnehmerTyp)TeilnehmerTyp.GetByID(typeof(TeilnehmerTyp), val); }
        /// <summary>
        /// Gibt alle TeilnehmerTypen als Array zurück.
        /// </summary>
        public static TeilnehmerTyp[] GetValues() { return (TeilnehmerTyp[])TeilnehmerTyp.GetValues(typeof(TeilnehmerTyp)); }
		#endregion

		#region TeilnehmerTypen
		public static readonly TeilnehmerTyp Kein               = new TeilnehmerTyp( 0, "");
		public static readonly TeilnehmerTyp KundeInteressent   = new TeilnehmerTyp( 1, Sprachtools.Translate("Kunde/Interessent"));
		public static readonly TeilnehmerTyp LieferantHersteller= new TeilnehmerTyp( 2, Sprachtools.Translate("Lieferant/Hersteller"));
		public static readonly TeilnehmerTyp PersonalBewerber   = new TeilnehmerTyp( 3, Sprachtools.Translate("Personal/Bewerber"));
        public static readonly TeilnehmerTyp Leiharbeiter       = new TeilnehmerTyp( 4, Sprachtools.Translate("Fremdpersonal"));
        /// <summary>
        /// Manuell and ManuellPersonal share the same translated label and differ only in their
        /// values, 5 and 6.
        /// </summary>
        public static readonly TeilnehmerTyp Manuell            = new TeilnehmerTyp( 5, Sprachtools.Translate("manuell"));
        public static readonly TeilnehmerTyp ManuellPersonal    = new TeilnehmerTyp( 6, Sprachtools.Translate("manuell"));
		#endregion
	}

    /// <summary>
    /// Art der Postadresse.
    /// </summary>
    public class PostAdresstyp : EnumWrapper
	{
		/// <summary>
		/// Same ordering rule as in BriefRechte: the table must exist before the members below call
		/// the constructor.
		/// </summary>
		private static Hashtable table = new Hashtable();

		public static PostAdresstyp KundeInteressent		= new PostAdresstyp( 0, Sprachtools.Translate("Kunde / Interessent"));
		public static PostAdresstyp LieferantHersteller		= new PostAdresstyp( 1, Sprachtools.Translate("Lieferant / Hersteller"));
		public static PostAdresstyp Personal 				= new PostAdresstyp( 2, Sprachtools.Translate("Personal"));
        public static PostAdresstyp Leiharbeiter            = new PostAdresstyp( 3, Sprachtools.Translate("Fremdpersonal"));
		public static PostAdresstyp Sonstige				= new PostAdresstyp( 4, Sprachtools.Translate("Manuell"));
		public static PostAdresstyp Ansprechpartner			= new PostAdresstyp( 5, Sprachtools.Translate("Ansprechpartner"));

		private PostAdresstyp(int val, string name)	: base(val, name)
		{
			table[val] = this;
		}

		/// <summary>
		/// Returns null for any value outside 0 to 5.
		/// </summary>
		public static PostAdresstyp GetByID(int val)
		{
			return table[val] as PostAdresstyp;
		}
		

		public static PostAdresstyp[] GetValues()
		{
			return table.Values.OfType<PostAdresstyp>().ToArray();
		}
    }

    /// <summary>
    /// Art der Brieftsellung.
    /// </summary>
    public class Posttyp : EnumWrapper
	{
		private static Hashtable table = new Hashtable();

		/// <summary>
		/// Both the name and the abbreviation go through Sprachtools.Translate.
		/// </summary>
		public static Posttyp Posteingang	= new Posttyp( 0, Sprachtools.Translate("Posteingang"), Sprachtools.Translate("PE"));
		public static Posttyp Postausgang	= new Posttyp( 1, Sprachtools.Translate("Postausgang"), Sprachtools.Translate("PA"));

		private string abkürzung;
		public string Abkürzung
		{
			get { return this.abkürzung; }
		}

		private Posttyp(int val, string name, string abkürzung)	: base(val, name)
		{
			table[val] = this;
			this.abkürzung = abkürzung;
		}

		public static Posttyp GetByID(int val)
		{
			return table[val] as Posttyp;
		}
		

		public static Posttyp[] GetValues()
		{
			return table.Values.OfType<Posttyp>().ToArray();
		}
    }
}
