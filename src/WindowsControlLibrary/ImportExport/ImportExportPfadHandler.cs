/*
 * Keeps one cached import path and a list of export paths from the ImportExportPfad table in a
 * single lazily created instance. LadePfade clears the cache and refills it from the current
 * user's database connection, and the other methods change the cached ImportExportPfad objects.
 * Changes reach the database only through the objects' Save and Delete calls, made by
 * SpeicherePfade, SetUndSpeichereExportPfade or SetUndSpeichereImportPfad. Until LadePfade has
 * run, ImportPfad is empty and ExportPfade has no entries.
 */
using System.Collections.Generic;
using System.Text;

namespace WindowsControlLibrary.ImportExport
{
    internal class ImportExportPfadHandler
    {
        #region Datenbank Konstanten

        /// <summary>
        /// Der Tabellenname.
        /// </summary>
        public const string TABELLEN_NAME = "ImportExportPfad";

        /// <summary>
        /// Spaltenname Primärschlüssel.
        /// </summary>
        public const string DBCN_ID = "ImportExportPfadID";

        /// <summary>
        /// Spaltenname "Pfad Typ" (Import/Export).
        /// </summary>
        public const string DBCN_PFAD_TYP = "ePfadTyp";

        /// <summary>
        /// Spaltenname "Pfad".
        /// </summary>
        public const string DBCN_PFAD = "aPfad";

        /// <summary>
        /// Spaltenname "Bezeichnung".
        /// </summary>
        public const string DBCN_BEZEICHNUNG = "aBezeichnung";

        #endregion Datenbank Konstanten

        #region Private Felder

        /// <summary>
        /// Holds a single import path. If several import rows exist, the last one read replaces the
        /// earlier ones.
        /// </summary>
        private ImportExportPfad mImportPfad;
        private List<ImportExportPfad> mExportPfade = new List<ImportExportPfad>();
        private static ImportExportPfadHandler sInstance;

        #endregion Private Felder

        #region Instanz Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        private ImportExportPfadHandler()
        {
        }

        #endregion Instanz Konstruktoren

        #region Getter/Setter Methoden

        /// <summary>
        /// Die Instanz des ImportExportPfadHandler Objektes.
        /// </summary>
        public static ImportExportPfadHandler Instance
        {
            get
            {
                if (sInstance == null)
                    sInstance = new ImportExportPfadHandler();
                return sInstance;
            }
        }

        #endregion Getter/Setter Methoden

        #region Abgeleitete Methoden

        /// <summary>
        /// Clears both caches first so that a reload replaces the cache instead of adding to it.
        /// Rows whose type is neither Export nor Import fall through the switch and are dropped.
        /// Returning this allows Instance.LadePfade().ImportPfad.
        /// </summary>
        public ImportExportPfadHandler LadePfade()
        {
            ImportExportPfad lPfad;
            Definitions.PfadTyp lTyp = Definitions.PfadTyp.Export;
            this.mExportPfade.Clear();
            this.mImportPfad = null;
            //lade die pfade neu
            using (var reader = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx("SELECT * FROM " + TABELLEN_NAME))
            {
                while (reader.Read())
                {
                    // The type column is read as an int and cast to PfadTyp.
                    lTyp = (Definitions.PfadTyp)reader.GetInt32(DBCN_PFAD_TYP);
                    lPfad = new ImportExportPfad(reader.GetInt32(DBCN_ID), lTyp, reader.GetString(DBCN_PFAD), 
                        reader.GetString(DBCN_BEZEICHNUNG));
                    switch (lTyp)
                    {
                        case Definitions.PfadTyp.Export:
                            this.mExportPfade.Add(lPfad);
                            break;
                        case Definitions.PfadTyp.Import:
                            this.mImportPfad = lPfad;
                            break;
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// Changes only the cached object, and nothing is written until SpeicherePfade runs. An id
        /// of 0, or an id that is not in the cache, leaves everything unchanged.
        /// </summary>
        public void UpdateExportPfad(int id, string pfad, string bezeichnung)
        {
            if (id == 0)
                //Neuer Export-Pfad wird gleich angelegt.
                return;
            foreach (ImportExportPfad lPfad in this.mExportPfade)
            {
                if (lPfad.ID == id)
                {
                    lPfad.Pfad = pfad;
                    lPfad.Bezeichnung = bezeichnung;
                    break;
                }
            }
        }

        /// <summary>
        /// Fügt den neuen Exportpfad hinzu.
        /// </summary>
        /// <param name="pfad">Der Pfad des Exports.</param>
        /// <param name="bezeichnung">Die Bezeichnung des Exports.</param>
        public void AddExportPfad(string pfad, string bezeichnung)
        {
            // The bezeichnung parameter is set on the new path.
            ImportExportPfad lPfad = new ImportExportPfad(Definitions.PfadTyp.Export, pfad);
            lPfad.Bezeichnung = bezeichnung;
            this.mExportPfade.Add(lPfad);
        }

        /// <summary>
        /// Saves every cached export path, then the import path if one exists. Nothing is deleted
        /// here.
        /// </summary>
        public void SpeicherePfade()
        {
            this.SpeichereExportPfade();
            if (this.mImportPfad != null)
                this.mImportPfad.Save();
        }

        /// <summary>
        /// Setzt die übergebenen ExportPfade uns sorgt dafür dass der Datenbank-Inhalt damit aktualisiert wird.
        /// </summary>
        /// <param name="exportPfade"></param>
        public void SetUndSpeichereExportPfade(List<ImportExportPfad> exportPfade)
        {
            // For example, with cached IDs {1,2,3} and passed paths {1,3,new}, IDs 1 and 3 are
            // taken out of the cache, 2 remains and is deleted, and then the cache becomes the
            // passed list and every entry is saved.
            foreach (ImportExportPfad pfad in exportPfade)
            {
                foreach (ImportExportPfad item in this.mExportPfade)
                {
                    if (pfad.ID == item.ID)
                    {
                        // Removing the item during enumeration is fine only because the break
                        // leaves the inner loop before the enumerator moves on.
                        this.mExportPfade.Remove(item);
                        break;
                    }
                }
            }
            //alle löschen, die noch drin sind
            this.LöschePfade(this.mExportPfade);
            //den Export Pfad auf die neu erhaltenen setzen.
            this.mExportPfade.Clear();
            // The cache now holds the caller's own objects, not copies, so later changes the
            // caller makes to them show up in the cache.
            this.mExportPfade.AddRange(exportPfade);
            //nun sind alle Werte aktuell -> Speichern.
            this.SpeichereExportPfade();
        }

        /// <summary>
        /// Creates the import path on first use, otherwise changes the existing one, and saves it
        /// right away in both cases.
        /// </summary>
        public void SetUndSpeichereImportPfad(string importPfad)
        {
            if (this.mImportPfad == null)
            {
                this.mImportPfad = new ImportExportPfad(Definitions.PfadTyp.Import, importPfad);
            }
            else
            {
                this.mImportPfad.Pfad = importPfad;
            }
            this.SpeichereImportPfad();
        }

        #endregion Abgeleitete Methoden

        #region Private Methoden

        private void SpeichereExportPfade()
        {
            foreach (ImportExportPfad lPfad in this.mExportPfade)
            {
                lPfad.Save();
            }
        }

        /// <summary>
        /// Relies on mImportPfad being set. Its only caller sets it just before the call.
        /// </summary>
        private void SpeichereImportPfad()
        {
            this.mImportPfad.Save();
        }

        /// <summary>
        /// Deletes each path through its own Delete call but does not remove it from any list.
        /// </summary>
        private void LöschePfade(List<ImportExportPfad> pfade)
        {
            foreach (ImportExportPfad lPfad in pfade)
            {
                lPfad.Delete();
            }
        }

        #endregion Private Methoden
        #region Eigenschaften

        /// <summary>
        /// Der ImportPfad.
        /// </summary>
        public string ImportPfad
        {
            get
            {
                if (this.mImportPfad != null)
                    return this.mImportPfad.Pfad;
                // Gives an empty string when no import row has been loaded or set.
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Gibt Kopien der Export-Pfade zurück.
        /// </summary>
        public List<ImportExportPfad> ExportPfade
        {
            get
            {
                // Builds a new list of Copy results, so adding to or removing from the returned
                // list does not change the cache.
                List<ImportExportPfad> lExportPfade = new List<ImportExportPfad>();
                foreach (ImportExportPfad lPfad in this.mExportPfade)
                {
                    lExportPfade.Add(lPfad.Copy());
                }
                return lExportPfade;
            }
        }
        #endregion Eigenschaften

    }
}
