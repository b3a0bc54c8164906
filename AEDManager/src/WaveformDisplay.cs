/*
 * Draws an ECG trace and an optional puck trace onto a millimetre grid through a GraphicsWrapper,
 * with boxed event labels. The ResData setter loads the samples, scale factors, incident time and
 * events, with events keyed by sample offset. DrawGrid runs Prep, which works out the rows,
 * columns, origin and row heights. DrawWaveforms then reads that layout, so DrawGrid must be
 * called first. DrawWaveforms fills the rows one by one through DrawWaveformSection and then
 * DrawPuckSection, each of which returns the last sample it placed. The resulting
 * lastDisplaySample and dataOffset let GetSampleOffset turn a mouse position back into a sample
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AEDManager
{
    /// <summary>
    /// Holds mutable layout state from the last Prep and DrawWaveforms calls, so drawing and
    /// hit-testing on one instance depend on the order of those calls.
    /// </summary>
    public class WaveformDisplay
    {
        /// <summary>
        /// Public colours may be changed before drawing. The ECG grid uses the reddish pair, with
        /// the sub-grid lighter than the major grid, and the puck grid uses the bluish _PUCK pair.
        /// </summary>
        public Color COLOR_GRID = Color.FromArgb(255, 175, 175);
        public Color COLOR_SUB_GRID = Color.FromArgb(255, 230, 230);

        public Color COLOR_GRID_PUCK = Color.FromArgb(175, 175, 255);
        public Color COLOR_SUB_GRID_PUCK = Color.FromArgb(230, 230, 255);

        public Color COLOR_GRID_SEPARATOR_PUCK = Color.DarkBlue;
        private Color COLOR_TIME_COLOR = Color.Black;
        public Color COLOR_EVENT_BORDER = Color.Blue;
        private Color COLOR_EVENT_BACKGROUND = Color.White;
        public Color COLOR_GRID_SEPARATOR = Color.FromArgb(255, 64, 0);

        private Color COLOR_WAVEFORM_ECG = Color.Black;
        private Color COLOR_WAVEFORM_PUCK = Color.Black;
        public Color COLOR_EVENT_LINE = Color.Green;
        private Color COLOR_EVENT_TEXT = Color.Black;

        private SolidBrush BRUSH_BORDER_LINE = new SolidBrush(Color.Gray);

        // Define Fonts
        private Font FONT_EVENT_TEXT = new Font(Localize.GetLocalieFontString(AppConfig.Preferences.Lang), 10);
        private Font FONT_TIME_TEXT = new Font(Localize.GetLocalieFontString(AppConfig.Preferences.Lang), 10);

        // Size in mm
        private static float SUB_GRID_SIZE = 1;
        private static float GRID_LINE_WIDTH = 0.2f;
        private static float GRID_SEP_LINE_WIDTH = 0.2f;
        private static float ECG_LINE_WIDTH = 0.15f;
        private static float EVENT_LINE_WIDTH = 0.2f;
        private static float EVENT_CIRCLE_RADIUS = 1f;
        private static float EVENT_CIRCLE_LINE_WIDTH = 0.1f;
        private static float EVENT_BORDER_LINE_WIDTH = 0.15f;
        /// <summary>
        /// Vertical gap in mm between a row's ECG grid and its puck grid. DrawGrid fills it with a
        /// gray bar.
        /// </summary>
        private static float ECG_PUCK_SEPERATION = 0.8f;

        private static float BORDER_LINE_WIDTH = 0.3f;
        /// <summary>
        /// Gap between successive rows, copied to rowSepPx. Prep may add a last row without this
        /// gap.
        /// </summary>
        private static float GRID_SEPERATION = 2f;

        // Event Text
        private static float ANNOTATION_BOX_X_OFFSET = 2f;


        // Different display mode
        private bool _showPuck;

        // which ann types to show.
        private List<Type> _eventsToShow;

        /// <summary>
        /// Number of sub-grid cells inside one major grid cell, horizontally and vertically. The
        /// constructor sets both to 5.
        /// </summary>
        private int subGridCols;
        private int subGridRows;
        /// <summary>
        /// Sub-grid cells per second, per mV and per G. Because SUB_GRID_SIZE is 1 mm, these equal
        /// mm per unit; for example, 30 gives 30 mm per second.
        /// </summary>
        private int _subGridsPerSecond;
        private int _subGridsPerMv;
        private int _subGridsPerG;

        /// <summary>
        /// Scale from one raw sample value to mV or G, taken from the loaded ECG data.
        /// </summary>
        private float mvPerValue;
        private float gPerValue;

        /// <summary>
        /// Added to each raw sample before scaling, for the ECG and puck traces respectively.
        /// </summary>
        private int sourceOffset;
        private int puckOffset;

        private Localize _localize;

        // Waveform
        private int waveformSamplesPerSecond;
        /// <summary>
        /// ECG samples. A value of -1 is treated as a gap, which breaks the drawn line.
        /// </summary>
        private short[] waveformData;

        // Puck Data
        private int puckSamplesPerSecond;
        private short[] puckData;

        // Events
        private SortedDictionary<int, List<RescueMetaData>> ecgEvents;
        private SortedDictionary<int, List<RescueMetaData>> cprEvents;
        /// <summary>
        /// Last ECG sample index placed by the latest DrawWaveforms. GetSampleOffset clamps to it.
        /// </summary>
        public int lastDisplaySample;
        /// <summary>
        /// Base time for clock-style second labels when ShowActualTime is set.
        /// </summary>
        private DateTime IncidentTime;
        /// <summary>
        /// Copy of the puck samples without the -1 entries. Only its length is read, to decide
        /// whether puck event labels are drawn.
        /// </summary>
        private short[] checkPuckData;

        /// <summary>
        /// Defaults give 5 mm major cells (5 sub-grids of 1 mm) and 30 mm per second, so GridCols
        /// is 6 major cells per one-second column. No event type is shown until SetEventDisplayable
        /// adds it.
        /// </summary>
        public WaveformDisplay()
        {
            _subGridsPerSecond = 30;
            _subGridsPerMv = 10;
            _subGridsPerG = 2;

            subGridRows = 5;
            subGridCols = 5;

            _showPuck = true;

            CenterGraphOnCanvas = true;
            _eventsToShow = new List<Type>();
            ecgEvents = new SortedDictionary<int, List<RescueMetaData>>();
            cprEvents = new SortedDictionary<int, List<RescueMetaData>>();
            _localize = new Localize(null);
        }

        /// <summary>
        /// Write-only. It must be set before any drawing, because the walks read waveformData, the
        /// sample rates and the events set here.
        /// </summary>
        public AEDRescueData ResData
        {
            set
            {
                waveformSamplesPerSecond = value.ECGData.SamplesPerSecond;
                sourceOffset = value.ECGData.ZeroPointOffset;
                mvPerValue = value.ECGData.MVPerValue;
                gPerValue = value.ECGData.GPerValue;

                waveformData = value.ECGData.Data2;
                // When the snapshot data has an error flag, the incident time is used as stored.
                // Otherwise it is converted to AED local time with the snapshot UTC offset, passed
                // through a string and parsed back.
                if (value.Parent.Data.SnapShotDataError)
                {
                    IncidentTime = value.Incident.IncidentDateTime;
                }
                else
                {
                    IncidentTime = DateTime.Parse(value.Parent.Parent.ConvertToAEDLocalTime(value.Incident.IncidentDateTime, value.Parent.Data.SnapShotUTCOffset).ToString());

                }

                // Puck rate, samples and offset are loaded only when puck data exists.
                if (value.PuckData != null)
                {
                    puckSamplesPerSecond = value.PuckData.SamplesPerSecond;
                    puckData = value.PuckData.Data2;
                    puckOffset = value.PuckData.ZeroPointOffset;
                    // Keeps only the non-gap puck samples, so an all-gap puck channel yields an
                    // empty array.
                    checkPuckData = value.PuckData.Data2.ToArray().Where(c => !c.Equals(-1)).ToArray();
                }
                else
                {
                    // Missing puck data turns puck display off. Present puck data does not turn it
                    // back on, so _showPuck keeps any earlier setting.
                    _showPuck = false;
                }
                
                // Clearing first means each new ResData fully replaces the previous events instead
                // of merging with them.
                ecgEvents.Clear();
                cprEvents.Clear();

                // Events with the same DataOffset share one list in arrival order. The
                // SortedDictionary hands the offsets to the drawing loops in ascending order.
                foreach (RescueMetaData r in value.Events)
                {
                    int index = r.DataOffset;
                    if(!ecgEvents.ContainsKey(index))
                    {
                        ecgEvents[index] = new List<RescueMetaData>();
                    }
                    ecgEvents[index].Add(r);
                }
            }
        }

        /// <summary>
        /// Read by Prep. When true, the leftover space is split equally on both sides of the grid.
        /// </summary>
        public bool CenterGraphOnCanvas
        { get; set; }
        public bool DisplayPuckData
        {
            get { return _showPuck; }
            set { _showPuck = value; }
        }

        /// <summary>
        /// True labels each second as HH:mm:ss from IncidentTime. False labels the elapsed time
        /// since sample 0 as mm:ss.
        /// </summary>
        public bool ShowActualTime
        { get; set; }

        /// <summary>
        /// Adds or removes an exact runtime Type. Repeated calls leave no duplicates and removing
        /// an absent type does nothing.
        /// </summary>
        public void SetEventDisplayable(Type eventType, bool displayable)
        {
            if (displayable && !_eventsToShow.Contains(eventType)) _eventsToShow.Add(eventType);
            if (!displayable && _eventsToShow.Contains(eventType)) _eventsToShow.Remove(eventType);
        }

        /// <summary>
        /// Matches the exact runtime type only, so a subclass of a listed type is hidden unless it
        /// is listed itself.
        /// </summary>
        public bool ShowEvent(RescueMetaData evnt)
        {
            return _eventsToShow.Contains(evnt.GetType());
        }

        public int SubGridsPerSecond
        {
            get { return _subGridsPerSecond; }
            set { _subGridsPerSecond = value; }
        }

        public int SubGridsPerMv
        {
            get { return _subGridsPerMv; }
            set { _subGridsPerMv = value; }
        }

        public int SubGridsPerG
        {
            get { return _subGridsPerG; }
            set { _subGridsPerG = value; }
        }

        /// <summary>
        /// Major cells per one-second column. Integer division drops any remainder, so 30 and 32
        /// sub-grids per second both give 6.
        /// </summary>
        private int GridCols
        {
            get { return _subGridsPerSecond / subGridCols; }
        }

        /// <summary>
        /// Each grid column spans one second, so this is rows times columns. It is only valid after
        /// Prep.
        /// </summary>
        public int NumSecondsDisplayed
        {
            get { return rows * cols; }
        }

        /// <summary>
        /// The division is done in integers before converting to float, so fractions are dropped:
        /// 1300 samples at 250 per second gives 5, not 5.2.
        /// </summary>
        public float TotalSeconds
        {
            get { return waveformData.Length / waveformSamplesPerSecond; }
        }

        /// <summary>
        /// Each grid column is one second, so the column count is also the seconds per row.
        /// </summary>
        public int SecondsPerRow
        {
            get { return cols; }
        }

        /// <summary>
        /// Visible area passed to the last Prep. GetSampleOffset uses it to convert pixels to
        /// drawing units.
        /// </summary>
        float VisibleWidth = 0;
        float VisibleHeight = 0;
        /// <summary>
        /// startSample of the latest DrawWaveforms call, the base of GetSampleOffset.
        /// </summary>
        int dataOffset = 0;

        // grid dimension in px
        float GridWidth;
        float GridHeight;
        float PucGridHeight;
        /// <summary>
        /// Height of one row: the ECG grid, plus the separation and puck grid when shown, plus the
        /// row gap. heightNoRowSep is the same height without the row gap.
        /// </summary>
        float fullHeight;
        float heightNoRowSep;
        int cols;
        int rows;
        float width;   // Stores how wide the visible portion of the document is
        float height;  // Stores how tall the visible portion of the document is
        PointF origin; // Where the top-left corner of the document starts

        // Line sizes in px
        float gridLinePxWidth;
        float gridSepLinePxWidth;
        float ecgLinePxWidth;
        float eventLinePxWidth;
        float eventCircleLinePxWidth;
        float eventCircleRadiusPx;
        float eventBorderLinePxWidth;

        /// <summary>
        /// Set by Prep from the sub-grid counts and read by Transform and TransformPuck.
        /// </summary>
        float mmPerSecond;
        float mmPermV;
        float mmPerG;
        float rowSepPx;

        /// <summary>
        /// Major grid row counts for the ECG and puck grids, read from application preferences on
        /// every Prep.
        /// </summary>
        int gridRows;
        int puckGridRows;

        /// <summary>
        /// Computes all layout fields from the visible area and margins. The values stay in the mm
        /// units of the constants and are used directly as drawing coordinates.
        /// </summary>
        private void Prep(GraphicsWrapper gGrid, float leftMargin, float topMargin, float visWidth, float visHeight)
        {
            VisibleWidth = visWidth;
            VisibleHeight = visHeight;

            // Setup refrence measurements
            gridLinePxWidth = GRID_LINE_WIDTH;
            // The line widths are copied unscaled, so they are expressed in the same units as the
            // grid.
            gridSepLinePxWidth = GRID_SEP_LINE_WIDTH;
            ecgLinePxWidth = ECG_LINE_WIDTH;
            eventLinePxWidth = EVENT_LINE_WIDTH;
            eventCircleLinePxWidth = EVENT_CIRCLE_LINE_WIDTH;
            eventBorderLinePxWidth = EVENT_BORDER_LINE_WIDTH;

            eventCircleRadiusPx = EVENT_CIRCLE_RADIUS;

            rowSepPx = GRID_SEPERATION;

            // mm per unit is the sub-grid count times the sub-grid size. With the defaults this
            // gives 30 mm/s, 10 mm/mV and 2 mm/G.
            mmPerSecond = _subGridsPerSecond * SUB_GRID_SIZE;
            mmPermV = _subGridsPerMv * SUB_GRID_SIZE;
            mmPerG = _subGridsPerG * SUB_GRID_SIZE;

            gridRows = AppConfig.Preferences.GraphECGGridRowCount;
            puckGridRows = AppConfig.Preferences.GraphPuckGridRowCount;

            // Width of one column: sub-grid size × sub-grids per cell × cells per column, which is
            // 1 × 5 × 6 = 30 with the defaults.
            GridWidth = SUB_GRID_SIZE * subGridCols * GridCols;
            
            GridHeight = SUB_GRID_SIZE * subGridRows * gridRows;
            PucGridHeight = SUB_GRID_SIZE * subGridRows * puckGridRows;
            
            // With 4 ECG rows and 2 puck rows, GridHeight is 20 and PucGridHeight is 10.
            // fullHeight is then 20 + 10 + 0.8 + 2 = 32.8, and heightNoRowSep is 30.8.
            fullHeight = _showPuck ? 
                GridHeight + PucGridHeight + ECG_PUCK_SEPERATION + rowSepPx: 
                GridHeight + rowSepPx;
            heightNoRowSep = fullHeight - rowSepPx;

            // Columns are truncated, so a visible width of 200 with GridWidth 30 gives 6 columns
            // and a used width of 180.
            cols = (int)(visWidth / GridWidth);
            width = cols * GridWidth;
            
            rows = (int)(visHeight / fullHeight);
            height = rows * fullHeight;
            // A last row that only lacks its trailing gap is still allowed. With fullHeight 32.8
            // and a visible height of 97, truncation gives 2 rows (65.6). The 31.4 left over
            // exceeds 30.8, so rows becomes 3 and height becomes 96.4.
            if (visHeight - height > heightNoRowSep)
            {
                rows++;
                height += heightNoRowSep;
            }
            
            // Centring adds half of the unused width and height to the margins, so the offsets are
            // never negative once rows and columns fit.
            if (CenterGraphOnCanvas)
            {
                origin = new PointF((float)(visWidth - width) / 2 + leftMargin, (float)(visHeight - height) / 2 + topMargin);
            }
            else
            {
                origin = new PointF(leftMargin, topMargin);
            }
        }

        /// <summary>
        /// Clears the surface and draws the grid for the current layout. It must run before
        /// DrawWaveforms, because its Prep call sets the origin, rows and width that drawing uses.
        /// </summary>
        public void DrawGrid(GraphicsWrapper gGrid, float xMargin, float yMargin, float width, float height)
        {
            Prep(gGrid, xMargin, yMargin, width, height);

            PointF start = origin;

            gGrid.ClearSurfaceToWhite();

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // One one-second column of the ECG grid, at column j of row i.
                    DrawGridBox(gGrid, j * GridWidth + start.X, i * fullHeight + start.Y,
                        GridWidth, GridHeight, GridCols, gridRows, COLOR_SUB_GRID, COLOR_GRID, COLOR_GRID_SEPARATOR);

                    if (_showPuck)
                    {
                        DrawGridBox(gGrid, j * GridWidth + start.X, i * fullHeight + GridHeight + ECG_PUCK_SEPERATION + start.Y,
                            GridWidth, PucGridHeight, GridCols, puckGridRows, COLOR_SUB_GRID_PUCK, COLOR_GRID_PUCK, COLOR_GRID_SEPARATOR_PUCK);
                        // The pen is the gap minus a grid line width thick and is centred at ry,
                        // so the bar stays inside the separation gap (0.6 thick within 0.8 with
                        // the defaults).
                        float ry = i * fullHeight + GridHeight + start.Y + ECG_PUCK_SEPERATION / 2;
                        gGrid.DrawLine(new Pen(BRUSH_BORDER_LINE, ECG_PUCK_SEPERATION - GRID_LINE_WIDTH),
                            j * GridWidth + start.X, ry, j * GridWidth + start.X + GridWidth, ry);
                    }
                }

                // for Row 
                gGrid.DrawRectangle(new Pen(BRUSH_BORDER_LINE, BORDER_LINE_WIDTH), start.X, i * fullHeight + start.Y, GridWidth * cols, heightNoRowSep);
            }
        }

        /// <summary>
        /// Draws sub-grid lines first and major lines over them. A line in betweenGridColor then
        /// marks the left edge, the one-second boundary. The cols and rows parameters hide the
        /// fields of the same names.
        /// </summary>
        private void DrawGridBox(GraphicsWrapper g, float x, float y, float w, float h, int cols, int rows, Color subGridColor, Color gridColor, Color betweenGridColor)
        {
            DrawGridLines(g, x, y, w, h, cols * subGridCols, rows * subGridRows, subGridColor, gridLinePxWidth);
            DrawGridLines(g, x, y, w, h, cols, rows, gridColor, gridLinePxWidth);

            Pen p = new Pen(betweenGridColor, gridSepLinePxWidth);
            g.DrawLine(p, x, y, x, y + h);
        }

        /// <summary>
        /// Draws rows + 1 horizontal and cols + 1 vertical lines evenly spaced across the box, so
        /// both outer edges are included.
        /// </summary>
        private void DrawGridLines(GraphicsWrapper g, float x, float y, float w, float h, int cols, int rows, Color c, float lineWidth)
        {
            PointF start = new PointF();
            PointF end = new PointF();
            Pen p = new Pen(c, lineWidth);

            start.X = x;
            end.X = x + w;
            float rowSpacing = h / rows;

            for (int j = 0; j <= rows; j++)
            {
                // Offsets are truncated to whole units. A spacing of 1.5 places lines at 0, 1, 3
                // and 4 rather than 0, 1.5, 3 and 4.5.
                start.Y = y + (int)(j * rowSpacing);
                end.Y = start.Y;
                g.DrawLine(p, start, end);
            }

            start.Y = y;
            end.Y = y + h;
            float colSpacing = w / cols;
            for (int i = 0; i <= cols; i++)
            {
                start.X = x + (int)(i * colSpacing);
                end.X = start.X;
                g.DrawLine(p, start, end);
            }
        }

        /// <summary>
        /// Starts both the left edge and the first drawn sample at the given second, with no end
        /// sample, so drawing runs until the rows are full or the data ends.
        /// </summary>
        public void DrawWaveformsFromSecond(GraphicsWrapper g, int second)
        {
            DrawWaveforms(g, second * waveformSamplesPerSecond, second * waveformSamplesPerSecond, null);
        }

        /// <summary>
        /// leftAlignSample is the sample at the left edge of the first row. startSample is the
        /// first sample actually drawn, with earlier positions left blank. endSample, if given,
        /// ends the trace. Each later row begins cols seconds further on.
        /// </summary>
        public void DrawWaveforms(GraphicsWrapper g, int leftAlignSample, int startSample, int? endSample)
        {
            PointF start = origin;
            dataOffset = startSample;

            if (waveformData != null)
            {
                int puckStartSample = startSample;

                // Tracks progress across rows. Each row continues from the sample the previous row
                // returned, so with the default scaling a full row ends on its rowEndSample and
                // the next row starts from that same sample at x = 0.
                int lastSampleToDraw = startSample;
                int rowStartSample = leftAlignSample;
                int r = 0;

                while (true)
                {
                    int rowSamples = SecondsPerRow * waveformSamplesPerSecond;
                    int rowEndSample = rowStartSample + rowSamples;
                    int rowLastSampleToDraw = rowEndSample;

                    if (endSample != null && endSample.Value < rowEndSample)
                    {
                        rowLastSampleToDraw = endSample.Value;
                    }

                    // Skips rows that lie entirely before startSample. With cols 6 and a start at
                    // second 10, row 0 (0–6 s) is skipped and row 1 is drawn from 10 s.
                    if (lastSampleToDraw < rowLastSampleToDraw)
                    {
                        lastSampleToDraw = DrawWaveformSection(g, rowStartSample, lastSampleToDraw, start, GridHeight, width, rowLastSampleToDraw);
                    }


                    lastDisplaySample = lastSampleToDraw;

                    r++;
                    // Stops when the rows run out or endSample has been reached. Running out of
                    // data alone does not end the loop before the last row.
                    if (r >= rows || endSample != null && lastSampleToDraw == endSample.Value)
                    {
                        break;
                    }

                    start.Y += fullHeight;
                    rowStartSample += rowSamples;
                }

                // The puck pass converts sample indexes by the rate ratio, multiplying before
                // dividing. Sample 2500 at 250 ECG samples per second becomes 1000 at 100 puck
                // samples per second.
                if (_showPuck && puckData != null)
                {
                    puckStartSample = startSample * puckSamplesPerSecond / waveformSamplesPerSecond;
                    rowStartSample = leftAlignSample * puckSamplesPerSecond / waveformSamplesPerSecond;
                    if (endSample != null)
                    {
                        endSample = endSample.Value * puckSamplesPerSecond / waveformSamplesPerSecond;
                    }

                    start = origin;
                    start.Y += GridHeight + ECG_PUCK_SEPERATION;

                    r = 0;
                    // The first row is always drawn. The loop continues while the returned sample
                    // is before the last puck sample, and stops at the row limit or endSample.
                    while ((puckStartSample = DrawPuckSection(g, rowStartSample, puckStartSample, start, PucGridHeight, width, endSample)) < puckData.Length - 1)
                    {
                        r++;
                        start.Y += fullHeight;
                        rowStartSample += SecondsPerRow * puckSamplesPerSecond;
                        if (r >= rows || endSample != null && puckStartSample >= endSample.Value)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws one row of the ECG trace and returns the last sample it placed. The walk starts at
        /// startSample with x measured from leftAlignSample. It ends at finalSample, at the end of
        /// the data, or just before the first sample past the row width. It also draws the second
        /// labels and annotates shown events between startSample and the returned sample.
        /// </summary>
        private int DrawWaveformSection(GraphicsWrapper g, int leftAlignSample, int startSample, PointF topLeft, float height, float width, int finalSample)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            List<PointF> pts = new List<PointF>();
            // Finished line segments, each a List<PointF> stored as object and cast back when
            // drawn.
            List<object> pts2 = new List<object>();

            // With a final sample inside the data, events are considered up to and including it.
            // Otherwise they run to the last sample in the array.
            int lastSampleToDraw = (finalSample < waveformData.Length) ? finalSample : waveformData.Length - 1;
            int i = startSample;
            while (i <  ((finalSample < waveformData.Length) ? finalSample + 1 : waveformData.Length))
            {
                Point p;
                bool need2Add = false;
                if (waveformData[i] == -1)
                {
                    need2Add = false;
                    p = new Point(i - leftAlignSample, 0);
                    // A gap closes the current segment only when it has at least two points. A
                    // lone point stays in pts and connects to the points after the gap.
                    if (pts.Count > 1)
                    {
                        pts2.Add(pts);
                        pts = new List<PointF>();
                    }
                }
                else
                {
                    p = new Point(i - leftAlignSample, waveformData[i] + sourceOffset);
                    // When Utility.graphModeNormal is false, Y becomes −(height/2) − Y using the
                    // integer half height. For height 20 a value of 5 becomes −15.
                    if (!Utility.graphModeNormal)
                    {
                        p.Y = ((int)height / 2) * -1 - p.Y;
                    }

                    need2Add = true;
                }

                // x = (i − leftAlignSample) / rate × mmPerSecond, so 125 samples at 250 per second
                // with 30 mm/s gives 15. Transform negates Y, so larger values are drawn higher.
                PointF t = Transform(p, 1f / waveformSamplesPerSecond, mvPerValue);

                // The first sample that falls past the row width ends this row. The previous
                // sample is reported as the last one drawn, and the row's open line is kept.
                if (t.X > width)
                {
                    lastSampleToDraw = i - 1;
                    if (pts.Count > 1) pts2.Add(pts);
                    break;
                }
                else
                {
                    PointF ts = TransformToScreen(t, topLeft, width, height);
                    if (need2Add)
                    {
                        pts.Add(ts);
                    }

                    // The segment is closed when the walk reaches its last sample, so a row ending
                    // inside the data still draws its final line.
                    if (i == lastSampleToDraw && pts.Count > 1)
                    {
                        pts2.Add(pts); // Add to lines
                    }

                    // Draw Time if second
                    if (i % waveformSamplesPerSecond == 0)
                    {
                        // Labels fall on samples divisible by the rate, counted from sample 0 and
                        // not from leftAlignSample. Gap samples are labelled too. Sample 18750 at
                        // 250 per second is second 75, which shows as 01:15 in elapsed mode.
                        int seconds = i / waveformSamplesPerSecond;
                        PointF time = new PointF(t.X, height / 2 * -1);
                        string timeStr;
                        if (ShowActualTime)
                        {
                            // Clock mode adds the seconds to IncidentTime and prints hours in
                            // 24-hour form.
                            DateTime t1 = IncidentTime.AddSeconds(seconds);
                            timeStr = t1.Hour.ToString("00") + ":" + t1.Minute.ToString("00") + ":" + t1.Second.ToString("00");
                        }
                        else
                        {
                            int mins = seconds / 60;

                            timeStr = mins.ToString("00") + ":" + (seconds % 60).ToString("00");
                        }

                        // The label is placed at the top of the row and skipped if its text would
                        // run past the right edge.
                        if (time.X + g.MeasureString(timeStr, FONT_TIME_TEXT).Width <= width)
                        {
                            PointF sTime = TransformToScreen(time, topLeft, width, height);
                            g.DrawString(timeStr, FONT_TIME_TEXT, new SolidBrush(COLOR_TIME_COLOR), sTime.X, sTime.Y);
                        }
                    }
                }
                i++;
            }

            // Segments are drawn only after the walk, so the labels already drawn lie under the
            // trace.
            foreach (List<PointF> l in pts2)
            {
                if (l.Count > 1)
                {
                    g.DrawLines(new Pen(COLOR_WAVEFORM_ECG, ecgLinePxWidth), l.ToArray());
                }
            }

            // Draw Events
            {
                // Holds the last four placed boxes as a ring. A fifth box overwrites the oldest,
                // so overlap checks look only at the four most recent. The ring is new on every
                // call, so boxes in other rows are ignored.
                RectangleF?[] usedBox = new RectangleF?[4];//to save used annotation area.
                int usedIdx = 0;
                // Offsets come in ascending order, so boxes are placed from left to right.
                foreach (int index in ecgEvents.Keys)
                {
                    if (index >= startSample && index <= lastSampleToDraw)
                    {
                        // User annotations are kept whenever their type is shown. Other shown
                        // events are kept only when GetAnnString gives non-null text.
                        List<RescueMetaData> filered_list = new List<RescueMetaData>();
                        List<RescueMetaData> eList = ecgEvents[index];
                        foreach (RescueMetaData rmd in eList)
                        {
                            if (ShowEvent(rmd))
                            {
                                if (rmd.GetType() == typeof(RescueAnnotationUser))
                                {
                                    filered_list.Add(rmd);
                                }
                                else
                                {
                                    string s = GetAnnString(rmd);
                                    if (s != null)
                                    {
                                        filered_list.Add(rmd);
                                    }
                                }
                            }
                        }

                        if (filered_list.Count != 0)
                        {
                            Point o; // The raw point value from the data
                            // A gap sample has no reading, so half the row height is used as the
                            // raw value for the anchor.
                            if (waveformData[index] == -1)
                            {
                                o = new Point(index - leftAlignSample, (int)height / 2);
                            }
                            else
                            {
                                o = new Point(index - leftAlignSample, waveformData[index] + sourceOffset);
                            }

                            if (!Utility.graphModeNormal)
                            {
                                o.Y = ((int)height / 2) * -1 - o.Y;
                            }

                            PointF e = Transform(o, 1f / waveformSamplesPerSecond, mvPerValue);
                            PointF ef = TransformToScreen(e, topLeft, width, height);

                            List<string> texts = new List<string>();
                            SizeF box = new SizeF(0, 0);
                            float height2 = 0;

                            // User annotations show their name as is, other events their localised
                            // name. Electrode-state events use the Pads On or Pads Off text
                            // instead. The box is as wide as the widest line and as tall as all
                            // lines together; height2 keeps the last line height as the line step.
                            foreach (RescueMetaData r in filered_list)
                            {
                                string l;
                                if (r.GetType() == typeof(RescueAnnotationUser))
                                {
                                    l = r.LocalizedName;
                                }
                                else
                                {
                                    l = _localize.GetAnnString(r.LocalizedName);
                                }

                                if (IsElectrodeStateAnn(r))
                                {
                                    l = GetAnnString(r);
                                }

                                texts.Add(l);
                                SizeF size = g.MeasureString(l, FONT_EVENT_TEXT);
                                box.Height += size.Height;
                                if (size.Width > box.Width) box.Width = size.Width;
                                height2 = size.Height;
                            }

                            // The box first goes ANNOTATION_BOX_X_OFFSET to the right of the event
                            // and rests on the bottom of the row. If it would pass the right edge,
                            // it is moved left to end at the edge, with X truncated.
                            PointF t1File = new PointF(e.X + ANNOTATION_BOX_X_OFFSET, (height / 2f - box.Height));
                            if (t1File.X + box.Width > width)
                            {
                                //Shift to left
                                t1File.X = (int)(width - box.Width);
                            }

                            PointF t1 = TransformToScreen(t1File, topLeft, width, height);
                            // The box is moved up when the trace point lies in the band the box
                            // would cover (only if the row is more than 2.5 boxes tall), or when
                            // it overlaps a recent box. It tries, in turn, just under the time
                            // labels, one box above the bottom, and a second label line at the
                            // top. The last choice is not checked again.
                            if ((e.Y > height / 2 - box.Height && height > box.Height * 2.5) || Overlap(usedBox, new RectangleF(t1, box)))
                            {
                                t1File.Y = (-1.0f * height / 2.0F) + g.MeasureString("00", FONT_TIME_TEXT).Height;
                                t1 = TransformToScreen(t1File, topLeft, width, height);
                                if (Overlap(usedBox, new RectangleF(t1, box)))
                                {
                                    t1File.Y = height / 2 - box.Height * 2;
                                    t1 = TransformToScreen(t1File, topLeft, width, height);
                                    if (Overlap(usedBox, new RectangleF(t1, box)))
                                    {
                                        //use second annotation line
                                        t1File.Y = (-1.0f * height / 2.0F) + g.MeasureString("00", FONT_TIME_TEXT).Height * 2.0F;
                                    }
                                }
                            }

                            t1 = TransformToScreen(t1File, topLeft, width, height);
                            g.DrawEllipse(new Pen(COLOR_EVENT_LINE, eventCircleLinePxWidth),
                                (float)ef.X - eventCircleRadiusPx,
                                (float)ef.Y - eventCircleRadiusPx,
                                eventCircleRadiusPx * 2,
                                eventCircleRadiusPx * 2);

                            // The connector ends at the box's top-left corner. When the event
                            // point is lower on screen than the box top, it ends at the
                            // bottom-left corner instead. X is never adjusted.
                            float tangentX = 0;
                            float tangentY = 0;

                            // Establish tangent points
                            if (ef.Y > t1.Y)
                            {
                                tangentY = box.Height;
                            }

                            // The angle from the circle centre to the connector end lets the line
                            // start on the circle's rim, one radius out, instead of at its centre.
                            double angle = Math.Atan2(t1.Y + tangentY - ef.Y, (t1.X + tangentX) - (float)ef.X);
                            float xOffset = ((float)Math.Cos(angle) * eventCircleRadiusPx);
                            float yOffset = ((float)Math.Sin(angle) * eventCircleRadiusPx);

                            g.DrawLine(new Pen(COLOR_EVENT_LINE, eventLinePxWidth),
                                ef.X + xOffset,
                                ef.Y + yOffset,
                                t1.X + tangentX,
                                t1.Y + tangentY);

                            // The box is recorded before drawing. It is then filled with the
                            // background colour before its border and text, so it covers the grid
                            // and trace underneath.
                            usedBox[usedIdx++] = new RectangleF(t1, box);
                            if (usedIdx == 4) usedIdx = 0;

                            // Draw Rects
                            g.FillRectangle(new SolidBrush(COLOR_EVENT_BACKGROUND), t1.X, t1.Y, box.Width, box.Height);
                            g.DrawRectangle(new Pen(COLOR_EVENT_BORDER, eventBorderLinePxWidth), t1.X, t1.Y, box.Width, box.Height);

                            // Draw Text
                            float tOffset = 0;
                            foreach (string str in texts)
                            {
                                g.DrawString(str, FONT_EVENT_TEXT, new SolidBrush(COLOR_EVENT_TEXT), t1.X, t1.Y + tOffset);
                                tOffset += height2;
                            }
                        }
                    }
                }
            }

            return lastSampleToDraw;
        }


        // return true when box2 overlaps any of the boxes.
        private static bool Overlap(RectangleF?[] boxes, RectangleF box2)
        {
            // Empty slots in the ring are skipped. One intersecting box is enough to return true.
            bool ret = false;
            foreach (RectangleF? box1 in boxes)
            {
                if (box1.HasValue && Overlap(box1.Value, box2))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Uses RectangleF.IntersectsWith on the two boxes in screen coordinates.
        /// </summary>
        private static bool Overlap(RectangleF box1, RectangleF box2)
        {
            return box1.IntersectsWith(box2);
        }
        /// <summary>
        /// Walks puck samples the way DrawWaveformSection walks ECG samples, using TransformPuck,
        /// and returns the last sample placed, or 0 without puck data. It draws no time labels.
        /// Only CPR start/end and four press prompts are labelled, each box is checked only against
        /// the one before it, and the only fallback position is the row top.
        /// </summary>
        private int DrawPuckSection(GraphicsWrapper g, int leftAlignSample, int startSample, PointF topLeft,
            float height, float width, int? finalSample)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            List<PointF> pts = new List<PointF>();
            List<object> pts2 = new List<object>();

            int lastSampleToDraw = 0;
            if (puckData != null)
            {
                // Without finalSample, or with one past the data, the walk runs to the last puck
                // sample.
                lastSampleToDraw = (finalSample != null && finalSample.Value < puckData.Length) ? finalSample.Value : puckData.Length - 1;
            }
            else
            {
                return 0;
            }
            int i = startSample;
            while (i < ((finalSample != null && finalSample.Value < puckData.Length) ? finalSample.Value + 1 : puckData.Length))
            {
                Point p;
                bool need2Add = false;
                if (puckData[i] == -1)
                {
                    need2Add = false;
                    p = new Point(i - leftAlignSample, 0);
                    if (pts.Count > 1)
                    {
                        pts2.Add(pts);
                        pts = new List<PointF>();
                    }
                }
                else
                {
                    p = new Point(i - leftAlignSample, puckData[i] + puckOffset);
                    if (!Utility.graphModeNormal)
                    {
                        p.Y = ((int)height / 2) * -1 - p.Y;
                    }

                    need2Add = true;
                }

                // TransformPuck does not negate Y, so larger puck values are drawn lower, unlike
                // the ECG.
                PointF t = TransformPuck(p, 1f / puckSamplesPerSecond, gPerValue);

                // The open segment is not added here. It is added once after the loop.
                if (t.X > width)
                {
                    lastSampleToDraw = i - 1;
                    break;
                }
                else
                {
                    PointF ts = TransformToScreen(t, topLeft, width, height);
                    if (need2Add)
                    {
                        pts.Add(ts);
                    }
                }

                i++;
            }

            // Closes whatever segment is still open when the walk ends, whether by overflow or by
            // the end of the data.
            if (pts.Count > 1)
            {
                pts2.Add(pts); // Add to lines
            }

            foreach (List<PointF> l in pts2)
            {
                if (l.Count > 1)
                {
                    g.DrawLines(new Pen(COLOR_WAVEFORM_ECG, ecgLinePxWidth), l.ToArray());
                }
            }

            // Draw Puck Events
            if (checkPuckData.Length > 0)
            {
                // Only the previous box is remembered. Event labels are drawn only when
                // checkPuckData has at least one non-gap sample.
                RectangleF? usedBox = default(RectangleF?);
                // Event offsets are compared with this row's puck sample range and used directly
                // as indexes into puckData.
                foreach (int index in ecgEvents.Keys)
                {
                    if (index >= startSample && index <= lastSampleToDraw)
                    {
                        Point ptOffset = new Point(index - leftAlignSample, puckData[index] + puckOffset);
                        if (!Utility.graphModeNormal)
                        {
                            ptOffset.Y = ((int)height / 2) * -1 - ptOffset.Y;
                        }

                        PointF e = TransformPuck(ptOffset, 1f / puckSamplesPerSecond, gPerValue);
                        PointF ef = TransformToScreen(e, topLeft, width, height);

                        List<RescueMetaData> l = ecgEvents[index];

                        List<string> texts = new List<string>();
                        SizeF box = new SizeF(0, 0);
                        float height2 = 0;

                        // Only the first matching event at an offset produces a label, because
                        // each match breaks out of the loop. The others at that offset are
                        // dropped.
                        foreach (RescueMetaData r in l)
                        {
                            // Exact name comparison, so other spellings or cases do not match.
                            if (r.LocalizedName.Equals("Cpr Start") || r.LocalizedName.Equals("Cpr End"))
                            {
                                string str = _localize.GetAnnString(r.LocalizedName);
                                texts.Add(str);
                                SizeF size = g.MeasureString(str, FONT_EVENT_TEXT);
                                box.Height += size.Height;
                                if (size.Width > box.Width) box.Width = size.Width;
                                height2 = size.Height;
                                break;
                            }
                            else if (r.LocalizedName.Equals("Prompt Done"))
                            {
                                // A Prompt Done event must carry at least one sub-info whose value
                                // is an integer, otherwise this line throws. Only the four PRESS_*
                                // values get a label, using the localised enum name.
                                int type = int.Parse(r.GsaSubInfoList[0].Value);

                                CAD_EVENTS cprEventType = (CAD_EVENTS)type;

                                if (cprEventType.Equals(CAD_EVENTS.PRESS_FASTER) ||
                                    cprEventType.Equals(CAD_EVENTS.PRESS_HARDER) ||
                                    cprEventType.Equals(CAD_EVENTS.PRESS_SLOWER) ||
                                    cprEventType.Equals(CAD_EVENTS.PRESS_SOFTER))
                                {
                                    string str = _localize.GetAnnString(cprEventType.ToString());
                                    texts.Add(str);
                                    SizeF size = g.MeasureString(str, FONT_EVENT_TEXT);
                                    box.Height += size.Height;
                                    if (size.Width > box.Width) box.Width = size.Width;
                                    height2 = size.Height;
                                    break;
                                }
                            }

                        }

                        // An offset without a label gets no circle, connector or box.
                        if (texts.Count < 1)
                        {
                            continue;
                        }

                        // Same starting position and right-edge shift as the ECG boxes.
                        PointF t1File = new PointF(e.X + ANNOTATION_BOX_X_OFFSET, (height / 2f - box.Height));
                        if (t1File.X + box.Width > width)
                        {
                            //Shift to left
                            t1File.X = (int)(width - box.Width);
                        }

                        //Must shift to top.
                        PointF t1 = TransformToScreen(t1File, topLeft, width, height);
                        // A single fallback: the box moves to the very top of the row and is not
                        // checked again.
                        if ((e.Y > height / 2 - box.Height && height > box.Height * 2.5) ||
                            (usedBox != null && Overlap(usedBox.Value, new RectangleF(t1, box))))
                        {
                            t1File.Y = (-1.0f * height / 2.0F);
                        }

                        t1 = TransformToScreen(t1File, topLeft, width, height);
                        g.DrawEllipse(new Pen(COLOR_EVENT_LINE, eventCircleLinePxWidth),
                            (float)ef.X - eventCircleRadiusPx,
                            (float)ef.Y - eventCircleRadiusPx,
                            eventCircleRadiusPx * 2,
                            eventCircleRadiusPx * 2);

                        float tangentX = 0;
                        float tangentY = 0;

                        // Establish tangent points
                        if (ef.Y > t1.Y)
                        {
                            tangentY = box.Height;
                        }

                        double angle = Math.Atan2(t1.Y + tangentY - ef.Y, (t1.X + tangentX) - (float)ef.X);
                        float xOffset = ((float)Math.Cos(angle) * eventCircleRadiusPx);
                        float yOffset = ((float)Math.Sin(angle) * eventCircleRadiusPx);

                        g.DrawLine(new Pen(COLOR_EVENT_LINE, eventLinePxWidth),
                            ef.X + xOffset,
                            ef.Y + yOffset,
                            t1.X + tangentX,
                            t1.Y + tangentY);

                        // Replaces the remembered box, so the next event is checked only against
                        // this one.
                        usedBox = new RectangleF(t1, box);
                        // Draw Rects
                        g.FillRectangle(new SolidBrush(COLOR_EVENT_BACKGROUND), t1.X, t1.Y, box.Width, box.Height);
                        g.DrawRectangle(new Pen(COLOR_EVENT_BORDER, eventBorderLinePxWidth), t1.X, t1.Y, box.Width, box.Height);

                        // Draw Text
                        float tOffset = 0;
                        foreach (string str in texts)
                        {
                            g.DrawString(str, FONT_EVENT_TEXT, new SolidBrush(COLOR_EVENT_TEXT), t1.X, t1.Y + tOffset);
                            tOffset += height2;
                        }
                    }
                }
            }

            return lastSampleToDraw;
        }

        /// <summary>
        /// Clamps Y to ±height/2, then shifts it so that 0 is the centre of the row. With height 20
        /// and origin.Y 0, −15 becomes 0 and 3 becomes 13. X is only shifted by origin.X and is not
        /// clamped.
        /// </summary>
        private PointF TransformToScreen(PointF p, PointF origin, float width, float height)
        {
            float halfY = height / 2;
            if (p.Y < halfY * -1) { p.Y = halfY * -1; }
            else if (p.Y > halfY) { p.Y = halfY; }
            return new PointF(p.X + origin.X, p.Y + halfY + origin.Y);
        }

        /// <summary>
        /// Integer form: clamps Y the same way, then moves each later row left by width and down by
        /// height plus spacing. Row 2 with width 100, height 20 and spacing 2 gives x − 200 and y +
        /// 10 + 44.
        /// </summary>
        private Point TransformToScreen(Point p, int xOffset, int yOffset, int width, int height,
            int spacing, int row)
        {
            int halfY = height / 2;
            if (p.Y < halfY * -1) { p.Y = halfY * -1; }
            else if (p.Y > halfY) { p.Y = halfY; }
            return new Point(p.X - (width * row), p.Y + halfY + (height + spacing) * row);
        }

        /// <summary>
        /// x = index × seconds per sample × mmPerSecond, and y = value × the second factor ×
        /// mmPerG, with Y kept unnegated.
        /// </summary>
        private PointF TransformPuck(PointF orig, float secondsPerSource, float mvPerSource)
        {
            float xPerValue = secondsPerSource * mmPerSecond;
            float yPerValue = mvPerSource * mmPerG;
            int xOffset = 0;
            float yOffset = 0;

            return new PointF(orig.X * xPerValue + xOffset, orig.Y * yPerValue + yOffset);
        }

        /// <summary>
        /// Same X scaling as TransformPuck. Y uses mmPermV and is negated, so larger values go up
        /// on screen.
        /// </summary>
        private PointF Transform(Point orig, float secondsPerSource, float mvPerSource)
        {
            float xPerValue = secondsPerSource * mmPerSecond;
            float yPerValue = mvPerSource * mmPermV;
            int xOffset = 0;
            int yOffset = 0;

            return new PointF(orig.X * xPerValue + xOffset, orig.Y * yPerValue * -1 + yOffset);
        }

        /// <summary>
        /// Maps a mouse point in paint-area pixels to an ECG sample index, using the layout from
        /// the last Prep and the dataOffset from the last DrawWaveforms. The result is clamped to
        /// between 0 and lastDisplaySample.
        /// </summary>
        public int GetSampleOffset(Point mousePositionRight, Rectangle paintRec)
        {
            float pxPerMm = GetPixelPerMm(mousePositionRight, paintRec);
            int sourceChange = dataOffset;

            // The row is found from Y measured from the top of the paint area, not from origin.Y,
            // using the horizontal pixels-per-mm factor. At 4 px/mm, Y 300 is 75; with
            // VisibleHeight 100 and 3 rows, that is row 2, adding 2 × 250 × 6 = 3000 samples.
            if (rows > 1)
            {
                float y = mousePositionRight.Y / pxPerMm;

                float rowHeight = VisibleHeight / rows;

                int row = (int)(y / rowHeight);

                sourceChange = sourceChange + (int)(row * waveformSamplesPerSecond * cols);
            }

            // X becomes mm from origin.X, then samples. At 4 px/mm, mouse X 500 is 125; minus
            // origin 10 gives 115, and 115 × 250 / 30 = 958.
            float x = mousePositionRight.X / pxPerMm;

            x -= origin.X;
            sourceChange = sourceChange + (int)(x * waveformSamplesPerSecond / mmPerSecond);
            if (sourceChange > lastDisplaySample) sourceChange = lastDisplaySample;
            if (sourceChange < 0) sourceChange = 0;
            return sourceChange;
        }

        /// <summary>
        /// Pixels per drawing unit, from the paint rectangle width over the visible width of the
        /// last Prep. 800 over 200 gives 4.
        /// </summary>
        private float GetPixelPerMm(Point mousePositionRight, Rectangle paintRec)
        {
            float xPxPerMm = paintRec.Width / VisibleWidth;
            return xPxPerMm;
        }

        /// <summary>
        /// Returns null for a null event or name. Otherwise it returns the localised name, except
        /// that for Pads Status it returns the localised Pads On or Pads Off text.
        /// </summary>
        public string GetAnnString(RescueMetaData evnt)
        {
            string ret = null;
            if (evnt == null || evnt.LocalizedName == null)
            {
                return null;
            }

            // Every sub-info named "Electrode State:" is checked and the last one wins. "Human"
            // gives Pads On and any other value gives Pads Off.
            if (evnt.LocalizedName == "Pads Status" && evnt.GsaSubInfoList != null)
            {
                foreach (GenericSubAnn_SubInfo g in evnt.GsaSubInfoList)
                {
                    if (g.Name != null && g.Value != null)
                    {
                        if (g.Name == "Electrode State:")
                        {
                            if (g.Value == "Human")
                            {
                                ret = _localize.GetAnnString("Pads On");
                            }
                            else
                            {
                                ret = _localize.GetAnnString("Pads Off");
                            }
                        }
                    }
                }
            }

            if (ret == null)
            {
                ret = _localize.GetAnnString(evnt.LocalizedName);
            }

            return ret;
        }

        /// <summary>
        /// Uses the same test as GetAnnString, returning true at the first Electrode State:
        /// sub-info with non-null name and value.
        /// </summary>
        public bool IsElectrodeStateAnn(RescueMetaData evnt)
        {
            if (evnt == null || evnt.LocalizedName == null)
            {
                return false;
            }

            if (evnt.LocalizedName == "Pads Status" && evnt.GsaSubInfoList != null)
            {
                foreach (GenericSubAnn_SubInfo g in evnt.GsaSubInfoList)
                {
                    if (g.Name != null && g.Value != null)
                    {
                        if (g.Name == "Electrode State:")
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// GetSampleOffset never returns more than lastDisplaySample, so this is true when the
        /// mouse maps exactly to the last drawn sample, which includes every position clamped to
        /// it.
        /// </summary>
        public bool IsMouseBeyongLastSample(Point mousePos, Rectangle paintRect)
        {
            int offset = GetSampleOffset(mousePos, paintRect);
            if (offset >= lastDisplaySample)
            {
                return true;
            }

            return false;
        }

    }
}
