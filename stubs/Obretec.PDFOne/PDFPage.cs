// Stands in for the outside PDF library Obretec.PDFOne (not in the repo): a page that keeps what is
// drawn on it (in points, from the top left of the page) until the document is saved or printed.
// Drawing coordinates start at the top left of the content area (inside margins and header).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Obretec.PDFOne
{
    public class PDFPage
    {
        internal readonly float Width, Height, Left, Top, Right, Bottom, Header, Footer;
        readonly List<Action<Painter>> bands = new List<Action<Painter>>();
        readonly List<Action<Painter>> ops = new List<Action<Painter>>();

        public PDFMeasurementUnit MeasurementUnit { get; set; }
        public PDFFont Font { get; set; }
        public SolidBrush Brush { get; set; } = new SolidBrush(Color.Black);

        public PDFPage(float width, float height, float header, float footer, float left, float top, float right, float bottom, PDFMeasurementUnit unit)
        {
            float k = Units.ToPt(unit);
            Width = width * k; Height = height * k; Header = header * k; Footer = footer * k;
            Left = left * k; Top = top * k; Right = right * k; Bottom = bottom * k;
            MeasurementUnit = unit;
        }

        public float GetWidth(PDFMeasurementUnit unit) { return Width / Units.ToPt(unit); }
        public float GetHeight(PDFMeasurementUnit unit) { return Height / Units.ToPt(unit); }

        internal RectangleF Content
        {
            get { return new RectangleF(Left, Top + Header, Width - Left - Right, Height - Top - Bottom - Header - Footer); }
        }

        /// <summary>Page units of the content area to points of the page.</summary>
        PointF P(float x, float y)
        {
            float k = Units.ToPt(MeasurementUnit);
            return new PointF(Left + x * k, Top + Header + y * k);
        }

        static Color PenColor(Pen pen)
        {
            SolidBrush b = pen.Brush as SolidBrush;
            return b != null ? b.Color : pen.Color;
        }

        public void DrawLine(Pen pen, PointF pt1, PointF pt2) { DrawPolyline(pen, new[] { pt1, pt2 }); }
        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2) { DrawPolyline(pen, new[] { new PointF(x1, y1), new PointF(x2, y2) }); }
        public void DrawLine(float x1, float y1, float x2, float y2) { DrawLine(Pens.Black, x1, y1, x2, y2); }

        public void DrawPolyline(Pen pen, PointF[] points)
        {
            Color c = PenColor(pen);
            float w = pen.Width;
            PointF[] pts = points.Select(p => P(p.X, p.Y)).ToArray();
            ops.Add(g => g.Lines(c, w, pts));
        }

        public void DrawRectangle(float x, float y, float width, float height, bool fill, bool stroke)
        {
            DrawRectangle(Pens.Black, x, y, width, height, fill, stroke);
        }

        public void DrawRectangle(Pen pen, float x, float y, float width, float height, bool fill, bool stroke)
        {
            Shape(pen, new RectangleF(x, y, width, height), fill, stroke, false);
        }

        public void DrawEllipse(Pen pen, RectangleF rect, bool fill, bool stroke)
        {
            Shape(pen, rect, fill, stroke, true);
        }

        void Shape(Pen pen, RectangleF r, bool fill, bool stroke, bool ellipse)
        {
            Color? line = stroke ? PenColor(pen) : (Color?)null;
            Color? area = fill ? Brush.Color : (Color?)null;
            float w = pen.Width, k = Units.ToPt(MeasurementUnit);
            RectangleF rr = new RectangleF(P(r.X, r.Y), new SizeF(r.Width * k, r.Height * k));
            ops.Add(g => g.Shape(line, w, area, rr, ellipse));
        }

        public void WriteText(string text, PDFFont font, SolidBrush brush, float x, float y)
        {
            Color c = brush.Color;
            RectangleF r = new RectangleF(P(x, y), new SizeF(10000, 10000));
            ops.Add(g => g.Text(text, font, c, r, StringAlignment.Near, StringAlignment.Near));
        }

        /// <summary>Text in a cell given in points from the top left of the content area.</summary>
        internal void WriteCell(string text, PDFFont font, RectangleF cell, StringAlignment align)
        {
            Color c = Brush.Color;
            RectangleF r = new RectangleF(Left + cell.X, Top + Header + cell.Y, cell.Width, cell.Height);
            ops.Add(g => g.Text(text, font, c, r, align, StringAlignment.Near));
        }

        public void AddHeaderText(string text, PDFFont font, PDFHAlignment h, PDFVAlignment v)
        {
            RectangleF r = new RectangleF(Left, Top, Width - Left - Right, Header);
            bands.Add(g => g.Text(text, font, Color.Black, r, (StringAlignment)h, (StringAlignment)v));
        }

        public void AddFooterText(string text, PDFFont font, PDFHAlignment h, PDFVAlignment v)
        {
            RectangleF r = new RectangleF(Left, Height - Bottom - Footer, Width - Left - Right, Footer);
            bands.Add(g => g.Text(text, font, Color.Black, r, (StringAlignment)h, (StringAlignment)v));
        }

        /// <summary>Header and footer first, then the drawing, clipped to the content area.</summary>
        internal void Render(Painter g)
        {
            bands.ForEach(op => op(g));
            g.Clip(Content);
            ops.ForEach(op => op(g));
        }
    }
}
