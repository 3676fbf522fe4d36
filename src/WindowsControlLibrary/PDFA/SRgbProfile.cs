/*
 * Assembles an ICC colour profile byte array entirely in memory. Each tag is built as a typed
 * element, the tag table records its signature, offset and length, and the header, tag count,
 * table and tag data are then joined in that order. All integers are written big-endian through
 * U32 and U16, and XYZ values as 16.16 fixed point.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WindowsControlLibrary.PDFA
{
	/// <summary>
	/// The ICC profile behind Resources.sRGBProfile (the resource file is not in the repository): a
	/// version 2 display profile for sRGB IEC61966-2.1 with the D50-adapted primaries and the sRGB
	/// tone curve, as the PDF/A output intent needs it.
	/// </summary>
	internal static class SRgbProfile
	{
		internal static byte[] Build()
		{
			var tags = new List<KeyValuePair<string, byte[]>>
			{
				Tag("desc", Desc("sRGB IEC61966-2.1")),
				Tag("cprt", Text("No copyright, use freely")),
				Tag("wtpt", Xyz(0.9642, 1.0, 0.8249)),
				Tag("rXYZ", Xyz(0.4361, 0.2225, 0.0139)),
				Tag("gXYZ", Xyz(0.3851, 0.7169, 0.0971)),
				Tag("bXYZ", Xyz(0.1431, 0.0606, 0.7141)),
				Tag("rTRC", Curve()),
				Tag("gTRC", Curve()),
				Tag("bTRC", Curve()),
			};

			var body = new MemoryStream();
			var table = new MemoryStream();
			// Tag data starts after the 128-byte header, the 4-byte tag count and 12 bytes per
			// table entry: with 9 tags that is 128 + 4 + 108 = 240.
			int offset = 128 + 4 + 12 * tags.Count;
			foreach (var t in tags)
			{
				Put(table, Sig(t.Key));
				Put(table, U32(offset + (int)body.Length));
				Put(table, U32(t.Value.Length));
				Put(body, t.Value);
				// Pads each element to a 4-byte boundary so the next offset is aligned; the table
				// records the unpadded length.
				while (body.Length % 4 != 0)
					body.WriteByte(0);
			}

			var header = new byte[128];
			// The total size includes the padding.
			int size = offset + (int)body.Length;
			Array.Copy(U32(size), 0, header, 0, 4);
			Array.Copy(U32(0x02100000), 0, header, 8, 4);
			Array.Copy(Sig("mntr"), 0, header, 12, 4);
			Array.Copy(Sig("RGB "), 0, header, 16, 4);
			Array.Copy(Sig("XYZ "), 0, header, 20, 4);
			ushort[] date = { 2000, 1, 1, 0, 0, 0 };
			for (int i = 0; i < date.Length; i++)
				Array.Copy(U16(date[i]), 0, header, 24 + 2 * i, 2);
			Array.Copy(Sig("acsp"), 0, header, 36, 4);
			// Skips the 8 bytes of type signature and reserved field and copies only the 12 value
			// bytes into the header's illuminant field at byte 68.
			Array.Copy(Xyz(0.9642, 1.0, 0.8249), 8, header, 68, 12);

			var profile = new MemoryStream();
			Put(profile, header);
			Put(profile, U32(tags.Count));
			Put(profile, table.ToArray());
			Put(profile, body.ToArray());
			return profile.ToArray();
		}

		private static KeyValuePair<string, byte[]> Tag(string Signature, byte[] Data) => new KeyValuePair<string, byte[]>(Signature, Data);

		private static byte[] Desc(string Text)
		{
			var ms = new MemoryStream();
			Put(ms, Sig("desc"));
			Put(ms, new byte[4]);
			// The count includes the terminating zero: the 17 characters of the description give
			// 18.
			Put(ms, U32(Text.Length + 1));
			Put(ms, Encoding.ASCII.GetBytes(Text + "\0"));
			Put(ms, new byte[4 + 4 + 2 + 1 + 67]); // no Unicode and no ScriptCode description
			return ms.ToArray();
		}

		private static byte[] Text(string Text)
		{
			var ms = new MemoryStream();
			Put(ms, Sig("text"));
			Put(ms, new byte[4]);
			Put(ms, Encoding.ASCII.GetBytes(Text + "\0"));
			return ms.ToArray();
		}

		private static byte[] Xyz(double X, double Y, double Z)
		{
			var ms = new MemoryStream();
			Put(ms, Sig("XYZ "));
			Put(ms, new byte[4]);
			foreach (double v in new[] { X, Y, Z })
				Put(ms, U32((int)Math.Round(v * 65536)));
			return ms.ToArray();
		}

		/// <summary>The sRGB tone curve, sampled at 1024 points.</summary>
		private static byte[] Curve()
		{
			const int n = 1024;
			var ms = new MemoryStream();
			Put(ms, Sig("curv"));
			Put(ms, new byte[4]);
			Put(ms, U32(n));
			for (int i = 0; i < n; i++)
			{
				// v runs from 0 to 1 over the samples; below 0.04045 the curve is linear, above it
				// the power segment applies. i = 0 gives 0, and i = 1023 gives v = 1 and 65535.
				double v = i / (double)(n - 1);
				double lin = v <= 0.04045 ? v / 12.92 : Math.Pow((v + 0.055) / 1.055, 2.4);
				Put(ms, U16((ushort)Math.Round(lin * 65535)));
			}
			return ms.ToArray();
		}

		private static byte[] Sig(string S) => Encoding.ASCII.GetBytes(S);

		/// <summary>
		/// Big-endian byte order, highest byte first.
		/// </summary>
		private static byte[] U32(int V) => new[] { (byte)(V >> 24), (byte)(V >> 16), (byte)(V >> 8), (byte)V };

		private static byte[] U16(ushort V) => new[] { (byte)(V >> 8), (byte)V };

		private static void Put(Stream S, byte[] B) => S.Write(B, 0, B.Length);
	}
}
