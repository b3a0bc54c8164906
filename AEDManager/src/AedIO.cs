using System;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.Management;

namespace AEDManager
{
    /// <summary>
    /// AedIO class provides tools for doing unbuffered IO with the AED file system.
    /// </summary>
    public static class AedIO
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        

        const uint FILE_SHARE_READ = 0x00000001;  
        const uint FILE_SHARE_WRITE = 0x00000002;  
        const uint FILE_SHARE_DELETE = 0x00000004;  
        const uint CREATE_NEW = 1;  
        const uint CREATE_ALWAYS = 2;  
        const uint OPEN_EXISTING = 3;  
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        const uint FILE_FLAG_NO_BUFFERING = 0x20000000;
        const uint FILE_FLAG_WRITE_THROUGH = 0x80000000;
        const uint FILE_READ_ATTRIBUTES = 0x00000080;
        const uint FILE_WRITE_ATTRIBUTES = 0x00000100;
        const uint ERROR_INSUFFICIENT_BUFFER = 122; // 0x7A
        const uint FILE_FLAG_OVERLAPPED = 0x40000000;


        /// <summary>
        /// Create Unbuffered (non-caching) FileStream for the given path.
        /// Currently only supports Read OR Write in a single UFS.
        /// </summary>
        /// <param name="path">Path to create unbuffered FileStream. Must already exist.</param>
        /// <param name="rw">Either AedIO.ReadWrite.Read or AedIO.ReadWrite.Write</param>
        /// <returns>FileStream file system image.</returns>
        public static FileStream GetUnbufferedFileStream(string path, ReadWrite rw)
        {
            // The share mode is 0, so the device file is opened exclusively; a second open during
            // the transfer fails.
            // An open failure of any kind is reported as the device not being connected.
            try
            {
                return new FileStream(path, FileMode.Open, rw == ReadWrite.Read ? FileAccess.Read : FileAccess.Write, FileShare.None, 4096, rw == ReadWrite.Read ? FileOptions.None : FileOptions.WriteThrough);
            }
            catch (Exception)
            {
                throw new AEDNotConnectedException(Localize.LocalMessage("localized_msg_Could_not_find_file","M11401"));
            }
        }


        /// <summary>
        /// Read a file from the AED at path and return as memory stream undER 2GB
        /// </summary>
        /// <param name="path">Path of file in AED</param>
        /// <returns>MemoryStream file system image</returns>
        public static MemoryStream ReadFromAEDToMemory(string path)
        {
            MemoryStream retval = new MemoryStream();

            using (FileStream fs = GetUnbufferedFileStream(path, ReadWrite.Read))
            {

                Byte[] buffer = new byte[4096];
                int read = buffer.Length;
                // The loop stops at the first short read. A file whose size is a multiple of 4096
                // needs one extra read that returns 0.
                while (read == buffer.Length)
                {
                    read = fs.Read(buffer, 0, buffer.Length);

                    retval.Write(buffer, 0, read);
                }
            }

            retval.Position = 0;
            return retval;
        }

        /// <summary>
        /// Read a subset of bytes from the file at path and return as MemoryStream.
        /// </summary>
        /// <param name="path">Path of file in AED. Must already exist.</param>
        /// <param name="startpos">Position at which to start reading</param>
        /// <param name="endpos">Position (in bytes) at which to stop reading. Handles wrapping if endpos less than start pos.</param>
        /// <returns>MemoryStream with image of file subset</returns>
        public static MemoryStream ReadFromAEDToMemory(string path, long startpos, long endpos)
        {
            long startoffset = startpos;
            // The positions describe a ring buffer. When endpos < startpos the data wraps: from
            // startpos to the end of the file, then from 0 to endpos.
            long lengthToRead =  endpos - startpos;
            long read = 0;
            long pos = lengthToRead;

            MemoryStream retval = new MemoryStream();

            using (FileStream fs = GetUnbufferedFileStream(path,ReadWrite.Read))
            {
                fs.Seek(startoffset, SeekOrigin.Begin);
                Byte[] buffer = new byte[4096];
                int thisRead = buffer.Length;
                if (startpos > endpos)
                {
                    // Bytes in the wrapped span, for example a length of 10000 with start 9000 and
                    // end 500 gives 1500. Here pos is set and later used as the stream position.
                    pos = fs.Length - startpos + endpos; // Ring buffer bytes to read
                    // Handle end portion
                    for (long readAt = fs.Length; thisRead == buffer.Length && read < readAt; read += thisRead)
                    {
                        thisRead = fs.Read(buffer, 0, buffer.Length);
                        retval.Write(buffer, 0, thisRead);
                    }

                    // Handle wrapped portion
                    read = 0;
                    thisRead = buffer.Length;
                    fs.Seek(0, SeekOrigin.Begin);
                    // Reads whole blocks from 0 while fewer than endpos bytes have been read, so
                    // up to 4095 bytes past endpos may be included.
                    while (thisRead == buffer.Length && read < endpos)
                    {
                        thisRead = fs.Read(buffer, 0, buffer.Length);
                        retval.Write(buffer, 0, thisRead);
                        read += thisRead;
                    }

                }
                else
                {
                    // Whole blocks are read, so the result can exceed lengthToRead by up to 4095
                    // bytes.
                    while (thisRead == buffer.Length && read < lengthToRead)
                    {
                        thisRead = fs.Read(buffer, 0, buffer.Length);
                        retval.Write(buffer, 0, thisRead);
                        read += thisRead;
                    }
                }
            }

            
            // Sets the returned stream's position to pos, which is the byte count, not zero.
            if (pos > 0)
                retval.Position = (pos);
            else
                retval.Position = 0;

            return retval;
        }

        public static void WriteToAED(FileInfo localFile, FileInfo remoteFile, bool nullTerminate)
        {
            WriteToAED(localFile, remoteFile, nullTerminate, null);
        }

        public static void WriteToAED(FileInfo localFile, FileInfo remoteFile, bool nullTerminate, UpdateProgressDelegate toUpdate)
        {
            using (FileStream fs = new FileStream(localFile.FullName, FileMode.Open, FileAccess.Read))
            {
                WriteToAED(fs, remoteFile, nullTerminate, toUpdate);
            }
        }

        public static void WriteToAED(Stream from, FileInfo remoteFile, bool nullTerminate)
        {
            WriteToAED(from, remoteFile, nullTerminate, null);
        }

        /// <summary>
        /// Writes a Stream to an AED file, adding padding to the remote file to align with the underlying UFA.
        /// </summary>
        /// <param name="from">Stream where file image contents are read in.</param>
        /// <param name="remoteFile">FileInfo with full path to existing AED file. File must already exist.</param>
        /// <param name="nullTerminate">If TRUE, add a null terminated byte to ensure string end.</param>
        public static void WriteToAED(Stream from, FileInfo remoteFile, bool nullTerminate, UpdateProgressDelegate toUpdate)
        {
            // The remote file must already exist, because the unbuffered open uses OPEN_EXISTING.
            if (!remoteFile.Exists)
            {
                throw new AEDNotConnectedException(Localize.LocalMessage("localized_msg_Could_not_find_file", "M11402") + ": " + remoteFile.FullName);
            }
            FileStream fs = GetUnbufferedFileStream(remoteFile.FullName, ReadWrite.Write);
            bool completed = false;
            try
            {
                // Writes go out in fixed 512-byte blocks, because an unbuffered handle needs whole
                // sector-sized transfers. The last block is zero-padded.
                Byte[] buffer = new Byte[0x200];
                int read = buffer.Length;
                while (read == buffer.Length)
                {
                    read = from.Read(buffer, 0, buffer.Length);
                    // A terminator is added only when the final read is short. If the input length
                    // is a multiple of 512, the next read returns 0 and the terminator is written
                    // in a zero-filled block.
                    if (nullTerminate && read < buffer.Length)
                    {
                        buffer[read] = 0;
                        read++;
                    }
                    if (read > 0)
                    {
                        if (read < buffer.Length)
                        {
                            for (int i = read; i < buffer.Length; i++)
                            {
                                buffer[i] = 0;
                            }
                        }
                        fs.Write(buffer, 0, buffer.Length);
                        if (toUpdate != null)
                            toUpdate((decimal)from.Position / (decimal)from.Length, null);
                    }
                }
                completed = true;
            }
            finally
            {
                // Close and Dispose are guarded separately, so an I/O error while flushing is
                // logged, and rethrown only when it would not hide an original exception.
                try
                {
                    fs.Close();
                }
                catch (IOException ioe) { Logger.Instance.LogString(ioe.ToString()); if (completed) throw; }
                try
                {
                    fs.Dispose();
                }
                catch (IOException ioe) { Logger.Instance.LogString(ioe.ToString()); }
            }
        }

        public enum ReadWrite
        {
            Read,
            Write
        };
    }


   
}
