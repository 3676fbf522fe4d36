/*
 * Contract for an object that carries a WertEinheit quantity, a LagerEinzelobjektID, several
 * identifying strings and a read-only AuftragID. Create takes an integer leoID and a decimal
 * menge.
 */
using WindowsControlLibrary.SpecialControls.Einheiten;

namespace WindowsControlLibrary.PPSLagerverwaltung
{
    public interface IEntnahmeEinlagerungZuo
    {
        void Create(int leoID, decimal menge);

        WertEinheit Menge { get; set; }

        int LagerEinzelobjektID { get; set; }

        string Reststücknummer { get; set; }

        string Charge { get; set; }

        string Serial { get; set; }

        string Zeichnungsnummer { get; set; }

        string Version { get; set; }

        int AuftragID { get; }
    }
}
