/*
 * Two-member enum in which Angebot is 0 and is the default.
 */
using DatabaseLibrary;

namespace PPS.Fertigungsaufträge
{
    public enum FertigungsauftragTyp
    {
        Angebot,
        Auftrag,
    }
}
