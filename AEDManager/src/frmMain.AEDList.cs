/*
 * Keeps the AED navigation tree on the main form in step with AEDStore and drives its visual
 * feedback. The constructor shows a splash screen, binds the AEDs/Rescues header combo and calls
 * BackgroundInit. BackgroundInit subscribes to the store's AEDStateChanged event and builds the
 * Connected and Not Connected root nodes. Each store change is marshalled to the UI thread and
 * ends in RefreshAEDList. That method either rebuilds the rescue tree for the selected unit or
 * reconciles each root's children against the store's lists, keeping the selected unit's node in
 * place. Loading units get an animation thread and newly appearing units a blink thread, and both
 * touch nodes only through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.Drawing;
using System.Xml.XPath;
using Ionic.Zip;


namespace AEDManager
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Shared AEDStore singleton, assigned in BackgroundInit. Its ConnectedAEDs and
        /// DisconnectedAEDs feed the two root nodes, and its AEDStateChanged event triggers every
        /// refresh.
        /// </summary>
        public AEDStore backingStore;

        /// <summary>
        /// Unit shown in the detail panes, or null. The tree reconcile never deletes or re-creates
        /// the node whose record matches this unit's Data.Serial, and the Rescues view reads its
        /// RescueList.
        /// </summary>
        private AED m_selectedAED;
        /// <summary>
        /// Created once in BackgroundInit and bound to m_selectedAED_StateChanged.
        /// </summary>
        private EventHandler m_selectedAEDChangedHandler;

        /// <summary>
        /// Rescue currently open. When it is non-null, RefreshAEDList re-selects the unit through
        /// ChangeToAED instead of resetting that unit's node icon.
        /// </summary>
        private AEDRescue m_selectedRescue;
        private AEDRescue m_lastSelectedRescue;
        private AED m_LastSelectedAED;

        private Localize _localize;

        /// <summary>
        /// User filter text; empty means every AED with a serial is listed. Matching lowercases
        /// both sides and looks for a substring of Serial, Model or UserID.
        /// </summary>
        private string filterText;

        /// <summary>
        /// Root nodes under which units are grouped; icons 0 and 4 are set in BackgroundInit. Only
        /// their child nodes carry AedRecord tags.
        /// </summary>
        private TreeNode connectedNode;
        private TreeNode unConnectedNode;

        private SplashForm splash;
        /// <summary>
        /// Background tint applied to a node on each animation tick while its unit is loading.
        /// </summary>
        private Color m_colorBusy =Color.LightPink; 
        private int prevSplitPosition = 120;

        public UIConfigSettingGroup configGroupFactory;
        private bool eventLogLoaded;
        /// <summary>
        /// Set when the stored language preference is the not-set marker. The constructor then
        /// returns right after InitializeComponent, so the splash, localizer, store subscription
        /// and factory group are not created.
        /// </summary>
        public bool language_not_set;

        /// <summary>
        /// Child controls of the form. Among them, treeViewAEDs and treeViewRescues hold the
        /// navigation trees, comboBoxListHeader switches between them and toolStripStatusLabel1 is
        /// written by SetStatusBarText.
        /// </summary>
        private IContainer components;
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

        /// <summary>
        /// Which list the navigation pane shows. RefreshAEDList branches on curView, and the header
        /// combo's values are these members.
        /// </summary>
        public enum NavigationView
        {
            AEDs,
            Rescues
        }

        /// <summary>
        /// Current navigation view; the constructor starts it at AEDs.
        /// </summary>
        NavigationView curView;

        public frmMain()
        {

            InitializeComponent();

            // Only this exact marker value takes the early return; any other stored language
            // continues with normal start-up.
            if (AppConfig.Preferences.Lang == "Not-Set")
            {
                language_not_set = true;
                return;
            }

            // The localizer must exist before the header items are built, since their captions are
            // looked up through it.
            _localize = new Localize(this);
            if (_localize == null)
            {
                Logger.Instance.LogString("M1019. Failed creating Localize.");
            }
            // The splash must be created before BackgroundInit, which reports progress to it at
            // each step.
            splash = new SplashForm(this);
            if (splash == null)
            {
                Logger.Instance.LogString("M1020. Failed creating SplashForm.");
                throw new InvalidOperationException("M1020. Exception");
            }

            language_not_set = false;
            splash.Show();
            splash.Refresh();

            curView = NavigationView.AEDs;
            List<LocalizedDisplayItem> lst = new List<LocalizedDisplayItem>();
            lst.Add(new LocalizedDisplayItem(NavigationView.AEDs, _localize.LocalString("localized_string_AEDs")));
            lst.Add(new LocalizedDisplayItem(NavigationView.Rescues, _localize.LocalString("localized_string_Rescues")));
            // DisplayMember and ValueMember are set before DataSource, so binding shows
            // DisplayString and uses InternalValue (the NavigationView) as value. Setting
            // SelectedValue to curView then selects the AEDs entry.
            comboBoxListHeader.DisplayMember = "DisplayString";
            comboBoxListHeader.ValueMember = "InternalValue";
            comboBoxListHeader.DataSource = lst;
            comboBoxListHeader.SelectedValue = curView;

            // Runs synchronously here, before the factory group is built.
            BackgroundInit();

            // Groups the factory-parameter controls so their captions are sized together by
            // AutoSizeText.
            configGroupFactory = new UIConfigSettingGroup();

            configGroupFactory.AddMembers(new UIConfigSetting[] { tbModelNum, tbSerialNum, uiCalanderControl1 , cbGlobalBehavior , cbDualLanguage});
            configGroupFactory.AutoSizeText();
        }

        /// <summary>
        /// Attaches to the store and prepares the selection state, localized strings and the two
        /// tree roots, stepping the splash from 10 to 100 percent.
        /// </summary>
        private void BackgroundInit()
        {
            splash.UpdatePercentage(10);
            splash.UpdatePercentage(20);

            backingStore = AEDStore.Instance;
            backingStore.AEDStateChanged += backingStore_AEDStateChanged;
            splash.UpdatePercentage(60);

            m_selectedAED = null;
            m_selectedRescue = null;

            m_selectedAEDChangedHandler = new EventHandler(m_selectedAED_StateChanged);

            // Modifier-key flags in shared AppState start cleared.
            AppState.CTRLPressed = false;
            AppState.SHIFTPressed = false;
            splash.UpdatePercentage(80);

            // Creates the localizer only when the constructor did not already do so.
            if (_localize == null)
            {
                _localize = new Localize(this);
            }
            _localize.LoadStrings();

            filterText = string.Empty;
            splash.UpdatePercentage(90);

            //add connect/unconnected nodes
            connectedNode = new TreeNode(_localize.LocalString("localized_string_Connected"));
            if (connectedNode == null)
            {
                Logger.Instance.LogString("M1021. Failed creating TreeNode.");
            }
            // Image 0 marks the Connected root and image 4 the Not Connected root; both are
            // indexes into the tree's image list.
            connectedNode.ImageIndex = 0;
            connectedNode.SelectedImageIndex = 0;

            unConnectedNode = new TreeNode(_localize.LocalString("localized_string_Not_Connected"));
            if (unConnectedNode == null)
            {
                Logger.Instance.LogString("M1022. Failed creating TreeNode.");
            }
            unConnectedNode.ImageIndex = 4;
            unConnectedNode.SelectedImageIndex = 4;

            splash.UpdatePercentage(100);
        }

        /// <summary>
        /// Store events can arrive on any thread, and tree nodes may only be touched on the UI
        /// thread. The refresh is therefore posted with BeginInvoke, which returns without waiting.
        /// Every store change refreshes with flash set, so units newly appearing under Connected
        /// blink.
        /// </summary>
        private void backingStore_AEDStateChanged(object sender, EventArgs e)
        {

            MethodInvoker invoker = null;
            if (InvokeRequired)
            {
                if (invoker == null)
                {
                    invoker = () => RefreshAEDList(true);
                }
                BeginInvoke((Delegate)invoker);
            }
            else
            {
                RefreshAEDList(true);
            }
        }

        /// <summary>
        /// Exposes the form's localizer; it is null when the constructor took the language-not-set
        /// exit.
        /// </summary>
        public Localize LocalizationEngine
        {
            get
            {
                return _localize;
            }
        }

        #region UI Functions
        private void mnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Updates the AED list to reflect whats in the back-end
        /// </summary>
        public void ClearAndRefreshAEDList()
        {
            RefreshAEDList(false);
        }

        /// <summary>
        /// Rebuilds whichever tree curView selects. The flash flag reaches only the Connected root;
        /// the Not Connected root is always refreshed without blinking.
        /// </summary>
        public void RefreshAEDList(bool flash)
        {
            if (curView == NavigationView.AEDs)
            {
                RefreshAEDList(connectedNode, backingStore.ConnectedAEDs, flash);
                // Expands the Connected root once it has children so new units are visible; an
                // empty root is left collapsed.
                if (!connectedNode.IsExpanded && connectedNode.Nodes.Count > 0)
                {
                    connectedNode.Expand();
                }

                RefreshAEDList(unConnectedNode, backingStore.DisconnectedAEDs, false);
            }
            else if (curView == NavigationView.Rescues)
            {
                // In the Rescues view the rescue tree shows the selected unit's rescues, or
                // becomes empty when no unit is selected.
                if (m_selectedAED != null)
                {
                    RefreshRescueList(treeViewRescues, m_selectedAED.RescueList);
                }
                else
                {
                    List<RescueRecord> l = new List<RescueRecord>();
                    if (l == null)
                    {
                        Logger.Instance.LogString("M1023. Failed creating rescue list.");
                        return;
                    }
                    RefreshRescueList(treeViewRescues, l);
                }
            }
            return;
        }

        /// <summary>
        /// Clears the tree and lists rescues newest first by IncidentDateTime. Because pos equals
        /// the number already inserted, each Insert appends; for example, incident times 3, 1, 2
        /// end up in the order 3, 2, 1. Each node's text is the incident ID and its Tag the record,
        /// with icon 1.
        /// </summary>
        private void RefreshRescueList(TreeView root, IEnumerable<RescueRecord> rescues)
        {
            root.Nodes.Clear();

            int count = 0;
            foreach (RescueRecord rec in rescues.OrderByDescending(x => x.IncidentDateTime))
            {
                int pos = count;
                string id = rec.m_IncidentID;

                TreeNode wrap = root.Nodes.Insert(pos, id);
                wrap.Tag = rec;
                wrap.ImageIndex = 1;
                wrap.SelectedImageIndex = 1;
                ++count;

            }
        }

        /// <summary>
        /// Updates a treenode root with all of the aeds specified
        /// </summary>
        /// <param name="root"></param>
        /// <param name="aeds"></param>
        private void RefreshAEDList(TreeNode root, IEnumerable<AedRecord> aeds, bool flashOnAdd)
        {
            // First pass: the records that pass the filter are collected into missingAeds, keyed
            // by serial. A later record with the same serial replaces an earlier one.
            Dictionary<string, AedRecord> missingAeds = new Dictionary<string, AedRecord>();
            if (missingAeds == null)
            {
                Logger.Instance.LogString("M1024. Failed creating AedRecord dict to add.");
                return;
            }

            foreach (var aed in aeds)
            {
                if (!string.IsNullOrEmpty(filterText))
                {
                    // Example: filter "ab" matches serial "XAB12", because both sides are
                    // lowercased before Contains.
                    string filterTextLowerCase = filterText.ToLower();
                    if (!((aed.Serial.ToLower().Contains(filterTextLowerCase)) ||
                        (aed.Model.ToLower().Contains(filterTextLowerCase)) ||
                        (aed.UserID.ToLower().Contains(filterTextLowerCase))))
                    {
                        continue;
                    }
                }

                // Don't add AEDS w/ no serials. Those w/ errors get an error node below.
                if (!String.IsNullOrEmpty(aed.Serial))
                {
                    missingAeds[aed.Serial] = aed;
                }
            }

            // Second pass over the existing children. Every node except the selected unit's is
            // queued for deletion and re-created below. loadedAeds remembers which of those were
            // already present and not busy, so they are not flashed again.
            List<TreeNode> toDelete = new List<TreeNode>();
            {
                Dictionary<string, AedRecord> loadedAeds = new Dictionary<string, AedRecord>();
                if (loadedAeds == null)
                {
                    Logger.Instance.LogString("M1025. Failed creating AedRecord dict - loaded.");
                    return;
                }
                {
                    foreach (TreeNode childNode in root.Nodes)
                    {
                        if (childNode.Tag is AedRecord)
                        {
                            // A node is kept only when it holds the selected unit, compared by
                            // serial.
                            AedRecord aed = (AedRecord)childNode.Tag;

                            /* we have this AED loaded already, if it's not the currently selected AED,
                             remove it from the list of AEDs being loaded */
                            if (m_selectedAED == null || !aed.IsSameAed(m_selectedAED.Data.Serial))
                            {
                                // This aed is no longer here - remove it
                                toDelete.Add(childNode);

                                // AED is still here and not busy - add to list of loaded aeds
                                if (missingAeds.ContainsKey(aed.Serial) && (childNode.SelectedImageIndex != 5))
                                {
                                    // Image 5 is the first loading frame, set on nodes of loading
                                    // units. Such units stay out of loadedAeds, so a unit that was
                                    // busy and has now finished loading blinks when its node is
                                    // re-created.
                                    loadedAeds.Add(aed.Serial, aed);
                                }
                            }
                            else // this is the currently selected AED - cannot add or remove it from StateTracking TreeView
                            {
                                // This aed is no longer here - change to notSelected mode and remove it
                                if (missingAeds.ContainsKey(aed.Serial) == false)
                                {
                                    // The selected unit has left the list. The selection and its
                                    // node are cleared only when ChangeToAED accepts null;
                                    // otherwise the node stays and the selection is kept.
                                    if (ChangeToAED(null, false) == true) // clear selected AED 
                                    {
                                        treeViewAEDs.SelectedNode = null;      // no SelectedNode
                                        treeViewRescues.SelectedNode = null;

                                        // This removal prevents refreshing the detailed status windows,
                                        // But we're OK with that since we're currently NOT Selected on an AED.
                                        toDelete.Add(childNode);
                                    }
                                }
                                else // AED is selected
                                {
                                    // AED is connected - remove from the list of AEDS to add (for now)
                                    missingAeds.Remove(aed.Serial);
                                }
                            }
                        }
                        else
                        {
                            // Children not tagged with an AedRecord are logged and left in place.
                            Logger.Instance.LogString("Selected node is Not an AED");
                        }
                    }

                    // Deletion runs after the loop because root.Nodes cannot be modified while it
                    // is being enumerated.
                    foreach (TreeNode i in toDelete)
                    {
                        root.Nodes.Remove(i);
                    }

                    {
                        List<TreeNode> loadedNodeList = new List<TreeNode>();
                        if (loadedNodeList == null)
                        {
                            Logger.Instance.LogString("M1026. Failed creating tree node - loaded.");
                        }
                        // Third pass: a node is created for each remaining record. Loading and
                        // errored units show a status suffix instead of UserID; for example,
                        // serial A123 loaded with UserID Lobby shows "A123 (Lobby)".
                        foreach (var aed in missingAeds.Values)
                        {
                            // Insert position keeps serial order; loading or errored units get 0
                            // and go to the top.
                            int pos = AEDNodePlacement(root, aed);

                            if (aed.IsLoading)
                            {
                                TreeNode wrap = root.Nodes.Insert(pos, aed.Serial + " (" + _localize.LocalString("localized_string_loading") + "...)");
                                wrap.Tag = aed;
                                wrap.ImageIndex = 0;
                                wrap.SelectedImageIndex = 0;
                            }
                            else if (aed.LoadError)
                            {

                                TreeNode wrap = root.Nodes.Insert(pos, aed.Serial + " (" + _localize.LocalString("localized_string_error") + ")");
                                wrap.Tag = aed;
                                wrap.ImageIndex = 0;
                                wrap.SelectedImageIndex = 0;
                            }
                            else
                            {
                                TreeNode wrap = root.Nodes.Insert(pos, aed.Serial + " (" + aed.UserID + ")");
                                wrap.Tag = aed;
                                wrap.ImageIndex = 0;
                                wrap.SelectedImageIndex = 0;

                                // Only fully loaded units that were not already present, or were
                                // busy before, are queued to blink.
                                if (!loadedAeds.ContainsKey(aed.Serial) && (loadedNodeList != null))
                                {
                                    loadedNodeList.Add(wrap);
                                }
                            }
                        }

                        /* all existing nodes reset to their basic image:
                          clear last rescue icon from AEDs not currently 
                          expanded or being viewed (it would otherwise stay as the last rescue icon because
                          we do not have any complex code detecting last rescue data changing) */

                        foreach (TreeNode childNode in root.Nodes)
                        {
                            // Fourth pass over all children, including the kept selected node:
                            // sets the icon state, then the background colour.
                            if (childNode.Tag is AedRecord)
                            {
                                AedRecord aedRec = childNode.Tag as AedRecord;

                                // Each refresh that finds the unit still loading starts an
                                // animation thread. That thread ends on its own once IsLoading
                                // turns false or the node leaves the tree.
                                if (aedRec.IsLoading)
                                {
                                    TreeNode loadingNode = childNode;
                                    loadingNode.SelectedImageIndex = 5;
                                    AnimateNodeImage(TimeSpan.FromMilliseconds(125), loadingNode, 5, 6, 7, 8, 9, 10, 11, 12);
                                }
                                else if ((m_selectedAED != null) && (m_selectedAED.Data != null) &&
                                    aedRec.IsSameAed(m_selectedAED.Data.Serial) && (m_selectedRescue != null))
                                {
                                    // special case - need to refresh rescue child nodes only
                                    AedRecord backEndAed = backingStore.FindAedRec(m_selectedAED);
                                    // For the selected unit with a rescue open, the store's
                                    // current record is fetched again and the unit re-selected
                                    // through ChangeToAED. Its child nodes are cleared only when
                                    // that call succeeds.
                                    if (backEndAed != null)
                                    {
                                        if (ChangeToAED(backEndAed, false) == true)
                                            childNode.Nodes.Clear();
                                    }
                                }
                                else  // reset icon
                                {
                                    // Every other unit loses its child nodes and returns to icon
                                    // 2.
                                    childNode.Nodes.Clear();
                                    childNode.ImageIndex = 2;
                                    childNode.SelectedImageIndex = 2;
                                }
                            }
                            else
                            {
                                Logger.Instance.LogString("M1027Error: Selected Node is not an AED");
                            }

                            // add/remove highlight on AED tree nodes based on the new update
                            if (childNode.Tag is AedRecord)
                            {
                                AedRecord aedRec = childNode.Tag as AedRecord;
                                // Orange marks units attached over USB; every other unit node gets
                                // white, which overwrites any earlier busy tint.
                                if (aedRec.IsConnectedUsb())
                                {
                                    childNode.BackColor = Color.Orange;
                                }
                                else
                                {
                                    childNode.BackColor = Color.White;
                                }
                            }
                        }

                        // Blinking happens only when requested. Each node's parent is expanded
                        // first so the blink is visible, and each FlashNode call starts its own
                        // thread.
                        if (flashOnAdd && loadedNodeList != null)
                        {
                            foreach (var node in loadedNodeList)
                            {
                                if (node.Parent != null)
                                {
                                    node.Parent.Expand();
                                }
                                FlashNode(TimeSpan.FromSeconds(10), TimeSpan.FromMilliseconds(500), node);
 
                            }
                        }
                    }

                }
            }
        }

        #region Animation

        /// <summary>
        /// Background thread that, every pauseBetweenFrames, sets the node to the AEDData icon with
        /// the busy tint, running one tick per entry in imageIndicies per pass. The captured
        /// running flag is cleared on the UI thread when the node leaves the tree, its Tag is no
        /// longer an AedRecord or the unit stops loading. The worker clears it when Invoke throws
        /// InvalidOperationException. With 125 ms and eight indexes, one pass lasts about one
        /// second.
        /// </summary>
        private void AnimateNodeImage(TimeSpan pauseBetweenFrames, TreeNode node, params int[] imageIndicies)
        {
            bool running = true;
            new Thread(() =>
            {
                while (running)
                {

                    foreach (var imageIndez in imageIndicies)
                    {
                        if (!running)
                        {
                            break;
                        }
                        MethodInvoker invoker = () =>
                        {
                            // Runs on the UI thread, so the node, its Tag and IsLoading are read
                            // there.
                            AedRecord animRec = node.Tag as AedRecord;
                            if (node.TreeView == null || animRec == null || !animRec.IsLoading)
                            {
                                running = false;
                                return;
                            }
                            // Rather than flagging this as busy by going from Idle to
                            // processing icon, we're gonna do it with a bit of add'l
                            // indication by use of the color red tint background.
                            // - i.e.: there's no need to use the same icon to
                            // show it's busy.
                            node.ImageIndex = (int)AppUtility.UINodeImageType.AEDData;
                            node.SelectedImageIndex = (int)AppUtility.UINodeImageType.AEDData;

                            node.BackColor = m_colorBusy;
                        };
                        try
                        {
                            // Invoke blocks until the UI thread has run the check, so running is
                            // up to date before the sleep.
                            Invoke(invoker);
                        }
                        catch (InvalidOperationException)
                        {
                            running = false;
                        }
                        Thread.Sleep(pauseBetweenFrames);
                    }
                }
            })
            {
                // Background threads do not keep the process alive once its foreground threads
                // have ended.
                IsBackground = true
            }.Start();

            
        }
        #endregion

        /// <summary>
        /// Blinks a node on a background thread. Every blinkDuration it toggles between green text
        /// with icon 0 and normal text with the icon the node had when the thread started. Once
        /// duration has passed it restores normal text and that icon. With 10 s and 500 ms the loop
        /// runs about 20 times, which is about ten blinks. Any exception, including one from
        /// Invoke, is logged and ends the thread.
        /// </summary>
        private void FlashNode(TimeSpan duration, TimeSpan blinkDuration, TreeNode node)
        {
            new Thread(() =>
            {
                try
                {
                    DateTime startTime = DateTime.Now;
                    MethodInvoker invoker = null;
                    {
                        // Captured once, so every off phase and the final restore return to the
                        // same icon.
                        int oldImage = node.ImageIndex;
                        while (DateTime.Now.Subtract(startTime) < duration)
                        {
                            if (invoker == null)
                            {
                                invoker = () =>
                                {
                                    // The current ForeColor decides the phase: ControlText means
                                    // the node is off, so this step turns it on.
                                    if (node.ForeColor == SystemColors.ControlText)
                                    {
                                        node.ForeColor = Color.Green;
                                        node.ImageIndex = 0;
                                        node.SelectedImageIndex = 0;                                       
                                    }
                                    else
                                    {
                                        node.ForeColor = SystemColors.ControlText;
                                        node.ImageIndex = oldImage;
                                        node.SelectedImageIndex = oldImage;
                                    }

                                };
                            }
                            Invoke(invoker);
                            Thread.Sleep(blinkDuration);
                        }
                        Invoke((MethodInvoker)(() =>
                        {
                            node.ForeColor = SystemColors.ControlText;
                            node.ImageIndex = oldImage;
                            node.SelectedImageIndex = oldImage;
                        }));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1029. " + ex.ToString());
                }


            })
            {
                IsBackground = true
            }.Start();
        }


        /// <summary>
        /// Returns the index at which a record's node is inserted so that nodes stay ordered.
        /// Records not yet loaded or without a serial go to index 0, and children with an empty
        /// serial are not counted. Example: with children A100 and A300, new record A200 is not
        /// less than A100, so pos becomes 1; it is less than A300, so 1 is returned.
        /// </summary>
        private static int AEDNodePlacement(TreeNode root, AedRecord aed)
        {
            // Don't save AEDS that don't have loaded recs with valid serials.
            if (aed.IsLoaded() == false || string.IsNullOrEmpty(aed.Serial))
            {
                return 0;
            }

            int pos = 0;
            foreach (TreeNode childNode in root.Nodes) //put the node in the proper place
            {
                AedRecord aedNode = childNode.Tag as AedRecord;

                // The preference is assigned Serial before the switch, so the Serial comparison is
                // the one applied. string.CompareTo uses the current culture's ordering.
                AppConfig.Preferences.SortAEDBy = AppPreferences.AEDSortParam.Serial;

                if (!string.IsNullOrEmpty(aedNode.Serial)) // Only sort AEDS that are correct
                {

                    switch (AppConfig.Preferences.SortAEDBy)
                    {
                        case AppPreferences.AEDSortParam.Serial:
                            if (aed.Serial.CompareTo(aedNode.Serial) < 0)
                            {
                                return pos;
                            }
                            break;
                        case AppPreferences.AEDSortParam.UserDefinedName:
                            if (aed.UserID.CompareTo(aedNode.UserID) < 0)
                            {
                                return pos;
                            }
                            break;
                        default:
                            break;
                    }
                    ++pos;
                }
            }

            return pos;
        }

        /// <summary>
        /// Uses the same marshalling as the store handler. From another thread it posts itself to
        /// the UI thread without waiting, and the posted call then takes the else branch.
        /// </summary>
        private void SetStatusBarText(string text)
        {
            MethodInvoker invoker = null;
            if (InvokeRequired)
            {
                if (invoker == null)
                {
                    invoker = () => SetStatusBarText(text);
                }
                BeginInvoke((Delegate)invoker);
            }
            else
            {
                toolStripStatusLabel1.Text = text;
            }
        }

        /// <summary>
        /// Matches by reference on Tag and looks only at the unit nodes under the connected and
        /// not-connected roots. Returns null when nothing matches or when obj is not an AedRecord.
        /// </summary>
        private TreeNode FindNode(object obj)
        {
            //back-end-node
            if (obj is AedRecord)
            {
                // Connected children are searched before Not Connected ones, so a match under
                // Connected wins.
                foreach (TreeNode connectedNodesNode in connectedNode.Nodes)
                {
                    if (connectedNodesNode.Tag == obj)
                    {
                        return connectedNodesNode;
                    }
                }

                foreach (TreeNode notConnectedNodesNode in unConnectedNode.Nodes)
                {
                    if (notConnectedNodesNode.Tag == obj)
                    {
                        return notConnectedNodesNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Switches the UI to the named culture. The culture goes on the current thread's UI
        /// culture, then the localizer re-labels the controls with layout suspended, so the form
        /// lays out once on ResumeLayout. UpdateConfigTab runs after the strings have switched.
        /// </summary>
        private void ChangeUILanguage(string locale)
        {
            CultureInfo selectedCulture = new CultureInfo(locale);
            if (selectedCulture == null)
            {
                Logger.Instance.LogString("M1030Failed creating CultureInfo");
                return;
            }

            // Change culture for all controls on the Form, even the ones currently
            // not visible (defined on other tabs)
            Thread.CurrentThread.CurrentUICulture = selectedCulture;

            SuspendLayout();
            this._localize.SwitchLanguage(selectedCulture);
            ResumeLayout();

            UpdateConfigTab();
        }
        #endregion
    }
}
