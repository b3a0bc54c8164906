// Stands in for the outside PDF library Obretec.PDFOne (not in the repo): a font for page text,
// measured and drawn with PDFsharp, whose fonts come from the machine's DejaVu TrueType files.
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Obretec.PDFOne
{
    public class PDFFont
    {
        internal readonly Font Font;
        internal readonly XFont XFont;
        static readonly XGraphics measure;

        static PDFFont()
        {
            GlobalFontSettings.FontResolver = new DejaVuFonts();
            measure = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards);
        }

        public PDFFont(Font font, bool underline, PDFFontEmbedType embedType)
        {
            // Printing uses the face that measures the text, so tables laid out here fit there too;
            // its size is in world units, which are points on the print page.
            Font = new Font("DejaVu Sans", font.SizeInPoints, font.Style, GraphicsUnit.World);
            XFont = new XFont(font.Name, font.SizeInPoints, (XFontStyleEx)(font.Style & (FontStyle.Bold | FontStyle.Italic)));
        }

        public float GetTextWidth(string text, PDFMeasurementUnit unit)
        {
            return (float)measure.MeasureString(text, XFont).Width / Units.ToPt(unit);
        }

        internal float LineHeight { get { return (float)XFont.GetHeight(); } }

        class DejaVuFonts : IFontResolver
        {
            const string Dir = "/usr/share/fonts/truetype/dejavu/";

            // Every family is drawn with DejaVu Sans; italic is simulated.
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans", false, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(Dir + faceName + ".ttf");
            }
        }
    }
}
