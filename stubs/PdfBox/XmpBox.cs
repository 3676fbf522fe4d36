// Stand-in for Apache XMPBox (org.apache.xmpbox…), which the PDF/A export reached through IKVM: an XMP
// packet built of schemas with text, array and structured properties, written as RDF/XML with System.Xml.
// Only the members that src/WindowsControlLibrary/PDFA calls.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using java.io;
using java.lang;
using java.util;
using org.apache.xmpbox.schema;
using org.apache.xmpbox.type;

namespace org.apache.xmpbox
{
	public class XMPMetadata
	{
		internal readonly List<XMPSchema> Schemas = new List<XMPSchema>();

		private XMPMetadata()
		{
		}

		public static XMPMetadata createXMPMetadata() => new XMPMetadata();

		public void addSchema(XMPSchema Schema) => Schemas.Add(Schema);

		private T Add<T>(T Schema) where T : XMPSchema
		{
			addSchema(Schema);
			return Schema;
		}

		public DublinCoreSchema createAndAddDublinCoreSchema() => Add(new DublinCoreSchema(this));

		public XMPBasicSchema createAndAddXMPBasicSchema() => Add(new XMPBasicSchema(this));

		public AdobePDFSchema createAndAddAdobePDFSchema() => Add(new AdobePDFSchema(this));
	}
}

namespace org.apache.xmpbox.type
{
	public enum Cardinality
	{
		Simple,
		Bag,
		Seq,
		Alt
	}

	public class Attribute
	{
		internal readonly string Namespace, Name, Value;

		public Attribute(string NsURI, string LocalName, string Value)
		{
			Namespace = NsURI;
			Name = LocalName;
			this.Value = Value;
		}
	}

	public abstract class AbstractField
	{
		internal const string Rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";

		internal readonly string Namespace, Prefix, Name;
		private readonly List<Attribute> attributes = new List<Attribute>();

		protected AbstractField(string Namespace, string Prefix, string Name)
		{
			this.Namespace = Namespace;
			this.Prefix = Prefix;
			this.Name = Name;
		}

		public void setAttribute(Attribute Attr)
		{
			attributes.RemoveAll(a => a.Name == Attr.Name);
			attributes.Add(Attr);
		}

		/// <summary>Writes the field as its own element, or as an rdf:li when it is an item of an array.</summary>
		internal void Write(XmlWriter W, bool Item)
		{
			if (Item)
				W.WriteStartElement("rdf", "li", Rdf);
			else
				W.WriteStartElement(Prefix, Name, Namespace);
			// parseType is RDF's own attribute, whatever namespace the caller gave it.
			foreach (Attribute a in attributes)
				if (a.Name == "parseType")
					W.WriteAttributeString("rdf", a.Name, Rdf, a.Value);
				else
					W.WriteAttributeString(a.Name, a.Namespace, a.Value);
			WriteContent(W);
			W.WriteEndElement();
		}

		internal abstract void WriteContent(XmlWriter W);
	}

	public class TextType : AbstractField
	{
		internal string Value;

		/// <summary>
		/// The Metadata argument is ignored in this stub, so the field keeps no link to its packet;
		/// in XMPBox, each field holds the XMPMetadata it was made with. The same holds for
		/// ChoiceType, ArrayProperty and DefinedStructuredType.
		/// </summary>
		public TextType(XMPMetadata Metadata, string NamespaceURI, string Prefix, string PropertyName, object Value) : base(NamespaceURI, Prefix, PropertyName)
		{
			this.Value = System.Convert.ToString(Value, CultureInfo.InvariantCulture);
		}

		internal override void WriteContent(XmlWriter W) => W.WriteString(Value ?? "");
	}

	public class ChoiceType : TextType
	{
		public ChoiceType(XMPMetadata Metadata, string NamespaceURI, string Prefix, string PropertyName, object Value) : base(Metadata, NamespaceURI, Prefix, PropertyName, Value)
		{
		}
	}

	public abstract class AbstractComplexProperty : AbstractField
	{
		internal readonly List<AbstractField> Fields = new List<AbstractField>();

		protected AbstractComplexProperty(string Namespace, string Prefix, string Name) : base(Namespace, Prefix, Name)
		{
		}

		public void addProperty(AbstractField Field) => Fields.Add(Field);
	}

	public class ArrayProperty : AbstractComplexProperty
	{
		private readonly Cardinality cardinality;

		public ArrayProperty(XMPMetadata Metadata, string NamespaceURI, string Prefix, string PropertyName, Cardinality Type) : base(NamespaceURI, Prefix, PropertyName)
		{
			cardinality = Type;
		}

		internal override void WriteContent(XmlWriter W)
		{
			W.WriteStartElement("rdf", cardinality.ToString(), Rdf);
			foreach (AbstractField f in Fields)
				f.Write(W, true);
			W.WriteEndElement();
		}
	}

	public class DefinedStructuredType : AbstractComplexProperty
	{
		public DefinedStructuredType(XMPMetadata Metadata, string NamespaceURI, string FieldPrefix, string PropertyName) : base(NamespaceURI, FieldPrefix, PropertyName)
		{
		}

		internal override void WriteContent(XmlWriter W)
		{
			foreach (AbstractField f in Fields)
				f.Write(W, false);
		}
	}
}

namespace org.apache.xmpbox.schema
{
	/// <summary>A schema: one rdf:Description with the properties of one namespace.</summary>
	public class XMPSchema : AbstractComplexProperty
	{
		private readonly XMPMetadata metadata;
		internal readonly Dictionary<string, string> Namespaces = new Dictionary<string, string>();
		internal string About = "";

		public XMPSchema(XMPMetadata Metadata, string NamespaceURI, string Prefix, string Name) : base(NamespaceURI, Prefix, Name)
		{
			metadata = Metadata;
		}

		public void addNamespace(string NamespaceURI, string Prefix) => Namespaces[Prefix] = NamespaceURI;

		public string getNamespace() => Namespace;

		public string getPrefix() => Prefix;

		public XMPMetadata getMetadata() => metadata;

		public ArrayProperty createArrayProperty(string PropertyName, Cardinality Type) => new ArrayProperty(metadata, Namespace, Prefix, PropertyName, Type);

		public void setAboutAsSimple(string About) => this.About = About ?? "";

		public void setTextPropertyValue(string PropertyName, string Value)
		{
			Fields.RemoveAll(f => f.Name == PropertyName && f.Namespace == Namespace);
			addProperty(new TextType(metadata, Namespace, Prefix, PropertyName, Value));
		}

		/// <summary>Adds Value to the array PropertyName of this schema, which is made when missing.</summary>
		internal void AddToArray(string PropertyName, Cardinality Type, string Value)
		{
			ArrayProperty array = (ArrayProperty)Fields.Find(f => f.Name == PropertyName && f is ArrayProperty);
			if (array == null)
				addProperty(array = createArrayProperty(PropertyName, Type));
			array.addProperty(new TextType(metadata, Namespace, Prefix, PropertyName, Value));
		}

		internal override void WriteContent(XmlWriter W)
		{
			foreach (AbstractField f in Fields)
				f.Write(W, false);
		}
	}

	public class DublinCoreSchema : XMPSchema
	{
		public DublinCoreSchema(XMPMetadata Metadata) : base(Metadata, "http://purl.org/dc/elements/1.1/", "dc", "Dublin Core")
		{
		}

		public void addCreator(string Creator) => AddToArray("creator", Cardinality.Seq, Creator);
	}

	public class XMPBasicSchema : XMPSchema
	{
		public XMPBasicSchema(XMPMetadata Metadata) : base(Metadata, "http://ns.adobe.com/xap/1.0/", "xmp", "XMP Basic")
		{
		}

		public void setCreatorTool(string Tool) => setTextPropertyValue("CreatorTool", Tool);

		public void setCreateDate(java.util.Calendar Date) => setTextPropertyValue("CreateDate", Date.Time.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture));
	}

	public class AdobePDFSchema : XMPSchema
	{
		public AdobePDFSchema(XMPMetadata Metadata) : base(Metadata, "http://ns.adobe.com/pdf/1.3/", "pdf", "Adobe PDF Schema")
		{
		}

		public void setProducer(string Producer) => setTextPropertyValue("Producer", Producer);
	}

	public class PDFAIdentificationSchema : XMPSchema
	{
		public PDFAIdentificationSchema(XMPMetadata Metadata) : base(Metadata, "http://www.aiim.org/pdfa/ns/id/", "pdfaid", "PDF/A ID Schema")
		{
		}

		public void setPart(Integer Part) => setTextPropertyValue("part", Part.ToString());

		public void setConformance(string Conformance) => setTextPropertyValue("conformance", Conformance);
	}
}

namespace org.apache.xmpbox.xml
{
	public class XmpSerializer
	{
		/// <summary>Writes the packet as RDF/XML in UTF-8, inside the xpacket wrapper when WithXpacket is set.</summary>
		public void serialize(XMPMetadata Metadata, OutputStream Output, bool WithXpacket)
		{
			const string rdf = AbstractField.Rdf;
			var ms = new MemoryStream();
			var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, OmitXmlDeclaration = true };
			using (XmlWriter w = XmlWriter.Create(ms, settings))
			{
				if (WithXpacket)
					w.WriteProcessingInstruction("xpacket", "begin=\"\uFEFF\" id=\"W5M0MpCehiHzreSzNTczkc9d\"");
				w.WriteStartElement("x", "xmpmeta", "adobe:ns:meta/");
				w.WriteStartElement("rdf", "RDF", rdf);
				foreach (XMPSchema s in Metadata.Schemas)
				{
					w.WriteStartElement("rdf", "Description", rdf);
					w.WriteAttributeString("rdf", "about", rdf, s.About);
					w.WriteAttributeString("xmlns", s.Prefix, null, s.Namespace);
					foreach (var ns in s.Namespaces)
						w.WriteAttributeString("xmlns", ns.Key, null, ns.Value);
					s.WriteContent(w);
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
				if (WithXpacket)
					w.WriteProcessingInstruction("xpacket", "end=\"w\"");
			}
			Output.Write(ms.ToArray());
		}
	}

	/// <summary>The export creates a parser but reads no packet with it.</summary>
	public class DomXmpParser
	{
	}
}
