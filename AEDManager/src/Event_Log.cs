/*
 * Shows an AED's self-test events in a list view. The Aed setter takes the device's event list,
 * and UpdateUI rebuilds the view from it. The Paint handler calls UpdateUI again when the last
 * entry number in that list has grown past the one recorded at the previous rebuild. A row appears
 * only for a self-test event whose sub-information matches a periodic or power-cycle type and
 * contains the localized "Completed" text. At FACTORY user level, right-clicking a row opens a
 * details dialog for that event. DoubleBufferedPanel is a separate Panel subclass that turns on
 * double-buffered painting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AEDManager
{
    public class EventLogControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ListView listViewEventLog;
        private ColumnHeader chEVTime;
        private ColumnHeader chEVEventType;
        private TableLayoutPanel tblLayPnlEvents;
        private Label label1;
        private ColumnHeader chSubInfo;
        private ProgressBar progressBar1;
        private Button btnSearch;
        private bool showCrit;
        private bool showDev;
        /// <summary>
        /// Set only through the Aed property; UpdateUI uses it to convert event timestamps to
        /// device local time.
        /// </summary>
        private AED aed = null;
        private EventData data = null;
        /// <summary>
        /// The event list being shown; while it is null, UpdateUI and the Paint handler return
        /// without touching the view.
        /// </summary>
        private EventMetaDataList _eventsData = null;
        private EventMetaData _eventData = null;
        private SelfTest stControl;
        private BatteryInfoControl biControl;
        private System.Windows.Forms.TextBox tbControl;
        /// <summary>
        /// Entry number of the last list element at the most recent rebuild. The Paint handler
        /// compares against it, and while it is 0 no repaint-driven refresh happens.
        /// </summary>
        private uint LastEventEntryNum = 0;
        private Localize _localize;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewEventLog = new System.Windows.Forms.ListView();
            this.chEVTime = new System.Windows.Forms.ColumnHeader();
            this.chEVEventType = new System.Windows.Forms.ColumnHeader();
            this.chSubInfo = new System.Windows.Forms.ColumnHeader();
            this.tblLayPnlEvents = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tblLayPnlEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewEventLog
            // 
            this.listViewEventLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chEVTime,
            this.chEVEventType,
            this.chSubInfo});
            this.listViewEventLog.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.listViewEventLog.FullRowSelect = true;
            this.listViewEventLog.Location = new System.Drawing.Point(3, 43);
            this.listViewEventLog.MultiSelect = false;
            this.listViewEventLog.Name = "listViewEventLog";
            this.listViewEventLog.Size = new System.Drawing.Size(628, 431);
            this.listViewEventLog.TabIndex = 2;
            this.listViewEventLog.UseCompatibleStateImageBehavior = false;
            this.listViewEventLog.View = System.Windows.Forms.View.Details;
            this.listViewEventLog.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewEventLog_MouseClick);
            // 
            // chEVTime
            // 
            this.chEVTime.Tag = "chEVTime";
            this.chEVTime.Text = "Time";
            this.chEVTime.Width = 71;
            // 
            // chEVEventType
            // 
            this.chEVEventType.Tag = "chEVEventType";
            this.chEVEventType.Text = "Event Type";
            this.chEVEventType.Width = 105;
            // 
            // chSubInfo
            // 
            this.chSubInfo.Text = "Sub Information";
            this.chSubInfo.Width = 209;
            // 
            // tblLayPnlEvents
            // 
            this.tblLayPnlEvents.ColumnCount = 1;
            this.tblLayPnlEvents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayPnlEvents.Controls.Add(this.listViewEventLog, 0, 2);
            this.tblLayPnlEvents.Controls.Add(this.label1, 0, 1);
            this.tblLayPnlEvents.Controls.Add(this.progressBar1, 0, 0);
            this.tblLayPnlEvents.Controls.Add(this.btnSearch, 0, 4);
            this.tblLayPnlEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlEvents.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlEvents.Name = "tblLayPnlEvents";
            this.tblLayPnlEvents.RowCount = 5;
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayPnlEvents.Size = new System.Drawing.Size(634, 505);
            this.tblLayPnlEvents.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(278, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Event Log";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 3);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 10);
            this.progressBar1.TabIndex = 4;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(3, 480);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(112, 22);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // EventLogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayPnlEvents);
            this.Name = "EventLogControl";
            this.Size = new System.Drawing.Size(634, 505);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EventLogControl_Paint);
            this.tblLayPnlEvents.ResumeLayout(false);
            this.tblLayPnlEvents.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent runs first so the child controls exist before anything else touches
        /// them. Both filter flags start enabled.
        /// </summary>
        public EventLogControl()
        {
            InitializeComponent();
            _localize = new Localize(this);
            this.showCrit = true;
            this.showDev = true;
            this.stControl = new SelfTest();
            this.biControl = new BatteryInfoControl();
            this.tbControl = new System.Windows.Forms.TextBox();
            this.tbControl.Multiline = true;
            this.tbControl.ReadOnly = true;
            this.tbControl.ScrollBars = ScrollBars.Vertical;
            progressBar1.Visible = true;            
        }

        //Property to set the AED 
        public AED Aed
        {
            // _eventsData is cleared before the null check so that a null AED leaves nothing to
            // display. The list view itself is cleared only inside UpdateUI.
            set
            {
                this.aed = value;
                _eventsData = null;
                if (this.aed != null)
                {
                    data = this.aed.EventLog;
                    _eventsData = this.aed.EventLogData;
                }
                else
                    data = null;             
            }
        }

        /// <summary>
        /// Rebuilds the list on demand, for example after new data has been loaded; it does nothing
        /// while no event list is set.
        /// </summary>
        public void UpdateEventLogControl()
        {
            UpdateUI();
        }

        public EventMetaData EventData
        {
            set
            {
                _eventData = value;
            }
            get
            {
                return this._eventData;
            }
        }

        //Property for showing Self Test events
        public bool ShowSystemEvents
        {
            // Each assignment rebuilds the list immediately.
            set
            {
                this.showCrit = value;
                UpdateUI();
            }
            get
            {
                return this.showCrit;
            }
        }

        //Property for showing aed events
        public bool ShowGeneralEvents
        {
            // Each assignment rebuilds the list immediately.
            set
            {
                this.showDev = value;
                UpdateUI();
            }
            get
            {
                return this.showDev;
            }
        }

        /// <summary>
        /// Clears the view and refills it from _eventsData in ascending EntryNumber order. The
        /// progress bar advances one step per event and is hidden at the end.
        /// </summary>
        private void UpdateUI()
        {
            if (_eventsData != null)
            {
                listViewEventLog.Items.Clear();
                // A missing or empty list returns here, leaving the view cleared and the progress
                // bar untouched.
                if (_eventsData.EventDataList == null || _eventsData.EventDataList.Count < 1)
                    return;
                //reading last element of event DataList
                progressBar1.Visible = true;
                progressBar1.Maximum = _eventsData.EventDataList.Count;
                // Last() takes the last element in list order, which need not have the highest
                // EntryNumber. Its number is stored for the Paint handler, and its timestamp
                // selects the time-zone text.
                EventMetaData eventNo = _eventsData.EventDataList.Last();
                LastEventEntryNum = eventNo.EntryNumber;

                
                // Timestamps are seconds added to Globals.EPOCH; for example, 3600 gives EPOCH
                // plus one hour, which is then converted to AED local time.
                LocalDateTime evntDt = aed.ConvertToAEDLocalTime(Globals.EPOCH.AddSeconds(eventNo.Timestamp));
                // The time-zone text comes from the last event only and is appended to every row's
                // time.
                string ss = evntDt.GetLocalizedTimeZoneString();
                string dstString = " (+-)" + _localize.LocalString("localized_string_DST");
                foreach (EventMetaData evnt in _eventsData.EventDataList.OrderBy(x => x.EntryNumber))
                {
                  // Reset for each event; the row is added only if this is still true after the
                  // sub-information pass.
                  bool  isSorted = false;
                    
                    progressBar1.Increment(1);
                    // Events with a Timestamp of 10 or less get no row, though they still advance
                    // the progress bar.
                    if (evnt.Timestamp > 10)
                    {
                        ListViewItem item = new ListViewItem(aed.ConvertToAEDLocalTime(Globals.EPOCH.AddSeconds(evnt.Timestamp)).ToString() + ss + dstString);
                        string strEventInfo = _localize.GetEventLogString(evnt.EventName);
                        item.SubItems.Add(strEventInfo);
                        // The Tag keeps the event so the right-click handler can recover it from
                        // the row.
                        item.Tag = evnt;
                        // Only events named exactly "Selftest" can be added; an item built for any
                        // other name is discarded.
                        if (evnt.EventName == "Selftest")
                        {
                            if (evnt != null)
                            {
                                StringBuilder sb = new StringBuilder();
                                foreach (Events_SubInfo evntSubInfo in evnt.GsaSubInfoList)
                                {
                                    // When both Name and Value are present, the name is followed
                                    // by the localized enum value or the raw value. Otherwise only
                                    // the localized name is appended.
                                    if (evntSubInfo.Name != null && evntSubInfo.Value != null)
                                    {
                                        string strName = _localize.GetEventLogString(evntSubInfo.Name.TrimEnd());
                                        string strValue = evntSubInfo.Value.TrimEnd();
                                        if (evntSubInfo.EnumValue != null)
                                        {
                                            strName = strName + " " + _localize.GetEventLogString(evntSubInfo.EnumValue) + "  ";
                                            sb.Append(strName);
                                        }
                                        else
                                        {
                                            // For these event names, the integer is shown in
                                            // upper-case hex; for example, IntValue 255 becomes "
                                            // 0XFF".
                                            if (evnt.EventName == "ERROR LOGGED" || evnt.EventName == "ERROR_CLEARED")
                                                strName = strName + " 0X" + evntSubInfo.IntValue.ToString("X") + "  ";
                                            else
                                                strName = strName + " " + evntSubInfo.Value + "  ";
                                            sb.Append(strName);
                                        }
                                        //Only periodic and power-cycle self tests are listed.
                                        switch (evntSubInfo.EnumValue)
                                        {
                                            case "Weekly":
                                            case "Daily":
                                            case "Monthly":
                                            case "Powerup":
                                            case "Powerdown":
                                                // One matching sub-info entry is enough; later
                                                // non-matching entries do not reset the flag.
                                                isSorted = true;
                                                break;
                                            default: break;
                                        }
                                    }
                                    else
                                    {
                                        sb.Append(_localize.GetEventLogString(evntSubInfo.Name));
                                    }
                                }
                                string ss1 = sb.ToString();
                                // If the joined text lacks the localized "Completed" word, the row
                                // is dropped even when a periodic type matched.
                                if (!ss1.Contains(_localize.GetEventLogString("Completed")))
                                {
                                    isSorted = false;
                                }
                                item.SubItems.Add(sb.ToString().Trim());
                            }
                            if (isSorted)
                                listViewEventLog.Items.Add(item);
                        }
                    }
                    }
                // Columns are sized after all rows exist so that widths fit the widest content.
                listViewEventLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

                if (_eventsData.EventDataList.Count > 0)
                {
                    progressBar1.Value = _eventsData.EventDataList.Count - 1;
                    progressBar1.Visible = false;
                }
            }
        }

        private string Hexify(byte[] array)
        {
            StringBuilder sb = new StringBuilder("0x ");
            foreach (byte j in array)
            {
                sb.Append(j.ToString("X2") + " ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Acts only on a right-click at FACTORY user level. With MultiSelect off, SelectedItems[0]
        /// is the single selected row.
        /// </summary>
        private void listViewEventLog_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && AppConfig.UserLevel == Permission.FACTORY)
            {
                EventMetaData evnt = listViewEventLog.SelectedItems[0].Tag as EventMetaData;
                if (evnt != null)
                {               
                    ContextMenu contextMenu = new ContextMenu();
                    MenuItem menuItem = new MenuItem(_localize.LocalString("localized_string_View_Event_Details"));
                    // The delegate captures this event, so the dialog shows the row that was
                    // right-clicked even if the selection changes later.
                    menuItem.Click += new EventHandler(delegate(object o, EventArgs args)
                    {
                        ViewEventDetailsForm viewEventDetailsForm = new ViewEventDetailsForm(evnt);
                        viewEventDetailsForm.ShowDialog();
                    });
                    contextMenu.MenuItems.Add(menuItem);
                    contextMenu.Show(listViewEventLog, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Replaces the designer texts with localized strings, forwards localization to the
        /// self-test control, and then hides Search.
        /// </summary>
        public void LocalizeUiText()
        {
            chEVTime.Text = _localize.LocalString("localized_string_Time");
            chEVEventType.Text = _localize.LocalString("localized_string_Event_Type");
            label1.Text = _localize.LocalString("localized_string_Event_Log");
            chSubInfo.Text = _localize.LocalString("localized_string_Sub_Information");
            stControl.LocalizeUiText();
            CustomizeUI();
            
        }

        private void CustomizeUI()
        {
            btnSearch.Hide();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every repaint checks whether the last event's entry number has risen above
        /// LastEventEntryNum. For example, with 40 stored and 42 now last, the list is rebuilt; an
        /// equal or lower number does nothing.
        /// </summary>
        private void EventLogControl_Paint(object sender, PaintEventArgs e)
        {
            EventMetaData evntInd = null;
            if (_eventsData != null && _eventsData.EventDataList!= null && _eventsData.EventDataList.Count > 0)
            {    
                 evntInd = _eventsData.EventDataList.Last();
            }
            else
                return;
            if (evntInd != null && LastEventEntryNum > 0 && evntInd.EntryNumber > LastEventEntryNum)
            {
                UpdateUI();
            }
        }
    }

    // this class makes the panel flicker-free
    public class DoubleBufferedPanel : Panel
    {
        /// <summary>
        /// UserPaint combined with AllPaintingInWmPaint skips the separate background erase, and
        /// DoubleBuffer draws off-screen first. UpdateStyles applies these bits to the existing
        /// window.
        /// </summary>
        public DoubleBufferedPanel()
            : base()
        {
            SetStyle(
                  ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer,
                true);

            UpdateStyles();
        }

    }
}
