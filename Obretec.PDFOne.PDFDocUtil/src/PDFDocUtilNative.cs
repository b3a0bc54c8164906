#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.IO;

#endregion Using Directives

namespace Obretec.PDFOne.PDFDocUtil
{
	#region Interfaces

	#region Nested types

	#region Public

	#endregion Public

	#region Internal

	/// <summary>
	/// This is the well-known IStream interface ID. Methods must stay in IStream vtable order after
	/// IUnknown, because COM calls them by slot, not by name.
	/// </summary>
	[ComImport,
		Guid("0000000C-0000-0000-C000-000000000046"),
		InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	internal interface IComStream
	{
		/// <summary>
		/// To read data from stream.
		/// </summary>
		/// <param name="Buffer">Buffer</param>
		/// <param name="StreamByteCount">Count</param>
		/// <param name="BytesRead">Bytes read</param>
		void Read(
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1), Out] byte[] Buffer, 
			int StreamByteCount, 
			IntPtr BytesRead);


		/// <summary>
		/// To write some amount of data to the stream.
		/// </summary>
		/// <param name="Buffer">Buffer to get data from</param>
		/// <param name="NumBytesToWrite">number of bytes to written</param>
		void Write(
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] Buffer, 
			int NumBytesToWrite, 
			IntPtr BytesWritten);


		/// <summary>
		/// To change the current position in the stream.
		/// </summary>
		void Seek(
			Int64 dlibMove, 
			int dwOrigin, 
			IntPtr NewSeekPos
			);


		/// <summary>
		/// To set the the size of the stream to desired length.
		/// </summary>
		void SetSize(Int64 StreamLength);


		/// <summary>
		/// To copy data from one stream to another.
		/// </summary>
		/// <param name="psOutputStream">Output Stream ptr</param>
		/// <param name="lngBytesToRead">Number of bytes to be read</param>
		/// <param name="ptrBytesRead">Bytes read</param>
		/// <param name="ptrBytesWritten">Bytes written</param>
		void CopyTo(
			IComStream psOutputStream, 
			long lngBytesToRead, 
			IntPtr ptrBytesRead, 
			IntPtr ptrBytesWritten);


		/// <summary>
		/// To ensure that any changes made to a stream object open
		/// in transaction mode are reflected in the parent storage.
		/// </summary>
		void Commit(int Flags);


		/// <summary>
		/// To discard all changes that have been made to a transacted 
		/// stream since the last IStream::Commit call.
		/// </summary>
		void Revert();


		/// <summary>
		/// To restrict access to a specified range of bytes in the stream. 
		/// Supporting this method is optional because not all file systems
		///  can provide this capability.
		/// </summary>
		void LockRegion (
			Int64 libOffset,
			Int64 LockLength,
			int LockType);


		/// <summary>
		/// To remove the access restriction on a range of bytes previously
		/// restricted with the IStream::LockRegion method.
		/// </summary>
		void UnlockRegion(
			Int64 libOffset,
			Int64 LockLength,
			int LockType);


		/// <summary>
		/// To retrieve the STATSTG structure for this stream.
		/// </summary>
		/// <param name="Buffer">Buffer</param>
		/// <param name="Flag">Flag</param>
		void Stat(
			out StatInfo Buffer, 
			 int Flag);
		
		
		/// <summary>
		/// Last vtable slot; adding a method after it would not be reachable by native callers
		/// expecting IStream.
		/// </summary>
		void Clone(
			[System.Runtime.InteropServices.Out] out IComStream Clone);
		
		
	}

	#endregion Internal
	#endregion Nested types

	#endregion Interfaces

	#region Entry Points

	#region Nested types

	#region Public

	#endregion Public

	#region Internal
		
	/// <summary>
	/// Exposes a managed Stream to native code as an IStream. Only Read, Write and Seek touch the
	/// stream; the other members return without doing anything.
	/// </summary>
	[ComVisible(true)]
	[Guid("EB6EE2AB-5FE7-4467-AD4F-52656F8E1854")]
		[ClassInterface(ClassInterfaceType.None)]
	internal class StreamComWrapper : IComStream
	{
		
		private Stream StreamToWrap;
		/// <summary>
		/// Constructor.
		/// </summary>
		public StreamComWrapper( Stream stream )
		{
			// The wrapper keeps the reference for its lifetime and does not dispose the stream;
			// the caller owns it.
			if( stream == null ) throw ( new ArgumentNullException("stream") );
			StreamToWrap = stream;
		}
		
		
		#region IComStream Members

		void IComStream.Clone(out IComStream Clone)
		{
			// Reports no clone, so native callers get a null stream back.
			Clone = null;
		}

		void IComStream.Commit(int Flags)
		{
		}

		void IComStream.CopyTo(IComStream psOutputStream, long lngBytesToRead, IntPtr ptrBytesRead, IntPtr ptrBytesWritten)
		{
		}

		void IComStream.LockRegion(long libOffset, long LockLength, int LockType)
		{
		}

		void IComStream.Read(byte[] Buffer, int StreamByteCount, IntPtr BytesRead)
		{
			// The count may be less than requested, and 0 at end of stream; the native side must
			// rely on this value, not on StreamByteCount.
			int ReadCount = StreamToWrap.Read(Buffer, 0, StreamByteCount);
			if( BytesRead != IntPtr.Zero ) Marshal.WriteInt32(BytesRead, ReadCount);
		}

		void IComStream.Revert()
		{
		}

		void IComStream.Seek(long dlibMove, int dwOrigin, IntPtr NewSeekPos)
		{
			// The COM seek origins 0, 1 and 2 (set, current, end) map directly onto
			// SeekOrigin.Begin, Current and End, so a plain cast suffices.
			long NewPos = StreamToWrap.Seek(dlibMove, (SeekOrigin)dwOrigin);
			if( NewSeekPos != IntPtr.Zero ) Marshal.WriteInt64(NewSeekPos, NewPos);
		}

		void IComStream.SetSize(long StreamLength)
		{
		}

		void IComStream.Stat(out StatInfo Buffer, int Flag)
		{
			// Returns an all-default record: no name, size 0 and zero times.
			Buffer = new StatInfo();
		}

		void IComStream.UnlockRegion(long libOffset, long LockLength, int LockType)
		{
		}

		void IComStream.Write(byte[] Buffer, int NumBytesToWrite, IntPtr BytesWritten)
		{
			StreamToWrap.Write(Buffer, 0, NumBytesToWrite);
			// Stream.Write either writes everything or throws, so the full requested count is
			// reported as written.
			if( BytesWritten != IntPtr.Zero ) Marshal.WriteInt32(BytesWritten, NumBytesToWrite);
		}

		#endregion
	}
	#endregion Internal

	#endregion Nested types

	#endregion Entry Points
}
