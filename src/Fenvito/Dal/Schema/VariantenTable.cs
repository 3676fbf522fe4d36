/*
 * Maps the varianten table for the data-access layer as one sealed Table subclass with a readonly
 * TableColumn field per column. The constructor passes the fixed table name and the caller's alias
 * to the base, then builds each column against this instance, assigns VariantenID to primaryKey
 * and sets autoInc. Fields are declared and constructed in the same order, so a new column needs
 * both a declaration and a matching constructor line.
 */
using System;

using DatabaseLibrary.Dal;

namespace Fenvito.Dal.Schema
{
    public sealed class VariantenTable : Table
    {
        /// <summary>
        /// Only column assigned to primaryKey in this table; the constructor sets autoInc
        /// immediately after it.
        /// </summary>
        public readonly TableColumn VariantenID;
        public readonly TableColumn BasisArtikelID;
        public readonly TableColumn DefaultLagerplatzID;
        public readonly TableColumn aArtikelNummer;
        public readonly TableColumn aArtikelNummer2;
        public readonly TableColumn aHerstellernummer;
        public readonly TableColumn aAddon;
        public readonly TableColumn aBasisartikelArtikelnummer;
        public readonly TableColumn aBez;
        public readonly TableColumn aBeschr;
        public readonly TableColumn aBarcode;
        public readonly TableColumn bLoeschsperre;
        /// <summary>
        /// fpPL1 through fpPL6 form a numbered run of six columns; each is a separate field, so
        /// code that needs all six has to name them one by one.
        /// </summary>
        public readonly TableColumn fpPL1;
        public readonly TableColumn fpPL2;
        public readonly TableColumn fpPL3;
        public readonly TableColumn fpPL4;
        public readonly TableColumn fpPL5;
        public readonly TableColumn fpPL6;
        public readonly TableColumn fpZuschlag;
        public readonly TableColumn fpEP;
        public readonly TableColumn fpLetzterEKP;
        public readonly TableColumn fpEKPManuell;
        public readonly TableColumn fpLetzterEKPHauptlief;
        public readonly TableColumn fpGesamtpreis;
        public readonly TableColumn fpGesamtmenge;
        public readonly TableColumn fpInventurWert;
        public readonly TableColumn fpTendenz;
        public readonly TableColumn dateTendenz;
        public readonly TableColumn dateSchema;
        public readonly TableColumn dateLetzterEKP;
        public readonly TableColumn fpAktionspreis;
        /// <summary>
        /// dateAPGueltigVon/Bis and dateGueltigVon/Bis are two separate Von/Bis pairs; this class
        /// enforces no order between the two dates of a pair.
        /// </summary>
        public readonly TableColumn dateAPGueltigVon;
        public readonly TableColumn dateAPGueltigBis;
        /// <summary>
        /// fpGewicht, fpLaenge, fpBreite, fpHoehe and fpOffsetBestell each have a WE-suffixed
        /// partner declared and constructed immediately after them; the pairs are independent
        /// columns with no link made in this class.
        /// </summary>
        public readonly TableColumn fpGewicht;
        public readonly TableColumn fpGewichtWE;
        public readonly TableColumn fpLaenge;
        public readonly TableColumn fpLaengeWE;
        public readonly TableColumn fpBreite;
        public readonly TableColumn fpBreiteWE;
        public readonly TableColumn fpHoehe;
        public readonly TableColumn fpHoeheWE;
        public readonly TableColumn dateGueltigVon;
        public readonly TableColumn dateGueltigBis;
        public readonly TableColumn fpOffsetBestell;
        public readonly TableColumn fpOffsetBestellWE;
        public readonly TableColumn eABCTyp;
        public readonly TableColumn eDispositionsTyp;
        public readonly TableColumn aABC;
        public readonly TableColumn TechnologieID;
        public readonly TableColumn PruefplanID;
        public readonly TableColumn Optionen;
        public readonly TableColumn ArtikelbezeichnungID;
        public readonly TableColumn Artikelbezeichnung2ID;
        public readonly TableColumn bGebinde;
        public readonly TableColumn WerkzeugID;
        public readonly TableColumn dateInventurAbschluss;
        /// <summary>
        /// The seven columns from fpBestand to fpRetoureEK are the last declared and last
        /// constructed; new columns appended after them keep declaration and constructor order
        /// aligned.
        /// </summary>
        public readonly TableColumn fpBestand;
        public readonly TableColumn fpBestellt;
        public readonly TableColumn fpVerfuegt;
        public readonly TableColumn fpProduziert;
        public readonly TableColumn fpReserviert;
        public readonly TableColumn fpRetoureVK;
        public readonly TableColumn fpRetoureEK;

        /// <summary>
        /// alias is the only input; the table name is fixed, so two instances differ only by the
        /// alias they were given.
        /// </summary>
        public VariantenTable(String alias)
            : base("varianten", alias)
        {
		// The base constructor has already run with "varianten" and the alias when these columns
		// are created, so each TableColumn gets an owning table whose base part is initialized.
		VariantenID = new TableColumn(this, "VariantenID");
		primaryKey = VariantenID;
		// autoInc is set right after the key is chosen and before any other column exists; it is a
		// base-class setting, not a column.
		autoInc = true;
		// BasisArtikelID and DefaultLagerplatzID are ordinary columns here; this class declares no
		// link from them to other tables.
		BasisArtikelID = new TableColumn(this, "BasisArtikelID");
		DefaultLagerplatzID = new TableColumn(this, "DefaultLagerplatzID");
		aArtikelNummer = new TableColumn(this, "aArtikelNummer");
		aArtikelNummer2 = new TableColumn(this, "aArtikelNummer2");
		aHerstellernummer = new TableColumn(this, "aHerstellernummer");
		aAddon = new TableColumn(this, "aAddon");
		aBasisartikelArtikelnummer = new TableColumn(this, "aBasisartikelArtikelnummer");
		aBez = new TableColumn(this, "aBez");
		aBeschr = new TableColumn(this, "aBeschr");
		aBarcode = new TableColumn(this, "aBarcode");
		bLoeschsperre = new TableColumn(this, "bLoeschsperre");
		fpPL1 = new TableColumn(this, "fpPL1");
		fpPL2 = new TableColumn(this, "fpPL2");
		fpPL3 = new TableColumn(this, "fpPL3");
		fpPL4 = new TableColumn(this, "fpPL4");
		fpPL5 = new TableColumn(this, "fpPL5");
		fpPL6 = new TableColumn(this, "fpPL6");
		fpZuschlag = new TableColumn(this, "fpZuschlag");
		fpEP = new TableColumn(this, "fpEP");
		fpLetzterEKP = new TableColumn(this, "fpLetzterEKP");
		fpEKPManuell = new TableColumn(this, "fpEKPManuell");
		fpLetzterEKPHauptlief = new TableColumn(this, "fpLetzterEKPHauptlief");
		fpGesamtpreis = new TableColumn(this, "fpGesamtpreis");
		fpGesamtmenge = new TableColumn(this, "fpGesamtmenge");
		fpInventurWert = new TableColumn(this, "fpInventurWert");
		fpTendenz = new TableColumn(this, "fpTendenz");
		dateTendenz = new TableColumn(this, "dateTendenz");
		dateSchema = new TableColumn(this, "dateSchema");
		dateLetzterEKP = new TableColumn(this, "dateLetzterEKP");
		fpAktionspreis = new TableColumn(this, "fpAktionspreis");
		dateAPGueltigVon = new TableColumn(this, "dateAPGueltigVon");
		dateAPGueltigBis = new TableColumn(this, "dateAPGueltigBis");
		fpGewicht = new TableColumn(this, "fpGewicht");
		fpGewichtWE = new TableColumn(this, "fpGewichtWE");
		fpLaenge = new TableColumn(this, "fpLaenge");
		fpLaengeWE = new TableColumn(this, "fpLaengeWE");
		fpBreite = new TableColumn(this, "fpBreite");
		fpBreiteWE = new TableColumn(this, "fpBreiteWE");
		fpHoehe = new TableColumn(this, "fpHoehe");
		fpHoeheWE = new TableColumn(this, "fpHoeheWE");
		dateGueltigVon = new TableColumn(this, "dateGueltigVon");
		dateGueltigBis = new TableColumn(this, "dateGueltigBis");
		fpOffsetBestell = new TableColumn(this, "fpOffsetBestell");
		fpOffsetBestellWE = new TableColumn(this, "fpOffsetBestellWE");
		eABCTyp = new TableColumn(this, "eABCTyp");
		eDispositionsTyp = new TableColumn(this, "eDispositionsTyp");
		aABC = new TableColumn(this, "aABC");
		// TechnologieID, PruefplanID and Optionen are the only fields here whose column strings
		// start lowercase; the string is what TableColumn receives, so renaming the field leaves
		// the column name unchanged.
		TechnologieID = new TableColumn(this, "technologieID");
		PruefplanID = new TableColumn(this, "pruefplanID");
		Optionen = new TableColumn(this, "optionen");
		ArtikelbezeichnungID = new TableColumn(this, "ArtikelbezeichnungID");
		Artikelbezeichnung2ID = new TableColumn(this, "Artikelbezeichnung2ID");
		bGebinde = new TableColumn(this, "bGebinde");
		WerkzeugID = new TableColumn(this, "WerkzeugID");
		dateInventurAbschluss = new TableColumn(this, "dateInventurAbschluss");
		fpBestand = new TableColumn(this, "fpBestand");
		fpBestellt = new TableColumn(this, "fpBestellt");
		fpVerfuegt = new TableColumn(this, "fpVerfuegt");
		fpProduziert = new TableColumn(this, "fpProduziert");
		fpReserviert = new TableColumn(this, "fpReserviert");
		fpRetoureVK = new TableColumn(this, "fpRetoureVK");
		fpRetoureEK = new TableColumn(this, "fpRetoureEK");
	}
    }
}
