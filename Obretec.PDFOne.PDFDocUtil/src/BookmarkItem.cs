using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Obretec.PDFOne.PDFDocUtil
{
	/// <summary>
	/// <para>Represents each item, with its properties, in a PDF bookmark.</para>
	/// </summary>
	public class BookmarkItem
	{
		private int fLevel;
		private int fIndex;
		private string fTitle;
		private uint fHandle;
		private uint fParentHandle;
		private uint fNextItemHandle;
		private uint fFirstChildHandle;
		private int fGoToPageNumber;
		private DisplayOptions fDispOptions;
		private PointF fLeftTop = new PointF();
		private PointF fRightBottom = new PointF();
		private RectangleF fBoundingRect = new RectangleF();

		/// <summary>
		/// <para>Creates a new instance of this <b>BookmarkItem</b> class.</para>
		/// </summary>
		/// <param name="handle">Instance Identifier</param>
		public BookmarkItem(uint handle)
		{        
			// Handles default to 0, which the code below treats as "none".
			uint destHandle = 0, pageHandle = 0, rectHandle = 0, actHandle = 0, boxHandle = 0;
			float pageHeight = 0.0f, topPos = 0.0f, bottomPos = 0.0f, leftPos = 0.0f, RightPos = 0.0f,
				top = 0.0f, bottom = 0.0f, left = 0.0f, right = 0.0f;
			IntPtr strPtr;

			// The title comes back as a BSTR that this caller owns. It is copied into a managed
			// string first and then freed, so the free must stay after the copy.
			strPtr = PdfNative.bookmarkGetTitle(handle);
			fTitle = Marshal.PtrToStringBSTR(strPtr);
			Marshal.FreeBSTR(strPtr);
			fHandle = handle;
			
			// Level, index, title and the sibling, parent and child links are read for every item,
			// even one with no destination.
			fLevel = PdfNative.bookmarkGetLevel(handle);
			fIndex = PdfNative.bookmarkGetBookmarkIndex(handle);
			actHandle = PdfNative.bookmarkGetAction(handle);
			
			// An item with an action never falls back to its own destination. A non-GoTo action
			// leaves destHandle at 0, so page number, display option, points and bounding rect
			// keep their defaults (0, the first enum value, empty).
			if(actHandle != 0)          // Only if an Action is the one that defines Goto Bookmark
			{ 
				if(PdfNative.actionGetType(actHandle) == 1)       // Only if GoTo Action is the one that defines Goto Bookmark
					destHandle = PdfNative.actionGetDestination(actHandle);
			}
			else
				destHandle = PdfNative.bookmarkGetDestination(handle);
				
			if(destHandle != 0)
			{
				pageHandle = PdfNative.destinationGetPage(destHandle);
				// The native display option is cast straight to DisplayOptions, so the enum values
				// must match the library's numbering.
				fDispOptions = (DisplayOptions)((int)PdfNative.destinationGetDisplayOption(destHandle));
				rectHandle = PdfNative.destinationGetRect(destHandle);

				if(pageHandle != 0)
				{
					// The library returns the page number as a double; it is truncated to int
					// here.
					fGoToPageNumber = (int)PdfNative.pageGetNumber(pageHandle);

					// The CropBox is preferred; the MediaBox is used only when the page has no
					// CropBox.
					boxHandle = PdfNative.pageGetCropBox(pageHandle); 
					if(boxHandle == 0)
						boxHandle = PdfNative.pageGetMediaBox(pageHandle); 

					// Scaling by 96/72 turns page units into 96-per-inch units. For example, a
					// height of 792 becomes 1056.
					pageHeight = (float)PdfNative.pageGetHeight(pageHandle) * 96F / 72F;
					left       = (float)PdfNative.rectGetLeft(boxHandle) * 96F / 72F;
					top        = (float)PdfNative.rectGetTop(boxHandle) * 96F / 72F;
					right      = (float)PdfNative.rectGetRight(boxHandle) * 96F / 72F;
					bottom     = (float)PdfNative.rectGetBottom(boxHandle) * 96F / 72F;

					// The y value is measured from pageHeight - bottom, and the height is bottom -
					// top. For example, with pageHeight 1056, a box with top 0 and bottom 1056
					// gives y 0 and height 1056.
					fBoundingRect = new RectangleF(left, pageHeight - bottom, (right - left), (bottom - top));
				}

				// The destination area is read even when pageHandle is 0. Unlike the page box, it
				// is not scaled by 96/72.
				bottomPos = (float)PdfNative.rectGetBottom(rectHandle);
				topPos = (float)PdfNative.rectGetTop(rectHandle);
				RightPos = (float)PdfNative.rectGetRight(rectHandle);
				leftPos = (float)PdfNative.rectGetLeft(rectHandle);
				fLeftTop = new PointF(leftPos, topPos);
				fRightBottom = new PointF(RightPos, bottomPos);	
			}
						
			// These links are stored as raw handles. Walking the tree means building a new
			// BookmarkItem from each non-zero handle.
			fFirstChildHandle = PdfNative.bookmarkGetFirstChild(handle);
			fNextItemHandle = PdfNative.bookmarkGetNext(handle);
			fParentHandle = PdfNative.bookmarkGetParent(handle);
		}

		///<summary>Nesting level of the bookmark item</summary>
		public int Level
		{
			get { return fLevel; }
		}

		///<summary>Index of the bookmark item</summary>
		public int Index
		{
			get { return fIndex; }
		}

		///<summary>Bookmark item's (Heading's) caption</summary>
		public string Title
		{
			get { return fTitle; }
		}

		///<summary>Instance Identifier</summary>
		public uint Handle
		{
			get { return fHandle; }
		}

		///<summary>Parent Instance Identifier</summary>
		public uint ParentHandle
		{
			get { return fParentHandle; }
		}

		///<summary>Next Item's Instance Identifier</summary>
		public uint NextItemHandle
		{
			get { return fNextItemHandle; }
		}

		///<summary>First Child's Instance Identifier</summary>
		public uint FirstChildHandle
		{
			get { return fFirstChildHandle; }
		}

		///<summary>Page Number to show on Goto (Page Number) Item's Select</summary>
		public int GoToPageNumber
		{
			get { return fGoToPageNumber; }
		}

		///<summary>Display Option(FitH, FitV, etc.) Instance</summary>
		public DisplayOptions DispOptions
		{
			get { return fDispOptions; }
		}

		/// <summary>
		/// <para>Point to be shown on View Upper Left</para>
		/// </summary>
		public PointF LeftTop
		{
			get { return fLeftTop; }
		}

		/// <summary>
		/// <para>Point to be shown on View Lower Right</para>
		/// </summary>
		public PointF RightBottom
		{
			get { return fRightBottom; }
		}

		/// <summary>
		/// <para>Bounding rectangle of the target page.</para>
		/// </summary>
		public RectangleF BoundingRect
		{
			get { return fBoundingRect; }
		}
	}
}
