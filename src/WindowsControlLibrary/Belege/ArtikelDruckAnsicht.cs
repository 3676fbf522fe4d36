/*
 * Defines article print options as single-bit values in an enum-like class, so a document
 * position's print settings can be held in one integer and tested bit by bit. Implicit conversions
 * to and from int let instances be combined with ordinary bitwise operators, and any int comes
 * back as an instance labelled "combined". A few options change their label with the document
 * type. The relabelling helpers either translate that label or build a fresh instance with the
 * same ID and the new label.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
    public class ArtikelDruckAnsicht : EnumWrapper
    {
        /// <summary>
        /// The two-argument form passes autoAdd true and is used by every predefined static value
        /// below. Combined and relabelled instances go through the three-argument form with false,
        /// so they are not added the way the predefined values are.
        /// </summary>
        private ArtikelDruckAnsicht(int id, string bez) : this(id, bez, true) { }
        private ArtikelDruckAnsicht(int id, string bez, bool autoAdd) : base(id, bez, autoAdd) { }

        /// <summary>
        /// A plain integer bit, not an instance, placed above all option bits so it can share an
        /// int with them without overlap.
        /// </summary>
        public const int DruckflagsInPosÜbertragungAusstehend = 0x40000000;
        /// <summary>
        /// Each option owns a single bit, and together they cover bits 0x01 through 0x1000000
        /// exactly once, though not in numeric order. Labels are translated once, when the static
        /// fields initialise.
        /// </summary>
        public static readonly ArtikelDruckAnsicht Kurztext = new ArtikelDruckAnsicht(0x01, "Kurztext".Translate());
        public static readonly ArtikelDruckAnsicht Langtext = new ArtikelDruckAnsicht(0x02, "Langtext".Translate());
        public static readonly ArtikelDruckAnsicht Bild = new ArtikelDruckAnsicht(0x04, "Bild".Translate());
        public static readonly ArtikelDruckAnsicht Bezeichnung2 = new ArtikelDruckAnsicht(0x08, "Bezeichnung 2".Translate());
        public static readonly ArtikelDruckAnsicht DruckUnterdrücken = new ArtikelDruckAnsicht(0x10, "Unterdrücken".Translate());
        public static readonly ArtikelDruckAnsicht Artikelnummer = new ArtikelDruckAnsicht(0x20, "Artikelnummer".Translate());
        public static readonly ArtikelDruckAnsicht Artikelnummer2 = new ArtikelDruckAnsicht(0x10000, "Artikelnummer 2".Translate());
        public static readonly ArtikelDruckAnsicht Bestellnummer = new ArtikelDruckAnsicht(0x100, "Bestellnummer Art.".Translate());
        public static readonly ArtikelDruckAnsicht QuellzeileBD = new ArtikelDruckAnsicht(0x80, "Quellzeile + BD".Translate());
        public static readonly ArtikelDruckAnsicht Kundenposition = new ArtikelDruckAnsicht(0x200, "Kundenauftrag".Translate());
        public static readonly ArtikelDruckAnsicht Fälligkeitsdatum = new ArtikelDruckAnsicht(0x400, "Fällig am".Translate());
        public static readonly ArtikelDruckAnsicht Fälligkeitsdatum2 = new ArtikelDruckAnsicht(0x8000, "Fälligkeitsdatum2".Translate());
        public static readonly ArtikelDruckAnsicht Zusammenhalten = new ArtikelDruckAnsicht(0x40, "Zusammenhalten".Translate());
        public static readonly ArtikelDruckAnsicht Projekt = new ArtikelDruckAnsicht(0x800, "Projekt".Translate());
        public static readonly ArtikelDruckAnsicht Objekt = new ArtikelDruckAnsicht(0x1000, "Objektbez.".Translate());
        public static readonly ArtikelDruckAnsicht Lieferanschrift = new ArtikelDruckAnsicht(0x2000, "Lieferanschrift".Translate());
        public static readonly ArtikelDruckAnsicht Versand = new ArtikelDruckAnsicht(0x80000, "Versand".Translate());
        public static readonly ArtikelDruckAnsicht Seriennummern = new ArtikelDruckAnsicht(0x4000, "S/N+C/N+Z/N".Translate());
        public static readonly ArtikelDruckAnsicht Zeichnungsnummer = new ArtikelDruckAnsicht(0x20000, "Stamm-Z/N".Translate());
        public static readonly ArtikelDruckAnsicht ZugeordneterGeschäftspartner = new ArtikelDruckAnsicht(0x40000, "Geschäftspartner".Translate());
        public static readonly ArtikelDruckAnsicht Angebotsnummer = new ArtikelDruckAnsicht(0x100000, "Angebotsnr.".Translate());
        public static readonly ArtikelDruckAnsicht Teillieferung = new ArtikelDruckAnsicht(0x0200000, "Teillieferung".Translate());
        public static readonly ArtikelDruckAnsicht Kundenartikelnummer = new ArtikelDruckAnsicht(0x0400000, "Kunden Art. Nr.".Translate());
        public static readonly ArtikelDruckAnsicht QuellzeileLT = new ArtikelDruckAnsicht(0x0800000, "Quellzeile + LT".Translate());
        public static readonly ArtikelDruckAnsicht Positionsgewicht = new ArtikelDruckAnsicht(0x1000000, "Gewicht".Translate());

        /// <summary>
        /// Both operands convert to int through the implicit operator. A combined value of 0x03
        /// (Kurztext and Langtext) gives 0x03 &amp; 0x02 = 0x02, so true, and 0x03 &amp; 0x04 = 0,
        /// so false. A null argument converts to 0 and yields false.
        /// </summary>
        public bool IsFlagSet(ArtikelDruckAnsicht artikelDruckAnsicht)
        {
            return (this & artikelDruckAnsicht) != 0;
        }

        /// <summary>
        /// Hides the base lookup and casts its result to this type.
        /// </summary>
        public new static ArtikelDruckAnsicht GetByID(int val)
        {
            return (ArtikelDruckAnsicht)EnumWrapper.GetByID(typeof(ArtikelDruckAnsicht), val);
        }

        /// <summary>
        /// Hides the base list and casts the returned array to this type.
        /// </summary>
        public new static ArtikelDruckAnsicht[] GetValues()
        {
            return (ArtikelDruckAnsicht[])EnumWrapper.GetValues(typeof(ArtikelDruckAnsicht));
        }

        public static implicit operator int(ArtikelDruckAnsicht a)
        {
            // Null converts to 0, so combining with a missing value adds no bits.
            if ((EnumWrapper)a == null) return 0;
            return a.ID;
        }
        /// <summary>
        /// Any int becomes a new instance labelled "combined" rather than being looked up among the
        /// predefined values. For example, Kurztext | Bild gives 0x05.
        /// </summary>
        public static implicit operator ArtikelDruckAnsicht(int a)
        {
            return new ArtikelDruckAnsicht(a, "combined", false);
        }

        /// <summary>
        /// Returns null when the option has no label for this document type, for example
        /// Fälligkeitsdatum2 on a type outside its switch. Otherwise it returns a new instance with
        /// the original ID and the adapted label, so bit tests behave as they do for the original.
        /// </summary>
        public static ArtikelDruckAnsicht ArtikelDruckAnsichtMitBelegSpezifischeBezeichnung(
            ArtikelDruckAnsicht original,
            BelegTyp belegtyp)
        {
            string bez = original.BelegSpezifischeBezeichnungIntern(belegtyp);
            return bez == null ? null : new ArtikelDruckAnsicht(original.ID, bez, false);
        }

        public string BelegSpezifischeBezeichnung(BelegTyp belegTyp)
        {
            // Uses the same label choice, then passes it through Sprachtools.TranslateVar. A null
            // label is returned as null.
            string bez = BelegSpezifischeBezeichnungIntern(belegTyp);
            return bez == null ? null : Sprachtools.TranslateVar(bez);
        }

        /// <summary>
        /// Checks the options one by one and returns at the first match. Any option without a
        /// special case falls through to the base label.
        /// </summary>
        private string BelegSpezifischeBezeichnungIntern(BelegTyp belegTyp)
        {
            // Fälligkeitsdatum
            if (this == Fälligkeitsdatum)
            {
                // For Angebot and Preisanfrage the due date reads as a validity date, and for all
                // other types as a delivery date.
                if (belegTyp == BelegTyp.Angebot || belegTyp == BelegTyp.Preisanfrage)
                {
                    return "Gültig bis".Translate();
                }
                else
                {
                    return "Liefertermin".Translate();
                }
            }
            // Fälligkeitsdatum2
            if (this == Fälligkeitsdatum2)
            {
                // Types not listed return null, so the second date has no label on those
                // documents.
                switch (belegTyp)
                {
                    case BelegTyp.Preisanfrage:
                    case BelegTyp.Angebot:
                        return "Liefertermin".Translate();
                    case BelegTyp.Auftrag:
                    case BelegTyp.Bestellung:
                    case BelegTyp.RückgabeauftragFB:
                    case BelegTyp.RücknahmeauftragFB:
                        return "bestätigt zum".Translate();
                    case BelegTyp.AbrufAuftrag:
                    case BelegTyp.AbrufBestellung:
                        return "Ablaufdatum".Translate();
                    default:
                        return null;
                }
            }
            // Zugeordneter Geschäftspartner
            if (this == ZugeordneterGeschäftspartner)
            {
                // Where IsEinkaufbeleg is false the partner reads "Bestellen bei", and on
                // purchasing documents it reads "Für Kunde".
                if (!BelegTypen.IsEinkaufbeleg(belegTyp))
                {
                    return "Bestellen bei".Translate();
                }
                else
                {
                    return "Für Kunde".Translate();
                }
            }
            // Angebotsnummer
            if (this == Angebotsnummer)
            {
                // Uses the same purchasing split as the partner label, with the two number labels
                // swapped by side.
                if (!BelegTypen.IsEinkaufbeleg(belegTyp))
                {
                    return "Anfragenr.".Translate();
                }
                else
                {
                    return "Angebotsnr.".Translate();
                }
            }
            // Adresse
            if (ID == Lieferanschrift)
            {
                // From here on the checks compare the numeric ID with the option's int value, so
                // any instance carrying exactly that bit value matches. Return and take-back
                // document types show this address as the sender.
                if (belegTyp == BelegTyp.Warenrückgabe || belegTyp == BelegTyp.Warenrücknahme ||
                    belegTyp == BelegTyp.RückgabeauftragHB || belegTyp == BelegTyp.RückgabeauftragFB ||
                    belegTyp == BelegTyp.RücknahmeauftragHB || belegTyp == BelegTyp.RücknahmeauftragFB)
                {
                    return "Absender".Translate();
                }
                else
                {
                    return "Lieferanschrift".Translate();
                }
            }
            // Kundenauftragnummer
            if (ID == Kundenposition)
            {
                // Only Bestellung and Beistelllieferschein show this reference as the supplier's.
                if (belegTyp == BelegTyp.Bestellung || belegTyp == BelegTyp.Beistelllieferschein)
                {
                    return "Ref. Lieferant".Translate();
                }
                else
                {
                    return "Kundenauftrag".Translate();
                }
            }

            // Kundenartikelnummer
            if (ID == Kundenartikelnummer)
            {
                // Purchasing documents get null, so the customer article number has no label
                // there.
                return BelegTypen.IsEinkaufbeleg(belegTyp)
                    ? null
                    : "Kunden Art. Nr.".Translate();
            }

            // Fallback for every option without a document-specific rule.
            return BezeichnungIntern;
        }
    }
}
