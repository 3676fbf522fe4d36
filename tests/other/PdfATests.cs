/*
 * Creates a one-page PDF in memory with PdfSharp and passes it to ZugferdExporter, together with
 * an invoice XML that starts with a byte-order mark. The file written is read back with PdfSharp.
 * The checks cover the PDF header, the XMP packet claiming PDF/A-3B and ZUGFeRD, and the producer.
 * They also cover the invoice embedded both in the names tree and in /AF, and the sRGB output
 * intent.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using WindowsControlLibrary.PDFA;
using Xunit;

namespace Fenvito.Tests.other
{
    public class PdfATests
    {
        [Fact]
        public void ZugferdExportMakesPdfA3WithTheInvoiceAttached()
        {
            var source = new PdfDocument();
            source.AddPage();
            var input = new MemoryStream();
            // Passing false keeps the stream open, so it can be rewound and handed to the
            // exporter.
            source.Save(input, false);
            // The exporter reads the source PDF from the stream's current position, so it must
            // start at 0.
            input.Position = 0;
            // The non-ASCII text checks that the attachment holds the UTF-8 bytes of this string.
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><rsm:CrossIndustryInvoice xmlns:rsm=\"urn:x\">Grüße</rsm:CrossIndustryInvoice>";
            string file = Path.Combine(Path.GetTempPath(), "other_zugferd.pdf");

            // The byte-order mark is prepended here. The attachment is later compared with the
            // bytes of the text without it.
            new ZugferdExporter(file, "\uFEFF" + xml, input).Exportieren();

            byte[] bytes = File.ReadAllBytes(file);
            // The first eight bytes must be an ASCII PDF header.
            Assert.StartsWith("%PDF-1.", Encoding.ASCII.GetString(bytes, 0, 8));
            PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.Import);
            PdfDictionary catalog = pdf.Internals.Catalog;

            // The XMP packet: PDF/A-3B, the ZUGFeRD schema and its extension description, the producer of the info.
            var xmp = new XmlDocument();
            // The metadata stream is decoded as UTF-8, and a leading byte-order mark, if any, is
            // trimmed before parsing.
            xmp.LoadXml(Encoding.UTF8.GetString(catalog.Elements.GetDictionary("/Metadata").Stream.Value).TrimStart('\uFEFF'));
            var ns = new XmlNamespaceManager(xmp.NameTable);
            ns.AddNamespace("pdfaid", "http://www.aiim.org/pdfa/ns/id/");
            ns.AddNamespace("fx", ZugferdExporter.Namensraum);
            ns.AddNamespace("pdf", "http://ns.adobe.com/pdf/1.3/");
            ns.AddNamespace("pdfaSchema", "http://www.aiim.org/pdfa/ns/schema#");
            Assert.Equal("3", xmp.SelectSingleNode("//pdfaid:part", ns).InnerText);
            Assert.Equal("B", xmp.SelectSingleNode("//pdfaid:conformance", ns).InnerText);
            Assert.Equal("zugferd-invoice.xml", xmp.SelectSingleNode("//fx:DocumentFileName", ns).InnerText);
            Assert.Equal("EXTENDED", xmp.SelectSingleNode("//fx:ConformanceLevel", ns).InnerText);
            Assert.Equal(ZugferdExporter.Namensraum, xmp.SelectSingleNode("//pdfaSchema:namespaceURI", ns).InnerText);
            // This counts the elements two levels below each schema property, and four are
            // expected.
            Assert.Equal(4, xmp.SelectNodes("//pdfaSchema:property/*/*", ns).Count);
            Assert.Equal("FENVITO Avenue", xmp.SelectSingleNode("//pdf:Producer", ns).InnerText);
            // The producer must agree between the XMP packet and the Info dictionary.
            Assert.Equal("FENVITO Avenue", pdf.Info.Elements.GetString("/Producer"));

            // The attachment: in the names tree and in /AF, with its relationship, and the XML without its byte-order mark.
            PdfArray names = catalog.Elements.GetDictionary("/Names").Elements.GetDictionary("/EmbeddedFiles").Elements.GetArray("/Names");
            // The names array alternates a name and its file specification: entry 0 is the name
            // and entry 1 the specification.
            Assert.Equal("zugferd-invoice.xml", names.Elements.GetString(0));
            PdfDictionary spec = names.Elements.GetDictionary(1);
            // Same requires one object, reached both from the names tree and from the catalog's
            // /AF array, not two equal copies.
            Assert.Same(spec, catalog.Elements.GetArray("/AF").Elements.GetDictionary(0));
            Assert.Equal("/Alternative", spec.Elements.GetName("/AFRelationship"));
            Assert.Equal("zugferd-invoice.xml", spec.Elements.GetString("/UF"));
            PdfDictionary ef = spec.Elements.GetDictionary("/EF");
            PdfDictionary embedded = ef.Elements.GetDictionary("/F");
            // /F and /UF must point at one and the same embedded stream.
            Assert.Same(embedded, ef.Elements.GetDictionary("/UF"));
            Assert.Equal("/text/xml", embedded.Elements.GetName("/Subtype"));
            Assert.Equal(Encoding.UTF8.GetBytes(xml), embedded.Stream.Value);
            Assert.True(embedded.Elements.GetDictionary("/Params").Elements.ContainsKey("/ModDate"));

            // The output intent with the sRGB profile.
            PdfDictionary intent = catalog.Elements.GetArray("/OutputIntents").Elements.GetDictionary(0);
            // GTS_PDFA1 is the output intent subtype that PDF/A files use.
            Assert.Equal("/GTS_PDFA1", intent.Elements.GetName("/S"));
            byte[] icc = intent.Elements.GetDictionary("/DestOutputProfile").Stream.Value;
            // An ICC profile has the signature "acsp" at bytes 36 to 39.
            Assert.Equal("acsp", Encoding.ASCII.GetString(icc, 36, 4));
            // The first four bytes hold the profile size, big-endian, and it must match the array
            // length. For example, bytes 00 00 0C 48 give 0x0C48, which is 3144.
            Assert.Equal(icc.Length, (icc[0] << 24) | (icc[1] << 16) | (icc[2] << 8) | icc[3]);
        }
    }
}
