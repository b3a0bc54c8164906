/*
 * Declares byte-packed records for native interop, together with the public enumerations and the
 * password-request delegate. Pack = 1 on the three structs removes padding between fields, so
 * field order alone fixes each offset. The enums take implicit values counted from zero in
 * declaration order, so inserting or reordering members shifts their numbers.
 */
#region Using Directives

using System;
using System.Runtime.InteropServices;

#endregion Using Directives

namespace Obretec.PDFOne.PDFDocUtil
{
	#region Structures

	#region Public
	#endregion Public

	#region Internal

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct MetricsRecord
	{
		/// <summary>
		/// Under Pack = 1, Minimum follows Index at byte 4 rather than 8, Maximum sits at 12 and
		/// Steps at 20.
		/// </summary>
		public int Index;

		public double Minimum;

		public double Maximum;

		public int Steps;

		public bool Enabled;

		public bool Visible;

		public bool Locked;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct SettingsBlock
	{
		/// <summary>
		/// Each bool marshals by default as a four-byte Win32 BOOL, so the eight options fill 32
		/// bytes before Caption.
		/// </summary>
		public bool Option1;

		public bool Option2;

		public bool Option3;

		public bool Option4;

		public bool Option5;

		public bool Option6;

		public bool Option7;

		public bool Option8;

		public string Caption;

		public string Comment;

		public int Version;

		public bool IsValid;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct FeatureFlags
	{
		public bool Flag1;

		public bool Flag2;

		public bool Flag3;

		public bool Flag4;

		public bool Flag5;

		public bool Flag6;

		public bool Flag7;

		public bool Flag8;

		public bool Flag9;

		public bool Flag10;

		public bool Flag11;

		public bool Flag12;

		public bool Flag13;

		public bool Flag14;

		public bool Flag15;

		public bool Flag16;
	}

	#endregion Internal

	#endregion Structures


	#region Managed code

	#region Enumerations

	#region Public

	public enum DisplayOptions
	{
		None ,

		FitZoom ,

		FitAll ,

		FitHeight ,

		FitWidth ,

		FitRect ,

		FitBoundingBox ,

		FitBoundingBoxHeight ,

		FitBoundingBoxWidth,
	}

	public enum DocUtilErrors
	{
		Success ,

		InvalidDocumentHandle ,

		PasswordRequired ,

		InvalidPassword ,

		InvalidPageHandle ,

		InvalidPageIndex ,

		InvalidPageCount ,

		DocFileNameLoadFailed ,

		DocStreamLoadFailed ,

		DeleteBookmarkFailed ,

		InvalidStreamRef ,

		RenderPageFailed ,

		RootBookmarkDeleteFailed,

		CloseDocumentFailed,

		FreeDocumentFailed,

		UnknownError,
	}

	public enum MeasurementUnit
	{
		/// <summary>
		/// Inch is pinned to 0, so MilliMeter through Point become 1 to 4.
		/// </summary>
		Inch = 0 ,

		MilliMeter ,

		CentiMeter ,

		Pica ,

		Point
	}
	#endregion Public

	#region Internal
	#endregion Internal

	#endregion Enumerations

	#region Delegates

	#region Public

	/// <summary>
	/// The ref parameters let a handler return a password and choose whether another attempt
	/// follows.
	/// </summary>
	public delegate void RequestAuthorizeHandler(object sender, int attempts, ref string password, ref bool tryAgain);
	#endregion Public

	#region Internal

	#endregion Internal
	#endregion Delegates

	#endregion Managed code

}
