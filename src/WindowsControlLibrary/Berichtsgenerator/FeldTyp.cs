/*
 * Defines a closed, enum-like set of report field types on top of EnumWrapper, each a static
 * instance pairing a numeric ID with a display name translated through Sprachtools when the class
 * is initialized. IDs are grouped into bands: plain value types 0–5, their free-field variants
 * 11–15, an unknown marker at 99, object references 100–499, object lists 500–999,
 * enumeration-valued fields 1000–1999 and a BLOB type at 2000. The public Min/Max integers mark
 * these band limits so callers can classify an ID by its range. GetByID and GetValues resolve IDs
 * and list instances through the base class lookups.
 */
using DatabaseLibrary.Base;
using System;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Berichtsgenerator
{
    public class FeldTyp : EnumWrapper
    {
        /// <summary>
        /// Private, so the static fields below are the only instances the class itself creates; the
        /// ID and name are handed straight to EnumWrapper.
        /// </summary>
        private FeldTyp(int id, string bez) : base(id, bez) { 
        }

        /// <summary>
        /// Asks the base lookup for the ID and throws a translated FenvitoIllegalOperationException
        /// instead of returning null; for example 5 yields Integer, while 6, which no field uses,
        /// throws. The lookup runs a second time to fetch the value that is returned.
        /// </summary>
        public static FeldTyp GetByID(int val)
        {
            if (GetByID(typeof(FeldTyp), val) == null)
            {
                throw new FenvitoIllegalOperationException(Sprachtools.Translate("FeldTyp nicht gefunden"));
            }
            return (FeldTyp)GetByID(typeof(FeldTyp), val);
        }

        /// <summary>
        /// Casts the base result for this type straight to a FeldTyp array, so it depends on the
        /// base returning an array of that element type.
        /// </summary>
        public static FeldTyp[] GetValues()
        {
            return (FeldTyp[])(EnumWrapper.GetValues(typeof(FeldTyp)));
        }

        /// <summary>
        /// Kein (0) sits below every data type and is a separate value from Unbekannt (99).
        /// </summary>
        public static readonly FeldTyp Kein = new FeldTyp(0, Sprachtools.Translate("Kein"));

        /// <summary>
        /// The basic value types use IDs 1 to 5; each Ex variant further down adds 10 to its
        /// counterpart, e.g. String 1 and StringEx 11.
        /// </summary>
        public static readonly FeldTyp String = new FeldTyp(1, Sprachtools.Translate("Text"));
        public static readonly FeldTyp Decimal = new FeldTyp(2, Sprachtools.Translate("Numerisch"));
        public static readonly FeldTyp Datum = new FeldTyp(3, Sprachtools.Translate("Datum"));
        public static readonly FeldTyp Boolean = new FeldTyp(4, Sprachtools.Translate("Ja/Nein"));
        public static readonly FeldTyp Integer = new FeldTyp(5, Sprachtools.Translate("Ganzzahl"));
        // neue Datentypen freie Felder
        public static readonly FeldTyp StringEx = new FeldTyp(11, Sprachtools.Translate("Text"));
        /// <summary>
        /// The Ex types reuse the display texts of the basic types, so pairs such as Decimal and
        /// DecimalEx show the same name and can only be told apart by ID.
        /// </summary>
        public static readonly FeldTyp DecimalEx = new FeldTyp(12, Sprachtools.Translate("Numerisch"));
        public static readonly FeldTyp DatumEx = new FeldTyp(13, Sprachtools.Translate("Datum"));
        public static readonly FeldTyp BooleanEx = new FeldTyp(14, Sprachtools.Translate("Ja/Nein"));
        public static readonly FeldTyp IntegerEx = new FeldTyp(15, Sprachtools.Translate("Ganzzahl"));

        public static readonly FeldTyp Unbekannt = new FeldTyp(99, Sprachtools.Translate("Unbekannt"));

        /// <summary>
        /// Object reference types run from here up to MaxObjectType (499); only 100 to 116 are
        /// used, leaving the rest of the band free.
        /// </summary>
        public static int MinObjectType = 100;

        public static readonly FeldTyp Artikel = new FeldTyp(100, Sprachtools.Translate("Artikel"));
        public static readonly FeldTyp Geschäftspartner = new FeldTyp(101, Sprachtools.Translate("Geschäftspartner"));
        public static readonly FeldTyp Kategorie = new FeldTyp(102, Sprachtools.Translate("Kategorie"));
        public static readonly FeldTyp Benutzer = new FeldTyp(103, Sprachtools.Translate("Benutzer"));
        public static readonly FeldTyp Vertreter = new FeldTyp(104, Sprachtools.Translate("Vertreter"));
        public static readonly FeldTyp Kostenstelle = new FeldTyp(105, Sprachtools.Translate("Kostenstelle"));
        public static readonly FeldTyp Kostenträger = new FeldTyp(106, Sprachtools.Translate("Kostenträger"));
        public static readonly FeldTyp Fibukonto = new FeldTyp(107, Sprachtools.Translate("Fibukonto"));
        public static readonly FeldTyp Steuerschlüssel = new FeldTyp(108, Sprachtools.Translate("Steuerschlüssel"));
        public static readonly FeldTyp Projekt = new FeldTyp(109, Sprachtools.Translate("Projekt"));
        public static readonly FeldTyp Personal = new FeldTyp(110, Sprachtools.Translate("Personal"));
        public static readonly FeldTyp Lagerbereich = new FeldTyp(111, Sprachtools.Translate("Lagerbereich"));
        public static readonly FeldTyp Anschrift = new FeldTyp(112, Sprachtools.Translate("Anschrift"));
        public static readonly FeldTyp Beleg = new FeldTyp(113, Sprachtools.Translate("Beleg"));
        public static readonly FeldTyp Land = new FeldTyp(114, Sprachtools.Translate("Land"));
        public static readonly FeldTyp LieferantenArtikel = new FeldTyp(115, Sprachtools.Translate("Lieferantenartikel"));
        public static readonly FeldTyp Verkaufsgebiet = new FeldTyp(116, Sprachtools.Translate("Verkaufsgebiet"));
        public static int MaxObjectType = 499;

        /// <summary>
        /// List-of-object types span 500 up to MaxObjectListType (999); Kontaktart is the only one
        /// defined.
        /// </summary>
        public static int MinObjectListType = 500;
        public static readonly FeldTyp Kontaktart = new FeldTyp(500, Sprachtools.Translate("Kontaktart"));

        public static int MaxObjectListType = 999;

        /// <summary>
        /// Enumeration-valued field types span 1000 up to MaxEnumType (1999); 1000 to 1015 are in
        /// use.
        /// </summary>
        public static int MinEnumType = 1000;

        public static readonly FeldTyp GeschäftspartnerTyp = new FeldTyp(1000, Sprachtools.Translate("Geschäftspartnertyp"));
        public static readonly FeldTyp GeschäftspartnerStatus = new FeldTyp(1001, Sprachtools.Translate("Geschäftspartnerstatus"));
        public static readonly FeldTyp LieferantenTyp = new FeldTyp(1002, Sprachtools.Translate("Lieferantentyp"));
        public static readonly FeldTyp Zahlungsart = new FeldTyp(1003, Sprachtools.Translate("Zahlungsart"));
        public static readonly FeldTyp Mehrwertsteuerberechnungsart = new FeldTyp(1004, Sprachtools.Translate("Mehrwertsteuerberechnungsart"));
        public static readonly FeldTyp Belegtyp = new FeldTyp(1005, Sprachtools.Translate("Belegtyp"));
        public static readonly FeldTyp BruttoNetto = new FeldTyp(1006, Sprachtools.Translate("Brutto/Netto"));
        public static readonly FeldTyp SerienNrVerw = new FeldTyp(1007, Sprachtools.Translate("Seriennummern"));
        public static readonly FeldTyp ChargenNrVerw = new FeldTyp(1008, Sprachtools.Translate("Chargennummern"));
        public static readonly FeldTyp ArtikelTyp = new FeldTyp(1009, Sprachtools.Translate("Artikeltyp"));
        public static readonly FeldTyp BuchungsperiodenStatus = new FeldTyp(1010, Sprachtools.Translate("BuchungsperiodenStatus"));
        public static readonly FeldTyp TeilnehmerTyp = new FeldTyp(1011, Sprachtools.Translate("TeilnehmerTyp"));
        public static readonly FeldTyp EKPSchema = new FeldTyp(1012, Sprachtools.Translate("EKP Schema"));
        public static readonly FeldTyp NiederlassungTyp = new FeldTyp(1013, Sprachtools.Translate("NiederlassungTyp"));
        public static readonly FeldTyp FertigungsauftragStatus = new FeldTyp(1014, Sprachtools.Translate("Fertigungsauftragstatus"));
        public static readonly FeldTyp FertigungsauftragPositionstyp = new FeldTyp(1015, Sprachtools.Translate("Fertigungsauftragpositionstyp"));

        public static int MaxEnumType = 1999;

        /// <summary>
        /// Blob at 2000 lies above every Min/Max band, so a range check against those bounds places
        /// it in none of them.
        /// </summary>
        public static readonly FeldTyp Blob = new FeldTyp(2000, Sprachtools.Translate("BLOB"));
    }
}
