/*
 * Describes the custom ZUGFeRD XMP namespace in PDF/A extension-schema form, so a PDF/A validator
 * accepts the properties that XMPSchemaZugferd writes. The constructor creates a
 * pdfaExtension:schemas bag holding one resource entry. That entry names the schema, its namespace
 * URI and its prefix, and carries a sequence of property descriptions, each built by
 * EigenschaftenHinzufügen. The namespace, the prefix and the description texts come from
 * ZugferdExporter's static fields, the same ones XMPSchemaZugferd reads, so both schemas agree as
 * long as those fields are not changed between building them.
 */
using org.apache.xmpbox;
using org.apache.xmpbox.schema;
using org.apache.xmpbox.type;

namespace WindowsControlLibrary.PDFA
{
	/// <summary>
	/// Zugferd PDFA Erweiterungsschema
	/// </summary>
	public class XMPSchemaPDFAExtensions : XMPSchema
	{
		#region Wiederverwertbares Präfix oder Namensraum, andere würden das Xmp invalidieren

		/// <summary>
		/// Field initializers run before the constructor body, so these prefixes and URIs are
		/// already set when addNamespace and the property constructors use them.
		/// </summary>
		public string Präfix_pdfaEigenschaft = "pdfaProperty";
		public string Präfix_pdfaSchema = "pdfaSchema";

		public string Xmlns_pdfaEigenschaft = "http://www.aiim.org/pdfa/ns/property#";
		public string Xmlns_pdfaSchema = "http://www.aiim.org/pdfa/ns/schema#";

		#endregion Wiederverwertbares Präfix oder Namensraum, andere würden das Xmp invalidieren

		public XMPSchemaPDFAExtensions(XMPMetadata Metadaten) : base(Metadaten, "http://www.aiim.org/pdfa/ns/extension/", "pdfaExtension", null)
		{
			addNamespace(Xmlns_pdfaSchema, Präfix_pdfaSchema);
			addNamespace(Xmlns_pdfaEigenschaft, Präfix_pdfaEigenschaft);

			// The entry is attached to the bag, and the bag to the schema, before the entry's
			// children are filled in; the objects are held by reference, so later additions still
			// appear in the serialized tree.
			ArrayProperty Schema = createArrayProperty("schemas", Cardinality.Bag);
			DefinedStructuredType Schematyp = new DefinedStructuredType(Metadaten, getNamespace(), getPrefix(), "li");
			Schematyp.setAttribute(new Attribute(getNamespace(), "parseType", "Resource"));
			Schema.addProperty(Schematyp);
			addProperty(Schema);

			TextType Feldschema = new TextType(Metadaten, Xmlns_pdfaSchema, Präfix_pdfaSchema, "schema", "ZUGFeRD PDFA Extension Schema");
			Schematyp.addProperty(Feldschema);
			Feldschema = new TextType(Metadaten, Xmlns_pdfaSchema, Präfix_pdfaSchema, "namespaceURI", ZugferdExporter.Namensraum);
			Schematyp.addProperty(Feldschema);
			Feldschema = new TextType(Metadaten, Xmlns_pdfaSchema, Präfix_pdfaSchema, "prefix", ZugferdExporter.Präfix);
			Schematyp.addProperty(Feldschema);

			ArrayProperty Eigenschaft = new ArrayProperty(Metadaten, Xmlns_pdfaSchema, Präfix_pdfaSchema, "property", Cardinality.Seq);
			Schematyp.addProperty(Eigenschaft);

			// Each call adds one description with the property name, value type Text and category
			// external; the description text is the current value of the matching ZugferdExporter
			// field, for example zugferd-invoice.xml for DocumentFileName.
			EigenschaftenHinzufügen(Eigenschaft, "DocumentFileName", "Text", "external", ZugferdExporter.Dateiname);
			EigenschaftenHinzufügen(Eigenschaft, "DocumentType", "Text", "external", ZugferdExporter.DokumentTyp);
			EigenschaftenHinzufügen(Eigenschaft, "Version", "Text", "external", ZugferdExporter.Version);
			EigenschaftenHinzufügen(Eigenschaft, "ConformanceLevel", "Text", "external", ZugferdExporter.Zugferdartkürzel);
		}

		/// <summary>
		/// Builds one resource entry with the name, valueType, category and description fields,
		/// appends it to Elter and returns it.
		/// </summary>
		private DefinedStructuredType EigenschaftenHinzufügen(ArrayProperty Elter, string Name, string Typ, string Kategorie, string Beschreibung)
		{
			XMPMetadata Metadaten = getMetadata();
			DefinedStructuredType li = new DefinedStructuredType(Metadaten, getNamespace(), getPrefix(), "li");
			li.setAttribute(new Attribute(getNamespace(), "parseType", "Resource"));

			ChoiceType spezsch = new ChoiceType(Metadaten, Xmlns_pdfaEigenschaft, Präfix_pdfaEigenschaft, "name", Name);
			li.addProperty(spezsch);

			spezsch = new ChoiceType(Metadaten, Xmlns_pdfaEigenschaft, Präfix_pdfaEigenschaft, "valueType", Typ);
			li.addProperty(spezsch);

			spezsch = new ChoiceType(Metadaten, Xmlns_pdfaEigenschaft, Präfix_pdfaEigenschaft, "category", Kategorie);
			li.addProperty(spezsch);

			spezsch = new ChoiceType(Metadaten, Xmlns_pdfaEigenschaft, Präfix_pdfaEigenschaft, "description", Beschreibung);
			li.addProperty(spezsch);

			Elter.addProperty(li);
			return li;
		}
	}
}
