/*
 * Maps table guvpositionen to one TableColumn per column under the given alias. GuVPositionID is
 * the primary key, with autoInc set. After it come text columns, five group IDs, two fp value
 * columns and VersionHash.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GuvpositionenTable : Table
    {
        public readonly TableColumn GuVPositionID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn GuVPosition;
        public readonly TableColumn aDetailliert;
        public readonly TableColumn aGuVZeile;
        public readonly TableColumn GruppeID1;
        public readonly TableColumn GruppeID2;
        public readonly TableColumn GruppeID3;
        public readonly TableColumn GruppeID4;
        public readonly TableColumn GruppeID5;
        public readonly TableColumn fpWert1;
        public readonly TableColumn fpWert2;
        public readonly TableColumn VersionHash;

        public GuvpositionenTable(String alias) : base("guvpositionen", alias)
        {
            GuVPositionID = new TableColumn(this, "GuVPositionID");
            // primaryKey and autoInc are fields of Table. They are set right after the key column
            // exists, because before that the readonly field is null.
            primaryKey = GuVPositionID;
            autoInc = true;
            aBezeichnung = new TableColumn(this, "aBezeichnung");
            GuVPosition = new TableColumn(this, "GuVPosition");
            aDetailliert = new TableColumn(this, "aDetailliert");
            aGuVZeile = new TableColumn(this, "aGuVZeile");
            // GruppeID1 to GruppeID5 are five separate columns, each in its own field.
            GruppeID1 = new TableColumn(this, "GruppeID1");
            GruppeID2 = new TableColumn(this, "GruppeID2");
            GruppeID3 = new TableColumn(this, "GruppeID3");
            GruppeID4 = new TableColumn(this, "GruppeID4");
            GruppeID5 = new TableColumn(this, "GruppeID5");
            fpWert1 = new TableColumn(this, "fpWert1");
            fpWert2 = new TableColumn(this, "fpWert2");
            VersionHash = new TableColumn(this, "VersionHash");
        }
    }
}
