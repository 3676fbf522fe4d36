/*
 * Maps table handy. HandyID is set as primary key, but unlike most tables here this constructor
 * does not set autoInc.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class HandyTable : Table
    {
        public readonly TableColumn aVorwahl;
        public readonly TableColumn HandyID;

        public HandyTable(String alias) : base("handy", alias)
        {
            aVorwahl = new TableColumn(this, "aVorwahl");
            HandyID = new TableColumn(this, "HandyID");
            primaryKey = HandyID;
        }
    }
}
