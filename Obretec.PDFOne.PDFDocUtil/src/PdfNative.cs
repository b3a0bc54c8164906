using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Obretec.PDFOne.PDFDocUtil
{
    /// <summary>
    /// <para>Wrapper for the native PDF library API.</para>
    /// </summary>
    internal class PdfNative
    {
        /// <summary>
        /// <para>Name of the native PDF library</para>
        /// </summary>
        private const string fgtLibPopper = "gtpdf32.dll";

        #region API functions

        /// <summary>
        /// <para>Creates a new PDF document instance.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint newPDFDocument();

        /// <summary>
        /// <para>Activate the license for this component.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint activateLicense(IntPtr regName, IntPtr serial);


        /// <summary>
        /// <para>Decrements the reference object counter, when the reference count of the object reaches zero the object will destroy automatically.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint freePDFDocument(ref uint aDocHandle);

        /// <summary>
        /// <para>Loads a PDF Document from a file.</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <param name="aFilename">Filename</param>
        /// <param name="doRepair">ShouldRepair</param>
        /// <returns>1 or 0</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern sbyte documentLoad1(uint aDocHandle, IntPtr aFilename, bool doRepair);


        /// <summary>
        /// <para>Loads a PDF Document from an IStream.</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <param name="Stream">PDF Document Stream input</param>
        /// <param name="doRepair">ShouldRepair</param>
        /// <returns>1 or 0</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern sbyte documentLoad3(uint aDocHandle, IComStream Stream, bool doRepair);


        /// <summary>
        /// <para>Saves a document to a File under the given Filename with the specified Flags.</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <param name="aFileName">Filename</param>
        /// <param name="saveFlags">File Save Flags</param>
        /// <returns>1 or 0</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern sbyte documentSave1(uint aDocHandle, IntPtr aFileName,
            IntPtr saveFlags);


        /// <summary>
        /// <para>Saves a Document to an IStream</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <param name="Stream">PDF Document Stream input</param>
        /// <param name="saveFlags">File Save Flags</param>
        /// <returns>1 or 0</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern sbyte documentSave3(uint aDocHandle, IComStream Stream,
            IntPtr saveFlags);


        /// <summary>
        /// <para>Performs authorization of the current session with the specified parameters</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <param name="APerm">Document Permissions for User</param>
        /// <param name="APassword">Authorization OwnerPassword WideString</param>
        /// <param name="AEnable">true if enabled and false for disabled</param>
        /// <returns>1 or 0</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern sbyte documentAuthorize(uint aDocHandle, IntPtr APerm,
            IntPtr APassword, bool AEnable);


        /// <summary>
        /// <para>Unloads a document from the Instance.</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <returns>1 or 0</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern sbyte documentClose(uint aDocHandle);


        /// <summary>
        /// <para>Returns auxiliary information about the loaded PDF document, such as the Title, the Author and the creation and
        /// modification date.</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <returns>A vaild Instance Identifier for successfull execution. 0 for a fail result</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint getInfo1(uint aDocHandle);


        /// <summary>
        /// <para>Returns the number of pages in a loaded PDF Document</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <returns>Page count or 0(Zero) for a fail result</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int documentGetPageCount(uint aDocHandle);

        /// <summary>
        /// <para>Retrieves the page handle at a given 0-based index.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint documentGetPage(uint aDocHandle, int aIndex);


        /// <summary>
        /// <para>Retrieves the page number of the given page handle.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double pageGetNumber(uint aPageHnd);




        /// <summary>
        /// <para>Produces a BitMap image out of the given PDF document, draws the BitMap Image(or images in parts) at the specified
        /// context with the required options(Page Number, Scale, Rotation etc.) with the passed properties.</para>
        /// </summary>
        /// <param name="aDocHandle">Instance Identifier</param>
        /// <param name="RenderProps">Specifies the Render Properties(Page Number, Rotation etc.) for the PDF document to Draw</param>
        /// <param name="ParseProp">Specifies the Render Procedure Parameters(Text and Vector Arts Graphics pen options) that should be passed on to the PDF document during Render</param>
        /// <returns>1 or 0</returns>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern sbyte docRenderToImage(uint aDocHandle, IntPtr RenderProps,
            IntPtr ParseProp);


        /// <summary>
        /// <para>Returns the specified Page's Height.</para>
        /// </summary>
        /// <param name="aPageHnd">Instance Identifier</param>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double pageGetHeight(uint aPageHnd);


        /// <summary>
        /// <para>Returns the specified Page's Width.</para>
        /// </summary>
        /// <param name="aPageHnd">Instance Identifier</param>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double pageGetWidth(uint aPageHnd);


        /// <summary>
        /// <para>Returns the CropBox Rectangle handle of the specified Page.</para>
        /// </summary>
        /// <param name="aPageHnd">Instance Identifier</param>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint pageGetCropBox(uint aPageHnd);

        /// <summary>
        /// <para>Returns the MediaBox Rectangle handle of the specified Page.</para>
        /// </summary>
        /// <param name="aPageHnd">Instance Identifier</param>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint pageGetMediaBox(uint aPageHnd);


        /// <summary>
        /// <para>Raise Gdi+ flag</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void startGDIPlus();


        /// <summary>
        /// <para>Destroy Gdi+ flag for the given library</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void stopGDIPlus();

        /// <summary>
        /// <para>Retrieves the bookmark object a given document handle.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint documentGetBookmarkRoot(uint aDocHandle);

        /// <summary>
        /// Every bookmark export takes the native bookmark handle and returns values straight from
        /// the library. Callers in this namespace treat a returned handle of 0 as "no such item".
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int bookmarkGetLevel(uint aBookmarkHnd);

        /// <summary>
        /// The index is returned as reported by the library and stored as-is by BookmarkItem.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int bookmarkGetBookmarkIndex(uint aBookmarkHnd);

        /// <summary>
        /// Returns 0 when the bookmark has no action. BookmarkItem then reads the bookmark's own
        /// destination instead.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint bookmarkGetAction(uint aBookmarkHnd);

        /// <summary>
        /// This is consulted only when the bookmark has no action.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint bookmarkGetDestination(uint aBookmarkHnd);

        /// <summary>
        /// Returns a BSTR pointer that the caller must release with Marshal.FreeBSTR after copying
        /// it to a managed string.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr bookmarkGetTitle(uint aBookmarkHnd);

        /// <summary>
        /// Returned as a raw pointer; no marshalling is applied to it here.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr bookmarkGetFlags(uint aBookmarkHnd);

        /// <summary>
        /// The count is returned as an int, as reported by the library.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int bookmarkGetCount(uint aBookmarkHnd);

        /// <summary>
        /// Returns 0 when the bookmark has no children. With bookmarkGetNext, this gives a
        /// depth-first walk of the outline.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint bookmarkGetFirstChild(uint aBookmarkHnd);

        /// <summary>
        /// The last-child and previous-sibling links allow walking the children from the end.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint bookmarkGetLastChild(uint aBookmarkHnd);

        /// <summary>
        /// Returns the parent link; BookmarkItem stores it as ParentHandle.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint bookmarkGetParent(uint aBookmarkHnd);

        /// <summary>
        /// Returns 0 after the last sibling, which ends a walk across one level.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint bookmarkGetNext(uint aBookmarkHnd);

        /// <summary>
        /// This is the mirror of bookmarkGetNext, for walking siblings backwards.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint bookmarkGetPrev(uint aBookmarkHnd);


        /// <summary>
        /// Rectangle edges come back as doubles in the library's own units. BookmarkItem scales the
        /// page box edges by 96/72 but leaves destination edges as they are.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double rectGetLeft(uint aRectHnd);

        /// <summary>
        /// Top and bottom are read separately. BookmarkItem computes a height as bottom minus top,
        /// so it assumes bottom is not below top in these values.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double rectGetTop(uint aRectHnd);

        /// <summary>
        /// The right edge is used with the left edge to give the width as right minus left.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double rectGetRight(uint aRectHnd);

        /// <summary>
        /// Bottom is also used to place the rectangle at pageHeight minus bottom.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double rectGetBottom(uint aRectHnd);


        /// <summary>
        /// <para>Returns the page handle of the PDF Destination.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint destinationGetPage(uint ADestHandle);

        /// <summary>
        /// <para>Returns the display option (fit Flag) of the PDF Destination.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint destinationGetDisplayOption(uint ADestHandle);

        /// <summary>
        /// <para>Returns the Rectangle handle of the PDF Destination.</para>
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint destinationGetRect(uint ADestHandle);

        /// <summary>
        /// BookmarkItem treats a type of 1 as the only one whose destination it follows; any other
        /// type yields no target page.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int actionGetType(uint aActHandle);

        /// <summary>
        /// This is called only for the action type BookmarkItem follows. Its result is then handled
        /// exactly like a bookmark's own destination.
        /// </summary>
        [DllImport(fgtLibPopper)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint actionGetDestination(uint aActHandle);

        #endregion
    }
}
