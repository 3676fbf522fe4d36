using System;
using DatabaseLibrary.Dal;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Misc;
using Fenvito.Globalization;
using WindowsControlLibrary;
using WindowsControlLibrary.Base.Helper;

namespace Fenvito.Base
{
    /// <summary>
    /// Abstrakte Superklasse, von der alle Datenklassen abgeleitet werden müssen
    /// </summary>
    public abstract class FenvitoDatenklasse : IDatensatz
    {

        // Properties

        private int id;
        private bool isnew;
        private bool modified;
        private bool deleted;
        private DB_Connection db;
        private IDatensatz parent;
        private User creator;
        private DateTime angelegt;
        private DateTime geändert;

        /// <summary>
        /// Filled exactly once by CreateEntityParameter in each constructor; EntityParams rejects a
        /// second assignment of table or name.
        /// </summary>
        private EntityParams parms = new EntityParams();

        /// <summary>
        /// Gibt den ganzen Parent zurück - also '2003/457'.
        /// </summary>
        protected IDatensatz Parent
        {
            get { return this.parent; }
        }

        protected TableColumn PrimaryKey
        {
            get { return EntityParameter.Tabelle.PrimaryKey; }
        }

        /// <summary>
        /// Gibt die Entitätsparameter zurück.
        /// </summary>
        [FenvitoNonSerialisable]
        public EntityParams EntityParameter
        {
            get
            {
                return this.parms;
            }
        }

        protected abstract void CreateEntityParameter(EntityParams parms);

        /// <summary>
        /// Datenbankverbindung
        /// </summary>
        [FenvitoNonSerialisable]
        protected DB_Connection Db
        {
            get
            {
                return this.db;
            }
        }

        #region Datenbankzeug


        /// <summary>
        /// Lädt Daten aus der Datenbank
        /// </summary>
        protected void Load()
        {
            using (IDataReaderEx reader = this.db.getResultReaderEx(SelectQuery))
            {
                if (reader.Read())
                    LoadFields(reader);
                else
                {
                    throw new FenvitoRecordNotFoundException(Sprachtools.Translate("{0} mit der ID {1} konnte nicht in der Datenbank gefunden werden.",
                          this.EntityParameter.EntityBezeichnungMitArtikelGroß, this.id));
                }
            }
        }

        /// <summary>
        /// Lädt alle PropertyFelder
        /// </summary>
        protected abstract void LoadFields(IDataReaderEx rd);

        /// <summary>
        /// Die Werte, die gespeichert werden sollen
        /// </summary>
        protected abstract Parameter[] GetSaveFields();

        #endregion

        #region Felder

        /// <summary>
        /// Frame 2 skips this getter and the Check method, so the name reported is that of the
        /// property setter that called the check; NoInlining keeps this getter as its own frame so
        /// the count stays right.
        /// </summary>
        private string CallingPropertyName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame(2);
                return sf.GetMethod().Name;
            }
        }

        protected void CheckNotNull(object newValue)
        {
            if (newValue == null)
                throw new ArgumentNullException(CallingPropertyName);
        }

        protected void CheckValidID(int newValue)
        {
            if (!DatensatzToolkit.IsValidID(newValue))
                throw new ArgumentOutOfRangeException(CallingPropertyName, Sprachtools.Translate("Es muss eine gültige ID übergeben werden"));
        }

        #endregion Felder

        #region Datenbankbearbeitung

        /// <summary>
        /// Der SQL-Select, der alle Datensätze liefern soll,die geladen werden sollen.
        /// </summary>
        protected virtual string SelectQuery
        {
            get
            {
                // The ID is concatenated as an integer, so the WHERE clause is "Key=123".
                return "select * from " + this.EntityParameter.Tabelle.TableName + " where " +
                             this.EntityParameter.Tabelle.PrimaryKey.ColumnName + "=" + this.id;
            }
        }

        /// <summary>
        /// Datensatz einfügen.
        /// </summary>
        protected virtual void Insert()
        {
            // The database-generated ID replaces whatever ID was set before.
            this.id = db.InsertValues_ID(this.EntityParameter.Tabelle.TableName, GetSaveFields());
        }

        /// <summary>
        /// Datensatz updaten
        /// </summary>
        protected virtual void Update()
        {
            db.UpdateValues(this.EntityParameter.Tabelle.TableName, this.EntityParameter.Tabelle.PrimaryKey.ColumnName + "=" + this.ID, GetSaveFields());
        }

        /// <summary>
        /// Datensatz löschen
        /// </summary>
        protected virtual void DeleteImpl()
        {
            db.DeleteRow(this.EntityParameter.Tabelle.TableName, this.EntityParameter.Tabelle.PrimaryKey.ColumnName + "=" + this.ID);
        }

        /// <summary>
        /// Überschreiben, wenn von Haupttabelle zusätzliche Daten in andere Tabellen gespeichert werden müssen
        /// </summary>
        protected virtual void SaveAdditionalData()
        {
        }

        /// <summary>
        /// Validiert den Datensatz vor dem Speichern.
        /// </summary>
        protected virtual void ValidateBeforeSave()
        {
        }

        #endregion Datenbankbearbeitung

        #region Public

        /// <summary>
        /// Konstruktor für neue Datensätze
        /// </summary>
        /// <param name="parent"> Der Vaterdatensatz</param>
        protected FenvitoDatenklasse(IDatensatz parent)
        {
            CheckParent(parent);

            this.parent = parent;
            this.isnew = true;
            // Every record binds to the connection of the user current at construction, and that
            // user becomes the creator.
            this.db = User.Current.Datenbankverbindung;

            angelegt = db.GetDate();
            geändert = angelegt;

            creator = User.Current;

            // Called from the base constructor, so the override runs before derived field
            // initializers run in the derived constructor body; it must only use its argument and
            // static data.
            this.CreateEntityParameter(EntityParameter);
        }

        /// <summary>
        /// Konstruktor zum Anzeigen/Ändern bestehender Datensätze.
        /// </summary>
        /// <param name="parent">Der Vaterdatensatz</param>
        /// <param name="id">Die ID des Datensatzes</param>
        protected FenvitoDatenklasse(IDatensatz parent, int id)
        {
            CheckParent(parent);

            this.parent = parent;
            this.db = User.Current.Datenbankverbindung;
            this.id = id;
            this.CreateEntityParameter(EntityParameter);
            // Throws FenvitoRecordNotFoundException when no row matches, so the object never exists
            // half-loaded.
            Load();
        }

        protected FenvitoDatenklasse(IDatensatz parent, IDataReaderEx rd, int id)
        {
            CheckParent(parent);

            this.parent = parent;
            this.db = User.Current.Datenbankverbindung;
            this.id = id;
            this.CreateEntityParameter(EntityParameter);
            // The caller supplies a reader already positioned on the row; this constructor does
            // not call Read itself.
            LoadFields(rd);
        }

        /// <summary>
        /// Die ID des Datensatzes.
        /// </summary>
        [FenvitoNonSerialisable]
        public int ID
        {
            get { return this.id; }
            set { this.id = value; }
        }


        /// <summary>
        /// Gibt an, ob es sich um einen neuen, nicht gelöschten Datensatz handelt.
        /// </summary>
        [FenvitoNonSerialisable]
        public bool IsNew
        {
            // A deleted record never counts as new, so Save after Reject on a new record cannot
            // reinsert it.
            get { return isnew && !this.Deleted; }
            set { isnew = value; }
        }

        /// <summary>
        /// Gibt an ob der Datensatz gegenüber dem in der Datenbank vorhandenen Datensatz geändert wurde.
        /// </summary>
        [FenvitoNonSerialisable]
        public bool Modified
        {
            // New records always count as modified until the first successful Save.
            get { return this.IsNew || this.modified; }
        }

        /// <summary>
        /// Gibt an, ob der Datensatz gelöscht ist.
        /// </summary>
        [FenvitoNonSerialisable]
        public bool Deleted
        {
            get { return this.deleted; }
        }

        /// <summary>
        /// Zeigt an, dass sich der Datensatz geändert hat.
        /// Muss von den Property-Settern aufgerufen werden.
        /// </summary>
        public void SetModified()
        {
            modified = true;
        }

        /// <summary>
        /// Setzen den Zustand auf den Datenbankzustand zurück.
        /// </summary>
        public void Reject()
        {
            // For a new record Delete runs DeleteImpl against ID 0, and afterwards Deleted is
            // true.
            if (IsNew)
            {
                // Wenn der Datensatz neu war und nun wieder zurückgesetzt werden soll, ist der Datensatz gelöscht.
                Delete();
                modified = false;
            }

            // A new record is not reloaded after the Delete above; its ID is reset to 0 and no row
            // exists.
            if (modified)
            {
                // Datensatz aus der Datenbank laden.
                Load();
                modified = false;
            }
        }

        /// <summary>
        /// Löscht den aktuellen Datensatz
        /// </summary>
        public void Delete()
        {
            if (this.Deleted)
                throw new FenvitoIllegalOperationException(
                    Sprachtools.Translate("{0} war bereits gelöscht", this.EntityParameter.EntityBezeichnungMitArtikelGroß));

            bool commited = false;
            try
            {
                db.BeginTransaction();
                this.DeleteImpl();
                // Marked deleted and the ID cleared before Commit; if Commit throws, the rollback
                // happens but these fields stay changed.
                this.deleted = true;
                this.id = 0;
                db.Commit();
                commited = true;
            }
            catch (FenvitoConstraintException exp)
            {
                // A constraint violation means other rows still reference this one; the message
                // names the entity and its pronoun.
                throw new System.ApplicationException(Sprachtools.Translate(
                    "{0} konnte nicht gelöscht werden da {1} noch verwendet wird.",
                    this.EntityParameter.EntityBezeichnungMitArtikelGroß, this.EntityParameter.Personalpronom), exp);
            }
            finally
            {
                if (!commited)
                {
                    db.Rollback();
                }
            }
        }

        /// <summary>
        /// Gibt an, ob der Datensatz bearbeitet werden darf.
        /// </summary>
        [FenvitoNonSerialisable]
        public virtual bool Editiermodus
        {
            get
            {
                bool locked;

                // A lockable parent decides editability; with no such parent, e.g. null, editing
                // is allowed.
                if (this.parent is ILockableDatensatz)
                    locked = ((ILockableDatensatz)this.parent).Editiermodus;
                else if (this.parent is FenvitoDatenklasse)
                    locked = ((FenvitoDatenklasse)this.parent).Editiermodus;
                else
                    locked = true;

                return !Deleted && (this.IsNew || locked);
            }
        }

        /// <summary>
        /// Speichern in die Datenbank.
        /// </summary>
        public void Save()
        {
            if (!this.Editiermodus)
                throw new FenvitoIllegalOperationException(
                    Sprachtools.Translate("{0} war nicht im Bearbeitungsmodus", this.EntityParameter.EntityBezeichnungMitArtikelGroß));

            if (this.Deleted)
                throw new FenvitoIllegalOperationException(
                    Sprachtools.Translate("{0} war bereits gelöscht", this.EntityParameter.EntityBezeichnungMitArtikelGroß));

            // Validation runs outside the transaction, so a failing check opens nothing that needs
            // rolling back.
            this.ValidateBeforeSave();

            bool commited = false;
            try
            {
                db.BeginTransaction();
                if (IsNew)
                    this.Insert();
                else
                    this.Update();

                // Runs in the same transaction as the main row, so a failure here also rolls back
                // the insert or update.
                this.SaveAdditionalData();

                db.Commit();
                // Flags are cleared only after Commit; on any exception the record stays
                // new/modified and can be saved again.
                isnew = false;
                modified = false;
                commited = true;
            }
            catch (FenvitoDuplicateEntryException exp)
            {
                throw new FenvitoDuplicateEntryException(Sprachtools.Translate(
                    "{0} kann nicht gespeichert werden da bereits ein Datensatz mit der gleichen Nummer existiert.",
                    this.EntityParameter.EntityBezeichnungMitArtikelGroß), exp);
            }
            catch (FenvitoConstraintException exp)
            {
                // Foreign key failures are rethrown as FenvitoDuplicateEntryException, so callers
                // catching that type get both cases.
                throw new FenvitoDuplicateEntryException(Sprachtools.Translate(
                    "{0} kann nicht gespeichert werden da ein abhängiger Datensatz nicht gefunden wurde.",
                    this.EntityParameter.EntityBezeichnungMitArtikelGroß), exp);
            }
            finally
            {
                if (!commited)
                    db.Rollback();
            }
        }

        private void CheckParent(IDatensatz parent)
        {
            // Lockable records must be top-level: they lock their own row and serve as parent for
            // others, so any non-null parent is rejected.
            if (this is FenvitoLockableDatenklasse && parent != null)
                throw new ArgumentNullException(Sprachtools.Translate("parent"), Sprachtools.Translate("lockable datensätze dürfen keinen parent besitzen!"));
        }

        #endregion Public

    }

}
