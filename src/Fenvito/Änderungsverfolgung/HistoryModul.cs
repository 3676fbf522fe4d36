/*
 * Defines a fixed set of history modules as EnumWrapper instances, each pairing a numeric ID and a
 * display name with the table that holds that module's history assignments. The private
 * constructor limits the set to the eleven static fields, with IDs 1 to 11. GetByID and GetValues
 * hide the base versions and cast the base results, so callers get typed HistoryModul values.
 */
using WindowsControlLibrary;
using DatabaseLibrary.Dal;
using Fenvito.Dal;
using Fenvito.Dal.Schema;

namespace WindowsControlLibrary.Änderungsverfolgung
{
    public class HistoryModul : EnumWrapper
    {
        private Table table;
        public Table Table { get { return table; } }


        private HistoryModul(int id, string bez, Table table) :base(id, bez){ this.table = table;}

        public static readonly HistoryModul Artikel = new HistoryModul(1, "Artikel", Tables.Artikelhistoryzuordnung);
        public static readonly HistoryModul Belege = new HistoryModul(2, "Belege", Tables.Beleghistoryzuordnung);
        public static readonly HistoryModul Aufgaben = new HistoryModul(3, "Aufgaben", Tables.Aufgabenhistoryzuordnung);
        public static readonly HistoryModul Währung = new HistoryModul(4, "Währung", Tables.Waehrunghistoryzuordnung);
        public static readonly HistoryModul Geschäftspartner = new HistoryModul(5, "Geschäftspartner", Tables.Geschaeftspartnerhistoriezuordnung);
        public static readonly HistoryModul Stückliste = new HistoryModul(6, "Stückliste", Tables.Stuecklistenhistoryzuordnung);
        public static readonly HistoryModul Inventur = new HistoryModul(7, "Inventur", Tables.Inventurhistoryzuordnung);
        public static readonly HistoryModul Versand = new HistoryModul(8, "Versand", Tables.Sendunghistoryzuordnung);
        /// <summary>
        /// The display name is Einheiten, not the field name Einheit.
        /// </summary>
        public static readonly HistoryModul Einheit = new HistoryModul(9, "Einheiten", Tables.Einheithistoryzuordnung);
        public static readonly HistoryModul Projekt = new HistoryModul(10, "Projekt", Tables.Projekthistoriezuordnung);
        public static readonly HistoryModul Lieferantenkatalog = new HistoryModul(11, "Lieferantenkatalog", Tables.Lieferantenartikelhistoryzuordnung);
        /// <summary>
        /// Hides the base method so that a lookup by ID returns the typed instance.
        /// </summary>
        public new static HistoryModul GetByID(int val){ return (HistoryModul)EnumWrapper.GetByID(typeof(HistoryModul), val); }
        public new static HistoryModul[] GetValues(){ return (HistoryModul[])EnumWrapper.GetValues(typeof(HistoryModul)); }
    }
}
