/*
 * Letter contract with a read-only ID and created and changed dates. It has editable number,
 * rights, references, subject, address type and recipient, letter type and contact IDs, plus Save
 * and Delete.
 */
using DatabaseLibrary;
using System.Runtime;
using System.Windows;
using Benutzerverwaltung;

namespace WindowsControlLibrary
{
    public interface IBriefdokument
    {
        int ID { get; }
        FenvitoDate Erstellt { get; }
        FenvitoDate Geändert { get; }

        string Briefnummer{get;set;}

        BriefRechte Recht { get; set; }
        string IhrZeichen { get; set; }
        string UnserZeichen { get; set; }
        string Betreff { get; set; }
        PostAdresstyp Adresstyp{get;set;}
        int EmpfängerID{get;set;}
        int Brieftyp{get;set;}
        int KontaktID{get;set;}

        void Delete();
        void Save();
    }
}
