/*
 * Holds global decimal-place settings and a few other options as a single shared instance built
 * for the current user. Load reads the currency's decimal places first. It then reads
 * FenvitoEinrichtung row 1 and rows 2 and 3, inserting rows 2 and 3 from row 1's values when they
 * are missing. Last it reads the automatic-import flag from wawieinrichtung. Save writes all three
 * rows and the flag in one transaction and marks the row version through DataRowLocker.
 * QueryEditmode obtains the edit lock and reloads, and LeaveEditmode releases it.
 */
using System;
using System.Collections.Generic;
using DatabaseLibrary;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Einrichtung der Nachkommastellen und weiterer globaler Einstellungen.
	/// </summary>
	public class FenvitoEinrichtung : DatabaseLibrary.Base.ILockableDatensatz, DatabaseLibrary.Base.IDatensatz, DatabaseLibrary.IDatabaseRow
	{
		public const decimal DbWEMaxVorkommastellenWert = 99999999999m;
		public const decimal DbWEMinVorkommastellenWert = -9999999999m;
		public const int DbWEMaxNachommastellen = 6;
		/// <summary>
		/// Upper bound for purchase unit-price decimals. It also sets how many optional '#' digits
		/// EinzelpreiseFormat adds after the fixed ones.
		/// </summary>
		public const int MAX_NACHKOMMASTELLEN_EP = 4;
		/// <summary>
		/// Row 1 of FenvitoEinrichtung holds the purchasing settings, row 2 holds sales (VK) and row
		/// 3 holds production (PPS).
		/// </summary>
		private const int EINR_ID_VK = 2;
		private const int EINR_ID_PPS = 3;
		/// <summary>
		/// Quantity and unit-price limits allow four decimals, currency amounts two. The Test
		/// methods below compare against these bounds inclusively.
		/// </summary>
		public const decimal MengenangabenMinDBWert = -9999999.9999m;
		public const decimal MengenangabenMaxDBWert = 9999999.9999m;
		public const decimal EinzelpreiseMinDBWert = -9999999.9999m;
		public const decimal EinzelpreiseMaxDBWert = 9999999.9999m;
		public const decimal WährungsangabenMinDBWert = -9999999.99m;
		public const decimal WährungsangabenMaxDBWert = 9999999.99m;

		/// <summary>
		/// Created on the first GetEinrichtung call and kept afterwards. Nothing in this class
		/// clears it; Load refreshes its values instead.
		/// </summary>
		private static FenvitoEinrichtung einrichtung;
		private DB_Connection dbConn;
		private Benutzerverwaltung.User user;
		private bool modified;
		private DataRowLocker rowVersionInfo;
		private string fernsteuerungsExecutable;
		private bool automaticImport;
		private int mengenangabenNKS;
		private int mengenAnzeigeMinNKS;
		private int einzelpreiseNKS;
		private int währungsangabenNKS;
		private int einzelPreiseNKS_VK;
		private int mengenAngabeNKS_VK;
		private int mengenAnzeigeMinNKS_VK;
		private int einzelPreiseNKS_PPS;
		private int mengenAngabenNKS_PPS;
		private int mengenAnzeigenMinNKS_PPS;

		public string FernsteuerungsExecutable
		{
			get { return fernsteuerungsExecutable; }
			set { fernsteuerungsExecutable = value; }
		}

		/// <summary>
		/// Multiplies val by 10 to the power exp using an int factor, e.g. Pow10(1.5m, 3) gives
		/// 1500. An exp of zero or less returns val unchanged.
		/// </summary>
		private static decimal Pow10(decimal val, int exp)
		{
			int faktor = 1;
			for (int i = 0; i < exp; i++)
				faktor *= 10;
			return val * faktor;
		}

		public void TestMengenangabe(decimal val)
		{
			if (val < MengenangabenMinDBWert || val > MengenangabenMaxDBWert)
			{
				// The message shows the rejected value together with both limits, so the user sees
				// the allowed range.
				throw new DatabaseLibrary.Base.FenvitoIllegalOperationException(Fenvito.Globalization.Sprachtools.Translate(
					"Die Lagerplanung kann mit einer Menge von " + val + " nicht mehr rechnen.\n Es sind nur Werte von "
					+ MengenangabenMinDBWert + " bis " + MengenangabenMaxDBWert + " möglich."));
			}
		}

		public void TestEinzelpreisangabe(decimal val)
		{
			if (val < EinzelpreiseMinDBWert || val > EinzelpreiseMaxDBWert)
				throw new DatabaseLibrary.Base.FenvitoIllegalOperationException(Fenvito.Globalization.Sprachtools.Translate("Der Betrag war zu groß oder zu klein und hat einen Überlauf verursacht."));
		}

		public void TestWährungsangaben(decimal val)
		{
			if (val < WährungsangabenMinDBWert || val > WährungsangabenMaxDBWert)
				throw new DatabaseLibrary.Base.FenvitoIllegalOperationException(Fenvito.Globalization.Sprachtools.Translate("Der Betrag war zu groß oder zu klein und hat einen Überlauf verursacht."));
		}

		public int MengenangabenNKS
		{
			get { return mengenangabenNKS; }
			set { mengenangabenNKS = value; }
		}

		public int MengenAngabenMaxNKS
		{
			// Takes the larger of the purchasing and production quantity decimals; the sales
			// setting is not considered.
			get { return Math.Max(mengenAngabenNKS_PPS, mengenangabenNKS); }
		}

		public int MengenAngabenNKS_PPS
		{
			get { return mengenAngabenNKS_PPS; }
			set { mengenAngabenNKS_PPS = value; }
		}

		public int MengenAnzeigeMinNKS
		{
			get { return mengenAnzeigeMinNKS; }
			set { mengenAnzeigeMinNKS = value; }
		}

		public int EinzelpreiseNKS
		{
			get { return einzelpreiseNKS; }
			// Capped at MAX_NACHKOMMASTELLEN_EP first, then raised to at least the currency
			// decimals. For example, 6 with currency 2 gives 4, and 1 with currency 2 gives 2. The
			// currency decimals must therefore be set before this property.
			set { einzelpreiseNKS = Math.Max(Math.Min(value, MAX_NACHKOMMASTELLEN_EP), währungsangabenNKS); }
		}

		public int WährungsangabenNKS
		{
			get { return währungsangabenNKS; }
			set { währungsangabenNKS = value; }
		}

		public int ZeitangabenNKS
		{
			// Time values always use four decimals, and assignments are ignored.
			get { return 4; }
			set { }
		}

		public int EinzelpreiseNKS_VK
		{
			get { return einzelPreiseNKS_VK; }
			// The sales and production unit-price setters only raise the value to the currency
			// decimals and apply no upper cap of four.
			set { einzelPreiseNKS_VK = Math.Max(value, währungsangabenNKS); }
		}

		public int MengenAngabenNKS_VK
		{
			get { return mengenAngabeNKS_VK; }
			set { mengenAngabeNKS_VK = value; }
		}

		public int MengenAnzeigeMinNKS_VK
		{
			get { return mengenAnzeigeMinNKS_VK; }
			set { mengenAnzeigeMinNKS_VK = value; }
		}

		public int EinzelpreiseNKS_PPS
		{
			get { return einzelPreiseNKS_PPS; }
			set { einzelPreiseNKS_PPS = Math.Max(value, währungsangabenNKS); }
		}

		public int MengenAnzeigenMinNKS_PPS
		{
			get { return mengenAnzeigenMinNKS_PPS; }
			set { mengenAnzeigenMinNKS_PPS = value; }
		}

		public string EinzelpreiseFormat
		{
			// Fixed zeros followed by optional digits up to four in total, with group separators.
			// For example, 2 decimals gives "...##0.00##", which shows 1234.5 as 1,234.50 in a
			// German-style culture.
			get { return "###,###,###,###,###,##0." + new string('0', einzelpreiseNKS) + new string('#', MAX_NACHKOMMASTELLEN_EP - EinzelpreiseNKS); }
		}

		public string EinzelpreiseFormatVK
		{
			get { return "###,###,###,###,###,##0." + new string('0', einzelPreiseNKS_VK) + new string('#', MAX_NACHKOMMASTELLEN_EP - EinzelpreiseNKS_VK); }
		}

		public string WährungsangabenFormat
		{
			get { return "###,###,###,###,###,##0." + new string('0', währungsangabenNKS) + new string('#', 4 - währungsangabenNKS); }
		}

		public string MengenangabenFormat
		{
			// Quantity formatting has no group separators. For example, 3 decimals gives "0.000#".
			get { return "0." + new string('0', mengenangabenNKS) + new string('#', 4 - mengenangabenNKS); }
		}

		public string UmrechnungsfaktorFormat
		{
			// Standard .NET numeric format: group separators and exactly four decimals.
			get { return "n4"; }
		}

		public bool AutomaticImport
		{
			get { return automaticImport; }
			set { automaticImport = value; }
		}

		public List<WindowsControlLibrary.ImportExport.ImportExportPfad> ExportPfade
		{
			// Each access calls LadePfade again rather than caching the paths here.
			get { return WindowsControlLibrary.ImportExport.ImportExportPfadHandler.Instance.LadePfade().ExportPfade; }
		}

		public string ImportPfad
		{
			get { return WindowsControlLibrary.ImportExport.ImportExportPfadHandler.Instance.LadePfade().ImportPfad; }
		}

		public static FenvitoEinrichtung GetEinrichtung()
		{
			if (einrichtung == null)
				einrichtung = new FenvitoEinrichtung(Benutzerverwaltung.User.Current);
			return einrichtung;
		}

		private FenvitoEinrichtung(Benutzerverwaltung.User user)
		{
			// With no current user the instance keeps its default values and has no connection or
			// row locker.
			if (user == null)
				return;
			this.user = user;
			dbConn = user.Datenbankverbindung;
			// Locking and row-version tracking are tied to row 1, the ID this object reports.
			rowVersionInfo = CreateRowVersionInfo();
			Load();
		}

		private DataRowLocker CreateRowVersionInfo()
		{
			return new DataRowLocker(user, "FenvitoEinrichtung", "FenvitoEinrichtungID", ID);
		}

		public void Load()
		{
			// Read first because the unit-price setters clamp against währungsangabenNKS.
			// int.Parse throws if the stored text is not a number.
			string nachkommastellen = dbConn.gettext("SELECT Nachkommastellen FROM waehrung WHERE WaehrungID=" + user.Mandant.WährungID, new Parameter[0]);
			WährungsangabenNKS = int.Parse(nachkommastellen);

			using (IDataReaderEx rd = dbConn.getResultReaderEx("SELECT * FROM FenvitoEinrichtung WHERE FenvitoEinrichtungID=" + 1, new Parameter[0]))
			{
				if (!rd.Read())
					throw new ApplicationException(Fenvito.Globalization.Sprachtools.Translate("Der Datensatz der Einkaufeinrichtung konnte nicht gefunden werden"));
				MengenangabenNKS = rd.GetInt32("MengenangabenNKS");
				MengenAnzeigeMinNKS = rd.GetInt32("mengenAnzeigeMinNKS");
				EinzelpreiseNKS = rd.GetInt32("EinzelpreiseNKS");
				fernsteuerungsExecutable = rd.GetString("aFernsteuerungsExecutable");
			}

			// A missing sales row is created from row 1's values, and the sales fields copy them.
			// When the row exists, only its unit-price decimals are read. The sales quantity
			// fields then take row 1's values.
			using (IDataReaderEx rd = dbConn.getResultReaderEx("SELECT * FROM FenvitoEinrichtung WHERE FenvitoEinrichtungID=" + EINR_ID_VK, new Parameter[0]))
			{
				if (!rd.Read())
				{
					dbConn.InsertValues("FenvitoEinrichtung", new Parameter[]
					{
						new Parameter("FenvitoEinrichtungID", EINR_ID_VK),
						new Parameter("einzelPreiseNKS", einzelpreiseNKS),
						new Parameter("mengenAngabenNKS", mengenangabenNKS),
						new Parameter("mengenAnzeigeMinNKS", mengenAnzeigeMinNKS)
					});
					EinzelpreiseNKS_VK = einzelpreiseNKS;
					MengenAngabenNKS_VK = mengenangabenNKS;
				}
				else
				{
					EinzelpreiseNKS_VK = rd.GetInt32("EinzelpreiseNKS");
					mengenAngabeNKS_VK = mengenangabenNKS;
					mengenAnzeigeMinNKS_VK = mengenAnzeigeMinNKS;
				}
			}

			// A missing production row is likewise created from row 1's values. When it exists,
			// all three production fields come from that row.
			using (IDataReaderEx rd = dbConn.getResultReaderEx("SELECT * FROM FenvitoEinrichtung WHERE FenvitoEinrichtungID=" + EINR_ID_PPS, new Parameter[0]))
			{
				if (!rd.Read())
				{
					dbConn.InsertValues("FenvitoEinrichtung", new Parameter[]
					{
						new Parameter("FenvitoEinrichtungID", EINR_ID_PPS),
						new Parameter("mengenAngabenNKS", mengenangabenNKS),
						new Parameter("mengenAnzeigeMinNKS", mengenAnzeigeMinNKS),
						new Parameter("einzelpreiseNKS", einzelpreiseNKS)
					});
					EinzelpreiseNKS_PPS = einzelpreiseNKS;
					mengenAngabenNKS_PPS = mengenangabenNKS;
				}
				else
				{
					EinzelpreiseNKS_PPS = rd.GetInt32("EinzelpreiseNKS");
					mengenAngabenNKS_PPS = rd.GetInt32("MengenAngabenNKS");
					mengenAnzeigenMinNKS_PPS = rd.GetInt32("MengenAnzeigeMinNKS");
				}
			}

			object import = dbConn.getScalar("SELECT bAutomaticImport FROM wawieinrichtung", new Parameter[0]);
			// Convert.ToBoolean returns false for a null scalar.
			automaticImport = Convert.ToBoolean(import);
		}

		public int ID
		{
			// The settings are one fixed record, so ID is always 1, and IsNew and Deleted are
			// always false.
			get { return 1; }
		}

		public bool IsNew
		{
			get { return false; }
		}

		public bool Modified
		{
			get { return modified; }
		}

		public void SetModified()
		{
			modified = true;
		}

		public bool Deleted
		{
			get { return false; }
		}

		public void Save()
		{
			try
			{
				// All three row updates, the import flag and the row-version update share one
				// transaction. The modified flag is cleared only after the commit succeeds. Any
				// exception rolls back and is rethrown.
				dbConn.BeginTransaction();
				dbConn.UpdateValues("FenvitoEinrichtung", "FenvitoEinrichtungID=" + ID, new Parameter[]
				{
					new Parameter("MengenangabenNKS", MengenangabenNKS),
					new Parameter("mengenAnzeigeMinNKS", MengenAnzeigeMinNKS),
					new Parameter("EinzelpreiseNKS", EinzelpreiseNKS),
					new Parameter("aFernsteuerungsExecutable", fernsteuerungsExecutable)
				});
				dbConn.UpdateValues("FenvitoEinrichtung", "FenvitoEinrichtungID=" + EINR_ID_VK, new Parameter[]
				{
					new Parameter("EinzelpreiseNKS", einzelPreiseNKS_VK),
					new Parameter("MengenangabenNKS", MengenAngabenNKS_VK),
					new Parameter("mengenAnzeigeMinNKS", MengenAnzeigeMinNKS_VK)
				});
				dbConn.UpdateValues("FenvitoEinrichtung", "FenvitoEinrichtungID=" + EINR_ID_PPS, new Parameter[]
				{
					new Parameter("MengenAngabenNKS", mengenAngabenNKS_PPS),
					new Parameter("EinzelpreiseNKS", einzelPreiseNKS_PPS),
					new Parameter("mengenAnzeigeMinNKS", MengenAnzeigenMinNKS_PPS)
				});
				// This UPDATE has no WHERE clause, so it sets the flag in every row of
				// wawieinrichtung.
				dbConn.nonquery("UPDATE wawieinrichtung SET bAutomaticImport=" + (automaticImport ? 1 : 0), new Parameter[0]);
				rowVersionInfo.Modify();
				dbConn.Commit();
				modified = false;
			}
			catch (Exception ex)
			{
				dbConn.Rollback();
				throw ex;
			}
		}

		public void Delete()
		{
			// The settings record cannot be deleted; this always throws.
			throw new DatabaseLibrary.Base.FenvitoIllegalOperationException();
		}

		public void Reject()
		{
			// Only clears the modified flag; field values are not reloaded.
			modified = false;
		}

		public bool QueryEditmode()
		{
			try
			{
				// When edit mode is granted, settings are reloaded so editing starts from the
				// stored values. Font presets are reloaded in both cases. A lock held by someone
				// else becomes an ApplicationException naming that user.
				if (rowVersionInfo.QueryEditmode())
				{
					Load();
					SchriftartVoreinstellungen.Reload();
					return true;
				}
				SchriftartVoreinstellungen.Reload();
				return false;
			}
			catch (EditmodeFailedException ex)
			{
				throw new ApplicationException(Fenvito.Globalization.Sprachtools.Translate(
					"Die Einrichtung kann nicht bearbeitet werden da sie bereits von {0} bearbeitet wird",
					new object[] { ex.User.VollName }));
			}
		}

		public void LeaveEditmode()
		{
			rowVersionInfo.LeaveEditmode();
		}

		public bool Editiermodus
		{
			get { return rowVersionInfo.Editiermodus; }
		}
	}
}
