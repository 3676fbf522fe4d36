/*
 * Declares the "dateveinrichtung" table with fifteen columns. DatevEinrichtungID is the
 * auto-incremented primary key, and the rest are created in declaration order against this
 * instance, so they all share the alias passed in.
 */
using DatabaseLibrary.Dal;
using DatabaseLibrary.Db;

namespace Fenvito.Dal.Schema {
   public sealed class DateveinrichtungTable : Table {
      public readonly TableColumn DatevEinrichtungID;
      public readonly TableColumn aDFVKennzeichen;
      public readonly TableColumn BeraterNr;
      public readonly TableColumn eKontonummern;
      public readonly TableColumn MandantenNr;
      public readonly TableColumn dateDatumVon;
      public readonly TableColumn dateDatumBis;
      public readonly TableColumn Jahr;
      public readonly TableColumn aDokumentenPfad;
      public readonly TableColumn VersionHash;
      public readonly TableColumn DatevFormatKz;
      public readonly TableColumn VersionsNummer;
      public readonly TableColumn aBeraterName;
      public readonly TableColumn PeriodeIDVon;
      public readonly TableColumn PeriodeIDBis;
      public DateveinrichtungTable(string alias) : base("dateveinrichtung", alias) {
         DatevEinrichtungID = new TableColumn(this, "DatevEinrichtungID");
         primaryKey = DatevEinrichtungID;
         autoInc = true;
         aDFVKennzeichen = new TableColumn(this, "aDFVKennzeichen");
         BeraterNr = new TableColumn(this, "BeraterNr");
         eKontonummern = new TableColumn(this, "eKontonummern");
         MandantenNr = new TableColumn(this, "MandantenNr");
         // dateDatumVon with dateDatumBis, and further down PeriodeIDVon with PeriodeIDBis, are
         // declared as separate columns side by side; this class enforces no relation between the
         // members of either pair.
         dateDatumVon = new TableColumn(this, "dateDatumVon");
         dateDatumBis = new TableColumn(this, "dateDatumBis");
         // Jahr is its own column next to the date and period ranges; nothing here derives it from
         // them.
         Jahr = new TableColumn(this, "Jahr");
         aDokumentenPfad = new TableColumn(this, "aDokumentenPfad");
         VersionHash = new TableColumn(this, "VersionHash");
         DatevFormatKz = new TableColumn(this, "DatevFormatKz");
         VersionsNummer = new TableColumn(this, "VersionsNummer");
         aBeraterName = new TableColumn(this, "aBeraterName");
         // PeriodeIDVon and PeriodeIDBis are plain columns like the rest; only DatevEinrichtungID
         // is registered as primaryKey.
         PeriodeIDVon = new TableColumn(this, "PeriodeIDVon");
         PeriodeIDBis = new TableColumn(this, "PeriodeIDBis");
      }
   }
}
