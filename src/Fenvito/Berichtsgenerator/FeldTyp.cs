/*
 * Defines a closed set of field types as static FeldTyp instances, each with a numeric ID and a
 * German display label, and finds them by ID through the EnumWrapper base class given
 * typeof(FeldTyp). IDs fall into bands: 0 to 99 for none, scalar and unknown types, 100 to 499 for
 * references, 500 to 999 for reference lists, 1000 to 1999 for enumerations, and 2000 for binary
 * data. The public Min/Max fields mark the limits of the middle bands, so callers can classify a
 * type by comparing its ID.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using DatabaseLibrary;
using WindowsControlLibrary;
using FenvitoBase.Globalization;

namespace Fenvito.Berichtsgenerator
{
    public class FeldTyp : WindowsControlLibrary.EnumWrapper
    {
        /// <summary>
        /// Turns a failed base lookup into a FenvitoIllegalOperationException with a translated
        /// message instead of returning null, so callers get either a FeldTyp or an exception. IDs
        /// have gaps; for example, no field below is declared with 6 to 10 or with 117 to 499.
        /// </summary>
        public static FeldTyp GetByID(int val)
        {
            if (WindowsControlLibrary.EnumWrapper.GetByID(typeof(FeldTyp), val) == null)
            {
                throw new DatabaseLibrary.Base.FenvitoIllegalOperationException(global::Fenvito.Globalization.Sprachtools.Translate("FeldTyp nicht gefunden"));
            }
            // Repeats the base lookup that the check above already made, then casts its result.
            return (FeldTyp)WindowsControlLibrary.EnumWrapper.GetByID(typeof(FeldTyp), val);
        }

        public static FeldTyp[] GetValues()
        {
            return (FeldTyp[])WindowsControlLibrary.EnumWrapper.GetValues(typeof(FeldTyp));
        }

        /// <summary>
        /// Private, so the static readonly fields below are the only instances; each passes its ID
        /// and display label to the base class.
        /// </summary>
        private FeldTyp(int id, string bez) : base(id, bez) 
        { 
        }
        
        public static readonly FeldTyp Kein = new FeldTyp(0, "Kein");

        //Skalare
        public static readonly FeldTyp String = new FeldTyp(1, "Text");
        public static readonly FeldTyp Decimal = new FeldTyp(2, "Numerisch");
        public static readonly FeldTyp Datum = new FeldTyp(3, "Datum");
        public static readonly FeldTyp Boolean = new FeldTyp(4, "Ja/Nein");
        public static readonly FeldTyp Integer = new FeldTyp(5, "Ganzzahl");
        /// <summary>
        /// IDs 11 to 15 reuse the labels of IDs 1 to 5, so two entries can show the same text while
        /// GetByID still tells them apart by ID.
        /// </summary>
        public static readonly FeldTyp StringEx = new FeldTyp(11, "Text");
        public static readonly FeldTyp DecimalEx = new FeldTyp(12, "Numerisch");
        public static readonly FeldTyp DatumEx = new FeldTyp(13, "Datum");
        public static readonly FeldTyp BooleanEx = new FeldTyp(14, "Ja/Nein");
        public static readonly FeldTyp IntegerEx = new FeldTyp(15, "Ganzzahl");
        /// <summary>
        /// 99 is the top of the 0 to 99 band and lies just below MinObjectType.
        /// </summary>
        public static readonly FeldTyp Unbekannt = new FeldTyp(99, "Unbekannt");

        //Verweise
        public static int MinObjectType = 100;
        public static readonly FeldTyp Artikel = new FeldTyp(100, "Artikel");
        public static readonly FeldTyp Geschäftspartner = new FeldTyp(101, "Geschäftspartner");
        public static readonly FeldTyp Kategorie = new FeldTyp(102, "Kategorie");
        public static readonly FeldTyp Benutzer = new FeldTyp(103, "Benutzer");
        public static readonly FeldTyp Vertreter = new FeldTyp(104, "Vertreter");
        public static readonly FeldTyp Kostenstelle = new FeldTyp(105, "Kostenstelle");
        public static readonly FeldTyp Kostenträger = new FeldTyp(106, "Kostenträger");
        public static readonly FeldTyp Fibukonto = new FeldTyp(107, "Fibukonto");
        public static readonly FeldTyp Steuerschlüssel = new FeldTyp(108, "Steuerschlüssel");
        public static readonly FeldTyp Projekt = new FeldTyp(109, "Projekt");
        public static readonly FeldTyp Personal = new FeldTyp(110, "Personal");
        public static readonly FeldTyp Lagerbereich = new FeldTyp(111, "Lagerbereich");
        public static readonly FeldTyp Anschrift = new FeldTyp(112, "Anschrift");
        public static readonly FeldTyp Beleg = new FeldTyp(113, "Beleg");
        public static readonly FeldTyp Land = new FeldTyp(114, "Land");
        public static readonly FeldTyp LieferantenArtikel = new FeldTyp(115, "Lieferantenartikel");
        public static readonly FeldTyp Verkaufsgebiet = new FeldTyp(116, "Verkaufsgebiet");
        /// <summary>
        /// Upper limit of the reference band that starts at MinObjectType; only IDs 100 to 116 are
        /// declared inside it.
        /// </summary>
        public static int MaxObjectType = 499;

        // Listen von Verweisen
        public static int MinObjectListType = 500;
        public static readonly FeldTyp Kontaktart = new FeldTyp(500, "Kontaktart");
        /// <summary>
        /// Kontaktart (500) is the only value declared between MinObjectListType and this limit.
        /// </summary>
        public static int MaxObjectListType = 999;
        
        // Enumerationen
        public static int MinEnumType = 1000;
        public static readonly FeldTyp GeschäftspartnerTyp = new FeldTyp(1000, "Geschäftspartnertyp");
        public static readonly FeldTyp GeschäftspartnerStatus = new FeldTyp(1001, "Geschäftspartnerstatus");
        public static readonly FeldTyp LieferantenTyp = new FeldTyp(1002, "Lieferantentyp");
        public static readonly FeldTyp Zahlungsart = new FeldTyp(1003, "Zahlungsart");
        public static readonly FeldTyp Mehrwertsteuerberechnungsart = new FeldTyp(1004, "Mehrwertsteuerberechnungsart");
        public static readonly FeldTyp Belegtyp = new FeldTyp(1005, "Belegtyp");
        public static readonly FeldTyp BruttoNetto = new FeldTyp(1006, "Brutto/Netto");
        public static readonly FeldTyp SerienNrVerw = new FeldTyp(1007, "Seriennummern");
        public static readonly FeldTyp ChargenNrVerw = new FeldTyp(1008, "Chargennummern");
        public static readonly FeldTyp ArtikelTyp = new FeldTyp(1009, "Artikeltyp");
        public static readonly FeldTyp BuchungsperiodenStatus = new FeldTyp(1010, "BuchungsperiodenStatus");
        public static readonly FeldTyp TeilnehmerTyp = new FeldTyp(1011, "TeilnehmerTyp");

        /// <summary>
        /// Blob (2000) lies above this limit, so it falls outside every Min/Max band declared here.
        /// </summary>
        public static int MaxEnumType = 1999;

        // Daten
        public static readonly FeldTyp Blob = new FeldTyp(2000, "BLOB");
    }
}
