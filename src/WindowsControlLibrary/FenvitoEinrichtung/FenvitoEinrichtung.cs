/*
 * Holds the single, process-wide setup record. It covers decimal places for prices, quantities and
 * currency, label printer resolution, the remote-control executable, an alternative language, the
 * auto-import flag and the logging switches. GetEinrichtung builds and loads the instance once.
 * Load reads the currency decimals first, then database rows 1 (main), 2 (sales) and 3 (PPS),
 * creating the last two if they are missing, and then the registry logging switches. QueryEditmode
 * takes a row lock and reloads, and Save writes everything back in one transaction. The Test
 * methods check amounts against the fixed column limits declared at the end.
 */
namespace WindowsControlLibrary.FenvitoEinrichtung
{
    using DatabaseLibrary;
    using DatabaseLibrary.Base;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using WindowsControlLibrary.Base;
    using WindowsControlLibrary.Base.Helper;
    using WindowsControlLibrary.Benutzerverwaltung;
    using WindowsControlLibrary.Globalization;
    using WindowsControlLibrary.FenvitoEinrichtung.ImportExport;
    using WindowsControlLibrary.ImportExport;
    using WindowsControlLibrary.RegistryHelper;
    using Fenvito.Dal.Schema;

    /// <summary>
    /// A fixed record with key 1 that can be neither deleted nor created. It also keeps state for
    /// the sales and PPS rows alongside the main row.
    /// </summary>
    public class FenvitoEinrichtung : IDatensatz, IDatabaseRow, ILockableDatensatz
    {
        /// <summary>
        /// 0xC0000000 is 3,221,225,472 bytes (3 GiB). Load switches both logs off once the summed
        /// length of the performance log text columns reaches this value.
        /// </summary>
        public const long MAX_TOTAL_LOG_BYTES = 0xC0000000L;
        /// <summary>
        /// The cached instance returned by GetEinrichtung. It stays null until a Load has completed
        /// successfully.
        /// </summary>
        private static FenvitoEinrichtung einrichtung;
        /// <summary>
        /// Row lock for record ID 1, which backs Editiermodus, QueryEditmode, LeaveEditmode and
        /// Save. It is null when the object is built without a user.
        /// </summary>
        private DataRowLocker rowVersionInfo;
        private DB_Connection dbConn;
        private User user;
        private Sprache alternativsprache;
        private bool automaticImport;
        private bool modified;
        private int alternativSprachID;

        public const int DbWEMaxNachommastellen = 6;

        /// <summary>
        /// ID der Verkaufs-Einrichtung
        /// </summary>
        private const int EINR_ID_VK = 2;

        /// <summary>
        /// ID der PPS Einrichtung
        /// </summary>
        private const int EINR_ID_PPS = 3;
        /// <summary>
        /// Unit-price decimals of the main row. The setter keeps the value between the currency
        /// decimals and 4, so the format strings get a valid digit count.
        /// </summary>
        private int einzelpreiseNKS;
        private int einzelPreiseNKS_PPS;
        private int einzelPreiseNKS_VK;

        /// <summary>
        /// Die Anzahl der maximal anzuzeigenden Nachkommastellen für Einzelpreise.
        /// </summary>
        public const int MAX_NACHKOMMASTELLEN_EP = 4;
        private int mengenAngabeNKS_VK;
        private int mengenangabenNKS;
        private int mengenAngabenNKS_PPS;
        private int mengenAnzeigeMinNKS;
        private int mengenAnzeigenMinNKS_PPS;
        private int mengenAnzeigeMinNKS_VK;
        private int währungsangabenNKS;
        private string fernsteuerungsExecutable;
        /// <summary>
        /// 0xcb is 203. This value applies until Load replaces it with the value from the main row.
        /// </summary>
        private int etikettenDruckerDPI = 0xcb;

        /// <summary>
        /// Starts at the current time. Load overwrites it from the registry, or with 14 days from
        /// today when nothing is stored yet.
        /// </summary>
        private DateTime _performanceLogExpiration = DateTime.Now;

        /// <summary>
        /// With a null user, dbConn, user and rowVersionInfo all stay null, so Load and the
        /// edit-mode members would then fail on a null reference.
        /// </summary>
        private FenvitoEinrichtung(User User)
        {
            if (User != null)
            {
                this.user = User;
                this.dbConn = this.user.Datenbankverbindung;
                this.rowVersionInfo = this.CreateRowVersionInfo();
            }
        }

        /// <summary>
        /// Each access calls LadePfade again, so there is no cached copy here.
        /// </summary>
        public System.Collections.Generic.List<ImportExportPfad> ExportPfade => ImportExportPfadHandler.Instance.LadePfade().ExportPfade;

        public Sprache Alternativsprache
        {
            get
            {
                // Creates the Sprache object lazily, only for a valid ID. Once built, it is reused
                // until AlternativSprachID is assigned again.
                if ((this.alternativsprache == null) && DatensatzToolkit.IsValidID(this.AlternativSprachID))
                {
                    this.alternativsprache = new Sprache(this.AlternativSprachID);
                }
                return this.alternativsprache;
            }
            set
            {
                // A null value is ignored, so clearing the language has to go through
                // AlternativSprachID with an invalid ID.
                if (value != null)
                {
                    this.alternativsprache = value;
                }
            }
        }

        public bool AutomaticImport
        {
            get
            {
                return this.automaticImport;
            }
            set
            {
                this.automaticImport = value;
            }
        }

        /// <summary>
        /// Always false, matching Delete, which refuses to run.
        /// </summary>
        public bool Deleted => false;

        public bool Editiermodus
        {
            get
            {
                return this.rowVersionInfo.Editiermodus;
            }
        }

        public bool IsNew
        {
            get
            {
                // The record always exists, because missing sales and PPS rows are created during
                // Load rather than through this class.
                return false;
            }
        }

        public bool Modified
        {
            get
            {
                return this.modified;
            }
        }

        public int AlternativSprachID
        {
            get
            {
                return this.alternativSprachID;
            }
            set
            {
                this.alternativSprachID = value;
                // Unlike the lazy getter, this setter rebuilds or clears the cached language
                // immediately.
                if (DatensatzToolkit.IsValidID(this.alternativSprachID))
                {
                    this.alternativsprache = new Sprache(this.alternativSprachID);
                }
                else
                {
                    this.alternativsprache = null;
                }
            }
        }

        public bool DataCache
        {
            get { return DatabaseLibrary.DataCache.IsEnabled; }
            set
            {
                // The value is changed and stored only when it really differs. It is written with
                // a null user key, so it is shared by all users, whereas DataCacheLog and
                // MeasureLog are stored per user ID. Registry errors are swallowed, leaving the
                // in-memory switch already flipped.
                if (DatabaseLibrary.DataCache.IsEnabled != value)
                {
                    DatabaseLibrary.DataCache.IsEnabled = value;

                    try
                    {
                        //benutzer speichern
                        GlobalRegistryHelper.SetValue<bool>("DataCache", null, GlobalGroup.DataCache, value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public bool DataCacheLog
        {
            get { return WindowsControlLibrary.FenvitoEinrichtung.DataCacheLog.IsEnabled; }
            set
            {
                if (WindowsControlLibrary.FenvitoEinrichtung.DataCacheLog.IsEnabled != value)
                {
                    // The in-memory switch is set before the registry write, so it takes effect
                    // even if saving per user fails.
                    WindowsControlLibrary.FenvitoEinrichtung.DataCacheLog.IsEnabled = value;

                    try
                    {
                        //benutzer speichern
                        GlobalRegistryHelper.SetValue<bool>("DataCacheLog", User.Current.UserID, GlobalGroup.DataCache, value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public int EinzelpreiseNKS
        {
            get
            {
                return this.einzelpreiseNKS;
            }
            set
            {
                // Clamped to at most 4 and at least the currency decimals. Example with 2 currency
                // decimals: 6 becomes Min 4, then Max keeps 4; 1 is raised by Max to 2. This
                // relies on WährungsangabenNKS being set first, which Load does.
                this.einzelpreiseNKS = Math.Max(Math.Min(value, 4), this.währungsangabenNKS);
            }
        }

        public int EinzelpreiseNKS_PPS
        {
            get
            {
                return this.einzelPreiseNKS_PPS;
            }
            set
            {
                // Raised only to the currency decimals; unlike the main and sales setters, there
                // is no cap at 4 here.
                this.einzelPreiseNKS_PPS = Math.Max(value, this.währungsangabenNKS);
            }
        }

        public int EinzelpreiseNKS_VK
        {
            get
            {
                return this.einzelPreiseNKS_VK;
            }
            set
            {
                // Same clamp as EinzelpreiseNKS, applied to the sales row value.
                this.einzelPreiseNKS_VK = Math.Max(Math.Min(value, 4), this.währungsangabenNKS);
            }
        }

        public int EtikettenDruckerDPI
        {
            get
            {
                return this.etikettenDruckerDPI;
            }
            set
            {
                this.etikettenDruckerDPI = value;
            }
        }

        public int ID
        {
            get
            {
                // Always 1, the key of the main row. Save uses it in the WHERE clause of the first
                // update.
                return 1;
            }
        }

        public int MengenAngabenMaxNKS
        {
            get
            {
                // The larger of the main and PPS quantity decimals, for example 3 and 5 give 5.
                // The sales value is not considered.
                return Math.Max(this.mengenAngabenNKS_PPS, this.mengenangabenNKS);
            }
        }

        public int MengenangabenNKS
        {
            get
            {
                return this.mengenangabenNKS;
            }
            set
            {
                this.mengenangabenNKS = value;
            }
        }

        public int MengenAngabenNKS_PPS
        {
            get
            {
                return this.mengenAngabenNKS_PPS;
            }
            set
            {
                this.mengenAngabenNKS_PPS = value;
            }
        }

        public int MengenAngabenNKS_VK
        {
            get
            {
                return this.mengenAngabeNKS_VK;
            }
            set
            {
                this.mengenAngabeNKS_VK = value;
            }
        }

        public int MengenAnzeigeMinNKS
        {
            get
            {
                return this.mengenAnzeigeMinNKS;
            }
            set
            {
                this.mengenAnzeigeMinNKS = value;
            }
        }

        public int MengenAnzeigenMinNKS_PPS
        {
            get
            {
                return this.mengenAnzeigenMinNKS_PPS;
            }
            set
            {
                // Uses the same clamp as EinzelpreiseNKS: at most 4 and never below the currency
                // decimals.
                this.mengenAnzeigenMinNKS_PPS = Math.Max(Math.Min(value, 4), this.währungsangabenNKS);
            }
        }

        public int MengenAnzeigeMinNKS_VK
        {
            get
            {
                return this.mengenAnzeigeMinNKS_VK;
            }
            set
            {
                this.mengenAnzeigeMinNKS_VK = value;
            }
        }

        /// <summary>
        /// Schaltet die Performanceaufzeichnung ein und aus.
        /// Wird als globale Konfigurationsvariable gespeichert (solange eingeschaltet laufen
        /// die Mechanismen)
        /// </summary>
        public bool MeasureLog
        {
            get { return WindowsControlLibrary.FenvitoEinrichtung.MeasureLog.IsEnabled; }
            set
            {
                if (WindowsControlLibrary.FenvitoEinrichtung.MeasureLog.IsEnabled != value)
                {
                    // Switches recording at once; storage per user ID follows and may fail
                    // silently.
                    WindowsControlLibrary.FenvitoEinrichtung.MeasureLog.IsEnabled = value;

                    try
                    {
                        //benutzer speichern
                        GlobalRegistryHelper.SetValue<bool>("MeasureLog", User.Current.UserID, GlobalGroup.PerformanceLog, value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Bis wann sollen Performancelogs in der Datenbank gespeichert werden?
        /// Wird als globale Konfigurationsvariable gespeichert (kopiert in globale Zephirvariablen)
        /// </summary>
        public DateTime PerformanceLogExpiration
        {
            get { return this._performanceLogExpiration; }
            set
            {
                // Stored per user in the general group, and only when the value changes. Failures
                // are ignored and the new value stays in memory.
                if (this._performanceLogExpiration != value)
                {
                    this._performanceLogExpiration = value;

                    try
                    {
                        //benutzer speichern
                        GlobalRegistryHelper.SetValue<DateTime>("PerformanceLogExpiration", User.Current.UserID, GlobalGroup.General, value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }


        public int WährungsangabenNKS
        {
            get
            {
                return this.währungsangabenNKS;
            }
            set
            {
                this.währungsangabenNKS = value;
            }
        }

        public int ZeitangabenNKS
        {
            get
            {
                // Always 4; the setter discards whatever is assigned.
                return 4;
            }
            set
            {
            }
        }

        /// <summary>
        /// Erzeugt den Format string für die fv. part decimal number des UpDown Controls
        /// </summary>
        public string EinzelpreiseFormat
        {
            get
            {
                // Forced zeros give the minimum decimals and optional '#' digits fill up to 4.
                // Example with 2: "...##0.00##" shows 12.5 as "12.50" and 12.345 as "12.345". The
                // count must lie between 0 and 4, otherwise new string receives a negative length
                // and throws ArgumentOutOfRangeException.
                return "###,###,###,###,###,##0." + new string('0', this.einzelpreiseNKS) + new string('#', 4 - this.EinzelpreiseNKS);
            }
        }

        /// <summary>
        /// Erzeugt den Format string für die fv. part decimal number des UpDown Controls
        /// </summary>
        public string EinzelpreiseFormatVK
        {
            get
            {
                // The same pattern built from the sales row decimals, for example 3 gives
                // "...##0.000#".
                return "###,###,###,###,###,##0." + new string('0', this.einzelPreiseNKS_VK) + new string('#', 4 - this.EinzelpreiseNKS_VK);
            }
        }

        public string FernsteuerungsExecutable
        {
            get
            {
                return this.fernsteuerungsExecutable;
            }
            set
            {
                this.fernsteuerungsExecutable = value;
            }
        }

        /// <summary>
        /// Erzeugt den Import-Pfad für die Einrichtung.
        /// </summary>
        public string ImportPfad => ImportExportPfadHandler.Instance.LadePfade().ImportPfad;

        public string MengenangabenFormat
        {
            get
            {
                // Has no thousands grouping; for example 3 gives "0.000#". The setter does not
                // clamp, so the value must already be between 0 and 4 for new string to accept 4
                // minus it.
                return "0." + new string('0', this.mengenangabenNKS) + new string('#', 4 - this.mengenangabenNKS);
            }
        }

        /// <summary>
        /// Erzeugt den Format string für die fv. part decimal number des UpDown Controls
        /// </summary>
        public string UmrechnungsfaktorFormat => "n4";

        public string WährungsangabenFormat
        {
            get
            {
                // Currency pattern, for example 2 decimals gives "...##0.00##". It needs 0 to 4
                // decimals for the same reason as the price formats.
                return "###,###,###,###,###,##0." + new string('0', this.währungsangabenNKS) + new string('#', 4 - this.währungsangabenNKS);
            }
        }

        public void Delete()
        {
            // The setup record cannot be removed, so this always throws.
            throw new FenvitoIllegalOperationException();
        }

        public void LeaveEditmode()
        {
            // Releases the row lock taken by QueryEditmode.
            this.rowVersionInfo.LeaveEditmode();
        }

        public void Load()
        {
            // Zuerst die WährungsangabenNKS.

            string str = this.dbConn.gettext("SELECT Nachkommastellen FROM waehrung WHERE WaehrungID=" + this.user.Mandant.WährungID.ToString());

            // Must run before the price setters below, because their clamps read the currency
            // decimals.
            this.WährungsangabenNKS = int.Parse(str);

            // Einrichtungsdatensatz für VE sichern
            using (var reader = dbConn.getResultReaderEx("SELECT * FROM zephireinrichtung WHERE FenvitoEinrichtungID=" + 1.ToString()))
            {
                // A missing main row is fatal, whereas missing sales and PPS rows are created
                // instead.
                if (!reader.Read())
                {
                    throw new ApplicationException(Sprachtools.Translate("Der Datensatz der Einkaufeinrichtung konnte nicht gefunden werden"));
                }
                this.MengenangabenNKS = reader.GetInt32("MengenangabenNKS");
                this.MengenAnzeigeMinNKS = reader.GetInt32("MengenAnzeigeMinNKS");
                this.EinzelpreiseNKS = reader.GetInt32("EinzelpreiseNKS");
                // These fields are assigned directly, bypassing any setter.
                etikettenDruckerDPI = reader.GetInt32("EtikettenDruckerDPI");
                fernsteuerungsExecutable = reader.GetString("aFernsteuerungsExecutable");
                // The sales and PPS blocks overwrite this field when their rows exist, so after
                // Load it holds the value of the last existing row in the order main, sales, PPS.
                alternativSprachID = reader.GetNullsafeInt("AlternativSprachID");
            }

            // Einrichtungsdatensatz für Verkauf sichern.
            using (var reader = dbConn.getResultReaderEx("SELECT * FROM zephireinrichtung WHERE FenvitoEinrichtungID=" + EINR_ID_VK.ToString()))
            {
                if (!reader.Read())
                {
                    // When the sales row is missing, it is inserted with the main-row decimals,
                    // and the in-memory sales values are copied from the main row.
                    dbConn.InsertValues("FenvitoEinrichtung",
                                        new Parameter("FenvitoEinrichtungID", EINR_ID_VK),
                                        new Parameter("einzelPreiseNKS", this.einzelpreiseNKS),
                                        new Parameter("mengenAngabenNKS", this.mengenangabenNKS),
                                        new Parameter("mengenAnzeigeMinNKS", this.mengenAnzeigeMinNKS));

                    this.EinzelpreiseNKS_VK = this.einzelpreiseNKS;
                    this.MengenAngabenNKS_VK = this.mengenangabenNKS;
                }
                else
                {
                    // Price decimals come from the sales row through the clamping setter. Quantity
                    // decimals are taken from the main-row values just loaded.
                    this.EinzelpreiseNKS_VK = reader.GetInt32("EinzelpreiseNKS");
                    this.mengenAngabeNKS_VK = this.mengenangabenNKS;
                    this.mengenAnzeigeMinNKS_VK = this.mengenAnzeigeMinNKS;
                    this.alternativSprachID = reader.GetNullsafeInt("AlternativSprachID");
                }
            }

            // Einrichtungsdatensatz für PPS sichern.
            using (var reader = dbConn.getResultReaderEx("SELECT * FROM zephireinrichtung WHERE FenvitoEinrichtungID=" + EINR_ID_PPS.ToString()))
            {
                if (!reader.Read())
                {
                    // When the PPS row is missing, it is created from the main-row decimals,
                    // mirroring the sales case.
                    dbConn.InsertValues("FenvitoEinrichtung",
                                        new Parameter("FenvitoEinrichtungID", EINR_ID_PPS),
                                        new Parameter("mengenAngabenNKS", this.mengenangabenNKS),
                                        new Parameter("mengenAnzeigeMinNKS", this.mengenAnzeigeMinNKS),
                                        new Parameter("einzelpreiseNKS", this.einzelpreiseNKS));
                    this.EinzelpreiseNKS_PPS = this.einzelpreiseNKS;
                    this.mengenAngabenNKS_PPS = this.mengenangabenNKS;
                }
                else
                {
                    // An existing PPS row supplies all three decimal settings itself.
                    this.EinzelpreiseNKS_PPS = reader.GetInt32("EinzelpreiseNKS");
                    this.mengenAngabenNKS_PPS = reader.GetInt32("MengenAngabenNKS");
                    this.mengenAnzeigenMinNKS_PPS = reader.GetInt32("MengenAnzeigeMinNKS");
                    alternativSprachID = reader.GetNullsafeInt("AlternativSprachID");
                }
            }
            // Performancelog

            try
            {
                // GetValueOrSet stores the given default when no value exists: expiration in two
                // weeks, and the logs and data cache off.
                _performanceLogExpiration = GlobalRegistryHelper.GetValueOrSet<DateTime>("PerformanceLogExpiration", User.Current.UserID, GlobalGroup.General, DateTime.Today.AddDays(14));
                WindowsControlLibrary.FenvitoEinrichtung.MeasureLog.IsEnabled = GlobalRegistryHelper.GetValueOrSet<bool>("MeasureLog", User.Current.UserID, GlobalGroup.PerformanceLog, false);
                DatabaseLibrary.DataCache.IsEnabled = GlobalRegistryHelper.GetValueOrSet<bool>("DataCache", null, GlobalGroup.DataCache, false);
                WindowsControlLibrary.FenvitoEinrichtung.DataCacheLog.IsEnabled = GlobalRegistryHelper.GetValueOrSet<bool>("DataCacheLog", User.Current.UserID, GlobalGroup.DataCache, false);

                //immer false bei terminals wegen Performance

                if (this.MeasureLog)
                {
                    // Terminal and POS user types never keep performance recording on. Going
                    // through the setter also stores false in the registry.
                    if (User.Current.Benutzertyp == Benutzertyp.Terminal_PPS || User.Current.Benutzertyp == Benutzertyp.Terminal_WaWi
                        || User.Current.Benutzertyp == Benutzertyp.Terminal_Zeit || User.Current.Benutzertyp == Benutzertyp.Kasse_POS)
                    {
                        this.MeasureLog = false;
                    }
                }

                //gesamtzulaessige groesse der logs ueberpruefen
                if ((this.MeasureLog || this.DataCacheLog) && this.PerformanceLogExpiration <= DateTime.Today
                    || MAX_TOTAL_LOG_BYTES <= Convert.ToInt64(User.Current.Datenbankverbindung.getScalar("select sum(length(" + Tables.Perflog.aText.ColumnName + "+" + Tables.Perflog.aSpare1.ColumnName + "+" + Tables.Perflog.aSpare2.ColumnName + ")) from " + Tables.Perflog.TableName)))
                {
                    // The && binds before ||, so the logs are turned off either when one is on and
                    // the expiration date has been reached, or whenever the stored text size is at
                    // least 3 GiB. Example: expiration yesterday with DataCacheLog on means both
                    // are switched off. Any exception in this try block is swallowed, and values
                    // assigned before it stay in place.
                    this.MeasureLog = false;
                    this.DataCacheLog = false;
                }
            }
            catch (Exception)
            {
                //wenn globalregistry noch nicht vorhanden ist wird expcetion geworfen
            }

            //autoimport
            object o = dbConn.getScalar("SELECT bAutomaticImport FROM wawieinrichtung");
            // The auto-import flag is read without a WHERE clause, as a single scalar.
            this.automaticImport = Convert.ToBoolean(o);
        }

        public bool QueryEditmode()
        {
            try
            {
                // Once the lock is obtained, the record is reloaded so editing starts from the
                // stored values. Font presets are reloaded in both branches.
                if (this.rowVersionInfo.QueryEditmode())
                {
                    this.Load();
                    SchriftartVoreinstellungen.Reload();
                    return true;
                }
                SchriftartVoreinstellungen.Reload();
                return false;
            }
            catch (EditmodeFailedException exception)
            {
                // When another user holds the lock, the message names that user's full name.
                throw new ApplicationException(Sprachtools.Translate("Die Einrichtung kann nicht bearbeitet werden da sie bereits von {0} bearbeitet wird", exception.User.VollName));
            }
        }

        public void Reject()
        {
            // Discards in-memory edits by reading everything again from the database.
            this.Load();
            this.modified = false;
        }

        public void Save()
        {
            try
            {
                // The three row updates, the auto-import update and the lock's Modify all run
                // before Commit. On any exception the transaction is rolled back, the exception is
                // rethrown and modified stays true.
                this.dbConn.BeginTransaction();
                // The main row also receives the printer resolution and executable; the sales and
                // PPS rows receive only decimals and the language.
                this.dbConn.UpdateValues("zephireinrichtung", "FenvitoEinrichtungID=" + ID.ToString(),
                                         new Parameter("MengenangabenNKS", this.MengenangabenNKS),
                                         new Parameter("mengenAnzeigeMinNKS", this.MengenAnzeigeMinNKS),
                                         new Parameter("EinzelpreiseNKS", this.EinzelpreiseNKS),
                                         new Parameter("EtikettenDruckerDPI", this.etikettenDruckerDPI),
                                         new Parameter("aFernsteuerungsExecutable", this.fernsteuerungsExecutable),
                                         new Parameter("AlternativSprachID", DB_Connection.NullsafeInt(alternativSprachID)));
                this.dbConn.UpdateValues("zephireinrichtung", "FenvitoEinrichtungID=" + EINR_ID_VK.ToString(),
                                         new Parameter("EinzelpreiseNKS", this.einzelPreiseNKS_VK),
                                         new Parameter("MengenangabenNKS", this.MengenAngabenNKS_VK),
                                         new Parameter("mengenAnzeigeMinNKS", this.MengenAnzeigeMinNKS_VK),
                                          new Parameter("AlternativSprachID", DB_Connection.NullsafeInt(alternativSprachID)));

                this.dbConn.UpdateValues("zephireinrichtung", "FenvitoEinrichtungID=" + EINR_ID_PPS.ToString(),
                                         new Parameter("MengenAngabenNKS", this.mengenAngabenNKS_PPS),
                                         new Parameter("EinzelpreiseNKS", this.einzelPreiseNKS_PPS),
                                         new Parameter("mengenAnzeigeMinNKS", this.MengenAnzeigenMinNKS_PPS),
                                          new Parameter("AlternativSprachID", DB_Connection.NullsafeInt(alternativSprachID)));

                // This UPDATE has no WHERE clause, so every row of wawieinrichtung gets the same
                // flag.
                dbConn.nonquery("UPDATE wawieinrichtung SET bAutomaticImport=" + (this.automaticImport ? 1 : 0).ToString());

                // Records the change through the row lock before the commit.
                this.rowVersionInfo.Modify();
                this.dbConn.Commit();
                this.modified = false;
            }
            catch (Exception exception)
            {
                this.dbConn.Rollback();
                throw exception;
            }
        }

        public void SetModified()
        {
            this.modified = true;
        }

        public void TestEinzelpreisangabe(decimal Val)
        {
            // Both bounds are inclusive: 9999999.9999 passes, while 10000000 throws.
            if ((Val < EinzelpreiseMinDBWert) || (Val > EinzelpreiseMaxDBWert))
            {
                throw new FenvitoIllegalOperationException(Sprachtools.Translate("Der Betrag war zu groß oder zu klein und hat einen Überlauf verursacht."));
            }
        }

        public void TestMengenangabe(decimal Val)
        {
            if ((Val < MengenangabenMinDBWert) || (Val > MengenangabenMaxDBWert))
            {
                // The message fills in the rejected value and both inclusive limits.
                throw new FenvitoIllegalOperationException(Sprachtools.Translate("Die Lagerplanung kann mit einer Menge von {0} nicht mehr rechnen.\n Es sind nur Werte von {1} bis {2} möglich.",
                    Val, MengenangabenMinDBWert, MengenangabenMaxDBWert));
            }
        }

        public void TestWährungsangaben(decimal Val)
        {
            if ((Val < WährungsangabenMinDBWert) || (Val > WährungsangabenMaxDBWert))
            {
                throw new FenvitoIllegalOperationException(Sprachtools.Translate("Der Betrag war zu groß oder zu klein und hat einen Überlauf verursacht."));
            }
        }

        private DataRowLocker CreateRowVersionInfo()
        {
            // The lock covers table FenvitoEinrichtung on key column FenvitoEinrichtungID with
            // value 1.
            return new DataRowLocker(user, "FenvitoEinrichtung", "FenvitoEinrichtungID", 1);
        }

        public static FenvitoEinrichtung GetEinrichtung()
        {
            // The field is assigned only after Load returns, so a failed Load leaves it null and
            // the next call tries again.
            if (einrichtung == null)
            {
                FenvitoEinrichtung neueEinrichtung = new FenvitoEinrichtung(User.Current);
                neueEinrichtung.Load();
                einrichtung = neueEinrichtung;
            }
            return einrichtung;
        }

        private static decimal Pow10(decimal Val, int Exp)
        {
            // The factor is an int, so 10^Exp fits only up to Exp 9. Example: Pow10(1.5m, 3)
            // multiplies by 1000 to give 1500.
            int faktor = 1;
            for (int i = 0; i < Exp; i++)
            {
                faktor *= 10;
            }
            return Val * faktor;
        }

        /// <summary>
        /// Diesselben Restriktionen wie bei der DB-WE
        /// </summary>
        public const decimal DbWEMaxVorkommastellenWert = 99999999999M;
        /// <summary>
        /// Diesselben Restriktionen wie bei der DB-WE
        /// </summary>
        public const decimal DbWEMinVorkommastellenWert = -9999999999M;
        /// <summary>
        /// Seven integer digits and four decimal digits.
        /// </summary>
        public const decimal EinzelpreiseMaxDBWert = 9999999.9999M;
        public const decimal EinzelpreiseMinDBWert = -9999999.9999M;
        /// <summary>
        /// Ten integer digits and four decimal digits.
        /// </summary>
        public const decimal MengenangabenMaxDBWert = 9999999999.9999M;
        public const decimal MengenangabenMinDBWert = -9999999999.9999M;
        /// <summary>
        /// Seven integer digits and two decimal digits.
        /// </summary>
        public const decimal WährungsangabenMaxDBWert = 9999999.99M;
        public const decimal WährungsangabenMinDBWert = -9999999.99M;
    }
}
