/*
 * Describes database tables as typed objects: one sealed class per table, each built on the
 * library's Table base. A constructor passes the table's name and a caller-chosen alias to the
 * base, then creates one TableColumn per column, each bound to the instance being built and
 * carrying the column name as a string. It also points the inherited primaryKey at one of those
 * columns and, for some tables, sets the inherited autoInc flag to true. Since columns are bound
 * to their own table instance, two instances created with different aliases hold separate column
 * objects.
 */
using System.Data.Common;

using DatabaseLibrary;
using DatabaseLibrary.Dal;
using DatabaseLibrary.Data;
using Fenvito;

namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Column fields are readonly, so they can only be set in the constructor below; after
	/// construction the set of columns for an instance is fixed.
	/// </summary>
	public sealed class QstpositionenTable : Table
	{
		public readonly TableColumn QStID;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn QStZeile;
		public readonly TableColumn QStSpalte;
		public readonly TableColumn aDetailliert;
		public readonly TableColumn QstPosition;
		public readonly TableColumn Kennzahl;
		public readonly TableColumn VersionHash;
		public readonly TableColumn Jahr;
		public readonly TableColumn Options;
		public readonly TableColumn eSKR;
		public readonly TableColumn OrtID;
		
		/// <summary>
		/// The alias goes to the base unchanged; the table name "qstpositionen" is fixed for every
		/// instance of this class.
		/// </summary>
		public QstpositionenTable(string alias) : base("qstpositionen", alias)
		{
			QStID = new TableColumn(this, "QStID");
			// The key is assigned only after QStID has been created; assigning it earlier would
			// store null, because a readonly reference field is null until the constructor sets
			// it.
			primaryKey = QStID;
			// Set to true here and for several other tables; tables that skip this line keep
			// whatever value the Table base gives autoInc.
			autoInc = true;	
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			QStZeile = new TableColumn(this, "QStZeile");
			QStSpalte = new TableColumn(this, "QStSpalte");
			aDetailliert = new TableColumn(this, "aDetailliert");
			QstPosition = new TableColumn(this, "QstPosition");
			Kennzahl = new TableColumn(this, "Kennzahl");
			VersionHash = new TableColumn(this, "VersionHash");
			Jahr = new TableColumn(this, "Jahr");
			Options = new TableColumn(this, "Options");
			eSKR = new TableColumn(this, "eSKR");
			OrtID = new TableColumn(this, "OrtID");
		}
	}

	/// <summary>
	/// Defines a key column but, unlike QstpositionenTable, does not set autoInc.
	/// </summary>
	public sealed class QualifikationTable : Table
	{
		public readonly TableColumn QualifikationID;
		public readonly TableColumn PersID;
		public readonly TableColumn LeihArbID;
		public readonly TableColumn aQualifikationsart;
		public readonly TableColumn aQualifikationstyp;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn aAbschluss;
		public readonly TableColumn dateVon;
		public readonly TableColumn dateBis;
		public readonly TableColumn aDauer;
		public readonly TableColumn aBewertung;
		public readonly TableColumn aBemerkung;
		public readonly TableColumn SpracheID;
		
		/// <summary>
		/// PersID and LeihArbID are plain columns here; nothing in this class links them to other
		/// tables.
		/// </summary>
		public QualifikationTable(string alias) : base("qualifikation", alias)
		{
			QualifikationID = new TableColumn(this, "QualifikationID");
			// Only QualifikationID is the key; the remaining twelve columns are ordinary columns.
			primaryKey = QualifikationID;
			PersID = new TableColumn(this, "PersID");
			LeihArbID = new TableColumn(this, "LeihArbID");
			aQualifikationsart = new TableColumn(this, "aQualifikationsart");
			aQualifikationstyp = new TableColumn(this, "aQualifikationstyp");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			aAbschluss = new TableColumn(this, "aAbschluss");
			dateVon = new TableColumn(this, "dateVon");
			dateBis = new TableColumn(this, "dateBis");
			aDauer = new TableColumn(this, "aDauer");
			aBewertung = new TableColumn(this, "aBewertung");
			aBemerkung = new TableColumn(this, "aBemerkung");
			SpracheID = new TableColumn(this, "SpracheID");
		}
	}

	/// <summary>
	/// QualiArtID is declared first but is not the key; the key is QualiAbschlussID, set after that
	/// column exists.
	/// </summary>
	public sealed class QualifikationsabschlussTable : Table
	{
		public readonly TableColumn QualiArtID;
		public readonly TableColumn QualiAbschlussID;
		public readonly TableColumn aAbschluss;
		
		public QualifikationsabschlussTable(string alias) : base("qualifikationsabschluss", alias)
		{
			QualiArtID = new TableColumn(this, "QualiArtID");
			QualiAbschlussID = new TableColumn(this, "QualiAbschlussID");
			// primaryKey holds a single column, so QualiArtID takes no part in the key even though
			// it is created before it.
			primaryKey = QualiAbschlussID;
			aAbschluss = new TableColumn(this, "aAbschluss");
		}
	}

	/// <summary>
	/// A two-column table: the key QualiArtID and aArt; autoInc is not set.
	/// </summary>
	public sealed class QualifikationsartTable : Table
	{
		public readonly TableColumn QualiArtID;
		public readonly TableColumn aArt;
		
		public QualifikationsartTable(string alias) : base("qualifikationsart", alias)
		{
			QualiArtID = new TableColumn(this, "QualiArtID");
			primaryKey = QualiArtID;
			aArt = new TableColumn(this, "aArt");
		}
	}

	/// <summary>
	/// Same shape as QualifikationsartTable: a key column and one text column, with autoInc not
	/// set.
	/// </summary>
	public sealed class QualifikationsbewertungTable : Table
	{
		public readonly TableColumn QualiBewertungID;
		public readonly TableColumn aBewertung;
		
		public QualifikationsbewertungTable(string alias) : base("qualifikationsbewertung", alias)
		{
			QualiBewertungID = new TableColumn(this, "QualiBewertungID");
			primaryKey = QualiBewertungID;
			aBewertung = new TableColumn(this, "aBewertung");
		}
	}

	/// <summary>
	/// Like QualifikationsabschlussTable, carries QualiArtID as a plain column next to its own key
	/// QualiBezID.
	/// </summary>
	public sealed class QualifikationsbezeichnungTable : Table
	{
		public readonly TableColumn QualiArtID;
		public readonly TableColumn QualiBezID;
		public readonly TableColumn aBezeichnung;
		
		public QualifikationsbezeichnungTable(string alias) : base("qualifikationsbezeichnung", alias)
		{
			QualiArtID = new TableColumn(this, "QualiArtID");
			QualiBezID = new TableColumn(this, "QualiBezID");
			primaryKey = QualiBezID;
			aBezeichnung = new TableColumn(this, "aBezeichnung");
		}
	}

	/// <summary>
	/// Carries QualiArtID as a plain column; the key is QualiTypID, and autoInc is not set.
	/// </summary>
	public sealed class QualifikationstypTable : Table
	{
		public readonly TableColumn QualiArtID;
		public readonly TableColumn QualiTypID;
		public readonly TableColumn aTyp;
		
		public QualifikationstypTable(string alias) : base("qualifikationstyp", alias)
		{
			QualiArtID = new TableColumn(this, "QualiArtID");
			QualiTypID = new TableColumn(this, "QualiTypID");
			primaryKey = QualiTypID;
			aTyp = new TableColumn(this, "aTyp");
		}
	}

	/// <summary>
	/// Holds both an OrtID and a QStID column, names that also appear as columns in
	/// QstpositionenTable; no link between them is declared here.
	/// </summary>
	public sealed class QuellenkategorienTable : Table
	{
		public readonly TableColumn QuellenkategorieID;
		public readonly TableColumn bDienstleistung;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn OrtID;
		public readonly TableColumn QStID;
		public readonly TableColumn Nummer;
		public readonly TableColumn ePeriodenintervallQSt;
		public readonly TableColumn fpSteuersatz;
		
		public QuellenkategorienTable(string alias) : base("quellenkategorien", alias)
		{
			QuellenkategorieID = new TableColumn(this, "QuellenkategorieID");
			primaryKey = QuellenkategorieID;
			// Only the key is flagged; the other seven columns are created after this line and
			// carry no flags.
			autoInc = true;	
			bDienstleistung = new TableColumn(this, "bDienstleistung");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			OrtID = new TableColumn(this, "OrtID");
			QStID = new TableColumn(this, "QStID");
			Nummer = new TableColumn(this, "Nummer");
			ePeriodenintervallQSt = new TableColumn(this, "ePeriodenintervallQSt");
			fpSteuersatz = new TableColumn(this, "fpSteuersatz");
		}
	}

	/// <summary>
	/// The widest table in this file, with 35 columns; the constructor creates every one, so each
	/// declared field is non-null after construction.
	/// </summary>
	public sealed class RabatteTable : Table
	{
		public readonly TableColumn RabattID;
		public readonly TableColumn TechposID;
		public readonly TableColumn VariantenID;
		public readonly TableColumn ArtikelKategorieID;
		public readonly TableColumn KundenID;
		public readonly TableColumn KundenKategorieID;
		public readonly TableColumn LieferantID;
		public readonly TableColumn LieferantenartikelID;
		public readonly TableColumn HerstellerID;
		public readonly TableColumn ProjektID;
		public readonly TableColumn Lieferzeit;
		public readonly TableColumn LieferzeitWE;
		/// <summary>
		/// The six fpPL columns are separate fields; code that picks one by number has to map the
		/// number to the matching field itself.
		/// </summary>
		public readonly TableColumn fpPL1;
		public readonly TableColumn fpPL2;
		public readonly TableColumn fpPL3;
		public readonly TableColumn fpPL4;
		public readonly TableColumn fpPL5;
		public readonly TableColumn fpPL6;
		public readonly TableColumn fpAbMenge;
		public readonly TableColumn aBemerkung;
		public readonly TableColumn dateVon;
		public readonly TableColumn dateBis;
		public readonly TableColumn eWaWiBereich;
		public readonly TableColumn eRabattTyp;
		public readonly TableColumn BelegNr;
		public readonly TableColumn BelegTyp;
		public readonly TableColumn KalkulationsschemaID;
		public readonly TableColumn aKundenArtikelnummer;
		public readonly TableColumn WaehrungID;
		public readonly TableColumn fpMinBestellwert;
		public readonly TableColumn bKalkulationsSperre;
		public readonly TableColumn bTechnologiespezifisch;
		public readonly TableColumn aAngebotNummer;
		public readonly TableColumn MatEigenleistungID;
		public readonly TableColumn aArtikelBez;
		
		/// <summary>
		/// Key and autoInc are set straight after RabattID is created, before the other 34 columns.
		/// </summary>
		public RabatteTable(string alias) : base("rabatte", alias)
		{
			RabattID = new TableColumn(this, "RabattID");
			primaryKey = RabattID;
			autoInc = true;	
			TechposID = new TableColumn(this, "TechposID");
			VariantenID = new TableColumn(this, "VariantenID");
			ArtikelKategorieID = new TableColumn(this, "ArtikelKategorieID");
			KundenID = new TableColumn(this, "KundenID");
			KundenKategorieID = new TableColumn(this, "KundenKategorieID");
			LieferantID = new TableColumn(this, "LieferantID");
			LieferantenartikelID = new TableColumn(this, "LieferantenartikelID");
			HerstellerID = new TableColumn(this, "HerstellerID");
			ProjektID = new TableColumn(this, "ProjektID");
			// The field name and the column string differ in case here ("Lieferzeit" versus
			// "lieferzeit"); the string passed to TableColumn is what this class supplies as the
			// column name, kept exactly as written.
			Lieferzeit = new TableColumn(this, "lieferzeit");
			LieferzeitWE = new TableColumn(this, "lieferzeitWE");
			fpPL1 = new TableColumn(this, "fpPL1");
			fpPL2 = new TableColumn(this, "fpPL2");
			fpPL3 = new TableColumn(this, "fpPL3");
			fpPL4 = new TableColumn(this, "fpPL4");
			fpPL5 = new TableColumn(this, "fpPL5");
			fpPL6 = new TableColumn(this, "fpPL6");
			fpAbMenge = new TableColumn(this, "fpAbMenge");
			aBemerkung = new TableColumn(this, "aBemerkung");
			dateVon = new TableColumn(this, "dateVon");
			dateBis = new TableColumn(this, "dateBis");
			eWaWiBereich = new TableColumn(this, "eWaWiBereich");
			eRabattTyp = new TableColumn(this, "eRabattTyp");
			BelegNr = new TableColumn(this, "BelegNr");
			BelegTyp = new TableColumn(this, "BelegTyp");
			// Another case where the string starts lower case ("kalkulationsschemaID") while the
			// field starts upper case.
			KalkulationsschemaID = new TableColumn(this, "kalkulationsschemaID");
			aKundenArtikelnummer = new TableColumn(this, "aKundenArtikelnummer");
			WaehrungID = new TableColumn(this, "WaehrungID");
			fpMinBestellwert = new TableColumn(this, "fpMinBestellwert");
			bKalkulationsSperre = new TableColumn(this, "bKalkulationsSperre");
			bTechnologiespezifisch = new TableColumn(this, "bTechnologiespezifisch");
			aAngebotNummer = new TableColumn(this, "aAngebotNummer");
			MatEigenleistungID = new TableColumn(this, "MatEigenleistungID");
			aArtikelBez = new TableColumn(this, "aArtikelBez");
		}
	}

	/// <summary>
	/// A two-column table whose key is auto-incrementing.
	/// </summary>
	public sealed class RabatttexteTable : Table
	{
		public readonly TableColumn RabattTextID;
		public readonly TableColumn aRabattText;
		
		public RabatttexteTable(string alias) : base("rabatttexte", alias)
		{
			RabattTextID = new TableColumn(this, "RabattTextID");
			primaryKey = RabattTextID;
			autoInc = true;	
			aRabattText = new TableColumn(this, "aRabattText");
		}
	}

	/// <summary>
	/// Same shape as RabatttexteTable: an auto-increment key and one text column.
	/// </summary>
	public sealed class RaumTable : Table
	{
		public readonly TableColumn RaumID;
		public readonly TableColumn aBezeichnung;
		
		public RaumTable(string alias) : base("raum", alias)
		{
			RaumID = new TableColumn(this, "RaumID");
			primaryKey = RaumID;
			autoInc = true;	
			aBezeichnung = new TableColumn(this, "aBezeichnung");
		}
	}

	/// <summary>
	/// Most column strings in this class are fully upper case, while the last few keep mixed case;
	/// each string is passed as written.
	/// </summary>
	public sealed class RechnungswesendokumenteTable : Table
	{
		public readonly TableColumn Id;
		public readonly TableColumn aPfad;
		public readonly TableColumn aDateiname;
		public readonly TableColumn aVerzeichnis;
		public readonly TableColumn aTyp;
		public readonly TableColumn dateErstellt;
		public readonly TableColumn dateGeaendert;
		public readonly TableColumn fpGroesse;
		public readonly TableColumn bMove;
		public readonly TableColumn aQuelle;
		public readonly TableColumn aBeschreibung;
		public readonly TableColumn dateRunat;
		public readonly TableColumn dateRunto;
		public readonly TableColumn aZielVerzeichnis;
		public readonly TableColumn aPcName;
		public readonly TableColumn aUser;
		public readonly TableColumn DokumentenID;
		
		public RechnungswesendokumenteTable(string alias) : base("rechnungswesendokumente", alias)
		{
			// The field is named Id while the string is "ID"; a caller refers to the column
			// through the field, never through the string.
			Id = new TableColumn(this, "ID");
			primaryKey = Id;
			autoInc = true;	
			// The strings from here down to DATERUNTO are upper-case forms of the field names.
			aPfad = new TableColumn(this, "APFAD");
			aDateiname = new TableColumn(this, "ADATEINAME");
			aVerzeichnis = new TableColumn(this, "AVERZEICHNIS");
			aTyp = new TableColumn(this, "ATYP");
			dateErstellt = new TableColumn(this, "DATEERSTELLT");
			dateGeaendert = new TableColumn(this, "DATEGEAENDERT");
			fpGroesse = new TableColumn(this, "FPGROESSE");
			bMove = new TableColumn(this, "BMOVE");
			aQuelle = new TableColumn(this, "AQUELLE");
			aBeschreibung = new TableColumn(this, "ABESCHREIBUNG");
			dateRunat = new TableColumn(this, "DATERUNAT");
			dateRunto = new TableColumn(this, "DATERUNTO");
			// From this column on, the strings match the field names' mixed case again, until
			// DOKUMENTENID.
			aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
			aPcName = new TableColumn(this, "aPcName");
			aUser = new TableColumn(this, "aUser");
			DokumentenID = new TableColumn(this, "DOKUMENTENID");
		}
	}

	/// <summary>
	/// aLabelbezeichnung is declared and created before the key column.
	/// </summary>
	public sealed class RessourcenbelegungTable : Table
	{
		public readonly TableColumn aLabelbezeichnung;
		public readonly TableColumn RessourcenbelegungsID;
		public readonly TableColumn FeauID;
		public readonly TableColumn PosID;
		public readonly TableColumn dateVon;
		public readonly TableColumn dateBis;
		public readonly TableColumn Color;
		public readonly TableColumn aBezeichnung;
		public readonly TableColumn eBearbeitungstyp;
		public readonly TableColumn eFertigungsauftragtyp;
		public readonly TableColumn Auslastung;
		
		public RessourcenbelegungTable(string alias) : base("ressourcenbelegung", alias)
		{
			// Created before the key; assigning primaryKey below still works, because it only
			// needs RessourcenbelegungsID to exist.
			aLabelbezeichnung = new TableColumn(this, "aLabelbezeichnung");
			// The string is upper case while the field is mixed case; primaryKey on the next line
			// refers to this column object, not to the string.
			RessourcenbelegungsID = new TableColumn(this, "RESSOURCENBELEGUNGSID");
			primaryKey = RessourcenbelegungsID;
			autoInc = true;	
			FeauID = new TableColumn(this, "FEAUID");
			PosID = new TableColumn(this, "POSID");
			dateVon = new TableColumn(this, "DATEVON");
			dateBis = new TableColumn(this, "DATEBIS");
			Color = new TableColumn(this, "COLOR");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			eBearbeitungstyp = new TableColumn(this, "eBearbeitungstyp");
			eFertigungsauftragtyp = new TableColumn(this, "eFertigungsauftragtyp");
			// The field Auslastung maps to the lower-case string "auslastung"; it is the last
			// column this constructor creates.
			Auslastung = new TableColumn(this, "auslastung");
		}
	}
}
