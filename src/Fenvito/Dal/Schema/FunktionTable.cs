/*
 * Maps the two-column "funktion" table with primaryKey FunkID. Unlike most sibling tables, this
 * one does not set autoInc here.
 */
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class FunktionTable : Table
    {
        public readonly TableColumn FunkID;
        public readonly TableColumn aFunktion;
        public FunktionTable(string alias)
            : base("funktion", alias)
        {
            this.FunkID = new TableColumn(this, "FunkID");
            this.primaryKey = this.FunkID;
            this.aFunktion = new TableColumn(this, "aFunktion");
        }
    }
}
