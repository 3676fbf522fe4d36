/*
 * Recipient contract for an e-mail or letter, chosen by dokumentTyp, with an empfängerTyp, e-mail
 * and full names. It holds integer links to the Anschrift, Ansprechpartner, Postbuch, Kontakt,
 * recipient key and Beleg records.
 */
namespace WindowsControlLibrary
{
   public enum dokumentTyp { EMail, Brief }

   public enum empfängerTyp { KundeInteressent, LieferantHersteller, PersonalBewerber, Leiharbeiter, Ansprechpartner, SonstigeManuell }

   public interface IKontaktObjekt
   {
       dokumentTyp DokumentTyp { get; set; }
       empfängerTyp EmpfängerTyp { get; set; }

       string EMail { get; set; }
       string VollName { get; set; }
       string AnsprechpartnerVollName { get; set; }

       int AnschriftID { get; set; }
       int AnsprechpartnerID { get; set; }
       int PostbuchID { get; set; }
       int KontaktID { get; set; }
       int EmpfängerPrimaryKey { get; set; }
       int BelegID { get; set; }

       string ToString(); 
   }
}
