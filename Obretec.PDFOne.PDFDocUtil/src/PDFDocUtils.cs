using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Obretec.PDFOne.PDFDocUtil
{
	/// <summary>
	/// Container class which hosts a PDF Document
	/// </summary>
	public class PDFDocUtils : IDisposable
	{
		//Conversion factors to convert from points to other units
		internal const float PointsPerInch = 72f;
		/// <summary>
		/// This is 72 points per inch divided by 25.4 mm per inch. For example, a width of 595 pt
		/// gives 595 / 2.8346457 ≈ 209.9 mm.
		/// </summary>
		internal const float PointsPerMillimeter = 2.8346457f;
		/// <summary>
		/// This is ten times the millimetre factor, so 595 pt gives ≈ 20.99 cm.
		/// </summary>
		internal const float PointsPerCentimeter = 28.346457f;
		/// <summary>
		/// There are 12 points per pica, so 612 pt gives 51 picas.
		/// </summary>
		internal const float PointsPerPica = 12f;

		private int rPageCount;
		private int currentPageIndex = 0;
		private Boolean mbIsDocLoaded = false;
		private UInt32 miDocHandle;
		private UInt32 miCurrentPageHandle;
		private UInt32 miRootBookmarkHandle;
		private Boolean rbDocExists = false;
		private Boolean rbCurrentPageExists = false;
		private int mAuthorizeRetryCount = 0;
		private Boolean _gsasActive = false;

		private RequestAuthorizeHandler RequestAuthorizeDoc;

		/// <summary>
		/// Returns the number of pages in the document
		/// </summary>
		public int PageCount
		{
			get
			{
				if (mbIsDocLoaded)
				{
					return rPageCount;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Returns true if a document has been loaded
		/// </summary>
		public Boolean IsDocLoaded
		{
			get
			{
				return mbIsDocLoaded;
			}
		}

		/// <summary>
		/// Used to notify licensee name to the PDFDocUtil SDK.
		/// Mandantory, if you have not stamped the name inside the SDK.
		/// </summary>
		public string RegisteredName
		{
			get
			{
				return mRegisteredName;
			}
			set
			{
				mRegisteredName = value;
			}
		}

		/// <summary>
		/// Used to notify the serial key  to the PDFDocUtil SDK. 
		/// Mandantory, if you have not stamped the serial key inside the SDK.
		/// </summary>
		public string SerialKey
		{
			get
			{
				return mSerialKey;
			}
			set
			{
				mSerialKey = value;
			}
		}

		/// <summary>
		/// Announces wheather the the call is to re-try opening the doc
		/// </summary>
		public event RequestAuthorizeHandler RequestAuthorize
		{
			// Synchronized accessors lock on this instance, so concurrent subscribe and
			// unsubscribe calls cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				RequestAuthorizeDoc = (RequestAuthorizeHandler)Delegate.Combine(RequestAuthorizeDoc, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				RequestAuthorizeDoc = (RequestAuthorizeHandler)Delegate.Remove(RequestAuthorizeDoc, value);
			}
		}

		protected virtual void OnRequestAuthorize(ref string password, ref Boolean tryAgain)
		{
			// The delegate is copied to a local so a concurrent unsubscribe cannot null it between
			// the check and the call.
			RequestAuthorizeHandler handler = RequestAuthorizeDoc;
			if ((handler != null))
			{
				// The count passed to the handler starts at 1 and rises with each prompt in the
				// same load. It is reset to 0 once the handler stops retrying, so the next load
				// starts again from 1.
				mAuthorizeRetryCount += 1;
				handler(this, mAuthorizeRetryCount, ref password, ref tryAgain);
				if (!tryAgain)
				{
					mAuthorizeRetryCount = 0;
				}
			}
			else
			{
				// With no subscriber, nobody can supply a password, so the load loop ends instead
				// of spinning.
				tryAgain = false;
			}
		}

		//Start gdip+ for the use of the class
		private void StartGdiPlus()
		{
			try
			{
				if (!_gsasActive)
				{
					PdfNative.startGDIPlus();
					_gsasActive = true;
				}
			}
			catch (Exception)
			{
				// If startup throws, the flag stays false, so the next call tries again.
				_gsasActive = false;
			}
		}

		//Close gdip+ within the use of the class
		private void StopGdiPlus()
		{
			try
			{
				if (_gsasActive)
				{
					PdfNative.stopGDIPlus();
					_gsasActive = false;
				}
			}
			catch (Exception)
			{
				// If shutdown throws, GDI+ is still considered active, so Dispose or the finalizer
				// can try again.
				_gsasActive = true;
			}
		}

		private string mRegisteredName = "";
		private string mSerialKey = "";

		/// <summary>
		/// Constructor
		/// </summary>
		public PDFDocUtils()
		{
			currentPageIndex = 0;
			mbIsDocLoaded = false;
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~PDFDocUtils()
		{
			//close the document, if already opened
			if (rbDocExists)
			{
				// Only documents that still exist are closed, so calling Dispose and then
				// finalizing does not close twice.
				CloseDocument();
			}

			StopGdiPlus();
		}

		//----------------------------------File Handling--------------------------------------------------------------------

		/// <summary>
		/// Loads the PDF document specified by its fully qualified path name.
		/// </summary>
		/// <param name="filePath">Fully qualified path name of the PDF document to load.</param>
		/// <param name="doRepair">TRUE to repair the document while loading; FALSE otherwise</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors LoadDocument(string filePath, Boolean doRepair)
		{
			IntPtr pstrFileName;
			IntPtr pstrRegName;
			IntPtr pstrSerialKey;
			Boolean isLoaded = false;
			DocUtilErrors eErrors = DocUtilErrors.Success;

			StartGdiPlus();

			// The licence is passed to the engine only when both the name and the key are
			// non-empty.
			if ((mRegisteredName != "") && (mSerialKey != ""))
			{
				pstrRegName = Marshal.StringToBSTR(mRegisteredName);
				pstrSerialKey = Marshal.StringToBSTR(mSerialKey);
				PdfNative.activateLicense(pstrRegName, pstrSerialKey);
				Marshal.FreeBSTR(pstrSerialKey);
				Marshal.FreeBSTR(pstrRegName);
			}

			if (rbDocExists)
			{
				CloseDocument();
			}

			//load the document
			miDocHandle = PdfNative.newPDFDocument();
			// A handle of 0 means the engine could not create a document.
			rbDocExists = (miDocHandle != 0);

			if (rbDocExists)
			{
				pstrFileName = Marshal.StringToBSTR(filePath);
				int iRetCode = PdfNative.documentLoad1(miDocHandle, pstrFileName, doRepair);
				Marshal.FreeBSTR(pstrFileName);

				Boolean tryAgain = true;
				while (tryAgain)
				{
					if (iRetCode == 1)
					{
						eErrors = DocUtilErrors.Success;
						isLoaded = true;
						tryAgain = false;
					}
					else if (iRetCode == 4)
					{
						eErrors = DocUtilErrors.PasswordRequired;
						string password = "";

						// The handler may set the password and decide whether to retry. The
						// authorize-and-reload below runs even when it declines, so a password it
						// supplied is still tried once.
						OnRequestAuthorize(ref password, ref tryAgain);

						SettingsBlock loadAuthorizeParams = new SettingsBlock();
						IntPtr pLoadAuthorizeParams = Marshal.AllocHGlobal(Marshal.SizeOf(loadAuthorizeParams));
						Marshal.StructureToPtr(loadAuthorizeParams, pLoadAuthorizeParams, false);

						IntPtr pstrPassword = Marshal.StringToBSTR(password);
						PdfNative.documentAuthorize(miDocHandle, pLoadAuthorizeParams, pstrPassword, false);
						Marshal.FreeBSTR(pstrPassword);
						Marshal.FreeHGlobal(pLoadAuthorizeParams);

						pstrFileName = Marshal.StringToBSTR(filePath);
						iRetCode = PdfNative.documentLoad1(miDocHandle, pstrFileName, doRepair);
						Marshal.FreeBSTR(pstrFileName);

						if (!tryAgain)
						{
							// When the handler declines to retry, the loop goes round once more
							// only if the reload just succeeded. That extra pass lets the code-1
							// branch record success and set isLoaded.
							tryAgain = (iRetCode == 1);
						}
					}
					else if (iRetCode == 10)
					{
						eErrors = DocUtilErrors.InvalidPassword;
						// Rewriting code 10 to 4 sends the next loop pass back into the password
						// prompt, so a wrong password simply asks again. The counter check below
						// stops this after more than 100 attempts and reports a load failure.
						iRetCode = 4;
						if (mAuthorizeRetryCount > 100)
						{
							mAuthorizeRetryCount = 0;
							tryAgain = false;
							eErrors = DocUtilErrors.DocFileNameLoadFailed;
						}
					}
					else
					{
						eErrors = DocUtilErrors.DocFileNameLoadFailed;
						tryAgain = false;
					}
				}

				if (isLoaded)
				{
					miRootBookmarkHandle = PdfNative.documentGetBookmarkRoot(miDocHandle);
					rPageCount = PdfNative.documentGetPageCount(miDocHandle);
					// A document that opens but reports zero or fewer pages is treated as a failed
					// load.
					if (rPageCount <= 0)
					{
						eErrors = DocUtilErrors.InvalidPageCount;
					}
				}
			}
			else
			{
				eErrors = DocUtilErrors.InvalidDocumentHandle;
			}

			// The document counts as loaded only when every step succeeded, including a positive
			// page count.
			mbIsDocLoaded = (eErrors == DocUtilErrors.Success);

			// On any failure the native document is closed again, so no half-loaded handle is left
			// behind.
			if (!mbIsDocLoaded && rbDocExists)
			{
				CloseDocument();
			}

			return eErrors;
		}

		/// <summary>
		/// Loads the PDF document provided by the passed in Stream object
		/// </summary>
		/// <param name="stream">Stream to load the PDF document from</param>
		/// <param name="doRepair">TRUE to repair the document while loading; FALSE otherwise</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors LoadDocument(Stream stream, Boolean doRepair)
		{
			IntPtr pRegName;
			IntPtr pSerialKey;
			Boolean isLoaded = false;
			DocUtilErrors eErrors = DocUtilErrors.Success;

			StartGdiPlus();

			if ((mRegisteredName != "") && (mSerialKey != ""))
			{
				pRegName = Marshal.StringToBSTR(mRegisteredName);
				pSerialKey = Marshal.StringToBSTR(mSerialKey);
				PdfNative.activateLicense(pRegName, pSerialKey);
				Marshal.FreeBSTR(pSerialKey);
				Marshal.FreeBSTR(pRegName);
			}

			if (rbDocExists)
			{
				CloseDocument();
			}

			//load the document
			miDocHandle = PdfNative.newPDFDocument();
			rbDocExists = (miDocHandle != 0);

			if (rbDocExists)
			{
				StreamComWrapper pfile = new StreamComWrapper(stream);
				int iRetCode = PdfNative.documentLoad3(miDocHandle, pfile, doRepair);

				Boolean tryAgain = true;
				while (tryAgain)
				{
					if (iRetCode == 1)
					{
						eErrors = DocUtilErrors.Success;
						isLoaded = true;
						tryAgain = false;
					}
					else if (iRetCode == 4)
					{
						eErrors = DocUtilErrors.PasswordRequired;
						string password = "";

						OnRequestAuthorize(ref password, ref tryAgain);

						SettingsBlock loadAuthorizeParams = new SettingsBlock();
						IntPtr pLoadAuthorizeParams = Marshal.AllocHGlobal(Marshal.SizeOf(loadAuthorizeParams));
						Marshal.StructureToPtr(loadAuthorizeParams, pLoadAuthorizeParams, false);

						IntPtr pstrPassword = Marshal.StringToBSTR(password);
						PdfNative.documentAuthorize(miDocHandle, pLoadAuthorizeParams, pstrPassword, false);
						Marshal.FreeBSTR(pstrPassword);
						Marshal.FreeHGlobal(pLoadAuthorizeParams);

						// The same StreamComWrapper is reused for the reload, so the engine reads
						// the stream again through the same wrapper.
						iRetCode = PdfNative.documentLoad3(miDocHandle, pfile, doRepair);

						if (!tryAgain)
						{
							// When the handler declines, the loop continues only to record a
							// reload that has already succeeded.
							tryAgain = (iRetCode == 1);
						}
					}
					else if (iRetCode == 10)
					{
						eErrors = DocUtilErrors.InvalidPassword;
						// Code 10 is rewritten to 4 so the next pass prompts again. After more
						// than 100 prompts the counter is reset and the stream load is reported as
						// failed.
						iRetCode = 4;
						if (mAuthorizeRetryCount > 100)
						{
							mAuthorizeRetryCount = 0;
							tryAgain = false;
							eErrors = DocUtilErrors.DocStreamLoadFailed;
						}
					}
					else
					{
						eErrors = DocUtilErrors.DocStreamLoadFailed;
						tryAgain = false;
					}
				}

				if (isLoaded)
				{
					miRootBookmarkHandle = PdfNative.documentGetBookmarkRoot(miDocHandle);
					rPageCount = PdfNative.documentGetPageCount(miDocHandle);
					if (rPageCount <= 0)
					{
						eErrors = DocUtilErrors.InvalidPageCount;
					}
				}
			}
			else
			{
				eErrors = DocUtilErrors.InvalidDocumentHandle;
			}

			mbIsDocLoaded = (eErrors == DocUtilErrors.Success);

			if (!mbIsDocLoaded && rbDocExists)
			{
				CloseDocument();
			}

			return eErrors;
		}

		/// <summary>
		/// Loads the PDF document specified by its fully qualified path name.
		/// </summary>
		/// <param name="filePath">Fully qualified path name of the PDF document to load.</param>
		/// <param name="password">Password to be used to open the document, which should be encrypted and permissions constrained.</param>
		/// <param name="doRepair">TRUE to repair the document while loading; FALSE otherwise</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors LoadDocument(string filePath, string password, Boolean doRepair)
		{
			IntPtr pstrFileName;
			IntPtr pstrPassword;
			IntPtr pRegName;
			IntPtr pSerialKey;
			Boolean isLoaded = false;
			DocUtilErrors eErrors = DocUtilErrors.Success;

			StartGdiPlus();

			if ((mRegisteredName != "") && (mSerialKey != ""))
			{
				pRegName = Marshal.StringToBSTR(mRegisteredName);
				pSerialKey = Marshal.StringToBSTR(mSerialKey);
				PdfNative.activateLicense(pRegName, pSerialKey);
				Marshal.FreeBSTR(pSerialKey);
				Marshal.FreeBSTR(pRegName);
			}

			if (rbDocExists)
			{
				CloseDocument();
			}

			//load the document
			miDocHandle = PdfNative.newPDFDocument();
			rbDocExists = (miDocHandle != 0);

			if (rbDocExists)
			{
				// In this overload the password is given to the engine before the load, and no
				// callback retry follows. Codes 4 and 10 are returned directly to the caller.
				SettingsBlock loadAuthorizeParams = new SettingsBlock();
				IntPtr pLoadAuthorizeParams = Marshal.AllocHGlobal(Marshal.SizeOf(loadAuthorizeParams));
				Marshal.StructureToPtr(loadAuthorizeParams, pLoadAuthorizeParams, false);

				pstrPassword = Marshal.StringToBSTR(password);
				PdfNative.documentAuthorize(miDocHandle, pLoadAuthorizeParams, pstrPassword, false);
				Marshal.FreeBSTR(pstrPassword);
				Marshal.FreeHGlobal(pLoadAuthorizeParams);

				pstrFileName = Marshal.StringToBSTR(filePath);
				int iRetCode = PdfNative.documentLoad1(miDocHandle, pstrFileName, doRepair);
				Marshal.FreeBSTR(pstrFileName);

				if (iRetCode == 1)
				{
					isLoaded = true;
				}
				else if (iRetCode == 4)
				{
					eErrors = DocUtilErrors.PasswordRequired;
				}
				else if (iRetCode == 10)
				{
					eErrors = DocUtilErrors.InvalidPassword;
				}
				else
				{
					eErrors = DocUtilErrors.DocFileNameLoadFailed;
				}

				if (isLoaded)
				{
					miRootBookmarkHandle = PdfNative.documentGetBookmarkRoot(miDocHandle);
					rPageCount = PdfNative.documentGetPageCount(miDocHandle);
					if (rPageCount <= 0)
					{
						eErrors = DocUtilErrors.InvalidPageCount;
					}
				}
			}
			else
			{
				eErrors = DocUtilErrors.InvalidDocumentHandle;
			}

			mbIsDocLoaded = (eErrors == DocUtilErrors.Success);

			if (!mbIsDocLoaded && rbDocExists)
			{
				CloseDocument();
			}

			return eErrors;
		}

		/// <summary>
		/// Loads the PDF document stored in Stream object.
		/// </summary>
		/// <param name="stream">Stream to load the PDF document from</param>
		/// <param name="password">Password to be used to open the document, which should be encrypted and permissions constrained.</param>
		/// <param name="doRepair">TRUE to repair the document while loading; FALSE otherwise</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors LoadDocument(Stream stream, string password, Boolean doRepair)
		{
			IntPtr pRegName;
			IntPtr pSerialKey;
			IntPtr pstrPassword;
			Boolean isLoaded = false;
			DocUtilErrors eErrors = DocUtilErrors.Success;

			StartGdiPlus();

			if ((mRegisteredName != "") && (mSerialKey != ""))
			{
				pRegName = Marshal.StringToBSTR(mRegisteredName);
				pSerialKey = Marshal.StringToBSTR(mSerialKey);
				PdfNative.activateLicense(pRegName, pSerialKey);
				Marshal.FreeBSTR(pSerialKey);
				Marshal.FreeBSTR(pRegName);
			}

			if (rbDocExists)
			{
				CloseDocument();
			}

			//load the document
			miDocHandle = PdfNative.newPDFDocument();
			rbDocExists = (miDocHandle != 0);

			if (rbDocExists)
			{
				StreamComWrapper pfile;
				int iRetCode;

				SettingsBlock loadAuthorizeParams = new SettingsBlock();
				IntPtr pLoadAuthorizeParams = Marshal.AllocHGlobal(Marshal.SizeOf(loadAuthorizeParams));

				Marshal.StructureToPtr(loadAuthorizeParams, pLoadAuthorizeParams, false);

				pstrPassword = Marshal.StringToBSTR(password);
				PdfNative.documentAuthorize(miDocHandle, pLoadAuthorizeParams, pstrPassword, false);
				Marshal.FreeBSTR(pstrPassword);

				Marshal.FreeHGlobal(pLoadAuthorizeParams);

				pfile = new StreamComWrapper(stream);

				iRetCode = PdfNative.documentLoad3(miDocHandle, pfile, doRepair);

				switch (iRetCode)
				{
					case 1:
						isLoaded = true;
						break;
					case 4:
						eErrors = DocUtilErrors.PasswordRequired;
						break;
					case 10:
						eErrors = DocUtilErrors.InvalidPassword;
						break;
					default:
						eErrors = DocUtilErrors.DocStreamLoadFailed;
						break;
				}

				if (isLoaded)
				{
					miRootBookmarkHandle = PdfNative.documentGetBookmarkRoot(miDocHandle);
					rPageCount = PdfNative.documentGetPageCount(miDocHandle);
					if (rPageCount <= 0)
					{
						eErrors = DocUtilErrors.InvalidPageCount;
					}
				}
			}
			else
			{
				eErrors = DocUtilErrors.InvalidDocumentHandle;
			}

			mbIsDocLoaded = (eErrors == DocUtilErrors.Success);

			if (!mbIsDocLoaded && rbDocExists)
			{
				CloseDocument();
			}

			return eErrors;
		}


		/// <summary>
		/// Saves the currently loaded PDF document with specified file name.
		/// </summary>
		/// <param name="filePath">Fully qualified path name of the PDF document.</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors SaveDocument(string filePath)
		{
			IntPtr fileNamePtr = IntPtr.Zero;
			IntPtr saveParams = IntPtr.Zero;

			DocUtilErrors eErrors = DocUtilErrors.Success;

			// With no loaded document nothing is written, and Success is still returned.
			if (mbIsDocLoaded)
			{
				FeatureFlags tagSaveParams = new FeatureFlags();
				saveParams = Marshal.AllocHGlobal(Marshal.SizeOf(tagSaveParams));

				Marshal.StructureToPtr(tagSaveParams, saveParams, false);

				fileNamePtr = Marshal.StringToBSTR(filePath);

				if (PdfNative.documentSave1(miDocHandle, fileNamePtr, saveParams) != 1)
				{
					eErrors = DocUtilErrors.UnknownError;
				}
				Marshal.FreeBSTR(fileNamePtr);

				Marshal.FreeHGlobal(saveParams);
			}

			return eErrors;
		}

		/// <summary>
		/// Saves the currently loaded PDF document with specified Stream object.
		/// </summary>
		/// <param name="stream">Stream to store the PDF document</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors SaveDocument(Stream stream)
		{
			//
			// invoke the document to save the PDF to specified stream
			//
			FeatureFlags tagSaveParams = new FeatureFlags();
			IntPtr saveParams = IntPtr.Zero;
			DocUtilErrors eErrors = DocUtilErrors.Success;

			if (mbIsDocLoaded)
			{
				saveParams = Marshal.AllocHGlobal(Marshal.SizeOf(tagSaveParams));

				Marshal.StructureToPtr(tagSaveParams, saveParams, false);

				StreamComWrapper pfile = new StreamComWrapper(stream);

				if (PdfNative.documentSave3(miDocHandle, pfile, saveParams) != 1)
				{
					eErrors = DocUtilErrors.UnknownError;
				}

				Marshal.FreeHGlobal(saveParams);
			}

			return eErrors;
		}

		private DocUtilErrors CheckPage(int pageIndex)
		{
			DocUtilErrors eError;

			// This starts GDI+ without the try/catch used in StartGdiPlus, so a failure here
			// reaches the caller.
			if (!_gsasActive)
			{
				PdfNative.startGDIPlus();
				_gsasActive = true;
			}

			if (!rbDocExists)
			{
				return DocUtilErrors.InvalidDocumentHandle;
			}

			// Page indexes are 1-based, so valid values run from 1 to rPageCount inclusive; 0 is
			// rejected.
			if ((pageIndex < 1) || (pageIndex > rPageCount))
			{
				return DocUtilErrors.InvalidPageIndex;
			}

			eError = DocUtilErrors.Success;

			// Each check replaces the shared current page handle, so later page calls act on the
			// last page that was checked.
			miCurrentPageHandle = PdfNative.documentGetPage(miDocHandle, pageIndex);
			rbCurrentPageExists = ((miCurrentPageHandle == 0) ? false : true);

			if (rbCurrentPageExists)
			{
				currentPageIndex = pageIndex;
			}
			else
			{
				eError = DocUtilErrors.InvalidPageHandle;
			}

			return eError;
		}

		//---------------------'Document Hierachy ---------------------

		/// <summary>
		/// Closes the current PDF document and frees the resources allocated to it().
		/// </summary>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors CloseDocument()
		{
			DocUtilErrors eError = DocUtilErrors.Success;

			//closes the document if already loaded
			if (rbDocExists)
			{
				if (PdfNative.documentClose(miDocHandle) != 1)
				{
					eError = DocUtilErrors.CloseDocumentFailed;
				}
				else
				{
					// The engine's free call reports success with 0, while documentClose reports
					// success with 1.
					Boolean isFreed = (PdfNative.freePDFDocument(ref miDocHandle) == 0);
					mbIsDocLoaded = false;

					if (!isFreed)
					{
						// If the free call fails, rbDocExists stays true, so a later CloseDocument
						// or Dispose will try again.
						return DocUtilErrors.FreeDocumentFailed;
					}

					rbDocExists = false;
				}
			}
			else
			{
				// Closing when no document exists is reported as an error rather than silently
				// ignored.
				eError = DocUtilErrors.InvalidDocumentHandle;
			}

			return eError;
		}

		//---------------------'Page Hierachy ---------------------

		/// <summary>
		/// Gets the width and height of the PDF page with specified index and unit.
		/// </summary>
		/// <param name="pageIndex">Index of the PDF page</param>
		/// <param name="unit">Unit of measurement for the dimensions, of type MeasurementUnit</param> 
		/// <param name="width">Out parameter to receive width of the PDF page</param>
		/// <param name="height">Out parameter to receive height of the PDF page</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors GetPageSize(int pageIndex, MeasurementUnit unit, out double width, out double height)
		{
			DocUtilErrors eErrors = DocUtilErrors.Success;
			// A value of -1 marks a size that was never read, for example after a bad page index.
			width = -1;
			height = -1;

			if (rbDocExists)
			{
				eErrors = CheckPage(pageIndex);
				if (eErrors != DocUtilErrors.Success)
				{
					return eErrors;
				}

				if (rbCurrentPageExists)
				{
					height = PdfNative.pageGetHeight(miCurrentPageHandle);
					width = PdfNative.pageGetWidth(miCurrentPageHandle);

					switch (unit)
					{
						//Returns the page size in inches.
						case MeasurementUnit.Inch:
							{
								width = width / PointsPerInch;
								height = height / PointsPerInch;
								break;
							}
						//Returns the page size in millimeters.
						case MeasurementUnit.MilliMeter:
							{
								width = width / PointsPerMillimeter;
								height = height / PointsPerMillimeter;
								break;
							}
						//Returns the page size in centimeters.
						case MeasurementUnit.CentiMeter:
							{
								width = width / PointsPerCentimeter;
								height = height / PointsPerCentimeter;
								break;
							}
						//Returns the page size in picas.
						case MeasurementUnit.Pica:
							{
								width = width / PointsPerPica;
								height = height / PointsPerPica;
								break;
							}

						// MeasurementUnit.Point and any other value leave the engine's point
						// values unchanged.
						default:

							break;
					}
				}
				else
				{
					width = -1;
					height = -1;
				}
			}
			else
			{
				return DocUtilErrors.InvalidDocumentHandle;
			}

			return DocUtilErrors.Success;
		}

		/// <summary>
		/// Renders the page to the stream as an image
		/// </summary>
		/// <param name="stream">Stream to render the image</param>
		/// <param name="pageIndex">The page index of the page to render</param>
		/// <param name="resX">The horizontal resolution (DPI) value for the image</param>
		/// <param name="resY">The vertical resolution (DPI) value for the image</param>
		/// <param name="rotationAngle">Specify the value of 0, 90, 180 or 270 to rotate the image clockwise</param>
		/// <returns>Returns a DocUtilErrors value indicating whether the function is successful or not</returns>
		public DocUtilErrors DrawPage(ref Stream stream, int pageIndex, double resX, double resY, int rotationAngle)
		{
			DocUtilErrors eErrors;

			if (!rbDocExists)
			{
				return DocUtilErrors.InvalidDocumentHandle;
			}

			eErrors = CheckPage(pageIndex);
			if (eErrors != DocUtilErrors.Success)
			{
				return eErrors;
			}

			if (stream == null)
			{
				return DocUtilErrors.InvalidStreamRef;
			}

			double rPageWidth;
			double rPageHeight;
			// The size is read in points; the width and height go to the engine below.
			GetPageSize(pageIndex, MeasurementUnit.Point, out rPageWidth, out rPageHeight);

			//'' setup image params tag
			MetricsRecord tagImageParams = new MetricsRecord();
			StreamRecord tagWrapperValue = new StreamRecord();

			//
			// launch docUtilSDK and fill in the image buffer
			//
			StreamComWrapper pfile = new StreamComWrapper(stream);

			IntPtr pImageParams = Marshal.AllocHGlobal(Marshal.SizeOf(tagImageParams));
			IntPtr pUserSpaceWrapperPtr = Marshal.AllocHGlobal(Marshal.SizeOf(tagWrapperValue));

			tagWrapperValue.Stream = pfile;
			tagWrapperValue.Position = 0;
			tagWrapperValue.IsOpen = true;
			// Page width and height in points are truncated to whole numbers and passed in Length
			// and Capacity. For example, 595.3 becomes 595.
			tagWrapperValue.Length = (uint)rPageWidth;
			tagWrapperValue.Capacity = (uint)rPageHeight;

			//'' setup image parameters to render, fill the tag instance
			tagImageParams.Index = pageIndex;
			// The rotation angle and the X and Y resolutions travel in the Steps, Minimum and
			// Maximum fields of the record.
			tagImageParams.Steps = rotationAngle;
			tagImageParams.Minimum = resX;
			tagImageParams.Maximum = resY;
			tagImageParams.Locked = false;
			tagImageParams.Enabled = true;
			tagImageParams.Visible = false;

			eErrors = DocUtilErrors.Success;

			// Both records are copied into unmanaged memory before the call, because the engine
			// reads them through pointers.
			Marshal.StructureToPtr(tagWrapperValue, pUserSpaceWrapperPtr, false);
			Marshal.StructureToPtr(tagImageParams, pImageParams, false);

			//
			// invoke the document to re-draw the page
			// stream buffer will be filled by the above call
			//
			try
			{
				PdfNative.docRenderToImage(miDocHandle,
					pUserSpaceWrapperPtr, pImageParams);
			}
			catch (System.Runtime.InteropServices.SEHException)
			{
				if (stream != null)
				{
					stream.Close();
				}
				// Because the stream is passed by ref, the caller sees null after a native crash
				// during rendering, and that stream has been closed.
				stream = null;
			}

			// An empty stream after rendering also counts as a failure, since nothing was drawn.
			if ((stream == null) || (stream.Length == 0))
			{
				eErrors = DocUtilErrors.RenderPageFailed;
			}

			Marshal.FreeHGlobal(pImageParams);
			Marshal.FreeHGlobal(pUserSpaceWrapperPtr);

			return eErrors;
		}

		//---------------------'Outline Hierachy ---------------------

		/// <summary>
		/// Gets a BookmarkItem object from the Bookmark Handle specified.
		/// </summary>
		/// <param name="bookmarkHandle">A native bookmark handle</param>
		/// <returns>Returns a BookmarkItem object that internally holds the underlying native object 
		/// pertaining to the passed in bookmarkHandle</returns>
		public BookmarkItem GetBookmark(UInt32 bookmarkHandle)
		{
			if (rbDocExists)
			{
				//check whether the given handle is valid or not
				if (bookmarkHandle == 0)
				{
					// A zero handle means the bookmark does not exist, so null is returned instead
					// of an empty item.
					return null;
				}

				//allocate a BookmarkItem object and return the same
				return new BookmarkItem(bookmarkHandle);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Gets a BookmarkItem object from the root bookmark
		/// </summary>
		/// <returns>Returns a BookmarkItem object that internally holds the Root bookmark pertaining to the document</returns>
		public BookmarkItem GetBookmarksRoot()
		{
			if (!rbDocExists)
			{
				return null;
			}

			UInt32 hBookmarkHdl = PdfNative.documentGetBookmarkRoot(miDocHandle);

			// This returns the first child of the bookmark root, not the root itself. If the root
			// has no children, the handle is 0 and null is returned.
			return GetBookmark(PdfNative.bookmarkGetFirstChild(hBookmarkHdl));
		}

		/// <summary>
		/// Dispose off the resources pertaining to this object
		/// </summary>
		public void Dispose()
		{
			//close the document, if already opened
			if (rbDocExists)
			{
				CloseDocument();
			}

			StopGdiPlus();
		}
	}
}
