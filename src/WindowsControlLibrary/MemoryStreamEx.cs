/*
 * Adds helpers to MemoryStream for reading and writing 32-bit integers, 16-bit unsigned integers
 * and byte blocks in BitConverter's platform byte order.
 */
using System;
using System.IO;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for MemoryStreamEx.
	/// </summary>
	public class MemoryStreamEx:MemoryStream
	{		
		public MemoryStreamEx(int cap):base(cap)
		{			
		}

		/// <summary>
		/// Copies the source's contents into a fixed-size buffer, so this stream cannot grow past
		/// that length.
		/// </summary>
		public MemoryStreamEx(MemoryStream MemStrm):base(MemStrm.ToArray())
		{			
		}
		private byte[] buf=new byte[4];

		public int ReadInt32()
		{
			this.Read(buf,0,4);
			return System.BitConverter.ToInt32(buf,0);

		}
		public byte[] ReadBytes(int len)
		{
			byte[] result=new byte[len];

			this.Read(result,0,len);

			return result;
		}
		public void WriteInt32(int v)
		{
			this.Write(System.BitConverter.GetBytes(v),0,4);
		}
		public void WriteUInt16(ushort v)
		{
			this.Write(System.BitConverter.GetBytes(v),0,2);
		}
	}
}
