/*
 * Contract for one Postbuch entry: a read-only ID plus editable Posttyp, date, Ansprechpartner,
 * firm, document and address types, references, subject, content, confirmation flag, Anschrift as
 * ID and object, and visibility. It also offers AddToEmpfänger for a file name, Delete, Save,
 * LeaveEditmode and QueryEditmode.
 */
using DatabaseLibrary;

namespace WindowsControlLibrary
{
    public interface IPostbuchEintrag
    {
        int ID { get; }

        Posttyp Posttyp { get; set; }
        FenvitoDate Datum { get; set; }
        string Ansprechpartner{get; set;}
        string Firma { get; set; }
        int Dokumenttyp { get; set; }
        PostAdresstyp Adresstyp {get; set; }

        string IhrZeichen { get; set; }
        string UnserZeichen { set; get; }
        string Betreff { set; get; }
        string Inhalt { get; set; }
        
        bool Bestätigt{get;set;}
        int AnschriftID { get; set; }
        Anschrift Anschrift { get; set; }
        bool Sichtbar { get; set; }

        void AddToEmpfänger(string filename);
        void Delete();
        void Save();
        void LeaveEditmode();
        bool QueryEditmode();
    }
    
}
