using DatabaseLibrary.Dal;
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Represents visible dokument types for the person file format.
	/// </summary>
	public sealed class PersonaldokumenteTable : Table
	{
		/// <summary>
		/// Auto increment database id.
		/// </summary>
		public readonly TableColumn Id;
		/// <summary>
		/// Externally shared id for sidebox display.
		/// </summary>
		public readonly TableColumn DokumentenID;
		/// <summary>
		/// Full path to document on server. Variables and datetime parameters
		/// are stored in decoded form.
		/// </summary>
		public readonly TableColumn aPfad;
		/// <summary>
		/// File name without path of document on server.
		/// </summary>
		public readonly TableColumn aDateiname;
		/// <summary>
		/// Directory path of document on server. Variables and datetime
		/// parameters are stored in decoded form.
		/// </summary>
		public readonly TableColumn aVerzeichnis;
		/// <summary>
		/// File name extension of document on server.
		/// </summary>
		public readonly TableColumn aTyp;
		/// <summary>
		/// File creation time of document on server.
		/// </summary>
		public readonly TableColumn dateErstellt;
		/// <summary>
		/// File last modified time of document on server.
		/// </summary>
		public readonly TableColumn dateGeaendert;
		/// <summary>
		/// File size of document on server in bytes.
		/// </summary>
		public readonly TableColumn fpGroesse;
		/// <summary>
		/// Determines if the document should be moved to another directory.
		/// </summary>
		public readonly TableColumn bMove;
		/// <summary>
		/// Source path for copying or moving document. Directories can be
		/// specified with variable image[V/...] or same as aPfad field.
		/// </summary>
		public readonly TableColumn aQuelle;
		/// <summary>
		/// Arbitrary description text for this document.
		/// </summary>
		public readonly TableColumn aBeschreibung;
		/// <summary>
		/// Datetime for displaying document in sidebox.
		/// </summary>
		public readonly TableColumn dateRunat;
		/// <summary>
		/// Datetime for hiding document from sidebox.
		/// </summary>
		public readonly TableColumn dateRunto;
		/// <summary>
		/// Destination directory path for copying or moving document
		/// (Same formatting as aVerzeichnis).
		/// </summary>
		public readonly TableColumn aZielVerzeichnis;
		/// <summary>
		/// Windows machine name of last document file system scan.
		/// </summary>
		public readonly TableColumn aPcName;
		/// <summary>
		/// Windows username of last document file system scan.
		/// </summary>
		public readonly TableColumn aUser;

		/// <summary>
		/// Represents visible dokument types for the person file format.
		/// </summary>
		public PersonaldokumenteTable(string alias) : base("personaldokumente", alias)
		{
			// The string passed to each TableColumn is the column name used against the database,
			// so renaming the C# field leaves the stored column unchanged. Changing the string
			// changes which column is read and written.
			Id = new TableColumn(this, "ID");
			// Id has to be constructed before it is assigned as primaryKey. If the order were
			// reversed, primaryKey would receive the field's default value of null.
			primaryKey = Id;
			// The database generates the value of the primary key column, so inserts through this
			// table rely on it rather than on a value supplied by the caller.
			autoInc = true;
			// The columns up to DATERUNTO are named in upper case, while the last three keep mixed
			// case. The strings are used exactly as written here.
			DokumentenID = new TableColumn(this, "DOKUMENTENID");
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
			// These names are kept in mixed case, unlike the columns above. They must match the
			// database column names as that database compares them.
			aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
			aPcName = new TableColumn(this, "aPcName");
			aUser = new TableColumn(this, "aUser");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Setting table for a person collection file.
	/// </summary>
	public sealed class PersonaleinrichtungTable : Table
	{
		/// <summary>
		/// Database ID for this person file.
		/// </summary>
		public readonly TableColumn EinrichtungID;
		/// <summary>
		/// Displays the plan and target hours percentage in the project
		/// table overview if bKuerzung is true.
		/// </summary>
		public readonly TableColumn bKuerzung;
		/// <summary>
		/// Indicates whether carry forward lost accounts are included.
		/// </summary>
		public readonly TableColumn bVerfallRest;
		/// <summary>
		/// Enable remaining hours in the project table overview if bRest is true.
		/// </summary>
		public readonly TableColumn bRest;
		/// <summary>
		/// Calculates the remaining hours from this date. If dateVerfall is
		/// empty remaining hours are calculated from current date time.
		/// </summary>
		public readonly TableColumn dateVerfall;
		/// <summary>
		/// Gobal all over person file version hash value.
		/// </summary>
		public readonly TableColumn VersionHash;
		/// <summary>
		/// Delete automatically the booking data of a booked
		/// task, which is completed.
		/// </summary>
		public readonly TableColumn Bautoloeschen;
		/// <summary>
		/// Transform old booking data after the given work time
		/// with a subordinate work time of a booked task, which is completed.
		/// </summary>
		public readonly TableColumn Alterdaten;

		/// <summary>
		/// Setting table for a person collection file.
		/// </summary>
		public PersonaleinrichtungTable(string alias) : base("personaleinrichtung", alias)
		{
			// The key column for this settings table is EinrichtungID. autoInc is not set here,
			// unlike in the tables that set it, so this table does not mark its key as generated.
			EinrichtungID = new TableColumn(this, "EinrichtungID");
			primaryKey = EinrichtungID;
			bKuerzung = new TableColumn(this, "bKuerzung");
			bVerfallRest = new TableColumn(this, "bVerfallRest");
			bRest = new TableColumn(this, "bRest");
			dateVerfall = new TableColumn(this, "dateVerfall");
			VersionHash = new TableColumn(this, "VersionHash");
			// The field names start with upper case, but the database column names start with
			// lower case. Code refers to the field, and SQL uses the string.
			Bautoloeschen = new TableColumn(this, "bautoloeschen");
			Alterdaten = new TableColumn(this, "alterdaten");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Defines a list to assign multiple categories to employees and projects.
	/// </summary>
	public sealed class PersonalkategorienzuordnungTable : Table
	{
		/// <summary>
		/// Auto increment primary key for the category assignment record.
		/// </summary>
		public readonly TableColumn PersKatZuordID;
		/// <summary>
		/// ID of the assigned category in the categories table.
		/// </summary>
		public readonly TableColumn KategorienID;
		/// <summary>
		/// ID of the assigned employee in the employees table.
		/// </summary>
		public readonly TableColumn PersID;
		/// <summary>
		/// ID of the assigned project in the lead work project header.
		/// </summary>
		public readonly TableColumn LeihArbID;

		/// <summary>
		/// Defines a list to assign multiple categories to employees and projects.
		/// </summary>
		public PersonalkategorienzuordnungTable(string alias) : base("personalkategorienzuordnung", alias)
		{
			// The key column is created first and then handed to primaryKey, so the key never
			// refers to a column that has not been set up yet.
			PersKatZuordID = new TableColumn(this, "PersKatZuordID");
			primaryKey = PersKatZuordID;
			// The database generates the key value for new assignment rows.
			autoInc = true;
			KategorienID = new TableColumn(this, "KategorienID");
			primaryKey = KategorienID;
			// Only the ID columns are defined here. Each row links one category to the employee
			// and project ID columns.
			PersID = new TableColumn(this, "PersID");
			LeihArbID = new TableColumn(this, "LeihArbID");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Defines a person group collection for listing
	/// and assigning employees to a logically group.
	/// </summary>
	public sealed class PersonengruppeTable : Table
	{
		/// <summary>
		/// Database ID for the person group.
		/// </summary>
		public readonly TableColumn PersGrupID;
		/// <summary>
		/// Arbitrary short description for the person group.
		/// </summary>
		public readonly TableColumn aPersGrup;

		/// <summary>
		/// Defines a person group collection for listing
		/// and assigning employees to a logically group.
		/// </summary>
		public PersonengruppeTable(string alias) : base("personengruppe", alias)
		{
			// The group key is set without autoInc, so this table does not mark the key as
			// generated.
			PersGrupID = new TableColumn(this, "PersGrupID");
			primaryKey = PersGrupID;
			aPersGrup = new TableColumn(this, "aPersGrup");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Defines accounts for booked document, withdrawals and work time from employees.
	/// </summary>
	public sealed class PersonenkontoTable : Table
	{
		/// <summary>
		/// Auto increment primary key for the account.
		/// </summary>
		public readonly TableColumn PersonenKontoID;
		/// <summary>
		/// Debit movement account sum for the active period.
		/// </summary>
		public readonly TableColumn fpUmsatzSollAktPeriode;
		/// <summary>
		/// Credit movement account sum for the active period.
		/// </summary>
		public readonly TableColumn fpUmsatzHabenAktPeriode;
		/// <summary>
		/// Debit movement account sum for the active period of previous year.
		/// </summary>
		public readonly TableColumn fpUmsatzSollVorjahr;
		/// <summary>
		/// Credit movement account sum for the active period of previous year.
		/// </summary>
		public readonly TableColumn fpUmsatzHabenVorjahr;
		/// <summary>
		/// Debit movement account sum of active year.
		/// </summary>
		public readonly TableColumn fpUmsatzSollJahr;
		/// <summary>
		/// Credit movement account sum of active year.
		/// </summary>
		public readonly TableColumn fpUmsatzHabenJahr;
		/// <summary>
		/// Credit movement account sum of the previous year of prior accounting year.
		/// </summary>
		public readonly TableColumn fpUmsatzHaben2Vorjahr;
		/// <summary>
		/// Debit movement account sum of the previous year of prior accounting year.
		/// </summary>
		public readonly TableColumn fpUmsatzSoll2Vorjahr;
		/// <summary>
		/// Carry forward balance account sum of active year.
		/// </summary>
		public readonly TableColumn fpVortrag;
		/// <summary>
		/// Balance account sum of previous year.
		/// </summary>
		public readonly TableColumn fpVortragVorjahr;
		/// <summary>
		/// Balance account sum of prior of previous year of accounting year.
		/// </summary>
		public readonly TableColumn fpVortrag2VorJahr;
		/// <summary>
		/// Debit movement account sum of the previous period.
		/// </summary>
		public readonly TableColumn fpUmsatzSollVorperiode;
		/// <summary>
		/// Credit movement account sum of the previous period.
		/// </summary>
		public readonly TableColumn fpUmsatzHabenVorperiode;
		/// <summary>
		/// Balance account sum of account year of prior of previous year of accounting year.
		/// </summary>
		public readonly TableColumn fpSaldo2Vorjahr;
		/// <summary>
		/// Debit movement account sum of the follow period.
		/// </summary>
		public readonly TableColumn fpUmsatzSollFolgeperiode;
		/// <summary>
		/// Credit movement account sum of the follow period.
		/// </summary>
		public readonly TableColumn fpUmsatzHabenFolgeperiode;
		/// <summary>
		/// Debit movement account sum for the final month of the previous year.
		/// </summary>
		public readonly TableColumn fpUmsatzSollLMVorjahr;
		/// <summary>
		/// Credit movement account sum for the final month of the previous year.
		/// </summary>
		public readonly TableColumn fpUmsatzHabenLMVorjahr;
		/// <summary>
		/// Total debit account sum for active year.
		/// </summary>
		public readonly TableColumn fpUmsatzSollGesamt;
		/// <summary>
		/// Total credit account sum for active year
		/// </summary>
		public readonly TableColumn fpUmsatzHabenGesamt;
		/// <summary>
		/// Gobal all over person file version hash value.
		/// </summary>
		public readonly TableColumn VersionHash;

		/// <summary>
		/// Defines accounts for booked document, withdrawals and work time from employees.
		/// </summary>
		public PersonenkontoTable(string alias) : base("personenkonto", alias)
		{
			// The account key is generated by the database because autoInc is set right after it.
			PersonenKontoID = new TableColumn(this, "PersonenKontoID");
			primaryKey = PersonenKontoID;
			autoInc = true;
			// All totals below are separate stored columns. Nothing in this class derives one from
			// another, so each must be written explicitly where it changes.
			fpUmsatzSollAktPeriode = new TableColumn(this, "fpUmsatzSollAktPeriode");
			fpUmsatzHabenAktPeriode = new TableColumn(this, "fpUmsatzHabenAktPeriode");
			fpUmsatzSollVorjahr = new TableColumn(this, "fpUmsatzSollVorjahr");
			fpUmsatzHabenVorjahr = new TableColumn(this, "fpUmsatzHabenVorjahr");
			fpUmsatzSollJahr = new TableColumn(this, "fpUmsatzSollJahr");
			fpUmsatzHabenJahr = new TableColumn(this, "fpUmsatzHabenJahr");
			fpUmsatzHaben2Vorjahr = new TableColumn(this, "fpUmsatzHaben2Vorjahr");
			fpUmsatzSoll2Vorjahr = new TableColumn(this, "fpUmsatzSoll2Vorjahr");
			// The carry-forward columns sit beside the movement sums for the same years and are
			// stored independently of them.
			fpVortrag = new TableColumn(this, "fpVortrag");
			fpVortragVorjahr = new TableColumn(this, "fpVortragVorjahr");
			fpVortrag2VorJahr = new TableColumn(this, "fpVortrag2VorJahr");
			fpUmsatzSollVorperiode = new TableColumn(this, "fpUmsatzSollVorperiode");
			fpUmsatzHabenVorperiode = new TableColumn(this, "fpUmsatzHabenVorperiode");
			fpSaldo2Vorjahr = new TableColumn(this, "fpSaldo2Vorjahr");
			fpUmsatzSollFolgeperiode = new TableColumn(this, "fpUmsatzSollFolgeperiode");
			fpUmsatzHabenFolgeperiode = new TableColumn(this, "fpUmsatzHabenFolgeperiode");
			fpUmsatzSollLMVorjahr = new TableColumn(this, "fpUmsatzSollLMVorjahr");
			fpUmsatzHabenLMVorjahr = new TableColumn(this, "fpUmsatzHabenLMVorjahr");
			fpUmsatzSollGesamt = new TableColumn(this, "fpUmsatzSollGesamt");
			fpUmsatzHabenGesamt = new TableColumn(this, "fpUmsatzHabenGesamt");
			// The same VersionHash column name appears in several tables defined in this file.
			VersionHash = new TableColumn(this, "VersionHash");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Defines the budget plan accounts.
	/// </summary>
	public sealed class PlandatenTable : Table
	{
		/// <summary>
		/// Plan account database id.
		/// </summary>
		public readonly TableColumn LfdNr;
		/// <summary>
		/// Plan account number.
		/// </summary>
		public readonly TableColumn PlanNummer;
		/// <summary>
		/// Arbitrary short description for the plan account.
		/// </summary>
		public readonly TableColumn aBezeichnung;
		/// <summary>
		/// Monthly debit hours array for plan period.
		/// </summary>
		public readonly TableColumn fpWerteSoll;
		/// <summary>
		/// Monthly credit hours array for plan period.
		/// </summary>
		public readonly TableColumn fpWerteHaben;

		/// <summary>
		/// Defines the budget plan accounts.
		/// </summary>
		public PlandatenTable(string alias) : base("plandaten", alias)
		{
			// The key here is LfdNr, and PlanNummer is a separate column. autoInc is not set, so
			// this table does not mark the key as generated.
			LfdNr = new TableColumn(this, "LfdNr");
			primaryKey = LfdNr;
			PlanNummer = new TableColumn(this, "PlanNummer");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			// The plan values for debit and credit are each held in a single column.
			fpWerteSoll = new TableColumn(this, "fpWerteSoll");
			fpWerteHaben = new TableColumn(this, "fpWerteHaben");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// The rule table for blocking change operations for tasks and work time
	/// when a month is closed.
	/// </summary>
	public sealed class PmonatsabschlussTable : Table
	{
		/// <summary>
		/// Database id of the month rule.
		/// </summary>
		public readonly TableColumn PMonatsabschlussID;
		/// <summary>
		/// Month which is specified from 1 for January until 12 for December.
		/// </summary>
		public readonly TableColumn Monat;
		/// <summary>
		/// Year which is specified for the present and history periods.
		/// </summary>
		public readonly TableColumn Jahr;

		/// <summary>
		/// The rule table for blocking change operations for tasks and work time
		/// when a month is closed.
		/// </summary>
		public PmonatsabschlussTable(string alias) : base("pmonatsabschluss", alias)
		{
			// The key column for month closing is set without autoInc, so this table does not mark
			// it as generated.
			PMonatsabschlussID = new TableColumn(this, "PMonatsabschlussID");
			primaryKey = PMonatsabschlussID;
			// Monat and Jahr are separate columns. A closed month is identified by both values
			// together.
			Monat = new TableColumn(this, "Monat");
			Jahr = new TableColumn(this, "Jahr");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Represents the offered objects from the task list and
	/// global to all private plan host files.
	/// </summary>
	public sealed class PoolressourcenTable : Table
	{
		/// <summary>
		/// Auto increment database id of the resource in pool.
		/// </summary>
		public readonly TableColumn PoolID;
		/// <summary>
		/// Main database id of the resource.
		/// </summary>
		public readonly TableColumn RessourcenHeaderID;
		/// <summary>
		/// Indicates enum type of billing.
		/// </summary>
		public readonly TableColumn eFakturierung;
		/// <summary>
		/// Indicates enum type of use for the resource (global/intern).
		/// </summary>
		public readonly TableColumn eVerwendung;
		/// <summary>
		/// Indicates enum type of resource (material/backorder/expense payment/task/ user rule).
		/// </summary>
		public readonly TableColumn eTyp;
		/// <summary>
		/// Arbitrary comment about the resource.
		/// </summary>
		public readonly TableColumn aBemerkung;
		/// <summary>
		/// Indicates enum type of accounting (hourly/flat rate).
		/// </summary>
		public readonly TableColumn eBerechnung;
		/// <summary>
		/// Indicates enum type of planning (time based/daytime based).
		/// </summary>
		public readonly TableColumn ePlanung;
		/// <summary>
		/// Detail type for billing and calculation.
		/// </summary>
		public readonly TableColumn eResTyp;
		/// <summary>
		/// Detail subtype for billing and calculation.
		/// </summary>
		public readonly TableColumn eResUntertyp;
		/// <summary>
		/// Color of the resource on the planning board.
		/// </summary>
		public readonly TableColumn FarbePlantafel;

		/// <summary>
		/// Represents the offered objects from the task list and
		/// global to all private plan host files.
		/// </summary>
		public PoolressourcenTable(string alias) : base("poolressourcen", alias)
		{
			// The pool key is generated by the database because autoInc is set right after it.
			PoolID = new TableColumn(this, "PoolID");
			primaryKey = PoolID;
			autoInc = true;
			// This header reference uses the same column name as in poolzuo, which links header
			// and pool rows.
			RessourcenHeaderID = new TableColumn(this, "RessourcenHeaderID");
			// The e-prefixed columns are enumeration columns, as their field comments state.
			eFakturierung = new TableColumn(this, "eFakturierung");
			eVerwendung = new TableColumn(this, "eVerwendung");
			eTyp = new TableColumn(this, "eTyp");
			aBemerkung = new TableColumn(this, "aBemerkung");
			eBerechnung = new TableColumn(this, "eBerechnung");
			ePlanung = new TableColumn(this, "ePlanung");
			eResTyp = new TableColumn(this, "eResTyp");
			eResUntertyp = new TableColumn(this, "eResUntertyp");
			FarbePlantafel = new TableColumn(this, "FarbePlantafel");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Assignment a main task to a public pool task.
	/// </summary>
	public sealed class PoolzuoTable : Table
	{
		/// <summary>
		/// The main task database id.
		/// </summary>
		public readonly TableColumn RessourcenHeaderID;
		/// <summary>
		/// The pool task datebase id.
		/// </summary>
		public readonly TableColumn PoolID;

		/// <summary>
		/// Assignment a main task to a public pool task.
		/// </summary>
		public PoolzuoTable(string alias) : base("poolzuo", alias)
		{
			// This assignment table holds only the two ID columns, one for the header and one for
			// the pool.
			RessourcenHeaderID = new TableColumn(this, "RessourcenHeaderID");
			primaryKey = RessourcenHeaderID;
			PoolID = new TableColumn(this, "PoolID");
			primaryKey = PoolID;
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Represents visible dokument types for the post file format.
	/// </summary>
	public sealed class PostbuchdokumenteTable : Table
	{
		/// <summary>
		/// Auto increment database id.
		/// </summary>
		public readonly TableColumn Id;
		/// <summary>
		/// Externally shared id for sidebox display.
		/// </summary>
		public readonly TableColumn DokumentenID;
		/// <summary>
		/// Full path to document on server. Variables and datetime parameters
		/// are stored in decoded form.
		/// </summary>
		public readonly TableColumn aPfad;
		/// <summary>
		/// File name without path of document on server.
		/// </summary>
		public readonly TableColumn aDateiname;
		/// <summary>
		/// Directory path of document on server. Variables and datetime
		/// parameters are stored in decoded form.
		/// </summary>
		public readonly TableColumn aVerzeichnis;
		/// <summary>
		/// File name extension of document on server.
		/// </summary>
		public readonly TableColumn aTyp;
		/// <summary>
		/// File creation time of document on server.
		/// </summary>
		public readonly TableColumn dateErstellt;
		/// <summary>
		/// File last modified time of document on server.
		/// </summary>
		public readonly TableColumn dateGeaendert;
		/// <summary>
		/// File size of document on server in bytes.
		/// </summary>
		public readonly TableColumn fpGroesse;
		/// <summary>
		/// Determines if the document should be moved to another directory.
		/// </summary>
		public readonly TableColumn bMove;
		/// <summary>
		/// Source path for copying or moving document. Directories can be
		/// specified with variable image[V/...] or same as aPfad field.
		/// </summary>
		public readonly TableColumn aQuelle;
		/// <summary>
		/// Arbitrary description text for this document.
		/// </summary>
		public readonly TableColumn aBeschreibung;
		/// <summary>
		/// Datetime for displaying document in sidebox.
		/// </summary>
		public readonly TableColumn dateRunat;
		/// <summary>
		/// Datetime for hiding document from sidebox.
		/// </summary>
		public readonly TableColumn dateRunto;
		/// <summary>
		/// Destination directory path for copying or moving document
		/// (Same formatting as aVerzeichnis).
		/// </summary>
		public readonly TableColumn aZielVerzeichnis;
		/// <summary>
		/// Windows machine name of last document file system scan.
		/// </summary>
		public readonly TableColumn aPcName;
		/// <summary>
		/// Windows username of last document file system scan.
		/// </summary>
		public readonly TableColumn aUser;

		/// <summary>
		/// Represents visible dokument types for the post file format.
		/// </summary>
		public PostbuchdokumenteTable(string alias) : base("postbuchdokumente", alias)
		{
			// The document column layout here repeats personaldokumente field for field and name
			// for name, including the casing. A change made to one table does not reach the other.
			Id = new TableColumn(this, "ID");
			// Id is created before it is used as primaryKey, so the key never holds null.
			primaryKey = Id;
			// The database generates the document key for each new row.
			autoInc = true;
			DokumentenID = new TableColumn(this, "DOKUMENTENID");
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
			// These three names keep mixed case, unlike the upper-case columns above.
			aZielVerzeichnis = new TableColumn(this, "aZielVerzeichnis");
			aPcName = new TableColumn(this, "aPcName");
			aUser = new TableColumn(this, "aUser");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Logs the users and their assigned privileges of the post book collection.
	/// </summary>
	public sealed class PostbuchuserTable : Table
	{
		/// <summary>
		/// Auto increment primary key of the post book user privileges record.
		/// </summary>
		public readonly TableColumn PBUserID;
		/// <summary>
		/// ID of the post collection in the post books.
		/// </summary>
		public readonly TableColumn PostbuchID;
		/// <summary>
		/// ID of the user in the active users.
		/// </summary>
		public readonly TableColumn UserID;
		/// <summary>
		/// Allows to read the entries of the post.
		/// </summary>
		public readonly TableColumn Leserecht;
		/// <summary>
		/// Allows to modify the entries of the post.
		/// </summary>
		public readonly TableColumn Schreibrecht;
		/// <summary>
		/// Allows to delete the entries of the post.
		/// </summary>
		public readonly TableColumn Loeschrecht;
		/// <summary>
		/// Gobal all over person file version hash value.
		/// </summary>
		public readonly TableColumn VersionHash;

		/// <summary>
		/// Logs the users and their assigned privileges of the post book collection.
		/// </summary>
		public PostbuchuserTable(string alias) : base("postbuchuser", alias)
		{
			// The key for user privilege rows is generated by the database because autoInc is set
			// right after it.
			PBUserID = new TableColumn(this, "PBUserID");
			primaryKey = PBUserID;
			autoInc = true;
			// PostbuchID is named the same as the key column of postbuecher.
			PostbuchID = new TableColumn(this, "PostbuchID");
			UserID = new TableColumn(this, "UserID");
			// Read, write and delete privileges are three independent columns on each user row.
			Leserecht = new TableColumn(this, "Leserecht");
			Schreibrecht = new TableColumn(this, "Schreibrecht");
			Loeschrecht = new TableColumn(this, "Loeschrecht");
			VersionHash = new TableColumn(this, "VersionHash");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Collects the post books across the areas.
	/// </summary>
	public sealed class PostbuecherTable : Table
	{
		/// <summary>
		/// Auto increment primary key of the post book record.
		/// </summary>
		public readonly TableColumn PostbuchID;
		/// <summary>
		/// ID of the area assigned from the post books area table.
		/// </summary>
		public readonly TableColumn BereichID;
		/// <summary>
		/// Post number of a post society.
		/// </summary>
		public readonly TableColumn Nummer;
		/// <summary>
		/// Arbitrary short description for the post book.
		/// </summary>
		public readonly TableColumn aBezeichnung;
		/// <summary>
		/// Gobal all over person file version hash value.
		/// </summary>
		public readonly TableColumn VersionHash;
		/// <summary>
		/// Flag determines whether to book the entry soon, i.e.,
		/// immediately after the entry without the "only book" flag set.
		/// </summary>
		public readonly TableColumn Soforteintrag;

		/// <summary>
		/// Collects the post books across the areas.
		/// </summary>
		public PostbuecherTable(string alias) : base("postbuecher", alias)
		{
			// The post book key is generated by the database because autoInc is set right after
			// it.
			PostbuchID = new TableColumn(this, "PostbuchID");
			primaryKey = PostbuchID;
			autoInc = true;
			BereichID = new TableColumn(this, "BereichID");
			Nummer = new TableColumn(this, "Nummer");
			aBezeichnung = new TableColumn(this, "aBezeichnung");
			VersionHash = new TableColumn(this, "VersionHash");
			// The same Soforteintrag column name also appears on posteintraege, so this flag
			// exists both per book and per entry.
			Soforteintrag = new TableColumn(this, "Soforteintrag");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Writes the post types of the documents.
	/// </summary>
	public sealed class PostdokumenttypTable : Table
	{
		/// <summary>
		/// Primary key of the post document type record.
		/// </summary>
		public readonly TableColumn PostdokumenttypID;
		/// <summary>
		/// Arbitrary short description of the document.
		/// </summary>
		public readonly TableColumn aBezeichnung;

		/// <summary>
		/// Writes the post types of the documents.
		/// </summary>
		public PostdokumenttypTable(string alias) : base("postdokumenttyp", alias)
		{
			// The document type key is set without autoInc, so this table does not mark it as
			// generated.
			PostdokumenttypID = new TableColumn(this, "PostdokumenttypID");
			primaryKey = PostdokumenttypID;
			aBezeichnung = new TableColumn(this, "aBezeichnung");
		}
	}
}
namespace Fenvito.Dal.Schema
{
	/// <summary>
	/// Post entries with the order number and the concerned customer. A post entry
	/// can be e.g. received letters, sent letters or office visits which is noticed
	/// in the sense of the post office with the booking of these.
	/// </summary>
	public sealed class PosteintraegeTable : Table
	{
		/// <summary>
		/// Auto increment primary key of the post book entry.
		/// </summary>
		public readonly TableColumn PosteintragID;
		/// <summary>
		/// Post book where the entry should belong.
		/// </summary>
		public readonly TableColumn PostbuchID;
		/// <summary>
		/// The read receipt of a document is booked.
		/// </summary>
		public readonly TableColumn bBestaetigt;
		/// <summary>
		/// Details the post type of the post book entry.
		/// </summary>
		public readonly TableColumn ePosttyp;
		/// <summary>
		/// Arbitrary date of the post book entry.
		/// </summary>
		public readonly TableColumn dateDatum;
		/// <summary>
		/// Arbitrary contact person name of the post book entry.
		/// </summary>
		public readonly TableColumn aAnsprechpartner;
		/// <summary>
		/// Field contact person type in the post book entry.
		/// </summary>
		public readonly TableColumn eAdresstyp;
		/// <summary>
		/// Arbitrary company name for the post book entry.
		/// </summary>
		public readonly TableColumn aFirma;
		/// <summary>
		/// A concerned customer address of the post book entry.
		/// </summary>
		public readonly TableColumn AnschriftID;
		/// <summary>
		/// The post document type of the post summary.
		/// </summary>
		public readonly TableColumn PostdokumenttypID;
		/// <summary>
		/// Alternative reference number of the contact of a document.
		/// </summary>
		public readonly TableColumn aIhrZeichen;
		/// <summary>
		/// Alternative own reference number of a document.
		/// </summary>
		public readonly TableColumn aUnserZeichen;
		/// <summary>
		/// Alternative subject line or short description of the post book entry.
		/// </summary>
		public readonly TableColumn aBetreff;
		/// <summary>
		/// Alternative and longer summary for the post book entry.
		/// </summary>
		public readonly TableColumn aInhalt;
		/// <summary>
		/// The booked post book entry will be archived.
		/// </summary>
		public readonly TableColumn bArchiv;
		/// <summary>
		/// Gobal all over person file version hash value.
		/// </summary>
		public readonly TableColumn VersionHash;
		/// <summary>
		/// Flag determines whether to book the entry soon, i.e., immediately after
		/// the entry without the "only book" flag set.
		/// </summary>
		public readonly TableColumn Soforteintrag;
		/// <summary>
		/// Displays the entries of the post book in the entry window.
		/// </summary>
		public readonly TableColumn bSichtbar;
		/// <summary>
		/// Alternative contact person mail of the contact when the entry is a Email.
		/// </summary>
		public readonly TableColumn aEmail;
		/// <summary>
		/// Reference id to first address table for backward compatibility.
		/// </summary>
		public readonly TableColumn KontaktID;

		/// <summary>
		/// Post entries with the order number and the concerned customer. A post entry
		/// can be e.g. received letters, sent letters or office visits which is noticed
		/// in the sense of the post office with the booking of these.
		/// </summary>
		public PosteintraegeTable(string alias) : base("posteintraege", alias)
		{
			// The entry key is generated by the database because autoInc is set right after it.
			PosteintragID = new TableColumn(this, "PosteintragID");
			primaryKey = PosteintragID;
			autoInc = true;
			// PostbuchID names the book that the entry belongs to, and it shares its column name
			// with postbuecher.
			PostbuchID = new TableColumn(this, "PostbuchID");
			bBestaetigt = new TableColumn(this, "bBestaetigt");
			ePosttyp = new TableColumn(this, "ePosttyp");
			dateDatum = new TableColumn(this, "dateDatum");
			aAnsprechpartner = new TableColumn(this, "aAnsprechpartner");
			eAdresstyp = new TableColumn(this, "eAdresstyp");
			aFirma = new TableColumn(this, "aFirma");
			// The entry keeps two address references, AnschriftID and KontaktID, defined as
			// separate columns.
			AnschriftID = new TableColumn(this, "AnschriftID");
			// PostdokumenttypID shares its column name with the key of postdokumenttyp.
			PostdokumenttypID = new TableColumn(this, "PostdokumenttypID");
			aIhrZeichen = new TableColumn(this, "aIhrZeichen");
			aUnserZeichen = new TableColumn(this, "aUnserZeichen");
			aBetreff = new TableColumn(this, "aBetreff");
			aInhalt = new TableColumn(this, "aInhalt");
			bArchiv = new TableColumn(this, "bArchiv");
			VersionHash = new TableColumn(this, "VersionHash");
			Soforteintrag = new TableColumn(this, "Soforteintrag");
			bSichtbar = new TableColumn(this, "bSichtbar");
			aEmail = new TableColumn(this, "aEmail");
			// KontaktID is defined last, after the other entry columns.
			KontaktID = new TableColumn(this, "KontaktID");
		}
	}
}
