using System;
using System.Data;
using Microsoft.Office.Interop.Excel;
using WindowsControlLibrary.Base;

namespace WindowsControlLibrary.Export.Excel
{
	/// <summary>
	/// Die Excelconnection managed die Verbindung zum Excel-Objekt
	/// </summary>
	public class ExcelConnection
	{
		private Application myApp;
		private Workbook myWorkBook;
		private Worksheet mySheet;
		private Microsoft.Office.Interop.Excel.Range myRange;
		#region Konstruktor
		/// <summary>
		/// öffnet eine neue Arbeitsmappe
		/// </summary>
		[Obsolete("Benutze die Konstruktoren mit dem schreibgeschützt-Bool")]
		public ExcelConnection()
		{
			// Every instance starts its own Excel process; DisplayAlerts off keeps Excel from
			// showing dialogs such as overwrite prompts during SaveAs.
			myApp = new Application();
			myApp.DisplayAlerts = false;
		}
		/// <summary>
		/// liest die datei aus
		/// </summary>
		/// <param name="pfad">Dateipfad</param>
		public ExcelConnection(string pfad, bool schreibgeschützt) : this()
		{
			// The third argument opens the file read-only when schreibgeschützt is true.
			myWorkBook = myApp.Workbooks.Open(pfad, 0, schreibgeschützt, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
		}
		#endregion
		/// <summary>
		/// Schließt die Excel-Connection
		/// </summary>
		public void Close()
		{
			// Closes without saving, so any unsaved changes are discarded; call SaveWorkBook
			// first.
			myWorkBook.Close(false);
			myApp.Quit();
			if (this.myRange != null)
			{
				this.NAR(this.myRange);
			}
			if (this.mySheet != null)
			{
				this.NAR(this.mySheet);
			}
			// COM references are released from inner to outer objects, then GC.Collect lets the
			// runtime wrappers go so the Excel process can exit.
			this.NAR(this.myWorkBook);
			this.NAR(this.myApp);
			GC.Collect();
		}
		/// <summary>
		/// Gibt übergebenes Objekt mittel ReleaseComObject vom Server frei
		/// </summary>
		/// <param name="o">Objekt, welches freigegeben wird</param>
		private void NAR(object o) 
		{ try { 	System.Runtime.InteropServices.Marshal.ReleaseComObject(o); } 
		  catch {} finally { o = null; }
		}
		#region Work with Worksheet:
		/// <summary>
		/// Liefert die Namen aller Worksheets zurück
		/// </summary>
		/// <returns>Worksheet-Namen</returns>
		public string[] GetSheetNames()
		{
			try
			{
				// The array is sized from Sheets.Count, but the loop below casts each entry to
				// Worksheet, so a chart sheet in the workbook would throw and lead to the error
				// box.
				Int32 I = myWorkBook.Sheets.Count;
				string[] ss = new string[I];
				I = 0;
				foreach (Microsoft.Office.Interop.Excel.Worksheet s in myWorkBook.Sheets)
				{
					ss[I] = s.Name;
					I ++;
				}
				return ss;
			}
			catch(Exception Ex)
			{
				System.Windows.Forms.MessageBox.Show(FenvitoBaseForm4.MainWindow, Ex.Message, "Error while reading Excel sheet", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return null;
			}
		}
		/// <summary>
		/// Legt über Sheetnamen das aktuelle Worksheet fest
		/// </summary>
		/// <param name="sheetname">Name des Worksheets</param>
		public void SetAktSheet(string sheetname)
		{
			// If no sheet has the given name, mySheet keeps its previous value and no error is
			// shown.
			try
			{
				foreach (Microsoft.Office.Interop.Excel.Worksheet W in myWorkBook.Sheets)
				{
					if (W.Name == sheetname)
					{
						mySheet = W;
						break;
					}
				}
			}
			catch(Exception Ex)
			{
				System.Windows.Forms.MessageBox.Show(FenvitoBaseForm4.MainWindow, Ex.Message, "Error while setting the actual sheet", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		#endregion
		#region hinzufügen
		/// <summary>
		/// Neues WorkBook hinzufügen
		/// </summary>
		public 	Microsoft.Office.Interop.Excel.Workbook AddWorkBook(object template)
		{
			return myWorkBook = myApp.Workbooks.Add(template);
		}
		/// <summary>
		/// Neues worksheet hinzufügen
		/// </summary>
		public Microsoft.Office.Interop.Excel.Worksheet AddWorkSheet()
		{
			if (myWorkBook == null)
			{
				AddWorkBook(System.Reflection.Missing.Value);
			}
			// Sheets.Add with all arguments missing inserts the new sheet before the active one,
			// and the new sheet becomes the current sheet.
			this.mySheet = (Microsoft.Office.Interop.Excel.Worksheet)myWorkBook.Sheets.Add(System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
			return this.mySheet;
		}
		#endregion
		#region sonstiges
		/// <summary>
		/// Speichert Workbook unter Filename
		/// </summary>
		public void SaveWorkBook(string filename, int filterindex)
		{
			if (myWorkBook == null)
			{
				AddWorkBook(System.Reflection.Missing.Value);
			}
			// filterindex 1 saves as .xlsx (xlOpenXMLWorkbook); any other value saves in the older
			// xls format (xlWorkbookNormal).
			myWorkBook.SaveAs(filename, (filterindex == 1 ? XlFileFormat.xlOpenXMLWorkbook: XlFileFormat.xlWorkbookNormal), System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, XlSaveAsAccessMode.xlExclusive, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing); 
		}
		/// <summary>
		/// löscht leere Sheets im Workbook, ab 3 Sheets ist erste leer
		/// </summary>
		public void LeereSheetsEntfernen()
		{
			if (myWorkBook == null)
			{
				AddWorkBook(System.Reflection.Missing.Value);
			}
			// At most three empty sheets are deleted per call, always from the end, stopping at the
			// first sheet with content, and at least one sheet is always kept.
			Int32 sicherheit = 3;
			while (myWorkBook.Sheets.Count > 1)
			{
				Microsoft.Office.Interop.Excel.Worksheet letztes = (Microsoft.Office.Interop.Excel.Worksheet)myWorkBook.Sheets[myWorkBook.Sheets.Count];
				if (letztes.UsedRange.Count > 1 || letztes.UsedRange.Value2 != null) { break; }
				letztes.Delete();
				sicherheit --;
				if (sicherheit==0) { break; }
			}
		}
		public void SheetsSchützen()
		{
			if (myWorkBook.Sheets.Count == 0)
			{
				return;
			}
			foreach (Microsoft.Office.Interop.Excel.Worksheet W in myWorkBook.Sheets)
			{
				// Protects every sheet without a password; the boolean flags choose what stays
				// allowed on the protected sheet.
				W.Protect(null,false,true,true,false,false,true,false,false,false,false,false,false,false,false,false);
			}
		}
		/// <summary>
		/// Friert die Überschriften (1. Zeile) in allen Arbeitsblättern im Workbook ein
		/// </summary>
		public void SheetsObersteZeileEinfrieren()
		{
			if (myWorkBook.Sheets.Count == 0)
			{
				return;
			}
			foreach (Microsoft.Office.Interop.Excel.Worksheet W in myWorkBook.Sheets)
			{
				// SplitRow and FreezePanes act on the active window, so each sheet must be
				// activated first.
				W.Activate();
				W.Application.ActiveWindow.SplitRow = 1;
				W.Application.ActiveWindow.FreezePanes = true;
			}
			// Activates the first sheet again so the workbook opens on it.
			foreach (Microsoft.Office.Interop.Excel.Worksheet W in myWorkBook.Sheets)
			{
				W.Activate();
				break;
			}
		}
		#endregion
		#region get/set
		public ConnectionState State
		{
			get
			{
				// Open only means an Excel application object exists; Close does not set myApp to
				// null, so this still reports Open after Close.
				return myApp != null ? ConnectionState.Open : ConnectionState.Closed;
			}
		}
		public Worksheet MySheet
		{
			get { return mySheet; }
		}
		public string SheetName
		{
			get 
			{ 
				// Throws a NullReferenceException if no current sheet has been set or added.
				return mySheet.Name; 
			}
		}
		public Microsoft.Office.Interop.Excel.Range MyRange
		{
			get { return myRange; }
			set { myRange = value; }
		}
		#endregion
	}
}
