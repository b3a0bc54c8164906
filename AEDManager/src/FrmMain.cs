/*
 * Runs the main window of a desktop tool that lists AED devices and their rescue records in tree
 * views. The constructor shows a splash screen, wires the shared AEDStore and builds the two root
 * nodes, "connected" and "not connected"; FinishLoading must run afterwards to attach image lists
 * and roots, populate the tree and start drive watching. Store state-change events land on the UI
 * thread and rebuild the tree. The rebuild reconciles existing nodes with current records by
 * serial, keeps the selected AED's node, inserts new ones in serial order and animates loading or
 * newly seen devices on background threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Xsl;
using Obretec.PDFOne;
using System.Threading;
using System.Globalization;
using Ionic.Zip;
using System.Reflection;
using System.Drawing;

namespace AEDManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Shared store of AED records; set in BackgroundInit and raises AEDStateChanged, which
        /// drives every tree refresh.
        /// </summary>
        public AEDStore backingStore;
        private Color m_colorBusy = Color.LightPink;
        /// <summary>
        /// AED currently shown in the detail tabs; null means nothing is selected, which makes
        /// RefreshAEDList treat every node as removable.
        /// </summary>
        private AED m_selectedAED;
        /// <summary>
        /// Handler bound to m_selectedAED_StateChanged, created once in BackgroundInit so the same
        /// delegate instance can be attached and detached.
        /// </summary>
        private EventHandler m_selectedAEDChangedHandler;
        /// <summary>
        /// Rescue selected for the current AED; when it is non-null, a tree refresh re-applies the
        /// AED through ChangeToAED instead of resetting its node icon.
        /// </summary>
        private AEDRescue m_selectedRescue;
        private AEDRescue m_lastSelectedRescue;
        private AED m_LastSelectedAED;
        private Localize _localize;
        /// <summary>
        /// Case-insensitive substring filter for the AED tree; empty means every record is shown.
        /// </summary>
        private string filterText;
        /// <summary>
        /// Root node under which connected AEDs are listed; created in BackgroundInit with image 0
        /// and added to the tree in FinishLoading.
        /// </summary>
        private TreeNode connectedNode;
        /// <summary>
        /// Root node for AEDs that are not connected; uses image 4 from the list built in
        /// FinishLoading.
        /// </summary>
        private TreeNode unConnectedNode;

        private int prevSplitPosition = 120;
        private SplashForm splash;
        /// <summary>
        /// Selects which list RefreshAEDList fills: the AED tree or the rescue tree of the selected
        /// AED.
        /// </summary>
        private NavigationView curView;
        /// <summary>
        /// Groups the factory-tab controls so their text can be sized together.
        /// </summary>
        public UIConfigSettingGroup configGroupFactory;
        private bool eventLogLoaded;
        /// <summary>
        /// Set by the constructor when the saved language is "Not-Set"; the form is then left only
        /// partly built and the caller reads this flag.
        /// </summary>
        public bool language_not_set;
        public bool aedSaveChanges;

        private System.ComponentModel.IContainer components;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnFile;
        private ToolStripSeparator mnSep1;
        private ToolStripMenuItem mnExit;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private Panel panel3;
        private SplitContainer splitContainer6;
        private Splitter splitter1;
        private Panel panel4;
        private Button buttonHideSideBar;
        private ToolStripContainer toolStripContainer1;
        private TableLayoutPanel tableLayoutPanel3;
        private TextBox textBoxAEDFilter;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem updateAEDSoftwareToolStripMenuItem;
        private ComboBox comboBoxListHeader;
        private ToolStripMenuItem importExportWizardToolStripMenuItem;
        private ToolStripMenuItem clearDBExitToolStripMenuItem;
        private ToolStripMenuItem FileMenuExportAED;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbUndo;
        private ToolStripButton btnUpdateSoftware;
        private ToolStripMenuItem ToolStripexportAED;
        private TreeView treeViewAEDs;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem btnExportAED;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private TabControl tabMain;
        private TabPage tpSummary;
        private ConfigControl configControlAED;
        private TabPage tpSelfTestHistory;
        private TableLayoutPanel tblLayPnlSelfTestHistory;
        private EventLogControl eventLogAED;
        private SelfTest selfTestAEDUC;
        private TabPage tpRescuetab;
        private SplitContainer splitContainer1;
        private TreeView treeViewRescues;
        private TabControl tabControl3;
        private TabPage tpRescueCenter;
        private ToolStripContainer toolStripContainer2;
        private TabControl tabControl1;
        private TabPage tpResWaveform;
        private WaveForm wfDisplay;
        private TabPage tpResIncident;
        private TemplateDataEditorControl templateDataEditorControl1;
        private ToolStrip toolStripRescueCenter;
        private ToolStripButton tsbSaveToDB;
        private ToolStripButton tsbRescueExport;
        private TabPage tpResSummary;
        private TableLayoutPanel tableLayoutPanel5;
        private Label lblRescues;
        private GroupBox groupBox8;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label48;
        private Label labelResDuration;
        private Label label32;
        private Label labelResNumShocks;
        private Label label49;
        private Label labelResDT;
        private Label labelResIncidentID;
        private Label label30;
        private TabPage tpRescueConfig;
        private ConfigControl configControlRescue;
        private TabPage tpUSBStick;
        private TextBox textBoxUSBStickName;
        private Label label27;
        private TabPage tpDebug;
        private TextBox textBoxEventLogFile;
        private Button buttonLoadLog;
        private Button buttonBrowseEL;
        private Button buttonPrevConfig;
        private Button button2;
        private GroupBox groupBox2;
        private ComboBox comboBoxIntent;
        private Button buttonSendIntent;
        private TextBox textBoxStatus;
        private Button buttonGetStatus;
        private GroupBox groupBox1;
        private Button buttonBootGo;
        private TextBox textBoxBootBin;
        private Button buttonBootBrowse;
        private Button button3;
        private Button buttonConfigDebug;
        private GroupBox groupBox12;
        private Button buttonWriteGo;
        private Button buttonDebugBrowseWrite;
        private TextBox textBoxWriteLocalPath;
        private TextBox textBoxAEDFilePathWrite;
        private Label label22;
        private Label label23;
        private GroupBox groupBox11;
        private Button buttonReadGo;
        private Button buttonDebugBrowseRead;
        private TextBox textBoxFilePC;
        private TextBox textBoxFileAED;
        private Label label21;
        private Label label20;
        private TabPage Temporary;
        private Panel panelAEDInfo;
        private GroupBox grpBoxBatterInfo;
        private TableLayoutPanel tableLayoutPanel8;
        private Label labelBatType;
        private BatteryIcon batteryIconAED;
        private Label labelBatInstallDT;
        private Label label46;
        private Label label26;
        private Label label47;
        private GroupBox grpBoxAEDInfo;
        private TableLayoutPanel tableLayoutPanel4;
        private Label labelAEDUserDef;
        private Label labelAEDModel;
        private Label labelAEDSerial;
        private Panel panel10;
        private Label labelFirmwareVersion;
        private Button button1;
        private Label labelNumRescues;
        private Label labelCodeVersion;
        private Label labelUserDefIDL;
        private Label labelAEDModelL;
        private Label labelAEDSerialL;
        private Label labelNumRescuesL;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Button buttonEject;
        private Button buttonShutdown;
        private Button buttonClearRescues;
        private TabPage tpFactory;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanelFactory;
        private Panel panel2;
        private Label label1;
        private UIConfigComboBoxControl cbDualLanguage;
        private UIConfigComboBoxControl cbGlobalBehavior;
        private UICalanderControl uiCalanderControl1;
        private UIConfigTextBoxControl tbSerialNum;
        private UIConfigTextBoxControl tbModelNum;
        private Button btnSaveFactoryParams;
        private ToolStripMenuItem ToolStripImportAED;
        private ToolStripMenuItem btnImportAED;
        private GroupBox grpBoxReset;
        private Button btnClearReascues;
        private Button btnClearEventLog;
        private Button btnClearAllData;
        private ToolStripButton btnPrepareFlash_Config;
        private ToolStripLabel labelRescueReady;
        private ToolStripButton RescueReadyImage;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton btnGenerateConfigADX;
        private ToolStripMenuItem generateReportToolStripMenuItem;
        private ToolStripMenuItem saveAEDReportToolStripMenuItem;
        private ToolStripMenuItem printAEDReportToolStripMenuItem;
        private ToolStripMenuItem prepareFlashForConfigurationUpgradeToolStripMenuItem;
        private ToolStripButton btnExtractRawData;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem viiewHelpToolStripMenuItem;
        private ToolStripDropDownButton btnPrintSaveReport;
        private ToolStripMenuItem SaveAEDReport;
        private ToolStripMenuItem printAEDReport;
        private ToolStripButton toolFactoryProgram;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        public FrmMain()
        {
            InitializeComponent();

            // With no language chosen the constructor stops here, before localization, the splash
            // and the store are set up.
            if (AppConfig.Preferences.Lang == "Not-Set")
            {
                language_not_set = true;
                return;
            }

            // Localize is created before the splash because the navigation combo labels below need
            // LocalString.
            _localize = new Localize(this);

            if (_localize == null)
            {
                Logger.Instance.LogString("M1019. Failed creating Localize.");
            }

            // Establish the SplashForm
            splash = new SplashForm(this);

            if (splash == null)
            {
                Logger.Instance.LogString("M1020. Failed creating SplashForm.");
            }

            language_not_set = false;
            // Show plus Refresh paints the splash at once, since BackgroundInit runs on this same
            // thread.
            splash.Show();
            splash.Refresh();

            // Initial form should be the AED list.
            curView = NavigationView.AEDs;

            // Each item pairs a NavigationView value with its localized label; the combo shows
            // DisplayString and returns InternalValue.
            var viewValues = new List<LocalizedDisplayItem>()
            {
                new LocalizedDisplayItem(NavigationView.AEDs, _localize.LocalString("localized_string_AEDs")),
                new LocalizedDisplayItem(NavigationView.Rescues, _localize.LocalString("localized_string_Rescues"))
            };

            comboBoxListHeader.DisplayMember = "DisplayString";
            comboBoxListHeader.ValueMember = "InternalValue";
            // DisplayMember and ValueMember are set before DataSource so the binding uses them
            // from the first item on.
            comboBoxListHeader.DataSource = viewValues;
            // Selecting by enum value works because ValueMember points at InternalValue, which
            // holds the NavigationView.
            comboBoxListHeader.SelectedValue = curView;

            // Store wiring, string loading and root-node creation happen here; the tree itself
            // stays empty until FinishLoading.
            BackgroundInit();

            configGroupFactory = new UIConfigSettingGroup();
            // The five factory controls form one group so AutoSizeText can size their labels
            // together.
            configGroupFactory.AddMembers(tbModelNum, tbSerialNum, uiCalanderControl1, cbGlobalBehavior, cbDualLanguage);
            configGroupFactory.AutoSizeText();
        } // *** End of FrmMain() Method ***

        private void BackgroundInit()
        {
            // Splash percentages are fixed steps that track progress through this method; they
            // measure nothing.
            splash.UpdatePercentage(10);
            splash.UpdatePercentage(20);

            backingStore = AEDStore.Instance;
            // From here on, any store state change schedules RefreshAEDList(true) through
            // BackingStore_AEDStateChanged.
            backingStore.AEDStateChanged += this.BackingStore_AEDStateChanged;

            splash.UpdatePercentage(60);
            m_selectedAED = null;
            m_selectedRescue = null;
            m_selectedAEDChangedHandler = new System.EventHandler(m_selectedAED_StateChanged);
            AppState.CTRLPressed = false;
            AppState.SHIFTPressed = false;

            splash.UpdatePercentage(80);
            if (_localize == null)
            {
                _localize = new Localize(this);
            }

            // Strings must be loaded before the LocalString calls that label the two root nodes
            // below.
            _localize.LoadStrings();
            filterText = string.Empty;   // will be used for AED filter

            splash.UpdatePercentage(90);
            connectedNode = new TreeNode(_localize.LocalString("localized_string_Connected"));

            if (connectedNode == null)
            {
                Logger.Instance.LogString("M1021. Failed creating TreeNode.");
            }

            // Image 0 is the USB icon, the first image that FinishLoading adds to the tree's image
            // list.
            connectedNode.ImageIndex = 0;
            connectedNode.SelectedImageIndex = 0;

            unConnectedNode = new TreeNode(_localize.LocalString("localized_string_Not_Connected"));

            if (unConnectedNode == null)
            {
                Logger.Instance.LogString("M1022. Failed creating TreeNode.");
            }

            splash.UpdatePercentage(97);

            // Image 4 is the no-USB icon in the image list built by FinishLoading.
            unConnectedNode.ImageIndex = 4;
            unConnectedNode.SelectedImageIndex = 4;

            splash.UpdatePercentage(100);
        }

        private void BackingStore_AEDStateChanged(object sender, EventArgs e)
        {
            // The store can raise its event off the UI thread; BeginInvoke queues the refresh on
            // the UI thread without blocking the caller.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // flash is true so AEDs that appear for the first time blink when the tree is
                    // rebuilt.
                    RefreshAEDList(true);
                }));
            }
            else
            {
                RefreshAEDList(true);
            }
        }

        private void MnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void RefreshAEDList(bool flash)
        {
            // In the AED view the connected list is rebuilt with flashing and the disconnected
            // list without, so only new connections blink.
            if (curView == NavigationView.AEDs)
            {
                RefreshAEDList(this.connectedNode, this.backingStore.ConnectedAEDs, flash);

                // Expands the connected root once it has children so newly connected devices are
                // visible.
                if (!this.connectedNode.IsExpanded && this.connectedNode.Nodes.Count > 0)
                {
                    connectedNode.Expand();
                }

                RefreshAEDList(this.unConnectedNode, this.backingStore.DisconnectedAEDs, false);
            }

            else if (curView == NavigationView.Rescues)
            {
                // The rescue view shows the selected AED's rescues; with no AED selected an empty
                // list is passed, which clears the rescue tree.
                if (m_selectedAED != null)
                {
                    RefreshRescueList(treeViewRescues, m_selectedAED.RescueList);
                }

                else
                {

                    List<RescueRecord> emptyList = new List<RescueRecord>();

                    if (emptyList == null)
                    {
                        Logger.Instance.LogString("M1023. Failed creating rescue list.");
                    }

                    RefreshRescueList(treeViewRescues, emptyList);
                }
            }
        }
        // Update list container with results of sorted rescues, ordered by descending incident date time.
        private void RefreshRescueList(TreeView root, IEnumerable<RescueRecord> rescues)
        {
            // Clear outdated list of rescues.
            root.Nodes.Clear();

            // Populate with rescues.
            int cnt = 0;

            foreach (RescueRecord rec in rescues.OrderByDescending(x => x.IncidentDateTime))
            {
                // insertPos always equals the number already inserted, so each node goes at the
                // end and the descending date order is kept; for dates 5th, 3rd and 1st the tree
                // reads 5th, 3rd, 1st.
                int insertPos = cnt;
                string displayString = rec.m_IncidentID;
                TreeNode displayNode = root.Nodes.Insert(insertPos, displayString);
                // The record is kept in Tag so selection handlers can get it back from the node.
                displayNode.Tag = rec;

                // Image 1 is the rescue icon in the image list built by FinishLoading.
                displayNode.ImageIndex = 1;
                displayNode.SelectedImageIndex = 1;
                cnt++;
            }
        }

        /// <summary>
        /// Rebuilds one root's children in four passes: map the filtered records by serial; remove
        /// stale nodes while remembering which were already shown; insert the remaining records in
        /// sorted order; then set icons, colours and animations. The selected AED's node is kept in
        /// place as long as its record still exists.
        /// </summary>
        private void RefreshAEDList(TreeNode root, IEnumerable<AedRecord> aeds, bool flashOnAdd)
        {
            // create a temporary search structure so we can look up nodes quickly...
            Dictionary<string, AedRecord> searchMap = new Dictionary<string, AedRecord>();
            if (searchMap == null)
            {
                Logger.Instance.LogString("M1024. Failed creating AedRecord dict to add.");
            }

            foreach (AedRecord aed in aeds)
            {
                // The filter is a lowercase substring test on serial, model and user ID; filter
                // "ab" keeps a record with serial "XAB12".
                if (!string.IsNullOrEmpty(filterText))
                {
                    // attempt to filter by filterText
                    string text = filterText.ToLower();

                    if (!aed.Serial.ToLower().Contains(text) && !aed.Model.ToLower().Contains(text) && !aed.UserID.ToLower().Contains(text))
                    {
                        continue;
                    }
                }

                // Only records that have a serial go into the map; those with a load error get an
                // error node. Later records with the same serial overwrite earlier ones, so each
                // serial gets exactly one node.
                if (!string.IsNullOrEmpty(aed.Serial))
                {
                    searchMap[aed.Serial] = aed;
                }
            }

            // Nodes are collected and removed after the loop because a node collection cannot
            // change while it is being enumerated.
            List<TreeNode> removeList = new List<TreeNode>();
            // Serials of nodes that were already on screen; new nodes with these serials are not
            // treated as new, so they do not flash again after being rebuilt.
            Dictionary<string, AedRecord> foundRef = new Dictionary<string, AedRecord>();

            if (foundRef == null)
            {
                Logger.Instance.LogString("M1025. Failed creating AedRecord dict - loaded.");
            }

            foreach (TreeNode node in root.Nodes)
            {
                if (node.Tag is AedRecord)
                {
                    AedRecord nodeAedRecord = node.Tag as AedRecord;

                    // Every node other than the selected AED's is removed and recreated, so its
                    // label and icon follow the current record.
                    if ((m_selectedAED == null) || (!nodeAedRecord.IsSameAed(m_selectedAED.Data.Serial)))
                    {
                        removeList.Add(node);

                        // Cached the nodes that were already displayed.  
                        // This prevents the double debunce or node flashing green if the AED is already...
                        if (searchMap.ContainsKey(nodeAedRecord.Serial) && (node.SelectedImageIndex != 5))     // 5 = LOADING
                        {
                            foundRef.Add(nodeAedRecord.Serial, nodeAedRecord);
                        }

                        continue;
                    }

                    // but don't remove this node because we have it selected...
                    if (!searchMap.ContainsKey(nodeAedRecord.Serial))
                    {
                        // this node's AED is selected, but we didn't find the node in search map.
                        if (ChangeToAED(null, false))
                        {
                            // so only remove it if we successfully ChangeToAED(null)...
                            treeViewAEDs.SelectedNode = null;
                            treeViewRescues.SelectedNode = null;
                            removeList.Add(node);
                        }

                        continue;
                    }

                    // remove the node from search map because we don't need to add it...
                    searchMap.Remove(nodeAedRecord.Serial);
                }

                else
                {
                    Logger.Instance.LogString("Selected node is Not an AED");
                }
            }

            foreach (TreeNode n in removeList)
            {
                root.Nodes.Remove(n);
            }

            List<TreeNode> addedList = new List<TreeNode>();

            if (addedList == null)
            {
                Logger.Instance.LogString("M1026. Failed creating tree node - loaded.");
            }

            // Whatever is left in the map needs a new node; each one is placed by AEDNodePlacement
            // so that serial order holds.
            foreach (AedRecord aed in searchMap.Values)
            {
                int insertPos = AEDNodePlacement(root, aed);

                // Label reflects the load state: "serial (loading...)", "serial (error)" or
                // "serial (userID)".
                if (aed.IsLoading)
                {
                    TreeNode node = root.Nodes.Insert(insertPos, aed.Serial + " (" + _localize.LocalString("localized_string_loading")+ "...)");
                    node.Tag = aed;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                }

                else if (aed.LoadError)
                {
                    TreeNode node = root.Nodes.Insert(insertPos, aed.Serial + " (" + _localize.LocalString("localized_string_error") + ")");
                    node.Tag = aed;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                }

                else
                {
                    TreeNode node = root.Nodes.Insert(insertPos, aed.Serial + " (" + aed.UserID + ")");
                    node.Tag = aed;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;

                    // Only fully loaded records that were not shown before go into addedList;
                    // loading and error nodes never flash.
                    if (!foundRef.ContainsKey(aed.Serial) && (addedList != null)) // Nodes that we didn't find in the foundRef...
                    {
                        addedList.Add(node);
                    }
                }

            }

            // Update the items (Nodes) ...

            foreach (TreeNode node in root.Nodes)
            {
                if (node.Tag is AedRecord)
                {
                    AedRecord aed = node.Tag as AedRecord;

                    if (aed.IsLoading)
                    {
                        // Loading nodes cycle through images 5 to 12 (loading_1 to loading_8); 8
                        // frames at 125 ms take one second per cycle.
                        node.SelectedImageIndex = 5;
                        AnimateNodeImage(TimeSpan.FromMilliseconds(125), node, new int[8] { 5, 6, 7, 8, 9, 10, 11, 12 });
                    }

                    else if (m_selectedAED != null && m_selectedAED.Data != null && aed.IsSameAed(m_selectedAED.Data.Serial) && m_selectedRescue != null)
                    {
                        AedRecord found = backingStore.FindAedRec(m_selectedAED);

                        if (found != null && ChangeToAED(found, false))
                        {
                            node.Nodes.Clear();
                        }
                    }

                    else
                    {
                        node.Nodes.Clear();
                        // Image 2 is the AED icon, the resting icon for loaded or failed nodes.
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 2;
                    }
                }

                else
                {
                    Logger.Instance.LogString("M1027Error: Selected Node is not an AED");
                }

                // Highlight in orange the AED that is connected via USB...
                if (node.Tag is AedRecord)
                {
                    // Orange background marks an AED attached by USB; all others are reset to
                    // white because nodes can be reused across refreshes.
                    if ((node.Tag as AedRecord).IsConnectedUsb())
                    {
                        node.BackColor = System.Drawing.Color.Orange;
                    }

                    else
                    {
                        node.BackColor = System.Drawing.Color.White;
                    }
                }
            }

            // highlight new AED connections...
            if (flashOnAdd && addedList != null)
            {
                foreach (TreeNode node in addedList)
                {
                    if (node.Parent != null)
                    {
                        node.Parent.Expand();
                    }

                    FlashNode(TimeSpan.FromSeconds(10.0), TimeSpan.FromMilliseconds(500.0), node);
                }
            }
       }

        /// <summary>
        /// Animates a node's icon on a background thread until the node leaves the tree (its Parent
        /// becomes null). Each frame is applied through Invoke on the UI thread, and because Invoke
        /// waits, curFrame is read before it moves on. IsBackground lets the process exit while
        /// animations are still running.
        /// </summary>
        private void AnimateNodeImage(TimeSpan pauseBetweenFrames, TreeNode node, params int[] imageIndicies)
        {
            new Thread(()=> {
                try {
                    DateTime t0 = DateTime.Now;
                    int curFrame = 0;
                    while (node != null && node.Parent != null) {
                        this.Invoke(new MethodInvoker(() => {
                            treeViewAEDs.BeginUpdate();
                            treeViewRescues.BeginUpdate();

                            // BeginUpdate/EndUpdate on both trees hold off repainting until the
                            // new image index is set.
                            node.ImageIndex = imageIndicies[curFrame];

                            treeViewAEDs.EndUpdate();
                            treeViewRescues.EndUpdate();
                        }));
                        
                        curFrame = curFrame + 1;

                        // Wraps the frame counter; with 8 images the sequence is 0..7, then 0
                        // again.
                        if (curFrame == imageIndicies.Length) {
                            curFrame = 0;
                        }

                        Thread.Sleep(pauseBetweenFrames);
                    }
                } catch(Exception ex) {
                    Logger.Instance.LogString("M1028. " + ex.ToString());
                }
            }) {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// Blinks a node between green with the USB icon and its normal colour and icon for the
        /// given duration, then restores it. It runs on a background thread and applies each change
        /// on the UI thread through Invoke.
        /// </summary>
        private void FlashNode(TimeSpan duration, TimeSpan blinkDuration, TreeNode node)
        {
            new Thread(() => {
                try
                {
                    DateTime t0 = DateTime.Now;
                    // The icon is captured once at the start so the final restore puts back the
                    // icon from before the flash, not a flash frame.
                    int oldImageIndex = node.ImageIndex;

                    // With a 10 s duration and a 500 ms blink, the loop runs about 20 times, about
                    // 10 green phases.
                    while (DateTime.Now.Subtract(t0) < duration)
                    {
                        this.Invoke(new MethodInvoker(() => 
                        {
                            // A node with the default text colour turns green, so the first toggle
                            // always highlights it; any other colour is reset to default.
                            if (node.ForeColor == SystemColors.ControlText)
                            {
                                node.ForeColor = Color.Green;
                                node.ImageIndex = 0;
                                node.SelectedImageIndex = 0;
                            }

                            else
                            {
                                node.ForeColor = SystemColors.ControlText;
                                node.ImageIndex = oldImageIndex;
                                node.SelectedImageIndex = oldImageIndex;
                            }
                        }));

                        Thread.Sleep(blinkDuration);
                    }

                    // Final reset, so the node never stays green whichever phase the loop ended
                    // on.
                    this.Invoke(new MethodInvoker(() => 
                    {
                        node.ForeColor = SystemColors.ControlText;
                        node.ImageIndex = oldImageIndex;
                        node.SelectedImageIndex = oldImageIndex;
                    }));
                }

                catch(Exception ex)
                {
                    Logger.Instance.LogString("M1029. " + ex.ToString());
                }
            })
            {   IsBackground = true}.Start();
        }

        /// <summary>
        /// Returns the index at which to insert a record so that children stay in ascending order.
        /// Records that are not loaded or have no serial go to the front (0). Children without a
        /// serial are skipped and not counted in the index.
        /// </summary>
        private static int AEDNodePlacement(TreeNode root, AedRecord aed)
        {
            if (!aed.IsLoaded() || string.IsNullOrEmpty(aed.Serial))
            {
                // put it at the front of the list...
                return 0;
            }

            int index = 0;

            foreach (TreeNode node in root.Nodes)
            {
                AedRecord najorNod = node.Tag as AedRecord;

                // The sort preference is set to Serial on each pass, so the Serial case below is
                // the one that runs.
                AppConfig.Preferences.SortAEDBy = AppPreferences.AEDSortParam.Serial;

                if (!string.IsNullOrEmpty(najorNod.Serial))
                {
                    switch (AppConfig.Preferences.SortAEDBy)
                    {
                        case AppPreferences.AEDSortParam.Serial:
                            // CompareTo is culture-aware string order; for existing "A100" and
                            // "A300", a new "A200" is placed before "A300" and gets index 1.
                            if (aed.Serial.CompareTo(najorNod.Serial) < 0)
                            {
                                return index;
                            }

                            break;

                        case AppPreferences.AEDSortParam.UserDefinedName:
                            if (aed.UserID.CompareTo(najorNod.UserID) < 0)
                            {
                                return index;
                            }

                            break;
                    }

                    index++;
                }
            }

            // No child sorts after the record, so it is appended at the end.
            return index;
        }

        private void SetStatusBarText(string text)
        {
            // The label may only be touched on the UI thread; off that thread the call queues
            // itself there and returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => 
                {
                    SetStatusBarText(text);
                }));

                return;
            }
            toolStripStatusLabel1.Text = text;
        }

        private void ChangeUILanguage(string locale)
        {
            // The CultureInfo constructor throws for a name it does not recognise.
            CultureInfo cultureInfo = new CultureInfo(locale);

            if (cultureInfo == null)
            {
                Logger.Instance.LogString("M1030Failed creating CultureInfo");
                return;
            }

            // Resource lookups read the thread's UI culture, so it has to be set before
            // SwitchLanguage reloads the texts.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // Layout is suspended so controls are not re-laid out once per changed text.
            this.SuspendLayout();
            _localize.SwitchLanguage(cultureInfo);

            this.ResumeLayout();
            // The config tab is rebuilt afterwards so its texts use the new language.
            UpdateConfigTab();
        }

        /// <summary>
        /// Second stage of start-up, run after the constructor: builds the image lists, adds the
        /// root nodes, fills the tree once and starts drive watching last, so store events only
        /// come in once the tree is ready.
        /// </summary>
        public void FinishLoading()
        {
            // No need for this button outside the factory...
            if (AppConfig.UserLevel != Permission.FACTORY)
            {
                // The clear-database menu item stays visible only for the FACTORY user level.
                clearDBExitToolStripMenuItem.Visible = false;
            }

            // Image order defines the indices used everywhere: 0 USB, 1 rescue, 2 AED, 3 warning,
            // 4 no-USB, 5 to 12 loading frames.
            treeViewAEDs.ImageList = new ImageList();
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.USB_16x16);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.rescue);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.aed2_16);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.warning_16);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.NO_USB_16x16);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_1);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_2);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_3);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_4);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_5);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_6);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_7);
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.loading_8);
            
            treeViewAEDs.Nodes.Add(connectedNode);
            treeViewAEDs.Nodes.Add(unConnectedNode);

            // The rescue tree gets the same list in the same order, so an index means the same
            // icon in both trees.
            treeViewRescues.ImageList = new ImageList();
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.USB_16x16);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.rescue);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.aed2_16);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.warning_16);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.NO_USB_16x16);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_1);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_2);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_3);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_4);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_5);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_6);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_7);
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.loading_8);

            // The UI language is set to en-US here, whatever preference led the constructor past
            // its language check.
            ChangeUILanguage("en-US");
            // First fill without flashing, so devices already present at start-up do not blink.
            RefreshAEDList(false);
            comboBoxIntent.Items.Clear();

            // populate combo box in the debug tab...
            foreach (IntentTask task in Enum.GetValues(typeof(IntentTask)))
            {
                // The debug combo lists IntentTask names in enum order.
                comboBoxIntent.Items.Add(task.ToString());
            }

            //set first selected node for both AEDS and Rescues list 
            if (connectedNode.Nodes.Count > 0)
            {
                // Selects the first connected AED if there is one, otherwise the first
                // disconnected one; the same node is also given to the rescue tree.
                treeViewAEDs.SelectedNode = connectedNode.Nodes[0];
                treeViewRescues.SelectedNode = connectedNode.Nodes[0];
            }

            else if (unConnectedNode.Nodes.Count > 0)
            {
                treeViewAEDs.SelectedNode = unConnectedNode.Nodes[0];
                treeViewRescues.SelectedNode = unConnectedNode.Nodes[0];
            }

            CustomizeUiPerUserLevel();
            // Started last, so store events only arrive once the roots and image lists exist.
            backingStore.StartWatchingDrives();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Runs when the form's Load event fires: localized labels are applied first, then the
            // config tab is rebuilt with them.
            LocalizeUIText();

            UpdateConfigTab();
        }
    }
}
