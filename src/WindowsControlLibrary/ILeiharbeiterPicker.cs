/*
 * Picker contract for a Leiharbeiter: DatensatzID and LeihArbID are settable. The other members
 * are read-only details of the picked record: Anschrift, names, function, department, phone, fax,
 * mobile, e-mail and image bytes.
 */
using System.Drawing;

namespace WindowsControlLibrary
{
    public interface ILeiharbeiterPicker
    {
        int DatensatzID { get; set; }
        int LeihArbID { get; set; }

        Anschrift Anschrift { get; }
        string Nachname { get; }
        string Vorname { get; }
        string Funktion { get; }
        string Abteilung { get; }
        string VollerName { get; }
        string Vorw { get; }
        string Tel { get; }
        string FaxVorw { get; }
        string Fax { get; }
        string HandyVorw { get; }
        string Handy { get; }
        string Email { get; }
        byte[] Image { get; }
    }
}
