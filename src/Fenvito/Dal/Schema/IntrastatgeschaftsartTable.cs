/*
 * Maps table intrastatgeschaftsart. IntraGeschArtID is the primary key with autoInc set.
 * GeschArtNr and aGeschArtBeschreibung are separate columns beside it.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class IntrastatgeschaftsartTable : Table
    {
        public readonly TableColumn IntraGeschArtID;
        public readonly TableColumn GeschArtNr;
        public readonly TableColumn aGeschArtBeschreibung;

        public IntrastatgeschaftsartTable(String alias) : base("intrastatgeschaftsart", alias)
        {
            IntraGeschArtID = new TableColumn(this, "IntraGeschArtID");
            primaryKey = IntraGeschArtID;
            autoInc = true;
            // GeschArtNr is a column of its own, apart from the primary key IntraGeschArtID.
            GeschArtNr = new TableColumn(this, "GeschArtNr");
            aGeschArtBeschreibung = new TableColumn(this, "aGeschArtBeschreibung");
        }
    }
}
