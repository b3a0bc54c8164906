namespace AEDManager
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// class for reading AED files
    /// </summary>
    public class AEDFileReader : IDisposable
    {
        /// <summary>
        /// Source file; read in blocks of buffer.Length bytes and appended to ms, which holds
        /// everything read so far.
        /// </summary>
        private FileStream fs;
        private MemoryStream ms;
        private BinaryReader br;
        private Byte[] buffer;
        private int len;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath">path of the AED file to be read</param>
        public AEDFileReader(string filePath)
        {
            buffer = new Byte[4096];
            len = buffer.Length;
            fs = AedIO.GetUnbufferedFileStream(filePath, AedIO.ReadWrite.Read);
            ms = new MemoryStream();
            br = new BinaryReader(ms);
        }

        /// <summary>
        /// Loops because one block may not cover count, e.g. 6000 bytes from position 0 needs two
        /// 4096-byte blocks.
        /// </summary>
        private void EnsureNextBytes(int count)
        {
            while (ms.Position + count > ms.Length)
            {
                FillNextBlock();
            }
        }

        private void FillNextBlock()
        {
            // Once HasData is false, asking for more bytes throws EndOfStreamException instead of
            // reading again.
            if (this.HasData)
            {
                // Appending moves ms to its end, so the caller's read position is saved and
                // restored; readers never see the block load.
                long lPos = ms.Position;
                ms.Position = ms.Length;
                len = fs.Read(buffer, 0, buffer.Length);
                if (len > 0)
                {
                    ms.Write(buffer, 0, len);
                }
                ms.Position = lPos;
                if (len > 0) return;
                // At the end of the file the bytes left can never complete the read; they are
                // skipped so that HasData turns false and a caller looping on it stops.
                ms.Position = ms.Length;
            }
            throw new EndOfStreamException();
        }

        /// <summary>
        /// Indicator to check if there is more data in the stream
        /// </summary>
        public bool HasData
        {
            // True while the last disk read filled the whole buffer (more may follow) or unread
            // bytes remain in ms. After a short read, only buffered bytes count.
            get { return (len == buffer.Length) || br.BaseStream.Position < br.BaseStream.Length; }
        }

        /// <summary>
        /// Indicates whether the end of stream is reached
        /// </summary>
        /// <param name="entrySize">size of entry</param>
        /// <returns>true if end of stream is reached, false otherwise</returns>
        public bool EndOfStream(uint entrySize)
        {
            // Compares against ms.Capacity, the allocated size, which can be larger than
            // ms.Length, the bytes actually loaded.
            return br.BaseStream.Position + entrySize > ms.Capacity;
        }

        /// <summary>
        /// Position within the stream
        /// </summary>
        public Int64 Position
        {
            get { return ms.Position; }
            set { ms.Position = value; }
        }

        /// <summary>
        /// Gets the length of the stream
        /// </summary>
        /// <returns>length of the stream</returns>
        public Int64 GetLength()
        {
            // Only the bytes loaded so far, not the size of the file on disk.
            return ms.Length;
        }

        /// <summary>
        /// Reads bytes from stream
        /// </summary>
        /// <param name="count">number of bytes to read</param>
        /// <returns>array of bytes read from the stream</returns>
        public Byte[] ReadBytes(int count)
        {
            EnsureNextBytes(count);
            return br.ReadBytes(count);
        }

        /// <summary>
        /// Reads a signed byte from stream
        /// </summary>
        /// <returns>signed byte read from the stream</returns>
        public SByte ReadSByte()
        {
            EnsureNextBytes(1);
            return br.ReadSByte();
        }

        /// <summary>
        /// Reads a byte from stream
        /// </summary>
        /// <returns>byte read from the stream</returns>
        public byte ReadByte()
        {
            EnsureNextBytes(1);
            return br.ReadByte();
        }

        /// <summary>
        /// Reads an unsigned short interger from stream
        /// </summary>
        /// <returns>unsigned short interger read from the stream</returns>
        public UInt16 ReadUInt16()
        {
            EnsureNextBytes(2);
            return br.ReadUInt16();
        }

        /// <summary>
        /// Reads a short interger from stream
        /// </summary>
        /// <returns>short interger read from the stream</returns>
        public Int16 ReadInt16()
        {
            EnsureNextBytes(2);
            return br.ReadInt16();
        }

        /// <summary>
        /// Reads an unsigned integer from stream
        /// </summary>
        /// <returns>unsigned integer read from the stream</returns>
        public UInt32 ReadUInt32()
        {
            EnsureNextBytes(4);
            return br.ReadUInt32();
        }

        /// <summary>
        /// Reads an integer from stream
        /// </summary>
        /// <returns>integer read from the stream</returns>
        public Int32 ReadInt32()
        {
            EnsureNextBytes(4);
            return br.ReadInt32();
        }

        /// <summary>
        /// Peeks an unsigned integer from stream at the specified position
        /// </summary>
        /// <param name="position">position of the integer in the stream</param>
        public UInt32 PeekUInt32At(long position)
        {
            UInt32 value = UInt32.MaxValue;
            long lCurPosition = ms.Position;
            ms.Position = position;
            // Throws EndOfStreamException if fewer than 4 bytes remain at position, so
            // UInt32.MaxValue is returned only when those bytes load but HasData is false.
            EnsureNextBytes(4);
            if (HasData) value = br.ReadUInt32();
            // Restores the caller's position whatever was peeked.
            ms.Position = lCurPosition;
            return value;
        }

        /// <summary>
        /// Reads a series of characters from stream
        /// </summary>
        /// <param name="length">number of characters to be read</param>
        /// <returns>a string of characters read from the stream</returns>
        public string ReadChars(int length)
        {
            EnsureNextBytes(length);
            Byte[] value = new byte[length];
            value = br.ReadBytes(length);
            ASCIIEncoding ascii = new ASCIIEncoding();
            string strValue = ascii.GetString(value);
            // NUL padding is removed and surrounding whitespace trimmed, so a field of only NULs
            // or spaces gives an empty string.
            return strValue.Replace("\0", "").Trim();
        }

        /// <summary>
        /// Peeks an unsigned integer from stream
        /// </summary>
        /// <returns>unsigned integer</returns>
        public UInt32 PeekUInt32()
        {
            EnsureNextBytes(4);
            UInt32 value = br.ReadUInt32();
            // Moves back over the 4 bytes just read so the next read returns the same value.
            ms.Position -= (Int64)4;
            return value;
        }

        public void Dispose()
        {
            // Closing the reader also closes ms; Dispose on it afterwards is harmless.
            br.Close();
            ms.Dispose();
            fs.Dispose();
        }
    }
}
