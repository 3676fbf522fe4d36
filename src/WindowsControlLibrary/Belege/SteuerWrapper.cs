/*
 * Defines fixed value sets for tax handling, tax identification, invoice formats and corrections.
 * Each set is an EnumWrapper subclass with a private constructor, static readonly instances, and
 * typed GetByID and GetValues methods that cast the base class lookups. Within each type the IDs
 * start at 0 and run without gaps, and GetByID resolves values by these integers, not by their
 * labels. Almost every label goes through Sprachtools when the type is first initialized, so the
 * text reflects the language active then. SchlüsselArt is the only type whose GetValues passes
 * extra arguments to the base class, one of them read from a public static field.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
    public class MwStBerechungsart : EnumWrapper
    {
        MwStBerechungsart(int id, string bez)
            : base(id, bez)
        { }

        public static MwStBerechungsart GetByID(int val)
        {
            return (MwStBerechungsart)EnumWrapper.GetByID(typeof(MwStBerechungsart), val);
        }

        public static MwStBerechungsart[] GetValues()
        {
            return (MwStBerechungsart[])EnumWrapper.GetValues(typeof(MwStBerechungsart));
        }

        /// <summary>
        /// Instances are created in declaration order on first use of the type; ID 0 adds VAT, 1
        /// includes it, 2 means none and 3 is the § 13b UStG case.
        /// </summary>
        public static readonly MwStBerechungsart Zuzüglich = new MwStBerechungsart(0, Sprachtools.Translate("Zuzüglich"));
        public static readonly MwStBerechungsart Inklusive = new MwStBerechungsart(1, Sprachtools.Translate("Inklusive"));
        public static readonly MwStBerechungsart Ohne = new MwStBerechungsart(2, Sprachtools.Translate("Ohne"));
        public static readonly MwStBerechungsart P13bUStG = new MwStBerechungsart(3, Sprachtools.Translate("§ 13b UStG"));

        /// <summary>
        /// Returns true for Ohne and P13bUStG and false for Zuzüglich and Inklusive; code that
        /// branches on it treats both true cases alike.
        /// </summary>
        public static bool IstOhneSteuern(MwStBerechungsart Art)
        {
            return Art == Ohne || Art == P13bUStG;
        }
    }

    public class Steuerregelung : EnumWrapper
    {
        Steuerregelung(int id, string bez)
            : base(id, bez)
        { }

        public static Steuerregelung GetByID(int val)
        {
            return (Steuerregelung)EnumWrapper.GetByID(typeof(Steuerregelung), val);
        }

        public static Steuerregelung[] GetValues()
        {
            return (Steuerregelung[])EnumWrapper.GetValues(typeof(Steuerregelung));
        }

        /// <summary>
        /// Three tax regimes with IDs 0 to 2; the type adds no logic beyond the base lookups.
        /// </summary>
        public static readonly Steuerregelung GroßerSteuerzahler = new Steuerregelung(0, Sprachtools.Translate("großer Steuerzahler"));
        public static readonly Steuerregelung AllgemeineRegelung = new Steuerregelung(1, Sprachtools.Translate("allgemeine Regelung"));
        public static readonly Steuerregelung VereinfachteRegelung = new Steuerregelung(2, Sprachtools.Translate("vereinfachte Regelung"));
    }

    public class SteuerzahlerTyp : EnumWrapper
    {
        private SteuerzahlerTyp(int id, string bez)
            : base(id, bez)
        { }

        public static SteuerzahlerTyp GetByID(int val)
        {
            return (SteuerzahlerTyp)EnumWrapper.GetByID(typeof(SteuerzahlerTyp), val);
        }

        public static SteuerzahlerTyp[] GetValues()
        {
            return (SteuerzahlerTyp[])EnumWrapper.GetValues(typeof(SteuerzahlerTyp));
        }

        public static readonly SteuerzahlerTyp JuristischePerson = new SteuerzahlerTyp(0, Sprachtools.Translate("juristische Person"));
        public static readonly SteuerzahlerTyp NatürlichePerson = new SteuerzahlerTyp(1, Sprachtools.Translate("natürliche Person"));
        public static readonly SteuerzahlerTyp Sonstige = new SteuerzahlerTyp(2, Sprachtools.Translate("Sonstige"));
    }

    public class ElektronischeRechnungArt : EnumWrapper
    {
        private ElektronischeRechnungArt(int id, string bez)
            : base(id, bez)
        { }

        public static ElektronischeRechnungArt GetByID(int val)
        {
            return (ElektronischeRechnungArt)EnumWrapper.GetByID(typeof(ElektronischeRechnungArt), val);
        }

        public static ElektronischeRechnungArt[] GetValues()
        {
            return (ElektronischeRechnungArt[])EnumWrapper.GetValues(typeof(ElektronischeRechnungArt));
        }

        /// <summary>
        /// Electronic invoice formats: UBL XML has ID 0 and ZUGFeRD has ID 1.
        /// </summary>
        public static readonly ElektronischeRechnungArt UBLXML = new ElektronischeRechnungArt(0, Sprachtools.Translate("UBL-XML"));
        public static readonly ElektronischeRechnungArt Zugferd = new ElektronischeRechnungArt(1, Sprachtools.Translate("ZUGFeRD"));
    }

    public class NiederlassungsTyp : EnumWrapper
    {
        private NiederlassungsTyp(int id, string bez)
            : base(id, bez)
        { }

        public static NiederlassungsTyp GetByID(int val)
        {
            return (NiederlassungsTyp)EnumWrapper.GetByID(typeof(NiederlassungsTyp), val);
        }

        public static NiederlassungsTyp[] GetValues()
        {
            return (NiederlassungsTyp[])EnumWrapper.GetValues(typeof(NiederlassungsTyp));
        }

        public static readonly NiederlassungsTyp KeineNiederlassung = new NiederlassungsTyp(0, Sprachtools.Translate("Keine Niederlassung"));
        /// <summary>
        /// The field named Unterniederlassung is labelled Zweigniederlassung, so code and the
        /// displayed text use different words for ID 1.
        /// </summary>
        public static readonly NiederlassungsTyp Unterniederlassung = new NiederlassungsTyp(1, Sprachtools.Translate("Zweigniederlassung"));
        public static readonly NiederlassungsTyp Hauptniederlassung = new NiederlassungsTyp(2, Sprachtools.Translate("Hauptniederlassung"));
    }

    public class SchlüsselArt : EnumWrapper
    {
        private SchlüsselArt(int id, string bez)
            : base(id, bez)
        { }
        /// <summary>
        /// Public and writable: GetValues() reads it at every call, so assigning a new number
        /// changes the Anzahl argument for every later caller.
        /// </summary>
        public static int Quellensteuerindex = 3;

        public static SchlüsselArt GetByID(int val)
        {
            return (SchlüsselArt)EnumWrapper.GetByID(typeof(SchlüsselArt), val);
        }

        public static SchlüsselArt[] GetValues()
        {
            // Passes QuellensteuerGewinn.ID, which is 3, as Trennindex, and Quellensteuerindex,
            // which is 3 unless reassigned, as Anzahl, so by default this equals GetValues(3, 3).
            return GetValues(QuellensteuerGewinn.ID, Quellensteuerindex);
        }

        public static SchlüsselArt[] GetValues(int Trennindex, int Anzahl)
        {
            // Forwards both numbers unchanged to the EnumWrapper overload and casts its result;
            // which entries come back is decided there.
            return (SchlüsselArt[])EnumWrapper.GetValues(typeof(SchlüsselArt), Trennindex, Anzahl);
        }

        public static readonly SchlüsselArt NullSchlüssel = new SchlüsselArt(0, "");
        public static readonly SchlüsselArt Mehrwertsteuer = new SchlüsselArt(1, Sprachtools.Translate("Mehrwertsteuer"));
        public static readonly SchlüsselArt Vorsteuer = new SchlüsselArt(2, Sprachtools.Translate("Vorsteuer"));
        /// <summary>
        /// The three Quellensteuer entries take IDs 3 to 5 and start at the ID that GetValues()
        /// passes as Trennindex.
        /// </summary>
        public static readonly SchlüsselArt QuellensteuerGewinn = new SchlüsselArt(3, Sprachtools.Translate("Quellensteuer Gewinn"));
        public static readonly SchlüsselArt QuellensteuerMwSt = new SchlüsselArt(4, Sprachtools.Translate("Quellensteuer MwSt"));
        public static readonly SchlüsselArt QuellensteuerGwSt = new SchlüsselArt(5, Sprachtools.Translate("Quellensteuer GwSt"));
    }



    public class DokArt : EnumWrapper
    {
        private DokArt(int id, string bez)
            : base(id, bez)
        { }

        public static DokArt GetByID(int val)
        {
            return (DokArt)EnumWrapper.GetByID(typeof(DokArt), val);
        }

        public static DokArt[] GetValues()
        {
            return (DokArt[])EnumWrapper.GetValues(typeof(DokArt));
        }

        /// <summary>
        /// Kinds of identity document, IDs 0 to 3.
        /// </summary>
        public static readonly DokArt Personalausweis = new DokArt(0, Sprachtools.Translate("Personalausweis"));
        public static readonly DokArt Pass = new DokArt(1, Sprachtools.Translate("Pass"));
        public static readonly DokArt Ausländerkarte = new DokArt(2, Sprachtools.Translate("Ausländerkarte"));
        public static readonly DokArt Sonstige = new DokArt(3, Sprachtools.Translate("Sonstige"));
    }

    public class UmsatzsteuerIDArt : EnumWrapper
    {
        private UmsatzsteuerIDArt(int id, string bez)
            : base(id, bez)
        { }

        public static UmsatzsteuerIDArt GetByID(int val)
        {
            return (UmsatzsteuerIDArt)EnumWrapper.GetByID(typeof(UmsatzsteuerIDArt), val);
        }

        public static UmsatzsteuerIDArt[] GetValues()
        {
            return (UmsatzsteuerIDArt[])EnumWrapper.GetValues(typeof(UmsatzsteuerIDArt));
        }

        /// <summary>
        /// Only this label is translated with TranslateDom in the Fibu domain; the other five use
        /// plain Translate. The label here matches DokArt.Ausländerkarte, but that value belongs to
        /// another type and has ID 2, while AusländerKarte here has ID 3.
        /// </summary>
        public static readonly UmsatzsteuerIDArt UmsatzsteuerID = new UmsatzsteuerIDArt(0, Sprachtools.TranslateDom(Domain.Fibu, "UST ID"));
        public static readonly UmsatzsteuerIDArt NIT = new UmsatzsteuerIDArt(1, Sprachtools.Translate("NIT"));
        public static readonly UmsatzsteuerIDArt Ausweis = new UmsatzsteuerIDArt(2, Sprachtools.Translate("Ausweis"));
        public static readonly UmsatzsteuerIDArt AusländerKarte = new UmsatzsteuerIDArt(3, Sprachtools.Translate("Ausländerkarte"));
        public static readonly UmsatzsteuerIDArt Reisepass = new UmsatzsteuerIDArt(4, Sprachtools.Translate("Reisepass"));
        public static readonly UmsatzsteuerIDArt Sonstige = new UmsatzsteuerIDArt(5, Sprachtools.Translate("Sonstige"));
    }


    public class SteuerNrArt : EnumWrapper
    {
        private SteuerNrArt(int id, string bez)
            : base(id, bez)
        { }

        public static SteuerNrArt GetByID(int val)
        {
            return (SteuerNrArt)EnumWrapper.GetByID(typeof(SteuerNrArt), val);
        }

        public static SteuerNrArt[] GetValues()
        {
            return (SteuerNrArt[])EnumWrapper.GetValues(typeof(SteuerNrArt));
        }

        public static readonly SteuerNrArt Steuernummer = new SteuerNrArt(0, Sprachtools.Translate("Steuernummer"));
        /// <summary>
        /// The field is named Sonstiges but labelled Sonstige, the same text as the Sonstige
        /// entries of SteuerzahlerTyp, DokArt and UmsatzsteuerIDArt; only the type and the ID tell
        /// them apart.
        /// </summary>
        public static readonly SteuerNrArt Sonstiges = new SteuerNrArt(1, Sprachtools.Translate("Sonstige"));
    }

    public class BerichtigungsArt : EnumWrapper
    {
        private BerichtigungsArt(int id, string bez)
            : base(id, bez)
        { }

        public static BerichtigungsArt GetByID(int val)
        {
            return (BerichtigungsArt)EnumWrapper.GetByID(typeof(BerichtigungsArt), val);
        }

        public static BerichtigungsArt[] GetValues()
        {
            return (BerichtigungsArt[])EnumWrapper.GetValues(typeof(BerichtigungsArt));
        }

        /// <summary>
        /// Correction kinds with IDs 0 to 4, where ID 0 stands for no correction.
        /// </summary>
        public static readonly BerichtigungsArt KeineBerichtigung = new BerichtigungsArt(0, Sprachtools.Translate("Keine Berichtigung"));
        public static readonly BerichtigungsArt Privatdeklaration = new BerichtigungsArt(1, Sprachtools.Translate("Privatdeklaration"));
        public static readonly BerichtigungsArt BerichtigungnachGesetz = new BerichtigungsArt(2, Sprachtools.Translate("Berichtigung nach Gesetz 962 von 2005"));
        public static readonly BerichtigungsArt BerichtigungnachVersendung = new BerichtigungsArt(3, Sprachtools.Translate("Berichtigung nach Versendung"));
        public static readonly BerichtigungsArt Entwurfskorrektur = new BerichtigungsArt(4, Sprachtools.Translate("Entwurfskorrektur nach Artikel 589 der TE"));
    }

    public class BerichtigungsArtQStGwSt : EnumWrapper
    {
        private BerichtigungsArtQStGwSt(int id, string bez)
            : base(id, bez)
        { }

        public static BerichtigungsArtQStGwSt GetByID(int val)
        {
            return (BerichtigungsArtQStGwSt)EnumWrapper.GetByID(typeof(BerichtigungsArtQStGwSt), val);
        }

        public static BerichtigungsArtQStGwSt[] GetValues()
        {
            return (BerichtigungsArtQStGwSt[])EnumWrapper.GetValues(typeof(BerichtigungsArtQStGwSt));
        }

        public static readonly BerichtigungsArtQStGwSt Erklärung = new BerichtigungsArtQStGwSt(0, Sprachtools.Translate("Erklärung"));
        /// <summary>
        /// Korrektur has ID 1 here and also in SanktionQStGwSt, but the two are separate types, so
        /// a stored 1 must be read with the matching GetByID.
        /// </summary>
        public static readonly BerichtigungsArtQStGwSt Korrektur = new BerichtigungsArtQStGwSt(1, Sprachtools.Translate("Korrektur"));
        public static readonly BerichtigungsArtQStGwSt Zahlung = new BerichtigungsArtQStGwSt(2, Sprachtools.Translate("Zahlung"));
    }

    public class SanktionQStGwSt : EnumWrapper
    {
        private SanktionQStGwSt(int id, string bez)
            : base(id, bez)
        { }

        public static SanktionQStGwSt GetByID(int val)
        {
            return (SanktionQStGwSt)EnumWrapper.GetByID(typeof(SanktionQStGwSt), val);
        }

        public static SanktionQStGwSt[] GetValues()
        {
            return (SanktionQStGwSt[])EnumWrapper.GetValues(typeof(SanktionQStGwSt));
        }

        /// <summary>
        /// Ohne has ID 0 here but ID 2 in MwStBerechungsart, so equal labels do not mean equal IDs
        /// across types.
        /// </summary>
        public static readonly SanktionQStGwSt Ohne = new SanktionQStGwSt(0, Sprachtools.Translate("Ohne"));
        public static readonly SanktionQStGwSt Korrektur = new SanktionQStGwSt(1, Sprachtools.Translate("Korrektur"));
        public static readonly SanktionQStGwSt Verspätung = new SanktionQStGwSt(2, Sprachtools.Translate("Verspätung"));
        public static readonly SanktionQStGwSt Ungenauigkeit = new SanktionQStGwSt(3, Sprachtools.Translate("Ungenauigkeit (Verringerung)"));
        
    }
}
