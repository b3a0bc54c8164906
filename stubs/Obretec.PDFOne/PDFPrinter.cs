// Stands in for the outside PDF library Obretec.PDFOne (not in the repo): prints a document's pages
// through System.Drawing.Printing to the printer in PrintOptions.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Obretec.PDFOne.PDFPrinter
{
    public enum PrintScaleType { PDFPRINT_IGNORE_PAGE_SIZE }

    public class PDFPrinter : IDisposable
    {
        PDFDocument doc;

        public PrinterSettings PrintOptions { get; set; } = new PrinterSettings();
        public PrintScaleType PageScaleType { get; set; }

        public void LoadDocument(PDFDocument document) { doc = document; }

        /// <summary>
        /// Each page is printed at its own size (PDFPRINT_IGNORE_PAGE_SIZE: not fitted to the paper),
        /// its top left corner at the top and left margins of PrintOptions.DefaultPageSettings.
        /// </summary>
        public void Print()
        {
            int i = 0;
            using (PrintDocument pd = new PrintDocument())
            {
                pd.PrinterSettings = PrintOptions;
                pd.DefaultPageSettings = PrintOptions.DefaultPageSettings;
                pd.DocumentName = doc.DocInfo.Title;
                pd.PrintPage += (s, e) =>
                {
                    e.Graphics.ResetTransform();
                    e.Graphics.ResetClip();
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    e.Graphics.TranslateTransform(e.PageSettings.Margins.Left * 0.72f, e.PageSettings.Margins.Top * 0.72f);
                    doc.Pages[i].Render(new GdiPainter(e.Graphics));
                    e.HasMorePages = ++i < doc.Pages.Count;
                };
                pd.Print();
            }
        }

        public void Dispose() { doc = null; }
    }
}
