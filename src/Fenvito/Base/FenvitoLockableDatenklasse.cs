/*
 * Adds per-row locking to the base record class, so that a stored record is editable only by the
 * user holding its lock. The lock is a DataRowLocker, created lazily from the table, primary key
 * column and ID. All three constructors pass a null parent, which the base parent check requires.
 * QueryEditmode acquires the lock and reloads the row, Insert acquires it once a new row has its
 * ID, and LeaveEditmode releases it. New records count as editable without any lock.
 */
using System;
using WindowsControlLibrary;
using WindowsControlLibrary.Base.Helper;
using DatabaseLibrary.Base;
using DatabaseLibrary.Misc;
using DatabaseLibrary;
using Fenvito.Globalization;

namespace Fenvito.Base
{
    /// <summary>
    /// Zweck: Spezielle Datenklasse, die lockbar ist.
    /// </summary>
    public abstract class FenvitoLockableDatenklasse : FenvitoDatenklasse, ILockableDatensatz
    {
        #region Properties

        /// <summary>
        /// Stays null while the record has no valid ID, e.g. before its first Save.
        /// </summary>
        private DataRowLocker rowLocker;

        private DataRowLocker RowLocker
        {
            get
            {
                // The locker is created once and then kept for the instance's life, bound to the
                // ID it saw at creation, even if the ID later changes.
                if (this.ID.IsValidID() && rowLocker == null)
                {
                    this.rowLocker = new DataRowLocker(WindowsControlLibrary.Benutzerverwaltung.User.Current, this.EntityParameter.Tabelle.TableName, this.EntityParameter.Tabelle.PrimaryKey.ColumnName, this.ID);
                }
                return rowLocker;
            }
        }

        #endregion Properties

        #region Public

        /// <summary>
        /// Versucht einen gesperrten Datensatz zu sperren.
        /// </summary>
        /// <returns></returns>
        public bool QueryEditmode()
        {
            try
            {
                // With no valid ID the locker is null and the method returns false without trying
                // to lock. When the lock is granted, Load rereads the row so editing starts from
                // the stored values.
                if (this.RowLocker != null && this.RowLocker.QueryEditmode())
                {
                    Load();
                    return true;
                }
                return false;
            }
            catch (EditmodeFailedException exp)
            {
                // A lock held by someone else becomes an ApplicationException naming the entity,
                // its pronoun and that user's full name.
                throw new System.ApplicationException(Sprachtools.Translate(
                    "{0} kann nicht bearbeitet werden da {1} bereits von {2} bearbeitet wird",
                    this.EntityParameter.EntityBezeichnungMitArtikelGroß, this.EntityParameter.Personalpronom,
                    exp.User.VollName));
            }
        }

        /// <summary>
        /// Liefert zurück, ob der Benutzer den Datensatz editieren darf.
        /// </summary>
        [FenvitoNonSerialisable]
        public override bool Editiermodus
        {
            // New records short-circuit to true, so the null locker of an unsaved record is never
            // touched. For stored records, the locker's own state decides.
            get { return !this.Deleted && (this.IsNew || this.RowLocker.Editiermodus); }
        }

        /// <summary>
        /// Gibt die Bearbeiterrolle für den Datensatz frei.
        /// </summary>
        public void LeaveEditmode()
        {
            // New or deleted records hold no lock, so there is nothing to release.
            if (!this.IsNew && !this.Deleted)
            {
                this.RowLocker.LeaveEditmode();
            }
        }

        #endregion Public

        #region Constructor

        /// <summary>
        /// Constructor für neue Datensätze.
        /// </summary>
        public FenvitoLockableDatenklasse()
            : base(null)
        { }

        /// <summary>
        /// The base constructor loads the row by ID and throws if it is missing.
        /// </summary>
        public FenvitoLockableDatenklasse(int id)
            : base(null, id)
        { }

        public FenvitoLockableDatenklasse(IDataReaderEx rd, int id)
            : base(null, rd, id)
        { }

        #endregion Constructor

        /// <summary>
        /// base.Insert assigns the new ID first, which RowLocker needs before it can be created.
        /// This runs inside Save's transaction, and once Save clears the new flag the creator keeps
        /// edit rights through the acquired lock.
        /// </summary>
        protected override void Insert()
        {
            base.Insert();
            this.RowLocker.QueryEditmode();
        }
    }
}
