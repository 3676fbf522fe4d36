/*
 * Builds a one-table DataSet with int, string, decimal, bool and two DateTime columns and exports
 * it to a SpreadsheetML file in the temp folder. The file is then loaded back as XML. The test
 * checks the sheet name and protection, the header row, each cell's type and text, the date styles
 * and how DBNull values come out. With the third argument true, the sheet is expected to carry
 * Protected="1".
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using WindowsControlLibrary;
using WindowsControlLibrary.Export.Excel;
using Xunit;

namespace Fenvito.Tests.other
{
    public class ExportTests
    {
        [Fact]
        public void ADataSetIsWrittenAsSpreadsheetMLAndReadBack()
        {
            var ds = new DataSet();
            DataTable dt = ds.Tables.Add("Artikel");
            dt.Columns.Add("Nr", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Preis", typeof(decimal));
            dt.Columns.Add("Aktiv", typeof(bool));
            // The SubTyp DATE marks this column for the short date style. The Zeit column has no
            // SubTyp and gets the date-and-time style.
            dt.Columns.Add("Datum", typeof(DateTime)).ExtendedProperties["SubTyp"] = FenvitoColumnTypes.DATE;
            dt.Columns.Add("Zeit", typeof(DateTime));
            // The newline is expected back as the two characters backslash and n, the decimal 1.5
            // as "1.5", true as "1" and the dates as ISO text without an offset.
            dt.Rows.Add(12, "Schraube\nM4", 1.5m, true, new DateTime(2024, 3, 1), new DateTime(2024, 3, 1, 14, 5, 9));
            // The empty name and the DBNull dates make this second data row the case for empty
            // values.
            dt.Rows.Add(13, "", 2m, false, DBNull.Value, DBNull.Value);
            // The file name is fixed, and it is deleted at the end only when every assertion
            // passes.
            string datei = Path.Combine(Path.GetTempPath(), "other_export.xml");

            ExcelExportXml.DatenexportExcelXML(ds, datei, true);

            var xml = new XmlDocument();
            xml.Load(datei);
            var ns = new XmlNamespaceManager(xml.NameTable);
            // XPath needs the ss prefix bound to the spreadsheet namespace, and the ss attributes
            // are read by that namespace URI.
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement sheet = (XmlElement)xml.SelectSingleNode("/ss:Workbook/ss:Worksheet", ns);
            Assert.Equal("Artikel", sheet.GetAttribute("Name", ns.LookupNamespace("ss")));
            Assert.Equal("1", sheet.GetAttribute("Protected", ns.LookupNamespace("ss")));
            XmlNodeList zeilen = sheet.SelectNodes("ss:Table/ss:Row", ns);
            // The three rows are the header and the two data rows.
            Assert.Equal(3, zeilen.Count);
            // The header cells' texts, joined, must give the column names in column order.
            Assert.Equal("NrNamePreisAktivDatumZeit", zeilen[0].InnerText);

            XmlNodeList daten = zeilen[1].SelectNodes("ss:Cell/ss:Data", ns);
            string[] typen = new string[daten.Count], werte = new string[daten.Count];
            for (int i = 0; i < daten.Count; i++)
            {
                typen[i] = ((XmlElement)daten[i]).GetAttribute("Type", ns.LookupNamespace("ss"));
                werte[i] = daten[i].InnerText;
            }
            Assert.Equal(new[] { "Number", "String", "Number", "Boolean", "DateTime", "DateTime" }, typen);
            Assert.Equal(new[] { "12", "Schraube\\nM4", "1.5", "1", "2024-03-01T00:00:00", "2024-03-01T14:05:09" }, werte);

            // The date column marked DATE gets the short date style, the other one date and time; every style is declared.
            XmlNodeList zellen = zeilen[1].SelectNodes("ss:Cell", ns);
            // Cell 4 is Datum and cell 5 is Zeit.
            string kurz = ((XmlElement)zellen[4]).GetAttribute("StyleID", ns.LookupNamespace("ss"));
            string lang = ((XmlElement)zellen[5]).GetAttribute("StyleID", ns.LookupNamespace("ss"));
            Assert.StartsWith("ShortDate", kurz);
            Assert.StartsWith("DateTime", lang);
            // Each style ID used by any cell must have a matching Style element in Styles.
            foreach (XmlElement zelle in sheet.SelectNodes("ss:Table/ss:Row/ss:Cell[@ss:StyleID]", ns))
                Assert.NotNull(xml.SelectSingleNode("//ss:Styles/ss:Style[@ss:ID='" + zelle.GetAttribute("StyleID", ns.LookupNamespace("ss")) + "']", ns));

            // Empty values are written as empty strings.
            Assert.Equal(new[] { "Number", "String", "Number", "Boolean", "String", "String" },
                new[] { 0, 1, 2, 3, 4, 5 }.Select(i => ((XmlElement)zeilen[2].SelectNodes("ss:Cell/ss:Data", ns)[i]).GetAttribute("Type", ns.LookupNamespace("ss"))));
            // This line is reached only if no assertion failed.
            File.Delete(datei);
        }
    }
}
