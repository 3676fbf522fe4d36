/*
 * Declares the ZUGFeRD XMP namespace and prefix from ZugferdExporter's statics and writes the four
 * text properties; DocumentType is the literal INVOICE, not ZugferdExporter.DokumentTyp.
 */
using org.apache.xmpbox;
using org.apache.xmpbox.schema;

namespace WindowsControlLibrary.PDFA
{
	/// <summary>
	/// ZUGFeRD-Schema
	/// </summary>
	public class XMPSchemaZugferd : XMPSchema
	{
		public XMPSchemaZugferd(XMPMetadata Elter) : base(Elter, ZugferdExporter.Namensraum, ZugferdExporter.Präfix, "ZUGFeRD Schema")
		{
			setAboutAsSimple("");
			setTextPropertyValue("ConformanceLevel", ZugferdExporter.Zugferdartkürzel);
			setTextPropertyValue("DocumentType", "INVOICE");
			setTextPropertyValue("DocumentFileName", ZugferdExporter.Dateiname);
			setTextPropertyValue("Version", ZugferdExporter.Version);
		}
	}
}
