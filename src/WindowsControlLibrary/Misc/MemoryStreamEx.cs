/*
 * Adds typed binary reads and writes to MemoryStream and converts integers with BitConverter in
 * the machine's byte order. The fixed-size reads share one four-byte buffer and throw
 * EndOfStreamException instead of returning partial data.
 */
namespace WindowsControlLibrary.Misc
{
   using System;
   using System.IO;
   using System.Text;

   public class MemoryStreamEx : MemoryStream
   {
      /// <summary>
      /// Buffer for suppport data
      /// </summary>
      private byte[] buf = new byte[ 4 ];


      /// <summary>
      /// Overloaded Constructor.
      /// </summary>
      public MemoryStreamEx( Int32 Cap ) : base( Cap ) {}
      /// <summary>
      /// A stream built on a given array cannot grow beyond that array's length, and this includes
      /// the copy made from another MemoryStream.
      /// </summary>
      public MemoryStreamEx( Byte[] Array ) : base( Array ) {}
      public MemoryStreamEx( MemoryStream MemStrm ) : base( MemStrm.ToArray() ) {}


      /// <summary>
      /// This hides the inherited ReadByte, which returns -1 at the end of the stream. This version
      /// throws instead, but a call through a Stream reference still reaches the base version.
      /// </summary>
      public Byte ReadByte()
      {
         if( this.Read( buf, 0, 1 ) == 1 )
            return buf[ 0 ];
         else
            throw new EndOfStreamException();
      }

      public Byte[] ReadBytes( Int32 Len )
      {
         Byte[] val = new Byte[ Len ];

         // The number of bytes read is not checked: with 3 bytes left, ReadBytes(5) returns those
         // 3 followed by 2 zero bytes.
         this.Read( val, 0, Len );
         return val;
      }

      public Int16 ReadInt16()
      {
         if( this.Read( buf, 0, 2 ) == 2 )
            return BitConverter.ToInt16( buf, 0 );
         else
            throw new EndOfStreamException();
      }

      public Int32 ReadInt32()
      {
         if( this.Read( buf, 0, 4 ) == 4 )
            return BitConverter.ToInt32( buf, 0 );
         else
            throw new EndOfStreamException();
      }

      public UInt16 ReadUInt16()
      {
         if( this.Read( this.buf, 0, 2 ) == 2 )
            return BitConverter.ToUInt16( this.buf, 0 );
         else
            throw new EndOfStreamException();
      }

      public UInt32 ReadUInt32()
      {
         if( this.Read( this.buf, 0, 4 ) == 4 )
				return BitConverter.ToUInt32( this.buf, 0 );
         else
            throw new EndOfStreamException();
      }


      public void WriteInt16( Int16 V )
      {
         this.Write( BitConverter.GetBytes( V ), 0, 2 );
      }

      public void WriteInt32( Int32 V )
      {
         this.Write( BitConverter.GetBytes( V ), 0, 4 );
      }

      public void WriteInt32( UInt32 V )
      {
         this.Write( BitConverter.GetBytes( V ), 0, 4 );
      }

      public void WriteUInt16( UInt16 V )
      {
         this.Write( BitConverter.GetBytes( V ), 0, 2 );
      }
   }
}
