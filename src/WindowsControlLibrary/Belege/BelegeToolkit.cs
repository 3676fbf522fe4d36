/*
 * Turns the document type (BelegTyp) and position type (PositionsTyp) enumerations into short
 * codes and user-facing labels. Every member is static and stateless, so callers can use them in
 * any order. There are two kinds of code. BelegTypKurzzeichen and PositionsTypKürzel pass each key
 * through Sprachtools in the Belege domain for display. The Ext variants return fixed literals
 * that do not depend on the chosen language, and they keep apart some types that the display
 * variants merge. The date-label methods pick a translated wording for a document's due date from
 * predicates in BelegTypen.
 */
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
    /// <summary>
    /// Diverse statische Funktionen für Belegarten und Positionstypen
    /// </summary>
    public class BelegeToolkit
    {
        /// <summary>
        /// Liefert das Kurzzeichen eines Beleges anhand des Beleg-Typs.
        /// </summary>
        /// <param name="BelegTyp">Belegtyp</param>
        /// <returns>Belegkurzzeichen</returns>
        public static string BelegTypKurzzeichen(BelegTyp BelegTyp)
        {
            // Every listed case assigns the result before the single return, so the local variable
            // is always definitely assigned when it reaches the return.
            string KurZ;

            // Each key is translated through the Belege domain, so the text shown depends on the
            // current language. Some types share one key and so cannot be told apart by the
            // result: both Rückgabeauftrag variants give "RgA", both Rücknahmeauftrag variants
            // give "RnA", both Proformarechnung types give "PR", both Verschrottung types give
            // "VS", and both VorlageBeleg types give "VO".
            switch (BelegTyp)
            {
                case Belege.BelegTyp.AbrufBestellung:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "AB");
                    break;

                case Belege.BelegTyp.AbrufKKL:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "AK");
                    break;

                case Belege.BelegTyp.Einlagerung:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "EL");   //EL
                    break;

                case Belege.BelegTyp.Eingangsrechnung:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "ER");   //ER
                    break;

                case Belege.BelegTyp.Angebot:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "AN");
                    break;

                case Belege.BelegTyp.Auftrag:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "AU");
                    break;

                case Belege.BelegTyp.AbrufAuftrag:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "AA");
                    break;

                case Belege.BelegTyp.Bestellung:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "BE");
                    break;

                case Belege.BelegTyp.Beistelleingang:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "BS");   //BS
                    break;

                case Belege.BelegTyp.Beistelllieferschein:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "BL");   //BL
                    break;

                case Belege.BelegTyp.EinlagerungKBS:
                    // The mixed-case suffix keeps the EinlagerungKBS key apart from plain
                    // Einlagerung ("EL") within the same translation domain. EinlagerungWR does
                    // the same with "ELwn" below.
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "ELkb");
                    break;

                case Belege.BelegTyp.EinlagerungWR:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "ELwn");
                    break;

                case Belege.BelegTyp.RückgabeauftragHB:
                case Belege.BelegTyp.RückgabeauftragFB:
                    // HB and FB fall through to the same key, so the result does not show which
                    // variant the document is.
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "RgA");   //RgA
                    break;

                case Belege.BelegTyp.GutschriftEK:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "EG");   //EG
                    break;

                case Belege.BelegTyp.GutschriftVK:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "GU");   //GU
                    break;

                case Belege.BelegTyp.Kassenbon:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "BN");   //BN
                    break;

                case Belege.BelegTyp.Lieferschein:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "LS");   //LS
                    break;

                case Belege.BelegTyp.Ausgangsrechnung:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "RE");   //RE
                    break;

                case Belege.BelegTyp.RücknahmeauftragHB:
                case Belege.BelegTyp.RücknahmeauftragFB:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "RnA");   //RnA
                    break;

                case Belege.BelegTyp.RüstscheinLBS:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "RSlb");   //RSlb
                    break;

                case Belege.BelegTyp.Rüstschein:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "RS");   //RS
                    break;

                case Belege.BelegTyp.RüstscheinWR:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "RSwg");   //RSwg
                    break;

                case Belege.BelegTyp.Stornoauftrag:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "STvk");
                    break;

                case Belege.BelegTyp.Stornobestellung:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "STek");
                    break;

                case Belege.BelegTyp.ProformarechnungEK:
                    // Purchase and sales pro-forma invoices share "PR" here. Only
                    // BelegTypKurzzeichenExt separates them, as "PRek" and "PRvk".
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "PR");   //PR
                    break;

                case Belege.BelegTyp.ProformarechnungVK:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "PR");   //PR
                    break;

                case Belege.BelegTyp.VerbrauchsmeldungKBS:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "VMkb");
                    break;

                case Belege.BelegTyp.VerbrauchsmeldungLBS:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "VMlb");
                    break;

                case Belege.BelegTyp.VerbrauchsmeldungLKL:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "VMlk");
                    break;

                case Belege.BelegTyp.VerschrottungEK:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "VS");
                    break;

                case Belege.BelegTyp.VerschrottungVK:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "VS");
                    break;

                case Belege.BelegTyp.VorlageBelegEK:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "VO");
                    break;

                case Belege.BelegTyp.Warenrückgabe:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "WG");   //WG
                    break;

                case Belege.BelegTyp.Warenrücknahme:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "WN");   //WN
                    break;

                case Belege.BelegTyp.Wareneingang:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "WE");   //WE
                    break;

                case Belege.BelegTyp.Preisanfrage:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "PA");   //PA
                    break;

                case Belege.BelegTyp.VorlageBelegVK:
                    KurZ = Sprachtools.TranslateDom(Domain.Belege, "VO");
                    break;

                default:
                    // An unlisted type returns "??" untranslated, unlike every listed case.
                    KurZ = "??";
                    break;
            }
            return KurZ;
        }

        /// <summary>
        /// Erweitertes Belegkürzel zur Findung im Vorgang.
        /// 
        /// </summary>
        /// <param name="BelegTyp">Beleg-Typ</param>
        /// <returns></returns>
        public static string BelegTypKurzzeichenExt(BelegTyp BelegTyp)
        {
            // Returns untranslated literals, so the value is the same in every language. Most keys
            // match the translated variant's keys. The purchase/sales pairs get their own
            // "ek"/"vk" suffixes here: ProformarechnungEK gives "PRek" where the other method
            // gives the shared "PR". The HB/FB pairs for Rückgabeauftrag and Rücknahmeauftrag
            // still share one key.
            switch (BelegTyp)
            {
                case Belege.BelegTyp.AbrufBestellung:
                    return "AB";
                case Belege.BelegTyp.AbrufKKL:
                    return "AK";
                case Belege.BelegTyp.Einlagerung:
                    return "EL";   //EL
                case Belege.BelegTyp.Eingangsrechnung:
                    return "ER";   //ER
                case Belege.BelegTyp.Angebot:
                    return "AN";
                case Belege.BelegTyp.Auftrag:
                    return "AU";
                case Belege.BelegTyp.AbrufAuftrag:
                    return "AA";
                case Belege.BelegTyp.Bestellung:
                    return "BE";
                case Belege.BelegTyp.Beistelleingang:
                    return "BS";   //BS
                case Belege.BelegTyp.Beistelllieferschein:
                    return "BL";   //BL
                case Belege.BelegTyp.EinlagerungKBS:
                    return "ELkb";
                case Belege.BelegTyp.EinlagerungWR:
                    return "ELwn";
                // Unlike the EK/VK pairs, the HB and FB variants are not separated here either, so
                // a search by this key matches both.
                case Belege.BelegTyp.RückgabeauftragHB:
                case Belege.BelegTyp.RückgabeauftragFB:
                    return "RgA";   //RgA
                case Belege.BelegTyp.GutschriftEK:
                    return "EG";   //EG
                case Belege.BelegTyp.GutschriftVK:
                    return "GU";   //GU
                case Belege.BelegTyp.Kassenbon:
                    return "BN";   //BN
                case Belege.BelegTyp.Lieferschein:
                    return "LS";   //LS
                case Belege.BelegTyp.Ausgangsrechnung:
                    return "RE";   //RE
                case Belege.BelegTyp.RücknahmeauftragHB:
                case Belege.BelegTyp.RücknahmeauftragFB:
                    return "RnA";   //RnA
                case Belege.BelegTyp.RüstscheinLBS:
                    return "RSlb";   //RSlb
                case Belege.BelegTyp.Rüstschein:
                    return "RS";   //RS
                case Belege.BelegTyp.RüstscheinWR:
                    return "RSwg";   //RSwg
                case Belege.BelegTyp.Stornoauftrag:
                    return "STvk";
                case Belege.BelegTyp.Stornobestellung:
                    return "STek";
                case Belege.BelegTyp.ProformarechnungEK:
                    // The "ek" and "vk" suffixes keep the purchase and sales variants apart, which
                    // the translated method merges into one key.
                    return "PRek";
                case Belege.BelegTyp.ProformarechnungVK:
                    return "PRvk";
                case Belege.BelegTyp.VerbrauchsmeldungKBS:
                    return "VMkb";
                case Belege.BelegTyp.VerbrauchsmeldungLBS:
                    return "VMlb";
                case Belege.BelegTyp.VerbrauchsmeldungLKL:
                    return "VMlk";
                case Belege.BelegTyp.VerschrottungEK:
                    // Same EK/VK split as the pro-forma invoices: VerschrottungEK gives "VSek" and
                    // VerschrottungVK gives "VSvk".
                    return "VSek";
                case Belege.BelegTyp.VerschrottungVK:
                    return "VSvk";
                case Belege.BelegTyp.VorlageBelegEK:
                    // The two template types are also split here, as "VOek" and "VOvk", where the
                    // translated method gives "VO" for both.
                    return "VOek";
                case Belege.BelegTyp.VorlageBelegVK:
                    return "VOvk";
                case Belege.BelegTyp.Warenrückgabe:
                    return "WG";   //WG
                case Belege.BelegTyp.Warenrücknahme:
                    return "WN";   //WN
                case Belege.BelegTyp.Wareneingang:
                    return "WE";   //WE
                case Belege.BelegTyp.Preisanfrage:
                    return "PA";   //PA
                // The fallback "??" is the same as the translated method's fallback, so an unknown
                // type gives the same string from both.
                default:
                    return "??";
            }
        }


        /// <summary>
        /// Returns a singular label, with its article, for a document's due date. The checks run in
        /// order and the first one that matches wins, so a type that is both an invoice and in a
        /// later group gets "Das Zahlungsziel".
        /// </summary>
        public static string FälligkeitsdatumMitArtikelBez(BelegTyp BelegTyp)
        {
            if (BelegTypen.IsRechnungsbeleg(BelegTyp))                
                return Sprachtools.Translate("Das Zahlungsziel");

            // Auftrag and Bestellung, plus every type that the three BelegTypen predicates accept,
            // share the delivery-date wording. For example, BelegTyp.Auftrag skips the invoice
            // check and returns the translated "Der Liefertermin".
            if ((BelegTyp == Belege.BelegTyp.Auftrag)
                || (BelegTyp == Belege.BelegTyp.Bestellung)
                || BelegTypen.IsWarenrücknahme(BelegTyp)
                || BelegTypen.IstRückgabeauftrag(BelegTyp)
                || BelegTypen.IstRücknahmeauftrag(BelegTyp))
                    return Sprachtools.Translate("Der Liefertermin");

            // Only Wareneingang and Einlagerung are checked here. EinlagerungKBS and EinlagerungWR
            // are not tested by name, so they reach this test only if no earlier predicate accepts
            // them, and then they fall through to the default.
            if ((BelegTyp == Belege.BelegTyp.Wareneingang) 
                || (BelegTyp == Belege.BelegTyp.Einlagerung))
                    return Sprachtools.Translate("Der Einlagerungstermin");


            // Everything not matched above, including Beistelllieferschein, gets the generic
            // due-date label.
            return Sprachtools.Translate("Das Fälligkeitsdatum");
        }

        /// <summary>
        /// The plural counterpart of FälligkeitsdatumMitArtikelBez, used without an article. The
        /// checks are in the same order, but the groups are split more finely than in the singular
        /// method.
        /// </summary>
        public static string FälligkeitsdatumPluralBez(BelegTyp BelegTyp)
        {
            // The invoice check comes first here too, so it takes precedence over every later
            // case, just as in the singular method.
            if (BelegTypen.IsRechnungsbeleg(BelegTyp))
                return Sprachtools.Translate("Zahlungsziele");


            // Auftrag is split from Bestellung here: an order gives "Lieferfristen", while a
            // purchase order gives "Liefertermine". Both get "Der Liefertermin" in the singular
            // method.
            if (BelegTyp == Belege.BelegTyp.Auftrag)
                return Sprachtools.Translate("Lieferfristen");

            // The same delivery-date group as the singular method, without Auftrag, which the
            // check before this one already handled.
            if ((BelegTyp == Belege.BelegTyp.Bestellung)
                || BelegTypen.IsWarenrücknahme(BelegTyp)
                || BelegTypen.IstRückgabeauftrag(BelegTyp)
                || BelegTypen.IstRücknahmeauftrag(BelegTyp))
                return Sprachtools.Translate("Liefertermine");

            // Exact comparisons only, so EinlagerungKBS and EinlagerungWR are not caught here.
            if ((BelegTyp == Belege.BelegTyp.Wareneingang)
                || (BelegTyp == Belege.BelegTyp.Einlagerung))
                return Sprachtools.Translate("Einlagerungstermine");

            // Beistelllieferschein has its own return-date wording only in the plural. The
            // singular method gives it the generic label.
            if (BelegTyp == Belege.BelegTyp.Beistelllieferschein)
                return Sprachtools.Translate("Rücksendetermine");

            // The default for every remaining type, translated like the other returns in this
            // method.
            return Sprachtools.Translate("Fälligkeitsdaten");
        }


        /// <summary>
        /// Liefert eine Bezeichnung für einen Positionstyp.
        /// </summary>
        /// <param name="Typ">Positionstyp</param>
        /// <returns>Bezeichnung in der gewählten Sprache.</returns>
        public static string PositionsTypBezeichnung(PositionsTyp Typ)
        {
            // Labels are translated with Sprachtools.Translate without a domain, unlike the short
            // codes, which use the Belege domain.
            switch (Typ)
            {
                case PositionsTyp.Artikel:
                    return Sprachtools.Translate("Artikelposition");

                case PositionsTyp.MetaPosition:
                    return Sprachtools.Translate("Formatposition");

                case PositionsTyp.Text:
                    return Sprachtools.Translate("Text");

                case PositionsTyp.Stückliste:
                    return Sprachtools.Translate("Stücklistenposition");

                case PositionsTyp.Lieferantenartikel:
                    // Lieferantenartikel is labelled "Katalogartikel", which matches its short
                    // code "K" rather than its enum name.
                    return Sprachtools.Translate("Katalogartikel");

                case PositionsTyp.Folgeartikel:
                    return Sprachtools.Translate("Folgeartikel");

                case PositionsTyp.Kundenbeistellung:
                    return Sprachtools.Translate("Kundenbeistellung");

                case PositionsTyp.Lieferantenbeistellung:
                    return Sprachtools.Translate("Lieferantenbeistellung");

                case PositionsTyp.Gebindeträger:
                    return Sprachtools.Translate("Gebindeträger");

                // An unknown position type gives an untranslated "?".
                default:
                    return "?";
            }
        }


        /// <summary>
        /// Liefert ein Kürzel für einen Positionstyp.
        /// </summary>
        /// <param name="Typ">Positionstyp</param>
        /// <returns>Code (1 Zeichen) in der gewählten Sprache</returns>
        public static string PositionsTypKürzel(PositionsTyp Typ)
        {
            // Keys go through the Belege domain like the document-type codes. Most are one letter,
            // but Kundenbeistellung and Lieferantenbeistellung use the two-letter keys "KB" and
            // "LB".
            switch (Typ)
            {
                case PositionsTyp.Artikel:
                    return Sprachtools.TranslateDom(Domain.Belege, "A");

                case PositionsTyp.MetaPosition:
                    return Sprachtools.TranslateDom(Domain.Belege, "M");

                case PositionsTyp.Text:
                    return Sprachtools.TranslateDom(Domain.Belege, "T");

                case PositionsTyp.Stückliste:
                    return Sprachtools.TranslateDom(Domain.Belege, "S");

                case PositionsTyp.Lieferantenartikel:
                    return Sprachtools.TranslateDom(Domain.Belege, "K");

                case PositionsTyp.Folgeartikel:
                    return Sprachtools.TranslateDom(Domain.Belege, "F");

                case PositionsTyp.Kundenbeistellung:
                    // The two supply types use two letters so that they do not collide with the
                    // one-letter keys "K" and "L"-free set above. For example, Kundenbeistellung
                    // gives "KB", which differs from Lieferantenartikel's "K".
                    return Sprachtools.TranslateDom(Domain.Belege, "KB");

                case PositionsTyp.Lieferantenbeistellung:
                    return Sprachtools.TranslateDom(Domain.Belege, "LB");

                case PositionsTyp.Gebindeträger:
                    return Sprachtools.TranslateDom(Domain.Belege, "G");

                // The unknown-type fallback "?" is returned untranslated.
                default:
                    return "?";
            }
        }

        /// <summary>
        /// Kürzel für DoppelEinträge (Liste handled sonst die Positionen nur ungenügend)
        /// </summary>
        /// <param name="Typ"></param>
        /// <returns></returns>
        public static string PositionsTypKürzelExt(PositionsTyp Typ)
        {
            // Fixed, untranslated codes, so they stay the same whatever language is chosen. They
            // match PositionsTypKürzel's keys except for the two supply types.
            switch (Typ)
            {
                case PositionsTyp.Artikel:
                    return "A";

                case PositionsTyp.MetaPosition:
                    return "M";

                case PositionsTyp.Text:
                    return "T";

                case PositionsTyp.Stückliste:
                    return "S";

                case PositionsTyp.Lieferantenartikel:
                    return "K";

                case PositionsTyp.Folgeartikel:
                    return "F";

                case PositionsTyp.Kundenbeistellung:
                    // The supply types get three-letter codes here, "KBS" and "LBS", instead of
                    // the translated method's "KB" and "LB", so the two methods give different
                    // strings for them.
                    return "KBS";

                case PositionsTyp.Lieferantenbeistellung:
                    return "LBS";

                case PositionsTyp.Gebindeträger:
                    return "G";

                // The fallback "?" is the same as in the other position-type methods.
                default:
                    return "?";
            }
        }



    }
}
