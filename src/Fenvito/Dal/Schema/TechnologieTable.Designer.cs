namespace Fenvito.Dal.Schema
{
    using System;


    using DatabaseLibrary.Extensions;
    using DatabaseLibrary.Dal;

    public sealed class TechnologieTable : Table
    {
        #region Constructor

        public TechnologieTable(string alias) : base("technologie", alias)
        {
            TechnologieID = new TableColumn(this, "TECHNOLOGIEID");
            primaryKey = TechnologieID;
            autoInc = true;
            aTechnologienummer = new TableColumn(this, "ATECHNOLOGIENUMMER");
            KopieNummer = new TableColumn(this, "KopieNummer");
            aBezeichnung = new TableColumn(this, "ABEZEICHNUNG");
            aSuchbegriff = new TableColumn(this, "ASUCHBEGRIFF");
            fpLosgroesse = new TableColumn(this, "FPLOSGROESSE");
            fpLosgroesseWE = new TableColumn(this, "FPLOSGROESSEWE");
            fpKosten = new TableColumn(this, "FPKOSTEN");
            Versionhash = new TableColumn(this, "VERSIONHASH");
            eStatus = new TableColumn(this, "eStatus");
            aBeschreibung = new TableColumn(this, "ABESCHREIBUNG");
            Version = new TableColumn(this, "Version");
            dateGueltigAb = new TableColumn(this, "dateGueltigAb");
            dateGueltigBis = new TableColumn(this, "dateGueltigBis");
            dateAngelegtAm = new TableColumn(this, "dateAngelegtAm");
            Bearbeiter = new TableColumn(this, "Bearbeiter");
            LangtextID = new TableColumn(this, "LangtextID");
            bMengeTeilbar = new TableColumn(this, "bMengeTeilbar");
            xDruckoption = new TableColumn(this, "xDruckoption");
            xUeberfuehrungsFlag = new TableColumn(this, "xUeberfuehrungsFlag");
            eAusschussStrategie = new TableColumn(this, "eAusschussStrategie");
            bArchiv = new TableColumn(this, "bArchiv");
            dateVeraendertAm = new TableColumn(this, "dateVeraendertAm");
            KurztextID = new TableColumn(this, "KurztextID");
            WerkbereichID = new TableColumn(this, "WerkbereichID");
            bRestriktiveBDE = new TableColumn(this, "bRestriktiveBDE");
            aAddon = new TableColumn(this, "aAddon");
        }

        #endregion

        #region Columns

        /// <summary>TECHNOLOGIEID</summary>
        public readonly TableColumn TechnologieID;

        /// <summary>ATECHNOLOGIENUMMER</summary>
        public readonly TableColumn aTechnologienummer;

        /// <summary>KopieNummer</summary>
        public readonly TableColumn KopieNummer;

        /// <summary>ABEZEICHNUNG</summary>
        public readonly TableColumn aBezeichnung;

        /// <summary>ASUCHBEGRIFF</summary>
        public readonly TableColumn aSuchbegriff;

        /// <summary>FPLOSGROESSE</summary>
        public readonly TableColumn fpLosgroesse;

        /// <summary>FPLOSGROESSEWE</summary>
        public readonly TableColumn fpLosgroesseWE;

        /// <summary>FPKOSTEN</summary>
        public readonly TableColumn fpKosten;

        /// <summary>VERSIONHASH</summary>
        public readonly TableColumn Versionhash;

        /// <summary>eStatus</summary>
        public readonly TableColumn eStatus;

        /// <summary>ABESCHREIBUNG</summary>
        public readonly TableColumn aBeschreibung;

        /// <summary>Version</summary>
        public readonly TableColumn Version;

        /// <summary>dateGueltigAb</summary>
        public readonly TableColumn dateGueltigAb;

        /// <summary>dateGueltigBis</summary>
        public readonly TableColumn dateGueltigBis;

        /// <summary>dateAngelegtAm</summary>
        public readonly TableColumn dateAngelegtAm;

        /// <summary>Bearbeiter</summary>
        public readonly TableColumn Bearbeiter;

        /// <summary>LangtextID</summary>
        public readonly TableColumn LangtextID;

        /// <summary>bMengeTeilbar</summary>
        public readonly TableColumn bMengeTeilbar;

        /// <summary>xDruckoption</summary>
        public readonly TableColumn xDruckoption;

        /// <summary>xUeberfuehrungsFlag</summary>
        public readonly TableColumn xUeberfuehrungsFlag;

        /// <summary>eAusschussStrategie</summary>
        public readonly TableColumn eAusschussStrategie;

        /// <summary>bArchiv</summary>
        public readonly TableColumn bArchiv;

        /// <summary>dateVeraendertAm</summary>
        public readonly TableColumn dateVeraendertAm;

        /// <summary>KurztextID</summary>
        public readonly TableColumn KurztextID;

        /// <summary>WerkbereichID</summary>
        public readonly TableColumn WerkbereichID;

        /// <summary>bRestriktiveBDE</summary>
        public readonly TableColumn bRestriktiveBDE;

        /// <summary>aAddon</summary>
        public readonly TableColumn aAddon;

        #endregion
    }
}
