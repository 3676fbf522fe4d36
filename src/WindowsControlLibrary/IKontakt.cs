/*
 * Contact record contract with editable time as text, date, Beleg, remarks, subject, participant
 * and post entry IDs, participant type, contact kind and firm. It also has a write-only AnspID and
 * Save.
 */
using DatabaseLibrary;

namespace WindowsControlLibrary
{
    public interface IKontakt
    {
        void Save();

        int ID { get; }
        string Uhrzeit { get; set; }
        FenvitoDate Date { get; set; }
        string Beleg { get; set;}
        string Bemerkungen { get; set;}
        string Betreff { get; set; }
        int TeilnehmerID { get; set; }
        int PosteintragID { get; set; }
        TeilnehmerTyp TeilnehmerTyp { get; set;}
        int AnspID { set; }
        string Kontaktart { get; set; }
        string Firma { get; set; }
    }
}
