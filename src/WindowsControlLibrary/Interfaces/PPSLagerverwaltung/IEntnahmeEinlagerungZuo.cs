/*
 * Contract for an Entnahme/Einlagerung record. Create takes a leoID and a decimal quantity, while
 * the Menge property is a WertEinheit, and AuftragID is read-only.
 */
using System;
using WindowsControlLibrary.SpecialControls.Einheiten;

namespace WindowsControlLibrary.Interfaces.PPSLagerverwaltung
{
    public interface IEntnahmeEinlagerungZuo
    {
        void Create(int leoID, decimal menge);
        WertEinheit Menge { get; set; }
        int LagerEinzelobjektID { get; set; }
        string Gebindenummer { get; set; }
        string Charge { get; set; }
        string Serial { get; set; }
        string Zeichnungsnummer { get; set; }
        string Version { get; set; }
        int AuftragID { get; }
    }
}
