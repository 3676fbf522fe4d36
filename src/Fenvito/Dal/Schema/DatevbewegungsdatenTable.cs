/*
 * Declares the "datevbewegungsdaten" table, the widest in this group, with thirty-five columns
 * held in readonly TableColumn fields. The constructor passes the table name and the caller's
 * alias to Table. It creates DatevBewegungsdatenID first and makes it the auto-incremented primary
 * key. It then creates the remaining columns in the same order as the field declarations. Every
 * column gets this instance as its owner, so the alias chosen at construction applies to all of
 * them.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class DatevbewegungsdatenTable : Table {
      public readonly TableColumn DatevBewegungsdatenID;
      public readonly TableColumn aUmsatzKennzeichen;
      public readonly TableColumn fpUmsatz;
      public readonly TableColumn Buchungsschluessel;
      public readonly TableColumn Gegenkonto;
      public readonly TableColumn aBelegfeld1;
      public readonly TableColumn aBelegfeld2;
      public readonly TableColumn dateDatum;
      public readonly TableColumn Konto;
      public readonly TableColumn Kost1;
      public readonly TableColumn Kost2;
      public readonly TableColumn fpKOSTMenge;
      public readonly TableColumn fpSkonto;
      public readonly TableColumn aBuchungstext;
      public readonly TableColumn aUStIdentifikationsNr;
      public readonly TableColumn fpEUSteuersatz;
      public readonly TableColumn aWaehrungsKZUmsatz;
      public readonly TableColumn fpBasiswaehrungsbetrag;
      public readonly TableColumn aWaehrungsKZBasiswaehrung;
      public readonly TableColumn fpWaehrungskurs;
      public readonly TableColumn eDatenTyp;
      public readonly TableColumn bAusgelagert;
      public readonly TableColumn VersionHash;
      public readonly TableColumn SollHabenKennzeichen;
      public readonly TableColumn BelegID;
      public readonly TableColumn BuchungID;
      public readonly TableColumn BuchungVorgangID;
      public readonly TableColumn eStapelKennzeichen;
      public readonly TableColumn eSplitbuchung;
      public readonly TableColumn GegenKontoID;
      public readonly TableColumn KontoID;
      public readonly TableColumn PeriodeID;
      public readonly TableColumn bFestschreibekennzeichen;
      public readonly TableColumn dateLeistungsDatum;
      public readonly TableColumn dateSteuerPeriodeDatum;
      public DatevbewegungsdatenTable(string alias) : base("datevbewegungsdaten", alias) {
         DatevBewegungsdatenID = new TableColumn(this, "DatevBewegungsdatenID");
         // The key field is constructed on the line before. Assigning it earlier would leave
         // primaryKey holding null, since a readonly field is unset until the constructor writes
         // it.
         primaryKey = DatevBewegungsdatenID;
         autoInc = true;
         aUmsatzKennzeichen = new TableColumn(this, "aUmsatzKennzeichen");
         fpUmsatz = new TableColumn(this, "fpUmsatz");
         Buchungsschluessel = new TableColumn(this, "Buchungsschluessel");
         // Gegenkonto and, further down, GegenKontoID are two separate columns with distinct
         // names, and code that filters or joins must pick the one it means. The same holds for
         // Konto and KontoID.
         Gegenkonto = new TableColumn(this, "Gegenkonto");
         aBelegfeld1 = new TableColumn(this, "aBelegfeld1");
         aBelegfeld2 = new TableColumn(this, "aBelegfeld2");
         dateDatum = new TableColumn(this, "dateDatum");
         Konto = new TableColumn(this, "Konto");
         // The C# fields are Kost1 and Kost2, but the names handed to TableColumn are the
         // upper-case "KOST1" and "KOST2". The column is created with the string, not the field
         // name, so renaming the field leaves the column name unchanged.
         Kost1 = new TableColumn(this, "KOST1");
         Kost2 = new TableColumn(this, "KOST2");
         fpKOSTMenge = new TableColumn(this, "fpKOSTMenge");
         fpSkonto = new TableColumn(this, "fpSkonto");
         aBuchungstext = new TableColumn(this, "aBuchungstext");
         aUStIdentifikationsNr = new TableColumn(this, "aUStIdentifikationsNr");
         fpEUSteuersatz = new TableColumn(this, "fpEUSteuersatz");
         aWaehrungsKZUmsatz = new TableColumn(this, "aWaehrungsKZUmsatz");
         fpBasiswaehrungsbetrag = new TableColumn(this, "fpBasiswaehrungsbetrag");
         aWaehrungsKZBasiswaehrung = new TableColumn(this, "aWaehrungsKZBasiswaehrung");
         fpWaehrungskurs = new TableColumn(this, "fpWaehrungskurs");
         eDatenTyp = new TableColumn(this, "eDatenTyp");
         bAusgelagert = new TableColumn(this, "bAusgelagert");
         // VersionHash is a plain column here, as it is in the clipboard, dateveinrichtung and
         // bwaaufbau tables; nothing in this constructor sets or computes it.
         VersionHash = new TableColumn(this, "VersionHash");
         SollHabenKennzeichen = new TableColumn(this, "SollHabenKennzeichen");
         // BelegID, BuchungID, BuchungVorgangID, PeriodeID, GegenKontoID and KontoID are ordinary
         // columns; only DatevBewegungsdatenID is registered as primaryKey.
         BelegID = new TableColumn(this, "BelegID");
         BuchungID = new TableColumn(this, "BuchungID");
         BuchungVorgangID = new TableColumn(this, "BuchungVorgangID");
         eStapelKennzeichen = new TableColumn(this, "eStapelKennzeichen");
         eSplitbuchung = new TableColumn(this, "eSplitbuchung");
         GegenKontoID = new TableColumn(this, "GegenKontoID");
         KontoID = new TableColumn(this, "KontoID");
         PeriodeID = new TableColumn(this, "PeriodeID");
         bFestschreibekennzeichen = new TableColumn(this, "bFestschreibekennzeichen");
         dateLeistungsDatum = new TableColumn(this, "dateLeistungsDatum");
         dateSteuerPeriodeDatum = new TableColumn(this, "dateSteuerPeriodeDatum");
      }
   }
}
