/*
 * Pairs each document type value with a translated display label and provides lookups and
 * filtered, label-sorted lists of these pairs. Each wrapper is a public static field, and its
 * label is translated once, when the class is first used. On the first lookup, CreateTypen gathers
 * most of these fields into a dictionary keyed by the integer value of their type, and every
 * lookup method reads from it. GetWrappers splits the dictionary's entries by one bit of the key
 * and sorts the matching ones by label.
 */
using System;
using System.Collections.Generic;

namespace WindowsControlLibrary.Belege
{
    public class BelegTypWrapper
    {
        /// <summary>
        /// Stays null until the first call to GetWrapper, GetWrapperBezeichner or GetWrappers
        /// builds it, and is never rebuilt after that.
        /// </summary>
        private static Dictionary<int, BelegTypWrapper> typen;

        /// <summary>
        /// Public and writable, so a caller can change a shared static wrapper; the dictionary
        /// holds the same instances, so such a change shows up in every later lookup.
        /// </summary>
        public BelegTyp BelegTyp;
        public string Bezeichner = "";

        /// <summary>
        /// Takes an explicit label; every static wrapper below uses this constructor with a
        /// translated text.
        /// </summary>
        public BelegTypWrapper(BelegTyp ImportTyp, string Bezeichner)
        {
            BelegTyp = ImportTyp;
            this.Bezeichner = Bezeichner;
        }

        /// <summary>
        /// Uses the enum member's name as the label, with no translation.
        /// </summary>
        public BelegTypWrapper(BelegTyp BelegTyp)
        {
            this.BelegTyp = BelegTyp;
            Bezeichner = BelegTyp.ToString();
        }

        public static int BelegTypAsInt(BelegTyp Typ)
        {
            return (int)Typ;
        }


        /// <summary>
        /// Returns the label, so lists and combo boxes that call ToString show it directly.
        /// </summary>
        public override string ToString()
        {
            return Bezeichner;
        }

        /// <summary>
        /// Static field initializers have all run before any static method executes, so every
        /// wrapper referenced here is already set. Each key must be unique, or the collection
        /// initializer throws ArgumentException. RückgabeauftragFB, Kassenbon and
        /// RücknahmeauftragFB are not added, so lookups cannot find them.
        /// </summary>
        private static void CreateTypen()
        {
            typen =
                 new Dictionary<int, BelegTypWrapper>
                 {
                     { (int)AbrufBestellung.BelegTyp, AbrufBestellung },
                     { (int)Beistelllieferschein.BelegTyp, Beistelllieferschein },
                     { (int)Bestellung.BelegTyp, Bestellung },
                     { (int)Einlagerung.BelegTyp, Einlagerung },
                     { (int)Eingangsrechnung.BelegTyp, Eingangsrechnung },
                     { (int)GutschriftEK.BelegTyp, GutschriftEK },
                     { (int)Preisanfrage.BelegTyp, Preisanfrage },
                     { (int)ProformarechnungEK.BelegTyp, ProformarechnungEK },
                     { (int)RückgabeauftragHB.BelegTyp, RückgabeauftragHB },
                     { (int)RüstscheinLBS.BelegTyp, RüstscheinLBS },
                     { (int)RüstscheinRA.BelegTyp, RüstscheinRA },
                     { (int)Stornobestellung.BelegTyp, Stornobestellung },
                     { (int)VerbrauchsmeldungLKL.BelegTyp, VerbrauchsmeldungLKL },
                     { (int)VerbrauchsmeldungLBS.BelegTyp, VerbrauchsmeldungLBS },
                     { (int)VerschrottungEK.BelegTyp, VerschrottungEK },
                     { (int)VorlagebelegEK.BelegTyp, VorlagebelegEK },
                     { (int)Wareneingang.BelegTyp, Wareneingang },
                     { (int)Warenrückgabe.BelegTyp, Warenrückgabe },
                     { (int)AbrufAuftrag.BelegTyp, AbrufAuftrag },
                     { (int)AbrufKKL.BelegTyp, AbrufKKL },
                     { (int)Angebot.BelegTyp, Angebot },
                     { (int)Auftrag.BelegTyp, Auftrag },
                     { (int)Ausgangsrechnung.BelegTyp, Ausgangsrechnung },
                     { (int)Beistelleingang.BelegTyp, Beistelleingang },
                     { (int)EinlagerungKBS.BelegTyp, EinlagerungKBS },
                     { (int)EinlagerungWR.BelegTyp, EinlagerungWR },
                     { (int)GutschriftVK.BelegTyp, GutschriftVK },
                     { (int)Lieferschein.BelegTyp, Lieferschein },
                     { (int)ProformarechnungVK.BelegTyp, ProformarechnungVK },
                     { (int)RücknahmeauftragHB.BelegTyp, RücknahmeauftragHB },
                     { (int)Rüstschein.BelegTyp, Rüstschein },
                     { (int)Stornoauftrag.BelegTyp, Stornoauftrag },
                     { (int)VerbrauchsmeldungKBS.BelegTyp, VerbrauchsmeldungKBS },
                     { (int)VerschrottungVK.BelegTyp, VerschrottungVK },
                     { (int)VorlagebelegVK.BelegTyp, VorlagebelegVK },
                     { (int)Warenrücknahme.BelegTyp, Warenrücknahme }
                 };
        }

        /// <summary>
        /// Throws KeyNotFoundException for an ID that is not in the dictionary, including the three
        /// wrappers that CreateTypen leaves out.
        /// </summary>
        public static BelegTypWrapper GetWrapper(int ID)
        {
            if (typen == null)
            {
                CreateTypen();
            }
            return typen[ID];
        }

        /// <summary>
        /// Converts the enum to its integer value and delegates, so the same missing-key behaviour
        /// applies.
        /// </summary>
        public static BelegTypWrapper GetWrapper(BelegTyp BelegTyp)
        {
            return GetWrapper((int)BelegTyp);
        }

        /// <summary>
        /// Returns an empty string for an unknown ID or a stored null wrapper.
        /// </summary>
        public static string GetWrapperBezeichner(int ID)
        {
            if (typen == null)
            {
                CreateTypen();
            }
            BelegTypWrapper temp;
            // TryGetValue sets temp to null when the key is missing, so the null check below
            // covers unknown IDs as well.
            typen.TryGetValue(ID, out temp);
            if (temp != null)
            {
                return temp.Bezeichner;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Converts the enum to its integer value and delegates, so an unlisted type yields ""
        /// rather than an exception.
        /// </summary>
        public static string GetWrapperBezeichner(BelegTyp BelegTyp)
        {
            return GetWrapperBezeichner((int)BelegTyp);
        }

        /// <summary>
        /// Returns an array sorted by label with the default string comparer. Labels must be unique
        /// within the selected set, because SortedList.Add throws on a duplicate label and that
        /// wrapper is then skipped.
        /// </summary>
        public static BelegTypWrapper[] GetWrappers(bool Einkaufbelege)
        {
            var tempListe = new SortedList<string, BelegTypWrapper>();
            if (typen == null)
            {
                CreateTypen();
            }
            foreach (int key in typen.Keys)
            {
                BelegTypWrapper wrapper;
                try
                {
                    // The XOR selects by bit 0x40000000 of the key. With true, only keys that have
                    // the bit set pass (true ^ false). With false, only keys that have it clear
                    // pass (false ^ true). For example, key 0x40000001 is included only when
                    // Einkaufbelege is true.
                    if ((Einkaufbelege ^ ((key & 0x40000000) == 0)))
                    {
                        wrapper = typen[key];
                        // Several wrappers share a translated label, such as "Rechnung" or
                        // "Gutschrift". If two of them pass the filter, the second Add throws, and
                        // the exception is swallowed below.
                        tempListe.Add(wrapper.Bezeichner, wrapper);
                    }
                }
                catch (Exception)
                {
                    // Dropping the entry with a duplicate label keeps the loop going, so the other
                    // wrappers still appear in the result.
                    wrapper = null;
                }
            }
            tempListe.TrimExcess();
            var array = new BelegTypWrapper[tempListe.Count];
            // Values come out in the list's sorted key order, so the array is already ordered by
            // label.
            tempListe.Values.CopyTo(array, 0);
            return array;
        }

        //Einkaufsbelege
        public static BelegTypWrapper AbrufBestellung = new BelegTypWrapper(
                 BelegTyp.AbrufBestellung, Globalization.Sprachtools.Translate("Abrufbestellung"));

        public static BelegTypWrapper Beistelllieferschein = new BelegTypWrapper(
                 BelegTyp.Beistelllieferschein, Globalization.Sprachtools.Translate("Beistelllieferschein"));

        public static BelegTypWrapper Bestellung = new BelegTypWrapper(
                 BelegTyp.Bestellung, Globalization.Sprachtools.Translate("Bestellung"));

        public static BelegTypWrapper Einlagerung = new BelegTypWrapper(
                 BelegTyp.Einlagerung, Globalization.Sprachtools.Translate("Einlagerung"));

        public static BelegTypWrapper Eingangsrechnung = new BelegTypWrapper(
                 BelegTyp.Eingangsrechnung, Globalization.Sprachtools.Translate("Rechnung"));

        public static BelegTypWrapper GutschriftEK = new BelegTypWrapper(
                 BelegTyp.GutschriftEK, Globalization.Sprachtools.Translate("Gutschrift"));

        public static BelegTypWrapper Preisanfrage = new BelegTypWrapper(
                 BelegTyp.Preisanfrage, Globalization.Sprachtools.Translate("Preisanfrage"));

        public static BelegTypWrapper ProformarechnungEK = new BelegTypWrapper(
                 BelegTyp.ProformarechnungEK, Globalization.Sprachtools.Translate("Proformarechnung"));

        public static BelegTypWrapper RückgabeauftragHB = new BelegTypWrapper(
                 BelegTyp.RückgabeauftragHB, Globalization.Sprachtools.Translate("Rückgabeauftrag"));

        /// <summary>
        /// Gets the same translated label as RückgabeauftragHB, and is not added to the lookup
        /// dictionary.
        /// </summary>
        public static BelegTypWrapper RückgabeauftragFB = new BelegTypWrapper(
                 BelegTyp.RückgabeauftragFB, Globalization.Sprachtools.Translate("Rückgabeauftrag"));

        public static BelegTypWrapper RüstscheinLBS = new BelegTypWrapper(
                 BelegTyp.RüstscheinLBS, Globalization.Sprachtools.Translate("Rüstschein LB"));

        /// <summary>
        /// The field name ends in RA, but it wraps BelegTyp.RüstscheinWR, and CreateTypen registers
        /// it under that enum value.
        /// </summary>
        public static BelegTypWrapper RüstscheinRA = new BelegTypWrapper(
                 BelegTyp.RüstscheinWR, Globalization.Sprachtools.Translate("Rüstschein WG"));

        public static BelegTypWrapper Stornobestellung = new BelegTypWrapper(
                 BelegTyp.Stornobestellung, Globalization.Sprachtools.Translate("Stornierung"));

        public static BelegTypWrapper VerbrauchsmeldungLBS = new BelegTypWrapper(
                 BelegTyp.VerbrauchsmeldungLBS, Globalization.Sprachtools.Translate("Verbrauchsmeldung LB"));

        public static BelegTypWrapper VerbrauchsmeldungLKL = new BelegTypWrapper(
                 BelegTyp.VerbrauchsmeldungLKL, Globalization.Sprachtools.Translate("Konsignationsverbrauch"));

        public static BelegTypWrapper VerschrottungEK = new BelegTypWrapper(
                 BelegTyp.VerschrottungEK, Globalization.Sprachtools.Translate("Verschrottung EK"));

        public static BelegTypWrapper VorlagebelegEK = new BelegTypWrapper(
                 BelegTyp.VorlageBelegEK, Globalization.Sprachtools.Translate("Vorlagebeleg"));

        public static BelegTypWrapper Wareneingang = new BelegTypWrapper(
                 BelegTyp.Wareneingang, Globalization.Sprachtools.Translate("Wareneingang"));

        public static BelegTypWrapper Warenrückgabe = new BelegTypWrapper(
                 BelegTyp.Warenrückgabe, Globalization.Sprachtools.Translate("Warenrückgabe"));

        //Verkaufsbelege
        public static BelegTypWrapper AbrufAuftrag = new BelegTypWrapper(
                 BelegTyp.AbrufAuftrag, Globalization.Sprachtools.Translate("Abrufauftrag"));

        public static BelegTypWrapper AbrufKKL = new BelegTypWrapper(
                 BelegTyp.AbrufKKL, Globalization.Sprachtools.Translate("Abruf KKL"));

        public static BelegTypWrapper Angebot = new BelegTypWrapper(
                 BelegTyp.Angebot, Globalization.Sprachtools.Translate("Angebot"));

        public static BelegTypWrapper Auftrag = new BelegTypWrapper(
                 BelegTyp.Auftrag, Globalization.Sprachtools.Translate("Auftrag"));

        public static BelegTypWrapper Ausgangsrechnung = new BelegTypWrapper(
                 BelegTyp.Ausgangsrechnung, Globalization.Sprachtools.Translate("Rechnung"));

        public static BelegTypWrapper Beistelleingang = new BelegTypWrapper(
                 BelegTyp.Beistelleingang, Globalization.Sprachtools.Translate("Beistelleingang"));

        public static BelegTypWrapper EinlagerungKBS = new BelegTypWrapper(
                 BelegTyp.EinlagerungKBS, Globalization.Sprachtools.Translate("Einlagerung KB"));

        public static BelegTypWrapper EinlagerungWR = new BelegTypWrapper(
                 BelegTyp.EinlagerungWR, Globalization.Sprachtools.Translate("Einlagerung WN"));

        public static BelegTypWrapper GutschriftVK = new BelegTypWrapper(
                 BelegTyp.GutschriftVK, Globalization.Sprachtools.Translate("Gutschrift"));

        /// <summary>
        /// Not added to the lookup dictionary, so only this field reference reaches it.
        /// </summary>
        public static BelegTypWrapper Kassenbon = new BelegTypWrapper(
                 BelegTyp.Kassenbon, Globalization.Sprachtools.Translate("Kassenbon"));

        public static BelegTypWrapper Lieferschein = new BelegTypWrapper(
                 BelegTyp.Lieferschein, Globalization.Sprachtools.Translate("Lieferschein"));

        public static BelegTypWrapper ProformarechnungVK = new BelegTypWrapper(
                 BelegTyp.ProformarechnungVK, Globalization.Sprachtools.Translate("Proformarechnung"));

        public static BelegTypWrapper RücknahmeauftragHB = new BelegTypWrapper(
                 BelegTyp.RücknahmeauftragHB, Globalization.Sprachtools.Translate("Rücknahmeauftrag"));

        /// <summary>
        /// Not added to the lookup dictionary, and shares its label with RücknahmeauftragHB.
        /// </summary>
        public static BelegTypWrapper RücknahmeauftragFB = new BelegTypWrapper(
                 BelegTyp.RücknahmeauftragFB, Globalization.Sprachtools.Translate("Rücknahmeauftrag"));

        public static BelegTypWrapper Rüstschein = new BelegTypWrapper(
                 BelegTyp.Rüstschein, Globalization.Sprachtools.Translate("Rüstschein"));

        public static BelegTypWrapper Stornoauftrag = new BelegTypWrapper(
                 BelegTyp.Stornoauftrag, Globalization.Sprachtools.Translate("Stornierung"));

        public static BelegTypWrapper VerbrauchsmeldungKBS = new BelegTypWrapper(
                 BelegTyp.VerbrauchsmeldungKBS, Globalization.Sprachtools.Translate("Verbrauchsmeldung KB"));

        public static BelegTypWrapper VerschrottungVK = new BelegTypWrapper(
                 BelegTyp.VerschrottungVK, Globalization.Sprachtools.Translate("Verschrottung VK"));

        public static BelegTypWrapper VorlagebelegVK = new BelegTypWrapper(
                 BelegTyp.VorlageBelegVK, Globalization.Sprachtools.Translate("Vorlagebeleg"));

        public static BelegTypWrapper Warenrücknahme = new BelegTypWrapper(
                 BelegTyp.Warenrücknahme, Globalization.Sprachtools.Translate("Warenrücknahme"));
    }
}
