// Stands in for the outside PDF library Obretec.PDFOne (not in the repo): replays a page's drawing
// onto a PDFsharp page (saving) or onto a System.Drawing Graphics (printing). Units are points.
using System.Drawing;
using System.Linq;
using PdfSharp.Drawing;

namespace Obretec.PDFOne
{
    abstract class Painter
    {
        public abstract void Lines(Color c, float width, PointF[] pts);
        public abstract void Shape(Color? line, float width, Color? area, RectangleF r, bool ellipse);
        public abstract void Text(string s, PDFFont font, Color c, RectangleF r, StringAlignment h, StringAlignment v);
        public abstract void Clip(RectangleF r);
    }

    class XPainter : Painter
    {
        readonly XGraphics g;
        public XPainter(XGraphics g) { this.g = g; }

        static XColor X(Color c) { return XColor.FromArgb(c.ToArgb()); }
        static XRect X(RectangleF r) { return new XRect(r.X, r.Y, r.Width, r.Height); }

        public override void Lines(Color c, float width, PointF[] pts)
        {
            g.DrawLines(new XPen(X(c), width), pts.Select(p => new XPoint(p.X, p.Y)).ToArray());
        }

        public override void Shape(Color? line, float width, Color? area, RectangleF r, bool ellipse)
        {
            XPen pen = line.HasValue ? new XPen(X(line.Value), width) : null;
            XBrush brush = area.HasValue ? new XSolidBrush(X(area.Value)) : null;
            if (ellipse) g.DrawEllipse(pen, brush, X(r));
            else g.DrawRectangle(pen, brush, X(r));
        }

        public override void Text(string s, PDFFont font, Color c, RectangleF r, StringAlignment h, StringAlignment v)
        {
            XStringFormat f = new XStringFormat { Alignment = (XStringAlignment)h, LineAlignment = (XLineAlignment)v };
            g.DrawString(s ?? "", font.XFont, new XSolidBrush(X(c)), X(r), f);
        }

        public override void Clip(RectangleF r) { g.IntersectClip(X(r)); }
    }

    class GdiPainter : Painter
    {
        readonly Graphics g;
        public GdiPainter(Graphics g) { this.g = g; }

        public override void Lines(Color c, float width, PointF[] pts)
        {
            using (Pen pen = new Pen(c, width)) g.DrawLines(pen, pts);
        }

        public override void Shape(Color? line, float width, Color? area, RectangleF r, bool ellipse)
        {
            if (area.HasValue)
                using (SolidBrush b = new SolidBrush(area.Value))
                    if (ellipse) g.FillEllipse(b, r); else g.FillRectangle(b, r);
            if (line.HasValue)
                using (Pen pen = new Pen(line.Value, width))
                    if (ellipse) g.DrawEllipse(pen, r); else g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
        }

        public override void Text(string s, PDFFont font, Color c, RectangleF r, StringAlignment h, StringAlignment v)
        {
            using (SolidBrush b = new SolidBrush(c))
            using (StringFormat f = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip, Alignment = h, LineAlignment = v })
                g.DrawString(s, font.Font, b, r, f);
        }

        public override void Clip(RectangleF r) { g.SetClip(r); }
    }
}
