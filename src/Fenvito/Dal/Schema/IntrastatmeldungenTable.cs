/*
 * Maps table intrastatmeldungen to column fields under an alias. IntraMeldungsID is the primary
 * key with autoInc set. After it come Datum, aBemerkungen, bAbgeschlossen, dateMeldungVon,
 * dateMeldungBis and VersionHash.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class IntrastatmeldungenTable : Table
    {
        public readonly TableColumn IntraMeldungsID;
        public readonly TableColumn Datum;
        public readonly TableColumn aBemerkungen;
        public readonly TableColumn bAbgeschlossen;
        public readonly TableColumn dateMeldungVon;
        public readonly TableColumn dateMeldungBis;
        public readonly TableColumn VersionHash;

        public IntrastatmeldungenTable(String alias) : base("intrastatmeldungen", alias)
        {
            IntraMeldungsID = new TableColumn(this, "IntraMeldungsID");
            // primaryKey must follow the creation of IntraMeldungsID. Set earlier, it would hold
            // null, since readonly fields start as null.
            primaryKey = IntraMeldungsID;
            autoInc = true;
            Datum = new TableColumn(this, "Datum");
            aBemerkungen = new TableColumn(this, "aBemerkungen");
            bAbgeschlossen = new TableColumn(this, "bAbgeschlossen");
            dateMeldungVon = new TableColumn(this, "dateMeldungVon");
            dateMeldungBis = new TableColumn(this, "dateMeldungBis");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
