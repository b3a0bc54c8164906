// Example for part 002: loads a PDF through PDFDocUtils, prints its page count, each page's size
// and the bookmark tree, and draws page 1 to a PNG file.
// Usage: mono PdfInfo.exe file.pdf [page1.png]
using System;
using System.IO;
using Obretec.PDFOne.PDFDocUtil;

class PdfInfo
{
	static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: PdfInfo.exe file.pdf [page1.png]");
			// Exit status 2 marks a usage error; 1 marks a failed load or draw, and 0 marks
			// success.
			return 2;
		}
		using (PDFDocUtils doc = new PDFDocUtils())
		{
			DocUtilErrors err = doc.LoadDocument(args[0], false);
			if (err != DocUtilErrors.Success)
			{
				Console.Error.WriteLine("Cannot load {0}: {1}", args[0], err);
				return 1;
			}
			Console.WriteLine("Pages: {0}", doc.PageCount);
			// Pages are numbered from 1 through PageCount inclusive.
			for (int i = 1; i <= doc.PageCount; i++)
			{
				double w, h, wmm, hmm;
				doc.GetPageSize(i, MeasurementUnit.Point, out w, out h);
				doc.GetPageSize(i, MeasurementUnit.MilliMeter, out wmm, out hmm);
				Console.WriteLine("Page {0}: {1:0.##} x {2:0.##} pt ({3:0.#} x {4:0.#} mm)", i, w, h, wmm, hmm);
			}
			Console.WriteLine("Bookmarks:");
			Print(doc, doc.GetBookmarksRoot());

			string png = args.Length > 1 ? args[1] : "page1.png";
			Stream stream = new FileStream(png, FileMode.Create);
			// The stream goes by ref, so the call can change what the variable holds; the null
			// check before Close allows for that.
			err = doc.DrawPage(ref stream, 1, 96, 96, 0);
			if (stream != null)
				stream.Close();
			Console.WriteLine("Page 1 drawn to {0}: {1}", png, err);
			// A load failure has already returned, so the exit status here rests on the drawing
			// alone.
			return err == DocUtilErrors.Success ? 0 : 1;
		}
	}

	static void Print(PDFDocUtils doc, BookmarkItem item)
	{
		// Walks one level's siblings until GetBookmark gives null; each item's children print
		// before its next sibling, indented two spaces per Level, so a level-2 title gets four.
		for (; item != null; item = doc.GetBookmark(item.NextItemHandle))
		{
			Console.WriteLine("{0}{1} -> page {2}", new string(' ', 2 * item.Level), item.Title, item.GoToPageNumber);
			Print(doc, doc.GetBookmark(item.FirstChildHandle));
		}
	}
}
