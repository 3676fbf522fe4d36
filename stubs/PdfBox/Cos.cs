// Stand-in for Apache PDFBox's COS layer (org.apache.pdfbox.cos), which the PDF/A export reached through IKVM.
// The dictionaries and arrays are PDFsharp's: each COS object wraps the PDFsharp item, so what the export sets
// lands in the document that PDFsharp read. Only the members that src/WindowsControlLibrary/PDFA calls.
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace org.apache.pdfbox.cos
{
	public interface COSObjectable
	{
		COSBase getCOSObject();
	}

	public abstract class COSBase : COSObjectable
	{
		internal abstract PdfItem Item { get; }

		public COSBase getCOSObject() => this;

		/// <summary>The COS object for a PDFsharp item; a reference is followed.</summary>
		internal static COSBase Wrap(PdfItem item)
		{
			if (item is PdfReference r)
				item = r.Value;
			switch (item)
			{
				case null: return null;
				case PdfDictionary d: return new COSDictionary(d);
				case PdfArray a: return new COSArray(a);
				case PdfName n: return new COSName(n.Value.Substring(1));
				default: return new COSValue(item);
			}
		}

		/// <summary>
		/// What a container of the document Doc stores for Item: a dictionary joins the document as an
		/// indirect object (with the dictionaries it holds) and is stored by reference, as PDFBox writes it.
		/// A container that is no part of a document yet keeps Item as it is until it joins one itself.
		/// </summary>
		internal static PdfItem Attach(PdfItem Item, PdfDocument Doc)
		{
			if (Item is PdfObject o && o.IsIndirect)
				return o.Reference;
			if (Doc == null)
				return Item;
			if (Item is PdfDictionary d)
			{
				foreach (string key in new System.Collections.Generic.List<string>(d.Elements.Keys))
					d.Elements[key] = Attach(d.Elements[key], Doc);
				Doc.Internals.AddObject(d);
				return d.Reference;
			}
			if (Item is PdfArray a)
				for (int i = 0; i < a.Elements.Count; i++)
					a.Elements[i] = Attach(a.Elements[i], Doc);
			return Item;
		}

		internal static void Put(PdfDictionary Dict, string Key, PdfItem Value)
		{
			Dict.Elements[Key] = Attach(Value, Dict.Owner);
		}
	}

	internal class COSValue : COSBase
	{
		private readonly PdfItem item;

		internal COSValue(PdfItem Item)
		{
			item = Item;
		}

		internal override PdfItem Item => item;
	}

	public class COSName : COSBase
	{
		public static readonly COSName EF = new COSName("EF");
		public static readonly COSName F = new COSName("F");
		public static readonly COSName UF = new COSName("UF");

		internal readonly string Name;

		internal COSName(string Name)
		{
			this.Name = Name;
		}

		internal string Key => "/" + Name;

		internal override PdfItem Item => new PdfName(Key);

		public static COSName getPDFName(string Name) => new COSName(Name);
	}

	public class COSDictionary : COSBase
	{
		internal readonly PdfDictionary Dict;

		public COSDictionary() : this(new PdfDictionary())
		{
		}

		internal COSDictionary(PdfDictionary Dict)
		{
			this.Dict = Dict;
		}

		internal override PdfItem Item => Dict;

		public void setName(string Key, string Value) => Dict.Elements["/" + Key] = new PdfName("/" + Value);

		public void setString(string Key, string Value) => Dict.Elements["/" + Key] = Text(Value);

		public COSBase getDictionaryObject(COSName Key) => getItem(Key);

		public COSBase getItem(COSName Key) => Wrap(Dict.Elements[Key.Key]);

		public COSBase getItem(string Key) => getItem(new COSName(Key));

		public void setItem(COSName Key, COSBase Value) => Put(Dict, Key.Key, Value?.Item);

		public void setItem(string Key, COSBase Value) => setItem(new COSName(Key), Value);

		/// <summary>A text string; beyond ASCII it is written as UTF-16, as PDF text strings are.</summary>
		internal static PdfString Text(string Value)
		{
			Value = Value ?? "";
			foreach (char c in Value)
				if (c > 127)
					return new PdfString(Value, PdfStringEncoding.Unicode);
			return new PdfString(Value);
		}
	}

	public class COSArray : COSBase
	{
		internal readonly PdfArray Array;

		public COSArray() : this(new PdfArray())
		{
		}

		internal COSArray(PdfArray Array)
		{
			this.Array = Array;
		}

		internal override PdfItem Item => Array;

		public void add(COSObjectable Value) => Array.Elements.Add(Attach(Value.getCOSObject().Item, Array.Owner));
	}
}
