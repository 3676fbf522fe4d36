// Stand-in for Apache PDFBox's document model (org.apache.pdfbox.pdmodel…), which the PDF/A export reached
// through IKVM: load a PDF, set the catalog's metadata, output intent, names and associated files, attach a
// file, and save. PDFsharp reads the PDF and holds its objects; save writes them itself (PdfFileWriter), since
// PDFsharp's own save would put its XMP packet and producer in place of the ones set here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using java.io;
using java.util;
using org.apache.pdfbox.cos;
using org.apache.pdfbox.pdmodel.common;
using org.apache.pdfbox.pdmodel.graphics.color;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace org.apache.pdfbox.pdmodel
{
	public class PDDocument
	{
		internal readonly PdfDocument Doc;

		private PDDocument(PdfDocument Doc)
		{
			this.Doc = Doc;
		}

		public static PDDocument load(InputStream input)
		{
			return new PDDocument(PdfReader.Open(new MemoryStream(input.ReadAll()), PdfDocumentOpenMode.Modify));
		}

		public PDDocumentCatalog getDocumentCatalog() => new PDDocumentCatalog(this);

		/// <summary>The document information becomes the given one, in place of all it held.</summary>
		public void setDocumentInformation(PDDocumentInformation Info)
		{
			Doc.Info.Elements.Clear();
			foreach (var kv in Info.Dict.Elements)
				Doc.Info.Elements[kv.Key] = kv.Value;
		}

		public void save(string FileName)
		{
			using (FileStream fs = System.IO.File.Create(FileName))
				PdfFileWriter.Write(Doc, fs);
		}
	}

	public class PDDocumentInformation
	{
		internal readonly PdfDictionary Dict = new PdfDictionary();

		/// <summary>
		/// A null value is stored here as an empty string, whereas PDFBox's setProducer and
		/// setAuthor remove the entry.
		/// </summary>
		public void setProducer(string Producer) => Dict.Elements["/Producer"] = COSDictionary.Text(Producer);

		public void setAuthor(string Author) => Dict.Elements["/Author"] = COSDictionary.Text(Author);
	}

	public class PDDocumentCatalog : COSObjectable
	{
		private readonly PDDocument doc;

		internal PDDocumentCatalog(PDDocument Doc)
		{
			doc = Doc;
		}

		internal PdfDictionary Dict => doc.Doc.Internals.Catalog;

		public void setMetadata(PDMetadata Meta) => COSBase.Put(Dict, "/Metadata", Meta.Dict);

		public void addOutputIntent(PDOutputIntent Intent)
		{
			PdfArray intents = Dict.Elements.GetArray("/OutputIntents");
			if (intents == null)
				Dict.Elements["/OutputIntents"] = intents = new PdfArray(doc.Doc);
			intents.Elements.Add(COSBase.Attach(Intent.Dict, doc.Doc));
		}

		public COSDictionary getCOSObject() => new COSDictionary(Dict);

		COSBase COSObjectable.getCOSObject() => getCOSObject();

		public void setNames(PDDocumentNameDictionary Names) => COSBase.Put(Dict, "/Names", Names.Dict);
	}

	public class PDDocumentNameDictionary
	{
		internal readonly PdfDictionary Dict;

		public PDDocumentNameDictionary(PDDocumentCatalog Catalog)
		{
			// When the catalog has no /Names, this stub does not put the new dictionary into the
			// catalog, unlike PDFBox, which adds it at once; here it joins only through
			// PDDocumentCatalog.setNames.
			Dict = Catalog.Dict.Elements.GetDictionary("/Names") ?? new PdfDictionary();
		}

		public PDEmbeddedFilesNameTreeNode getEmbeddedFiles()
		{
			PdfDictionary tree = Dict.Elements.GetDictionary("/EmbeddedFiles");
			return tree == null ? null : new PDEmbeddedFilesNameTreeNode(tree);
		}

		public void setEmbeddedFiles(PDEmbeddedFilesNameTreeNode Tree) => COSBase.Put(Dict, "/EmbeddedFiles", Tree.Dict);
	}

	public class PDEmbeddedFilesNameTreeNode
	{
		internal readonly PdfDictionary Dict;

		public PDEmbeddedFilesNameTreeNode() : this(new PdfDictionary())
		{
		}

		internal PDEmbeddedFilesNameTreeNode(PdfDictionary Dict)
		{
			this.Dict = Dict;
		}

		/// <summary>The tree becomes one leaf with the given names, in their sort order.</summary>
		public void setNames(Map Names)
		{
			PdfArray names = new PdfArray();
			foreach (var kv in Names.OrderBy(kv => kv.Key, StringComparer.Ordinal))
			{
				names.Elements.Add(new PdfString(kv.Key));
				names.Elements.Add(COSBase.Attach(((COSObjectable)kv.Value).getCOSObject().Item, Dict.Owner));
			}
			Dict.Elements.Remove("/Kids");
			COSBase.Put(Dict, "/Names", names);
		}
	}

	/// <summary>Writes a PDF of the objects that the catalog and the document information reach, with a plain cross-reference table.</summary>
	internal static class PdfFileWriter
	{
		internal static void Write(PdfDocument Doc, Stream Output)
		{
			PdfObject info = Doc.Info;
			if (!info.IsIndirect)
				Doc.Internals.AddObject(info);
			var objects = new Dictionary<int, PdfObject>();
			foreach (PdfObject root in new PdfObject[] { Doc.Internals.Catalog, info })
			{
				objects[PdfInternals.GetObjectNumber(root)] = root;
				foreach (PdfObject o in Doc.Internals.GetClosure(root))
					if (o.IsIndirect)
						objects[PdfInternals.GetObjectNumber(o)] = o;
			}

			Action<string> raw = s => { byte[] b = Encoding.ASCII.GetBytes(s); Output.Write(b, 0, b.Length); };
			long start = Output.Position;
			raw($"%PDF-{Doc.Version / 10}.{Doc.Version % 10}\n");
			Output.Write(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' }, 0, 6);
			var offsets = new Dictionary<int, long>();
			foreach (var kv in objects.OrderBy(kv => kv.Key))
			{
				offsets[kv.Key] = Output.Position - start;
				Doc.Internals.WriteObject(Output, kv.Value);
				raw("\n");
			}

			long xref = Output.Position - start;
			int size = objects.Keys.Max() + 1;
			var table = new StringBuilder($"xref\n0 {size}\n");
			// Object numbers that are not written are free; each free entry names the next one, the last names 0.
			int NextFree(int n) { for (int i = n + 1; i < size; i++) if (!objects.ContainsKey(i)) return i; return 0; }
			table.Append($"{NextFree(0):D10} 65535 f\r\n");
			for (int n = 1; n < size; n++)
				table.Append(objects.ContainsKey(n)
					? $"{offsets[n]:D10} {PdfInternals.GenerationNumber(objects[n]):D5} n\r\n"
					: $"{NextFree(n):D10} 00001 f\r\n");
			string Ref(PdfObject o) => $"{PdfInternals.GetObjectNumber(o)} {PdfInternals.GenerationNumber(o)} R";
			string id = "<" + string.Concat(Doc.Internals.FirstDocumentGuid.ToByteArray().Select(b => b.ToString("X2"))) + ">";
			string id2 = "<" + string.Concat(Guid.NewGuid().ToByteArray().Select(b => b.ToString("X2"))) + ">";
			table.Append($"trailer\n<</Size {size}/Root {Ref(Doc.Internals.Catalog)}/Info {Ref(info)}/ID[{id}{id2}]>>\nstartxref\n{xref}\n%%EOF\n");
			raw(table.ToString());
		}
	}
}

namespace org.apache.pdfbox.pdmodel.common
{
	/// <summary>A metadata stream (/Type/Metadata/Subtype/XML), unfiltered, as PDF/A wants it.</summary>
	public class PDMetadata
	{
		internal readonly PdfDictionary Dict;

		public PDMetadata(PDDocument Doc)
		{
			Dict = new PdfDictionary(Doc.Doc);
			Dict.Elements.SetName("/Type", "/Metadata");
			Dict.Elements.SetName("/Subtype", "/XML");
			Dict.CreateStream(new byte[0]);
			Doc.Doc.Internals.AddObject(Dict);
		}

		public void importXMPMetadata(byte[] Xmp) => Dict.Stream.Value = Xmp;
	}
}

namespace org.apache.pdfbox.pdmodel.common.filespecification
{
	public class PDComplexFileSpecification : COSObjectable
	{
		private readonly COSDictionary cos = new COSDictionary();

		public PDComplexFileSpecification()
		{
			cos.setName("Type", "Filespec");
		}

		public void setFile(string File) => cos.setString("F", File);

		public COSDictionary getCOSObject() => cos;

		COSBase COSObjectable.getCOSObject() => cos;

		public void setEmbeddedFile(PDEmbeddedFile File)
		{
			COSDictionary ef = new COSDictionary();
			COSBase.Put(ef.Dict, "/F", File.Dict);
			cos.Dict.Elements["/EF"] = ef.Dict;
		}
	}

	/// <summary>An embedded file stream (/Type/EmbeddedFile) with its /Params.</summary>
	public class PDEmbeddedFile
	{
		internal readonly PdfDictionary Dict;

		public PDEmbeddedFile(PDDocument Doc, InputStream Data)
		{
			Dict = new PdfDictionary(Doc.Doc);
			Dict.Elements.SetName("/Type", "/EmbeddedFile");
			Dict.CreateStream(Data.ReadAll());
			Doc.Doc.Internals.AddObject(Dict);
		}

		private PdfDictionary Params
		{
			get
			{
				PdfDictionary p = Dict.Elements.GetDictionary("/Params");
				if (p == null)
					Dict.Elements["/Params"] = p = new PdfDictionary();
				return p;
			}
		}

		public void setSubtype(string MimeType) => Dict.Elements["/Subtype"] = new PdfName("/" + MimeType);

		public void setSize(int Size) => Params.Elements.SetInteger("/Size", Size);

		public void setCreationDate(Calendar Date) => Params.Elements["/CreationDate"] = new PdfDate(Date.Time.DateTime);

		public void setModDate(Calendar Date) => Params.Elements["/ModDate"] = new PdfDate(Date.Time.DateTime);
	}
}

namespace org.apache.pdfbox.pdmodel.graphics.color
{
	/// <summary>A PDF/A output intent (/S/GTS_PDFA1) with its ICC profile as /DestOutputProfile.</summary>
	public class PDOutputIntent
	{
		internal readonly PdfDictionary Dict;

		public PDOutputIntent(PDDocument Doc, InputStream ColorProfile)
		{
			PdfDictionary icc = new PdfDictionary(Doc.Doc);
			icc.Elements.SetInteger("/N", 3);
			icc.CreateStream(ColorProfile.ReadAll());
			Doc.Doc.Internals.AddObject(icc);

			Dict = new PdfDictionary(Doc.Doc);
			Dict.Elements.SetName("/Type", "/OutputIntent");
			Dict.Elements.SetName("/S", "/GTS_PDFA1");
			Dict.Elements["/DestOutputProfile"] = icc.Reference;
			Doc.Doc.Internals.AddObject(Dict);
		}

		/// <summary>
		/// As in PDDocumentInformation, these setters store null as an empty string, whereas PDFBox
		/// removes the entry for a null value.
		/// </summary>
		public void setInfo(string Value) => Dict.Elements["/Info"] = COSDictionary.Text(Value);

		public void setOutputCondition(string Value) => Dict.Elements["/OutputCondition"] = COSDictionary.Text(Value);

		public void setOutputConditionIdentifier(string Value) => Dict.Elements["/OutputConditionIdentifier"] = COSDictionary.Text(Value);

		public void setRegistryName(string Value) => Dict.Elements["/RegistryName"] = COSDictionary.Text(Value);
	}
}
