/*
 * Holds the file name, record id and table of one imported document. UpdateAndClose copies the
 * file's size and times into that record and clears aUser. The table name is read at construction,
 * so the update still has it after DocControl is cleared.
 */
using System;
using System.IO;
using System.Diagnostics;

using DatabaseLibrary;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary;

namespace WindowsControlLibrary.SpecialControls {
	/// <summary>
	/// Speicherung temporärer Daten beim File-Import
	/// </summary>
	internal class DocHolder {
		string filename;
		string tablename;
		DocControl c;
		int id;
		
		internal DocHolder(DocControl DocControl, string Filename, int DocID) {
			id = DocID;
			c = DocControl;
			filename = Filename==null ? "" : Filename;
			tablename = c.TableName;
		}

		internal string Filename { get { return filename; } }
		internal DocControl DocControl { 
			get { return c; }
			set { if(value == null) c = null; }
		}
		internal int ID { get { return id; } }

		internal void UpdateAndClose() {
			try {
				FileInfo fi = new FileInfo(filename);
		
				User.Current.Datenbankverbindung.UpdateValues(tablename, "ID=" + id, 
					new Parameter("fpGroesse", fi.Length),
					new Parameter("dateErstellt", new
					FenvitoDate(fi.CreationTime)), 
					new Parameter("dateGeaendert", new FenvitoDate(fi.LastWriteTime)), 
					new Parameter("aUser", System.DBNull.Value));
			}
			catch(Exception ex) {
				// Any failure, such as a missing file or a failed update, is only traced, and the
				// caller is not told.
				Trace.WriteLine(ex.Message);
			}
		}
	
	}
}
