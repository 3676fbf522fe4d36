/*
 * Defines three enum-like classes for production orders on top of EnumWrapper: order status,
 * position type and order kind. Each member is a static instance built from an integer value and a
 * label passed through Sprachtools.Translate. Position types and order kinds also carry a short
 * code from Sprachtools.TranslateDom in the PPS domain. Lookup by value and the full member list
 * are delegated to EnumWrapper.GetValues and EnumWrapper.GetByID with the concrete type.
 * FAPositionsTyp additionally maps structure resource types onto position types.
 */
using System;
using System.Windows.Forms;

namespace WindowsControlLibrary.Interfaces
{
	using WindowsControlLibrary.DataTools;
	using WindowsControlLibrary.Benutzerverwaltung;

	using WindowsControlLibrary.Strukturen;
	using WindowsControlLibrary.Validations;
	using WindowsControlLibrary.Datagroup;
	using WindowsControlLibrary.Base;
    using WindowsControlLibrary.Globalization;

    /// <summary>
    /// Beschreibt alle Auftragsstatusauprägungen eines Fertigungsauftrages.
    /// </summary>
    public class FertigungsauftragStatus : EnumWrapper
	{
		public FertigungsauftragStatus(int val, string bez) : base (val, bez) { }

		/// <summary>
		/// Gibt alle unterstützten FertigungsauftragStatus-Objekte als Array zurück.
		/// </summary>
		public new static FertigungsauftragStatus[] GetValues() { return (FertigungsauftragStatus[])EnumWrapper.GetValues(typeof(FertigungsauftragStatus)); }

		/// <summary>
		/// Gibt den entsprechenden FertigungsauftragStatus-Wert eines Wertes zurück.
		/// </summary>
		public static FertigungsauftragStatus GetByID(int val) { return (FertigungsauftragStatus)EnumWrapper.GetByID(typeof(FertigungsauftragStatus), val); }

        /// <summary>
        /// The values are not contiguous: no status carries 4, so the integer passed to GetByID,
        /// not the position in this list, selects a status.
        /// </summary>
        public static FertigungsauftragStatus Erstellt		= new FertigungsauftragStatus(0, Sprachtools.Translate("Erstellt"));
        public static FertigungsauftragStatus Terminiert	= new FertigungsauftragStatus(1, Sprachtools.Translate("Terminiert"));
        public static FertigungsauftragStatus Disponiert	= new FertigungsauftragStatus(2, Sprachtools.Translate("Disponiert"));
        public static FertigungsauftragStatus Eingesteuert	= new FertigungsauftragStatus(3, Sprachtools.Translate("Eingesteuert"));
        public static FertigungsauftragStatus Ausgesteuert	= new FertigungsauftragStatus(5, Sprachtools.Translate("Ausgesteuert"));
        public static FertigungsauftragStatus Abgeschlossen	= new FertigungsauftragStatus(6, Sprachtools.Translate("Abgeschlossen"));
    }

    /// <summary>
    /// Beschreibt alle Positionstypen, die im Zuge eines Fertigungsauftrages verschiedene Tabellen repräsentieren.
    /// </summary>
    public class FAPositionsTyp : EnumWrapper
	{
		/// <summary>
		/// When no abbreviation is given, Kürzel falls back to the translated label. For example,
		/// Material ends up with Kürzel equal to its translated "Material".
		/// </summary>
		private FAPositionsTyp(int val, string bez, string kürzel = null) : base(val, bez)
		{
            Kürzel = kürzel ?? bez;
        }
        public string Kürzel { get; }
        public static FAPositionsTyp[] GetValues() { return (FAPositionsTyp[])EnumWrapper.GetValues(typeof(FAPositionsTyp)); }
        public static FAPositionsTyp GetByID(int val) { return (FAPositionsTyp)EnumWrapper.GetByID(typeof(FAPositionsTyp), val); }

        /// <summary>
        /// Values run from 0 to 13 with 7 unused. Only the resource-like types get a PPS-domain
        /// abbreviation; the others pass null and fall back to their label.
        /// </summary>
        public static FAPositionsTyp Unbekannt      = new FAPositionsTyp(  0, Sprachtools.Translate("Unbekannt"), null);
        public static FAPositionsTyp Arbeitsgang    = new FAPositionsTyp(  1, Sprachtools.Translate("Arbeitsgang"), Sprachtools.TranslateDom(Domain.PPS, "AG"));
        public static FAPositionsTyp Technologie    = new FAPositionsTyp(  2, Sprachtools.Translate("Technologie"), Sprachtools.TranslateDom(Domain.PPS, "TN"));
        public static FAPositionsTyp Maschine       = new FAPositionsTyp(  3, Sprachtools.Translate("Maschine"), Sprachtools.TranslateDom(Domain.PPS, "MS"));
        /// <summary>
        /// FromStrukturTyp maps StrukturTyp.Arbeitskraft onto this member, whose label is
        /// "Arbeitskraft".
        /// </summary>
        public static FAPositionsTyp Mitarbeiter    = new FAPositionsTyp(  4, Sprachtools.Translate("Arbeitskraft"), Sprachtools.TranslateDom(Domain.PPS, "AK"));
        public static FAPositionsTyp Werkzeuge      = new FAPositionsTyp(  5, Sprachtools.Translate("Werkzeug"), Sprachtools.TranslateDom(Domain.PPS, "WZ"));
        public static FAPositionsTyp Material       = new FAPositionsTyp(  6, Sprachtools.Translate("Material"), null);
        public static FAPositionsTyp Fremdleistung  = new FAPositionsTyp(  8, Sprachtools.Translate("Fremdleistung"), null);
        public static FAPositionsTyp Meilenstein    = new FAPositionsTyp(  9, Sprachtools.Translate("Meilenstein"), null);
        public static FAPositionsTyp Textzeile      = new FAPositionsTyp( 10, Sprachtools.Translate("Textzeile"), null);
        public static FAPositionsTyp LohnPool       = new FAPositionsTyp( 11, Sprachtools.Translate("Arbeitskraftpool"), Sprachtools.TranslateDom(Domain.PPS, "AKP"));
        public static FAPositionsTyp MaschPool      = new FAPositionsTyp( 12, Sprachtools.Translate("Maschinenpool"), Sprachtools.TranslateDom(Domain.PPS, "MSP"));
        public static FAPositionsTyp Arbeitskraftgruppe      = new FAPositionsTyp( 13, Sprachtools.Translate("Arbeitskraftgruppe"), Sprachtools.TranslateDom(Domain.PPS, "AKG"));

        /// <summary>
        /// Konvertiert einen Strukturtyp in den entsprechenden Fertigungsauftragspositionstyp.
        /// </summary>
        public static FAPositionsTyp FromStrukturTyp(StrukturTyp strukturTyp)
        {
            // Checks the six resource kinds one by one and returns the matching position type. For
            // example, StrukturTyp.Arbeitskraftpool yields LohnPool. Any other structure type
            // falls through to the throw at the end.
            if(strukturTyp == StrukturTyp.Maschine)
                return Interfaces.FAPositionsTyp.Maschine;
            if(strukturTyp == StrukturTyp.Arbeitskraft)
                return Interfaces.FAPositionsTyp.Mitarbeiter;
            if(strukturTyp == StrukturTyp.Arbeitskraftpool)
                return Interfaces.FAPositionsTyp.LohnPool;
            if(strukturTyp == StrukturTyp.Maschinenpool)
                return Interfaces.FAPositionsTyp.MaschPool;
            if(strukturTyp == StrukturTyp.Werkzeuge)
                return Interfaces.FAPositionsTyp.Werkzeuge;
            if(strukturTyp == StrukturTyp.Arbeitskraftgruppe)
                return Interfaces.FAPositionsTyp.Arbeitskraftgruppe;
            // A non-resource structure type gets a translated ApplicationException rather than
            // Unbekannt.
            throw new System.ApplicationException(Sprachtools.Translate("Unbekannter Ressourcentyp!"));
        }
    }

    /// <summary>
    /// Beschreibt alle Auftragsarten eines Fertigungsauftrages.
    /// </summary>
    public class FertigungsauftragArt : EnumWrapper
    {
        private string kürzel;
        public string Kürzel { get => kürzel; }

        /// <summary>
        /// Unlike FAPositionsTyp, no fallback is applied here, so Kürzel is exactly the value
        /// passed in, null included.
        /// </summary>
        public FertigungsauftragArt(int val, string bez, string kürzel) : base (val, bez)
        {
            this.kürzel = kürzel;
        }
        /// <summary>
        /// Gibt alle unterstützten FertigungsauftragArt-Objekte als Array zurück.
        /// </summary>
        public new static FertigungsauftragArt[] GetValues() { return (FertigungsauftragArt[])EnumWrapper.GetValues(typeof(FertigungsauftragArt)); }

        /// <summary>
        /// Gibt den entsprechenden FertigungsauftragArt-Wert eines Wertes zurück.
        /// </summary>
        public static FertigungsauftragArt GetByID(int val) { return (FertigungsauftragArt)EnumWrapper.GetByID(typeof(FertigungsauftragArt), val); }
        /// <summary>
        /// Turns an order-kind integer straight into its abbreviation, so art is expected to be 0,
        /// 1 or 2. For example, 2 selects Unterauftrag and returns its translated "UA" code.
        /// </summary>
        public static string GetAuftragArtKürzel(int art)
        {
            return GetByID(art).Kürzel;
        }

        /// <summary>
        /// LightweightFertigungsauftrag.VolleNummer puts these abbreviations in front of order
        /// numbers.
        /// </summary>
        public static FertigungsauftragArt Kundenauftrag = new FertigungsauftragArt(0, Sprachtools.Translate("Kundenauftrag"), Sprachtools.TranslateDom(Domain.PPS, "FA"));
        public static FertigungsauftragArt Lagerauftrag = new FertigungsauftragArt(1, Sprachtools.Translate("Lagerauftrag"), Sprachtools.TranslateDom(Domain.PPS, "LA"));
        public static FertigungsauftragArt Unterauftrag = new FertigungsauftragArt(2, Sprachtools.Translate("Unterauftrag"), Sprachtools.TranslateDom(Domain.PPS, "UA"));
    }
}
