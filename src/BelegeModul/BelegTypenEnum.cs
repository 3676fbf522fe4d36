/*
 * Wraps each BelegTyp value in a fixed set of static instances that carry a display name, an
 * untranslated plural and a grammatical gender, so that UI text can be built from translated
 * nouns, articles and adjectives. Instances are found by numeric ID through the EnumWrapper base
 * or by the BelegTyp member name. The Einkauf and Verkauf lists are filtered through BelegTypen.
 * Any list can be sorted by the translated plural with a recursive three-way partition that builds
 * new lists instead of sorting in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsControlLibrary ;
using Fenvito.Globalization;

namespace BelegeModul
{
    public class BelegTypenEnum : WindowsControlLibrary.EnumWrapper
    {
        /// <summary>
        /// The plural is translated on every read, so text and sort order follow the language that
        /// is active at the time of the call.
        /// </summary>
        public string Plural
        {
            get { return Sprachtools.Translate(plural); }
        }

        public string EinString
        {
            // Gives the accusative indefinite article for the gender: 'm' gives "einen" (Auftrag),
            // 'f' gives "eine" (Bestellung), and any other char, including 's' (Angebot), gives
            // "ein".
            get
            {
                if (gender == 'm')
                    return Sprachtools.Translate("einen");
                if (gender == 'f')
                    return Sprachtools.Translate("eine");
                return Sprachtools.Translate("ein");
            }
        }

        public string NeuString
        {
            // Gives the adjective form that matches the gender, used the same way as EinString:
            // 'm' gives "neuen", 'f' gives "neue", and anything else gives "neues", e.g. Angebot
            // with 's'.
            get
            {
                if (gender == 'm')
                    return Sprachtools.Translate("neuen");
                if (gender == 'f')
                    return Sprachtools.Translate("neue");
                return Sprachtools.Translate("neues");
            }
        }

        /// <summary>
        /// Wraps BelegTyp.Unknown. GetByBelegtyp returns this instance whenever no name matches.
        /// </summary>
        public static readonly BelegTypenEnum AlleBelege = new BelegTypenEnum(BelegTyp.Unknown, "Unbekannt", "Alle Belege", 'f');

        public static readonly BelegTypenEnum Abrufbestellung = new BelegTypenEnum(BelegTyp.AbrufBestellung, "Abrufbestellung", "Abrufbestellungen", 'f');
        public static readonly BelegTypenEnum Beistelllieferschein = new BelegTypenEnum(BelegTyp.Beistelllieferschein, "Beistelllieferschein", "Beistelllieferscheine", 'm');
        public static readonly BelegTypenEnum Bestellung = new BelegTypenEnum(BelegTyp.Bestellung, "Bestellung", "Bestellungen", 'f');
        /// <summary>
        /// Eingangsgutschrift and Ausgangsgutschrift share the same name and plural, as do the two
        /// Rechnung instances, so only their BelegTyp ID tells them apart.
        /// </summary>
        public static readonly BelegTypenEnum Eingangsgutschrift = new BelegTypenEnum(BelegTyp.GutschriftEK, "Gutschrift", "Gutschriften", 'f');
		public static readonly BelegTypenEnum Eingangsrechnung = new BelegTypenEnum(BelegTyp.Eingangsrechnung, "Rechnung", "Rechnungen", 'f');
        public static readonly BelegTypenEnum Einlagerung = new BelegTypenEnum(BelegTyp.Einlagerung, "Einlagerung", "Einlagerungen", 'f');
        public static readonly BelegTypenEnum Preisanfrage = new BelegTypenEnum(BelegTyp.Preisanfrage, "Preisanfrage", "Preisanfragen", 'f');
        public static readonly BelegTypenEnum Proformarechnung = new BelegTypenEnum(BelegTyp.ProformarechnungEK, "Proformarechnung", "Proformarechnungen", 'f');
        public static readonly BelegTypenEnum Rückgabeauftrag = new BelegTypenEnum(BelegTyp.Rückgabeauftrag, "Rückgabeauftrag", "Rückgabeaufträge", 'm');
        /// <summary>
        /// The field name and the wrapped BelegTyp member differ. GetByBelegtyp matches on the
        /// member name, so "RüstscheinWR" finds this instance and "RüstscheinRA" does not.
        /// </summary>
        public static readonly BelegTypenEnum RüstscheinRA = new BelegTypenEnum(BelegTyp.RüstscheinWR, "Rüstschein WR", "Rüstscheine WR", 'm');
        public static readonly BelegTypenEnum RüstscheinLB = new BelegTypenEnum(BelegTyp.RüstscheinLBS, "Rüstschein LBS", "Rüstscheine LBS", 'm');
        public static readonly BelegTypenEnum Stornobestellung = new BelegTypenEnum(BelegTyp.Stornobestellung, "Stornierung", "Stornierungen", 'f');
        public static readonly BelegTypenEnum VerbrauchsmeldungLBS = new BelegTypenEnum(BelegTyp.VerbrauchsmeldungLBS, "Verbrauchsmeldung", "Verbrauchsmeldungen", 'f');
        public static readonly BelegTypenEnum VorlageBelegEK = new BelegTypenEnum(BelegTyp.VorlageBelegEK, "Vorlagebeleg", "Vorlagebelege", 'm');
        public static readonly BelegTypenEnum Wareneingang = new BelegTypenEnum(BelegTyp.Wareneingang, "Wareneingang", "Wareneingänge", 'm');
        public static readonly BelegTypenEnum Warenrückgabe = new BelegTypenEnum(BelegTyp.Warenrückgabe, "Warenrückgabe", "Warenrückgaben", 'f');

        public static readonly BelegTypenEnum Abrufauftrag = new BelegTypenEnum(BelegTyp.AbrufAuftrag, "Abrufauftrag", "Abrufaufträge", 'm');
        public static readonly BelegTypenEnum Angebot = new BelegTypenEnum(BelegTyp.Angebot, "Angebot", "Angebote", 's');
        public static readonly BelegTypenEnum Auftrag = new BelegTypenEnum(BelegTyp.Auftrag, "Auftrag", "Aufträge", 'm');
        public static readonly BelegTypenEnum Ausgangsgutschrift = new BelegTypenEnum(BelegTyp.GutschriftVK, "Gutschrift", "Gutschriften", 'f');
        public static readonly BelegTypenEnum Ausgangsrechnung = new BelegTypenEnum(BelegTyp.Ausgangsrechnung, "Rechnung", "Rechnungen", 'f');
        public static readonly BelegTypenEnum Beistelleingang = new BelegTypenEnum(BelegTyp.Beistelleingang, "Beistelleingang", "Beistelleingänge", 'm');
        public static readonly BelegTypenEnum EinlagerungKBS = new BelegTypenEnum(BelegTyp.EinlagerungKBS, "Einlagerung BS", "Einlagerungen BS", 'f');
        public static readonly BelegTypenEnum EinlagerungWR=new BelegTypenEnum(BelegTyp.EinlagerungWR, "Einlagerung WR", "Einlagerungen WR", 'f');
        public static readonly BelegTypenEnum Lieferschein = new BelegTypenEnum(BelegTyp.Lieferschein, "Lieferschein", "Lieferscheine", 'm');
        public static readonly BelegTypenEnum Rücknahmeauftrag = new BelegTypenEnum(BelegTyp.Rücknahmeauftrag, "Rücknahmeauftrag", "Rücknahmeaufträge", 'm');
        public static readonly BelegTypenEnum Rüstschein = new BelegTypenEnum(BelegTyp.Rüstschein, "Rüstschein", "Rüstscheine", 'm');
        public static readonly BelegTypenEnum Stornoauftrag = new BelegTypenEnum(BelegTyp.Stornoauftrag, "Stornierung", "Stornierungen", 'm');
        public static readonly BelegTypenEnum VerbrauchsmeldungKBS = new BelegTypenEnum(BelegTyp.VerbrauchsmeldungKBS, "Verbrauchsmeldung", "Verbrauchsmeldungen", 'f');
        public static readonly BelegTypenEnum VorlageBelegVK = new BelegTypenEnum(BelegTyp.VorlageBelegVK, "Vorlagebeleg", "Vorlagebelege", 'm');
        public static readonly BelegTypenEnum VKProformarechnung = new BelegTypenEnum(BelegTyp.ProformarechnungVK, "Proformarechnung", "Proformarechnungen", 'f');
        public static readonly BelegTypenEnum Warenrücknahme = new BelegTypenEnum(BelegTyp.Warenrücknahme, "Warenrücknahme", "Warenrücknahmen", 'f');

        /// <summary>
        /// The constructor always overwrites this default. Any value other than 'm' or 'f' takes
        /// the neuter branch in EinString and NeuString.
        /// </summary>
        private char gender = 'm';//m-maskulin;f-feminin;s-sächlich;
        /// <summary>
        /// Holds the untranslated plural, which is used as the key for Sprachtools.Translate.
        /// </summary>
        private string plural;

        /// <summary>
        /// The private constructor keeps the set of instances fixed to the static fields above. The
        /// BelegTyp is passed to the base as its int ID.
        /// </summary>
        private BelegTypenEnum(BelegTyp typ, string bez, string plural, char gender) : base((int)typ, bez) { this.plural = plural; this.gender = gender; }

        public BelegTyp BelegTyp { get { return (BelegTyp)this.ID; } }
        public static BelegTypenEnum GetByID(BelegTyp typ) { return BelegTypenEnum.GetByID((int)typ); }
        public static BelegTypenEnum GetByID(int val) { return (BelegTypenEnum)WindowsControlLibrary.EnumWrapper.GetByID(typeof(BelegTypenEnum), val); }

        /// <summary>
        /// Does a linear search with an exact, case-sensitive comparison against the BelegTyp
        /// member name. A null or unmatched string returns AlleBelege instead of null.
        /// </summary>
        public static BelegTypenEnum GetByBelegtyp(string Belegtyp)
        {
            foreach (BelegTypenEnum l in BelegTypenEnum.GetValues())
                if (l.BelegTyp.ToString() == Belegtyp)
                    return l;
            return AlleBelege;
        }

        public static BelegTypenEnum[] GetValues() { return (BelegTypenEnum[])WindowsControlLibrary.EnumWrapper.GetValues(typeof(BelegTypenEnum)); }

        /// <summary>
        /// Keeps every wrapped type that BelegTypen.IsEinkaufbeleg accepts, except the ID of
        /// AlleEinkaufsbelege, in the order that GetValues yields them.
        /// </summary>
        public static BelegTypenEnum[] GetEKBelege()
        {
            List<BelegTypenEnum> list = new List<BelegTypenEnum>();
            foreach (BelegTypenEnum l in BelegTypenEnum.GetValues())
                if (BelegTypen.IsEinkaufbeleg(l.BelegTyp) && l.ID != (int)BelegTyp.AlleEinkaufsbelege)
                    list.Add(l);
            return list.ToArray();
        }

        /// <summary>
        /// This is the Verkauf counterpart of GetEKBelege: it keeps types accepted by
        /// IsVerkaufbeleg and excludes AlleVerkaufsbelege.
        /// </summary>
        public static BelegTypenEnum[] GetVKBelege()
        {
            List<BelegTypenEnum> list = new List<BelegTypenEnum>();
            foreach (BelegTypenEnum l in BelegTypenEnum.GetValues())
                if (BelegTypen.IsVerkaufbeleg(l.BelegTyp) && l.ID != (int)BelegTyp.AlleVerkaufsbelege)
                    list.Add(l);
            return list.ToArray();
        }

        /// <summary>
        /// Copies the array into a list for the sorter and returns a fresh array, so the caller's
        /// array is left unchanged.
        /// </summary>
        public static BelegTypenEnum[] QuickSortArrayAlphabetisch(BelegTypenEnum[] input)
        {
            List<BelegTypenEnum> inList = new List<BelegTypenEnum>();
            inList.AddRange(input);
            return QuickSortAlphabetisch(inList).ToArray();
        }


        /// <summary>
        /// Splits the list into elements smaller than, equal to and bigger than the pivot, keeping
        /// their input order, then sorts the outer groups recursively. This makes the sort stable.
        /// A list of fewer than two elements is returned as the same list object.
        /// </summary>
        public static List<BelegTypenEnum> QuickSortAlphabetisch(List<BelegTypenEnum> input)
        {
            if (input.Count < 2) return input;
            List<BelegTypenEnum> listBigger = new List<BelegTypenEnum>();
            List<BelegTypenEnum> listEqual = new List<BelegTypenEnum>();
            List<BelegTypenEnum> listSmaller = new List<BelegTypenEnum>();

            // Takes the middle element as the pivot, for example index 2 of five elements (5 >>
            // 1).
            String pivotValue = input[input.Count >> 1].Plural;

            for (int i = 0; i < input.Count; ++i)
            {
                int result;

                // This comparison uses the current culture. Equal plurals, such as the two
                // "Rechnungen", both land in listEqual in input order.
                result = String.Compare(input[i].Plural, pivotValue, true); //ignoriere groß- & kleinschreibung

                if (result < 0)
                    listSmaller.Add(input[i]);
                else if (result > 0)
                    listBigger.Add(input[i]);
                else
                    listEqual.Add(input[i]);
            }

            // Groups of zero or one element are already sorted. listEqual always holds at least
            // the pivot, so each recursive call gets a strictly smaller list and the recursion
            // ends.
            if (listSmaller.Count > 1)
                listSmaller = QuickSortAlphabetisch(listSmaller);

            // Concatenates smaller, then equal, then bigger into listSmaller, which is reused as
            // the result list.
            listSmaller.AddRange(listEqual);

            if (listBigger.Count > 1)
                listBigger = QuickSortAlphabetisch(listBigger);

            listSmaller.AddRange(listBigger);
            return listSmaller;
        }
    }
}
