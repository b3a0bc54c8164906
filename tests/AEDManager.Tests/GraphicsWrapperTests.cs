/*
 * Draws one string through GraphicsWrapper onto a white bitmap. It then scans the pixels for the
 * ink's left, top and right edges. Those edges are checked against the requested millimetre
 * position and the measured width, both converted to pixels.
 */
using System;
using System.Drawing;
using Xunit;

namespace AEDManager.Tests
{
    /// <summary>
    /// The Rescue Center chart is drawn through GraphicsWrapper onto a bitmap's Graphics in
    /// millimetres; annotation boxes are sized by MeasureString and their texts put by DrawString.
    /// </summary>
    public class GraphicsWrapperTests
    {
        [Fact]
        public void TextIsMeasuredAndPlacedInMillimetres()
        {
            using (Bitmap bmp = new Bitmap(600, 200))
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                GraphicsWrapper g = new GraphicsWrapper(gr);
                g.ClearSurfaceToWhite();
                Font font = new Font(Localize.GetLocalieFontString(AppConfig.Preferences.Lang), 10);
                SizeF box = g.MeasureString("Shock Delivered", font);
                g.DrawString("Shock Delivered", font, new SolidBrush(Color.Black), 40, 20);
                gr.Flush();

                // The bounds start at the opposite extremes, so the first dark pixel sets them;
                // the bottom edge is not tracked.
                int left = bmp.Width, right = 0, top = bmp.Height;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).R < 128)
                        {
                            left = Math.Min(left, x);
                            right = Math.Max(right, x);
                            top = Math.Min(top, y);
                        }
                // At 96 dpi this is about 3.78 px per mm, so 40 mm lands near pixel 151; DpiX is
                // used for the vertical axis too.
                float pxPerMm = gr.DpiX / 25.4f;
                Assert.InRange(left, 40 * pxPerMm - 2, 40 * pxPerMm + 6);
                Assert.InRange(top, 20 * pxPerMm - 2, 20 * pxPerMm + 8);
                // The inked width must lie between 70% and all of MeasureString's width, which
                // includes spacing around the glyphs.
                Assert.InRange(right - left, box.Width * pxPerMm * 0.7f, box.Width * pxPerMm);
            }
        }
    }
}
