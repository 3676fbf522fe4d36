/*
 * Maps table intrastatmasseinheit. Its only columns here are the primary key
 * IntrastatMassEinheitID, with autoInc set, and aBez.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class IntrastatmasseinheitTable : Table
    {
        public readonly TableColumn IntrastatMassEinheitID;
        public readonly TableColumn aBez;

        public IntrastatmasseinheitTable(String alias) : base("intrastatmasseinheit", alias)
        {
            IntrastatMassEinheitID = new TableColumn(this, "IntrastatMassEinheitID");
            primaryKey = IntrastatMassEinheitID;
            autoInc = true;
            aBez = new TableColumn(this, "aBez");
        }
    }
}
