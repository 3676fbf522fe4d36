/*
 * Gives code typed handles on the columns of the table "waehrung": the table name and alias go to
 * Table, and every column name comes from nameof, so each matches its field identifier exactly.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class WaehrungTable : Table
    {
        public readonly TableColumn WaehrungID;
        public readonly TableColumn aWaehrung;
        public readonly TableColumn aKuerzel;
        public readonly TableColumn fpKurs;
        public readonly TableColumn NachkommaStellen;
        public readonly TableColumn dateAktDatum;
        public readonly TableColumn aWKZ;
        public readonly TableColumn dateRefDatum;

        public WaehrungTable(string alias)
            : base("waehrung", alias)
        {
            this.WaehrungID = new TableColumn(this, nameof(WaehrungID));
            // primaryKey is set only after WaehrungID is created, because it copies the field's
            // value, which is still null before that assignment. Unlike most of these tables,
            // autoInc is not set here.
            this.primaryKey = this.WaehrungID;
            this.aWaehrung = new TableColumn(this, nameof(aWaehrung));
            this.aKuerzel = new TableColumn(this, nameof(aKuerzel));
            this.fpKurs = new TableColumn(this, nameof(fpKurs));
            this.NachkommaStellen = new TableColumn(this, nameof(NachkommaStellen));
            this.dateAktDatum = new TableColumn(this, nameof(dateAktDatum));
            this.aWKZ = new TableColumn(this, nameof(aWKZ));
            this.dateRefDatum = new TableColumn(this, nameof(dateRefDatum));
        }
    }
}
