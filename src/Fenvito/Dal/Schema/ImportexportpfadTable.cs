/*
 * Maps table importexportpfad to column fields for an alias. ImportExportPfadID is the primary key
 * with autoInc set. ePfadTyp, aPfad and aBezeichnung are the other columns.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class ImportexportpfadTable : Table
    {
        public readonly TableColumn ImportExportPfadID;
        public readonly TableColumn ePfadTyp;
        public readonly TableColumn aPfad;
        public readonly TableColumn aBezeichnung;

        public ImportexportpfadTable(String alias) : base("importexportpfad", alias)
        {
            ImportExportPfadID = new TableColumn(this, "ImportExportPfadID");
            primaryKey = ImportExportPfadID;
            autoInc = true;
            ePfadTyp = new TableColumn(this, "ePfadTyp");
            aPfad = new TableColumn(this, "aPfad");
            aBezeichnung = new TableColumn(this, "aBezeichnung");
        }
    }
}
