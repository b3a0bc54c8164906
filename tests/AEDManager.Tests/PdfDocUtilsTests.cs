/*
 * Tests `PDFDocUtils` against PDFs built in memory and a password-protected file: loading, page
 * sizes in different units, saving, rendering a rotated page to PNG, password handling and reading
 * the outline tree. `MarksPdf` writes a small two-page PDF with an outline by hand, so the tests
 * need no external file. Each test loads its own `PDFDocUtils` inside a `using` block and checks
 * the returned `DocUtilErrors` codes as well as the values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Obretec.PDFOne.PDFDocUtil;
using Xunit;

namespace AEDManager.Tests
{
    public class PdfDocUtilsTests
    {
        // Two pages (Letter, A4) and an outline: Chapter 1 (page 1, Fit) with child Section 1.1
        // (page 2, XYZ 36 700), then "Übersicht" (UTF-16 title, GoTo action to page 2, FitH).
        static MemoryStream MarksPdf()
        {
            // Object i in this array becomes PDF object i + 1, so the references inside it (2 0 R,
            // 5 0 R and so on) count from 1.
            string[] objs = {
                "<< /Type /Catalog /Pages 2 0 R /Outlines 5 0 R >>",
                "<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>",
                "<< /Type /Outlines /First 6 0 R /Last 8 0 R /Count 3 >>",
                "<< /Title (Chapter 1) /Parent 5 0 R /Next 8 0 R /First 7 0 R /Last 7 0 R /Count 1 /Dest [3 0 R /Fit] >>",
                "<< /Title (Section 1.1) /Parent 6 0 R /Dest [4 0 R /XYZ 36 700 0] >>",
                "<< /Title <FEFF00DC00620065007200730069006300680074> /Parent 5 0 R /Prev 6 0 R /A << /S /GoTo /D [4 0 R /FitH 500] >> >>" };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objs.Length; i++)
            {
                // The builder holds only ASCII, so its length equals the byte offset the xref
                // table must record for each object.
                offsets.Add(sb.Length);
                sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int xref = sb.Length;
            // The xref lists one more entry than there are objects: entry 0 is the required free
            // entry, followed by a ten-digit offset line per object.
            sb.Append("xref\n0 ").Append(objs.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets)
                sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objs.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            // ASCII encoding keeps the byte offsets equal to the character counts recorded above.
            return new MemoryStream(Encoding.ASCII.GetBytes(sb.ToString()));
        }

        // 300 x 200 pt, user password "secret" (AES-256, made once with qpdf).
        static readonly string Locked = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "locked.pdf");

        [Fact]
        public void LoadsAndGivesPageSizes()
        {
            using (var doc = new PDFDocUtils())
            {
                Assert.Equal(DocUtilErrors.Success, doc.LoadDocument(MarksPdf(), false));
                Assert.Equal(2, doc.PageCount);
                double w, h;
                // Letter at 612 x 792 pt divided by 72 pt per inch gives 8.5 x 11.
                Assert.Equal(DocUtilErrors.Success, doc.GetPageSize(1, MeasurementUnit.Inch, out w, out h));
                Assert.Equal(8.5, w, 3);
                Assert.Equal(11, h, 3);
                doc.GetPageSize(2, MeasurementUnit.MilliMeter, out w, out h);
                // A4's 595 x 842 pt times 25.4 / 72 gives about 209.9 x 297.0 mm.
                Assert.Equal(209.9, w, 1);
                Assert.Equal(297.0, h, 1);
                // Page numbers start at 1, so page 3 of a two-page document is rejected.
                Assert.Equal(DocUtilErrors.InvalidPageIndex, doc.GetPageSize(3, MeasurementUnit.Point, out w, out h));
            }
        }

        [Fact]
        public void SavesAndReportsASaveThatFails()
        {
            // A unique temp file name keeps parallel runs from clashing.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            using (var doc = new PDFDocUtils())
            {
                doc.LoadDocument(MarksPdf(), false);
                Assert.Equal(DocUtilErrors.Success, doc.SaveDocument(path));
                // The second target is inside a path that is already a file, so the save cannot
                // succeed and must report an error code rather than throw.
                Assert.NotEqual(DocUtilErrors.Success, doc.SaveDocument(Path.Combine(path, "in-a-file.pdf")));
            }
            Assert.StartsWith("%PDF", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void DrawsPageAsTurnedPng()
        {
            using (var doc = new PDFDocUtils())
            {
                doc.LoadDocument(MarksPdf(), false);
                Stream png = new MemoryStream();
                // Page 1 drawn at 144 dpi both ways and turned 90 degrees.
                Assert.Equal(DocUtilErrors.Success, doc.DrawPage(ref png, 1, 144, 144, 90));
                byte[] b = ((MemoryStream)png).ToArray();
                // A PNG signature holds the ASCII letters PNG at bytes 1 to 3.
                Assert.Equal("PNG", Encoding.ASCII.GetString(b, 1, 3));
                // The IHDR chunk stores the width at bytes 16 to 19 and the height at 20 to 23;
                // the low two bytes suffice for these sizes.
                Assert.Equal(1584, b[18] << 8 | b[19]); // 792 pt at 144 dpi across, page turned
                // 612 pt at 144 dpi is 1224 pixels, now the height after turning.
                Assert.Equal(1224, b[22] << 8 | b[23]);
            }
        }

        [Fact]
        public void PasswordProtectedPdfNeedsItsPassword()
        {
            using (var doc = new PDFDocUtils())
            {
                // With no password and no handler on `RequestAuthorize`, loading stops with
                // `PasswordRequired` and leaves no document loaded.
                Assert.Equal(DocUtilErrors.PasswordRequired, doc.LoadDocument(Locked, false));
                Assert.False(doc.IsDocLoaded);
                Assert.Equal(DocUtilErrors.InvalidPassword, doc.LoadDocument(Locked, "wrong", false));

                using (var s = File.OpenRead(Locked))
                    Assert.Equal(DocUtilErrors.Success, doc.LoadDocument(s, "secret", false));
                double w, h;
                doc.GetPageSize(1, MeasurementUnit.Point, out w, out h);
                Assert.Equal(300, w);
                Assert.Equal(200, h);

                // The prompt is asked again after a wrong password.
                int asked = 0;
                // The handler gets the attempt count; the first answer is wrong and the second is
                // right, so loading succeeds on the second call.
                doc.RequestAuthorize += (object sender, int attempts, ref string password, ref bool tryAgain) =>
                {
                    asked = attempts;
                    password = attempts == 1 ? "wrong" : "secret";
                };
                Assert.Equal(DocUtilErrors.Success, doc.LoadDocument(Locked, false));
                Assert.Equal(2, asked);
            }
        }

        [Fact]
        public void GivesBookmarkTree()
        {
            using (var doc = new PDFDocUtils())
            {
                // The outline entries come from the hand-built PDF above.
                doc.LoadDocument(MarksPdf(), false);
                BookmarkItem first = doc.GetBookmarksRoot();
                Assert.Equal("Chapter 1", first.Title);
                Assert.Equal(1, first.Level);
                Assert.Equal(1, first.GoToPageNumber);
                // A `/Fit` destination maps to `FitAll`, `/XYZ` to `FitZoom` and `/FitH` to
                // `FitWidth`.
                Assert.Equal(DisplayOptions.FitAll, first.DispOptions);
                // 816 x 1056 is the Letter page's 612 x 792 pt scaled by 4/3, i.e. 96 units per
                // inch.
                Assert.Equal(new System.Drawing.RectangleF(0, 0, 816, 1056), first.BoundingRect);

                BookmarkItem child = doc.GetBookmark(first.FirstChildHandle);
                Assert.Equal("Section 1.1", child.Title);
                Assert.Equal(2, child.Level);
                Assert.Equal(2, child.GoToPageNumber);
                Assert.Equal(DisplayOptions.FitZoom, child.DispOptions);
                Assert.Equal(new System.Drawing.PointF(36, 700), child.LeftTop);
                // The child has no next sibling, so its next handle finds no bookmark.
                Assert.Null(doc.GetBookmark(child.NextItemHandle));
                Assert.Equal(first.Handle, child.ParentHandle);

                BookmarkItem second = doc.GetBookmark(first.NextItemHandle);
                Assert.Equal("Übersicht", second.Title);
                Assert.Equal(2, second.GoToPageNumber);
                Assert.Equal(DisplayOptions.FitWidth, second.DispOptions);
                // A handle of 0 means none: this last top-level entry has no children and no next
                // sibling.
                Assert.Equal(0u, second.FirstChildHandle);
                Assert.Equal(0u, second.NextItemHandle);
            }
        }
    }
}
