/*
 * Draws a battery gauge: the battery image, a white box, a green bar over the left part of the box
 * whose width follows BatteryPercentage, and the percentage as text on top. All drawing happens in
 * the Paint handler, and the BatteryPercentage setter does not repaint, so a new value shows only
 * after the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class BatteryIcon : UserControl
    {
        private IContainer components;
        public BatteryIcon()
        {
            InitializeComponent();
            BatteryPercentage = 0;
        }

        public double BatteryPercentage { get; set; }

        private void BatteryIcon_Paint(object sender, PaintEventArgs e)
        {
            const Int32 TEXT_XOFFSET = 4;
            const Int32 TEXT_YOFFSET = 4;
            const Int32 TEXT_WIDTH = 70;
            const Int32 TEXT_HEIGHT = 22;

            e.Graphics.Clear(SystemColors.Control);

            // draw the icon image first
            e.Graphics.DrawImage(Properties.Resources.battery_sm, 0, 0, 83, 30);

            // white box            
            e.Graphics.FillRectangle(new SolidBrush(Color.White), TEXT_XOFFSET, TEXT_YOFFSET, TEXT_WIDTH, TEXT_HEIGHT);

            // Bar width is TEXT_WIDTH scaled by the percentage and truncated: at 50 it is (int)(70
            // * 50 / 100) = 35 pixels.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(163, 213, 90)), TEXT_XOFFSET, TEXT_YOFFSET, (int)(TEXT_WIDTH * BatteryPercentage / 100), TEXT_HEIGHT);
            // battery string
            int size = this.GetProperFontSize(e);
            // Format "00.0" writes 7.5 as "07.5%" and 100 as "100.0%".
            e.Graphics.DrawString(BatteryPercentage.ToString("00.0") + "%", new System.Drawing.Font(FontFamily.GenericSansSerif, size, FontStyle.Bold), new SolidBrush(Color.Black),
                TEXT_XOFFSET, TEXT_YOFFSET);
        }

        private int GetProperFontSize(PaintEventArgs e)
        {
            Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
            if (font == null || e == null || e.Graphics == null)
                return 12;
            int fontSize = 12;
            int fontHeight = font.Height;
            RectangleF bboxOriginal = e.Graphics.ClipBounds;
            // Shrinks the font when 1.5 line heights exceed the clip height of this paint. With a
            // line height of 20 and a clip 24 high, 30 > 24, so the size becomes 288 * 2 / 60 = 9
            // in integer division; it never goes below 8.
            if (fontHeight * 3 / 2 > bboxOriginal.Height)
            {
                fontSize = (int)(fontSize * bboxOriginal.Height) * 2 / (3 * fontHeight);
                if (fontSize < 8)
                {
                    fontSize = 8;
                }
            }
            return fontSize;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(140, 30);
            this.MinimumSize = new System.Drawing.Size(100, 30);
            this.Name = "BatteryIcon";
            this.Size = new System.Drawing.Size(140, 30);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BatteryIcon_Paint);
            this.ResumeLayout(false);
        }
    }
}
