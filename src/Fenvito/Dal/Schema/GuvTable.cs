/*
 * Maps table guv with its two columns, aBezeichnung and fpBetrag. Unlike the other schema tables
 * here, it sets neither primaryKey nor autoInc.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GuvTable : Table
    {
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn fpBetrag;

        public GuvTable(String alias) : base("guv", alias)
        {
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            fpBetrag = new TableColumn(this, "fpBetrag");
        }
    }
}
