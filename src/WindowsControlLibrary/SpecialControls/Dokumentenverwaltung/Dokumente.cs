/*
 * Keeps document files and their rows in a document table in step. One Dokumente object holds a
 * file's path, name, type, dates, size and target folder. SetFileInformations fills these from
 * disk, Copy places the file under a server path, and Add or Save writes the object into a
 * FenvitoDataTable row matched by lower-case file name. Folder renames, deletions and whole-tree
 * copies between two record IDs change the disk first and then the rows the one-argument Search
 * loads. Disk-deleting helpers pass through ValidatePath first, and FileIcons caches small icons
 * per file extension.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using DatabaseLibrary;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    /// <summary>
    /// Each instance takes User.Current's database connection when it is built, so a user must
    /// already be logged in; dbtable must be set before any Search, because it is put straight into
    /// the SQL.
    /// </summary>
    public class Dokumente
    {
        // Datenbankverbindung, Breitstellung eines aktiven User-Objekts und Breitstellung der DatenbankEinträge/Tabellennamen

        private DB_Connection dbConn;

        /// <summary>
        /// Parent record ID, written to column dokumentenid; 0 means the document belongs to no
        /// sub-table record, and Save then treats ZielVerzeichnis as optional.
        /// </summary>
        private int did;

        /// <summary>
        /// Primary key of the row this object was loaded from; UpdateColumnValues finds the row by
        /// it.
        /// </summary>
        private int id;

        /// <summary>
        /// Table name put as-is into every SELECT built by the one-argument Search.
        /// </summary>
        private string dbtable;

        public string Beschreibung;

        public string Quelle;

        /// <summary>
        /// Validity range saved as dateRunAt/dateRunTo; a new object is valid from today with no
        /// end (DateTime.MaxValue).
        /// </summary>
        public FenvitoDate Runat = new FenvitoDate(DateTime.Today);

        public FenvitoDate Runto = new FenvitoDate(DateTime.MaxValue);

        //Konstruktoren

        //erstellt ein Dokumente-Objekt (welches _nichts_ ist)
        public Dokumente()
        {
            //Benutzer muß vorhanden sein!
            dbConn = User.Current.Datenbankverbindung;
        }

        //erstellt ein Dokumente-Objekt mit einer DB-Tabelle
        public Dokumente(string Tabellenname)
        {
            //Benutzer muß vorhanden sein!
            dbConn = User.Current.Datenbankverbindung;
            dbtable = Tabellenname;
        }

        //erstellt ein Dokumente-Objekt mit einer DB-Tabelle und einer Dokument ID
        public Dokumente(string Tabellenname, int DocID)
        {
            //Benutzer muß vorhanden sein!
            dbConn = User.Current.Datenbankverbindung;
            // With a nonzero DocID, Save writes dokumentenid and requires ZielVerzeichnis to be
            // set.
            did = DocID;
            dbtable = Tabellenname;
        }

        //Eigenschaften

        ///<summary>
        ///Der/Die den Zugriff beanspruchende Benutzer
        ///</summary>
        public User user
        {
            // Read anew on each access, so it follows whichever user is current at that moment.
            get { return User.Current; }
        }

        ///<summary>
        ///Erstelldatum der Datei
        ///</summary>
        public FenvitoDate Erstellt { get; set; }

        ///<summary>
        ///Änderungsdatum der Datei
        ///</summary>
        public FenvitoDate Geaendert { get; set; }

        ///<summary>
        ///bool ob die Datei verschoben (Move) oder kopiert (Copy) werden soll
        ///</summary>
        public bool Move { get; set; }

        ///<summary>
        ///gibt die Dokumenten-ID des Tables aus
        ///</summary>
        public int Did
        {
            // Did is the parent ID (dokumentenid), not the row key held by ID.
            get { return did; }
            set { did = value; }
        }

        ///<summary>
        ///ID des Dokuments in dessen DBTable
        ///</summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        ///<summary>
        ///Größe der Datei in Byte.
        ///</summary>
        public long Groese
        {
            get;
            set;
        }

        ///<summary>
        ///Dateiname ohne Pfad, inkl Endung
        ///</summary>
        public string Dateiname
        {
            get;
            set;
        }

        ///<summary>
        ///Name der Tabelle.
        ///</summary>
        public string DBTable
        {
            get { return dbtable; }
            set { dbtable = value; }
        }

        ///<summary>
        ///Name des PCs.
        ///</summary>
        public string PcName
        {
            get;
            set;
        }

        ///<summary>
        ///ID im Dokumentenmanagementsystem
        ///</summary>
        public string DmsID
        {
            get;
            set;
        }

        ///<summary>
        ///Ursprungspfad inklusive Dateiname/Endung
        ///</summary>
        public string Pfad
        {
            get;
            set;
        }

        ///<summary>
        ///Dateiendung der Datei ohne den Punkt
        ///</summary>
        public string Typ
        {
            // Stored without the leading dot, e.g. "pdf"; SetFileInformations strips it.
            get;
            set;
        }

        ///<summary>
        ///Ordner in dem die Datei vorher lag
        ///</summary>
        public string Verzeichnis
        {
            get;
            set;
        }

        ///<summary>
        ///DB-interner Ordner unterhalb des Tabellen-Verzeichnises.
        ///</summary>
        public string ZielVerzeichnis
        {
            // Held here with backslashes; every write to column aZielVerzeichnis turns them into
            // "/", and reads return the "/" form.
            get;
            set;
        }

        //Methoden

        //Speichert das Objekt anhand des Dateinamens in der Tabelle.
        public bool Add(FenvitoDataTable ZDT)
        {
            // Turns any exception from Save into a notification and a false result, so callers
            // only check the bool.
            try
            {
                Save(ZDT);
                return true;
            }
            catch (Exception ex)
            {
                FenvitoEvents.Notification(ex);
                return false;
            }
        }

        //Verzeichnis(e) abändern
        public FenvitoDataTable ChangeDir(string FirstName, string NewName, FenvitoDataTable ZDT, string Serverpfad)
        {
            try
            {
            // Picks the query mode from the current table's query: with two or more "=" (e.g.
            // "aZielVerzeichnis='x' AND DokumenteNID=5") the difference is positive and rows are
            // limited to Did; with one or no "=" both indexes match or are -1, giving 0, and only
            // rows with NULL DokumenteNID are used.
            int cfd = ZDT.Query.LastIndexOf("=") - ZDT.Query.IndexOf("=");

            if (cfd > 0)
            {
                // Matches the renamed folder itself and, through LIKE 'x/%', every folder below
                // it, because rows store the full relative path.
                ZDT = Search("(aZielVerzeichnis = '" + DbTools.Escape(FirstName.Replace('\\', '/')) + "' OR aZielVerzeichnis LIKE '" + DbTools.Escape(FirstName.Replace('\\', '/')) + "/%') and DokumenteNID = " + Did);
            }
            else
            {
                ZDT = Search("(aZielVerzeichnis = '" + DbTools.Escape(FirstName.Replace('\\', '/')) + "' OR aZielVerzeichnis LIKE '" + DbTools.Escape(FirstName.Replace('\\', '/')) + "/%') and DokumenteNID IS NULL ");
            }


            // Runs after the rows are loaded but before they are changed; if the move throws, no
            // row is touched and the catch returns null.
            Directory.Move(Serverpfad + "\\" + FirstName, Serverpfad + "\\" + NewName);

            ZDT.First();
            while (!ZDT.EOF)
            {
                // Rows store "/" while FirstName and NewName use "\", so the value is turned to
                // "\" for the rename and back to "/" for storing.
                string NewDir = ZDT.GetString("aZielVerzeichnis").Replace('/', '\\');
                // Swaps the old prefix for the new one: FirstName "A\B", NewName "A\C" and a row
                // "A/B/D" give "A\B\D", then "A\C" + "\D" = "A\C\D", stored as "A/C/D".
                NewDir = NewName + NewDir.Substring(FirstName.Length);
                ZDT["aZielVerzeichnis"] = NewDir.Replace('\\', '/');

                ZDT.Next();
            };

            // Writes all rewritten rows back in one call after the loop.
            ZDT.Update();






            //Refresh
            if (cfd > 0)
            {
                // Reloads only the rows directly in the new folder, not its subfolders, with the
                // same Did rule as before the rename.
                ZDT = Search("aZielVerzeichnis = '" + DbTools.Escape(NewName.Replace('\\', '/')) + "' AND DokumenteNID = " + Did);
            }
            else
            {
                ZDT = Search("aZielVerzeichnis = '" + DbTools.Escape(NewName.Replace('\\', '/')) + "' and DokumenteNID IS NULL ");
            }
            return ZDT;
            }
            catch (Exception ex)
            {
                FenvitoEvents.Notification(ex);
                // Callers get null for any failure, whether it comes from the search, the disk
                // move or the update.
                ZDT = null;
                return ZDT;
            };

        }

        //Datei(en) kopieren
        public virtual bool Copy(string Serverpfad)
        {
            // Throws ArgumentException for a relative or slash-only server path before any folder
            // is created; this is not caught here.
            ValidatePath(Serverpfad);
            // Target is Serverpfad\ZielVerzeichnis\Dateiname; an empty ZielVerzeichnis puts the
            // file right under Serverpfad.
            string DirPath = Serverpfad + "\\" + ZielVerzeichnis;
            string NewFilename = DirPath + "\\" + Dateiname;

            //Pfad erstellen, falls nicht vorhanden
            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }

            //Wenn Quelle existiert
            if (File.Exists(Pfad))
            {
                //Zieldatei existiert und soll nicht überschrieben werden
                if (File.Exists(NewFilename))
                {
                    // The user decides about an existing target; No returns false and leaves both
                    // files as they are.
                    if (MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Die Zieldatei existiert bereits! Überschreiben?"), Sprachtools.Translate("Überschreiben"), MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return false;
                    }
                }

                //Wenn Zieldatei überschrieben werden darf/noch nicht gibt
                try
                {
                    // Overwrite is true because the target either does not exist or the user has
                    // agreed.
                    File.Copy(Pfad, NewFilename, true);

                    FileInfo neueDatei = new FileInfo(NewFilename);

                    //alle Dateien sollen Normal sein,direkt nach dem kopieren
                    try
                    {
                        // A failure here is only reported; the copy still counts as done.
                        File.SetAttributes(NewFilename, FileAttributes.Normal);
                    }
                    catch (Exception ex)
                    {
                        FenvitoEvents.Notification(ex.Message);
                    };

                    //Created aus quelle holen
                    DateTime quellCreated = File.GetCreationTime(Pfad);

                    //wenn MOVE gesetzt löschen
                    if (Move)
                    {
                        // Move clears the source's attributes first so that a read-only source can
                        // still be deleted after copying.
                        File.SetAttributes(Pfad, FileAttributes.Normal);
                        File.Delete(Pfad);
                    }
                    //in ziel zurück schreiben , last access wird eh nicht überschrieben
                    File.SetLastAccessTime(NewFilename, quellCreated);

                    // Only sets the property; it reaches the table when Save is called later.
                    PcName = SystemInformation.ComputerName;
                }
                catch (Exception e)
                {
                    // Any copy or delete error is reported as text and gives false; a target
                    // already written stays on disk.
                    FenvitoEvents.Notification(e.Message);
                    return false;
                }

                return true;
            }

            // Reached when the source file given by Pfad does not exist.
            return false;
        }

        //Größe der Datei als lesbarer Text
        public virtual string GetSize(string Filename)
        {
            // If the file is missing, the Groese already stored is formatted instead.
            if (File.Exists(Filename))
            {
                Groese = new FileInfo(Filename).Length;
            }
            if (Groese == 0)
            {
                return "0 Byte";
            }
            int Einheit = 0;
            double Wert = Groese;
            string[] Einheiten = new string[] { "Byte", "KB", "MB", "GB", "TB" };
            // Divides by 1024 while the value is above 1024, up to TB: 1536 bytes gives 1.5 and
            // "1.5 KB"; exactly 1024 stays "1024 Byte" because the test is strict.
            while (Wert > 1024 && Einheit < 4)
            {
                Wert /= 1024;
                Einheit++;
            }
            // "#.##" keeps at most two decimals and uses the current culture's separator.
            return String.Format("{0:#.##} {1}", Wert, Einheiten[Einheit]);
        }

        public int GetUser(string Table, int ID)
        {
            int RetVal;
            // Returns 0 when the column is empty or not a number, since TryParse then gives 0.
            int.TryParse(dbConn.gettext("SELECT aUser FROM " + Table + " WHERE ID=" + ID), out RetVal);
            return RetVal;
        }

        //Verzeichnis der Datei löschen
        public FenvitoDataTable KillDirectory(string Reldir, string Fulldir, FenvitoDataTable ZDT)
        {
            // Rows are deleted only if the folder was removed from disk; otherwise the ZDT passed
            // in is returned unchanged.
            if (KillDirectory(Fulldir))
            {
                //Datensätze löschen
                int ricm = ZDT.Query.LastIndexOf("=") - ZDT.Query.IndexOf("=");
                if (ricm > 0)
                {
                    // Selects the folder and everything below it, matching the recursive disk
                    // deletion.
                    ZDT = Search("(aZielVerzeichnis = '" + DbTools.Escape(Reldir.Replace("\\", "/")) + "' OR aZielVerzeichnis LIKE '" + DbTools.Escape(Reldir.Replace("\\", "/")) + "/%') AND DokumenteNID=" + Did.ToString());
                }
                else
                {
                    ZDT = Search("(aZielVerzeichnis = '" + DbTools.Escape(Reldir.Replace("\\", "/")) + "' OR aZielVerzeichnis LIKE '" + DbTools.Escape(Reldir.Replace("\\", "/")) + "/%') AND DokumenteNID IS NULL");
                }

                // Deletes rows from the last one backwards until the cursor reports BOF, then
                // writes all deletions with one Update.
                ZDT.Last();
                for (; !ZDT.BOF; )
                {
                    ZDT.DeleteRow();
                }

                ZDT.Update();
            }
            return ZDT;
        }

        //Datei löschen
        public bool KillFile(int ID, string Pfad, FenvitoDataTable ZDT, bool notification = true)
        {
            //auf Platte löschen
            bool gelöscht = KillFile(Pfad, notification);
            // The file is deleted from disk first and the row with this ID afterwards; the result
            // reports only the disk deletion.
            Search("ID", ID.ToString(), ZDT);
            ZDT.DeleteRow();
            ZDT.Update();
            return gelöscht;
        }

        //ZDT updaten
        public void Save(FenvitoDataTable ZDT)
        {
            // The file name is lower-cased and serves as the match key, so "Bild.JPG" and
            // "bild.jpg" go to the same row.
            Dateiname = Dateiname.ToLower();
            // On a match, this Search also loads the matched row's values into this object's
            // properties before the assignments below run.
            if (!Search("aDateiName", Dateiname, ZDT))
            {
                // No row with this file name yet, so a new row is added and filled below.
                ZDT.AddRow();
            };
            // A top-level document writes aZielVerzeichnis only when it has a value; otherwise the
            // column keeps its current content.
            if (did == 0)
            {
                //falls null, nicht unter Tabelle speichern

                if (!String.IsNullOrEmpty(ZielVerzeichnis))
                {
                    ZDT["aZielVerzeichnis"] = ZielVerzeichnis.Replace("\\", "/");
                };
            }
            else
            {
                //unter sub-Tabelle speichern
                ZDT["dokumentenid"] = did;
                // ZielVerzeichnis must not be null here, because Replace is called on it.
                ZDT["aZielVerzeichnis"] = ZielVerzeichnis.Replace("\\", "/");
            };
            ZDT["aPfad"] = Pfad;
            ZDT["aDateiName"] = Dateiname;
            ZDT["aVerzeichnis"] = Verzeichnis;
            ZDT["aTyp"] = Typ;
            ZDT["DateErstellt"] = Erstellt;
            ZDT["DateGeaendert"] = Geaendert;
            ZDT["fpGroesse"] = Groese;
            ZDT["bMove"] = Move;
            ZDT["aQuelle"] = Quelle;
            ZDT["aBeschreibung"] = Beschreibung;
            ZDT["dateRunAt"] = Runat;
            ZDT["dateRunTo"] = Runto;
            ZDT["aPcName"] = PcName;
            // All columns are written in one Update; exceptions go to the caller, and Add catches
            // them.
            ZDT.Update();
        }

        //liefert ein ZDT mit den Treffern auf die SearchRec
        public FenvitoDataTable Search(string Searchrec)
        {
            try
            {
                // The clause is appended to the SQL as given, so callers escape values with
                // DbTools.Escape; ID is the key column for later updates and deletes.
                FenvitoDataTable ZDT = new FenvitoDataTable(dbConn, dbtable, "SELECT * FROM " + dbtable + " WHERE " + Searchrec, null, new string[] { "ID" });
                return ZDT;
            }
            catch
            {
                // Any failure, such as a wrong table name or a bad clause, gives null; callers
                // that use the result right away then fail on it.
                return null;
            }
        }

        //sucht den Treffer und füllt die Objekt-Variablen; gibt true bei Erfolg
        public bool Search(string Values, string Searchrec, FenvitoDataTable ZDT)
        {
            try
            {
                // Values is the column name and Searchrec the value to locate, e.g. Search("ID",
                // "17", ZDT).
                if (ZDT.Locate(Values, Searchrec))
                {
                    Pfad = ZDT.GetString("aPfad");
                    Dateiname = ZDT.GetString("aDateiName");
                    // With two or more "=" in the table's query the row belongs to a sub-table, so
                    // dokumentenid and the folder are read; with exactly one "=" only the folder
                    // is read; with none, Did and ZielVerzeichnis keep their values.
                    int time = ZDT.Query.LastIndexOf("=") - ZDT.Query.IndexOf("=");

                    if (time > 0)
                    {
                        Did = ZDT.GetInt32("dokumentenid");
                        ZielVerzeichnis = ZDT.GetString("aZielVerzeichnis");
                    }
                    else if (ZDT.Query.Contains("="))
                    {
                        ZielVerzeichnis = ZDT.GetString("aZielVerzeichnis");
                    }
                    Verzeichnis = ZDT.GetString("aVerzeichnis");
                    Typ = ZDT.GetString("aTyp");
                    Erstellt = ZDT.GetFenvitoDate("dateErstellt");
                    Geaendert = ZDT.GetFenvitoDate("dateGeaendert");
                    // Size is read as Int32 into the long property.
                    Groese = ZDT.GetInt32("fpGroesse");
                    Move = ZDT.GetBoolean("bMove");
                    Quelle = ZDT.GetString("aQuelle");
                    Beschreibung = ZDT.GetString("aBeschreibung");
                    Runat = ZDT.GetFenvitoDate("dateRunAt");
                    Runto = ZDT.GetFenvitoDate("dateRunTo");
                    PcName = ZDT.GetString("aPcName");
                    ID = ZDT.GetInt32("id");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors are only written to the trace output; the method then returns false as if
                // nothing was found.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            };
            return false;
        }

        //setzt die ZDT fürs Verzeichnis
        public FenvitoDataTable SetDataTable(string Dir)
        {
            // Loads one folder's rows for the current did; the query has two "=", which the "="
            // count rule reads as sub-table mode.
            FenvitoDataTable ZDT = Search("aZielVerzeichnis='" + DbTools.Escape(Dir.Replace("\\", "/")) + "' AND DokumenteNID=" + did.ToString());
            return ZDT;
        }

        public FenvitoDataTable SetDataTableNull(string Dir)
        {
            FenvitoDataTable ZDT;

            // An empty Dir stands for the root, where aZielVerzeichnis is NULL; these queries have
            // at most one "=", so the "=" count rule picks the parent-less branch.
            if ((Dir) == "")
            {
                ZDT = Search("aZielVerzeichnis IS NULL AND DokumenteNID IS NULL");
            }
            else
            {
                ZDT = Search("aZielVerzeichnis='" + DbTools.Escape(Dir.Replace("\\", "/")) + "'AND DokumenteNID IS NULL");
            }

            return ZDT;
        }

        //setzt die Create und Access Daten
        public virtual void SetDates(FileInfo Datei)
        {
            // Creation and last write time come from the FileInfo given, so after Copy the values
            // are those of whichever file the caller passes.
            Erstellt = new FenvitoDate(Datei.CreationTime);
            Geaendert = new FenvitoDate(Datei.LastWriteTime);
        }

        //füllt die Objekt-Variablen anhand des Pfades
        public virtual void SetFileInformations()
        {
            // A missing file only clears Pfad; name, type and dates keep their old values.
            if (File.Exists(Pfad))
            {
                FileInfo Datei = new FileInfo(Pfad);
                Dateiname = Path.GetFileName(Pfad);
                Verzeichnis = Datei.DirectoryName;
                Typ = Path.GetExtension(Pfad);
                // Path.GetExtension gives ".pdf", which becomes "pdf"; a file without an extension
                // gives "", IndexOf returns -1 and nothing is removed.
                if (Typ.IndexOf(".") == 0)
                {
                    Typ = Typ.Remove(0, 1);
                }
                SetDates(Datei);
            }
            else
            {
                Pfad = "";
            }
        }

        //setzt den Benutzer oder NULL

        public void SetUser(int ID, string Table, bool Tonull)
        {
            // Tonull false stores the current user's ID; true writes SQL NULL.
            string Entscheider;
            if (Tonull == false)
            {
                Entscheider = user.ID.ToString();
            }
            else
            {
                Entscheider = "NULL";
            }
            string Query = "UPDATE " + Table + " SET aUser=" + Entscheider + " WHERE ID=" + ID;
            try
            {
                // Errors are caught and ignored, so the caller cannot tell whether the update
                // happened.
                dbConn.nonquery(Query);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// A DMS ID comes first, then Move: no DMS ID and Move false gives "Kopiert".
        /// </summary>
        public virtual string GetStatus()
        {
            if (!String.IsNullOrEmpty(DmsID))
            {
                return Sprachtools.Translate("Im DMS archiviert");
            }
            if (!Move)
            {
                return Sprachtools.Translate("Kopiert");
            }
            return Sprachtools.Translate("Verschoben");
        }
        //Gibt den Status der Datei zurück.
        public string Status()
        {
            // Calls the virtual GetStatus, so subclasses change the text by overriding GetStatus.
            return GetStatus();
        }

        //updatet das angegebene ZDT an der Objekt-Stelle mit den Objektdaten
        public void UpdateColumnValues(FenvitoDataTable ZDT)
        {
            if ((ZDT != null) && (this != null))
            {
                // Writes only the four user-editable columns; file data and paths are left alone.
                if (ZDT.Locate("ID", id.ToString()))
                {
                    ZDT["aQuelle"] = Quelle;
                    ZDT["dateRunAt"] = Runat;
                    ZDT["dateRunTo"] = Runto;
                    ZDT["aBeschreibung"] = Beschreibung;
                    ZDT.Update();
                }
            }
        }

        /// <summary>
        /// Reads size and last write time from DocHolder.Filename and stores them in the row with
        /// DocHolder.ID; nothing is written if the table is null, empty or has no such row.
        /// </summary>
        internal void UpdateFileValues(FenvitoDataTable ZDT, DocHolder DocHolder)
        {
            //updatet das angegebene ZDT an der Objekt-Stelle mit den Objektdaten
            if ((ZDT != null) && (ZDT.RowCount > 0))
            {
                //Hilfsvariablen für die Pfadbestandteile
                string Dateiname = Path.GetFileName(DocHolder.Filename);
                string Dateipfad = Path.GetDirectoryName(DocHolder.Filename);
                //Hier noch das Update der Datei, wenn sie schon vorhanden ist:
                if (ZDT.Locate("ID", DocHolder.ID.ToString()))
                {
                    // FileInfo.Length throws FileNotFoundException for a missing file, and that is
                    // not caught here.
                    FileInfo MyFile = new FileInfo(DocHolder.Filename);
                    Groese = MyFile.Length;
                    Geaendert = new FenvitoDate(MyFile.LastWriteTime);
                    ZDT["fpGroesse"] = Groese;
                    ZDT["dateGeaendert"] = Geaendert;
                    ZDT.Update();
                }
            }
        }

      
        /// <summary>
        /// Copies a folder tree recursively, overwriting files; it works only on disk and touches
        /// no table.
        /// </summary>
        public static void CopyDirectory(string Quelle, string Ziel)
        {
            try
            {
                // Adds a trailing separator so names can be appended: "C:\x" becomes "C:\x\" and
                // then "C:\x\a.txt"; an empty Ziel throws here and ends in the outer catch.
                if (Ziel[Ziel.Length - 1] != Path.DirectorySeparatorChar)
                {
                    Ziel += Path.DirectorySeparatorChar;
                }
                Directory.CreateDirectory(Ziel);
                foreach (string orig_file in Directory.GetFileSystemEntries(Quelle))
                {
                    if (Directory.Exists(orig_file))
                    {
                        CopyDirectory(orig_file, Ziel + Path.GetFileName(orig_file));
                    }
                    else
                    {

                        try
                        {
                            File.Copy(orig_file, Ziel + Path.GetFileName(orig_file), true);
                        }
                        catch (Exception ex)
                        {
                            // If some of the files are open or use by another process, it will fail to copy.
                            // When it fails due to IO Exception or Access Exception the read-only attribute is removed and the copy is tried again.
                            if (ex is IOException || ex is UnauthorizedAccessException)
                            {
                                // Retry for a locked or read-only target: clear ReadOnly on the
                                // existing target, copy again, then restore its original
                                // attributes.
                                string dest_file = Ziel + Path.GetFileName(orig_file);
                                var attr = File.GetAttributes(dest_file);
                                File.SetAttributes(dest_file, attr & ~FileAttributes.ReadOnly);
                                File.Copy(orig_file, dest_file, true);
                                File.SetAttributes(dest_file, attr);
                            }
                            else
                            {
                                // Other errors end the whole copy through the outer catch, leaving
                                // any remaining entries uncopied.
                                throw;
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Failures are only reported; the caller gets no sign that the tree is incomplete.
                FenvitoEvents.Notification(ex);
            }
        }

        //DokKopierfunktion der Dokumente
        public static void DocKopierfunktionausführen(string Dokpfad, string Quellname, string Zielname, bool Dateienkopieren, FenvitoDataTable ZDT, int NeueID, int AlteID, string Zielverzeichnisroot, string Tabellenname)
        {
            // Überhangsvariablen
            DirectoryInfo Quelle            = new DirectoryInfo(Quellname);
            // Subfolders are listed before the target is created, and the recursion at the end
            // uses this list.
            DirectoryInfo[] Unterverzeichnisse    = Quelle.GetDirectories();
            // Wenn Zielordner nicht existiert, Zielordner erstellen
            if (!Directory.Exists(Zielname))
            {
                // Folders are always created, so with Dateienkopieren false only the empty
                // structure is copied.
                Directory.CreateDirectory(Zielname);
            }
            //für Dateien
            if (Dateienkopieren == true)
            {
                // Copies a file only when the table has a row for it under AlteID in the same
                // relative folder.
                foreach (FileInfo Datei in Quelle.GetFiles())
                {
                    // Konstruieren der absoluten/gesamten Pfade.
                    string ZielverzeichnisString = Datei.DirectoryName.Replace(Dokpfad, "").Replace('\\', '/');
                    // Row values from the old record (source, description, validity) are passed on
                    // to the new row.
                    using (IDataReaderEx Rdr = User.Current.Datenbankverbindung.getResultReaderEx("SELECT * FROM " + Tabellenname + " WHERE dokumentenid = " + AlteID.ToString() + " AND adateiname = '" + DbTools.Escape(Datei.Name) + "' AND azielverzeichnis = '" + DbTools.Escape(ZielverzeichnisString) + "'"))
                    {
                        if (Rdr.Read())
                        {
                            // The shared table is cleared before each add, so Save's search by
                            // file name looks only at what is loaded now.
                            ZDT.Clear();
                            // Den Pfad am Ziel  (aktuellen Durchlauf der Datei innerhalb des Ordners)
                            string NeuerPfad = System.IO.Path.Combine(Zielname, Datei.Name);
                            // Datei auf Ziel kopieren
                            Datei.CopyTo(NeuerPfad, false);
                            // Neue Datei mit dem NEUEN Pfad definieren
                            FileInfo Docinfo = new FileInfo(NeuerPfad);
                            // Neues Dokumente Objekt mit den Werten der benötigten Datei anlegen, die hinzugefügt werden soll.
                            Dokumente Doc = new Dokumente(Tabellenname, NeueID);
                            // Pfad der Datei in DB-Table
                            Doc.Pfad = NeuerPfad;
                            // Erstellen, Ändern, Zugriff, und Größe neue Datei
                            Doc.SetFileInformations();
                            // Überhangsvariablen
                            Doc.Pfad = Datei.FullName;
                            // After SetFileInformations has read name and dates from the new file,
                            // Pfad and Verzeichnis are set back to the source file.
                            Doc.Verzeichnis = Datei.DirectoryName;
                            // Pfad am Ziel -> Datenbanktabelle
                            Doc.ZielVerzeichnis = NeueID.ToString();
                            // Den entstandenen Verzeichnispfad vom Dokumentenpfad abziehen und den Rest an's "Zielverzeichnis" anhängen um die Hierarchie beizubehalten
                            string DocPathÜberhang = Docinfo.DirectoryName.Substring((Zielverzeichnisroot.Length), (Docinfo.DirectoryName.Length - Zielverzeichnisroot.Length));
                            // Wenn etwas von der Hierarchie übrig ist, Zielpfad des neuen Dokuments daran anhängen
                            if (!string.IsNullOrEmpty(DocPathÜberhang))
                            {
                                Doc.ZielVerzeichnis += DocPathÜberhang;
                            }
                            // Move false keeps the source files in place.
                            Doc.Move = false; // ACHTUNG boolean; Immer falsch da keine Dopplungen vorhanden.
                            Doc.Groese = Docinfo.Length;
                            // Auftraggeber PC
                            Doc.PcName = SystemInformation.ComputerName;

                            // Durchschleifungen der Übrigen Variablen
                            Doc.Quelle = Rdr.GetString("aQuelle");
                            Doc.Beschreibung = Rdr.GetString("aBeschreibung");
                            // The validity range is taken from the old row instead of the
                            // defaults.
                            Doc.Runto = Rdr.GetFenvitoDate("DATERUNTO");
                            Doc.Runat = Rdr.GetFenvitoDate("DATERUNAT");

                            //Add Operation: Anlegen der Datenbankeintragung
                            Doc.Add(ZDT);
                        }
                    }
                }
            }
            // Unterverzeichnisse.
            foreach (DirectoryInfo Unterverzeichnis in Unterverzeichnisse)
            {

                // Zielpfad Durchreichung
                string SubDir = System.IO.Path.Combine(Zielname, Unterverzeichnis.Name);
                // Every level gets the same Dokpfad, IDs and root, so relative paths are always
                // built from the top of the tree.
                DocKopierfunktionausführen(Dokpfad, Unterverzeichnis.FullName, SubDir, Dateienkopieren, ZDT, NeueID, AlteID, Zielverzeichnisroot, Tabellenname);
            }
        }

        //Dokumente Kopieren
        public static void DokumenteKopieren(int AlteID, int NeueID, string Dokumenttabelle, bool Dokumentart)
        {
            // Überhang
            DocPfad DPfad = new DocPfad(User.Current);
            // All four stay empty for an unknown table name, so the Directory.Exists("") check
            // below is false and nothing happens.
            string AlterPfad = "", NeuerPfad = "", Zielverzeichnissearch = "", Zielverzeichnisroot = "";
            // Verzweigung Tabelle und Pfadroot
            switch (Dokumenttabelle)
            {
                case "artikeldokumente":
                    Zielverzeichnisroot = DPfad.Artikel;
                    AlterPfad = DPfad.Artikel + AlteID;
                    NeuerPfad = DPfad.Artikel + NeueID;
                    Zielverzeichnissearch = "artikeldokumente";
                    break;

                case "kundendokumente":

                    // The customer table holds customers and suppliers; Dokumentart true selects
                    // the customer root, false the supplier root.
                    if (Dokumentart == true)
                    {
                        Zielverzeichnisroot = DPfad.Kunde;
                        AlterPfad = DPfad.Kunde + AlteID;
                        NeuerPfad = DPfad.Kunde + NeueID;
                    }
                    else
                    {
                        Zielverzeichnisroot = DPfad.Lieferanten;
                        AlterPfad = DPfad.Lieferanten + AlteID;
                        NeuerPfad = DPfad.Lieferanten + NeueID;
                    };
                    Zielverzeichnissearch = "kundendokumente";
                    break;

                case "leiharbeiterdokumente":
                    Zielverzeichnisroot = DPfad.Leihpersonal;
                    AlterPfad = DPfad.Leihpersonal + AlteID;
                    NeuerPfad = DPfad.Leihpersonal + NeueID;
                    Zielverzeichnissearch = "leiharbeiterdokumente";
                    break;

                case "personaldokumente":
                    Zielverzeichnisroot = DPfad.Personal;
                    AlterPfad = DPfad.Personal + AlteID;
                    NeuerPfad = DPfad.Personal + NeueID;
                    Zielverzeichnissearch = "personaldokumente";
                    break;
            };

            // Dokumente im Zielverzeichnis befinden?
            if (System.IO.Directory.Exists(AlterPfad))
            {
                // Überhangsvariablen
                DirectoryInfo Quelle         = new DirectoryInfo(AlterPfad);
                DirectoryInfo[] Ordnerofel   = Quelle.GetDirectories();

                // Es gibt Dokumente im Hauptverzeichnis?
                string Dokcount = User.Current.Datenbankverbindung.gettext("SELECT COUNT(*) FROM " + Dokumenttabelle + " WHERE dokumentenid =" + AlteID.ToString());
                // The dialog is shown only if the old folder has subfolders or the table has rows
                // for AlteID.
                if ((Ordnerofel.Length > 0) || (Dokcount != null && Dokcount != "0"))
                {
                    using (DocKopierDialog DokKopierDlg = new DocKopierDialog())
                    {
                        if (DokKopierDlg.ShowDialog(FenvitoBaseForm4.MainWindow) == DialogResult.OK)
                        {
                            // Dokumente sollen kopiert werden DateienuVerzKop oder VerzKop.
                            if ((DokKopierDlg.DateienVerzeichnisseKopieren) || (DokKopierDlg.VerzeichnisseKopieren))
                            {
                                // Ziel-ZDT vorbereiten
                                FenvitoDataTable ZDT = new FenvitoDataTable(User.Current.Datenbankverbindung, Zielverzeichnissearch, "SELECT * FROM " + Zielverzeichnissearch + " WHERE aZielVerzeichnis='" + DbTools.Escape(NeueID.ToString().Replace("\\", "/")) + "' AND DokumenteNID=" + NeueID.ToString(), null, new string[] { "ID" });
                                // Dokukopierrekursion
                                DocKopierfunktionausführen(Zielverzeichnisroot, AlterPfad, NeuerPfad, DokKopierDlg.DateienVerzeichnisseKopieren, ZDT, NeueID, AlteID, NeuerPfad, Zielverzeichnissearch);
                            }
                        }
                    }
                }
            }
        }

        public static bool KillDid(int DocID, string TableName, string Pfad, bool Verbose)
        {
            //Dokumententable-Eintraege löschen
            try
            {
                // Rows are deleted first; on a database error the disk is not touched and false is
                // returned.
                User.Current.Datenbankverbindung.nonquery("DELETE FROM " + TableName + " WHERE DokumentenID = " + DocID.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(FenvitoBaseForm4.MainWindow, Sprachtools.Translate("Zugriff auf Datenbank fehlgeschlagen! Grund: {0}", ex.Message));
                return false;
            };
            //Verzeichnis löschen
            if (Pfad == "" || Pfad == "\\" || !(Directory.Exists(Pfad)))
            {
                if (Verbose)
                {
                    FenvitoEvents.Notification(Sprachtools.Translate("Die zugehörigen Dokumente konnten nicht gelöscht werden, da der Serverpfad nicht verfügbar ist!"));
                };
            }
            else
            {
                // The folder deletion's result is not checked, and ValidatePath may throw for a
                // relative path.
                KillDirectory(Pfad);
            }

            return true;
        }

        //löscht ein Verzeichnis + alles drumherum
        public static bool KillDirectory(string Pfad)
        {
            // ValidatePath throws before the existence check; a missing folder gives false.
            ValidatePath(Pfad);
            if (!Directory.Exists(Pfad))
            {
                return false;
            }

            try
            {
                // Subfolders are deleted one by one before the recursive Delete of the folder
                // itself.
                foreach (string Dir in Directory.GetDirectories(Pfad))
                {
                    KillDirectory(Dir);
                }
                Directory.Delete(Pfad, true);
            }
            catch (Exception e)
            {
                FenvitoEvents.Notification(e);
                return false;
            }

            return true;
        }

        //löscht eine Datei auf dem Server
        public static bool KillFile(string Pfad, bool notification = true)
        {
            // A path that fails ValidatePath throws; errors from File.Delete reach the caller.
            ValidatePath(Pfad);
            if (File.Exists(Pfad))
            {
                File.Delete(Pfad);
                return true;
            }
            // A missing file gives false, with a notification only when asked for.
            if (notification == true)
            {
                FenvitoEvents.Notification(Sprachtools.Translate("Die zu löschende Datei existiert nicht mehr."));
            }
            return false;
        }

        /// <summary>
        ///  Verhindert Unfälle wie File.Delete('\\') und ähnliches.
        /// </summary>
        /// <param name="Path"></param>
        private static void ValidatePath(string Path)
        {
            // Rejects null, relative paths and paths made only of slashes: "\\" is rooted, but
            // trimming "\" and "/" leaves "", so it is refused.
            if (Path == null || !System.IO.Path.IsPathRooted(Path) || Path.Trim(new [] { '\\', '/' }) == "")
            {
                throw new ArgumentException(Sprachtools.Translate("Es muss ein absoluter Pfad angegeben werden, um Unfälle wie Delete('\\') zu vermeiden!"));
            }
        }
        
    };

    /// <summary>
    /// Caches one small icon per file extension so a ListView can use image indexes.
    /// </summary>
    internal sealed class FileIcons
    {
        /// <summary>
        /// Contains only the icons added through GetIconIndex, in the order they were first asked
        /// for.
        /// </summary>
        public ImageList SmallImageList
        {
            get { return _smallImageList; }
        }

        public int GetIconIndex(string PFileExtension)
        {
            int LIndex;
            // Keys use the dictionary's default comparer, so ".PDF" and ".pdf" get separate
            // entries.
            if (_iconIndex.ContainsKey(PFileExtension))
            {
                LIndex = _iconIndex[PFileExtension];
            }
            else
            {
                //let's add it:
                //Our IconReader -Type will do the magic
                Icon LNewIcon = IconReader.Instance.GetSmallFileTypeIcon(PFileExtension);
                // The new index is the list's count before the add, so dictionary values always
                // match positions in the ImageList.
                LIndex = _smallImageList.Images.Count;
                _iconIndex.Add(PFileExtension, LIndex);
                _smallImageList.Images.Add(LNewIcon);
            }
            return LIndex;
        }

        // Dateiendungen nach Icon-Index, für schnellen Index-Zugriff
        private Dictionary<string, int> _iconIndex = new Dictionary<string, int>();


        private ImageList _smallImageList = new ImageList();
    }
}
