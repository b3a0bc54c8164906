/*
 * Renders a recorded waveform onto printer pages or into a PDF, one page per display window of
 * seconds. Both paths go through PrintSinglePage, which recolors the shared WaveformDisplay, draws
 * the grid below a measured header, draws the waveforms starting at the current second, and
 * appends a page counter to the header. AdvancePage moves the shared seconds cursor forward by one
 * window and reports whether any waveform remains. The cursor and page counter are reset in
 * OnEndPrint and at the end of PrintToPDF, so each job starts from the first page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace AEDManager
{
    public class WaveformPrintDocument : PrintDocument
    {
        public bool PrintGrayscale { get; set; }
        public bool ShowSubGrid { get; set; }

        /// <summary>
        /// The display object is shared and mutated: the color and layout settings written here
        /// stay on it after printing.
        /// </summary>
        private WaveformDisplay _waveFormDsp;
        /// <summary>
        /// Start of the current page's time window, in seconds; it moves in steps of
        /// NumSecondsDisplayed.
        /// </summary>
        private int seconds;
        /// <summary>
        /// Number of pages emitted in the current print job, used to stop at the end of a From/To
        /// page range.
        /// </summary>
        private int pageNum;

        public WaveformPrintDocument(WaveformDisplay dsp)
            : base()
        {
            this._waveFormDsp = dsp;
            // Turns off centering on the shared display, so the grid is drawn from the margins
            // passed to DrawGrid.
            this._waveFormDsp.CenterGraphOnCanvas = false;
            this.seconds = 0;
            this.pageNum = 0;
            this.InitShowEventList();
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Only the page counter is cleared here; seconds is left alone so OnPrintPage can tell
            // whether a job is at its start.
            this.pageNum = 0;
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            // Clearing seconds here lets the next job's first OnPrintPage apply a FromPage offset
            // again.
            this.pageNum = 0;
            this.seconds = 0;
        }

        public void PrintToPDF(string fileName, PageSetupDialog psd)
        {
            // PaperSize holds portrait dimensions in hundredths of an inch, so landscape swaps
            // width and height.
            int pageWidth = psd.PageSettings.Landscape ? psd.PageSettings.PaperSize.Height : psd.PageSettings.PaperSize.Width;
            int pageHeight = psd.PageSettings.Landscape ? psd.PageSettings.PaperSize.Width : psd.PageSettings.PaperSize.Height;
            int leftMargin = psd.PageSettings.Margins.Left;
            int topMargin = psd.PageSettings.Margins.Top;
            int rightMargin = psd.PageSettings.Margins.Right;
            int bottomMargin = psd.PageSettings.Margins.Bottom;


            Obretec.PDFOne.PDFDocument document = new Obretec.PDFOne.PDFDocument();
            document.MeasurementUnit = Obretec.PDFOne.PDFMeasurementUnit.Inch;
            document.CompressionLevel = Obretec.PDFOne.PDFCompressionLevel.Standard;
            document.DocInfo.Author = "";
            document.DocInfo.Creator = "Northbridge Devices Inc.";
            document.DocInfo.Subject = "Waveform";
            document.DocInfo.Title = Localize.LocalMessage("localized_string_Waveform");

            // With 850 wide and 100 on each side, the drawable width is 650 hundredths, which is
            // 6.5 inches.
            int printableWidth = pageWidth - leftMargin - rightMargin;
            int printableHeight = pageHeight - topMargin - bottomMargin;


            // Starts from the current seconds and advances it to or past TotalSeconds; it is reset
            // after the loop so a later export or print starts from the beginning.
            while (this.seconds < this._waveFormDsp.TotalSeconds)
            {
                // Sizes are divided by 100 to turn hundredths of an inch into the inch unit set on
                // the document.
                Obretec.PDFOne.PDFPage page = new Obretec.PDFOne.PDFPage(
                    pageWidth / 100.0f,
                    pageHeight / 100.0f,
                    0f,
                    0f,
                    leftMargin / 100.0f,
                    topMargin / 100.0f,
                    rightMargin / 100.0f,
                    bottomMargin / 100.0f,
                    Obretec.PDFOne.PDFMeasurementUnit.Inch);

                // The drawing offsets are zero and the margins go only to the page constructor;
                // inColor is true, but PrintGrayscale can still force gray.
                this.PrintSinglePage(new GraphicsWrapper(page),
                    leftMargin: 0,
                    topMargin: 0,
                    pageWidth: printableWidth,
                    pageHeight: printableHeight,
                    printableWidth: printableWidth,
                    printableHeight: printableHeight,
                    inColor: true);

                document.AddPage(page);

                this.AdvancePage();
            }

            this.seconds = 0;

            document.Save(fileName);
        }

        public void PrintSinglePage(GraphicsWrapper gdiPage, int leftMargin, int topMargin, int pageWidth, int pageHeight, int printableWidth, int printableHeight, bool inColor, Font font = null)
        {
            //Gdi units = 1/100inch
            //WPF blows up coordinantes in a weird way,
            //so just correct manually by ratio of ws3.25' to gdi 116.25'
            float leftMarginTmp = ((leftMargin / 100f) * 24.5f);
            float topMarginTmp = ((topMargin / 100f) * 24.5f);
            float printableWidthTmp = ((printableWidth / 100f) * 24.5f);
            float printableHeightTmp = ((printableHeight/ 100f) * 24.5f);
            
            
            // Gray palette when the printer page is monochrome or grayscale was requested;
            // otherwise a red grid with a blue puck grid.
            if (!inColor || this.PrintGrayscale == true)
            {
                _waveFormDsp.COLOR_GRID = Color.FromArgb(128, 128, 128);
                _waveFormDsp.COLOR_GRID_PUCK = Color.FromArgb(128, 128, 128);

                _waveFormDsp.COLOR_SUB_GRID = Color.FromArgb(195, 195, 195);
                _waveFormDsp.COLOR_SUB_GRID_PUCK = Color.FromArgb(195, 195, 195);

                _waveFormDsp.COLOR_GRID_SEPARATOR = Color.FromArgb(70, 70, 70);
                _waveFormDsp.COLOR_GRID_SEPARATOR_PUCK = Color.FromArgb(70, 70, 70);

                _waveFormDsp.COLOR_EVENT_BORDER = Color.Black;
                _waveFormDsp.COLOR_EVENT_LINE = Color.FromArgb(70, 70, 70);
            }
            else
            {
                _waveFormDsp.COLOR_GRID = Color.FromArgb(255, 175, 175);
                _waveFormDsp.COLOR_GRID_PUCK = Color.FromArgb(175, 175, 255);

                _waveFormDsp.COLOR_SUB_GRID = Color.FromArgb(255, 230, 230);
                _waveFormDsp.COLOR_SUB_GRID_PUCK = Color.FromArgb(230, 230, 255);

                _waveFormDsp.COLOR_GRID_SEPARATOR = Color.FromArgb(255, 64, 0);
                _waveFormDsp.COLOR_GRID_SEPARATOR_PUCK = Color.DarkBlue;
                
                _waveFormDsp.COLOR_EVENT_BORDER = Color.Blue;
                _waveFormDsp.COLOR_EVENT_LINE = Color.Green;
            }

            // A white sub-grid is effectively invisible on white paper, which hides it without
            // changing DrawGrid.
            if (this.ShowSubGrid == false)
            {
                _waveFormDsp.COLOR_SUB_GRID = Color.White;
                _waveFormDsp.COLOR_SUB_GRID_PUCK = Color.White;
            }

            string header = Localize.LocalMessage("localized_string_Rescue_Waveform") + " -- "+
                this._waveFormDsp.SubGridsPerMv+" "+Localize.LocalMessage("localized_string_mm_per_mV") +", " + this._waveFormDsp.SubGridsPerSecond + " " + Localize.LocalMessage("localized_string_mm_per_sec") + ", " + this._waveFormDsp.SubGridsPerG + " " + Localize.LocalMessage("localized_string_mm_per_g");


            //calc header size to adjust y-origin
            float headerHeight;
            {
                // The header is measured with a fixed 10-point sans-serif font, and the grid is
                // shifted down by that height so the two don't overlap.
                SizeF headerSize = gdiPage.MeasureString(header, new Font(FontFamily.GenericSansSerif, 10));
                headerHeight = headerSize.Height;
            }

            this._waveFormDsp.DrawGrid(gGrid:gdiPage, 
                xMargin: leftMarginTmp, 
                yMargin: topMarginTmp + headerHeight, 
                width: printableWidthTmp, 
                height: printableHeightTmp);

            // Waveforms are drawn from the current window start; the page number is appended only
            // after drawing, from the same seconds value.
            this._waveFormDsp.DrawWaveformsFromSecond(gdiPage, this.seconds);
            // Page numbers come from whole display windows; with 10 seconds per page, second 20 is
            // page 3. The total is the number of pages AdvancePage lets print: 30 seconds make 3.
            header += ", " + Localize.LocalMessage("localized_string_Page") + " " + ((this.seconds / this._waveFormDsp.NumSecondsDisplayed) + 1) + " / " + ((((int)this._waveFormDsp.TotalSeconds - 1) / this._waveFormDsp.NumSecondsDisplayed)+1);
            gdiPage.DrawString(header, font, new SolidBrush(Color.Black), leftMarginTmp, topMarginTmp);
        }

        /// <summary>
        /// Advances one page of waveform.
        /// </summary>
        /// <returns>true if successfuly advanced ; false if not 
        ///                 (i.e. at end of waveform</returns>
        public bool AdvancePage()
        {
            // With 10 seconds per page and 25 in total, the cursor goes 0→10 (true), 10→20 (true),
            // 20→30 (false), giving three pages.
            this.seconds += this._waveFormDsp.NumSecondsDisplayed;
            return this.seconds < this._waveFormDsp.TotalSeconds;
        }

        /// <summary>
        /// This function is an event that takes place while the print document is printing.
        /// As it prints each page, it displays the next section of time.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // seconds is zero only on the first page of a job, so the FromPage offset is applied
            // once; FromPage 1 leaves it at zero.
            if (this.seconds == 0)
            {
                if (e.PageSettings.PrinterSettings.FromPage != 0)
                {
                    // FromPage 3 with 10-second windows starts printing at second 20.
                    this.seconds = this._waveFormDsp.NumSecondsDisplayed * (e.PageSettings.PrinterSettings.FromPage - 1);
                }
            }

            Graphics g = e.Graphics;
            // Same landscape swap as in PrintToPDF; drawing offsets and sizes come from
            // MarginBounds.
            int pageWidth = e.PageSettings.Landscape ? e.PageSettings.PaperSize.Height : e.PageSettings.PaperSize.Width;
            int pageHeight = e.PageSettings.Landscape ? e.PageSettings.PaperSize.Width : e.PageSettings.PaperSize.Height;
            PrintSinglePage(new GraphicsWrapper(g), e.MarginBounds.Left, e.MarginBounds.Top, pageWidth, pageHeight, e.MarginBounds.Width, e.MarginBounds.Height, e.PageSettings.Color);

            ++this.pageNum;
            // For From 2 to To 3, the first page makes pageNum 1, which is not above 1, so
            // printing continues; the second makes it 2 and stops. The last page does not advance
            // seconds, and OnEndPrint clears it.
            if (e.PageSettings.PrinterSettings.FromPage != 0 &&
                 this.pageNum > e.PageSettings.PrinterSettings.ToPage - e.PageSettings.PrinterSettings.FromPage)
            {
                e.HasMorePages = false;
            }
            else
                e.HasMorePages = this.AdvancePage();
        }

        /// <summary>
        /// Initializes which types of waveform events are visible by default.
        /// </summary>
        private void InitShowEventList()
        {
            // After the loop, both annotation types end up displayable; each is first cleared,
            // then set on its own branch.
            Type[] toa = {
                typeof(RescueAnnotationUser),
                typeof(RescueSubAnnotation) 
            };

            foreach (Type t in toa)
            {
                this._waveFormDsp.SetEventDisplayable(t, false);
                if (t == typeof(RescueSubAnnotation))
                {
                    this._waveFormDsp.SetEventDisplayable(t, true);
                }
                else if (t == typeof(RescueAnnotationUser))
                {
                    this._waveFormDsp.SetEventDisplayable(t, true);
                } 
            }
        }
    }
}
