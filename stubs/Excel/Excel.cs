// Stand-in for Microsoft Excel (the COM server Excel.Application) and the interop types that
// src/Microsoft/Office/Interop/Excel/_Worksheet.cs does not hold. No Excel runs here: the workbooks
// and sheets live in memory, with their names, order, protection and frozen panes; Open needs the file
// to exist but reads no cells, and SaveAs only takes the name and format. The SpreadsheetML export
// (ExcelExportXml.DatenexportExcelXML) needs no Excel and writes real files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlPlatform
	{
		xlMacintosh = 1,
		xlWindows = 2,
		xlMSDOS = 3
	}

	public enum XlFileFormat
	{
		xlWorkbookNormal = -4143,
		xlOpenXMLWorkbook = 51
	}

	public enum XlSaveAsAccessMode
	{
		xlNoChange = 1,
		xlShared = 2,
		xlExclusive = 3
	}

	[ComImport]
	[Guid("000208D5-0000-0000-C000-000000000046")]
	[CoClass(typeof(ApplicationClass))]
	public interface Application
	{
		bool DisplayAlerts { get; set; }
		Workbooks Workbooks { get; }
		Window ActiveWindow { get; }
		void Quit();
	}

	[ComImport]
	[Guid("000208DB-0000-0000-C000-000000000046")]
	public interface Workbooks : IEnumerable
	{
		Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
		Workbook Add(object Template);
	}

	[ComImport]
	[Guid("000208DA-0000-0000-C000-000000000046")]
	public interface Workbook
	{
		Sheets Sheets { get; }
		void Close(object SaveChanges);
		void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);
	}

	[ComImport]
	[Guid("000208D7-0000-0000-C000-000000000046")]
	public interface Sheets : IEnumerable
	{
		int Count { get; }
		object this[object Index] { get; }
		object Add(object Before, object After, object Count, object Type);
	}

	[ComImport]
	[Guid("000208D8-0000-0000-C000-000000000046")]
	public interface Worksheet : _Worksheet
	{
	}

	[ComImport]
	[Guid("00020893-0000-0000-C000-000000000046")]
	public interface Window
	{
		int SplitRow { get; set; }
		bool FreezePanes { get; set; }
	}

	[ComImport]
	[Guid("00020846-0000-0000-C000-000000000046")]
	public interface Range
	{
		int Count { get; }
		object Value2 { get; }
	}

	/// <summary>The used range of a sheet: the stand-in keeps no cells, so it is the empty cell A1, as in Excel.</summary>
	public class RangeClass : Range
	{
		public int Count => 1;
		public object Value2 => null;
	}

	public class ApplicationClass : Application, Workbooks, Window
	{
		internal readonly List<WorkbookClass> Books = new List<WorkbookClass>();
		internal WorksheetClass ActiveSheet;

		public bool DisplayAlerts { get; set; } = true;
		public Workbooks Workbooks => this;
		public Window ActiveWindow => this;

		public int SplitRow
		{
			get => ActiveSheet?.SplitRow ?? 0;
			set { if (ActiveSheet != null) ActiveSheet.SplitRow = value; }
		}

		public bool FreezePanes
		{
			get => ActiveSheet?.FreezePanes ?? false;
			set { if (ActiveSheet != null) ActiveSheet.FreezePanes = value; }
		}

		public void Quit() => Books.Clear();

		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			if (!File.Exists(Filename))
				throw new COMException("'" + Filename + "' could not be found.");
			WorkbookClass book = new WorkbookClass(this, Path.GetFileNameWithoutExtension(Filename)) { FullName = Filename, ReadOnly = ReadOnly is bool r && r };
			Books.Add(book);
			return book;
		}

		public Workbook Add(object Template)
		{
			WorkbookClass book = new WorkbookClass(this, "Sheet1");
			Books.Add(book);
			return book;
		}

		public IEnumerator GetEnumerator() => Books.GetEnumerator();
	}

	public class WorkbookClass : Workbook, Sheets
	{
		internal readonly ApplicationClass App;
		public readonly List<WorksheetClass> SheetList = new List<WorksheetClass>();
		public string FullName;
		public bool ReadOnly;
		public object FileFormat;

		internal WorkbookClass(ApplicationClass App, string FirstSheet)
		{
			this.App = App;
			SheetList.Add(App.ActiveSheet = new WorksheetClass(this, FirstSheet));
		}

		public Sheets Sheets => this;
		public int Count => SheetList.Count;
		/// <summary>
		/// A name that no sheet has gives null here, unlike Excel, which throws a COMException; a
		/// number counts from 1, as in Excel.
		/// </summary>
		public object this[object Index] => Index is string name ? SheetList.Find(s => s.Name == name) : (object)SheetList[Convert.ToInt32(Index) - 1];

		/// <summary>
		/// SaveChanges is ignored and nothing is saved, unlike Excel, which saves the workbook when
		/// it is true.
		/// </summary>
		public void Close(object SaveChanges) => App.Books.Remove(this);

		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
		{
			if (ReadOnly && (string)Filename == FullName)
				throw new COMException("The workbook is read-only.");
			FullName = (string)Filename;
			this.FileFormat = FileFormat;
		}

		/// <summary>A new sheet goes before the active one (or where Before/After says) and becomes the active sheet.</summary>
		public object Add(object Before, object After, object Count, object Type)
		{
			// Count and Type are ignored: one worksheet is always added, where Excel adds Count
			// sheets of the given type.
			int at = Before is WorksheetClass b ? SheetList.IndexOf(b)
				: After is WorksheetClass a ? SheetList.IndexOf(a) + 1
				: Math.Max(0, SheetList.IndexOf(App.ActiveSheet));
			int n = SheetList.Count + 1;
			while (SheetList.Exists(s => s.Name == "Sheet" + n))
				n++;
			WorksheetClass sheet = new WorksheetClass(this, "Sheet" + n);
			SheetList.Insert(at, sheet);
			App.ActiveSheet = sheet;
			return sheet;
		}

		public IEnumerator GetEnumerator() => SheetList.GetEnumerator();
	}

	public class WorksheetClass : Worksheet
	{
		private readonly WorkbookClass book;
		public int SplitRow;
		public bool FreezePanes;
		public bool ProtectContents;

		internal WorksheetClass(WorkbookClass Book, string Name)
		{
			book = Book;
			this.Name = Name;
		}

		public string Name { get; set; }
		public Application Application => book.App;
		public Range UsedRange => new RangeClass();

		public void Activate() => book.App.ActiveSheet = this;

		public void Delete()
		{
			if (book.SheetList.Count == 1)
				throw new COMException("A workbook must contain at least one visible worksheet.");
			book.SheetList.Remove(this);
			if (book.App.ActiveSheet == this)
				book.App.ActiveSheet = book.SheetList[0];
		}

		public void Protect(object Password, object DrawingObjects, object Contents, object Scenarios, object UserInterfaceOnly, object AllowFormattingCells, object AllowFormattingColumns, object AllowFormattingRows, object AllowInsertingColumns, object AllowInsertingRows, object AllowInsertingHyperlinks, object AllowDeletingColumns, object AllowDeletingRows, object AllowSorting, object AllowFiltering, object AllowUsingPivotTables)
		{
			// Only Contents is kept; the password and all other options are dropped, unlike Excel,
			// where a password set here is needed to unprotect the sheet.
			ProtectContents = !(Contents is bool c) || c;
		}
	}
}
