/*
 * Maps the userkonfig table as a Table subclass whose eleven readonly TableColumn fields are built
 * in the constructor; only UserID is assigned to primaryKey, and every field name matches its
 * column string exactly.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class UserkonfigTable : Table
    {
        public readonly TableColumn UserID;
        public readonly TableColumn DllLoader;
        public readonly TableColumn eNeuPositionsTyp;
        public readonly TableColumn bImmerletztenPositionsTyp;
        /// <summary>
        /// The EK and VK columns form parallel pairs: eNeuBelegTyp and bImmerletztenBelegTyp exist
        /// once with each suffix, alongside the unsuffixed PositionsTyp pair above.
        /// </summary>
        public readonly TableColumn eNeuBelegTypEK;
        public readonly TableColumn bImmerletztenBelegTypEK;
        public readonly TableColumn eNeuBelegTypVK;
        public readonly TableColumn bImmerletztenBelegTypVK;
        public readonly TableColumn aFaxdrucker;
        public readonly TableColumn LetztesFbFahrzeug;
        public readonly TableColumn LetzteDokumentBewegung;

        public UserkonfigTable(String alias)
            : base("userkonfig", alias)
        {
		UserID = new TableColumn(this, "UserID");
		primaryKey = UserID;
		// Columns are created after the base constructor has run with "userkonfig" and the alias,
		// so this already refers to an initialized table.
		DllLoader = new TableColumn(this, "DllLoader");
		eNeuPositionsTyp = new TableColumn(this, "eNeuPositionsTyp");
		bImmerletztenPositionsTyp = new TableColumn(this, "bImmerletztenPositionsTyp");
		eNeuBelegTypEK = new TableColumn(this, "eNeuBelegTypEK");
		bImmerletztenBelegTypEK = new TableColumn(this, "bImmerletztenBelegTypEK");
		eNeuBelegTypVK = new TableColumn(this, "eNeuBelegTypVK");
		bImmerletztenBelegTypVK = new TableColumn(this, "bImmerletztenBelegTypVK");
		aFaxdrucker = new TableColumn(this, "aFaxdrucker");
		LetztesFbFahrzeug = new TableColumn(this, "LetztesFbFahrzeug");
		LetzteDokumentBewegung = new TableColumn(this, "LetzteDokumentBewegung");
	}
    }
}
