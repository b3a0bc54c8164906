/*
 * Lets one set of drawing calls render either to a GDI+ surface or to a PDF page, with every
 * coordinate and size given in millimetres. Each constructor sets exactly one of the two targets,
 * and each public method branches on whichever target is set. When neither is set, the methods
 * throw NotImplementedException. Toward the PDF page, pen widths are rescaled and text goes
 * through a PDF font built from the localized font. Toward GDI+, text calls pass through
 * InTextUnits so that they land at millimetre positions.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using Obretec.PDFOne;

namespace AEDManager
{
    public class GraphicsWrapper
    {
        Graphics _g = null;

        PDFPage _p = null;
        /// <summary>
        /// This is the localized font: 10 points for a GDI+ surface and 8 points for a PDF page.
        /// Text is always drawn with it, whatever font the caller passes in.
        /// </summary>
        Font _font;
        /// <summary>
        /// This is set only in the PDF constructor. The PDF branches of MeasureString and
        /// DrawString rely on it.
        /// </summary>
        PDFFont page_font;

        /// <summary>
        /// This factor converts millimetres to points, about 2.835. For example, a 0.5 mm pen width
        /// becomes about 1.42 when a pen is passed to the PDF page.
        /// </summary>
        const float MMToPt = 72.0f / 25.4f;

        public GraphicsWrapper(Graphics g)
        {
            _g = g;
            _g.PageUnit = GraphicsUnit.Millimeter;
            _g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            _font = new Font(Localize.GetLocalieFontString(AppConfig.Preferences.Lang), 10);
        }

        public GraphicsWrapper(PDFPage p)
        {
            _p = p;
            _p.MeasurementUnit = PDFMeasurementUnit.Millimeter;

            _font = new Font(Localize.GetLocalieFontString(AppConfig.Preferences.Lang), 8);

            page_font = new PDFFont(_font, false, PDFFontEmbedType.Standard12Fonts );
        }


        public GraphicsUnit PageUnit
        {
            get
            {
                return GraphicsUnit.Millimeter;
            }
        }

        public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
        {
            get
            {
                // The PDF page has no smoothing setting, so its getter reports Default and its
                // setter does nothing.
                if (_g != null) return _g.SmoothingMode;
                else if (_p != null) return System.Drawing.Drawing2D.SmoothingMode.Default;
                else throw new NotImplementedException();
            }
            set
            {
                if (_g != null) _g.SmoothingMode = value;
                else if (_p != null) return;
                else throw new NotImplementedException();
            }
        }

        public void ClearSurfaceToWhite()
        {
            // This has no effect on a PDF page, which is left as it is.
            if (_g != null) _g.Clear(Color.White);
        }

        public void DrawLine(Pen pen, PointF pt1, PointF pt2)
        {
            if (_g != null)
            {
                _g.DrawLine(pen, pt1, pt2);
            }
            else if (_p != null)
            {
                Pen _pen = new Pen(pen.Brush, pen.Width * MMToPt);
                _p.DrawLine(_pen, pt1, pt2);
            }
            else 
            {
                throw new NotImplementedException();
            }
                
        }

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            if (_g != null)
            {
                
                _g.DrawLine(pen, x1, y1, x2, y2);
            }
            else if (_p != null)
            {
                Pen _pen = new Pen(pen.Brush, pen.Width * MMToPt);
                _p.DrawLine(_pen, x1, y1, x2, y2);
            }
            else throw new NotImplementedException();
        }

        public void DrawLines(Pen pen, PointF[] points)
        {
            if (_g != null)
            {
                _g.DrawLines(pen, points);
            }
            else if (_p != null)
            {
                Pen _pen = new Pen(pen.Brush, pen.Width * MMToPt);
                _p.DrawPolyline(_pen, points);
            }
            else throw new NotImplementedException();
        }

        public void FillRectangle(SolidBrush brush, float x, float y, float width, float height)
        {
            if (_g != null)
            {
                _g.FillRectangle(brush, x, y, width, height);
            }
            else if (_p != null)
            {
                // The page fills with its current brush, so the caller's brush is swapped in and
                // the previous one put back. This way later fills on the page are not affected.
                SolidBrush oldBrush = _p.Brush;
                _p.Brush = brush;
                _p.DrawRectangle(x, y, width, height, true, false);
                _p.Brush = oldBrush;
            }
            else throw new NotImplementedException();
        }

        /// <summary>
        /// Mono's GDI+ measures and places text in its surface's own units whatever the page unit:
        /// pixels on a screen or bitmap, points on a print page (the one surface where it reports
        /// no visible clip). So text calls run with the page unit set to those units, given the
        /// units per millimetre (DPI / 25.4 px, or 72 / 25.4 pt), and the page unit is put back
        /// afterwards. A runtime that honours the page unit for text gives the same result. The
        /// page scale is left alone: each runtime applies it (or not) alike to text and lines.
        /// </summary>
        void InTextUnits(Action<SizeF> call)
        {
            // The current unit is saved so that the finally block can restore millimetres for the
            // drawing calls that follow.
            GraphicsUnit unit = _g.PageUnit;
            bool points = _g.IsVisibleClipEmpty;
            _g.PageUnit = points ? GraphicsUnit.Point : GraphicsUnit.Pixel;
            try
            {
                // For example, at 96 DPI the factor is 96 / 25.4, about 3.78 pixels per mm. A
                // point 10 mm in is then drawn at about 37.8 pixels.
                call(points ? new SizeF(72 / 25.4f, 72 / 25.4f) : new SizeF(_g.DpiX / 25.4f, _g.DpiY / 25.4f));
            }
            finally
            {
                _g.PageUnit = unit;
            }
        }

        public SizeF MeasureString(string text, Font font)
        {
            if (_g != null)
            {
                SizeF size = SizeF.Empty;
                // The measured size comes back in pixels or points and is divided by the per-mm
                // factor. For example, 378 px at 96 DPI gives 100 mm.
                InTextUnits(perMm => { size = _g.MeasureString(text, font); size = new SizeF(size.Width / perMm.Width, size.Height / perMm.Height); });
                return size;
            }
            else if (_p != null)
            {
                // The width comes from the PDF font and the height from the caller's font size,
                // each with 1 mm added. For example, a 10 pt font gives 10 / 72 × 25.4 ≈ 3.53 mm,
                // so the height is about 4.53 mm.
                return new SizeF(page_font.GetTextWidth(text, PDFMeasurementUnit.Millimeter) + 1, (font.SizeInPoints / 72.0f) * 25.4f + 1);
            }
            throw new NotImplementedException();
        }

        public void DrawString(string s, Font font, SolidBrush brush, float x, float y)
        {
            if (_g != null)
            {
                // The millimetre position is multiplied by the per-mm factor because the page unit
                // is pixels or points during the call.
                InTextUnits(perMm => _g.DrawString(s, _font, brush, x * perMm.Width, y * perMm.Height));
            }
            else if (_p != null)
            {
                // The text is shifted 0.5 mm to the right, which sits inside the 1 mm of extra
                // width that MeasureString adds.
                _p.WriteText(s, page_font, brush, x + 0.5f, y);
            }
            else throw new NotImplementedException();
        }

        public void DrawEllipse(Pen pen, float x, float y, float width, float height)
        {
            if (_g != null)
            {
                _g.DrawEllipse(pen, x, y, width, height);
            }
            else if (_p != null)
            {
                Pen _Pen = new Pen(pen.Brush, pen.Width * MMToPt);
                _p.DrawEllipse(_Pen, new RectangleF(x, y, width, height),false, true);
            }
            else throw new NotImplementedException();
        }

        public void DrawRectangle(Pen pen, float x, float y, float width, float height)
        {
            if (_g != null)
            {
                _g.DrawRectangle(pen, x, y, width, height);
            }
            else if (_p != null)
            {
                Pen _pen = new Pen(pen.Brush, pen.Width * MMToPt);
                _p.DrawRectangle(_pen, x, y, width, height, false, true);
            }
            else throw new NotImplementedException();
        }








    }
}
