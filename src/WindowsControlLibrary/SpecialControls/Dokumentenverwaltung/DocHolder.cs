/*
 * Represents one open document file linked to a database row through its ID. The table name is
 * copied from the DocControl at construction, so UpdateAndClose can still run after the control
 * reference is cleared. UpdateAndClose reads the file's size and timestamps from disk, writes them
 * to that row, and clears the aUser lock column. Any failure is only traced.
 */
using DatabaseLibrary;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    // Ein DocHolder ist eine Datei, die aus irgendwelchen Gründen geöffnet ist
    internal class DocHolder
    {
        private DocControl c;
        private string tablename;

        internal DocHolder(DocControl DocControl, string Filename, int DocID)
        {
            ID = DocID;
            c = DocControl;
            // A null name becomes "", and FileInfo then throws on it in UpdateAndClose, where the
            // exception is only traced.
            this.Filename = (Filename == null ? "" : Filename);
            tablename = c.TableName;
        }

        internal DocControl DocControl
        {
            get { return c; }
            set
            {
                // Only null is accepted; assigning any other control is silently ignored.
                if (value == null)
                {
                    c = null;
                }
            }
        }

        internal int ID { get; set; }

        internal string Filename { get; set; }

        internal void UpdateAndClose()
        {
            try
            {
                System.IO.FileInfo datei = new FileInfo(Filename);

                // The filter is built as text from the ID; for example, an ID of 42 gives "ID=42".
                User.Current.Datenbankverbindung.UpdateValues(tablename, "ID="+ID.ToString(),
                    new Parameter("fpGroesse", datei.Length), // Dateigröße
                    new Parameter("dateErstellt", new FenvitoDate(datei.CreationTime)), // DateiErstelltAm
                    new Parameter("dateGeaendert",new  FenvitoDate(datei.LastWriteTime)), // DateiGeaendertAm
                    new Parameter("aUser",DBNull.Value) // Locking-User löschen
                );
            }
            catch (Exception ee)
            {
                // After a failure the row keeps its old size, dates and lock user.
                Trace.WriteLine(ee.Message);
            }
        }
    }
}
