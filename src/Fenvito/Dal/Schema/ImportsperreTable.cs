/*
 * Maps table importsperre with the key ImportSperreID (primary key, autoInc set) and the columns
 * aDateiPfad and MandConnID. The columns are created in the constructor, so each alias gets its
 * own set.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ImportsperreTable : Table
    {
        public readonly TableColumn ImportSperreID;
        public readonly TableColumn aDateiPfad;
        public readonly TableColumn MandConnID;

        public ImportsperreTable(String alias) : base("importsperre", alias)
        {
            ImportSperreID = new TableColumn(this, "ImportSperreID");
            primaryKey = ImportSperreID;
            autoInc = true;
            aDateiPfad = new TableColumn(this, "aDateiPfad");
            MandConnID = new TableColumn(this, "MandConnID");
        }
    }
}
