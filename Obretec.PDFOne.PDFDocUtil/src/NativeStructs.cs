/*
 * Native-layout structures used with the COM stream interface. StatInfo is the out-parameter of
 * IComStream.Stat, StreamRecord pairs a stream with its position and size counters, and IntPair
 * holds a 64-bit time as two 32-bit halves.
 */
#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.IO;

#endregion Using Directives

namespace Obretec.PDFOne.PDFDocUtil
{
	#region Structures
	#region Public
	#endregion Public

	#region Internal

	/// <summary>
	/// The Unicode charset makes Name marshal as a wide-character string.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct StatInfo
	{
		public string Name;
		public int Type;
		public long Size;
		public IntPair ModifiedTime;
		public IntPair CreationTime;
		public IntPair AccessTime;
		public int LockFlags;
		public int LocksSupported;
		public Guid ClassId;
		public int StateBits;
		public int Reserved;
	};


	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct StreamRecord
	{
		public IComStream Stream;
		public uint Position;
		public uint Length;
		public uint Capacity;
		public bool IsOpen;
	};


	/// <summary>
	/// LowPart comes first, so the sequential layout matches a 64-bit value split into two 32-bit
	/// halves.
	/// </summary>
	internal struct IntPair
	{
		public int LowPart;
		public int HighPart;
	};

	#endregion Internal

	#endregion Structures
}
