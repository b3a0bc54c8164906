// Stands in for the outside PDF library Obretec.PDFOne (not in the repo): a document of pages,
// written to a PDF file with PDFsharp on Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Obretec.PDFOne
{
    public class PDFDocument : Component
    {
        internal readonly List<PDFPage> Pages = new List<PDFPage>();

        public PDFMeasurementUnit MeasurementUnit { get; set; }
        public PDFCompressionLevel CompressionLevel { get; set; }
        public PDFFont Font { get; set; }
        public PDFDocInfo DocInfo { get; set; } = new PDFDocInfo();

        // Set by the forms designer.
        public bool ApplyFormAppearances { get; set; }
        public bool AutoPaginate { get; set; }
        public int CurrentPageNo { get; set; }
        public PDFEmail Email { get; set; }
        public bool EmailAfterSave { get; set; }
        public bool ExpandAllBookmarks { get; set; }
        public int ExpandBookmarksToLevel { get; set; }
        public bool OpenAfterCreate { get; set; }
        public PDFPageLayout PageLayout { get; set; }
        public PDFPageMode PageMode { get; set; }
        public bool PrintAfterCreate { get; set; }
        public PDFSecurity Security { get; set; }
        public PDFVersion Version { get; set; }
        public PDFViewerPreferences ViewerPreferences { get; set; }

        public void AddPage(PDFPage page) { Pages.Add(page); }

        public void Save(string fileName)
        {
            using (PdfDocument pdf = new PdfDocument())
            {
                pdf.Info.Author = DocInfo.Author;
                pdf.Info.Creator = DocInfo.Creator;
                pdf.Info.Subject = DocInfo.Subject;
                pdf.Info.Title = DocInfo.Title;
                pdf.Options.CompressContentStreams = CompressionLevel == PDFCompressionLevel.Standard;
                foreach (PDFPage page in Pages)
                {
                    PdfPage p = pdf.AddPage();
                    p.Width = XUnit.FromPoint(page.Width);
                    p.Height = XUnit.FromPoint(page.Height);
                    using (XGraphics g = XGraphics.FromPdfPage(p))
                        page.Render(new XPainter(g));
                }
                pdf.Save(fileName);
            }
        }

        public void Close() { Pages.Clear(); }
    }

    [TypeConverter(typeof(PDFSettingsConverter))]
    public class PDFDocInfo
    {
        public string Author { get; set; }
        public string Creator { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
    }

    [TypeConverter(typeof(PDFSettingsConverter))]
    public class PDFEmail { }
    [TypeConverter(typeof(PDFSettingsConverter))]
    public class PDFSecurity { }
    [TypeConverter(typeof(PDFSettingsConverter))]
    public class PDFViewerPreferences { }

    /// <summary>
    /// Reads the settings objects that a form's designer keeps in its .resx as text: each is
    /// made with its defaults.
    /// </summary>
    public class PDFSettingsConverter : TypeConverter
    {
        private readonly Type type;

        public PDFSettingsConverter(Type type) { this.type = type; }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value is string ? Activator.CreateInstance(type) : base.ConvertFrom(context, culture, value);
        }
    }
}
