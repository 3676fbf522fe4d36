/*
 * Wraps the single row of the mandant table in a FenvitoDataTable and exposes its columns as
 * properties, most of whose setters write only when the value differs from what is stored. One
 * constructor builds an in-memory row with defaults, and the other loads the stored row through
 * LoadMandant. Address, bank details and credit cards are created lazily from IDs held on the row
 * or in fields. Save writes the address, the bank details, the derived bereiche values and the row
 * itself in one transaction, while Reject either flags a new instance as deleted or reloads it.
 * Static helpers read the entry assembly's version and convert version strings to and from packed
 * numbers.
 */
#pragma warning disable CS1591 // no XML doc
#pragma warning disable CA1510 // Do not use if-null statement, use 'ArgumentNullException.ThrowIfNull' instead

using System;
using System.Diagnostics;
using System.PowerManagement;
using System.Reflection;
using DatabaseLibrary;
using WindowsControlLibrary.AnschriftControls;
using WindowsControlLibrary.Belege;
using WindowsControlLibrary.BankenControls.KontenControls;
using WindowsControlLibrary.BankenControls.KreditkartenControls;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Änderungsverfolgung;
using WindowsControlLibrary.SmtpMail;
using WindowsControlLibrary.Smtp;
using DatabaseLibrary.JSON;
using CallaTia.Benutzerverwaltung;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.Mandanten;

public class Mandant : DatabaseLibrary.Base.IDatensatz, IDatabaseRow, I_Mandant
{
	/// <summary>
	/// Formats major, minor and a zero-padded two-digit third part; for example 4, 0 and 1 give
	/// "4.0.01".
	/// </summary>
	public static string VersionFormatString = "{0}.{1}.{2:D2}";
	/// <summary>
	/// The offline time properties put every time of day onto this same base day, because a
	/// zero-tick DateTime plus 1999 years lands on it.
	/// </summary>
	public static readonly DateTime OfflineTime = new(2000, 1, 1);
	private const string FILE_DB = "create_mand.sql";
	private const string FILE_DB_KOPIER = "dbkopieren.sql";
	private Währungen.Währung? _währung;
	private Anschrift? anschrift;
	/// <summary>
	/// Holds the one mandant row that every column property reads and writes; LoadMandant replaces
	/// it, and so can Refresh_Offline_Timespan.
	/// </summary>
	internal FenvitoDataTable zdtMandant;
	private DB_Connection dbConn;
	private User user;
	private Bankverbindungen? bankverbindungen;
	private Kreditkarten? kreditkarten;
	/// <summary>
	/// Picture bytes that Save copies into blBild only when bildTag is 1 or 2.
	/// </summary>
	public byte[]? ImageData;
	private bool isnew;
	private bool deleted;
	private bool modified;
	/// <summary>
	/// -1 means no bank details row; this value is passed to the Bankverbindungen constructor on
	/// first access.
	/// </summary>
	private int bankverbindungenID;
	/// <summary>
	/// Chooses what Save does with the picture: 1 or 2 write ImageData, 3 writes null, and any
	/// other value leaves the column alone. LoadMandant sets 4 after reading a stored picture, so
	/// that picture is not written back.
	/// </summary>
	internal int bildTag;
	private int kreditkartenID;
	private int mandID = 1;
	public string Bezeichnung;
	public string Datenbank;
	/// <summary>
	/// These three caches are static and so shared by every instance; an empty string or zero means
	/// FenvitoFullVersion has not yet parsed a version.
	/// </summary>
	private static string fenvitoFullVersionStr = "";
	private static long fenvitoFullVersionLong;
	private static int fenvitoFullVersionInt;
	private string sprache;
	private int mandantenspracheID;

	/// <summary>
	/// Builds a new client without reading the mandant table: the WHERE FALSE query yields only the
	/// schema, so AddRow creates the sole row that the defaults fill.
	/// </summary>
	public Mandant(User User)
	{
		user = User;
		dbConn = User.Datenbankverbindung;

		zdtMandant = new FenvitoDataTable(dbConn, "Mandant", "SELECT * FROM mandant WHERE FALSE", null, new[] { "MandID" });
		zdtMandant.AddRow();
		Bezeichnung = "";
		Datenbank = "";
		zdtMandant["aFirm1"] = "";
		zdtMandant["aFirm2"] = "";
		zdtMandant["aFirmenkurzbez"] = "";
		zdtMandant["aWeb"] = "";
		zdtMandant["aEMail"] = "";
		zdtMandant["aNotizen"] = "";
		zdtMandant["aVorwahl"] = "";
		zdtMandant["aTelefon"] = "";
		zdtMandant["aFax"] = "";
		zdtMandant["bSperre"] = 0;
		zdtMandant["WaehrungID"] = 8;
		zdtMandant["BUFA_Nr"] = 0;
		zdtMandant["Einrichtungsstatus"] = 0xff;
		zdtMandant["aBuchVon"] = "";
		zdtMandant["aBuchBis"] = "";
		zdtMandant["aAuswMnt"] = "";
		zdtMandant["bIstSteuer"] = 0;
		zdtMandant["aUmstID"] = 0;
		zdtMandant["aSteuerNr"] = "";
		zdtMandant["aHandelsregister"] = "";
		zdtMandant["TageskursID"] = 0;
		zdtMandant["aAGB"] = "";
		zdtMandant["aVorstand1"] = "";
		zdtMandant["aVorstand2"] = "";
		zdtMandant["aUnternehmensart"] = "";

		zdtMandant["blBild"] = Array.Empty<byte>();
		// The address has to exist before the land query below, because DefaultLandID reads
		// Anschrift.LandID.
		anschrift = new Anschrift(user, false);
		zdtMandant["AnschriftID"] = 0;

		// If no land row matches, the language ID stays 0, and a negative ID is stored as 0.
		var landIDs = dbConn.getSingleColumn_Raw($"SELECT {dbConn.Functions.SQL_Cache.ExpressionString} SprachID FROM land WHERE LandID={DefaultLandID}");
		var spracheiD = 0;
		if (landIDs.Count > 0)
		{
			spracheiD = (int)landIDs[0]!;
		}

		zdtMandant["SprachID"] = spracheiD < 0 ? 0 : spracheiD;
		sprache = dbConn.gettext($"SELECT {dbConn.Functions.SQL_Cache.ExpressionString} aSprache FROM sprache WHERE glSprachID={spracheiD}");

		// The fields use -1 for no bank details or card, while the row stores DBNull for the same
		// case.
		kreditkartenID = -1;
		bankverbindungenID = -1;
		zdtMandant["BankverbindungenID"] = DBNull.Value;
		zdtMandant["KredID"] = DBNull.Value;
		zdtMandant["VersionHash"] = 0L;
		modified = true;
		deleted = false;
		isnew = true;
		zdtMandant.SetRowUnmodified();
		zdtMandant.IsNew();
		zdtMandant["MandID"] = 1;
		// Stores a JSON text built for the current user's language, which the
		// Transportversicherung getter parses again.
		Transportversicherung = new ZJson(User.Current.ISO639_2B).JSON;
		mandID = 1;
	}

	/// <summary>
	/// The name is kept only as Bezeichnung; LoadMandant reads the mandant table without filtering
	/// on it.
	/// </summary>
	public Mandant(User User, string Name)
	{
		LoadMandant(User, Name);
	}

	/// <summary>
	/// Replaces only the user; dbConn stays as it is, and only address or bank objects created
	/// afterwards are built with the new user.
	/// </summary>
	internal User Curry
	{
		get => user;
		set => user = value;
	}

	/// <summary>
	/// Created from AnschriftID on first read; Reject clears it so that the next read rebuilds it
	/// from the stored ID.
	/// </summary>
	public Anschrift Anschrift => anschrift ??= new Anschrift(AnschriftID, (History?)null, user);

	public AuthenticationType SMTP_Auth
	{
		get
		{
			try
			{
				// A stored value outside 0 to 4, for example 7, or a failed read, yields
				// AuthenticationType.None.
				var value = (AuthenticationType)zdtMandant.GetInt32("SMTP_Auth");
				return (int)value is >= 0 and <= 4 ? value : AuthenticationType.None;
			}
			catch
			{
				return AuthenticationType.None;
			}
		}
		set => zdtMandant["SMTP_Auth"] = (int)value;
	}

	/// <summary>
	/// This is the only property setter here that sets the modified flag. A change after
	/// Bankverbindungen was first read does not replace the cached object.
	/// </summary>
	internal int BankverbindungenID
	{
		get => bankverbindungenID;
		set
		{
			if (bankverbindungenID != value)
			{
				bankverbindungenID = value;
				modified = true;
			}
		}
	}

	public Bankverbindungen Bankverbindungen => bankverbindungen ??= new Bankverbindungen(user, bankverbindungenID);
	public Kreditkarten Kreditkarten => kreditkarten ??= new Kreditkarten(dbConn, kreditkartenID);
	public DB_Connection DBConn => dbConn;

	/// <summary>
	/// The getter refetches the currency whenever the cached one no longer matches WaehrungID, so
	/// writes through WährungID are picked up.
	/// </summary>
	public Währungen.Währung Währung
	{
		get
		{
			if (_währung == null || _währung.ID != WährungID)
			{
				_währung = Währungen.Währung.GetByID(WährungID);
			}

			return _währung;
		}
		set
		{
			if (_währung != null)
			{
				_währung = value;
				zdtMandant["WaehrungID"] = _währung.ID;
			}
		}
	}

	/// <summary>
	/// The comparison goes through the getter, so an equal value writes nothing, and an ID of 0 or
	/// below clears the column to null.
	/// </summary>
	public Steuerregelung Steuerregelung
	{
		get => Steuerregelung.GetByID(zdtMandant.GetNullsafeInt("eSteuerregelung"));
		set
		{
			if (Steuerregelung != value)
			{
				if (value.ID <= 0)
				{
					zdtMandant["eSteuerregelung"] = null;
				}
				else
				{
					zdtMandant["eSteuerregelung"] = value.ID;
				}
			}
		}
	}

	public SteuerzahlerTyp SteuerzahlerTyp
	{
		get => SteuerzahlerTyp.GetByID(zdtMandant.GetNullsafeInt("eSteuerzahlerTyp"));
		set
		{
			if (SteuerzahlerTyp != value)
			{
				if (value.ID <= 0)
				{
					zdtMandant["eSteuerzahlerTyp"] = null;
				}
				else
				{
					zdtMandant["eSteuerzahlerTyp"] = value.ID;
				}
			}
		}
	}

	/// <summary>
	/// Unlike Steuerregelung, any ID is stored here as it is, including 0 or negative ones.
	/// </summary>
	public UmsatzsteuerIDArt UStIDArt
	{
		get => UmsatzsteuerIDArt.GetByID(zdtMandant.GetInt32("eUStIDArt"));
		set
		{
			if (UStIDArt != value)
			{
				zdtMandant["eUStIDArt"] = value.ID;
			}
		}
	}

	public SteuerNrArt SteuernummerArt
	{
		get => SteuerNrArt.GetByID(zdtMandant.GetNullsafeInt("eSteuerNrArt"));
		set
		{
			if (SteuernummerArt != value)
			{
				zdtMandant["eSteuerNrArt"] = value.ID;
			}
		}
	}

	/// <summary>
	/// Only the time of day is kept: a value of 22:30 on any day becomes 22:30 on the base day of
	/// OfflineTime, so start and end compare by clock time alone.
	/// </summary>
	public DateTime Offline_BeginTime
	{
		get
		{
			var t = zdtMandant.GetDateTime("timeOfflineBegin");
			return new DateTime(t.Subtract(t.Date).Ticks).AddYears(1999);
		}
		set
		{
			var t = new DateTime(value.Subtract(value.Date).Ticks).AddYears(1999);
			if (t != Offline_BeginTime)
			{
				zdtMandant["timeOfflineBegin"] = t;
			}
		}
	}

	public DateTime Offline_EndTime
	{
		get
		{
			var t = zdtMandant.GetDateTime("timeOfflineEnd");
			return new DateTime(t.Subtract(t.Date).Ticks).AddYears(1999);
		}
		set
		{
			var t = new DateTime(value.Subtract(value.Date).Ticks).AddYears(1999);
			if (t != Offline_EndTime)
			{
				zdtMandant["timeOfflineEnd"] = t;
			}
		}
	}

	public bool Deleted => deleted;
	public bool Editiermodus => true;
	public bool IsNew => isnew;

	/// <summary>
	/// While PowerMonitor.ResumedEx is false the client always counts as offline; otherwise it is
	/// offline only inside the daily window, and equal start and end mean there is no window.
	/// </summary>
	public bool MandantOffline
	{
		get
		{
			if (!PowerMonitor.ResumedEx)
			{
				return true;
			}

			var end = Offline_EndTime;
			var start = Offline_BeginTime;
			if (start == end)
			{
				return false;
			}

			// A window that crosses midnight, for example 22:00 to 02:00, has its end pushed to
			// the next day, and so has a current time before the start (01:00 lies in it).
			while (start > end)
			{
				end = end.AddDays(1);
			}

			DateTime timeSpan;
			{
				var now = DateTime.Now;
				timeSpan = new DateTime(now.Subtract(now.Date).Ticks).AddYears(1999);
			}
			// For a window that does not cross midnight, such as 08:00 to 17:00, a time of 07:00
			// moves to the next day and so falls outside the window.
			if (timeSpan < start)
			{
				timeSpan = timeSpan.AddDays(1);
			}
			return start <= timeSpan && timeSpan <= end;
		}
	}

	public bool Modified
	{
		get => modified;
		private set => modified = value;
	}

	public bool QStGewinnBefreit
	{
		get => zdtMandant.GetBoolean("bQStGewinnBefreit");
		set
		{
			if (QStGewinnBefreit != value)
			{
				zdtMandant["bQStGewinnBefreit"] = value;
			}
		}
	}

	public bool QStMwStBefreit
	{
		get => zdtMandant.GetBoolean("bQStMwStBefreit");
		set
		{
			if (QStMwStBefreit != value)
			{
				zdtMandant["bQStMwStBefreit"] = value;
			}
		}
	}

	public bool QStGwStBefreit
	{
		get => zdtMandant.GetBoolean("bQStGwStBefreit");
		set
		{
			if (QStGwStBefreit != value)
			{
				zdtMandant["bQStGwStBefreit"] = value;
			}
		}
	}

	public bool Sperre
	{
		get => zdtMandant.GetBoolean("bSperre");
		set
		{
			if (Sperre != value)
			{
				zdtMandant["bSperre"] = value;
			}
		}
	}

	public decimal EnergieTarif
	{
		get => zdtMandant.GetDecimal("fpEnergieTarif");
		set => zdtMandant["fpEnergieTarif"] = value;
	}

	public int AnschriftID => zdtMandant.GetInt32("AnschriftID");
	public int BUFA_Nr => zdtMandant.GetInt32("BUFA_Nr");
	public int DefaultBundID => Anschrift.BundID;
	public int DefaultLandID => Anschrift.LandID;

	public int Einrichtungsstatus
	{
		get => zdtMandant.GetInt32("Einrichtungsstatus");
		set
		{
			if (Einrichtungsstatus != value)
			{
				zdtMandant["Einrichtungsstatus"] = value;
			}
		}
	}

	/// <summary>
	/// Setting the tax office also copies its BUFA_Nr from finanzaemter, and a value of 0 or below
	/// clears the office and sets BUFA_Nr to -1.
	/// </summary>
	public int Finanzamt_ID
	{
		get => zdtMandant.GetNullsafeInt("FinanzamtID");
		set
		{
			if (Finanzamt_ID != value)
			{
				if (value <= 0)
				{
					zdtMandant["FinanzamtID"] = null;
					zdtMandant["BUFA_Nr"] = -1;
				}
				else
				{
					zdtMandant["FinanzamtID"] = value;
					zdtMandant["BUFA_Nr"] = Convert.ToInt32(dbConn.getScalar(@"SELECT BUFA_Nr FROM finanzaemter WHERE FinanzamtID=" + value));
				}
			}
		}
	}

	public int Wirtschaftstätigkeit
	{
		get => zdtMandant.GetNullsafeInt("Wirtschaftstaetigkeit");
		set
		{
			if (Wirtschaftstätigkeit != value)
			{
				if (value <= 0)
				{
					zdtMandant["Wirtschaftstaetigkeit"] = null;
				}
				else
				{
					zdtMandant["Wirtschaftstaetigkeit"] = value;
				}
			}
		}
	}

	public int ID => mandID;

	/// <summary>
	/// If the address cannot be read, any exception yields the fixed LandID returned below.
	/// </summary>
	public int LandID
	{
		get
		{
			try
			{
				return Anschrift.LandID;
			}
			catch
			{
				return 4;
			}
		}
	}

	public int MandantNr => mandID;
	public int MandID => mandID;

	/// <summary>
	/// A stored 0 reads as port 25, the standard SMTP port. The setter ignores values outside 1 to
	/// 32767, so 65000 leaves the column unchanged.
	/// </summary>
	public int SMTP_Port
	{
		get
		{
			var port = zdtMandant.GetInt32("SMTP_Port");
			return port != 0 ? port : 25;
		}
		set
		{
			if (SMTP_Port != value && 0 < value && value <= short.MaxValue)
			{
				zdtMandant["SMTP_Port"] = value;
			}
		}
	}

	public int SprachID
	{
		get => zdtMandant.GetInt32("SprachID");
		set
		{
			if (SprachID != value)
			{
				zdtMandant["SprachID"] = value < 0 ? 0 : value;
			}
		}
	}

	/// <summary>
	/// Writes even when the value is unchanged, and it refreshes the cached currency straight away.
	/// </summary>
	public int WährungID
	{
		get => zdtMandant.GetInt32("WaehrungID");
		set
		{
			zdtMandant["WaehrungID"] = value;
			_währung = Währungen.Währung.GetByID(value);
		}
	}

	public string Email
	{
		get => zdtMandant.GetString("aEMail");
		set
		{
			if (Email != value)
			{
				zdtMandant["aEMail"] = value;
			}
		}
	}

	public string Fax
	{
		get => zdtMandant.GetString("aFax");
		set
		{
			if (Fax != value)
			{
				zdtMandant["aFax"] = value;
			}
		}
	}

#nullable enable
	/// <summary>
	/// Trimming removes the separating space when either part is empty.
	/// </summary>
	public string Firma => (Firma1 + " " + Firma2).Trim();

	public string Firma1
	{
		get => zdtMandant.GetString("aFirm1");
		set
		{
			if (Firma1 != value)
			{
				zdtMandant["aFirm1"] = value;
			}
		}
	}

	public string Firma2
	{
		get => zdtMandant.GetString("aFirm2");
		set
		{
			if (Firma2 != value)
			{
				zdtMandant["aFirm2"] = value;
			}
		}
	}

	public string Firmenkurzbez
	{
		get => zdtMandant.GetString("aFirmenkurzbez");
		set
		{
			if (Firmenkurzbez != value)
			{
				zdtMandant["aFirmenkurzbez"] = value;
			}
		}
	}

	public string Handelsregister
	{
		get => zdtMandant.GetString("aHandelsregister");
		set
		{
			if (Handelsregister != value)
			{
				zdtMandant["aHandelsregister"] = value;
			}
		}
	}

	public string Homepage
	{
		get => zdtMandant.GetString("aWeb");
		set
		{
			if (Homepage != value)
			{
				zdtMandant["aWeb"] = value;
			}
		}
	}

	public string GläubigerID
	{
		get => zdtMandant.GetString("aGlaeubigerID");
		set
		{
			if (GläubigerID != value)
			{
				zdtMandant["aGlaeubigerID"] = value;
			}
		}
	}
#nullable disable

	public string Notizen
	{
		get => zdtMandant.GetString("aNotizen");
		set
		{
			if (Notizen != value)
			{
				zdtMandant["aNotizen"] = value;
			}
		}
	}

#nullable enable
	public string SMTP_Server
	{
		get => zdtMandant.GetString("aSMTP_Server");
		set
		{
			if (SMTP_Server != value)
			{
				zdtMandant["aSMTP_Server"] = value;
			}
		}
	}

	public string Sprache
	{
		get => sprache;
		set => sprache = value;
	}
#nullable disable

	public string SteuerNr
	{
		get => zdtMandant.GetString("aSteuerNr");
		set
		{
			if (SteuerNr != value)
			{
				zdtMandant["aSteuerNr"] = value;
			}
		}
	}

	public string UST_ID
	{
		get => zdtMandant.GetString("aUmstID");
		set
		{
			if (UST_ID != value)
			{
				zdtMandant["aUmstID"] = value;
			}
		}
	}

#nullable enable
	/// <summary>
	/// Strips dots and hyphens, and null or empty values are returned unchanged.
	/// </summary>
	public string UST_ID_OhneSonderzeichen
	{
		get
		{
			var s = zdtMandant.GetString("aUmstID");
			if (!string.IsNullOrEmpty(s))
			{
				s = s.Replace(".", "").Replace("-", "");
			}

			return s;
		}
	}

	/// <summary>
	/// Also cut to the first nine characters: "DE-123.456.789" becomes "DE123456789" and then
	/// "DE1234567".
	/// </summary>
	public string USTElektronischeRechnung
	{
		get
		{
			var st = zdtMandant.GetString("aUmstID").Replace(".", "").Replace("-", "");
			if (st.Length > 9)
			{
				st = st.Substring(0, 9);
			}

			return st;
		}
	}
#nullable disable

	public string Telefon
	{
		get => zdtMandant.GetString("aTelefon");
		set
		{
			if (Telefon != value)
			{
				zdtMandant["aTelefon"] = value;
			}
		}
	}

	/// <summary>
	/// Resolved through ZJson.FindID from the raw JSON stored in aTransportversicherung and the
	/// user's language code.
	/// </summary>
	public int TransportversicherungID => ZJson.FindID(dbConn, user.ISO639_2B, "transportversicherung", "TransportversicherungID", "aTransportversicherung", zdtMandant.GetString("aTransportversicherung"));

	/// <summary>
	/// The getter parses the stored JSON for the current user's language, while the setter stores
	/// the value unchanged, so it should already be in the JSON form that the constructor writes.
	/// </summary>
	public string Transportversicherung
	{
		get => new ZJson(User.Current.ISO639_2B, zdtMandant.GetString("aTransportversicherung")).GetString();
		set => zdtMandant["aTransportversicherung"] = value;
	}

#nullable enable
	public string TransportversicherungJson => zdtMandant.GetString("aTransportversicherung");
#nullable disable

	public string Vorwahl
	{
		get => zdtMandant.GetString("aVorwahl");
		set
		{
			if (Vorwahl != value)
			{
				zdtMandant["aVorwahl"] = value;
			}
		}
	}

	public int FenvitoFullVersionInt
	{
		get
		{
			// Zero means not yet computed. Reading FenvitoFullVersion fills all three caches as a
			// side effect.
			if (fenvitoFullVersionInt == 0)
			{
				_ = FenvitoFullVersion;
			}

			return fenvitoFullVersionInt;
		}
	}

	/// <summary>
	/// As in FenvitoFullVersionInt, zero means not yet computed.
	/// </summary>
	public long FenvitoFullVersionLong
	{
		get
		{
			if (fenvitoFullVersionLong == 0)
			{
				_ = FenvitoFullVersion;
			}

			return fenvitoFullVersionLong;
		}
	}

#nullable enable
	public string FenvitoFullVersion
	{
		get
		{
			if (!string.IsNullOrEmpty(fenvitoFullVersionStr))
			{
				return fenvitoFullVersionStr;
			}

			var entryAssembly = Assembly.GetEntryAssembly()!;
			var assemblyStrings = entryAssembly.ToString().Split(',');
			foreach (var myString in assemblyStrings)
			{
				if (myString.Trim().StartsWith("Version="))
				{
					var versionTeile = myString.Trim().Substring(8).Split('.');
					fenvitoFullVersionStr = $"{versionTeile[0]}.{versionTeile[1]}.{Convert.ToInt32(versionTeile[2]):00}.{versionTeile[3]}";
					fenvitoFullVersionLong = FenvitoVersionAsLong(fenvitoFullVersionStr);
					fenvitoFullVersionInt = FenvitoVersionAsInt(fenvitoFullVersionStr);
					return fenvitoFullVersionStr;
				}
			}

			return "";
		}
	}

	/// <summary>
	/// The version stored on the client row, as opposed to the running assembly's version above.
	/// </summary>
	public string FenvitoVersion => zdtMandant.GetString("aFenvitoVersion");
#nullable disable

	/// <summary>
	/// Checks the role permission first, then moves both the field and the row's table to the new
	/// connection, so that later queries and Update use it.
	/// </summary>
	internal void ChangeDbConnection(DB_Connection NewDbConn)
	{
		User.Current.RolePermissionEx("43", RoleAccess.CDRW);

		dbConn = NewDbConn;
		zdtMandant.ChangeDbConnection(NewDbConn);
	}

	/// <summary>
	/// Sets flags only; this method removes no row from the database.
	/// </summary>
	public void Delete()
	{
		isnew = false;
		deleted = true;
		modified = false;
	}

	public void LeaveEditmode()
	{
	}

	/// <summary>
	/// NULL bank or card IDs become -1, matching the convention of the new-client constructor.
	/// </summary>
	private void LoadMandant(User User, string Name)
	{
		user = User;
		dbConn = User.Datenbankverbindung;

		Datenbank = dbConn.Database;

		Bezeichnung = Name;
		zdtMandant = new FenvitoDataTable(dbConn, @"mandant", @"SELECT * FROM mandant", null, new[] { "MandID" });

		mandID = zdtMandant.GetInt32("MandID");
		bankverbindungenID = zdtMandant.IsDBNull("BankverbindungenID") ? -1 : zdtMandant.GetInt32("BankverbindungenID");
		kreditkartenID = zdtMandant.IsDBNull("KredID") ? -1 : zdtMandant.GetInt32("KredID");

		Sprache = dbConn.gettext(@"SELECT " + dbConn.Functions.SQL_Cache.ExpressionString + @" aSprache FROM sprache WHERE glSprachID=" + SprachID);
		// The language joined through the client's SprachID gives the MandantenspracheID.
		mandantenspracheID = Convert.ToInt32(dbConn.getScalar(@"SELECT ms.MandantenspracheID FROM mandantensprache ms JOIN sprache sp ON ms.SprachID=sp.glSprachID JOIN mandant md ON ms.SprachID=md.SprachID"));

		// A first call with no buffer yields the picture's length, and the second call copies
		// exactly that many bytes.
		var length = zdtMandant.GetBytes("blBild", 0, null, 0, 0);
		if (length != 0)
		{
			ImageData = new byte[length];
#pragma warning disable CA2022	// byte-Anzahl stimmt
			_ = zdtMandant.GetBytes("blBild", 0, ImageData, 0, (int)length);
#pragma warning restore CA2022
			bildTag = 4;
		}
	}

	public int MandantenspracheID => mandantenspracheID;

	public bool QueryEditmode() => true;

	/// <summary>
	/// Re-reads the row after a resume so that changed offline times take effect. If the re-read
	/// leaves no row, the earlier clone is put back, and any exception is swallowed so the old
	/// values remain.
	/// </summary>
	public void Refresh_Offline_Timespan()
	{
		try
		{
			if (PowerMonitor.ResumedEx)
			{
				var cloned = zdtMandant.Clone();
				zdtMandant.Resync();
				if (zdtMandant.RowCount == 0)
				{
					zdtMandant = cloned;
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// A new client is only flagged as deleted. An existing one drops its cached address and bank
	/// details and reloads every column through LoadMandant.
	/// </summary>
	public void Reject()
	{
		if (isnew)
		{
			Delete();
		}
		else
		{
			anschrift = null;
			bankverbindungen = null;
			LoadMandant(user, Bezeichnung);
			modified = false;
		}
	}

	public void Save()
	{
		try
		{
			// Address, bank details, area values and the client row are written in one
			// transaction. On failure it is rolled back, the error is traced and passed on to the
			// caller, and Modified stays true.
			dbConn.BeginTransaction();

			Anschrift.Save();
			var iaID = Anschrift.AnschriftID;
			// The -1 meaning "none" from the saved object is stored as 0 on the row.
			iaID = iaID == -1 ? 0 : iaID;
			if (zdtMandant.GetNullsafeInt("AnschriftID") != iaID)
			{
				zdtMandant["AnschriftID"] = iaID;
			}

			Bankverbindungen.Save();
			iaID = Bankverbindungen.BankverbindungenID;
			iaID = iaID == -1 ? 0 : iaID;
			if (zdtMandant.GetNullsafeInt("BankVerbindungenID") != iaID)
			{
				zdtMandant["BankVerbindungenID"] = iaID;
			}

			if (bildTag is 1 or 2)
			{
				zdtMandant["blBild"] = ImageData;
			}
			else if (bildTag == 3)
			{
				zdtMandant["blBild"] = null;
			}

			// The bereiche updates run only when the row of the main branch is found with both lft
			// and rgt.
			var stand = dbConn.getSingleRow(@"SELECT lft,rgt FROM bereiche WHERE eNiederlassungstyp=" + NiederlassungsTyp.Hauptniederlassung.ID);
			if ((stand != null) && (stand.Count == 2))
			{
				var linksStr = stand[0]!.ToString();
				var rechtsStr = stand[1]!.ToString();
				// The main branch also gets the short name. Rows whose lft and rgt lie inside its
				// range get the address only when they have none of their own, while all of them
				// get the energy tariff and currency. AnschriftID is read from the row, so the
				// address must already be saved and copied above.
				_ = dbConn!.UpdateValues("bereiche", @"eNiederlassungstyp=" + NiederlassungsTyp.Hauptniederlassung.ID,
				new Parameter[]
					{	new ("fpEnergietarif", EnergieTarif),
						new ("AnschriftID", AnschriftID),
						new ("WaehrungID", WährungID),
						new ("aBez", Firmenkurzbez)});
				_ = dbConn.UpdateValues("bereiche", @"lft >= " + linksStr + " AND rgt <= " +
					rechtsStr + " AND bEigeneAnschrift=0",
				new Parameter[]
					{	new ("fpEnergietarif", EnergieTarif),
						new ("AnschriftID", AnschriftID),
						new ("WaehrungID", WährungID)});

				_ = dbConn.UpdateValues("bereiche", @"lft >= " + linksStr + " AND rgt <= " +
					rechtsStr + " AND bEigeneAnschrift=1",
				new Parameter[]
					{	new ("fpEnergietarif", EnergieTarif),
						new ("WaehrungID", WährungID)});
			}

			// The row is written after its dependents so that its AnschriftID and
			// BankVerbindungenID hold their final values.
			_ = zdtMandant.Update();

			if (dbConn.InTransaction)
			{
				_ = dbConn.Commit();
			}

			isnew = false;
			modified = false;
		}
		catch (Exception e)
		{
			Trace.WriteLine("Mandant:Save " + e.Message);
			if (dbConn.InTransaction)
			{
				_ = dbConn.Rollback();
			}
			throw;
		}
	}

	public void SetModified()
	{
		modified = true;
	}

	public static long FenvitoVersionAsLong(string versionAlsString, bool mitRevision = true)
	{
		try
		{
			var lst = versionAlsString.Split('.');
			long Version = (Convert.ToInt32(lst[0])) * 1_000_000_000L;
			Version += (Convert.ToInt32(lst[1])) * 1_000_000;
			Version += (Convert.ToInt32(lst[2])) * 1_000;
			if (mitRevision)
			{
				Version += Convert.ToInt32(lst[3]);
			}

			return Version;
		}
		catch (IndexOutOfRangeException)
		{
			throw new IndexOutOfRangeException(Globalization.Sprachtools.Translate("Die Versionsnummer muss aus 4 Gruppen bestehen (z.Bsp. 4.0.01.1)."));
		}
		catch (Exception)
		{
			throw new IndexOutOfRangeException(Globalization.Sprachtools.Translate("Die Versionsnummer ist fehlerhaft.\n(Nummerntext: {0})", versionAlsString));
		}
	}

	public static string FenvitoVersionToString(int Version, bool mitRevision = true)
	{
		int zaehler = Version / 10_000_000;
		var versionStr = zaehler + ".";
		Version -= zaehler * 10_000_000;
		zaehler = Version / 100_000;
		versionStr = versionStr + zaehler + ".";
		Version -= zaehler * 100_000;
		zaehler = Version / 1_000;
		versionStr += $"{zaehler:00}";
		Version -= zaehler * 1_000;
		if (mitRevision)
		{
			versionStr = versionStr + "." + Version;
		}

		return versionStr;
	}

	/// <summary>
	/// Uses the weights 10,000,000, 100,000 and 1,000, so the parts stay separable only while minor
	/// and third part are below 100 and the revision is below 1,000.
	/// </summary>
	public static int FenvitoVersionAsInt(string versionAlsString, bool mitRevision = true)
	{

		try
		{
			var lst = versionAlsString.Split('.');
			var Version = Convert.ToInt32(lst[0]) * 10_000_000;
			Version += Convert.ToInt32(lst[1]) * 100_000;
			Version += Convert.ToInt32(lst[2]) * 1000;
			if (mitRevision)
			{
				Version += Convert.ToInt32(lst[3]);
			}

			return Version;
		}
		catch (IndexOutOfRangeException)
		{
			throw new IndexOutOfRangeException(Globalization.Sprachtools.Translate("Die Versionsnummer muss aus 4 Gruppen bestehen (z.Bsp. 4.0.01.1)."));
		}
		catch (Exception)
		{
			throw new IndexOutOfRangeException(Globalization.Sprachtools.Translate("Die Versionsnummer ist fehlerhaft."));
		}
	}
}
