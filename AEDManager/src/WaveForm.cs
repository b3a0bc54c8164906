/*
 * Shows an ECG recording as a scrollable, zoomable waveform under a list of rescue events, with a
 * toolbar for stepping, playback, scales, printing and options. The view position is kept as a
 * sample offset. Every kind of navigation passes through the SampleOffset setter: buttons, the
 * bottom track bar, picking an event, mouse dragging with coasting on a background thread, and
 * timed playback on another thread. That setter clamps the offset, repaints, and moves the track
 * bar and list selection whenever the whole second changes. Painting keeps a grid bitmap and a
 * waveform bitmap and hands the actual drawing to WaveformDisplay. A right-click menu adds, edits
 * or deletes user annotations, saves through the data's parent and rebuilds the list.
 */
namespace AEDManager
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Hosts the event list and the drawing panel. Data must be assigned before navigation has any
    /// effect: until then SecondOffset reads 0 and positive second offsets are ignored.
    /// </summary>
    public class WaveForm : UserControl
    {
        public enum TimeDisplay
        {
            ElapsedTime,
            ActualTime,
        }

        public enum TimeFormat
        {
            Format12Hour,
            Format24Hour,
        }

        /// <summary>
        /// Static, so one lock is shared by every instance. It guards the mouse coordinates and
        /// last-position time that the UI thread writes and the grab-mover thread reads.
        /// </summary>
        private static object posLock = new object();

        /// <summary>
        /// Coasting deceleration, in samples per tick per tick. Over one 30 ms loop (300,000 ticks)
        /// the velocity loses 2e-11 × 300,000 = 6e-6 samples per tick. A drag speed of 1e-4 samples
        /// per tick (about 1000 samples per second) therefore stops after roughly 17 loops, about
        /// half a second.
        /// </summary>
        private const double acceleration = .00000000002;

        // The data to display in the waveform.
        private AEDRescueData data = null;

        // The offset into the ECG (in samples)
        private int sampleOffset = 0;

        /// <summary>
        /// Does all grid and waveform drawing and owns the scale settings, event visibility and
        /// hit-testing that this control forwards to it.
        /// </summary>
        private WaveformDisplay display;

        /// <summary>
        /// Picks wall-clock or elapsed time for the Time column when UpdateEvents builds the list.
        /// </summary>
        private bool showActualTime = false;

        /// <summary>
        /// Background thread running BackgroundMouseGrabMover for the control's lifetime.
        /// TurnOnScrolling and TurnOffScrolling restart it or end it.
        /// </summary>
        private Thread t = null;
        private Localize _localize;

        /// <summary>
        /// Cleared briefly while code changes the list selection itself, so
        /// listViewRescueEvents_SelectedIndexChanged does not move the waveform in response.
        /// </summary>
        private bool moveWaveformOnEventSelectionChange = true;

        /// <summary>
        /// Thread running BackgroundPlayer. Each Play call creates a new one, and it ends on its
        /// own once _playing is false.
        /// </summary>
        private Thread playThread;

        /// <summary>
        /// ScaleTransform factor of the grid and waveform Graphics. trackBarZoom holds it times 16.
        /// </summary>
        private float viewScale;

        #region mouse stuff

        //this value is updated by the mouse listener
        private Point mousePositionRight = new Point(0, 0);
        /// <summary>
        /// Panel bounds captured at the last right-click, used with mousePositionRight when a
        /// context-menu item is later chosen.
        /// </summary>
        private Rectangle paintRectangle = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// True while the left button is held on the panel outside playback. The grab thread then
        /// follows the mouse instead of coasting.
        /// </summary>
        private bool mousePressed = false;
        private int lastX = 0; // the x position of the mouse when it was last checked
        private int lastY = 0; // the y position of the mouse when it was last checked

        private int mouseX = 0; // the updated x position of the mouse
        private int mouseY = 0; // the updated y position of the mouse

        /// <summary>
        /// Read and written under posLock. The grab thread divides the pixel movement by the time
        /// since this moment to get a velocity.
        /// </summary>
        private DateTime lastPosTime; // the last time the mouse position changed
        /// <summary>
        /// Set by the grab thread as pixels of drag per tick and applied as samples per tick.
        /// Positive values move toward earlier samples.
        /// </summary>
        private double velocity = 0; // the number of samples per second

        /// <summary>
        /// True after release while the view coasts on velocity.
        /// </summary>
        private bool moving = false;
        /// <summary>
        /// Set when coasting ends. The grab thread then pulls the offset toward finalSampleValue,
        /// the nearest whole second.
        /// </summary>
        private bool finalMove = false;
        private int finalSampleValue = 0;
        #endregion

        /// <summary>
        /// Time of the grab thread's previous pass. It is updated on every pass, even when idle, so
        /// a coast step spans only about one 30 ms sleep.
        /// </summary>
        DateTime lastTime;

        #region playing stuff

        /// <summary>
        /// Shared between the UI thread and the play thread. Clearing it makes the play thread tidy
        /// up and exit.
        /// </summary>
        private bool _playing = false;
        /// <summary>
        /// Time of the play thread's last step; null before the first step of a run.
        /// </summary>
        private DateTime? _lastPlayMove = null;
        /// <summary>
        /// Offset that keeps the fractional samples between 25 ms steps, which the integer
        /// SampleOffset would lose.
        /// </summary>
        private double? _precisionSampleOffset = null;
        /// <summary>
        /// Second offset of the page that was on screen when playback started, modulo the page
        /// length. Playback pages are aligned to it.
        /// </summary>
        private int _playStartOffsetSec = 0;
        #endregion

        /// <summary>
        /// Rebuilt only when the paint clip rectangle changes or ForceReDraw(true) clears
        /// prevPaintRect. The waveform bitmap is drawn on top of it with transparency.
        /// </summary>
        private Bitmap gridBitmap = null;
        private Bitmap waveformBitmap = null;
        private Rectangle prevPaintRect = Rectangle.Empty;
        /// <summary>
        /// Last sample the playback paint drew up to, so the next paint can add only the new
        /// stretch.
        /// </summary>
        private int? _lastSamplePlayed = null;

        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainerMain;
        private SplitContainer splitContainerWaveform;
        private ToolStrip tsWaveform;
        private ToolStripButton tsbPgBack;
        private ToolStripButton tsbBack;
        private ToolStripButton tsbPlay;
        private ToolStripButton tsbStop;
        private ToolStripButton tsbFwd;
        private ToolStripButton tsbPgFwd;
        private ToolStripButton tsbPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox toolStripComboBoxMv;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripComboBox toolStripComboBoxSec;
        private ToolStripLabel toolStripLabel2;
        private ListView listViewRescueEvents;
        private ColumnHeader chTime;
        private ColumnHeader chEventType;
        private ColumnHeader chSubInfo;
        private DoubleBufferedPanel doubleBufferedPanelDraw;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItemPuck;
        private TableLayoutPanel tableLayoutPanelMain;
        private TrackBar trackBarBot;
        private TrackBar trackBarZoom;
        private ToolStripButton tsbSeperate;
        private Button buttonZoomIn;
        private Button buttonZoomOut;
        private ToolStripMenuItem toolStripMenuItemShowActual;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addUserAnnotationToolStripMenuItem;
        private ToolStripMenuItem editUserAnnotationToolStripMenuItem;
        private ToolStripMenuItem deleteUserAnnotationToolStripMenuItem;
        private ToolStripButton invertGraph;
        private ToolStripComboBox toolStripComboBoxPuckScale;
        private ToolStripLabel toolStripLabel3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;

        public WaveForm()
        {
            // Creates the child controls. Every field used below depends on this call.
            this.InitializeComponent();

            this._localize = new Localize(this);

            this.showActualTime = false;

            this.moveWaveformOnEventSelectionChange = true;

            // The grab thread starts before any data exists. It does nothing until a mouse press
            // or coast sets its flags.
            this.t = new Thread(this.BackgroundMouseGrabMover);
            this.t.IsBackground = true;
            this.t.Start();

            this.display = new WaveformDisplay();

            // Initial zoom factor before the track bar is synchronised.
            this.viewScale = 25.0f / 24.0f;

            // (int)(25/24 × 16) = (int)16.67 = 16. Changing Value from its designer value of 12
            // raises ValueChanged, whose handler recomputes viewScale as 16 / 16 = 1.0 and
            // redraws, unless the zero-seconds check there restores the previous scale.
            this.trackBarZoom.Value = (int)(this.viewScale * 16);
        }

        /// <summary>
        /// Turns the second trace on or off. The redraw rebuilds the grid, because the grid layout
        /// depends on which traces are shown.
        /// </summary>
        public bool DisplayPuckData
        {
            get
            {
                return this.display.DisplayPuckData;
            }

            set
            {
                this.display.DisplayPuckData = value;
                this.ForceReDraw(true);
            }
        }

        /// <summary>
        /// Changes only the display's filter. The list and the panel keep their current contents
        /// until UpdateEvents or a redraw runs.
        /// </summary>
        public void SetEventDisplayable(Type eventType, bool displayable)
        {
            this.display.SetEventDisplayable(eventType, displayable);
        }

        /// <summary>
        /// Time-axis scale from the seconds combo box. Setting it rebuilds the grid, since grid
        /// spacing depends on it.
        /// </summary>
        public int SubGridsPerSecond
        {
            get
            {
                return this.display.SubGridsPerSecond;
            }

            set
            {
                this.display.SubGridsPerSecond = value;
                this.ForceReDraw(true);
            }
        }

        public int SubGridsPerMv
        {
            get
            {
                return this.display.SubGridsPerMv;
            }

            set
            {
                this.display.SubGridsPerMv = value;
                this.ForceReDraw(true);
            }
        }

        public int SubGridsPerG
        {
            get
            {
                return this.display.SubGridsPerG;
            }

            set
            {
                this.display.SubGridsPerG = value;
                this.ForceReDraw(true);
            }
        }

        /// <summary>
        /// Single entry point for changing the view position. The UI thread, the grab thread and
        /// the play thread all call it.
        /// </summary>
        private int SampleOffset
        {
            get
            {
                return this.sampleOffset;
            }

            set
            {
                // Read before the change so that a crossing into another whole second can be
                // detected afterward.
                int oldSecOffset = this.SecondOffset;

                // Negative values, such as a drag or step past the start, clamp to 0. There is no
                // upper clamp here.
                if (value >= 0)
                {
                    this.sampleOffset = value;
                }
                else
                {
                    this.sampleOffset = 0;
                }

                // Repaints on every change, including moves within the same second, so drags and
                // playback scroll smoothly.
                this.ForceReDraw(false);

                // The track bar and list are touched only when the whole second changes. At 250
                // samples per second, going from 499 to 500 moves from second 1 to 2 and updates
                // them; 500 to 749 does not.
                if (oldSecOffset != this.SecondOffset)
                {
                    this.UpdateTrackBarPosition();
                    this.UpdateEventListPosition();
                }
            }
        }

        private void UpdateTrackBarPosition()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the update on the UI thread without waiting, because the grab
                // and play threads reach this through SampleOffset.
                this.BeginInvoke(new MethodInvoker(this._UpdateTrackBarPosition));
            }
            else
            {
                this._UpdateTrackBarPosition();
            }
        }

        private void _UpdateTrackBarPosition()
        {
            int so = this.SecondOffset;
            // A TrackBar rejects values above Maximum. The strict test also leaves the bar
            // unchanged when the offset is on its last whole second.
            if (so < this.trackBarBot.Maximum)
            {
                this.trackBarBot.Value = so;
            }
        }

        private void UpdateEventListPosition()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this._UpdateEventListPosition));
            }
            else
            {
                this._UpdateEventListPosition();
            }
        }

        /// <summary>
        /// Keeps the list selection in step with the view: it drops a selected event that has
        /// scrolled out of view, then selects the first event at or after the view start.
        /// </summary>
        private void _UpdateEventListPosition()
        {
            int secondOffset = this.SecondOffset;

            if (this.listViewRescueEvents.SelectedItems.Count > 0)
            {
                ListViewItem lvItems = this.listViewRescueEvents.SelectedItems[0];

                if (lvItems.Tag is RescueMetaData)
                {
                    RescueMetaData data = (RescueMetaData)lvItems.Tag;

                    // The visible window is [secondOffset, secondOffset + NumSecondsDisplayed].
                    // With offset 40 and 10 seconds shown, an event at 52.3 s counts as off-screen
                    // and is deselected.
                    if (data.ElapsedTime.TotalSeconds < secondOffset || data.ElapsedTime.TotalSeconds > secondOffset + this.display.NumSecondsDisplayed)
                    {
                        // this event is not being displayed, so we shouldnt show it as being selected
                        this.moveWaveformOnEventSelectionChange = false;
                        // The flag set just above keeps the SelectedIndexChanged handler from
                        // jumping the waveform back to this event.
                        lvItems.Selected = false;
                        this.moveWaveformOnEventSelectionChange = true;
                    }
                }
            }

            if (this.listViewRescueEvents.SelectedItems.Count == 0)
            {
                // search for the first event in the list after this position and 
                // seleect it.
                foreach (ListViewItem lvItems in this.listViewRescueEvents.Items)
                {
                    // Items are in DataOffset order from UpdateEvents, so this takes the first one
                    // in that order whose elapsed time is at or after the view start.
                    if ((lvItems.Tag as RescueMetaData).ElapsedTime.TotalSeconds >= secondOffset)
                    {
                        this.moveWaveformOnEventSelectionChange = false;
                        lvItems.Selected = true;

                        // Mono's EnsureVisible throws on a list squeezed to its header, so it
                        // scrolls only when the top row fits in the list.
                        if (this.listViewRescueEvents.TopItem.Bounds.Bottom <= this.listViewRescueEvents.ClientSize.Height)
                        {
                            lvItems.EnsureVisible();
                        }

                        this.moveWaveformOnEventSelectionChange = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// redrawGrid clears prevPaintRect, which the paint handler treats as a reason to rebuild
        /// both bitmaps. Refresh paints at once. From a worker thread, Invoke makes the caller wait
        /// until that paint is done.
        /// </summary>
        private void ForceReDraw(bool redrawGrid)
        {
            if (redrawGrid)
            {
                this.prevPaintRect = Rectangle.Empty;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.doubleBufferedPanelDraw.Refresh(); }));
            }
            else
            {
                this.doubleBufferedPanelDraw.Refresh();
            }
        }

        /// <summary>
        /// Goes through SecondOffset, which snaps to a whole second. At 250 samples per second an
        /// offset of 1380 reads as second 5, so this sets 6 × 250 = 1500.
        /// </summary>
        public void ForwardOneSecond()
        {
            this.SecondOffset += 1;
        }

        public void BackOneSecond()
        {
            this.SecondOffset -= 1;
        }

        public void ForwardOnePage()
        {
            this.SecondOffset += this.display.NumSecondsDisplayed;
        }

        /// <summary>
        /// Stepping back past the start lands on 0 through the negative branch of SecondOffset.
        /// </summary>
        public void BackOnePage()
        {
            this.SecondOffset -= this.display.NumSecondsDisplayed;
        }

        /// <summary>
        /// Cancels any coast or snap first, so the grab thread stops writing SampleOffset while the
        /// play thread drives it.
        /// </summary>
        public void Play()
        {
            if (this.moving || this.finalMove)
            {
                this.moving = false;
                this.finalMove = false;
            }

            this._playing = true;
            this.playThread = new Thread(this.BackgroundPlayer);
            this.playThread.IsBackground = true;
            this.playThread.Start();
        }

        /// <summary>
        /// Only clears the flag. The play thread sees it within its 25 ms sleep, resets its state
        /// and aligns the offset to the page start. The step buttons disabled by tsbPlay_Click are
        /// re-enabled here.
        /// </summary>
        public void Stop()
        {
            this._playing = false;

            this.tsbBack.Enabled = true;
            this.tsbFwd.Enabled = true;
            this.tsbPgBack.Enabled = true;
            this.tsbPgFwd.Enabled = true;
        }

        /// <summary>
        /// Whole seconds, truncated: sample 749 at 250 samples per second is second 2. Returns 0
        /// until data is set.
        /// </summary>
        public int SecondOffset
        {
            get
            {
                if (this.data != null)
                {
                    return this.sampleOffset / this.data.ECGData.SamplesPerSecond;
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                // A non-negative value is converted to samples. With no data loaded it is dropped,
                // since there is no rate to convert with.
                if (value >= 0)
                {
                    if (this.data != null)
                    {
                        SampleOffset = value * this.data.ECGData.SamplesPerSecond;
                    }
                }
                else
                {
                    SampleOffset = 0;
                }
            }
        }

        /// <summary>
        /// Integer division: 25 sub-grids per second gives 5, 10 gives 2.
        /// </summary>
        private int GRID_COLS
        {
            get
            {
                return this.SubGridsPerSecond / 5;
            }
        }

        /// <summary>
        /// Starts a new grab thread only if the previous one has ended, so two threads never drive
        /// the same offset.
        /// </summary>
        public void TurnOnScrolling()
        {
            if (!this.t.IsAlive)
            {
                this.t = new Thread(this.BackgroundMouseGrabMover);
                this.t.IsBackground = true;
                this.t.Start();
            }
        }

        /// <summary>
        /// Abort raises ThreadAbortException in the grab loop, which catches it so the thread ends
        /// quietly.
        /// </summary>
        public void TurnOffScrolling()
        {
            if (this.t.IsAlive)
            {
                this.t.Abort();
            }
        }

        /// <summary>
        /// The value must not be null: UpdateEvents and the track-bar setup dereference it. The
        /// offset resets to 0 first, then the display receives the data, then the list, combo boxes
        /// and track bar are rebuilt from it.
        /// </summary>
        public AEDRescueData Data
        {
            set
            {
                this.SampleOffset = 0;
                this.display.ResData = value;
                this.data = value;

                this.UpdateEvents();

                //this should re-initlize
                this.toolStripComboBoxPuckScale.Text = this.SubGridsPerG.ToString();
                // Writing the combo text selects the matching item and can raise
                // SelectedIndexChanged, which writes the same value back.
                this.toolStripComboBoxMv.Text = this.SubGridsPerMv.ToString();
                this.toolStripComboBoxSec.Text = this.SubGridsPerSecond.ToString();

                this.trackBarBot.Minimum = 0;
                // Track-bar range in whole seconds, truncated: a 95.8 s recording gives a maximum
                // of 95.
                this.trackBarBot.Maximum = (int)this.data.ECGData.Length.TotalSeconds;
                this.trackBarBot.Value = this.SecondOffset;

                this.ForceReDraw(false);
            }
        }

        /// <summary>
        /// Rebuilds the event list from scratch in DataOffset order. Rows are filtered by the
        /// display's visibility rules. User annotations are left out of the list and are drawn on
        /// the waveform.
        /// </summary>
        private void UpdateEvents()
        {
            this.listViewRescueEvents.Items.Clear();

            // When the rescue data could not be read, the list is left empty.
            if (this.data.RescueReadError)
            {
                return;
            }

            // to save time, do a quick search on all BiphasicEvents
            List<RescueMetaData> bpEvents = this.data.Events
                .Where(c => c.GetType() == typeof(RescueAnnotationRecord) && c.LocalizedName == "Biphasic")
                .ToList();

            // Sorting by DataOffset fixes the row order that _UpdateEventListPosition relies on
            // when it picks the first event after the view start.
            foreach (RescueMetaData rme in this.data.Events
                .OrderBy(x => x.DataOffset))
            {
                // Sub-annotations are listed even when the display would hide them.
                if (this.display.ShowEvent(rme) || rme.GetType() == typeof(RescueSubAnnotation))
                {
                    // User annotations are excluded here even if the display lets them through.
                    if (rme.GetType() == typeof(RescueAnnotationUser))
                    {
                        continue;
                    }

                    LocalDateTime time;

                    // The snapshot's UTC offset is used only when it was read without error;
                    // otherwise the incident time is converted with an offset of 0.
                    if (!this.data.SnapShotDataError)
                    {
                        time = this.data.Parent.Parent.ConvertToAEDLocalTime(this.data.Incident.IncidentDateTime, this.data.SnapShotUTCOffset); // timezzone offset for this data file
                    }
                    else
                    {
                        time = this.data.Parent.Parent.ConvertToAEDLocalTime(this.data.Incident.IncidentDateTime, 0); // timezzone offset for this data file
                    }

                    // The wall-clock time of the event is the converted incident start plus the
                    // event's elapsed time.
                    time.DateTime = time.DateTime.Add(rme.ElapsedTime);

                    string timeString = this.showActualTime ? time.ToString() : Localize.TimeSpanToString(rme.ElapsedTime);

                    ListViewItem lvItem = new ListViewItem(timeString);
                    lvItem.Tag = rme;

                    // A null annotation string means the event gets no row at all.
                    string s = this.display.GetAnnString(rme);

                    if (s != null)
                    {
                        // Electrode-state rows carry the display's string as is, plus two empty
                        // sub-items. Other rows use the localized name and one empty sub-item.
                        if (this.display.IsElectrodeStateAnn(rme))
                        {
                            lvItem.SubItems.Add(s);
                            lvItem.SubItems.Add(string.Empty);
                            lvItem.SubItems.Add(string.Empty);
                            this.listViewRescueEvents.Items.Add(lvItem);
                        }
                        else
                        {
                            string localized = this._localize.GetAnnString(rme.LocalizedName);

                            // For shock events the result of GetShockEnergyAndImpedance is
                            // appended: Peak, then duration, each followed by its label. This
                            // happens only when Biphasic records exist and the lookup returns
                            // true.
                            if (rme.LocalizedName == "Shock Delivery")
                            {
                                int duration = 0, Impedance = 0;
                                int Peak = 0;

                                // With no Biphasic records at all, a placeholder is appended
                                // instead. If records exist but the lookup fails, nothing is
                                // appended.
                                if (bpEvents.Count > 0)
                                {
                                    if (this.data.GetShockEnergyAndImpedance(ref Peak, ref duration, ref Impedance, bpEvents, rme.DataOffset) == true)
                                    {
                                        localized += "  (";
                                        localized += Peak.ToString();
                                        localized += "VE  ";
                                        localized += duration.ToString();
                                        localized += "J)";
                                    }
                                }
                                else
                                {
                                    localized += " (---J)";
                                }
                            }

                            lvItem.SubItems.Add(localized);
                            lvItem.SubItems.Add(string.Empty);

                            this.listViewRescueEvents.Items.Add(lvItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A left press starts a drag unless playback is running. A right press records where the
        /// context menu was opened and enables its items to match.
        /// </summary>
        private void WaveForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this._playing)
                {
                    return;
                }

                // Zeroing velocity and clearing moving stops any coast still running, so the grab
                // thread follows the mouse from here.
                this.velocity = 0;
                this.mousePressed = true;
                this.moving = false;

                // Setting lastX and mouseX to the same point makes the first grab pass see zero
                // movement.
                lock (posLock)
                {
                    this.lastPosTime = DateTime.Now;

                    this.lastX = e.X;
                    this.lastY = e.Y;

                    this.mouseX = e.X;
                    this.mouseY = e.Y;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Kept for the menu-item handlers, which run after the menu closes and no longer
                // have the click position.
                mousePositionRight.X = e.X;
                mousePositionRight.Y = e.Y;
                Size doubleBufferSize = this.doubleBufferedPanelDraw.Size;
                Point paintPoint = new Point(0, 0);
                paintRectangle = new Rectangle(paintPoint, doubleBufferSize);

                // Adding is allowed only over recorded samples. Editing and deleting require a
                // user annotation within one second of the click.
                if (this.display.IsMouseBeyongLastSample(mousePositionRight, paintRectangle))
                {
                    this.addUserAnnotationToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.addUserAnnotationToolStripMenuItem.Enabled = true;
                }

                if (!this.IsMouseOnUserAnnotation(mousePositionRight, paintRectangle))
                {
                    this.editUserAnnotationToolStripMenuItem.Enabled = false;
                    this.deleteUserAnnotationToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.editUserAnnotationToolStripMenuItem.Enabled = true;
                    this.deleteUserAnnotationToolStripMenuItem.Enabled = true;
                }
            }
        }

        private void WaveForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this._playing)
                {
                    return;
                }

                // On release the grab thread switches to coasting with the velocity it last
                // computed from the drag.
                this.mousePressed = false;
                this.moving = true;
            }
        }

        private void WaveForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this._playing)
                {
                    return;
                }

                // Only records the position. The grab thread reads it under the same lock and
                // applies the movement every 30 ms.
                if (this.mousePressed)
                {
                    lock (posLock)
                    {
                        this.mouseX = e.X;
                        this.mouseY = e.Y;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every 30 ms in one of three modes: following a held mouse, coasting after release
        /// while velocity decays, and easing to the nearest whole second once coasting stops.
        /// </summary>
        private void BackgroundMouseGrabMover()
        {
            try
            {
                while (true)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan diff = now.Subtract(this.lastTime);
                    this.lastTime = now;

                    if (this.moving)
                    {
                        // Velocity is in samples per tick, so the step scales with the real time
                        // since the last pass.
                        int dist = (int)(this.velocity * diff.Ticks);

                        this.SampleOffset -= dist;

                        // Reaching 0 means SampleOffset clamped at the start, so coasting and
                        // snapping both stop there.
                        if (this.SampleOffset == 0)
                        {
                            this.moving = false;
                            this.finalMove = false;
                        }
                        else if (this.velocity > 0)
                        {
                            // The velocity shrinks toward zero by a fixed amount per tick. When it
                            // crosses zero, the coast ends and snapping begins.
                            this.velocity -= acceleration * diff.Ticks;

                            if (this.velocity <= 0)
                            {
                                this.moving = false;
                                this.finalMove = true;

                                // Rounds to the nearest whole second. At 250 samples per second an
                                // offset of 1380 gives 1250, and since 130 > 125 the target
                                // becomes 1500; an offset of 1370 (remainder 120) stays at 1250.
                                this.finalSampleValue = (this.sampleOffset / this.data.ECGData.SamplesPerSecond) * this.data.ECGData.SamplesPerSecond;

                                if (this.sampleOffset % this.data.ECGData.SamplesPerSecond > this.data.ECGData.SamplesPerSecond / 2)
                                {
                                    this.finalSampleValue += this.data.ECGData.SamplesPerSecond;
                                }
                            }
                        }
                        else
                        {
                            // Negative velocity, a drag toward later samples, decays toward zero
                            // from below and rounds the same way.
                            this.velocity += acceleration * diff.Ticks;

                            if (this.velocity >= 0)
                            {
                                this.moving = false;
                                this.finalMove = true;

                                this.finalSampleValue = (this.sampleOffset / this.data.ECGData.SamplesPerSecond) * this.data.ECGData.SamplesPerSecond;

                                if (this.sampleOffset % this.data.ECGData.SamplesPerSecond > this.data.ECGData.SamplesPerSecond / 2)
                                {
                                    this.finalSampleValue += this.data.ECGData.SamplesPerSecond;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (this.mousePressed)
                        {
                            int dist;
                            TimeSpan timeSpan;
                            lock (posLock)
                            {
                                // this is not an accurate determination of velocity because
                                // the user may spend more time holding the mouse still than 
                                // moving it.  But it's good enough.

                                dist = this.mouseX - this.lastX;

                                timeSpan = now.Subtract(this.lastPosTime);

                                // we want to weight older velocities less, so that if they move the mouse 
                                // for a while, then stop moving it, we stop too

                                // do an exponentially dying velocity.

                                if (timeSpan.Ticks != 0)
                                {
                                    // Exponential smoothing: a quarter of the old velocity plus
                                    // three quarters of the latest. Starting from 0, a 12-pixel
                                    // move over 300,000 ticks gives 0.75 × 12 / 300,000 = 3e-5
                                    // samples per tick. Holding the mouse still for a few passes
                                    // drives it toward zero.
                                    this.velocity = (this.velocity / 4) + .75 * ((double)dist / timeSpan.Ticks);
                                }

                                if (double.IsNaN(this.velocity))
                                {
                                    throw new InvalidOperationException();
                                }

                                // Resetting the reference point makes the next pass measure only
                                // new movement.
                                this.lastPosTime = DateTime.Now;
                                this.lastX = this.mouseX;
                                this.lastY = this.mouseY;
                            }

                            // One pixel of drag moves one sample. Dragging right lowers the
                            // offset, which shows earlier data.
                            this.SampleOffset -= dist;
                        }
                        else
                        {
                            //magnetic point to actual events
                            if (this.finalMove)
                            {
                                // The offset closes a third of the remaining gap each pass. From
                                // 120 samples away the moves are 40, 26, 18 and so on, until the
                                // gap is under 4 and the offset jumps to the exact target.
                                int dis = this.finalSampleValue - this.SampleOffset;

                                if (dis < 4 && dis > -4)
                                {
                                    this.SampleOffset = this.finalSampleValue;
                                    this.finalMove = false;
                                }
                                else
                                {
                                    int move = (int)(dis * .333333333f);

                                    this.SampleOffset += move;
                                }
                            }
                        }
                    }

                    Thread.Sleep(30);
                }
            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// Advances the offset in real time: every 25 ms it adds the elapsed seconds times the
        /// sample rate. When _playing is cleared it aligns the offset to the current playback page
        /// and exits.
        /// </summary>
        private void BackgroundPlayer()
        {
            try
            {
                while (true)
                {
                    if (!this._playing)
                    {
                        this._lastPlayMove = null;
                        this._precisionSampleOffset = null;
                        this._lastSamplePlayed = null;

                        // Aligns to the start of the current playback page. With 10 seconds per
                        // page and a start offset of 3, stopping at second 47 gives (47 − 3) / 10
                        // × 10 + 3 = 43, so sample 43 × rate.
                        this.SampleOffset = (((this.SampleOffset / this.data.ECGData.SamplesPerSecond) - this._playStartOffsetSec) / this.display.NumSecondsDisplayed * this.display.NumSecondsDisplayed + this._playStartOffsetSec) * this.data.ECGData.SamplesPerSecond;
                        return;
                    }

                    DateTime now = DateTime.Now;
                    if (this._lastPlayMove.HasValue)
                    {
                        TimeSpan diff = now.Subtract(this._lastPlayMove.Value);

                        // Advancing at the recording's own rate makes playback run in real time.
                        double rate = this.data.ECGData.SamplesPerSecond;

                        double dist = diff.TotalSeconds * rate;

                        this._precisionSampleOffset += dist;

                        // Past the end of the data, playback stops. Stop runs on the UI thread
                        // through BeginInvoke because it changes toolbar buttons.
                        if (this._precisionSampleOffset > this.data.ECGData.Data2.Length)
                        {
                            this._playing = false;

                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                this.Stop();
                            }));
                        }
                        else
                        {
                            // Truncation affects only the displayed offset; the fraction stays in
                            // _precisionSampleOffset for the next step.
                            this.SampleOffset = (int)this._precisionSampleOffset;
                        }
                    }
                    else
                    {
                        // The first pass records where the page grid is anchored and seeds the
                        // fractional offset from the current position.
                        this._playStartOffsetSec = (this.SampleOffset / this.data.ECGData.SamplesPerSecond) % this.display.NumSecondsDisplayed;
                        this._precisionSampleOffset = this.SampleOffset;
                    }

                    this._lastPlayMove = now;

                    Thread.Sleep(25);
                }
            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// Paints two cached layers. The grid bitmap is rebuilt only when needed. The waveform
        /// bitmap is redrawn in full when not playing, and during playback it is extended only by
        /// the newly played samples.
        /// </summary>
        private void panelDraw_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn for unreadable data, so the panel keeps whatever it showed before.
            if (this.data != null && this.data.RescueReadError)
            {
                return;
            }

            bool renderGridBitmap = false;
            // A changed clip rectangle (after a resize or partial invalidation) or a cleared
            // prevPaintRect from ForceReDraw(true) forces both bitmaps to be rebuilt.
            if (this.prevPaintRect == Rectangle.Empty || this.prevPaintRect != e.ClipRectangle)
            {
                renderGridBitmap = true;
            }

            if (renderGridBitmap)
            {
                if (this.gridBitmap != null) { this.gridBitmap.Dispose(); }
                if (this.waveformBitmap != null) { this.waveformBitmap.Dispose(); }
                // Both bitmaps are sized to the panel. The waveform one has an alpha channel so
                // its cleared areas let the grid show through.
                this.gridBitmap = new Bitmap(this.doubleBufferedPanelDraw.Width, this.doubleBufferedPanelDraw.Height);
                this.waveformBitmap = new Bitmap(this.doubleBufferedPanelDraw.Width, this.doubleBufferedPanelDraw.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                using (Graphics gr = Graphics.FromImage(this.gridBitmap))
                {
                    // The grid size passed on is the pixel size converted to millimetres at the
                    // bitmap's DPI, then divided by the scale. A 716-pixel width at 96 DPI is
                    // 189.4 mm, about 181.9 at a scale of 25/24.
                    gr.ScaleTransform(this.viewScale, this.viewScale);

                    // The bitmap's size in scaled millimetres, as VisibleClipBounds gives it on
                    // .NET; Mono's VisibleClipBounds ignores the page unit.
                    this.display.DrawGrid(new GraphicsWrapper(gr), 0, 0, this.gridBitmap.Width * 25.4f / gr.DpiX / this.viewScale, this.gridBitmap.Height * 25.4f / gr.DpiY / this.viewScale);
                }
            }
            {
                // With no seconds on screen there is nothing to draw, so the previous waveform
                // bitmap is composited unchanged.
                if (this.display.NumSecondsDisplayed != 0)
                {
                    using (Graphics gr = Graphics.FromImage(this.waveformBitmap))
                    {
                        gr.ScaleTransform(this.viewScale, this.viewScale);

                        if (!this._playing)
                        {
                            //clear out bitmap image.
                            gr.Clear(Color.Transparent);
                            // Outside playback the visible window is always redrawn from the
                            // current offset, passed as both start values with no end sample.
                            this.display.DrawWaveforms(new GraphicsWrapper(gr), this.sampleOffset, this.sampleOffset, null);
                        }
                        else
                        {
                            bool waveFormsChanged = false;
                            // The first paint of a playback run has no previous sample, so it
                            // redraws the page.
                            if (this._lastSamplePlayed == null)
                            {
                                this._lastSamplePlayed = this.sampleOffset;
                                waveFormsChanged = true;
                            }

                            // Same page alignment as BackgroundPlayer. With 10 s pages anchored at
                            // 3, second 47 belongs to the page that starts at 43.
                            int playPageStart = (((this.sampleOffset / this.data.ECGData.SamplesPerSecond) - this._playStartOffsetSec) / this.display.NumSecondsDisplayed) * this.display.NumSecondsDisplayed + this._playStartOffsetSec;

                            // A different page index for the last-drawn and current seconds means
                            // playback crossed into a new page, so the bitmap is cleared and
                            // redrawn from that page's start.
                            if (((this._lastSamplePlayed / this.data.ECGData.SamplesPerSecond) - this._playStartOffsetSec) / this.display.NumSecondsDisplayed != (this.sampleOffset / this.data.ECGData.SamplesPerSecond - this._playStartOffsetSec) / this.display.NumSecondsDisplayed)
                            {
                                waveFormsChanged = true;
                            }

                            if (renderGridBitmap || waveFormsChanged)
                            {
                                // if we are on a new page, clear out the waveform bitmap image.
                                gr.Clear(Color.Transparent);
                                this.display.DrawWaveforms(new GraphicsWrapper(gr), playPageStart * this.data.ECGData.SamplesPerSecond, playPageStart * this.data.ECGData.SamplesPerSecond, this.sampleOffset);
                            }
                            else
                            {
                                // Same page as before: only the samples from the last drawn one up
                                // to the current offset are added onto the existing bitmap.
                                this.display.DrawWaveforms(new GraphicsWrapper(gr), playPageStart * this.data.ECGData.SamplesPerSecond, this._lastSamplePlayed.Value, this.sampleOffset);
                            }

                            this._lastSamplePlayed = this.sampleOffset;
                        }
                    }
                }

                e.Graphics.DrawImage(this.gridBitmap, new Point(0, 0));
                e.Graphics.DrawImage(this.waveformBitmap, new Point(0, 0));
                // Stored so the next paint can tell whether the grid is still valid.
                this.prevPaintRect = e.ClipRectangle;
            }
        }

        /// <summary>
        /// Jumps to the selected event's whole second, unless the change came from code (flag
        /// cleared) or playback is running.
        /// </summary>
        private void listViewRescueEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.moveWaveformOnEventSelectionChange)
            {
                if (this.listViewRescueEvents.SelectedItems.Count > 0)
                {
                    RescueMetaData rme = this.listViewRescueEvents.SelectedItems[0].Tag as RescueMetaData;

                    if (rme != null)
                    {
                        if (!this._playing)
                        {
                            this.SecondOffset = (int)rme.ElapsedTime.TotalSeconds;
                        }
                    }
                }
            }
        }

        private void tsbPgBack_Click(object sender, EventArgs e)
        {
            this.BackOnePage();
        }

        private void tsbBack_Click(object sender, EventArgs e)
        {
            this.BackOneSecond();
        }

        /// <summary>
        /// The step buttons stay disabled during playback so they cannot fight the play thread.
        /// Stop re-enables them.
        /// </summary>
        private void tsbPlay_Click(object sender, EventArgs e)
        {
            this.tsbBack.Enabled = false;
            this.tsbFwd.Enabled = false;
            this.tsbPgBack.Enabled = false;
            this.tsbPgFwd.Enabled = false;

            this.Play();
        }

        private void tsbStop_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        private void tsbFwd_Click(object sender, EventArgs e)
        {
            this.ForwardOneSecond();
        }

        private void tsbPgFwd_Click(object sender, EventArgs e)
        {
            this.ForwardOnePage();
        }

        /// <summary>
        /// The print dialog gets its own copy of the UI setup: the current data and localized text,
        /// shown modal and owned by this control.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            WaveformPrintDialog wpd = new WaveformPrintDialog();
            wpd.Init(this.data);
            wpd.LocalizeUiText();
            wpd.ShowDialog(this);
        }

        private void toolStripButtonPuck_CheckedChanged(object sender, EventArgs e)
        {
            this.DisplayPuckData = this.toolStripMenuItemPuck.Checked;
        }

        /// <summary>
        /// The DropDownList style limits the text to the listed numbers. The empty check covers the
        /// moment when nothing is selected.
        /// </summary>
        private void toolStripComboBoxMv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.toolStripComboBoxMv.Text))
            {
                this.SubGridsPerMv = int.Parse(this.toolStripComboBoxMv.Text);
            }
        }

        private void toolStripComboBoxSec_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.toolStripComboBoxSec.Text))
            {
                this.SubGridsPerSecond = int.Parse(this.toolStripComboBoxSec.Text);
            }
        }

        private void listViewRescueEvents_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Ignored during playback or coasting, because those threads would overwrite the offset at
        /// once.
        /// </summary>
        private void trackBarBot_Scroll(object sender, EventArgs e)
        {
            if (!this._playing && !this.moving)
            {
                this.SecondOffset = this.trackBarBot.Value;
            }
        }

        /// <summary>
        /// The zoom value is the scale times 16, so the range 12 to 60 maps to scales 0.75 to 3.75.
        /// Refresh repaints at the new scale before the check. If the display then reports zero
        /// seconds on screen, the old scale is restored and drawn again.
        /// </summary>
        private void trackBarZoom_ValueChanged(object sender, EventArgs e)
        {
            float oldScale = this.viewScale;
            this.viewScale = this.trackBarZoom.Value / 16.0f;

            this.ForceReDraw(true);
            if (this.display.NumSecondsDisplayed == 0)
            {
                this.viewScale = oldScale;
                this.ForceReDraw(true);
            }
        }

        /// <summary>
        /// Moves this control into a modal window and puts it back into its original parent after
        /// the window closes. The zoom resets to 12, a scale of 0.75, when the window opens.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Control parent = this.Parent;
            this.Parent.Controls.Remove(this);

            using (Form frm = new Form())
            {
                frm.Text = this._localize.LocalString("localized_string_Waveform_Events");
                frm.Size = this.Size;
                frm.Controls.Add(this);
                this.tsbSeperate.Enabled = false;
                this.trackBarZoom.Value = 12;

                frm.Closing += this.WaveFormSeperateWindow_Closing;

                // ShowDialog blocks here until the window closes, so the reparenting below runs
                // only afterward.
                frm.ShowDialog();

                frm.Controls.Remove(this);
                parent.Controls.Add(this);

                this.tsbSeperate.Enabled = true;
            }
        }

        /// <summary>
        /// On close, resets the splitter to its designer height and the zoom to its minimum before
        /// the control returns to its parent.
        /// </summary>
        private void WaveFormSeperateWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int buffer = this.splitContainerMain.SplitterDistance;
            this.splitContainerMain.SplitterDistance = 200;
            this.trackBarZoom.Value = 12;

            this.doubleBufferedPanelDraw.Refresh();
        }

        /// <summary>
        /// Each step changes the scale by 1/16. The bounds check keeps Value within the range a
        /// TrackBar accepts.
        /// </summary>
        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            if (this.trackBarZoom.Value < this.trackBarZoom.Maximum)
            {
                this.trackBarZoom.Value = this.trackBarZoom.Value + 1;
            }
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            if (this.trackBarZoom.Value > this.trackBarZoom.Minimum)
            {
                this.trackBarZoom.Value = this.trackBarZoom.Value - 1;
            }
        }

        /// <summary>
        /// A full invalidation gives a clip rectangle of the new size, which differs from
        /// prevPaintRect. The paint handler therefore rebuilds both bitmaps at the panel's new
        /// size.
        /// </summary>
        private void doubleBufferedPanelDraw_Resize(object sender, EventArgs e)
        {
            this.doubleBufferedPanelDraw.Invalidate();
        }

        /// <summary>
        /// Applies the setting to both the list's Time column, by rebuilding it, and the display's
        /// drawn labels.
        /// </summary>
        private void toolStripMenuItemShowActual_Click(object sender, EventArgs e)
        {
            this.showActualTime = this.toolStripMenuItemShowActual.Checked;
            this.display.ShowActualTime = this.toolStripMenuItemShowActual.Checked;

            this.UpdateEvents();

            this.ForceReDraw(false);
        }

        /// <summary>
        /// Uses the position stored by the right-click, since the menu item is clicked after the
        /// mouse has moved.
        /// </summary>
        private void addUserAnnotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int currentOffset = display.GetSampleOffset(mousePositionRight, paintRectangle);

            // A negative offset from the display means the point maps to no sample.
            if (currentOffset < 0) { return; }

            AddEditEventForm addEventForm = new AddEditEventForm(data.ECGData.NumSamples, currentOffset, data);
            DialogResult dResult = addEventForm.ShowDialog(this);
            if (dResult == DialogResult.OK)
            {
                RescueMetaData rme = addEventForm.RescueEvent;

                data.Events.Add(rme);
                // Saved before the list is rebuilt, so the file holds the new annotation even if a
                // later step fails.
                data.Parent.SaveToDisk();

                // refresh the data stored in Parent.Rescues
                AEDRescue the_one = data.Parent.Parent.FindRescue(data.RescueNum);
                // Copies the events list to the matching entry that the parent holds, so the
                // parent's copy includes the addition.
                if (the_one != null)
                {
                    the_one.Data.Events = data.Events;
                }

                UpdateEvents();

                // Reassigning ResData hands the changed events list back to the display before the
                // redraw.
                display.ResData = data;
                ForceReDraw(false);
            }
        }

        private void editUserAnnotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int currentSampleOffset = display.GetSampleOffset(mousePositionRight, paintRectangle);
            int range = data.ECGData.SamplesPerSecond;
            // Looks for a user annotation within one second of samples on either side of the
            // click.
            RescueMetaData rme = FindClosestUserAnn(currentSampleOffset, range);

            if (rme == null)
            {
                return;
            }

            // FindClosestUserAnn returns only items whose exact type is RescueAnnotationUser, so
            // this cast holds.
            RescueAnnotationUser annUser = (RescueAnnotationUser)rme;

            AddEditEventForm editEventForm = new AddEditEventForm(data.ECGData.NumSamples,
                                                                    annUser.DataOffset,
                                                                    data,
                                                                    annUser.Name,
                                                                    annUser.Description);
            DialogResult dResult = editEventForm.ShowDialog(this);
            if (dResult == DialogResult.OK)
            {
                // Remove the old annotation 
                this.data.Events.Remove(rme);

                // Add the new annotation
                rme = editEventForm.RescueEvent;
                data.Events.Add(rme);

                data.Parent.SaveToDisk();
                UpdateEvents();

                display.ResData = data;
                ForceReDraw(false);
            }
        }

        /// <summary>
        /// Returns the user annotation nearest to currentOffset within ±range samples, inclusive,
        /// or null. At 250 samples per second and a click at 1000, annotations at 900 and 1180 both
        /// fall in [750, 1250]; 900 is 100 away against 180, so it wins. Ties keep the earlier one
        /// in Events order.
        /// </summary>
        private RescueMetaData FindClosestUserAnn(int currentOffset, int range)
        {
            RescueMetaData rme = null;

            List<RescueMetaData> lt_RescueMetaData = new List<RescueMetaData>();
            foreach (RescueMetaData rmd in data.Events)
            {
                if (rmd.GetType() == typeof(RescueAnnotationUser)
                    && rmd.DataOffset <= currentOffset + range
                    && rmd.DataOffset >= currentOffset - range)
                {
                    lt_RescueMetaData.Add(rmd);
                }
            }

            if (lt_RescueMetaData.Count > 0)
            {
                foreach (RescueMetaData rmd in lt_RescueMetaData)
                {
                    if (rme == null)
                    {
                        rme = rmd;
                    }
                    else if (Math.Abs(rmd.DataOffset - currentOffset) < Math.Abs(rme.DataOffset - currentOffset))
                    {
                        rme = rmd;
                    }
                }
            }

            return rme;
        }

        /// <summary>
        /// True when a user annotation lies within one second of samples of the point. The
        /// right-click handler uses it to enable editing and deleting.
        /// </summary>
        public bool IsMouseOnUserAnnotation(Point point, Rectangle paintRect)
        {
            int currentSampleOffset = display.GetSampleOffset(point, paintRect);
            RescueMetaData rme = FindClosestUserAnn(currentSampleOffset, data.ECGData.SamplesPerSecond);

            if (rme == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enabled only when the right-click found a nearby annotation, and the search here repeats
        /// that lookup at the same stored point.
        /// </summary>
        private void deleteUserAnnotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int currentSampleOffset = display.GetSampleOffset(mousePositionRight, paintRectangle);
            int sampleRange = data.ECGData.SamplesPerSecond;
            RescueMetaData rme = FindClosestUserAnn(currentSampleOffset, sampleRange);

            data.Events.Remove(rme);
            data.Parent.SaveToDisk();
            UpdateEvents();

            display.ResData = data;
            ForceReDraw(false);
        }

        /// <summary>
        /// Any splitter move resets the zoom to 12 and caps the list pane at 444 pixels.
        /// </summary>
        private void splitContainerMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.trackBarZoom.Value = 12;

            if (this.splitContainerMain.SplitterDistance > 444)
            {
                this.splitContainerMain.SplitterDistance = 444;
            }
        }

        /// <summary>
        /// Sets all captions through a fresh Localize, drops the sub-information column, then adds
        /// the event-visibility menu items.
        /// </summary>
        public void LocalizeUiText()
        {
            Localize laLocalize = new Localize(this);

            this.chTime.Text = laLocalize.LocalString("localized_string_Time");
            this.chEventType.Text = laLocalize.LocalString("localized_string_Event_Type");
            this.chSubInfo.Text = laLocalize.LocalString("localized_string_Sub_Information");

            this.tsbPgBack.Text = laLocalize.LocalString("localized_string_Back_One_Page");
            this.tsbBack.Text = laLocalize.LocalString("localized_string_Back_One_Second");
            this.tsbPlay.Text = laLocalize.LocalString("localized_string_Play");
            this.tsbStop.Text = laLocalize.LocalString("localized_string_Stop");
            this.tsbFwd.Text = laLocalize.LocalString("localized_string_Forward_One_Second");
            this.tsbPgFwd.Text = laLocalize.LocalString("localized_string_Forward_One_Page");
            this.tsbPrint.Text = laLocalize.LocalString("localized_string_Print");
            this.toolStripDropDownButton1.Text = laLocalize.LocalString("localized_string_Options");
            this.toolStripMenuItemPuck.Text = laLocalize.LocalString("localized_string_Show_CPR_Device_Graph");
            this.toolStripMenuItemShowActual.Text = laLocalize.LocalString("localized_string_Show_Actual_Time");

            this.tsbSeperate.Text = laLocalize.LocalString("localized_string_Open_in_own_window");

            this.addUserAnnotationToolStripMenuItem.Text = laLocalize.LocalString("localized_string_Add_User_Annotation");
            this.editUserAnnotationToolStripMenuItem.Text = laLocalize.LocalString("localized_string_Edit_User_Annotation");
            this.deleteUserAnnotationToolStripMenuItem.Text = laLocalize.LocalString("localized_string_Delete_User_Annotation");

            this.toolStripLabel1.Text = laLocalize.LocalString("localized_string_mm_per_mV");
            this.toolStripLabel2.Text = laLocalize.LocalString("localized_string_mm_per_sec");

            this.invertGraph.Text = laLocalize.LocalString("localized_string_Invert_Graph");

            this.tsbSeperate.Text = laLocalize.LocalString("localized_string_Open_in_own_window");

            // Contains is checked so that a second call does not try to remove a column that is
            // already gone.
            if (this.listViewRescueEvents.Columns.Contains(this.chSubInfo))
            {
                this.listViewRescueEvents.Columns.Remove(this.chSubInfo);
            }

            this.InitViewableEventTypes();
        }

        /// <summary>
        /// For each listed event type it sets the display's visibility and adds a checkable item to
        /// the Options drop-down. Ticking the item changes that type's visibility, then redraws and
        /// rebuilds the list.
        /// </summary>
        public void InitViewableEventTypes()
        {
            Type[] allNonDefaultOnEvents = new Type[]
            {
                        typeof(RescueAnnotationUser),
                        typeof(RescueSubAnnotation),
            };

            foreach (Type t in allNonDefaultOnEvents)
            {
                // Each type starts hidden. The matching branch below may turn it back on and check
                // its item.
                this.display.SetEventDisplayable(t, false);

                ToolStripMenuItem tsmiDisplayEvent = new ToolStripMenuItem();
                tsmiDisplayEvent.Checked = false;
                tsmiDisplayEvent.CheckOnClick = true;
                tsmiDisplayEvent.CheckState = CheckState.Unchecked;
                tsmiDisplayEvent.DisplayStyle = ToolStripItemDisplayStyle.Text;
                tsmiDisplayEvent.ImageScaling = ToolStripItemImageScaling.None;
                tsmiDisplayEvent.Name = "tsmi" + t.ToString();

                // Sub-annotations and user annotations start visible and checked.
                if (t == typeof(RescueSubAnnotation))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("localized_string_Event_Markers");
                    tsmiDisplayEvent.CheckState = CheckState.Checked;
                    this.display.SetEventDisplayable(t, true);
                }
                else if (t == typeof(RescueAnnotationUser))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("localized_string_Show_User_Added_Annotations");
                    tsmiDisplayEvent.CheckState = CheckState.Checked;
                    this.display.SetEventDisplayable(t, true);
                }
                else if (t == typeof(RescueQRSDetectionRecord_New))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Show_QRS_Detected_Events");
                }
                else if (t == typeof(RescuePromptStartedRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Prompts_Initiated");
                }
                else if (t == typeof(RescueCapVoltsBatteryPcktRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Cap_Volts_Battery_Pckt");
                }
                else if (t == typeof(RescueChangeBatteryVoltRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Change_Battery_Volt");
                }
                else if (t == typeof(RescuePromptsDoneRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Prompts_Done");
                }
                else if (t == typeof(RescueChangeImpedanceRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Change_Impedance");
                }
                else if (t == typeof(RescueTimeStampRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Timestamps");
                }
                else if (t == typeof(RescueHVStateRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_HV_state_change");
                }
                else if (t == typeof(RescuePacePulseDetectRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Pace_Pulse");
                }
                else if (t == typeof(RescueAnnotationRecord))
                {
                    tsmiDisplayEvent.Text = this._localize.LocalString("factory_string_Annotaion_Reference");
                }
                else if (t == typeof(RescuePadsStatusRecord))
                    {
                    tsmiDisplayEvent.Text = "Pads Status";
                    }
                else if (t == typeof(RescueOthersRecord))
                {
                    tsmiDisplayEvent.Text = "Others";
                }

                tsmiDisplayEvent.Tag = t;
                // The handler is attached after the initial check state is set, so setting up the
                // item does not trigger a redraw. Each pass declares its own item, so every
                // closure reads its own Tag and Checked state.
                tsmiDisplayEvent.CheckedChanged += new EventHandler((a, b) =>
                    {
                        this.display.SetEventDisplayable((Type)tsmiDisplayEvent.Tag, tsmiDisplayEvent.Checked);
                        this.ForceReDraw(false);
                        this.UpdateEvents();
                    });
                this.toolStripDropDownButton1.DropDownItems.Add(tsmiDisplayEvent);
            }
        }

        private void invertGraph_Click(object sender, EventArgs e)
        {
            // A static flag, so the inversion applies to every waveform view that reads it, not
            // only this one. Only a repaint is needed, with no grid rebuild.
            Utility.graphModeNormal = !Utility.graphModeNormal;
            this.doubleBufferedPanelDraw.Refresh();
        }

        /// <summary>
        /// The DropDownList style limits the text to 1, 2 or 3. The empty check covers the moment
        /// when nothing is selected.
        /// </summary>
        private void toolStripComboBoxPuckScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(toolStripComboBoxPuckScale.Text))
            {
                this.SubGridsPerG = int.Parse(this.toolStripComboBoxPuckScale.Text);
            }
        }

        /// <summary>
        /// Disposes the container holding the context menu. The cached bitmaps and threads are not
        /// released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split with the event list on top and, below it, the
        /// toolbar above a table holding the drawing panel, the vertical zoom bar with its two
        /// buttons, and the bottom position bar. It also attaches every event handler used above.
        /// Zoom runs 12 to 60 and starts at 12.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaveForm));
            this.splitContainerMain = new SplitContainer();
            this.listViewRescueEvents = new ListView();
            this.chTime = new ColumnHeader();
            this.chEventType = new ColumnHeader();
            this.chSubInfo = new ColumnHeader();
            this.splitContainerWaveform = new SplitContainer();
            this.tsWaveform = new ToolStrip();
            this.tsbPgBack = new ToolStripButton();
            this.tsbBack = new ToolStripButton();
            this.tsbPlay = new ToolStripButton();
            this.tsbStop = new ToolStripButton();
            this.tsbFwd = new ToolStripButton();
            this.tsbPgFwd = new ToolStripButton();
            this.tsbPrint = new ToolStripButton();
            this.toolStripDropDownButton1 = new ToolStripDropDownButton();
            this.toolStripMenuItemPuck = new ToolStripMenuItem();
            this.toolStripMenuItemShowActual = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripComboBoxMv = new ToolStripComboBox();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripComboBoxSec = new ToolStripComboBox();
            this.toolStripLabel2 = new ToolStripLabel();
            this.tsbSeperate = new ToolStripButton();
            this.invertGraph = new ToolStripButton();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.trackBarBot = new TrackBar();
            this.trackBarZoom = new TrackBar();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.addUserAnnotationToolStripMenuItem = new ToolStripMenuItem();
            this.editUserAnnotationToolStripMenuItem = new ToolStripMenuItem();
            this.deleteUserAnnotationToolStripMenuItem = new ToolStripMenuItem();
            this.buttonZoomIn = new Button();
            this.buttonZoomOut = new Button();
            this.toolStripComboBoxPuckScale = new ToolStripComboBox();
            this.doubleBufferedPanelDraw = new DoubleBufferedPanel();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.splitContainerWaveform.Panel1.SuspendLayout();
            this.splitContainerWaveform.Panel2.SuspendLayout();
            this.splitContainerWaveform.SuspendLayout();
            this.tsWaveform.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.trackBarBot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.trackBarZoom).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.FixedPanel = FixedPanel.Panel1;
            this.splitContainerMain.Location = new Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = Orientation.Horizontal;
            this.splitContainerMain.Panel1.Controls.Add(this.listViewRescueEvents);
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerWaveform);
            this.splitContainerMain.Size = new Size(748, 512);
            this.splitContainerMain.SplitterDistance = 200;
            this.splitContainerMain.TabIndex = 0;
            this.splitContainerMain.SplitterMoved += new SplitterEventHandler(this.splitContainerMain_SplitterMoved);
            // 
            // listViewRescueEvents
            // 
            this.listViewRescueEvents.Columns.AddRange(new ColumnHeader[] { this.chTime, this.chEventType, this.chSubInfo });
            this.listViewRescueEvents.Dock = DockStyle.Fill;
            this.listViewRescueEvents.FullRowSelect = true;
            this.listViewRescueEvents.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewRescueEvents.HideSelection = false;
            this.listViewRescueEvents.Location = new Point(0, 0);
            this.listViewRescueEvents.MultiSelect = false;
            this.listViewRescueEvents.Name = "listViewRescueEvents";
            this.listViewRescueEvents.Size = new Size(748, 200);
            this.listViewRescueEvents.TabIndex = 5;
            this.listViewRescueEvents.UseCompatibleStateImageBehavior = false;
            this.listViewRescueEvents.View = View.Details;
            this.listViewRescueEvents.SelectedIndexChanged += new EventHandler(this.listViewRescueEvents_SelectedIndexChanged);
            this.listViewRescueEvents.MouseClick += new MouseEventHandler(this.listViewRescueEvents_MouseClick);
            // 
            // chTime
            // 
            this.chTime.Tag = "chTime";
            this.chTime.Text = "Time";
            this.chTime.Width = 148;
            // 
            // chEventType
            // 
            this.chEventType.Tag = "chEventType";
            this.chEventType.Text = "Event Type";
            this.chEventType.Width = 227;
            // 
            // chSubInfo
            // 
            this.chSubInfo.Name = "chSubInfo";
            this.chSubInfo.Tag = "chSubInfo";
            this.chSubInfo.Text = "Sub Information";
            this.chSubInfo.Width = 200;
            // 
            // splitContainerWaveform
            // 
            this.splitContainerWaveform.Dock = DockStyle.Fill;
            this.splitContainerWaveform.FixedPanel = FixedPanel.Panel1;
            this.splitContainerWaveform.IsSplitterFixed = true;
            this.splitContainerWaveform.Location = new Point(0, 0);
            this.splitContainerWaveform.Margin = new Padding(0);
            this.splitContainerWaveform.Name = "splitContainerWaveform";
            this.splitContainerWaveform.Orientation = Orientation.Horizontal;
            this.splitContainerWaveform.Panel1.Controls.Add(this.tsWaveform);
            this.splitContainerWaveform.Panel2.Controls.Add(this.tableLayoutPanelMain);
            this.splitContainerWaveform.Size = new Size(748, 308);
            this.splitContainerWaveform.SplitterDistance = 40;
            this.splitContainerWaveform.SplitterWidth = 1;
            this.splitContainerWaveform.TabIndex = 1;
            // 
            // tsWaveform
            // 
            this.tsWaveform.Dock = DockStyle.Fill;
            this.tsWaveform.GripStyle = ToolStripGripStyle.Hidden;
            this.tsWaveform.ImageScalingSize = new Size(32, 32);
            this.tsWaveform.Items.AddRange(new ToolStripItem[]
            {
                this.tsbPgBack,
                this.tsbBack,
                this.tsbPlay,
                this.tsbStop,
                this.tsbFwd,
                this.tsbPgFwd,
                this.tsbPrint,
                this.toolStripDropDownButton1,
                this.toolStripSeparator1,
                this.toolStripComboBoxMv,
                this.toolStripLabel1,
                this.toolStripSeparator3,
                this.toolStripComboBoxSec,
                this.toolStripLabel2,
                this.toolStripSeparator4,
                this.toolStripComboBoxPuckScale,
                this.toolStripLabel3,
                this.toolStripSeparator2,
                this.tsbSeperate,
                this.invertGraph,
            });
            this.tsWaveform.Location = new Point(0, 0);
            this.tsWaveform.Name = "tsWaveform";
            this.tsWaveform.RenderMode = ToolStripRenderMode.System;
            this.tsWaveform.Size = new Size(748, 40);
            this.tsWaveform.TabIndex = 4;
            this.tsWaveform.Text = "toolStrip1";
            // 
            // tsbPgBack
            // 
            this.tsbPgBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbPgBack.Image = (Image)resources.GetObject("tsbPgBack.Image");
            this.tsbPgBack.ImageTransparentColor = Color.Black;
            this.tsbPgBack.Name = "tsbPgBack";
            this.tsbPgBack.Size = new Size(36, 37);
            this.tsbPgBack.Text = "Back One Page";
            this.tsbPgBack.Click += new EventHandler(this.tsbPgBack_Click);
            // 
            // tsbBack
            // 
            this.tsbBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbBack.Image = (Image)resources.GetObject("tsbBack.Image");
            this.tsbBack.ImageTransparentColor = Color.Black;
            this.tsbBack.Name = "tsbBack";
            this.tsbBack.Size = new Size(36, 37);
            this.tsbBack.Text = "Back One Second";
            this.tsbBack.Click += new EventHandler(this.tsbBack_Click);
            // 
            // tsbPlay
            // 
            this.tsbPlay.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbPlay.Image = (Image)resources.GetObject("tsbPlay.Image");
            this.tsbPlay.ImageTransparentColor = Color.Black;
            this.tsbPlay.Name = "tsbPlay";
            this.tsbPlay.Size = new Size(36, 37);
            this.tsbPlay.Text = "Play";
            this.tsbPlay.Click += new EventHandler(this.tsbPlay_Click);
            // 
            // tsbStop
            // 
            this.tsbStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbStop.Image = (Image)resources.GetObject("tsbStop.Image");
            this.tsbStop.ImageTransparentColor = Color.Black;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new Size(36, 37);
            this.tsbStop.Text = "Stop";
            this.tsbStop.Click += new EventHandler(this.tsbStop_Click);
            // 
            // tsbFwd
            // 
            this.tsbFwd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbFwd.Image = (Image)resources.GetObject("tsbFwd.Image");
            this.tsbFwd.ImageTransparentColor = Color.Black;
            this.tsbFwd.Name = "tsbFwd";
            this.tsbFwd.Size = new Size(36, 37);
            this.tsbFwd.Text = "Forward One Second";
            this.tsbFwd.Click += new EventHandler(this.tsbFwd_Click);
            // 
            // tsbPgFwd
            // 
            this.tsbPgFwd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbPgFwd.Image = (Image)resources.GetObject("tsbPgFwd.Image");
            this.tsbPgFwd.ImageTransparentColor = Color.Black;
            this.tsbPgFwd.Name = "tsbPgFwd";
            this.tsbPgFwd.Size = new Size(36, 37);
            this.tsbPgFwd.Text = "Forward One Page";
            this.tsbPgFwd.Click += new EventHandler(this.tsbPgFwd_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = (Image)resources.GetObject("tsbPrint.Image");
            this.tsbPrint.ImageTransparentColor = Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new Size(36, 37);
            this.tsbPrint.Text = "Print";
            this.tsbPrint.Click += new EventHandler(this.tsbPrint_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItemPuck, this.toolStripMenuItemShowActual });
            this.toolStripDropDownButton1.Image = (Image)resources.GetObject("toolStripDropDownButton1.Image");
            this.toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new Size(89, 37);
            this.toolStripDropDownButton1.Text = "Options";
            // 
            // toolStripMenuItemPuck
            // 
            this.toolStripMenuItemPuck.Checked = true;
            this.toolStripMenuItemPuck.CheckOnClick = true;
            this.toolStripMenuItemPuck.CheckState = CheckState.Checked;
            this.toolStripMenuItemPuck.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItemPuck.Name = "toolStripMenuItemPuck";
            this.toolStripMenuItemPuck.Size = new Size(169, 22);
            this.toolStripMenuItemPuck.Text = "Show PUCK";
            this.toolStripMenuItemPuck.CheckedChanged += new EventHandler(this.toolStripButtonPuck_CheckedChanged);
            // 
            // toolStripMenuItemShowActual
            // 
            this.toolStripMenuItemShowActual.CheckOnClick = true;
            this.toolStripMenuItemShowActual.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripMenuItemShowActual.Name = "toolStripMenuItemShowActual";
            this.toolStripMenuItemShowActual.Size = new Size(169, 22);
            this.toolStripMenuItemShowActual.Text = "Show Actual Time";
            this.toolStripMenuItemShowActual.Click += new EventHandler(this.toolStripMenuItemShowActual_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 40);
            // 
            // toolStripComboBoxMv
            // 
            this.toolStripComboBoxMv.AutoSize = false;
            this.toolStripComboBoxMv.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBoxMv.DropDownWidth = 40;
            this.toolStripComboBoxMv.Items.AddRange(new object[] { "5", "10", "15", "20", "25" });
            this.toolStripComboBoxMv.Name = "toolStripComboBoxMv";
            this.toolStripComboBoxMv.Size = new Size(40, 21);
            this.toolStripComboBoxMv.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxMv_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(41, 37);
            this.toolStripLabel1.Text = "mm/mV";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 40);
            // 
            // toolStripComboBoxSec
            // 
            this.toolStripComboBoxSec.AutoSize = false;
            this.toolStripComboBoxSec.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBoxSec.DropDownWidth = 40;
            this.toolStripComboBoxSec.Items.AddRange(new object[] { "10", "15", "20", "25", "30", "40" });
            this.toolStripComboBoxSec.Name = "toolStripComboBoxSec";
            this.toolStripComboBoxSec.Size = new Size(40, 21);
            this.toolStripComboBoxSec.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxSec_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(43, 37);
            this.toolStripLabel2.Text = "mm/sec";
            // 
            // tsbSeperate
            // 
            this.tsbSeperate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSeperate.Image = (Image)resources.GetObject("tsbSeperate.Image");
            this.tsbSeperate.ImageTransparentColor = Color.Magenta;
            this.tsbSeperate.Name = "tsbSeperate";
            this.tsbSeperate.Size = new Size(36, 37);
            this.tsbSeperate.Text = "Open in own window";
            this.tsbSeperate.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // invertGraph
            // 
            this.invertGraph.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.invertGraph.Image = (Image)resources.GetObject("invertGraph.Image");
            this.invertGraph.ImageTransparentColor = Color.Magenta;
            this.invertGraph.Name = "invertGraph";
            this.invertGraph.Size = new Size(36, 37);
            this.invertGraph.Text = "Invert Graph";
            this.invertGraph.Click += new EventHandler(this.invertGraph_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = Color.White;
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanelMain.Controls.Add(this.trackBarBot, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.trackBarZoom, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.doubleBufferedPanelDraw, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonZoomIn, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonZoomOut, 1, 2);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Margin = new Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanelMain.Size = new Size(748, 267);
            this.tableLayoutPanelMain.TabIndex = 2;
            // 
            // trackBarBot
            // 
            this.trackBarBot.BackColor = Color.White;
            this.trackBarBot.Dock = DockStyle.Fill;
            this.trackBarBot.Location = new Point(0, 235);
            this.trackBarBot.Margin = new Padding(0);
            this.trackBarBot.Name = "trackBarBot";
            this.trackBarBot.Size = new Size(716, 32);
            this.trackBarBot.TabIndex = 2;
            this.trackBarBot.Scroll += new EventHandler(this.trackBarBot_Scroll);
            // 
            // trackBarZoom
            // 
            this.trackBarZoom.BackColor = Color.White;
            this.trackBarZoom.Dock = DockStyle.Fill;
            this.trackBarZoom.Location = new Point(716, 32);
            this.trackBarZoom.Margin = new Padding(0);
            this.trackBarZoom.Maximum = 60;
            this.trackBarZoom.Minimum = 12;
            this.trackBarZoom.Name = "trackBarZoom";
            this.trackBarZoom.Orientation = Orientation.Vertical;
            this.trackBarZoom.Size = new Size(32, 203);
            this.trackBarZoom.TabIndex = 3;
            this.trackBarZoom.Value = 12;
            this.trackBarZoom.ValueChanged += new EventHandler(this.trackBarZoom_ValueChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.addUserAnnotationToolStripMenuItem, this.editUserAnnotationToolStripMenuItem, this.deleteUserAnnotationToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(198, 70);
            // 
            // addUserAnnotationToolStripMenuItem
            // 
            this.addUserAnnotationToolStripMenuItem.Name = "addUserAnnotationToolStripMenuItem";
            this.addUserAnnotationToolStripMenuItem.Size = new Size(197, 22);
            this.addUserAnnotationToolStripMenuItem.Text = "Add User Annotation";
            this.addUserAnnotationToolStripMenuItem.Click += new EventHandler(this.addUserAnnotationToolStripMenuItem_Click);
            // 
            // editUserAnnotationToolStripMenuItem
            // 
            this.editUserAnnotationToolStripMenuItem.Name = "editUserAnnotationToolStripMenuItem";
            this.editUserAnnotationToolStripMenuItem.Size = new Size(197, 22);
            this.editUserAnnotationToolStripMenuItem.Text = "Edit User Annotation";
            this.editUserAnnotationToolStripMenuItem.Click += new EventHandler(this.editUserAnnotationToolStripMenuItem_Click);
            // 
            // deleteUserAnnotationToolStripMenuItem
            // 
            this.deleteUserAnnotationToolStripMenuItem.Name = "deleteUserAnnotationToolStripMenuItem";
            this.deleteUserAnnotationToolStripMenuItem.Size = new Size(197, 22);
            this.deleteUserAnnotationToolStripMenuItem.Text = "Delete User Annotation";
            this.deleteUserAnnotationToolStripMenuItem.Click += new EventHandler(this.deleteUserAnnotationToolStripMenuItem_Click);
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.FlatAppearance.BorderSize = 0;
            this.buttonZoomIn.FlatStyle = FlatStyle.Flat;
            this.buttonZoomIn.Image = (Image)resources.GetObject("buttonZoomIn.Image");
            this.buttonZoomIn.Location = new Point(716, 0);
            this.buttonZoomIn.Margin = new Padding(0);
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new Size(32, 32);
            this.buttonZoomIn.TabIndex = 4;
            this.buttonZoomIn.UseVisualStyleBackColor = false;
            this.buttonZoomIn.Click += new EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.FlatAppearance.BorderSize = 0;
            this.buttonZoomOut.FlatStyle = FlatStyle.Flat;
            this.buttonZoomOut.Image = (Image)resources.GetObject("buttonZoomOut.Image");
            this.buttonZoomOut.Location = new Point(716, 235);
            this.buttonZoomOut.Margin = new Padding(0);
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new Size(32, 32);
            this.buttonZoomOut.TabIndex = 4;
            this.buttonZoomOut.UseVisualStyleBackColor = false;
            this.buttonZoomOut.Click += new EventHandler(this.buttonZoomOut_Click);
            // 
            // toolStripComboBoxPuckScale
            // 
            this.toolStripComboBoxPuckScale.AutoSize = false;
            this.toolStripComboBoxPuckScale.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBoxPuckScale.DropDownWidth = 40;
            this.toolStripComboBoxPuckScale.Items.AddRange(new object[] { "1", "2", "3" });
            this.toolStripComboBoxPuckScale.Name = "toolStripComboBoxPuckScale";
            this.toolStripComboBoxPuckScale.Size = new Size(40, 21);
            this.toolStripComboBoxPuckScale.SelectedIndexChanged += new EventHandler(this.toolStripComboBoxPuckScale_SelectedIndexChanged);
            // 
            // doubleBufferedPanelDraw
            // 
            this.doubleBufferedPanelDraw.ContextMenuStrip = this.contextMenuStrip1;
            this.doubleBufferedPanelDraw.Cursor = Cursors.NoMoveHoriz;
            this.doubleBufferedPanelDraw.Dock = DockStyle.Fill;
            this.doubleBufferedPanelDraw.Location = new Point(0, 0);
            this.doubleBufferedPanelDraw.Margin = new Padding(0);
            this.doubleBufferedPanelDraw.Name = "doubleBufferedPanelDraw";
            this.tableLayoutPanelMain.SetRowSpan(this.doubleBufferedPanelDraw, 2);
            this.doubleBufferedPanelDraw.Size = new Size(716, 235);
            this.doubleBufferedPanelDraw.TabIndex = 1;
            this.doubleBufferedPanelDraw.Paint += new PaintEventHandler(this.panelDraw_Paint);
            this.doubleBufferedPanelDraw.MouseDown += new MouseEventHandler(this.WaveForm_MouseDown);
            this.doubleBufferedPanelDraw.MouseMove += new MouseEventHandler(this.WaveForm_MouseMove);
            this.doubleBufferedPanelDraw.MouseUp += new MouseEventHandler(this.WaveForm_MouseUp);
            this.doubleBufferedPanelDraw.Resize += new EventHandler(this.doubleBufferedPanelDraw_Resize);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(33, 37);
            this.toolStripLabel3.Text = "mm/g";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 40);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 40);
            // 
            // WaveForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "WaveForm";
            this.Size = new Size(748, 512);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerWaveform.Panel1.ResumeLayout(false);
            this.splitContainerWaveform.Panel1.PerformLayout();
            this.splitContainerWaveform.Panel2.ResumeLayout(false);
            this.splitContainerWaveform.ResumeLayout(false);
            this.tsWaveform.ResumeLayout(false);
            this.tsWaveform.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.trackBarBot).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.trackBarZoom).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
