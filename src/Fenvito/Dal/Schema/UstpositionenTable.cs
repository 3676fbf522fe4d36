/*
 * Maps the ustpositionen table: the constructor creates thirteen TableColumn fields, assigns UStID
 * to primaryKey and sets autoInc, then adds the remaining columns in declaration order.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UstpositionenTable : Table
    {
        /// <summary>
        /// UStID is also the column name used in the two kontozuordnung tables; that shared name is
        /// all this class shows of any link between them.
        /// </summary>
        public readonly TableColumn UStID;
        public readonly TableColumn aBezeichnung;
        public readonly TableColumn UStZeile;
        public readonly TableColumn UStSpalte;
        public readonly TableColumn aDetailliert;
        public readonly TableColumn UstPosition;
        public readonly TableColumn eTyp;
        public readonly TableColumn Kennzahl;
        public readonly TableColumn Jahr;
        public readonly TableColumn Options;
        public readonly TableColumn VersionHash;
        public readonly TableColumn ElsterNummer;
        public readonly TableColumn eSKR;

        public UstpositionenTable(String alias)
            : base("ustpositionen", alias)
        {
		UStID = new TableColumn(this, "UStID");
		primaryKey = UStID;
		// autoInc is set between the key and the first data column; it is a base-class flag, not a
		// column.
		autoInc = true;
		aBezeichnung = new TableColumn(this, "aBezeichnung");
		UStZeile = new TableColumn(this, "UStZeile");
		UStSpalte = new TableColumn(this, "UStSpalte");
		aDetailliert = new TableColumn(this, "aDetailliert");
		UstPosition = new TableColumn(this, "UstPosition");
		eTyp = new TableColumn(this, "eTyp");
		Kennzahl = new TableColumn(this, "Kennzahl");
		Jahr = new TableColumn(this, "Jahr");
		Options = new TableColumn(this, "Options");
		VersionHash = new TableColumn(this, "VersionHash");
		ElsterNummer = new TableColumn(this, "ElsterNummer");
		eSKR = new TableColumn(this, "eSKR");
	}
    }
}
