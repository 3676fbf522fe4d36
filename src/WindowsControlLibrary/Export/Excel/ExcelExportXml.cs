/*
 * Exports ADO.NET tables to Excel in two independent ways. ArbeitsblattFüllen first calls
 * SchreibeDataTableInExcelDatei, which drives Excel through late-bound COM to create a workbook
 * whose sheet is named after the table and holds only the column names. It then reopens that file
 * through the ACE OLE DB provider and inserts every row with a parameterized INSERT.
 * DatenexportExcelXML instead writes a SpreadsheetML XML document directly with an XmlTextWriter:
 * a fixed block of 29 styles first, then one worksheet per DataTable. The style ID strings built
 * by the *StyleErstellen writers must match those GetStyleID returns for each cell, based on value
 * type, row parity and the protection flag.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace WindowsControlLibrary.Export.Excel
{
    /// <summary>
    /// Static-only helper class: every member is static.
    /// </summary>
    public class ExcelExportXml
    {

        /// <summary>
        /// Style ID used by the header row of every worksheet and defined by HeaderStyleErstellen.
        /// </summary>
        private const string HeaderStyle = "HeaderStyle";
        /// <summary>
        /// Each ID below is written once in the Styles block by its matching writer and chosen per
        /// cell by GetStyleID, so renaming one requires both places to agree.
        /// </summary>
        private const string DefaultProtectedOddStyle = "DefaultProtectedOdd";
        private const string DefaultUnprotectedOddStyle = "DefaultUnprotectedOdd";
        private const string DefaultProtectedEvenStyle = "DefaultProtectedEven";
        private const string DefaultUnprotectedEvenStyle = "DefaultUnprotectedEven";
        private const string IntegerProtectedOddStyle = "IntegerProtectedOdd";
        private const string IntegerUnprotectedOddStyle = "IntegerUnprotectedOdd";
        private const string IntegerProtectedEvenStyle = "IntegerProtectedEven";
        private const string IntegerUnprotectedEvenStyle = "IntegerUnprotectedEven";
        private const string DecimalProtectedOddStyle = "DecimalProtectedOdd";
        private const string DecimalUnprotectedOddStyle = "DecimalUnprotectedOdd";
        private const string DecimalProtectedEvenStyle = "DecimalProtectedEven";
        private const string DecimalUnprotectedEvenStyle = "DecimalUnprotectedEven";
        private const string BooleanProtectedOddStyle = "BooleanProtectedOdd";
        private const string BooleanUnprotectedOddStyle = "BooleanUnprotectedOdd";
        private const string BooleanProtectedEvenStyle = "BooleanProtectedEven";
        private const string BooleanUnprotectedEvenStyle = "BooleanUnprotectedEven";
        /// <summary>
        /// The date and time suffixes carry no type prefix: "DateTime", "ShortDate" or "LongTime"
        /// is prepended both when the style is defined and when it is looked up. For example,
        /// "ShortDate" + "ProtectedOdd" gives "ShortDateProtectedOdd".
        /// </summary>
        private const string DateTimeProtectedOddStyle = "ProtectedOdd";
        private const string DateTimeUnprotectedOddStyle = "UnprotectedOdd";
        private const string DateTimeProtectedEvenStyle = "ProtectedEven";
        private const string DateTimeUnprotectedEvenStyle = "UnprotectedEven";

        /// <summary>
        /// Blocks instantiation.
        /// </summary>
        private ExcelExportXml() { }

        /// <summary>
        /// Creates an Excel file that contains one sheet named after dt.TableName, with the column
        /// names in row 1 and no data. It starts an Excel instance from its ProgID and reaches
        /// every object (Workbooks, Workbook, Sheets, Sheet, Cells) through reflection
        /// InvokeMember, so no interop assembly is referenced. It saves the workbook to filename
        /// and quits Excel. ArbeitsblattFüllen relies on the sheet name and the header row this
        /// method produces. The COM steps up to the sheet rename run before the try block, so
        /// failures there are not handled by its catch.
        /// </summary>
        public static void SchreibeDataTableInExcelDatei(DataTable dt, string filename)
        {
            // Resolves the registered COM class for Excel. This needs Excel installed on the
            // machine.
            Type xlapptype = Type.GetTypeFromProgID("Excel.Application");
            object xlapp = Activator.CreateInstance(xlapptype);

            // Reads the Workbooks collection property. IgnoreCase and OptionalParamBinding let the
            // late-bound call match the COM member without supplying optional arguments.
            object books = xlapp.GetType().InvokeMember("Workbooks",
                System.Reflection.BindingFlags.GetProperty
                | System.Reflection.BindingFlags.IgnoreCase |
                System.Reflection.BindingFlags.OptionalParamBinding,
                null, xlapp, new object[] { });
            // Workbooks.Add with no argument creates a new workbook from Excel's default template
            // instead of a custom template.
            object book = books.GetType().InvokeMember("Add",
                System.Reflection.BindingFlags.InvokeMethod |
                System.Reflection.BindingFlags.OptionalParamBinding,
                null, books, new object[] { /* optional: Path to template */});
            // Gets the Sheets collection of the new workbook.
            object sheets = book.GetType().InvokeMember("Sheets",
                System.Reflection.BindingFlags.GetProperty |
                System.Reflection.BindingFlags.IgnoreCase |
                System.Reflection.BindingFlags.OptionalParamBinding,
                null, book, new object[] { });
            // Sheets.Add inserts an additional sheet. Any sheets the template already created stay
            // in the workbook.
            object sheet = sheets.GetType().InvokeMember("Add",
                System.Reflection.BindingFlags.InvokeMethod |
                System.Reflection.BindingFlags.OptionalParamBinding,
                null, sheets, new object[] {});
            // The sheet name must equal dt.TableName, because ArbeitsblattFüllen later addresses
            // it as [TableName$] in its INSERT statement.
            sheet.GetType().InvokeMember("Name", System.Reflection.BindingFlags.SetProperty, null, sheet, new object[] { dt.TableName });
            try
            {
                // Excel cell addressing is 1-based, so the counter is incremented before use. The
                // third column, for example, lands in Cells(1, 3).
                int colIndex = 0;
                foreach (DataColumn dc in dt.Columns)
                {
                    colIndex++;
                    // Fetches the single cell at row 1 and the current column through the
                    // late-bound Cells property.
                    object cel = sheet.GetType().InvokeMember("Cells", System.Reflection.BindingFlags.GetProperty |
                    System.Reflection.BindingFlags.OptionalParamBinding, null, sheet, new object[] { 1, colIndex });
                    // Writes the column name as the cell value. These header texts become the
                    // column names the OLE DB provider matches later.
                    cel.GetType().InvokeMember("Value", System.Reflection.BindingFlags.SetProperty |
                     System.Reflection.BindingFlags.OptionalParamBinding, null, cel, new object[] { dc.ColumnName });
                }
                // Only the file name is passed. Every other SaveAs parameter is left to Excel's
                // defaults through OptionalParamBinding.
                book.GetType().InvokeMember("SaveAs", System.Reflection.BindingFlags.InvokeMethod |
                System.Reflection.BindingFlags.OptionalParamBinding, null, book, new object[] { filename});
                // Releases the COM references from the innermost object outward, before Excel is
                // told to quit.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sheet);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sheets);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(book);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(books);
                // Closes the Excel process after the file has been written.
                xlapp.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, xlapp, new object[] { });

            }
            catch (Exception e)
            {
                // The failure path repeats the same release and Quit sequence, so that a failed
                // header write or save still shuts Excel down.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sheet);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sheets);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(book);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(books);
                xlapp.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, xlapp, new object[] { });
                // Rethrows as ApplicationException. The new exception carries only the original
                // message text.
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Connection string bilden
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static string ConnectionStringBilden(string filename)
        {
            // Builds an ACE OLE DB connection string that opens the file as an Excel 12.0 data
            // source. The file name is inserted as-is. No HDR option is set, so the provider's
            // default treats the first row as column names, which is the header row written by
            // SchreibeDataTableInExcelDatei.
            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filename + ";" + "Extended Properties=\"Excel 12.0\"";
        }

        /// <summary>
        /// Daten von einer oleDB-DataTable in einer Excel-Arbeitsmappe ablegen 
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="filename">Dateiname</param>
        public static bool ArbeitsblattFüllen(DataTable dt, string filename)
        {
            // Returns true once every row is inserted. Any failure surfaces as an
            // ApplicationException, never as false.
            string connectionString;

            // The workbook must exist, with the sheet and header row, before the OLE DB connection
            // can open it and insert into the named columns.
            try
            {
                // ----------------------------------------------------------
                // 1. Excel Datei erstellen
                SchreibeDataTableInExcelDatei(dt, filename);
                
                // Points the connection string at the file SchreibeDataTableInExcelDatei has just
                // saved.
                connectionString = ConnectionStringBilden(filename);

                // Opens the OLE DB connection on the newly created workbook. It stays open for all
                // row inserts below.
                OleDbConnection con = new OleDbConnection(connectionString);
                con.Open();

                // Schleife zum Erstellen der Insert-Anweisung
                StringBuilder strB1 = new StringBuilder(") VALUES (");
                // Builds the statement once for all rows. For a table "T" with columns A and B the
                // result is "INSERT INTO  [T$] ([A],[B]) VALUES (?,?)". The "$" suffix addresses
                // the worksheet of that name.
                int columnCount = dt.Columns.Count;
                // Table and column names are bracketed, so names with spaces still work. Names
                // containing "]" are not escaped.
                StringBuilder strB = new StringBuilder("INSERT INTO  [" + dt.TableName + "$] (");
                // Appends one bracketed column name and one "?" placeholder per column, in
                // dt.Columns order.
                for (int i = 0; i < columnCount; i++)
                {
                    strB.Append("[" + dt.Columns[i].ColumnName + "]");
                    strB1.Append("?");
                    // The separator is skipped after the last column. A single column therefore
                    // yields "([A]) VALUES (?)".
                    if (i < columnCount - 1)
                    {
                        strB.Append(",");
                        strB1.Append(",");
                    }
                }
                // Joins the column list, the VALUES clause and the closing parenthesis into one
                // statement.
                strB.Append(strB1.ToString()); strB.Append(")");
                string insertCmd = strB.ToString();

                // Schleife zum Einlesen der Tabellenzeilen
                foreach (DataRow row in dt.Rows)
                {
                    // A new command is created per row, so each row starts with an empty parameter
                    // list.
                    OleDbCommand cmd = new OleDbCommand(insertCmd, con);
                    // OLE DB "?" placeholders are bound by position. Parameters must therefore be
                    // added in the same column order used to build the statement; their names play
                    // no part in matching.
                    foreach (DataColumn col in dt.Columns)
                    {
                        // Passes the raw cell value, including DBNull.Value for empty cells, and
                        // lets the provider infer the parameter type.
                        cmd.Parameters.Add(new OleDbParameter((col.ColumnName), row[col]));
                    }
                    // One round trip per row: a table with 500 rows issues 500 inserts.
                    cmd.ExecuteNonQuery();
                }

                // Closes the connection after the last row has been inserted.
                con.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Wraps any failure from the COM step or the inserts, keeping only the message.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Writes the whole DataSet as one SpreadsheetML workbook file. Each DataTable becomes a
        /// worksheet with a styled header row, alternately shaded data rows and a frozen top area.
        /// Protected sets the worksheet's ss:Protected flag. It also selects the protected variant
        /// of every data cell style. The header style is always written unprotected.
        /// </summary>
        public static void DatenexportExcelXML(DataSet ds, string filename, bool Protected)
        {
            // The writer targets the file path directly with UTF-8 encoding, and indentation makes
            // the output readable.
            XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;

            writer.WriteStartDocument();
            // The mso-application processing instruction marks the XML as an Excel spreadsheet, so
            // the file is opened by Excel rather than as plain XML.
            writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
            // Makes the spreadsheet namespace the default, so later elements written without a
            // namespace (Styles, Worksheet, Table, Row, Cell, Data) belong to it.
            writer.WriteStartElement("Workbook", "urn:schemas-microsoft-com:office:spreadsheet");
            {
                // Declares the o, x, ss and html prefixes on the root. Later WriteAttributeString
                // calls that pass a prefix with a null namespace resolve against these
                // declarations.
                writer.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
                writer.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
                writer.WriteAttributeString("xmlns", "ss", null, "urn:schemas-microsoft-com:office:spreadsheet");
                writer.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");

                // Document metadata in the office namespace. Author and LastAuthor both take the
                // current Windows user name.
                writer.WriteStartElement("DocumentProperties", "urn:schemas-microsoft-com:office:office");
                {
                    writer.WriteElementString("Author", Environment.UserName);
                    writer.WriteElementString("LastAuthor", Environment.UserName);
                    writer.WriteElementString("Created", DateTime.Now.ToString("u") + "Z");
                    writer.WriteElementString("Company", "Unknown");
                    writer.WriteElementString("Version", "11.8122");
                }
                writer.WriteEndElement();

                // Fixed workbook window geometry and workbook-level protection switches,
                // independent of the Protected parameter.
                writer.WriteStartElement("ExcelWorkbook", "urn:schemas-microsoft-com:office:excel");
                {
                    writer.WriteElementString("WindowHeight", "13170");
                    writer.WriteElementString("WindowWidth", "17580");
                    writer.WriteElementString("WindowTopX", "120");
                    writer.WriteElementString("WindowTopY", "60");
                    writer.WriteElementString("ProtectStructure", "False");
                    writer.WriteElementString("ProtectWindows", "False");
                }
                writer.WriteEndElement();

                // Defines every style ID a cell can reference: one header style plus four variants
                // (odd/even, protected/unprotected) for each of seven kinds, 29 in total. The
                // writers take (odd, Protected) in that order, so for example (true, false)
                // produces the unprotected odd variant.
                writer.WriteStartElement("Styles");
                {
                    // Called with false, so the header style's protection is "0" regardless of the
                    // Protected argument.
                    HeaderStyleErstellen(writer, false);
                    DefaultStyleErstellen(writer, true, true);
                    DefaultStyleErstellen(writer, true, false);
                    DefaultStyleErstellen(writer, false, true);
                    DefaultStyleErstellen(writer, false, false);
                    IntegerStyleErstellen(writer, true, true);
                    IntegerStyleErstellen(writer, true, false);
                    IntegerStyleErstellen(writer, false, true);
                    IntegerStyleErstellen(writer, false, false);
                    DecimalStyleErstellen(writer, true, true);
                    DecimalStyleErstellen(writer, true, false);
                    DecimalStyleErstellen(writer, false, true);
                    DecimalStyleErstellen(writer, false, false);
                    BooleanStyleErstellen(writer, true, true);
                    BooleanStyleErstellen(writer, true, false);
                    BooleanStyleErstellen(writer, false, true);
                    BooleanStyleErstellen(writer, false, false);
                    // The three date and time families share one writer. Each differs only in its
                    // ID prefix and number format.
                    DateTimeStyleErstellen(writer, true, true);
                    DateTimeStyleErstellen(writer, true, false);
                    DateTimeStyleErstellen(writer, false, true);
                    DateTimeStyleErstellen(writer, false, false);
                    ShortDateStyleErstellen(writer, true, true);
                    ShortDateStyleErstellen(writer, true, false);
                    ShortDateStyleErstellen(writer, false, true);
                    ShortDateStyleErstellen(writer, false, false);
                    LongTimeStyleErstellen(writer, true, true);
                    LongTimeStyleErstellen(writer, true, false);
                    LongTimeStyleErstellen(writer, false, true);
                    LongTimeStyleErstellen(writer, false, false);
                }
                writer.WriteEndElement();

                // Each table in the DataSet becomes one worksheet, in the order of ds.Tables.
                foreach (DataTable dt in ds.Tables)
                {
                    string tableName = dt.TableName;
                    writer.WriteStartElement("Worksheet");
                    {
                        // The worksheet tab is named after the DataTable. Tables sharing a name
                        // produce worksheets with the same name.
                        writer.WriteAttributeString("ss", "Name", null, tableName);
                        // Worksheet protection follows the Protected argument.
                        writer.WriteAttributeString("ss", "Protected", null, Protected ? "1" : "0");

                        writer.WriteStartElement("Table");
                        {
                            // The declared extents must cover what is written below: one cell per
                            // column, and the data rows plus one header row. Ten data rows, for
                            // example, give an ExpandedRowCount of 11.
                            writer.WriteAttributeString("ss", "ExpandedColumnCount", null, dt.Columns.Count.ToString());
                            writer.WriteAttributeString("ss", "ExpandedRowCount", null, (dt.Rows.Count + 1).ToString());

                            writer.WriteAttributeString("x", "FullColumns", null, "1");
                            writer.WriteAttributeString("x", "FullRows", null, "1");
                            writer.WriteAttributeString("ss", "DefaultColumnWidth", null, "60");

                            // One Column element per DataColumn, each set to auto-fit its width.
                            foreach (DataColumn dc in dt.Columns)
                            {
                                writer.WriteStartElement("Column");
                                writer.WriteAttributeString("ss", "AutoFitWidth", null, "1");
                                writer.WriteEndElement(); // Column
                            }

                            // Header row: every cell is a String holding the column name, styled
                            // by the row-level HeaderStyle.
                            writer.WriteStartElement("Row");
                            writer.WriteAttributeString("ss", "StyleID", null, HeaderStyle);
                            foreach (DataColumn dc in dt.Columns)
                            {
                                writer.WriteStartElement("Cell");
                                writer.WriteStartElement("Data");
                                writer.WriteAttributeString("ss", "Type", null, "String");
                                writer.WriteValue(dc.ColumnName);
                                writer.WriteEndElement(); // Data
                                writer.WriteEndElement(); // Cell
                            }
                            writer.WriteEndElement(); // Row

                            int rowIndex = 1; // 1-based, first row is header
                            foreach (DataRow dr in dt.Rows)
                            {
                                // Incremented before use, so the first data row is 2 and counts as
                                // even. Rows 2, 4, … take the Even styles (lighter grey) and rows
                                // 3, 5, … the Odd styles (darker grey).
                                rowIndex++;
                                int celIndex = 0; // 0-based, as we loop through column collection, our index starts at 0

                                writer.WriteStartElement("Row");
                                {
                                    // Walks the row's values by position. celIndex tracks the
                                    // matching DataColumn so its extended properties can be read.
                                    foreach (object obj in dr.ItemArray)
                                    {
                                        // Cell style protection always mirrors the worksheet's
                                        // Protected flag. There is no per-column setting.
                                        bool hidden = Protected;
                                        writer.WriteStartElement("Cell");
                                        {
                                            // Looks up "SubTyp" on the column's
                                            // ExtendedProperties. It is null when the column has
                                            // none, which sends DateTime values to the full
                                            // DateTime style.
                                            writer.WriteAttributeString("ss", "StyleID", null,
                                                GetStyleID(obj, rowIndex, hidden, dt.Columns[celIndex].ExtendedProperties["SubTyp"])
                                            );

                                            writer.WriteStartElement("Data");
                                            {
                                                // The Data type and the style come from separate
                                                // type tests that classify the same value types
                                                // alike. A cell's ss:Type therefore agrees with its
                                                // style.
                                                string excelDataType = GetDatentyp(obj);
                                                string specialValue = null;
                                                // Yields a preformatted string for DateTime,
                                                // TimeSpan, string and bool values, and null for
                                                // everything else.
                                                specialValue = SonderwertFormatieren(obj);
                                                // DBNull.Value and empty strings both produce an
                                                // empty ToString(). Such cells are written as an
                                                // empty String, whatever the column type, while
                                                // still using the style GetStyleID picked for the
                                                // value.
                                                if (!string.IsNullOrEmpty(obj.ToString()))
                                                {
                                                    writer.WriteAttributeString("ss", "Type", null,
                                                        excelDataType);
                                                    // Strings, booleans, dates and time spans always
                                                    // take this branch. Numeric values arrive with a
                                                    // null specialValue.
                                                    if (specialValue != null)
                                                    {
                                                        writer.WriteValue(specialValue);
                                                    }
                                                    else
                                                    {
                                                        // Numbers are written through XmlWriter's typed
                                                        // conversion, which uses culture-independent XML
                                                        // formatting (a decimal 1.5 becomes "1.5"), as
                                                        // SpreadsheetML Number cells expect.
                                                        writer.WriteValue(obj);
                                                    }
                                                }
                                                else
                                                {
                                                    // An empty cell is written as a String with no text,
                                                    // so a null in a numeric column does not produce an
                                                    // invalid Number cell.
                                                    writer.WriteAttributeString("ss", "Type", null,
                                                    "String");
                                                    writer.WriteValue("");
                                                }
                                            }
                                            writer.WriteEndElement(); // Data
                                        }
                                        writer.WriteEndElement(); // Cell

                                        celIndex++;
                                    }
                                }
                                writer.WriteEndElement(); // Row
                            }
                        }
                        writer.WriteEndElement(); // Table

                        // Per-sheet options in the excel namespace: fixed page header, footer and
                        // margin values, followed by the frozen-pane settings.
                        writer.WriteStartElement("WorksheetOptions", "urn:schemas-microsoft-com:office:excel");
                        {
                            writer.WriteStartElement("PageSetup");
                            {
                                writer.WriteStartElement("Header");
                                {
                                    writer.WriteAttributeString("x", "Margin", null, "0.4921259845");
                                }
                                writer.WriteEndElement(); // Header
                                writer.WriteStartElement("Footer");
                                {
                                    writer.WriteAttributeString("x", "Margin", null, "0.4921259845");
                                }
                                writer.WriteEndElement(); // Footer
                                writer.WriteStartElement("PageMargins");
                                {
                                    writer.WriteAttributeString("x", "Bottom", null, "0.984251969");
                                    writer.WriteAttributeString("x", "Left", null, "0.78740157499999996");
                                    writer.WriteAttributeString("x", "Right", null, "0.78740157499999996");
                                    writer.WriteAttributeString("x", "Top", null, "0.984251969");
                                }
                                writer.WriteEndElement(); // PageMargins
                            }
                            writer.WriteEndElement(); // PageSetup

                            // Must sit inside WorksheetOptions, because HeaderFixieren writes its
                            // elements into whatever element is currently open.
                            HeaderFixieren(writer);

                            // Object and scenario protection stay off even when the worksheet
                            // itself is protected.
                            writer.WriteElementString("ProtectObjects", "False");
                            writer.WriteElementString("ProtectScenarios", "False");
                        }
                        writer.WriteEndElement(); // WorksheetOptions
                    }
                    writer.WriteEndElement(); // Worksheet
                }
            }
            // Closes the root Workbook element opened at the start of the document.
            writer.WriteEndElement(); // Workbook
            
            // Flushes buffered output to the file before the writer is closed.
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Maps a cell value to one of the data style IDs defined in the Styles block. The type
        /// test picks the family, row parity picks Odd or Even, and protect picks the Protected
        /// variant. Only int, long, byte and short count as integers, and only decimal and float as
        /// decimals. double, uint, sbyte, DBNull, string and any other type fall through to the
        /// Default styles, matching GetDatentyp, which reports them as String.
        /// </summary>
        private static string GetStyleID(object wert, int i, bool protect, object ZpColTyp)
        {
            // Parity comes from the 1-based sheet row. Row 2 is even and row 3 is odd, so the
            // header at row 1 is never part of the alternation.
            bool gradzahligeZeile = (i % 2) == 0;

            // Integral values use right-aligned, "General Number" styles.
            if ((wert is int || wert is Int64 || wert is Byte || wert is Int16))
            {
                if (gradzahligeZeile == false)
                {
                    if (protect == false) return IntegerUnprotectedOddStyle;
                    else return IntegerProtectedOddStyle;

                }
                else
                {
                    if (protect == false) return IntegerUnprotectedEvenStyle;
                    else return IntegerProtectedEvenStyle;

                }
            }
            else if ((wert is decimal || wert is float))
            {
                // decimal and float use the four-decimal number styles.
                if (gradzahligeZeile == false)
                {
                    if (protect == false) return DecimalUnprotectedOddStyle;
                    else return DecimalProtectedOddStyle;

                }
                else
                {
                    if (protect == false) return DecimalUnprotectedEvenStyle;
                    else return DecimalProtectedEvenStyle;
                }
            }
            else if ((wert is bool))
            {
                // Booleans get centered styles. Their cell text is 1 or 0.
                if (gradzahligeZeile == false)
                {
                    if (protect == false) return BooleanUnprotectedOddStyle;
                    else return BooleanProtectedOddStyle;
                }
                else
                {
                    if (protect == false) return BooleanUnprotectedEvenStyle;
                    else return BooleanProtectedEvenStyle;
                }
            }
            else if ((wert is DateTime))
            {
                // A DateTime cell gets the ShortDate style only when its column's SubTyp extended
                // property equals FenvitoColumnTypes.DATE. Without the property it keeps the full
                // DateTime style. A value that cannot be unboxed to FenvitoColumnTypes makes this
                // cast throw, which aborts the export.
                string bezeichnung = ZpColTyp != null && (WindowsControlLibrary.FenvitoColumnTypes)ZpColTyp == WindowsControlLibrary.FenvitoColumnTypes.DATE ? "ShortDate" : "DateTime";

                // Concatenates prefix and suffix the same way DateTimeStyleErstellen builds its
                // IDs. An unprotected DateTime in row 4, for example, gives "DateTime" +
                // "UnprotectedEven" = "DateTimeUnprotectedEven".
                if (gradzahligeZeile == false)
                {
                    return bezeichnung + (protect ? DateTimeProtectedOddStyle : DateTimeUnprotectedOddStyle);
                }
                else
                {
                    return bezeichnung + (protect ? DateTimeProtectedEvenStyle : DateTimeUnprotectedEvenStyle);
                }
            }else if((wert is TimeSpan))
            {
                // TimeSpan values always use the LongTime family, without consulting the column's
                // SubTyp.
                string bezeichnung = "LongTime";

                if (gradzahligeZeile == false)
                {
                    // Same suffix constants as the DateTime branch, so a protected TimeSpan in row
                    // 3 gives "LongTimeProtectedOdd".
                    return bezeichnung + (protect ? DateTimeProtectedOddStyle : DateTimeUnprotectedOddStyle);
                }
                else
                {
                    return bezeichnung + (protect ? DateTimeProtectedEvenStyle : DateTimeUnprotectedEvenStyle);
                }
            }
            else
            {
                // The catch-all for strings, DBNull and every unlisted type, with no number
                // format.
                if (gradzahligeZeile == false)
                {
                    if (protect == false) return DefaultUnprotectedOddStyle;
                    else return DefaultProtectedOddStyle;
                }
                else
                {
                    if (protect == false) return DefaultUnprotectedEvenStyle;
                    else return DefaultProtectedEvenStyle;
                }
            }
        }

        /// <summary>
        /// Returns the SpreadsheetML ss:Type for a value. TimeSpan is reported as DateTime because
        /// SonderwertFormatieren turns it into a full date-time string. Anything not listed,
        /// including double, is written as String.
        /// </summary>
        private static string GetDatentyp(object wert)
        {
            // The integral and decimal type lists repeat those in GetStyleID, so a Number cell
            // always receives a numeric style.
            if (wert is int || wert is Int64 || wert is Byte || wert is Int16)
                return "Number";
            if (wert is decimal || wert is float)
                return "Number";
            else if (wert is bool)
                return "Boolean";
            else if (wert is DateTime)
                return "DateTime";
            else if(wert is TimeSpan)
                return "DateTime";
            else
                return "String";
        }

        /// <summary>
        /// Returns the text to write for values whose default conversion is not usable, and null
        /// when the caller should write the value itself.
        /// </summary>
        private static string SonderwertFormatieren(object wert)
        {
            if(wert is DateTime)
            {
                DateTime datum = (DateTime)wert;
                // Writes the sortable form required by SpreadsheetML DateTime cells, without
                // fractional seconds or time zone. Quoting the separators keeps the output
                // independent of the current culture's date and time separators.
                return datum.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
            }
            else if (wert is TimeSpan)
            {
                // A TimeSpan has no date, so it is added to midnight of the current day. A span of
                // 1:30:00 becomes today's date at T01:30:00. Spans of 24 hours or more roll into a
                // later day and negative spans into an earlier one, but the LongTime format shows
                // only the time.
                DateTime datum = DateTime.Now;
                datum = datum.Date;
                datum = datum.Add((TimeSpan)wert);
                return datum.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
            }
            else if (wert is string)
            {
                // Turns line breaks into visible escape text instead of in-cell breaks. Each LF
                // becomes the two characters backslash and n. The second replace then turns a CR
                // followed by that pair into backslash-r-backslash-n. "a\r\nb" thus ends up
                // displayed as a\r\nb.
                return wert.ToString().Replace("\n", "\\n").Replace("\r\\n", "\\r\\n");
            }
            else if (wert is bool)
            {
                // SpreadsheetML Boolean cells take 1 or 0 rather than True or False.
                return (bool)wert ? "1" : "0";
            }
            else
            {
                // Numbers and other types return null, so the caller writes them through
                // WriteValue.
                return null;
            }
        }

        /// <summary>
        /// Writes the pane and freeze elements directly into the currently open WorksheetOptions
        /// element, with fixed values for every sheet. The empty Selected element marks each
        /// worksheet as selected.
        /// </summary>
        private static void HeaderFixieren(XmlWriter writer)
        {
            writer.WriteElementString("Selected", null);
            writer.WriteElementString("FreezePanes", "1");
            writer.WriteElementString("SplitHorizontal", "2");
            writer.WriteElementString("TopRowBottomPane", "2");
            writer.WriteElementString("ActivePane", "2");
            // Two Pane entries set the active cell for the pane above and the pane below the
            // split.
            writer.WriteStartElement("Panes");
            {
                writer.WriteStartElement("Pane");
                {
                    writer.WriteElementString("Number", "1");
                    writer.WriteElementString("ActiveRow", "1");
                    writer.WriteElementString("ActiveCol", "1");

                }
                writer.WriteEndElement();

                writer.WriteStartElement("Pane");
                {
                    writer.WriteElementString("Number", "2");
                    writer.WriteElementString("ActiveRow", "2");
                    writer.WriteElementString("ActiveCol", "1");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Alternating row shading: odd rows get the darker grey, even rows the lighter. It writes
        /// an attribute, so it must be called on an open Interior element before any child content
        /// is written.
        /// </summary>
        private static void HintergrundFarbeFormatieren(XmlWriter writer, bool odd)
        {
            writer.WriteAttributeString("ss", "Color", null, odd ? "#c8c8c8" : "#e1e1e1");
        }

        /// <summary>
        /// Defines the header style: bold text, solid blue fill, thin black borders on all four
        /// sides and the given protection flag. Its ID and Name are both HeaderStyle, the value the
        /// header row references.
        /// </summary>
        private static void HeaderStyleErstellen(XmlWriter writer, bool Protected)
        {
            writer.WriteStartElement("Style");
            {
                writer.WriteAttributeString("ss", "ID", null, HeaderStyle);
                writer.WriteAttributeString("ss", "Name", null, HeaderStyle);
                // Aligns header text to the bottom of the cell, as every data style does.
                writer.WriteStartElement("Alignment");
                {
                    writer.WriteAttributeString("ss", "Vertical", null, "Bottom");
                }
                writer.WriteEndElement();

                // Four identical thin black borders (left, top, right, bottom). The same block is
                // repeated in every style writer below.
                writer.WriteStartElement("Borders");
                {
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Left");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Top");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Right");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Bottom");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Font");
                {
                    writer.WriteAttributeString("ss", "Bold", null, "1");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Interior");
                {
                    writer.WriteAttributeString("ss", "Color", null, "#4598db");
                    writer.WriteAttributeString("ss", "Pattern", null, "Solid");
                }
                writer.WriteEndElement();

                // An empty NumberFormat leaves the header cells in Excel's general format.
                writer.WriteElementString("NumberFormat", null);

                writer.WriteStartElement("Protection");
                {
                    // The only per-style protection switch. Excel applies it once the worksheet
                    // itself is protected.
                    writer.WriteAttributeString("ss", "Protected", null, Protected ? "1" : "0");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Defines one Default variant, used for text and every unlisted type, with no horizontal
        /// alignment or number format. ID and Name are chosen by the same nested ternary, so they
        /// are always equal. For example, odd = false and Protected = true gives
        /// DefaultProtectedEven.
        /// </summary>
        private static void DefaultStyleErstellen(XmlWriter writer, bool odd, bool Protected)
        {
            writer.WriteStartElement("Style");
            {
                writer.WriteAttributeString("ss", "ID", null, odd ? (Protected ? DefaultProtectedOddStyle : DefaultUnprotectedOddStyle) : (Protected ? DefaultProtectedEvenStyle : DefaultUnprotectedEvenStyle));
                writer.WriteAttributeString("ss", "Name", null, odd ? (Protected ? DefaultProtectedOddStyle : DefaultUnprotectedOddStyle) : (Protected ? DefaultProtectedEvenStyle : DefaultUnprotectedEvenStyle));
                writer.WriteStartElement("Alignment");
                {
                    writer.WriteAttributeString("ss", "Vertical", null, "Bottom");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Borders");
                {
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Left");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Top");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Right");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Bottom");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                // An empty Font element keeps the default font.
                writer.WriteElementString("Font", null);

                writer.WriteStartElement("Interior");
                {
                    // Shading depends only on odd, so protected and unprotected variants of the
                    // same parity look alike.
                    HintergrundFarbeFormatieren(writer, odd);
                    writer.WriteAttributeString("ss", "Pattern", null, "Solid");
                }
                writer.WriteEndElement();

                writer.WriteElementString("NumberFormat", null);

                writer.WriteStartElement("Protection");
                {
                    writer.WriteAttributeString("ss", "Protected", null, Protected ? "1" : "0");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Defines one Integer variant: right-aligned, with Excel's "General Number" format.
        /// GetStyleID selects it for int, long, byte and short values.
        /// </summary>
        private static void IntegerStyleErstellen(XmlWriter writer, bool odd, bool Protected)
        {
            writer.WriteStartElement("Style");
            {
                writer.WriteAttributeString("ss", "ID", null, odd ? (Protected ? IntegerProtectedOddStyle : IntegerUnprotectedOddStyle) : (Protected ? IntegerProtectedEvenStyle : IntegerUnprotectedEvenStyle));
                writer.WriteAttributeString("ss", "Name", null, odd ? (Protected ? IntegerProtectedOddStyle : IntegerUnprotectedOddStyle) : (Protected ? IntegerProtectedEvenStyle : IntegerUnprotectedEvenStyle));
                writer.WriteStartElement("Alignment");
                {
                    writer.WriteAttributeString("ss", "Horizontal", null, "Right");
                    writer.WriteAttributeString("ss", "Vertical", null, "Bottom");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Borders");
                {
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Left");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Top");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Right");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Bottom");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteElementString("Font", null);

                writer.WriteStartElement("Interior");
                {
                    HintergrundFarbeFormatieren(writer, odd);
                    writer.WriteAttributeString("ss", "Pattern", null, "Solid");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("NumberFormat");
                {
                    // "General Number" is a named Excel format, so integers show without a forced
                    // decimal part.
                    writer.WriteAttributeString("ss", "Format", null, "General Number");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Protection");
                {
                    writer.WriteAttributeString("ss", "Protected", null, Protected ? "1" : "0");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Defines one Decimal variant, right-aligned, for decimal and float values.
        /// </summary>
        private static void DecimalStyleErstellen(XmlWriter writer, bool odd, bool Protected)
        {
            writer.WriteStartElement("Style");
            {
                writer.WriteAttributeString("ss", "ID", null, odd ? (Protected ? DecimalProtectedOddStyle : DecimalUnprotectedOddStyle) : (Protected ? DecimalProtectedEvenStyle : DecimalUnprotectedEvenStyle));
                writer.WriteAttributeString("ss", "Name", null, odd ? (Protected ? DecimalProtectedOddStyle : DecimalUnprotectedOddStyle) : (Protected ? DecimalProtectedEvenStyle : DecimalUnprotectedEvenStyle));
                writer.WriteStartElement("Alignment");
                {
                    writer.WriteAttributeString("ss", "Horizontal", null, "Right");
                    writer.WriteAttributeString("ss", "Vertical", null, "Bottom");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Borders");
                {
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Left");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Top");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Right");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Bottom");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteElementString("Font", null);

                writer.WriteStartElement("Interior");
                {
                    HintergrundFarbeFormatieren(writer, odd);
                    writer.WriteAttributeString("ss", "Pattern", null, "Solid");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("NumberFormat");
                {
                    // Fixes the display at four decimal places: 1.5 shows as 1.5000 and 2.123456
                    // as 2.1235. The stored value keeps its full precision.
                    writer.WriteAttributeString("ss", "Format", null, "0.0000");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Protection");
                {
                    writer.WriteAttributeString("ss", "Protected", null, Protected ? "1" : "0");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Defines one Boolean variant: centered, with no number format, so the 1 and 0 produced by
        /// SonderwertFormatieren display as written.
        /// </summary>
        private static void BooleanStyleErstellen(XmlWriter writer, bool odd, bool Protected)
        {
            writer.WriteStartElement("Style");
            {
                writer.WriteAttributeString("ss", "ID", null, odd ? (Protected ? BooleanProtectedOddStyle : BooleanUnprotectedOddStyle) : (Protected ? BooleanProtectedEvenStyle : BooleanUnprotectedEvenStyle));
                writer.WriteAttributeString("ss", "Name", null, odd ? (Protected ? BooleanProtectedOddStyle : BooleanUnprotectedOddStyle) : (Protected ? BooleanProtectedEvenStyle : BooleanUnprotectedEvenStyle));
                writer.WriteStartElement("Alignment");
                {
                    writer.WriteAttributeString("ss", "Horizontal", null, "Center");
                    writer.WriteAttributeString("ss", "Vertical", null, "Bottom");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Borders");
                {
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Left");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Top");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Right");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Bottom");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteElementString("Font", null);
                writer.WriteStartElement("Interior");
                {
                    HintergrundFarbeFormatieren(writer, odd);
                    writer.WriteAttributeString("ss", "Pattern", null, "Solid");
                }
                writer.WriteEndElement();

                writer.WriteElementString("NumberFormat", null);

                writer.WriteStartElement("Protection");
                {
                    writer.WriteAttributeString("ss", "Protected", null, Protected ? "1" : "0");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Used for DateTime values whose column is marked FenvitoColumnTypes.DATE, so only the date
        /// part is shown.
        /// </summary>
        private static void ShortDateStyleErstellen(XmlWriter writer, bool odd, bool Protected)
        {
            // Reuses the generic date writer with the "ShortDate" prefix and Excel's named "Short
            // Date" format.
            DateTimeStyleErstellen(writer, odd, Protected, "ShortDate", "Short Date");
        }

        /// <summary>
        /// LongTime variant for TimeSpan values. The format shows only hours, minutes and seconds
        /// of the date-time built by SonderwertFormatieren.
        /// </summary>
        private static void LongTimeStyleErstellen(XmlWriter writer, bool odd, bool Protected)
        {
            DateTimeStyleErstellen(writer, odd, Protected, "LongTime", "HH:mm:ss");
        }

        /// <summary>
        /// Full date-and-time variant, the default for DateTime cells. The verbatim string keeps
        /// the backslash, which escapes the space inside the Excel format code.
        /// </summary>
        private static void DateTimeStyleErstellen(XmlWriter writer, bool odd, bool Protected)
        {
            DateTimeStyleErstellen(writer, odd, Protected, "DateTime", @"dd/mm/yyyy\ hh:mm:ss");
        }

        /// <summary>
        /// Shared writer for the three date and time families. The ID is the prefix bezeichnung
        /// plus the parity and protection suffix. It must be built exactly as GetStyleID builds it,
        /// or cells will reference an undefined style. Each family is written four times, once per
        /// (odd, Protected) combination.
        /// </summary>
        private static void DateTimeStyleErstellen(XmlWriter writer, bool odd, bool Protected, string bezeichnung, string format)
        {
            writer.WriteStartElement("Style");
            {
                writer.WriteAttributeString("ss", "ID", null, bezeichnung + (odd ? (Protected ? DateTimeProtectedOddStyle : DateTimeUnprotectedOddStyle) : (Protected ? DateTimeProtectedEvenStyle : DateTimeUnprotectedEvenStyle)));
                writer.WriteAttributeString("ss", "Name", null, bezeichnung + (odd ? (Protected ? DateTimeProtectedOddStyle : DateTimeUnprotectedOddStyle) : (Protected ? DateTimeProtectedEvenStyle : DateTimeUnprotectedEvenStyle)));
                writer.WriteStartElement("Alignment");
                {
                    // Date and time cells are centered horizontally, like booleans.
                    writer.WriteAttributeString("ss", "Horizontal", null, "Center");
                    writer.WriteAttributeString("ss", "Vertical", null, "Bottom");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Borders");
                {
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Left");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Top");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Right");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Border");
                    {
                        writer.WriteAttributeString("ss", "Position", null, "Bottom");
                        writer.WriteAttributeString("ss", "Color", null, "#000000");
                        writer.WriteAttributeString("ss", "LineStyle", null, "Continuous");
                        writer.WriteAttributeString("ss", "Weight", null, "1");
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteElementString("Font", null);
                writer.WriteStartElement("Interior");
                {
                    // Uses the same odd and even shading as the other data styles, so a row keeps
                    // one color across columns of different types.
                    HintergrundFarbeFormatieren(writer, odd);
                    writer.WriteAttributeString("ss", "Pattern", null, "Solid");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("NumberFormat");
                {
                    // The format is the only part that differs between the DateTime, ShortDate and
                    // LongTime families.
                    writer.WriteAttributeString("ss", "Format", null, format);
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Protection");
                {
                    // Protected is written as 1 or 0, so the protected and unprotected variants
                    // differ only in this flag.
                    writer.WriteAttributeString("ss", "Protected", null, Protected ? "1" : "0");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
