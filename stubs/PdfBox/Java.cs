// Stand-in for the java.io, java.lang and java.util classes that the PDF/A export (src/WindowsControlLibrary/PDFA)
// reached through IKVM. Only the members it calls, on .NET types: a stream of bytes, a boxed int, a point in time
// and a one-entry map.
using System;
using System.Collections.Generic;
using System.IO;

namespace java.io
{
	/// <summary>A stream of bytes that is read from its start.</summary>
	public abstract class InputStream
	{
		internal abstract byte[] ReadAll();
	}

	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] data;

		public ByteArrayInputStream(byte[] buf)
		{
			data = buf ?? new byte[0];
		}

		internal override byte[] ReadAll() => (byte[])data.Clone();
	}

	public abstract class OutputStream
	{
		internal abstract void Write(byte[] Bytes);
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private readonly MemoryStream ms = new MemoryStream();

		internal override void Write(byte[] Bytes) => ms.Write(Bytes, 0, Bytes.Length);

		public byte[] toByteArray() => ms.ToArray();
	}
}

namespace java.lang
{
	public class Integer
	{
		private readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public int intValue() => value;

		public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}

namespace java.util
{
	/// <summary>A point in time with the local offset; getInstance() is now.</summary>
	public class Calendar
	{
		internal DateTimeOffset Time { get; } = DateTimeOffset.Now;

		public static Calendar getInstance() => new GregorianCalendar();
	}

	public class GregorianCalendar : Calendar
	{
	}

	/// <summary>A map from names to values, in the order they were put.</summary>
	public class Map : List<KeyValuePair<string, object>>
	{
	}

	public static class Collections
	{
		public static Map singletonMap(string key, object value)
		{
			return new Map { new KeyValuePair<string, object>(key, value) };
		}
	}
}
