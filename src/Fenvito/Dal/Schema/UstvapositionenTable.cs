/*
 * Maps the ustvapositionen table: the constructor creates seven TableColumn fields, assigns Id to
 * primaryKey and sets autoInc, then adds UStVAID and five data columns.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UstvapositionenTable : Table
    {
        public readonly TableColumn Id;
        public readonly TableColumn UStVAID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn fpBetrag;
        public readonly TableColumn UStZeile;
        public readonly TableColumn UStSpalte;
        public readonly TableColumn Kennzahl;

        public UstvapositionenTable(String alias)
            : base("ustvapositionen", alias)
        {
		// The column string is "ID" in capitals while the field is Id; TableColumn receives the
		// string, not the field name.
		Id = new TableColumn(this, "ID");
		primaryKey = Id;
		autoInc = true;
		UStVAID = new TableColumn(this, "UStVAID");
		aBezeichnung = new TableColumn(this, "aBezeichnung");
		fpBetrag = new TableColumn(this, "fpBetrag");
		UStZeile = new TableColumn(this, "UStZeile");
		UStSpalte = new TableColumn(this, "UStSpalte");
		Kennzahl = new TableColumn(this, "Kennzahl");
	}
    }
}
