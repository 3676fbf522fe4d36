/*
 * Maps the ustva table as a Table subclass with eighteen readonly TableColumn fields. The
 * constructor passes "ustva" and the alias to the base, creates UStVAID, assigns it to primaryKey
 * and sets autoInc, then creates the seventeen remaining columns in declaration order; field names
 * match column strings exactly.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UstvaTable : Table
    {
        /// <summary>
        /// UStVAID is also the name of a column in UstvapositionenTable; the shared name is the
        /// only connection visible here.
        /// </summary>
        public readonly TableColumn UStVAID;
        public readonly TableColumn Periode;
        public readonly TableColumn Jahr;
        public readonly TableColumn eTyp;
        public readonly TableColumn bBerichtigt;
        public readonly TableColumn dateDatum;
        public readonly TableColumn fpUStZahllast;
        public readonly TableColumn bVerrechngErstattgsbetrag;
        public readonly TableColumn bWiderrufEinzugerm;
        public readonly TableColumn VersionHash;
        public readonly TableColumn bGemeldet;
        public readonly TableColumn bBerichtigteGemeldet;
        public readonly TableColumn dateGesendet;
        public readonly TableColumn bBelegeEingereicht;
        public readonly TableColumn fpAnrechnung;
        /// <summary>
        /// eSKR also appears in UstpositionenTable under the same column string.
        /// </summary>
        public readonly TableColumn eSKR;
        public readonly TableColumn eSteuerart;
        public readonly TableColumn fpVorsteuervortrag;

        public UstvaTable(String alias)
            : base("ustva", alias)
        {
		UStVAID = new TableColumn(this, "UStVAID");
		primaryKey = UStVAID;
		autoInc = true;
		// Every column after the key is a plain data column; none is assigned to primaryKey.
		Periode = new TableColumn(this, "Periode");
		Jahr = new TableColumn(this, "Jahr");
		eTyp = new TableColumn(this, "eTyp");
		bBerichtigt = new TableColumn(this, "bBerichtigt");
		dateDatum = new TableColumn(this, "dateDatum");
		fpUStZahllast = new TableColumn(this, "fpUStZahllast");
		bVerrechngErstattgsbetrag = new TableColumn(this, "bVerrechngErstattgsbetrag");
		bWiderrufEinzugerm = new TableColumn(this, "bWiderrufEinzugerm");
		VersionHash = new TableColumn(this, "VersionHash");
		bGemeldet = new TableColumn(this, "bGemeldet");
		bBerichtigteGemeldet = new TableColumn(this, "bBerichtigteGemeldet");
		dateGesendet = new TableColumn(this, "dateGesendet");
		bBelegeEingereicht = new TableColumn(this, "bBelegeEingereicht");
		fpAnrechnung = new TableColumn(this, "fpAnrechnung");
		eSKR = new TableColumn(this, "eSKR");
		eSteuerart = new TableColumn(this, "eSteuerart");
		fpVorsteuervortrag = new TableColumn(this, "fpVorsteuervortrag");
	}
    }
}
