/*
 * Turns a PDF stream plus an invoice XML string into a PDF/A-3 file with the XML embedded, and
 * saves it at a given path. Exportieren drives the sequence: it copies the input into the static
 * PDFBytes and PDFInputStream, PDFA3Laden loads them into dokument, DokumentInPDFA3Umwandeln
 * writes the XMP and Info metadata including both ZUGFeRD schemas, and PDFZugferdDateiAnhängen
 * embeds the XML. An sRGB output intent is then added before saving. The public static strings
 * configure the attachment name and the ZUGFeRD XMP values.
 */
using java.io;
using java.lang;
using java.util;
using org.apache.pdfbox.cos;
using org.apache.pdfbox.pdmodel;
using org.apache.pdfbox.pdmodel.common;
using org.apache.pdfbox.pdmodel.common.filespecification;
using org.apache.pdfbox.pdmodel.graphics.color;
using org.apache.xmpbox;
using org.apache.xmpbox.schema;
using org.apache.xmpbox.type;
using org.apache.xmpbox.xml;
using System;
using System.IO;
using System.Linq;
using System.Text;
using WindowsControlLibrary.Properties;

namespace WindowsControlLibrary.PDFA
{
	public class ZugferdExporter
	{
		#region Endgültiger Zustand der gedrückten Datei

		/// <summary>
		/// Null until PDFA3Laden runs; every method that works on it depends on that load.
		/// </summary>
		private PDDocument dokument;
		/// <summary>
		/// Written as the PDF/A conformance level next to part 3.
		/// </summary>
		private string PDFArt = "B";
		private Stream pdfStream;
		/// <summary>
		/// Static, so it is shared by all instances: the last Exportieren call decides what
		/// PDFA3Laden reads.
		/// </summary>
		public static InputStream PDFInputStream;
		public static byte[] PDFBytes = null;
		private string pdfName;
		private string xml;

		#endregion Endgültiger Zustand der gedrückten Datei

		#region Für ZUGFeRD anpassbare Umgebungsvariable

		/// <summary>
		/// Read when the schemas are built and the XML is attached; Dateiname is both the embedded
		/// file's name and the DocumentFileName XMP value.
		/// </summary>
		public static string
			Dateiname = "zugferd-invoice.xml",
			DokumentTyp = "INVOICE",
			Namensraum = "urn:ferd:pdfa:CrossIndustryDocument:invoice:2p0#",
			Präfix = "fx",
			Version = "2p0",
			Zugferdartkürzel = "EXTENDED";

		#endregion Für ZUGFeRD anpassbare Umgebungsvariable

		public ZugferdExporter(string PDFName, string XML, Stream PDFCystalStream)
		{
			pdfName = PDFName;
			xml = XML;
			pdfStream = PDFCystalStream;
		}

		/// <summary>
		/// Returns the catalog after its metadata has been set to the serialized XMP built here.
		/// </summary>
		private PDDocumentCatalog DokumentInPDFA3Umwandeln(string Ersteller)
		{
			#region Actual XML metadata can be generated manually while instantiate a PDDocument

			string strProducer = "FENVITO Avenue"; //fest

			PDDocumentCatalog PDCatalog = dokument.getDocumentCatalog();
			PDMetadata metadata = new PDMetadata(dokument);
			PDCatalog.setMetadata(metadata);
			DomXmpParser xmpParser = new DomXmpParser();
			//create XMP structure
			XMPMetadata XMPMeta = XMPMetadata.createXMPMetadata();
			//fülle ZUGFeRD benötigten Schemata aus
			PDFAIdentificationSchema PDFAIdentschem = new PDFAIdentificationSchema(XMPMeta); //Für 100% erfüll von PDFA-3
			XMPMeta.addSchema(PDFAIdentschem);
			DublinCoreSchema dc = XMPMeta.createAndAddDublinCoreSchema();
			// Author and producer are filled from the same sources in XMP and in the Info
			// dictionary, since PDF/A expects the two to agree.
			dc.addCreator(Environment.UserName); //Autor
			XMPBasicSchema basicMeta = XMPMeta.createAndAddXMPBasicSchema();
			basicMeta.setCreatorTool(Ersteller);
			basicMeta.setCreateDate(Calendar.getInstance());

			//Dokument-Metadaten für PDF-Leser (auch wichtig, um alle von PDFA-3 geforderten Metadateien zu füllen)
			PDDocumentInformation pdd = new PDDocumentInformation();
			pdd.setProducer(strProducer);
			pdd.setAuthor(Environment.UserName); // Autor
			dokument.setDocumentInformation(pdd);
			AdobePDFSchema pdfSchema = XMPMeta.createAndAddAdobePDFSchema();
			pdfSchema.setProducer(strProducer);

			//Zusätzliche Metainformationen bestätigen das Dokument als PDFA-3 und nutzt das entsprechende Level B bzw. L nach ISO
			PDFAIdentschem.setConformance(PDFArt);
			PDFAIdentschem.setPart(new Integer(3));
			dokument.setDocumentInformation(pdd);

			ZugferdXMPHinzufügen(XMPMeta);

			//Create and serialize XMP stream
			XmpSerializer serializer = new XmpSerializer();
			ByteArrayOutputStream XMPMetadatenStream = new ByteArrayOutputStream();
			// The true argument wraps the output in an xpacket header and trailer.
			serializer.serialize(XMPMeta, XMPMetadatenStream, true);

			//Create and set metadata
			PDMetadata MetadatenStream = new PDMetadata(dokument);
			MetadatenStream.importXMPMetadata(XMPMetadatenStream.toByteArray());
			PDCatalog.setMetadata(MetadatenStream);
			#endregion

			return PDCatalog;
		}

		/// <summary>
		/// Reads pdfStream from its current position to the end and saves the result to pdfName;
		/// the steps must stay in this order because each one works on the dokument loaded before
		/// it.
		/// </summary>
		public void Exportieren()
		{
			try
			{
				// If xml starts with U+FEFF, these bytes begin with EF BB BF, which
				// PDFZugferdDateiAnhängen strips.
				byte[] XMLDatei = Encoding.UTF8.GetBytes(xml);

				using (MemoryStream ms = new MemoryStream())
				{
					pdfStream.CopyTo(ms);
					PDFBytes = ms.ToArray();
					ms.Close();
				}
				PDFInputStream = new ByteArrayInputStream(PDFBytes);
				PDFA1inA3Umwandeln("FENVITO Avenue");
				PDFZugferdDateiAnhängen(XMLDatei);
				// PDF/A requires an output intent with an embedded ICC profile; the three strings
				// name the sRGB profile and RegistryName points to the ICC registry.
				InputStream ICC = new ByteArrayInputStream(Resources.sRGBProfile);
				PDOutputIntent OI = new PDOutputIntent(dokument, ICC);
				OI.setInfo("sRGB IEC61966-2.1");
				OI.setOutputCondition("sRGB IEC61966-2.1");
				OI.setOutputConditionIdentifier("sRGB IEC61966-2.1");
				OI.setRegistryName("http://www.color.org");
				dokument.getDocumentCatalog().addOutputIntent(OI);
				dokument.save(pdfName);
			}
			catch (System.Exception Fehler)
			{
				throw Fehler;
			}
		}

		/// <summary>
		/// Loads the document from PDFInputStream and adds the PDF/A-3 metadata with Ersteller as
		/// creator tool; callers other than Exportieren must set PDFInputStream first.
		/// </summary>
		public PDDocumentCatalog PDFA1inA3Umwandeln(string Ersteller)
		{
			PDFA3Laden();
			//Dokument in PDF-A 3-Dokument konvertieren
			return DokumentInPDFA3Umwandeln(Ersteller);
		}

		public void PDFA3Laden()
		{
			//Eingangsdokument laden
			dokument = PDDocument.load(PDFInputStream);
		}

		/// <summary>
		/// Embeds Daten as an associated file. It builds a file specification with AFRelationship,
		/// name and description, plus an embedded stream with subtype, size and dates. The file is
		/// then entered in the catalog's embedded-files name tree and in the catalog's AF array,
		/// which PDF/A-3 uses to link attachments to the document.
		/// </summary>
		public void PDFDateiAnhängen(PDDocument Datei, string Dateiname, string Relation, string Beschreibung, string Untertyp, byte[] Daten)
		{
			PDComplexFileSpecification fs = new PDComplexFileSpecification();

			fs.setFile(Dateiname);
			COSDictionary dict = fs.getCOSObject();
			dict.setName("AFRelationship", Relation);
			dict.setString("UF", Dateiname);
			dict.setString("F", Dateiname);
			dict.setString("Desc", Beschreibung);

			ByteArrayInputStream fakeFile = new ByteArrayInputStream(Daten);

			PDEmbeddedFile ef = new PDEmbeddedFile(Datei, fakeFile);

			ef.setSubtype(Untertyp);
			ef.setSize(Daten.Length);
			ef.setCreationDate(new GregorianCalendar());
			ef.setModDate(Calendar.getInstance());

			fs.setEmbeddedFile(ef);

			// Points the EF dictionary's UF entry at the same stream as F, so a reader looking up
			// either key finds the data.
			COSDictionary refDictionary = (COSDictionary)fs.getCOSObject().getDictionaryObject(COSName.EF);

			COSBase lowerCaseF = refDictionary.getItem(COSName.F);

			refDictionary.setItem(COSName.UF, lowerCaseF);

			PDDocumentNameDictionary names = new PDDocumentNameDictionary(Datei.getDocumentCatalog());

			PDEmbeddedFilesNameTreeNode efTree = names.getEmbeddedFiles();
			if (efTree == null)
			{
				efTree = new PDEmbeddedFilesNameTreeNode();
			}

			// setNames with a one-entry map leaves the tree holding just this file name.
			efTree.setNames(Collections.singletonMap(Dateiname, fs));
			names.setEmbeddedFiles(efTree);

			Datei.getDocumentCatalog().setNames(names);

			// An existing AF array is reused and the new specification is appended to it; the
			// catalog ends up pointing at that array.
			COSArray cosArray = (COSArray)Datei.getDocumentCatalog().getCOSObject().getItem("AF");
			if (cosArray == null)
			{
				cosArray = new COSArray();
			}
			cosArray.add(fs);
			COSDictionary documentCatalog = Datei.getDocumentCatalog().getCOSObject();
			COSArray array = new COSArray();
			array.add(fs.getCOSObject());
			documentCatalog.setItem("AF", array);
			Datei.getDocumentCatalog().getCOSObject().setItem("AF", cosArray);
		}

		public void PDFZugferdDateiAnhängen(byte[] ZugferdDaten)
		{
			if (ZugferdDaten == null)
				return;

			// Null input attaches nothing. Example: bytes EF BB BF 3C 3F become 3C 3F, so the
			// embedded XML starts at its first character.
			if (ZugferdDaten.Length >= 3 && ZugferdDaten[0] == 0xef && ZugferdDaten[1] == 0xbb && ZugferdDaten[2] == 0xbf)
				ZugferdDaten = ZugferdDaten.Skip(3).ToArray();

			// Alternative marks the XML as an alternative form of the PDF's content, embedded with
			// subtype text/xml.
			PDFDateiAnhängen(dokument, Dateiname, "Alternative", "ZUGFeRD 2.01 Rechnung", "text/xml", ZugferdDaten);
		}

		/// <summary>
		/// The extension schema is added so PDF/A validation accepts the custom namespace used by
		/// the first schema.
		/// </summary>
		private void ZugferdXMPHinzufügen(XMPMetadata Metadata)
		{
			try
			{
				XMPSchemaZugferd ZugferdSchema = new XMPSchemaZugferd(Metadata);
				Metadata.addSchema(ZugferdSchema);
				XMPSchemaPDFAExtensions PDFAErweitungsSchema = new XMPSchemaPDFAExtensions(Metadata);
				Metadata.addSchema(PDFAErweitungsSchema);
			}
			catch (System.Exception Fehler)
			{
				throw Fehler;
			}
		}
	}
}
