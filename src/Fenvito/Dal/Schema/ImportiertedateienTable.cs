/*
 * Maps table importiertedateien, which has only its key ImportierteDateienID (primary key, autoInc
 * set) and the column aDateiname. Each instance builds its own columns, bound to that instance and
 * its alias.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ImportiertedateienTable : Table
    {
        public readonly TableColumn ImportierteDateienID;
        public readonly TableColumn aDateiname;

        public ImportiertedateienTable(String alias) : base("importiertedateien", alias)
        {
            ImportierteDateienID = new TableColumn(this, "ImportierteDateienID");
            primaryKey = ImportierteDateienID;
            autoInc = true;
            aDateiname = new TableColumn(this, "aDateiname");
        }
    }
}
