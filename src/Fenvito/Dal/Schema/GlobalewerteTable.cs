/*
 * Describes the globalewerte table for building queries: one readonly TableColumn per database
 * column, each created in the constructor with this table as its owner. WerteID is the primary
 * key, and autoInc is set right after it.
 */
using System;
using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class GlobalewerteTable : Table
    {
        public readonly TableColumn WerteID;
        /// <summary>
        /// Has the same column name as the key of globaleoptionen, OptionenID.
        /// </summary>
        public readonly TableColumn OptionenID;
        public readonly TableColumn OptionswertIconID;
        public readonly TableColumn FolgeOptionenID;
        public readonly TableColumn aWert;
        public readonly TableColumn aBeschreibung;
        public readonly TableColumn aKuerzel;
        public readonly TableColumn aNummer;
        public readonly TableColumn fpEK;
        /// <summary>
        /// fpPL1 to fpPL6 are six separate columns, each with its own field; no code here treats
        /// them as a list.
        /// </summary>
        public readonly TableColumn fpPL1;
        public readonly TableColumn fpPL2;
        public readonly TableColumn fpPL3;
        public readonly TableColumn fpPL4;
        public readonly TableColumn fpPL5;
        public readonly TableColumn fpPL6;
        public readonly TableColumn AufschlagInProzent;
        public readonly TableColumn bStandard;

        public GlobalewerteTable(String alias) : base("globalewerte", alias)
        {
            WerteID = new TableColumn(this, "WerteID");
            // The key column must exist before primaryKey can point to it.
            primaryKey = WerteID;
            autoInc = true;
            OptionenID = new TableColumn(this, "OptionenID");
            OptionswertIconID = new TableColumn(this, "OptionswertIconID");
            FolgeOptionenID = new TableColumn(this, "FolgeOptionenID");
            aWert = new TableColumn(this, "aWert");
            aBeschreibung = new TableColumn(this, "aBeschreibung");
            aKuerzel = new TableColumn(this, "aKuerzel");
            aNummer = new TableColumn(this, "aNummer");
            fpEK = new TableColumn(this, "fpEK");
            fpPL1 = new TableColumn(this, "fpPL1");
            fpPL2 = new TableColumn(this, "fpPL2");
            fpPL3 = new TableColumn(this, "fpPL3");
            fpPL4 = new TableColumn(this, "fpPL4");
            fpPL5 = new TableColumn(this, "fpPL5");
            fpPL6 = new TableColumn(this, "fpPL6");
            AufschlagInProzent = new TableColumn(this, "AufschlagInProzent");
            // The column name is the string given, so renaming a field does not rename the column
            // it refers to.
            bStandard = new TableColumn(this, "bStandard");
        }
    }
}
