/*
 * Defines the print options of a document (Beleg) as EnumWrapper values whose IDs are single bits,
 * so several options combine into one int. Each named value carries a default label.
 * BelegSpezifischeBezeichnungIntern picks, per BelegTyp, a label that fits that document type, or
 * null where the option does not apply to it. BelegSpezifischeBezeichnung translates that label
 * for display, and BelegDruckeinstellungenMitBelegSpezifischeBezeichnung wraps it in a new value
 * with the same ID. The implicit conversions move between values and plain ints, and an int may
 * hold several bits at once.
 */
using System;

namespace WindowsControlLibrary.Belege
{
    public class BelegDruckeinstellungen : WindowsControlLibrary.EnumWrapper
    {
        /// <summary>
        /// Every ID here is a different single bit (1, 2, 8, 16 and on up to
        /// 0b1000_0000_0000_0000_0000), so values can be ORed into one int and tested with AND; a
        /// new option needs a bit that none of these uses.
        /// </summary>
        public static readonly BelegDruckeinstellungen OhnePreise =
            new BelegDruckeinstellungen(0b0000_0001, "Ohne Preise");

        public static readonly BelegDruckeinstellungen InBelegwährungDrucken =
            new BelegDruckeinstellungen(0b0000_0010, "In Belegwährung drucken");

        public static readonly BelegDruckeinstellungen AuftragsadresseAnzeigen =
            new BelegDruckeinstellungen(0b0000_1000, "Auftragsadresse anzeigen");

        public static readonly BelegDruckeinstellungen ManuellePositionsnummern =
            new BelegDruckeinstellungen(0b0001_0000, "Alternative Pos.-Nummern");

        public static readonly BelegDruckeinstellungen EndgültigerDruck =
            new BelegDruckeinstellungen(0b0010_0000, "Endgültiger Druck");

        public static readonly BelegDruckeinstellungen MinikopfAufFolgeseiten =
            new BelegDruckeinstellungen(0b0100_0000, "Auf Folgeseiten kein Kopf");

        public static readonly BelegDruckeinstellungen Gesamtgewicht =
            new BelegDruckeinstellungen(0b1000_0000, "Gesamtgewicht");

        public static readonly BelegDruckeinstellungen Lieferantennummer =
            new BelegDruckeinstellungen(0b0001_0000_0000, "Lieferantennummer");

        public static readonly BelegDruckeinstellungen Belegnummer2 =
            new BelegDruckeinstellungen(0b0010_0000_0000, "Belegnummer 2");

        public static readonly BelegDruckeinstellungen BelegNr2 =
            new BelegDruckeinstellungen(0b0100_0000_0000, "Kundenauftr. Nr. für RE/LS");

        public static readonly BelegDruckeinstellungen ABRHistorie =
            new BelegDruckeinstellungen(0b1000_0000_0000, "AbsRe-Historie für Positionen");

        public static readonly BelegDruckeinstellungen Belegnummer2Alternativ =
            new BelegDruckeinstellungen(0b0001_0000_0000_0000, "Belegnummer 2 Alternativ");

        public static readonly BelegDruckeinstellungen GAEB_Historie =
            new BelegDruckeinstellungen(0b0010_0000_0000_0000, "GAEB-Historie");

        public static readonly BelegDruckeinstellungen Rechnungsadresse =
            new BelegDruckeinstellungen(0b0100_0000_0000_0000, "Rechnungsadresse");

        public static readonly BelegDruckeinstellungen Nachtragsangebot =
            new BelegDruckeinstellungen(0b1000_0000_0000_0000, "Nachtragsangebot");

        public static readonly BelegDruckeinstellungen Belastungsanzeige =
            new BelegDruckeinstellungen(0b0001_0000_0000_0000_0000, "Belastungsanzeige");

        public static readonly BelegDruckeinstellungen Rechnungskorrektur =
            new BelegDruckeinstellungen(0b0010_0000_0000_0000_0000, "Rechnungskorrektur");

        public static readonly BelegDruckeinstellungen Liefertermine_in_KW =
            new BelegDruckeinstellungen(0b0100_0000_0000_0000_0000, "Liefertermine in KW");

        public static readonly BelegDruckeinstellungen Rohs =
            new BelegDruckeinstellungen(0b1000_0000_0000_0000_0000, "RoHS");

        #region Konstruktor
        /// <summary>
        /// Internal für Basisklasse (Abstract-Klasse und nur dort auszulösen!)
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="bez">Bez.</param>
        private BelegDruckeinstellungen(int id, string bez)
            : this(id, bez, true)
        {
        }

        /// <summary>
        /// The named values pass true for autoAdd, while the per-type and combined values built
        /// below pass false; what autoAdd does is decided by the EnumWrapper base constructor.
        /// </summary>
        private BelegDruckeinstellungen(int id, string bez, bool autoAdd)
            : base(id, bez, autoAdd)
        {
        }
        #endregion

        #region Allgemeine Funktionen (überschattet)
        public static BelegDruckeinstellungen GetByID(Int32 val)
        {
            return (BelegDruckeinstellungen)WindowsControlLibrary.EnumWrapper.GetByID(typeof(BelegDruckeinstellungen), val);
        }
        public static BelegDruckeinstellungen[] GetValues()
        {
            return (BelegDruckeinstellungen[])WindowsControlLibrary.EnumWrapper.GetValues(typeof(BelegDruckeinstellungen));
        }
        #endregion

        #region Umwandlungen
        public static implicit operator int(BelegDruckeinstellungen a)
        {
            // A null value converts to 0, meaning no option set; otherwise the ID, which may hold
            // several bits.
            return a == null ? 0 : a.ID;
        }

        public static implicit operator BelegDruckeinstellungen(int a)
        {
            // Any int becomes a new value labelled "combined", so OhnePreise | Gesamtgewicht gives
            // 1 + 128 = 129 and converts back to such a value; it is built with autoAdd false.
            return new BelegDruckeinstellungen(a, "combined", false);
        }
        #endregion

        public static BelegDruckeinstellungen BelegDruckeinstellungenMitBelegSpezifischeBezeichnung(BelegDruckeinstellungen original, BelegTyp belegtyp) {
            string bez = original.BelegSpezifischeBezeichnungIntern(belegtyp);
            // BelegSpezifischeBezeichnungIntern gives Belegnummer2 on a Bestellung the label "Ref.
            // Lieferant"; only this method replaces it with "Ref. als Lief.-AN-Nr.", while
            // BelegSpezifischeBezeichnung keeps the former.
            if (belegtyp == BelegTyp.Bestellung && original == Belegnummer2) {
                bez = "Ref. als Lief.-AN-Nr.";
            }
            // Null means the option does not apply to this type, and the caller gets null instead
            // of a value; otherwise it gets a fresh value with the original's ID and the
            // untranslated label.
            return bez == null ? null : new BelegDruckeinstellungen(original.ID, bez, false);
        }

        public string BelegSpezifischeBezeichnung(BelegTyp belegTyp) {
            var bez = BelegSpezifischeBezeichnungIntern(belegTyp);
            // Only a label that was found is translated; null passes through as null.
            return bez == null ? null : Fenvito.Globalization.Sprachtools.Translate(bez);
        }

        private string BelegSpezifischeBezeichnungIntern(BelegTyp belegTyp) {
            // Unknown is checked first, so with no type known every option, even one excluded
            // below, keeps its plain label.
            if ((belegTyp) == BelegTyp.Unknown) {
                return this.BezeichnungIntern;
            }
            else if (this == OhnePreise && (BelegTypen.IsRechnungsbeleg(belegTyp))) {
                // Bei denen macht es keinen Sinn, "ohne Preise" zu verlangen ...
                return null;
            }
            else if (this == AuftragsadresseAnzeigen && belegTyp != BelegTyp.Lieferschein) {
                // Auftragsadresse anzeigen has a label only on a Lieferschein.
                return null;
            }
            else if (this == Belegnummer2) {
                // Belegnummer2 has a label only for the types listed; Wareneingang, for example,
                // gives "Lieferschein", while VorlageBelegEK and every unlisted type fall to the
                // null below.
                switch (belegTyp) {
                    case BelegTyp.Preisanfrage:
                        return "Angebot";
                    case BelegTyp.Angebot:
                        return "Kundenauftrag";
                    case BelegTyp.Wareneingang:
                        return "Lieferschein";
                    case BelegTyp.Beistelllieferschein:
                        return "Lief. Auftrags";
                    case BelegTyp.Bestellung:
                        return "Ref. Lieferant";
                    case BelegTyp.Eingangsrechnung:
                        return "Rechnung";
                    case BelegTyp.RückgabeauftragHB:
                    case BelegTyp.RückgabeauftragFB:
                        return "RMA-Nummer";
                    case BelegTyp.Warenrückgabe:
                        return "RMA-Nummer";
                    case BelegTyp.AbrufAuftrag:
                        return "Kd. Abrufauftr. Nr.";
                    case BelegTyp.AbrufBestellung:
                        return "Lf. Abrufauftr. Nr.";
                    case BelegTyp.GutschriftEK:
                        return "Gutschrift";
                    case BelegTyp.ProformarechnungEK:
                        return "Rechnung";
                    case BelegTyp.Warenrücknahme:
                        return "Lieferschein";
                    case BelegTyp.VorlageBelegEK:
                    default:
                        break;
                }
                return null;
            }
            else if (this == EndgültigerDruck && belegTyp == BelegTyp.Auftrag) {
                // EndgültigerDruck is renamed only for Auftrag; for other types it falls through
                // the checks below to its own label.
                return "Als Auftragsbestätigung";
            }
            // This is a new if rather than an else-if, but every earlier branch that is taken
            // returns, so the chain behaves the same: purchase types (IsEinkaufbeleg) get
            // "Kundennummer", all others "Lieferantennummer".
            if (this == BelegDruckeinstellungen.Lieferantennummer) {
                return BelegTypen.IsEinkaufbeleg(belegTyp) ? "Kundennummer" : "Lieferantennummer";
            }
            else if (this == BelegNr2) {
                // BelegNr2 gets null for Angebot, AbrufAuftrag, AbrufBestellung, Preisanfrage and
                // Bestellung, and its own text for Auftrag; any other type is labelled by whether
                // it is a purchase or a sales type plus its short sign from BelegeToolkit, and
                // null if neither.
                switch (belegTyp) {
                    case BelegTyp.Angebot:
                        return null;
                    case BelegTyp.Auftrag:
                        return "Kundenabrufauftragsnr.";
                    case BelegTyp.AbrufAuftrag:
                        return null;
                    case BelegTyp.AbrufBestellung:
                        return null;
                    case BelegTyp.Preisanfrage:
                        return null;
                    case BelegTyp.Bestellung:
                        return null;
                    default:
                        // IsEinkaufbeleg is asked before IsVerkaufbeleg, so a type that both
                        // accept gets the supplier reference label.
                        if (BelegTypen.IsEinkaufbeleg(belegTyp)) {
                            return "Ref. Lief. für " + BelegeToolkit.BelegTypKurzzeichen(belegTyp);
                        }
                        else if (BelegTypen.IsVerkaufbeleg(belegTyp)) {
                            return "Kundenauftr.-Nr. für " + BelegeToolkit.BelegTypKurzzeichen(belegTyp);
                        }
                        else {
                            return null;
                        }
                }
            }
            else if (this == ABRHistorie && !belegTyp.Equals(BelegTyp.Ausgangsrechnung)) {
                return null; // Macht nur für ARe Sinn ...
            }
            else if (this == Belegnummer2Alternativ) {
                // Belegnummer2Alternativ is labelled only for Bestellung and gets null everywhere
                // else.
                switch (belegTyp) {
                    case BelegTyp.Bestellung:
                        return "Ref. als Lief.-AB-Nr.";
                    default:
                        return null;
                }
            }
            // Every option and type not caught above, such as Gesamtgewicht or Rohs for any type,
            // keeps its default label.
            return this.BezeichnungIntern;
        }
    }
}
