using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema {
    /// <summary>
    /// Schema mit dem Tabellenaliasnamen \"folgeartikel\".
    /// </summary>
    public sealed class FolgeartikelTable : Table {
         /// <summary>Die Spalte \"FolgeArtikel\".</summary>
         public readonly TableColumn FolgeArtikel;
         /// <summary>Die Spalte \"ArtikelID\".</summary>
         public readonly TableColumn ArtikelID;
         /// <summary>Die Spalte \"FolgeArtikelID\".</summary>
         public readonly TableColumn FolgeArtikelID;
         /// <summary>Die Spalte \"fpMenge\".</summary>
         public readonly TableColumn fpMenge;
         /// <summary>Die Spalte \"fpEinzelpreis\".</summary>
         public readonly TableColumn fpEinzelpreis;
         /// <summary>Die Spalte \"eTyp\".</summary>
         public readonly TableColumn eTyp;
         /// <summary>Die Spalte \"eVorschlagen\".</summary>
         public readonly TableColumn eVorschlagen;
         /// <summary>Die Spalte \"eWaWiBereich\".</summary>
         public readonly TableColumn eWaWiBereich;
         /// <summary>Die Spalte \"bSkontierbar\".</summary>
         public readonly TableColumn bSkontierbar;
         /// <summary>Die Spalte \"bMengeFixiert\".</summary>
         public readonly TableColumn bMengeFixiert;
         /// <summary>Die Spalte \"bListenpreis\".</summary>
         public readonly TableColumn bListenpreis;
         /// <summary>Die Spalte \"fpSchwelle\".</summary>
         public readonly TableColumn fpSchwelle;
         /// <summary>Die Spalte \"fpSchwelleBis\".</summary>
         public readonly TableColumn fpSchwelleBis;
        /// <summary>
        /// Erstellt ein neues Schema.
        /// </summary>
        /// <param name="alias">Alias dieser Tabelle</param>
        public FolgeartikelTable(string alias) : base("folgeartikel", alias) {
             // The key column is named "FolgeArtikel" and differs from FolgeArtikelID below. The
             // key is this column, not FolgeArtikelID.
             FolgeArtikel = new TableColumn(this, "FolgeArtikel");
                primaryKey = FolgeArtikel;
                // The key is auto-incremented, so inserts must not supply it.
                this.autoInc = true;
             ArtikelID = new TableColumn(this, "ArtikelID");
             // ArtikelID and FolgeArtikelID are two separate columns. Each row links one article
             // to one follow-up article.
             FolgeArtikelID = new TableColumn(this, "FolgeArtikelID");
             fpMenge = new TableColumn(this, "fpMenge");
             fpEinzelpreis = new TableColumn(this, "fpEinzelpreis");
             eTyp = new TableColumn(this, "eTyp");
             eVorschlagen = new TableColumn(this, "eVorschlagen");
             eWaWiBereich = new TableColumn(this, "eWaWiBereich");
             bSkontierbar = new TableColumn(this, "bSkontierbar");
             bMengeFixiert = new TableColumn(this, "bMengeFixiert");
             bListenpreis = new TableColumn(this, "bListenpreis");
             // fpSchwelle and fpSchwelleBis are independent columns; no range check between them
             // exists in this type.
             fpSchwelle = new TableColumn(this, "fpSchwelle");
             fpSchwelleBis = new TableColumn(this, "fpSchwelleBis");
        }
    }
}
