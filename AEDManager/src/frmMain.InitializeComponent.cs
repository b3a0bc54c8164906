/*
 * Builds the main form's nested controls, menus and toolbar, and binds their events to the form's
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obretec.PDFOne;
using System.Drawing;
using AEDManagerCore;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Configuration;
using System.IO;
using System.Management;

namespace AEDManager
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Containers suspend layout while their children are added and configured, and resume it
        /// only at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpSummary = new System.Windows.Forms.TabPage();
            this.configControlAED = new AEDManager.ConfigControl();
            this.tpSelfTestHistory = new System.Windows.Forms.TabPage();
            this.tblLayPnlSelfTestHistory = new System.Windows.Forms.TableLayoutPanel();
            this.eventLogAED = new AEDManager.EventLogControl();
            this.selfTestAEDUC = new AEDManager.SelfTest();
            this.tpRescuetab = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewRescues = new System.Windows.Forms.TreeView();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.tpRescueCenter = new System.Windows.Forms.TabPage();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpResWaveform = new System.Windows.Forms.TabPage();
            this.wfDisplay = new AEDManager.WaveForm();
            this.tpResIncident = new System.Windows.Forms.TabPage();
            this.templateDataEditorControl1 = new AEDManager.TemplateDataEditorControl();
            this.toolStripRescueCenter = new System.Windows.Forms.ToolStrip();
            this.tsbSaveToDB = new System.Windows.Forms.ToolStripButton();
            this.tsbRescueExport = new System.Windows.Forms.ToolStripButton();
            this.tpResSummary = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRescues = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label48 = new System.Windows.Forms.Label();
            this.labelResDuration = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.labelResNumShocks = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.labelResDT = new System.Windows.Forms.Label();
            this.labelResIncidentID = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.tpRescueConfig = new System.Windows.Forms.TabPage();
            this.configControlRescue = new AEDManager.ConfigControl();
            this.tpUSBStick = new System.Windows.Forms.TabPage();
            this.textBoxUSBStickName = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tpDebug = new System.Windows.Forms.TabPage();
            this.textBoxEventLogFile = new System.Windows.Forms.TextBox();
            this.buttonLoadLog = new System.Windows.Forms.Button();
            this.buttonBrowseEL = new System.Windows.Forms.Button();
            this.buttonPrevConfig = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxIntent = new System.Windows.Forms.ComboBox();
            this.buttonSendIntent = new System.Windows.Forms.Button();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.buttonGetStatus = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonBootGo = new System.Windows.Forms.Button();
            this.textBoxBootBin = new System.Windows.Forms.TextBox();
            this.buttonBootBrowse = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonConfigDebug = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.buttonWriteGo = new System.Windows.Forms.Button();
            this.buttonDebugBrowseWrite = new System.Windows.Forms.Button();
            this.textBoxWriteLocalPath = new System.Windows.Forms.TextBox();
            this.textBoxAEDFilePathWrite = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.buttonReadGo = new System.Windows.Forms.Button();
            this.buttonDebugBrowseRead = new System.Windows.Forms.Button();
            this.textBoxFilePC = new System.Windows.Forms.TextBox();
            this.textBoxFileAED = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.Temporary = new System.Windows.Forms.TabPage();
            this.panelAEDInfo = new System.Windows.Forms.Panel();
            this.grpBoxBatterInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.labelBatType = new System.Windows.Forms.Label();
            this.batteryIconAED = new AEDManager.BatteryIcon();
            this.labelBatInstallDT = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.grpBoxAEDInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelAEDUserDef = new System.Windows.Forms.Label();
            this.labelAEDModel = new System.Windows.Forms.Label();
            this.labelAEDSerial = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.labelFirmwareVersion = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.labelNumRescues = new System.Windows.Forms.Label();
            this.labelCodeVersion = new System.Windows.Forms.Label();
            this.labelUserDefIDL = new System.Windows.Forms.Label();
            this.labelAEDModelL = new System.Windows.Forms.Label();
            this.labelAEDSerialL = new System.Windows.Forms.Label();
            this.labelNumRescuesL = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.buttonEject = new System.Windows.Forms.Button();
            this.buttonShutdown = new System.Windows.Forms.Button();
            this.buttonClearRescues = new System.Windows.Forms.Button();
            this.tpFactory = new System.Windows.Forms.TabPage();
            this.grpBoxReset = new System.Windows.Forms.GroupBox();
            this.btnClearReascues = new System.Windows.Forms.Button();
            this.btnClearEventLog = new System.Windows.Forms.Button();
            this.btnClearAllData = new System.Windows.Forms.Button();
            this.btnSaveFactoryParams = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelFactory = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDualLanguage = new AEDManager.UIConfigComboBoxControl();
            this.cbGlobalBehavior = new AEDManager.UIConfigComboBoxControl();
            this.uiCalanderControl1 = new AEDManager.UICalanderControl();
            this.tbSerialNum = new AEDManager.UIConfigTextBoxControl();
            this.tbModelNum = new AEDManager.UIConfigTextBoxControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonHideSideBar = new System.Windows.Forms.Button();
            this.textBoxAEDFilter = new System.Windows.Forms.TextBox();
            this.comboBoxListHeader = new System.Windows.Forms.ComboBox();
            this.treeViewAEDs = new System.Windows.Forms.TreeView();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.importExportWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripImportAED = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuExportAED = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripexportAED = new System.Windows.Forms.ToolStripMenuItem();
            this.updateAEDSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAEDReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printAEDReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prepareFlashForConfigurationUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDBExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viiewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnImportAED = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnExportAED = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUpdateSoftware = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrintSaveReport = new System.Windows.Forms.ToolStripDropDownButton();
            this.SaveAEDReport = new System.Windows.Forms.ToolStripMenuItem();
            this.printAEDReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrepareFlash_Config = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGenerateConfigADX = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExtractRawData = new System.Windows.Forms.ToolStripButton();
            this.labelRescueReady = new System.Windows.Forms.ToolStripLabel();
            this.RescueReadyImage = new System.Windows.Forms.ToolStripButton();
            this.toolFactoryProgram = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpSummary.SuspendLayout();
            this.tpSelfTestHistory.SuspendLayout();
            this.tblLayPnlSelfTestHistory.SuspendLayout();
            this.tpRescuetab.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tpRescueCenter.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpResWaveform.SuspendLayout();
            this.tpResIncident.SuspendLayout();
            this.toolStripRescueCenter.SuspendLayout();
            this.tpResSummary.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tpRescueConfig.SuspendLayout();
            this.tpUSBStick.SuspendLayout();
            this.tpDebug.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.Temporary.SuspendLayout();
            this.panelAEDInfo.SuspendLayout();
            this.grpBoxBatterInfo.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.grpBoxAEDInfo.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tpFactory.SuspendLayout();
            this.grpBoxReset.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanelFactory.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel4);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitter1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel3);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1078, 661);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1078, 738);
            this.toolStripContainer1.TabIndex = 10;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1078, 22);
            this.statusStrip1.TabIndex = 3;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // panel4
            // 
            this.panel4.AutoScroll = true;
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.tabMain);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(162, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(916, 661);
            this.panel4.TabIndex = 9;
            this.panel4.Visible = false;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpSummary);
            this.tabMain.Controls.Add(this.tpSelfTestHistory);
            this.tabMain.Controls.Add(this.tpRescuetab);
            this.tabMain.Controls.Add(this.tpUSBStick);
            this.tabMain.Controls.Add(this.tpDebug);
            this.tabMain.Controls.Add(this.Temporary);
            this.tabMain.Controls.Add(this.tpFactory);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Multiline = true;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(916, 661);
            this.tabMain.TabIndex = 3;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            this.tabMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabMain_Selected);
            this.tabMain.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabMain_Deselecting);
            // 
            // tpSummary
            // 
            this.tpSummary.Controls.Add(this.configControlAED);
            this.tpSummary.Location = new System.Drawing.Point(4, 25);
            this.tpSummary.Name = "tpSummary";
            this.tpSummary.Size = new System.Drawing.Size(908, 632);
            this.tpSummary.TabIndex = 2;
            this.tpSummary.Text = "Summary";
            this.tpSummary.UseVisualStyleBackColor = true;
            // 
            // configControlAED
            // 
            this.configControlAED.AEDConfigData = null;
            this.configControlAED.AutoScroll = true;
            this.configControlAED.AutoSize = true;
            this.configControlAED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configControlAED.Font = new System.Drawing.Font("Arial", 10F);
            this.configControlAED.Location = new System.Drawing.Point(0, 0);
            this.configControlAED.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configControlAED.Name = "configControlAED";
            this.configControlAED.NullStateEnabled = false;
            this.configControlAED.PrepFlashDriveInfo = null;
            this.configControlAED.Size = new System.Drawing.Size(908, 632);
            this.configControlAED.TabIndex = 85;
            this.configControlAED.Leave += new System.EventHandler(this.configControlAED_Leave);
            // 
            // tpSelfTestHistory
            // 
            this.tpSelfTestHistory.Controls.Add(this.tblLayPnlSelfTestHistory);
            this.tpSelfTestHistory.Location = new System.Drawing.Point(4, 22);
            this.tpSelfTestHistory.Name = "tpSelfTestHistory";
            this.tpSelfTestHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpSelfTestHistory.Size = new System.Drawing.Size(192, 74);
            this.tpSelfTestHistory.TabIndex = 5;
            this.tpSelfTestHistory.Text = "Event Log";
            this.tpSelfTestHistory.UseVisualStyleBackColor = true;
            // 
            // tblLayPnlSelfTestHistory
            // 
            this.tblLayPnlSelfTestHistory.AutoSize = true;
            this.tblLayPnlSelfTestHistory.ColumnCount = 1;
            this.tblLayPnlSelfTestHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayPnlSelfTestHistory.Controls.Add(this.eventLogAED, 0, 0);
            this.tblLayPnlSelfTestHistory.Controls.Add(this.selfTestAEDUC, 0, 1);
            this.tblLayPnlSelfTestHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlSelfTestHistory.Location = new System.Drawing.Point(3, 3);
            this.tblLayPnlSelfTestHistory.Name = "tblLayPnlSelfTestHistory";
            this.tblLayPnlSelfTestHistory.RowCount = 2;
            this.tblLayPnlSelfTestHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblLayPnlSelfTestHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblLayPnlSelfTestHistory.Size = new System.Drawing.Size(186, 68);
            this.tblLayPnlSelfTestHistory.TabIndex = 2;
            // 
            // eventLogAED
            // 
            this.eventLogAED.AutoSize = true;
            this.eventLogAED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventLogAED.EventData = null;
            this.eventLogAED.Location = new System.Drawing.Point(1, 1);
            this.eventLogAED.Margin = new System.Windows.Forms.Padding(1);
            this.eventLogAED.Name = "eventLogAED";
            this.eventLogAED.ShowGeneralEvents = true;
            this.eventLogAED.ShowSystemEvents = true;
            this.eventLogAED.Size = new System.Drawing.Size(184, 38);
            this.eventLogAED.TabIndex = 3;
            // 
            // selfTestAEDUC
            // 
            this.selfTestAEDUC.AutoScroll = true;
            this.selfTestAEDUC.AutoSize = true;
            this.selfTestAEDUC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.selfTestAEDUC.Data = null;
            this.selfTestAEDUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selfTestAEDUC.Errors = null;
            this.selfTestAEDUC.Location = new System.Drawing.Point(0, 40);
            this.selfTestAEDUC.Margin = new System.Windows.Forms.Padding(0);
            this.selfTestAEDUC.Name = "selfTestAEDUC";
            this.selfTestAEDUC.Size = new System.Drawing.Size(186, 28);
            this.selfTestAEDUC.TabIndex = 1;
            // 
            // tpRescuetab
            // 
            this.tpRescuetab.Controls.Add(this.splitContainer1);
            this.tpRescuetab.Location = new System.Drawing.Point(4, 22);
            this.tpRescuetab.Name = "tpRescuetab";
            this.tpRescuetab.Padding = new System.Windows.Forms.Padding(3);
            this.tpRescuetab.Size = new System.Drawing.Size(192, 74);
            this.tpRescuetab.TabIndex = 6;
            this.tpRescuetab.Text = "Rescues";
            this.tpRescuetab.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewRescues);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl3);
            this.splitContainer1.Size = new System.Drawing.Size(186, 68);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeViewRescues
            // 
            this.treeViewRescues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewRescues.HideSelection = false;
            this.treeViewRescues.Indent = 7;
            this.treeViewRescues.Location = new System.Drawing.Point(0, 0);
            this.treeViewRescues.Name = "treeViewRescues";
            this.treeViewRescues.Size = new System.Drawing.Size(25, 68);
            this.treeViewRescues.TabIndex = 1;
            this.treeViewRescues.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewAEDs_Rescue_BeforeSelect);
            this.treeViewRescues.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewRescues_NodeMouseClick);
            this.treeViewRescues.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewRescues_KeyDown);
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tpRescueCenter);
            this.tabControl3.Controls.Add(this.tpResSummary);
            this.tabControl3.Controls.Add(this.tpRescueConfig);
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl3.Location = new System.Drawing.Point(0, 0);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(157, 68);
            this.tabControl3.TabIndex = 0;
            // 
            // tpRescueCenter
            // 
            this.tpRescueCenter.Controls.Add(this.toolStripContainer2);
            this.tpRescueCenter.Location = new System.Drawing.Point(4, 25);
            this.tpRescueCenter.Name = "tpRescueCenter";
            this.tpRescueCenter.Padding = new System.Windows.Forms.Padding(3);
            this.tpRescueCenter.Size = new System.Drawing.Size(149, 39);
            this.tpRescueCenter.TabIndex = 12;
            this.tpRescueCenter.Text = "Rescue Center";
            this.tpRescueCenter.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer2
            // 
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.tabControl1);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(143, 36);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new System.Drawing.Size(143, 36);
            this.toolStripContainer2.TabIndex = 1;
            this.toolStripContainer2.Text = "toolStripContainer2";
            // 
            // toolStripContainer2.TopToolStripPanel
            // 
            this.toolStripContainer2.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.toolStripRescueCenter);
            this.toolStripContainer2.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpResWaveform);
            this.tabControl1.Controls.Add(this.tpResIncident);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(143, 36);
            this.tabControl1.TabIndex = 0;
            // 
            // tpResWaveform
            // 
            this.tpResWaveform.Controls.Add(this.wfDisplay);
            this.tpResWaveform.Location = new System.Drawing.Point(4, 25);
            this.tpResWaveform.Name = "tpResWaveform";
            this.tpResWaveform.Padding = new System.Windows.Forms.Padding(3);
            this.tpResWaveform.Size = new System.Drawing.Size(135, 7);
            this.tpResWaveform.TabIndex = 1;
            this.tpResWaveform.Text = "Waveform & Events";
            this.tpResWaveform.UseVisualStyleBackColor = true;
            // 
            // wfDisplay
            // 
            this.wfDisplay.DisplayPuckData = true;
            this.wfDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wfDisplay.Location = new System.Drawing.Point(3, 3);
            this.wfDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.wfDisplay.Name = "wfDisplay";
            this.wfDisplay.SecondOffset = 0;
            this.wfDisplay.Size = new System.Drawing.Size(129, 4);
            this.wfDisplay.SubGridsPerG = 2;
            this.wfDisplay.SubGridsPerMv = 10;
            this.wfDisplay.SubGridsPerSecond = 25;
            this.wfDisplay.TabIndex = 6;
            // 
            // tpResIncident
            // 
            this.tpResIncident.Controls.Add(this.templateDataEditorControl1);
            this.tpResIncident.Location = new System.Drawing.Point(4, 22);
            this.tpResIncident.Name = "tpResIncident";
            this.tpResIncident.Padding = new System.Windows.Forms.Padding(3);
            this.tpResIncident.Size = new System.Drawing.Size(135, 10);
            this.tpResIncident.TabIndex = 0;
            this.tpResIncident.Text = "Incident";
            this.tpResIncident.UseVisualStyleBackColor = true;
            // 
            // templateDataEditorControl1
            // 
            this.templateDataEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateDataEditorControl1.Location = new System.Drawing.Point(3, 3);
            this.templateDataEditorControl1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.templateDataEditorControl1.Name = "templateDataEditorControl1";
            this.templateDataEditorControl1.Size = new System.Drawing.Size(129, 4);
            this.templateDataEditorControl1.TabIndex = 7;
            // 
            // toolStripRescueCenter
            // 
            this.toolStripRescueCenter.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripRescueCenter.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripRescueCenter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripRescueCenter.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripRescueCenter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSaveToDB,
            this.tsbRescueExport});
            this.toolStripRescueCenter.Location = new System.Drawing.Point(3, 0);
            this.toolStripRescueCenter.Name = "toolStripRescueCenter";
            this.toolStripRescueCenter.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripRescueCenter.Size = new System.Drawing.Size(322, 31);
            this.toolStripRescueCenter.TabIndex = 0;
            this.toolStripRescueCenter.Visible = false;
            // 
            // tsbSaveToDB
            // 
            this.tsbSaveToDB.Image = ((System.Drawing.Image)(resources.GetObject("tsbSaveToDB.Image")));
            this.tsbSaveToDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveToDB.Name = "tsbSaveToDB";
            this.tsbSaveToDB.Size = new System.Drawing.Size(214, 28);
            this.tsbSaveToDB.Text = "Save Changes && Auto-Export Rescue";
            // 
            // tsbRescueExport
            // 
            this.tsbRescueExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbRescueExport.Image")));
            this.tsbRescueExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRescueExport.Name = "tsbRescueExport";
            this.tsbRescueExport.Size = new System.Drawing.Size(105, 28);
            this.tsbRescueExport.Text = "Export Rescue";
            // 
            // tpResSummary
            // 
            this.tpResSummary.Controls.Add(this.tableLayoutPanel5);
            this.tpResSummary.Location = new System.Drawing.Point(4, 22);
            this.tpResSummary.Name = "tpResSummary";
            this.tpResSummary.Padding = new System.Windows.Forms.Padding(3);
            this.tpResSummary.Size = new System.Drawing.Size(192, 74);
            this.tpResSummary.TabIndex = 10;
            this.tpResSummary.Text = "Summary";
            this.tpResSummary.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72.60812F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.39187F));
            this.tableLayoutPanel5.Controls.Add(this.lblRescues, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBox8, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(186, 68);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // lblRescues
            // 
            this.lblRescues.AutoSize = true;
            this.lblRescues.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.lblRescues.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblRescues.Location = new System.Drawing.Point(3, 0);
            this.lblRescues.Name = "lblRescues";
            this.lblRescues.Size = new System.Drawing.Size(128, 16);
            this.lblRescues.TabIndex = 3;
            this.lblRescues.Text = "Rescue Summary";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tableLayoutPanel2);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(3, 33);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(129, 1);
            this.groupBox8.TabIndex = 19;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Incident Info";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label48, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelResDuration, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label32, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelResNumShocks, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label49, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelResDT, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelResIncidentID, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label30, 0, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(311, 132);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // label48
            // 
            this.label48.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label48.AutoSize = true;
            this.label48.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label48.Location = new System.Drawing.Point(52, 5);
            this.label48.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(74, 16);
            this.label48.TabIndex = 0;
            this.label48.Text = "Incident ID";
            this.label48.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelResDuration
            // 
            this.labelResDuration.AutoSize = true;
            this.labelResDuration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelResDuration.Location = new System.Drawing.Point(132, 83);
            this.labelResDuration.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelResDuration.MinimumSize = new System.Drawing.Size(50, 0);
            this.labelResDuration.Name = "labelResDuration";
            this.labelResDuration.Size = new System.Drawing.Size(50, 16);
            this.labelResDuration.TabIndex = 0;
            // 
            // label32
            // 
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label32.AutoSize = true;
            this.label32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label32.Location = new System.Drawing.Point(12, 83);
            this.label32.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(114, 16);
            this.label32.TabIndex = 0;
            this.label32.Text = "Rescue Duration";
            this.label32.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelResNumShocks
            // 
            this.labelResNumShocks.AutoSize = true;
            this.labelResNumShocks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelResNumShocks.Location = new System.Drawing.Point(132, 57);
            this.labelResNumShocks.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelResNumShocks.MinimumSize = new System.Drawing.Size(50, 0);
            this.labelResNumShocks.Name = "labelResNumShocks";
            this.labelResNumShocks.Size = new System.Drawing.Size(50, 16);
            this.labelResNumShocks.TabIndex = 0;
            // 
            // label49
            // 
            this.label49.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label49.AutoSize = true;
            this.label49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label49.Location = new System.Drawing.Point(53, 31);
            this.label49.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(73, 16);
            this.label49.TabIndex = 0;
            this.label49.Text = "Date/Time";
            this.label49.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelResDT
            // 
            this.labelResDT.AutoSize = true;
            this.labelResDT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelResDT.Location = new System.Drawing.Point(132, 31);
            this.labelResDT.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelResDT.MinimumSize = new System.Drawing.Size(50, 0);
            this.labelResDT.Name = "labelResDT";
            this.labelResDT.Size = new System.Drawing.Size(50, 16);
            this.labelResDT.TabIndex = 0;
            // 
            // labelResIncidentID
            // 
            this.labelResIncidentID.AutoSize = true;
            this.labelResIncidentID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelResIncidentID.Location = new System.Drawing.Point(132, 5);
            this.labelResIncidentID.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelResIncidentID.MinimumSize = new System.Drawing.Size(50, 0);
            this.labelResIncidentID.Name = "labelResIncidentID";
            this.labelResIncidentID.Size = new System.Drawing.Size(50, 16);
            this.labelResIncidentID.TabIndex = 0;
            // 
            // label30
            // 
            this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label30.AutoSize = true;
            this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label30.Location = new System.Drawing.Point(3, 57);
            this.label30.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(123, 16);
            this.label30.TabIndex = 0;
            this.label30.Text = "Number of Shocks";
            this.label30.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tpRescueConfig
            // 
            this.tpRescueConfig.Controls.Add(this.configControlRescue);
            this.tpRescueConfig.Location = new System.Drawing.Point(4, 22);
            this.tpRescueConfig.Name = "tpRescueConfig";
            this.tpRescueConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tpRescueConfig.Size = new System.Drawing.Size(192, 74);
            this.tpRescueConfig.TabIndex = 4;
            this.tpRescueConfig.Text = "AED Snapshot";
            this.tpRescueConfig.UseVisualStyleBackColor = true;
            // 
            // configControlRescue
            // 
            this.configControlRescue.AEDConfigData = null;
            this.configControlRescue.AutoScroll = true;
            this.configControlRescue.AutoSize = true;
            this.configControlRescue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configControlRescue.Font = new System.Drawing.Font("Arial", 10F);
            this.configControlRescue.Location = new System.Drawing.Point(3, 3);
            this.configControlRescue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.configControlRescue.Name = "configControlRescue";
            this.configControlRescue.NullStateEnabled = false;
            this.configControlRescue.PrepFlashDriveInfo = null;
            this.configControlRescue.Size = new System.Drawing.Size(186, 68);
            this.configControlRescue.TabIndex = 1;
            // 
            // tpUSBStick
            // 
            this.tpUSBStick.Controls.Add(this.textBoxUSBStickName);
            this.tpUSBStick.Controls.Add(this.label27);
            this.tpUSBStick.Location = new System.Drawing.Point(4, 40);
            this.tpUSBStick.Name = "tpUSBStick";
            this.tpUSBStick.Padding = new System.Windows.Forms.Padding(3);
            this.tpUSBStick.Size = new System.Drawing.Size(192, 56);
            this.tpUSBStick.TabIndex = 10;
            this.tpUSBStick.Text = "USB Stick";
            this.tpUSBStick.UseVisualStyleBackColor = true;
            // 
            // textBoxUSBStickName
            // 
            this.textBoxUSBStickName.Location = new System.Drawing.Point(56, 0);
            this.textBoxUSBStickName.Name = "textBoxUSBStickName";
            this.textBoxUSBStickName.Size = new System.Drawing.Size(100, 23);
            this.textBoxUSBStickName.TabIndex = 1;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(44, 16);
            this.label27.TabIndex = 0;
            this.label27.Text = "Name";
            // 
            // tpDebug
            // 
            this.tpDebug.Controls.Add(this.textBoxEventLogFile);
            this.tpDebug.Controls.Add(this.buttonLoadLog);
            this.tpDebug.Controls.Add(this.buttonBrowseEL);
            this.tpDebug.Controls.Add(this.buttonPrevConfig);
            this.tpDebug.Controls.Add(this.button2);
            this.tpDebug.Controls.Add(this.groupBox2);
            this.tpDebug.Controls.Add(this.groupBox1);
            this.tpDebug.Controls.Add(this.button3);
            this.tpDebug.Controls.Add(this.buttonConfigDebug);
            this.tpDebug.Controls.Add(this.groupBox12);
            this.tpDebug.Controls.Add(this.groupBox11);
            this.tpDebug.Location = new System.Drawing.Point(4, 40);
            this.tpDebug.Name = "tpDebug";
            this.tpDebug.Padding = new System.Windows.Forms.Padding(3);
            this.tpDebug.Size = new System.Drawing.Size(192, 56);
            this.tpDebug.TabIndex = 12;
            this.tpDebug.Text = "Debug";
            this.tpDebug.UseVisualStyleBackColor = true;
            // 
            // textBoxEventLogFile
            // 
            this.textBoxEventLogFile.Location = new System.Drawing.Point(10, 513);
            this.textBoxEventLogFile.Name = "textBoxEventLogFile";
            this.textBoxEventLogFile.Size = new System.Drawing.Size(394, 23);
            this.textBoxEventLogFile.TabIndex = 10;
            // 
            // buttonLoadLog
            // 
            this.buttonLoadLog.Location = new System.Drawing.Point(493, 513);
            this.buttonLoadLog.Name = "buttonLoadLog";
            this.buttonLoadLog.Size = new System.Drawing.Size(103, 23);
            this.buttonLoadLog.TabIndex = 2;
            this.buttonLoadLog.Text = "Load Log";
            this.buttonLoadLog.UseVisualStyleBackColor = true;
            this.buttonLoadLog.Click += new System.EventHandler(this.buttonLoadLog_Click);
            // 
            // buttonBrowseEL
            // 
            this.buttonBrowseEL.Location = new System.Drawing.Point(412, 513);
            this.buttonBrowseEL.Name = "buttonBrowseEL";
            this.buttonBrowseEL.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseEL.TabIndex = 2;
            this.buttonBrowseEL.Text = "Browse";
            this.buttonBrowseEL.UseVisualStyleBackColor = true;
            this.buttonBrowseEL.Click += new System.EventHandler(this.buttonBrowseEL_Click);
            // 
            // buttonPrevConfig
            // 
            this.buttonPrevConfig.Location = new System.Drawing.Point(440, 477);
            this.buttonPrevConfig.Name = "buttonPrevConfig";
            this.buttonPrevConfig.Size = new System.Drawing.Size(157, 30);
            this.buttonPrevConfig.TabIndex = 9;
            this.buttonPrevConfig.Text = "Preview Config XML";
            this.buttonPrevConfig.UseVisualStyleBackColor = true;
            this.buttonPrevConfig.Click += new System.EventHandler(this.buttonPrevConfig_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(10, 477);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(126, 30);
            this.button2.TabIndex = 8;
            this.button2.Text = "Do SP UPG";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxIntent);
            this.groupBox2.Controls.Add(this.buttonSendIntent);
            this.groupBox2.Controls.Add(this.textBoxStatus);
            this.groupBox2.Controls.Add(this.buttonGetStatus);
            this.groupBox2.Location = new System.Drawing.Point(10, 347);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(589, 124);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Send Intent";
            // 
            // comboBoxIntent
            // 
            this.comboBoxIntent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIntent.FormattingEnabled = true;
            this.comboBoxIntent.Location = new System.Drawing.Point(6, 22);
            this.comboBoxIntent.Name = "comboBoxIntent";
            this.comboBoxIntent.Size = new System.Drawing.Size(226, 24);
            this.comboBoxIntent.TabIndex = 4;
            // 
            // buttonSendIntent
            // 
            this.buttonSendIntent.Location = new System.Drawing.Point(238, 23);
            this.buttonSendIntent.Name = "buttonSendIntent";
            this.buttonSendIntent.Size = new System.Drawing.Size(75, 23);
            this.buttonSendIntent.TabIndex = 3;
            this.buttonSendIntent.Text = "Send";
            this.buttonSendIntent.UseVisualStyleBackColor = true;
            this.buttonSendIntent.Click += new System.EventHandler(this.buttonSendIntent_Click);
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Location = new System.Drawing.Point(140, 55);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new System.Drawing.Size(309, 63);
            this.textBoxStatus.TabIndex = 7;
            // 
            // buttonGetStatus
            // 
            this.buttonGetStatus.Location = new System.Drawing.Point(8, 52);
            this.buttonGetStatus.Name = "buttonGetStatus";
            this.buttonGetStatus.Size = new System.Drawing.Size(126, 28);
            this.buttonGetStatus.TabIndex = 6;
            this.buttonGetStatus.Text = "Get Status";
            this.buttonGetStatus.UseVisualStyleBackColor = true;
            this.buttonGetStatus.Click += new System.EventHandler(this.buttonGetStatus_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonBootGo);
            this.groupBox1.Controls.Add(this.textBoxBootBin);
            this.groupBox1.Controls.Add(this.buttonBootBrowse);
            this.groupBox1.Location = new System.Drawing.Point(8, 253);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(589, 88);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Boot Code Upgrade";
            // 
            // buttonBootGo
            // 
            this.buttonBootGo.Location = new System.Drawing.Point(7, 51);
            this.buttonBootGo.Name = "buttonBootGo";
            this.buttonBootGo.Size = new System.Drawing.Size(75, 23);
            this.buttonBootGo.TabIndex = 3;
            this.buttonBootGo.Text = "Go";
            this.buttonBootGo.UseVisualStyleBackColor = true;
            this.buttonBootGo.Click += new System.EventHandler(this.buttonBootGo_Click);
            // 
            // textBoxBootBin
            // 
            this.textBoxBootBin.Location = new System.Drawing.Point(7, 22);
            this.textBoxBootBin.Name = "textBoxBootBin";
            this.textBoxBootBin.Size = new System.Drawing.Size(341, 23);
            this.textBoxBootBin.TabIndex = 0;
            // 
            // buttonBootBrowse
            // 
            this.buttonBootBrowse.Location = new System.Drawing.Point(354, 22);
            this.buttonBootBrowse.Name = "buttonBootBrowse";
            this.buttonBootBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBootBrowse.TabIndex = 2;
            this.buttonBootBrowse.Text = "Browse";
            this.buttonBootBrowse.UseVisualStyleBackColor = true;
            this.buttonBootBrowse.Click += new System.EventHandler(this.buttonBootBrowse_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(276, 477);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(158, 30);
            this.button3.TabIndex = 3;
            this.button3.Text = "Reset Config to null";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonConfigDebug
            // 
            this.buttonConfigDebug.Location = new System.Drawing.Point(142, 477);
            this.buttonConfigDebug.Name = "buttonConfigDebug";
            this.buttonConfigDebug.Size = new System.Drawing.Size(128, 30);
            this.buttonConfigDebug.TabIndex = 1;
            this.buttonConfigDebug.Text = "Config Debug";
            this.buttonConfigDebug.UseVisualStyleBackColor = true;
            this.buttonConfigDebug.Click += new System.EventHandler(this.buttonConfigDebug_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.buttonWriteGo);
            this.groupBox12.Controls.Add(this.buttonDebugBrowseWrite);
            this.groupBox12.Controls.Add(this.textBoxWriteLocalPath);
            this.groupBox12.Controls.Add(this.textBoxAEDFilePathWrite);
            this.groupBox12.Controls.Add(this.label22);
            this.groupBox12.Controls.Add(this.label23);
            this.groupBox12.Location = new System.Drawing.Point(6, 125);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(591, 122);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Write To AED";
            // 
            // buttonWriteGo
            // 
            this.buttonWriteGo.Location = new System.Drawing.Point(9, 93);
            this.buttonWriteGo.Name = "buttonWriteGo";
            this.buttonWriteGo.Size = new System.Drawing.Size(75, 23);
            this.buttonWriteGo.TabIndex = 3;
            this.buttonWriteGo.Text = "Go";
            this.buttonWriteGo.UseVisualStyleBackColor = true;
            this.buttonWriteGo.Click += new System.EventHandler(this.buttonWriteGo_Click);
            // 
            // buttonDebugBrowseWrite
            // 
            this.buttonDebugBrowseWrite.Location = new System.Drawing.Point(384, 20);
            this.buttonDebugBrowseWrite.Name = "buttonDebugBrowseWrite";
            this.buttonDebugBrowseWrite.Size = new System.Drawing.Size(75, 23);
            this.buttonDebugBrowseWrite.TabIndex = 2;
            this.buttonDebugBrowseWrite.Text = "Browse";
            this.buttonDebugBrowseWrite.UseVisualStyleBackColor = true;
            this.buttonDebugBrowseWrite.Click += new System.EventHandler(this.buttonDebugBrowseWrite_Click);
            // 
            // textBoxWriteLocalPath
            // 
            this.textBoxWriteLocalPath.Location = new System.Drawing.Point(114, 20);
            this.textBoxWriteLocalPath.Name = "textBoxWriteLocalPath";
            this.textBoxWriteLocalPath.Size = new System.Drawing.Size(264, 23);
            this.textBoxWriteLocalPath.TabIndex = 1;
            // 
            // textBoxAEDFilePathWrite
            // 
            this.textBoxAEDFilePathWrite.Location = new System.Drawing.Point(134, 54);
            this.textBoxAEDFilePathWrite.Name = "textBoxAEDFilePathWrite";
            this.textBoxAEDFilePathWrite.Size = new System.Drawing.Size(264, 23);
            this.textBoxAEDFilePathWrite.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 23);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(102, 16);
            this.label22.TabIndex = 0;
            this.label22.Text = "Local File Path";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 57);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(123, 16);
            this.label23.TabIndex = 0;
            this.label23.Text = "File Name on AED";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.buttonReadGo);
            this.groupBox11.Controls.Add(this.buttonDebugBrowseRead);
            this.groupBox11.Controls.Add(this.textBoxFilePC);
            this.groupBox11.Controls.Add(this.textBoxFileAED);
            this.groupBox11.Controls.Add(this.label21);
            this.groupBox11.Controls.Add(this.label20);
            this.groupBox11.Location = new System.Drawing.Point(6, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(591, 113);
            this.groupBox11.TabIndex = 0;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Read From AED";
            // 
            // buttonReadGo
            // 
            this.buttonReadGo.Location = new System.Drawing.Point(9, 84);
            this.buttonReadGo.Name = "buttonReadGo";
            this.buttonReadGo.Size = new System.Drawing.Size(75, 23);
            this.buttonReadGo.TabIndex = 3;
            this.buttonReadGo.Text = "Go";
            this.buttonReadGo.UseVisualStyleBackColor = true;
            this.buttonReadGo.Click += new System.EventHandler(this.buttonReadGo_Click);
            // 
            // buttonDebugBrowseRead
            // 
            this.buttonDebugBrowseRead.Location = new System.Drawing.Point(406, 49);
            this.buttonDebugBrowseRead.Name = "buttonDebugBrowseRead";
            this.buttonDebugBrowseRead.Size = new System.Drawing.Size(75, 23);
            this.buttonDebugBrowseRead.TabIndex = 2;
            this.buttonDebugBrowseRead.Text = "Browse";
            this.buttonDebugBrowseRead.UseVisualStyleBackColor = true;
            this.buttonDebugBrowseRead.Click += new System.EventHandler(this.buttonDebugBrowseRead_Click);
            // 
            // textBoxFilePC
            // 
            this.textBoxFilePC.Location = new System.Drawing.Point(136, 49);
            this.textBoxFilePC.Name = "textBoxFilePC";
            this.textBoxFilePC.Size = new System.Drawing.Size(264, 23);
            this.textBoxFilePC.TabIndex = 1;
            // 
            // textBoxFileAED
            // 
            this.textBoxFileAED.Location = new System.Drawing.Point(189, 16);
            this.textBoxFileAED.Name = "textBoxFileAED";
            this.textBoxFileAED.Size = new System.Drawing.Size(264, 23);
            this.textBoxFileAED.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 52);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(124, 16);
            this.label21.TabIndex = 0;
            this.label21.Text = "Destination Folder";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(178, 16);
            this.label20.TabIndex = 0;
            this.label20.Text = "Relative File Name on AED";
            // 
            // Temporary
            // 
            this.Temporary.Controls.Add(this.panelAEDInfo);
            this.Temporary.Controls.Add(this.buttonEject);
            this.Temporary.Controls.Add(this.buttonShutdown);
            this.Temporary.Controls.Add(this.buttonClearRescues);
            this.Temporary.Location = new System.Drawing.Point(4, 40);
            this.Temporary.Name = "Temporary";
            this.Temporary.Padding = new System.Windows.Forms.Padding(3);
            this.Temporary.Size = new System.Drawing.Size(192, 56);
            this.Temporary.TabIndex = 13;
            this.Temporary.Text = "Temporary";
            this.Temporary.UseVisualStyleBackColor = true;
            // 
            // panelAEDInfo
            // 
            this.panelAEDInfo.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAEDInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAEDInfo.Controls.Add(this.grpBoxBatterInfo);
            this.panelAEDInfo.Controls.Add(this.grpBoxAEDInfo);
            this.panelAEDInfo.Controls.Add(this.label13);
            this.panelAEDInfo.Controls.Add(this.label14);
            this.panelAEDInfo.Location = new System.Drawing.Point(36, 154);
            this.panelAEDInfo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
            this.panelAEDInfo.Name = "panelAEDInfo";
            this.panelAEDInfo.Size = new System.Drawing.Size(472, 231);
            this.panelAEDInfo.TabIndex = 85;
            // 
            // grpBoxBatterInfo
            // 
            this.grpBoxBatterInfo.Controls.Add(this.tableLayoutPanel8);
            this.grpBoxBatterInfo.Location = new System.Drawing.Point(130, 137);
            this.grpBoxBatterInfo.Name = "grpBoxBatterInfo";
            this.grpBoxBatterInfo.Size = new System.Drawing.Size(335, 87);
            this.grpBoxBatterInfo.TabIndex = 7;
            this.grpBoxBatterInfo.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 149F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.labelBatType, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.batteryIconAED, 2, 1);
            this.tableLayoutPanel8.Controls.Add(this.labelBatInstallDT, 2, 2);
            this.tableLayoutPanel8.Controls.Add(this.label46, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label26, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.label47, 1, 2);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(4, 12);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(326, 74);
            this.tableLayoutPanel8.TabIndex = 2;
            // 
            // labelBatType
            // 
            this.labelBatType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelBatType.Location = new System.Drawing.Point(152, 0);
            this.labelBatType.Name = "labelBatType";
            this.labelBatType.Size = new System.Drawing.Size(70, 20);
            this.labelBatType.TabIndex = 0;
            // 
            // batteryIconAED
            // 
            this.batteryIconAED.AutoSize = true;
            this.batteryIconAED.BatteryPercentage = 0D;
            this.batteryIconAED.Location = new System.Drawing.Point(149, 20);
            this.batteryIconAED.Margin = new System.Windows.Forms.Padding(0);
            this.batteryIconAED.MaximumSize = new System.Drawing.Size(83, 30);
            this.batteryIconAED.MinimumSize = new System.Drawing.Size(83, 30);
            this.batteryIconAED.Name = "batteryIconAED";
            this.batteryIconAED.Size = new System.Drawing.Size(83, 30);
            this.batteryIconAED.TabIndex = 1;
            // 
            // labelBatInstallDT
            // 
            this.labelBatInstallDT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelBatInstallDT.Location = new System.Drawing.Point(152, 50);
            this.labelBatInstallDT.Name = "labelBatInstallDT";
            this.labelBatInstallDT.Size = new System.Drawing.Size(70, 20);
            this.labelBatInstallDT.TabIndex = 0;
            // 
            // label46
            // 
            this.label46.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label46.Location = new System.Drawing.Point(3, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(141, 20);
            this.label46.TabIndex = 0;
            this.label46.Text = "Battery Type";
            this.label46.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label26
            // 
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(3, 20);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(141, 30);
            this.label26.TabIndex = 0;
            this.label26.Text = "Last Reported\r\nBattery Level";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label47
            // 
            this.label47.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label47.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label47.Location = new System.Drawing.Point(3, 52);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(141, 20);
            this.label47.TabIndex = 0;
            this.label47.Text = "Install Date";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBoxAEDInfo
            // 
            this.grpBoxAEDInfo.Controls.Add(this.tableLayoutPanel4);
            this.grpBoxAEDInfo.Location = new System.Drawing.Point(130, -1);
            this.grpBoxAEDInfo.Name = "grpBoxAEDInfo";
            this.grpBoxAEDInfo.Size = new System.Drawing.Size(335, 138);
            this.grpBoxAEDInfo.TabIndex = 6;
            this.grpBoxAEDInfo.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 94.66666F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tableLayoutPanel4.Controls.Add(this.labelAEDUserDef, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelAEDModel, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.labelAEDSerial, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel10, 1, 5);
            this.tableLayoutPanel4.Controls.Add(this.labelNumRescues, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.labelCodeVersion, 1, 6);
            this.tableLayoutPanel4.Controls.Add(this.labelUserDefIDL, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelAEDModelL, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.labelAEDSerialL, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.labelNumRescuesL, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.label11, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.label12, 0, 6);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(4, 13);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 7;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(326, 120);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // labelAEDUserDef
            // 
            this.labelAEDUserDef.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDUserDef.Location = new System.Drawing.Point(151, 0);
            this.labelAEDUserDef.Name = "labelAEDUserDef";
            this.labelAEDUserDef.Size = new System.Drawing.Size(139, 20);
            this.labelAEDUserDef.TabIndex = 0;
            // 
            // labelAEDModel
            // 
            this.labelAEDModel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDModel.Location = new System.Drawing.Point(151, 20);
            this.labelAEDModel.Name = "labelAEDModel";
            this.labelAEDModel.Size = new System.Drawing.Size(139, 20);
            this.labelAEDModel.TabIndex = 0;
            // 
            // labelAEDSerial
            // 
            this.labelAEDSerial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDSerial.Location = new System.Drawing.Point(151, 40);
            this.labelAEDSerial.Name = "labelAEDSerial";
            this.labelAEDSerial.Size = new System.Drawing.Size(139, 20);
            this.labelAEDSerial.TabIndex = 0;
            // 
            // panel10
            // 
            this.panel10.AutoSize = true;
            this.panel10.Controls.Add(this.labelFirmwareVersion);
            this.panel10.Controls.Add(this.button1);
            this.panel10.Location = new System.Drawing.Point(151, 83);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(170, 17);
            this.panel10.TabIndex = 3;
            // 
            // labelFirmwareVersion
            // 
            this.labelFirmwareVersion.Location = new System.Drawing.Point(3, -3);
            this.labelFirmwareVersion.Name = "labelFirmwareVersion";
            this.labelFirmwareVersion.Size = new System.Drawing.Size(101, 17);
            this.labelFirmwareVersion.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(107, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(62, 10);
            this.button1.TabIndex = 1;
            this.button1.Text = "Details";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // labelNumRescues
            // 
            this.labelNumRescues.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNumRescues.Location = new System.Drawing.Point(151, 60);
            this.labelNumRescues.Name = "labelNumRescues";
            this.labelNumRescues.Size = new System.Drawing.Size(139, 20);
            this.labelNumRescues.TabIndex = 0;
            // 
            // labelCodeVersion
            // 
            this.labelCodeVersion.Location = new System.Drawing.Point(151, 103);
            this.labelCodeVersion.Name = "labelCodeVersion";
            this.labelCodeVersion.Size = new System.Drawing.Size(139, 20);
            this.labelCodeVersion.TabIndex = 5;
            // 
            // labelUserDefIDL
            // 
            this.labelUserDefIDL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUserDefIDL.Location = new System.Drawing.Point(3, 0);
            this.labelUserDefIDL.Name = "labelUserDefIDL";
            this.labelUserDefIDL.Size = new System.Drawing.Size(119, 20);
            this.labelUserDefIDL.TabIndex = 0;
            this.labelUserDefIDL.Text = "User Defined ID";
            this.labelUserDefIDL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelAEDModelL
            // 
            this.labelAEDModelL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDModelL.Location = new System.Drawing.Point(3, 20);
            this.labelAEDModelL.Name = "labelAEDModelL";
            this.labelAEDModelL.Size = new System.Drawing.Size(119, 20);
            this.labelAEDModelL.TabIndex = 0;
            this.labelAEDModelL.Text = "AED Model";
            this.labelAEDModelL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelAEDSerialL
            // 
            this.labelAEDSerialL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDSerialL.Location = new System.Drawing.Point(3, 40);
            this.labelAEDSerialL.Name = "labelAEDSerialL";
            this.labelAEDSerialL.Size = new System.Drawing.Size(119, 20);
            this.labelAEDSerialL.TabIndex = 0;
            this.labelAEDSerialL.Text = "AED Serial";
            this.labelAEDSerialL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNumRescuesL
            // 
            this.labelNumRescuesL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNumRescuesL.Location = new System.Drawing.Point(3, 60);
            this.labelNumRescuesL.Name = "labelNumRescuesL";
            this.labelNumRescuesL.Size = new System.Drawing.Size(119, 20);
            this.labelNumRescuesL.TabIndex = 0;
            this.labelNumRescuesL.Text = "Number Of Rescues";
            this.labelNumRescuesL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(119, 20);
            this.label11.TabIndex = 2;
            this.label11.Text = "Firmware Version";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 103);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(119, 20);
            this.label12.TabIndex = 3;
            this.label12.Text = "Code Version";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(53, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(69, 16);
            this.label13.TabIndex = 5;
            this.label13.Text = "AED INFO";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(20, 149);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(102, 16);
            this.label14.TabIndex = 3;
            this.label14.Text = "BATTERY INFO";
            // 
            // buttonEject
            // 
            this.buttonEject.Location = new System.Drawing.Point(6, 66);
            this.buttonEject.Name = "buttonEject";
            this.buttonEject.Size = new System.Drawing.Size(127, 23);
            this.buttonEject.TabIndex = 16;
            this.buttonEject.Text = "Eject AED";
            this.buttonEject.UseVisualStyleBackColor = true;
            // 
            // buttonShutdown
            // 
            this.buttonShutdown.Location = new System.Drawing.Point(6, 37);
            this.buttonShutdown.Name = "buttonShutdown";
            this.buttonShutdown.Size = new System.Drawing.Size(127, 23);
            this.buttonShutdown.TabIndex = 15;
            this.buttonShutdown.Text = "Restart AED";
            this.buttonShutdown.UseVisualStyleBackColor = true;
            // 
            // buttonClearRescues
            // 
            this.buttonClearRescues.Location = new System.Drawing.Point(6, 8);
            this.buttonClearRescues.Name = "buttonClearRescues";
            this.buttonClearRescues.Size = new System.Drawing.Size(127, 23);
            this.buttonClearRescues.TabIndex = 14;
            this.buttonClearRescues.Text = "Clear All Rescues";
            this.buttonClearRescues.UseVisualStyleBackColor = true;
            // 
            // tpFactory
            // 
            this.tpFactory.Controls.Add(this.grpBoxReset);
            this.tpFactory.Controls.Add(this.btnSaveFactoryParams);
            this.tpFactory.Controls.Add(this.panel1);
            this.tpFactory.Location = new System.Drawing.Point(4, 58);
            this.tpFactory.Name = "tpFactory";
            this.tpFactory.Padding = new System.Windows.Forms.Padding(3);
            this.tpFactory.Size = new System.Drawing.Size(192, 38);
            this.tpFactory.TabIndex = 14;
            this.tpFactory.Text = "Factory";
            this.tpFactory.UseVisualStyleBackColor = true;
            // 
            // grpBoxReset
            // 
            this.grpBoxReset.Controls.Add(this.btnClearReascues);
            this.grpBoxReset.Controls.Add(this.btnClearEventLog);
            this.grpBoxReset.Controls.Add(this.btnClearAllData);
            this.grpBoxReset.Location = new System.Drawing.Point(14, 350);
            this.grpBoxReset.Name = "grpBoxReset";
            this.grpBoxReset.Size = new System.Drawing.Size(318, 158);
            this.grpBoxReset.TabIndex = 3;
            this.grpBoxReset.TabStop = false;
            this.grpBoxReset.Text = "Reset";
            // 
            // btnClearReascues
            // 
            this.btnClearReascues.Location = new System.Drawing.Point(86, 70);
            this.btnClearReascues.Name = "btnClearReascues";
            this.btnClearReascues.Size = new System.Drawing.Size(149, 27);
            this.btnClearReascues.TabIndex = 2;
            this.btnClearReascues.Text = "Clear All Reascues";
            this.btnClearReascues.UseVisualStyleBackColor = true;
            this.btnClearReascues.Click += new System.EventHandler(this.btnClearReascues_Click);
            // 
            // btnClearEventLog
            // 
            this.btnClearEventLog.Location = new System.Drawing.Point(86, 115);
            this.btnClearEventLog.Name = "btnClearEventLog";
            this.btnClearEventLog.Size = new System.Drawing.Size(149, 25);
            this.btnClearEventLog.TabIndex = 1;
            this.btnClearEventLog.Text = "Clear Event Log";
            this.btnClearEventLog.UseVisualStyleBackColor = true;
            this.btnClearEventLog.Click += new System.EventHandler(this.btnClearEventLog_Click);
            // 
            // btnClearAllData
            // 
            this.btnClearAllData.Location = new System.Drawing.Point(50, 25);
            this.btnClearAllData.Name = "btnClearAllData";
            this.btnClearAllData.Size = new System.Drawing.Size(225, 27);
            this.btnClearAllData.TabIndex = 0;
            this.btnClearAllData.Text = "Clear Event Log and All Rescues";
            this.btnClearAllData.UseVisualStyleBackColor = true;
            this.btnClearAllData.Click += new System.EventHandler(this.btnClearAllData_Click);
            // 
            // btnSaveFactoryParams
            // 
            this.btnSaveFactoryParams.Enabled = false;
            this.btnSaveFactoryParams.Location = new System.Drawing.Point(100, 262);
            this.btnSaveFactoryParams.Name = "btnSaveFactoryParams";
            this.btnSaveFactoryParams.Size = new System.Drawing.Size(198, 28);
            this.btnSaveFactoryParams.TabIndex = 2;
            this.btnSaveFactoryParams.Text = "Save Factory Parameters";
            this.btnSaveFactoryParams.UseVisualStyleBackColor = true;
            this.btnSaveFactoryParams.Click += new System.EventHandler(this.btnSaveFactoryParams_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableLayoutPanelFactory);
            this.panel1.Location = new System.Drawing.Point(7, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 266);
            this.panel1.TabIndex = 1;
            // 
            // tableLayoutPanelFactory
            // 
            this.tableLayoutPanelFactory.AutoSize = true;
            this.tableLayoutPanelFactory.ColumnCount = 1;
            this.tableLayoutPanelFactory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFactory.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanelFactory.Controls.Add(this.cbDualLanguage, 0, 6);
            this.tableLayoutPanelFactory.Controls.Add(this.cbGlobalBehavior, 0, 5);
            this.tableLayoutPanelFactory.Controls.Add(this.uiCalanderControl1, 0, 4);
            this.tableLayoutPanelFactory.Controls.Add(this.tbSerialNum, 0, 3);
            this.tableLayoutPanelFactory.Controls.Add(this.tbModelNum, 0, 2);
            this.tableLayoutPanelFactory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFactory.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelFactory.Name = "tableLayoutPanelFactory";
            this.tableLayoutPanelFactory.RowCount = 8;
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFactory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelFactory.Size = new System.Drawing.Size(518, 264);
            this.tableLayoutPanelFactory.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 16);
            this.panel2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "FACTORY SETTINGS";
            // 
            // cbDualLanguage
            // 
            this.cbDualLanguage.AutoSize = true;
            this.cbDualLanguage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbDualLanguage.ComboboxSelectedValue = " ";
            this.cbDualLanguage.DisplayText = "Dual Language";
            this.cbDualLanguage.HelpText = "NA";
            this.cbDualLanguage.ListDataSource = null;
            this.cbDualLanguage.Location = new System.Drawing.Point(0, 162);
            this.cbDualLanguage.Margin = new System.Windows.Forms.Padding(0);
            this.cbDualLanguage.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbDualLanguage.Name = "cbDualLanguage";
            this.cbDualLanguage.Nullable = false;
            this.cbDualLanguage.ReadOnly = false;
            this.cbDualLanguage.ShowHelp = false;
            this.cbDualLanguage.Size = new System.Drawing.Size(220, 27);
            this.cbDualLanguage.TabIndex = 2;
            this.cbDualLanguage.UnderlyingData = null;
            this.cbDualLanguage.DataChanged += new System.EventHandler(this.cbDualLanguage_Datachanged);
            // 
            // cbGlobalBehavior
            // 
            this.cbGlobalBehavior.AutoSize = true;
            this.cbGlobalBehavior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbGlobalBehavior.ComboboxSelectedValue = " ";
            this.cbGlobalBehavior.DisplayText = "Global Behavior";
            this.cbGlobalBehavior.HelpText = "NA";
            this.cbGlobalBehavior.ListDataSource = null;
            this.cbGlobalBehavior.Location = new System.Drawing.Point(0, 135);
            this.cbGlobalBehavior.Margin = new System.Windows.Forms.Padding(0);
            this.cbGlobalBehavior.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbGlobalBehavior.Name = "cbGlobalBehavior";
            this.cbGlobalBehavior.Nullable = false;
            this.cbGlobalBehavior.ReadOnly = false;
            this.cbGlobalBehavior.ShowHelp = false;
            this.cbGlobalBehavior.Size = new System.Drawing.Size(224, 27);
            this.cbGlobalBehavior.TabIndex = 2;
            this.cbGlobalBehavior.UnderlyingData = null;
            this.cbGlobalBehavior.DataChanged += new System.EventHandler(this.cbGlobalBehavior_Datachanged);
            // 
            // uiCalanderControl1
            // 
            this.uiCalanderControl1.AutoSize = true;
            this.uiCalanderControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uiCalanderControl1.DisplayText = "Manufacture Date";
            this.uiCalanderControl1.HelpText = "NA";
            this.uiCalanderControl1.Location = new System.Drawing.Point(0, 104);
            this.uiCalanderControl1.Margin = new System.Windows.Forms.Padding(0);
            this.uiCalanderControl1.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.uiCalanderControl1.Name = "uiCalanderControl1";
            this.uiCalanderControl1.Nullable = false;
            this.uiCalanderControl1.ReadOnly = false;
            this.uiCalanderControl1.ShowHelp = false;
            this.uiCalanderControl1.Size = new System.Drawing.Size(345, 31);
            this.uiCalanderControl1.TabIndex = 3;
            this.uiCalanderControl1.UnderlyingData = null;
            this.uiCalanderControl1.ValueChanged += new System.EventHandler(this.uiCalanderControl1_DataChanged);
            // 
            // tbSerialNum
            // 
            this.tbSerialNum.AutoSize = true;
            this.tbSerialNum.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tbSerialNum.DisplayText = "Serial Number";
            this.tbSerialNum.HelpText = "NA";
            this.tbSerialNum.Location = new System.Drawing.Point(0, 73);
            this.tbSerialNum.Margin = new System.Windows.Forms.Padding(0);
            this.tbSerialNum.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.tbSerialNum.Name = "tbSerialNum";
            this.tbSerialNum.Nullable = false;
            this.tbSerialNum.ReadOnly = false;
            this.tbSerialNum.SetMaxLength = 12;
            this.tbSerialNum.ShowHelp = false;
            this.tbSerialNum.Size = new System.Drawing.Size(284, 31);
            this.tbSerialNum.TabIndex = 0;
            this.tbSerialNum.TextBoxValue = "";
            this.tbSerialNum.UnderlyingData = null;
            this.tbSerialNum.uiTxtBoxTextChanged += new System.EventHandler(this.tbSerialNum_uiTxtBoxLeave);
            // 
            // tbModelNum
            // 
            this.tbModelNum.AutoSize = true;
            this.tbModelNum.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tbModelNum.DisplayText = "Model Number";
            this.tbModelNum.HelpText = "NA";
            this.tbModelNum.Location = new System.Drawing.Point(0, 42);
            this.tbModelNum.Margin = new System.Windows.Forms.Padding(0);
            this.tbModelNum.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.tbModelNum.Name = "tbModelNum";
            this.tbModelNum.Nullable = false;
            this.tbModelNum.ReadOnly = false;
            this.tbModelNum.SetMaxLength = 16;
            this.tbModelNum.ShowHelp = false;
            this.tbModelNum.Size = new System.Drawing.Size(286, 31);
            this.tbModelNum.TabIndex = 0;
            this.tbModelNum.TextBoxValue = "";
            this.tbModelNum.UnderlyingData = null;
            this.tbModelNum.uiTxtBoxTextChanged += new System.EventHandler(this.tbModelNum_uiTxtBoxLeave);
            // 
            // splitter1
            // 
            this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitter1.Location = new System.Drawing.Point(156, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 661);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.splitContainer6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(156, 661);
            this.panel3.TabIndex = 7;
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer6.IsSplitterFixed = true;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.tableLayoutPanel3);
            this.splitContainer6.Panel1MinSize = 0;
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.treeViewAEDs);
            this.splitContainer6.Panel2MinSize = 20;
            this.splitContainer6.Size = new System.Drawing.Size(156, 661);
            this.splitContainer6.SplitterDistance = 60;
            this.splitContainer6.SplitterWidth = 1;
            this.splitContainer6.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.buttonHideSideBar, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBoxAEDFilter, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxListHeader, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(156, 60);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // buttonHideSideBar
            // 
            this.buttonHideSideBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonHideSideBar.FlatAppearance.BorderSize = 0;
            this.buttonHideSideBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHideSideBar.Image = ((System.Drawing.Image)(resources.GetObject("buttonHideSideBar.Image")));
            this.buttonHideSideBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonHideSideBar.Location = new System.Drawing.Point(132, 0);
            this.buttonHideSideBar.Margin = new System.Windows.Forms.Padding(0);
            this.buttonHideSideBar.Name = "buttonHideSideBar";
            this.buttonHideSideBar.Size = new System.Drawing.Size(24, 37);
            this.buttonHideSideBar.TabIndex = 0;
            this.buttonHideSideBar.Tag = "Hide";
            this.buttonHideSideBar.UseVisualStyleBackColor = true;
            this.buttonHideSideBar.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxAEDFilter
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.textBoxAEDFilter, 2);
            this.textBoxAEDFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAEDFilter.Location = new System.Drawing.Point(3, 40);
            this.textBoxAEDFilter.Name = "textBoxAEDFilter";
            this.textBoxAEDFilter.Size = new System.Drawing.Size(150, 23);
            this.textBoxAEDFilter.TabIndex = 2;
            this.textBoxAEDFilter.TextChanged += new System.EventHandler(this.textBoxAEDFilter_TextChanged);
            // 
            // comboBoxListHeader
            // 
            this.comboBoxListHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxListHeader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxListHeader.Enabled = false;
            this.comboBoxListHeader.FormattingEnabled = true;
            this.comboBoxListHeader.Location = new System.Drawing.Point(3, 3);
            this.comboBoxListHeader.Name = "comboBoxListHeader";
            this.comboBoxListHeader.Size = new System.Drawing.Size(126, 24);
            this.comboBoxListHeader.TabIndex = 3;
            this.comboBoxListHeader.Visible = false;
            this.comboBoxListHeader.SelectedIndexChanged += new System.EventHandler(this.comboBoxListHeader_SelectedIndexChanged);
            // 
            // treeViewAEDs
            // 
            this.treeViewAEDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewAEDs.HideSelection = false;
            this.treeViewAEDs.Indent = 7;
            this.treeViewAEDs.Location = new System.Drawing.Point(0, 0);
            this.treeViewAEDs.Name = "treeViewAEDs";
            this.treeViewAEDs.Size = new System.Drawing.Size(156, 600);
            this.treeViewAEDs.TabIndex = 0;
            this.treeViewAEDs.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewAEDs_BeforeSelect);
            this.treeViewAEDs.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewAEDs_NodeMouseClick);
            // 
            // mnuMain
            // 
            this.mnuMain.Dock = System.Windows.Forms.DockStyle.None;
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.mnuMain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnuMain.Size = new System.Drawing.Size(1078, 24);
            this.mnuMain.TabIndex = 1;
            // 
            // mnFile
            // 
            this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importExportWizardToolStripMenuItem,
            this.FileMenuExportAED,
            this.updateAEDSoftwareToolStripMenuItem,
            this.generateReportToolStripMenuItem,
            this.prepareFlashForConfigurationUpgradeToolStripMenuItem,
            this.mnSep1,
            this.mnExit});
            this.mnFile.Name = "mnFile";
            this.mnFile.Size = new System.Drawing.Size(35, 20);
            this.mnFile.Text = "&File";
            // 
            // importExportWizardToolStripMenuItem
            // 
            this.importExportWizardToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripImportAED});
            this.importExportWizardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("importExportWizardToolStripMenuItem.Image")));
            this.importExportWizardToolStripMenuItem.Name = "importExportWizardToolStripMenuItem";
            this.importExportWizardToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.importExportWizardToolStripMenuItem.Text = "Import";
            // 
            // ToolStripImportAED
            // 
            this.ToolStripImportAED.Name = "ToolStripImportAED";
            this.ToolStripImportAED.Size = new System.Drawing.Size(173, 22);
            this.ToolStripImportAED.Text = "AED Data from a File";
            this.ToolStripImportAED.Click += new System.EventHandler(this.btnImportAED_Click);
            // 
            // FileMenuExportAED
            // 
            this.FileMenuExportAED.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripexportAED});
            this.FileMenuExportAED.Image = ((System.Drawing.Image)(resources.GetObject("FileMenuExportAED.Image")));
            this.FileMenuExportAED.Name = "FileMenuExportAED";
            this.FileMenuExportAED.Size = new System.Drawing.Size(271, 22);
            this.FileMenuExportAED.Text = "Export";
            // 
            // ToolStripexportAED
            // 
            this.ToolStripexportAED.Name = "ToolStripexportAED";
            this.ToolStripexportAED.Size = new System.Drawing.Size(227, 22);
            this.ToolStripexportAED.Text = "Selected AED Data to Single File";
            this.ToolStripexportAED.Click += new System.EventHandler(this.btnExportAED_Click);
            // 
            // updateAEDSoftwareToolStripMenuItem
            // 
            this.updateAEDSoftwareToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateAEDSoftwareToolStripMenuItem.Image")));
            this.updateAEDSoftwareToolStripMenuItem.Name = "updateAEDSoftwareToolStripMenuItem";
            this.updateAEDSoftwareToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.updateAEDSoftwareToolStripMenuItem.Text = "Update AED Software";
            this.updateAEDSoftwareToolStripMenuItem.Click += new System.EventHandler(this.btnUpdateSoftware_Click);
            // 
            // generateReportToolStripMenuItem
            // 
            this.generateReportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAEDReportToolStripMenuItem,
            this.printAEDReportToolStripMenuItem});
            this.generateReportToolStripMenuItem.Name = "generateReportToolStripMenuItem";
            this.generateReportToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.generateReportToolStripMenuItem.Text = "Generate Report";
            // 
            // saveAEDReportToolStripMenuItem
            // 
            this.saveAEDReportToolStripMenuItem.Name = "saveAEDReportToolStripMenuItem";
            this.saveAEDReportToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.saveAEDReportToolStripMenuItem.Text = "Save AED Report";
            this.saveAEDReportToolStripMenuItem.Click += new System.EventHandler(this.SaveAEDReport_Click);
            // 
            // printAEDReportToolStripMenuItem
            // 
            this.printAEDReportToolStripMenuItem.Name = "printAEDReportToolStripMenuItem";
            this.printAEDReportToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.printAEDReportToolStripMenuItem.Text = "Print AED Report";
            this.printAEDReportToolStripMenuItem.Click += new System.EventHandler(this.printAEDReport_Click);
            // 
            // prepareFlashForConfigurationUpgradeToolStripMenuItem
            // 
            this.prepareFlashForConfigurationUpgradeToolStripMenuItem.Name = "prepareFlashForConfigurationUpgradeToolStripMenuItem";
            this.prepareFlashForConfigurationUpgradeToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
            this.prepareFlashForConfigurationUpgradeToolStripMenuItem.Text = "Prepare Flash For Configuration Upgrade";
            this.prepareFlashForConfigurationUpgradeToolStripMenuItem.Click += new System.EventHandler(this.btnPrepareFlash_Config_Click);
            // 
            // mnSep1
            // 
            this.mnSep1.Name = "mnSep1";
            this.mnSep1.Size = new System.Drawing.Size(268, 6);
            // 
            // mnExit
            // 
            this.mnExit.Image = ((System.Drawing.Image)(resources.GetObject("mnExit.Image")));
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(271, 22);
            this.mnExit.Text = "&Exit";
            this.mnExit.Click += new System.EventHandler(this.mnExit_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.clearDBExitToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // clearDBExitToolStripMenuItem
            // 
            this.clearDBExitToolStripMenuItem.Name = "clearDBExitToolStripMenuItem";
            this.clearDBExitToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.clearDBExitToolStripMenuItem.Text = "Clear DB && Exit";
            this.clearDBExitToolStripMenuItem.Click += new System.EventHandler(this.clearDBExitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viiewHelpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // viiewHelpToolStripMenuItem
            // 
            this.viiewHelpToolStripMenuItem.Name = "viiewHelpToolStripMenuItem";
            this.viiewHelpToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.viiewHelpToolStripMenuItem.Text = "Viiew Help";
            this.viiewHelpToolStripMenuItem.Click += new System.EventHandler(this.viiewHelpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.toolStripSeparator1,
            this.tsbUndo,
            this.toolStripSeparator2,
            this.toolStripDropDownButton1,
            this.toolStripSeparator8,
            this.toolStripDropDownButton2,
            this.toolStripSeparator3,
            this.btnUpdateSoftware,
            this.toolStripSeparator5,
            this.btnPrintSaveReport,
            this.toolStripSeparator4,
            this.btnPrepareFlash_Config,
            this.toolStripSeparator7,
            this.btnGenerateConfigADX,
            this.toolStripSeparator6,
            this.btnExtractRawData,
            this.labelRescueReady,
            this.RescueReadyImage,
            this.toolFactoryProgram});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(388, 31);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(28, 28);
            this.tsbSave.Text = "Save Configuration";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(28, 28);
            this.tsbUndo.Text = "Undo All Changes";
            this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImportAED});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(37, 28);
            this.toolStripDropDownButton1.Text = "Import";
            // 
            // btnImportAED
            // 
            this.btnImportAED.Name = "btnImportAED";
            this.btnImportAED.Size = new System.Drawing.Size(175, 22);
            this.btnImportAED.Text = "AED Data From a File";
            this.btnImportAED.Click += new System.EventHandler(this.btnImportAED_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.BackColor = System.Drawing.SystemColors.ControlText;
            this.toolStripSeparator8.Margin = new System.Windows.Forms.Padding(3);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExportAED});
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(37, 28);
            this.toolStripDropDownButton2.Text = "Export";
            // 
            // btnExportAED
            // 
            this.btnExportAED.Name = "btnExportAED";
            this.btnExportAED.Size = new System.Drawing.Size(227, 22);
            this.btnExportAED.Text = "Selected AED Data to Single File";
            this.btnExportAED.Click += new System.EventHandler(this.btnExportAED_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.BackColor = System.Drawing.Color.Black;
            this.toolStripSeparator3.ForeColor = System.Drawing.Color.Black;
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUpdateSoftware
            // 
            this.btnUpdateSoftware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpdateSoftware.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateSoftware.Image")));
            this.btnUpdateSoftware.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdateSoftware.Name = "btnUpdateSoftware";
            this.btnUpdateSoftware.Size = new System.Drawing.Size(28, 28);
            this.btnUpdateSoftware.Text = "Update Software";
            this.btnUpdateSoftware.Click += new System.EventHandler(this.btnUpdateSoftware_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Margin = new System.Windows.Forms.Padding(3);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPrintSaveReport
            // 
            this.btnPrintSaveReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrintSaveReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveAEDReport,
            this.printAEDReport});
            this.btnPrintSaveReport.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintSaveReport.Image")));
            this.btnPrintSaveReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintSaveReport.Name = "btnPrintSaveReport";
            this.btnPrintSaveReport.Size = new System.Drawing.Size(37, 28);
            this.btnPrintSaveReport.Text = "toolStripDropDownButton3";
            // 
            // SaveAEDReport
            // 
            this.SaveAEDReport.Name = "SaveAEDReport";
            this.SaveAEDReport.Size = new System.Drawing.Size(157, 22);
            this.SaveAEDReport.Text = "Save AED Report";
            this.SaveAEDReport.Click += new System.EventHandler(this.SaveAEDReport_Click);
            // 
            // printAEDReport
            // 
            this.printAEDReport.Name = "printAEDReport";
            this.printAEDReport.Size = new System.Drawing.Size(157, 22);
            this.printAEDReport.Text = "Print AED Report";
            this.printAEDReport.Click += new System.EventHandler(this.printAEDReport_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // btnPrepareFlash_Config
            // 
            this.btnPrepareFlash_Config.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrepareFlash_Config.Image = ((System.Drawing.Image)(resources.GetObject("btnPrepareFlash_Config.Image")));
            this.btnPrepareFlash_Config.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrepareFlash_Config.Name = "btnPrepareFlash_Config";
            this.btnPrepareFlash_Config.Size = new System.Drawing.Size(28, 28);
            this.btnPrepareFlash_Config.Text = "Prepare Flash For Configuration Upgrade";
            this.btnPrepareFlash_Config.Click += new System.EventHandler(this.btnPrepareFlash_Config_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 31);
            // 
            // btnGenerateConfigADX
            // 
            this.btnGenerateConfigADX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGenerateConfigADX.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerateConfigADX.Image")));
            this.btnGenerateConfigADX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGenerateConfigADX.Name = "btnGenerateConfigADX";
            this.btnGenerateConfigADX.Size = new System.Drawing.Size(28, 28);
            this.btnGenerateConfigADX.Text = "Generate Config.ADX";
            this.btnGenerateConfigADX.Click += new System.EventHandler(this.btnGenerateConfigADX_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 31);
            // 
            // btnExtractRawData
            // 
            this.btnExtractRawData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExtractRawData.Image = global::AEDManager.Properties.Resources.aed_cartoon;
            this.btnExtractRawData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExtractRawData.Name = "btnExtractRawData";
            this.btnExtractRawData.Size = new System.Drawing.Size(28, 28);
            this.btnExtractRawData.Text = "Extract Raw data";
            this.btnExtractRawData.Click += new System.EventHandler(this.btnExtractRawData_Click);
            // 
            // labelRescueReady
            // 
            this.labelRescueReady.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelRescueReady.Name = "labelRescueReady";
            this.labelRescueReady.Size = new System.Drawing.Size(89, 28);
            this.labelRescueReady.Text = "RESCUE READY";
            this.labelRescueReady.Visible = false;
            // 
            // RescueReadyImage
            // 
            this.RescueReadyImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RescueReadyImage.Image = ((System.Drawing.Image)(resources.GetObject("RescueReadyImage.Image")));
            this.RescueReadyImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RescueReadyImage.Name = "RescueReadyImage";
            this.RescueReadyImage.Size = new System.Drawing.Size(28, 28);
            this.RescueReadyImage.Visible = false;
            // 
            // toolFactoryProgram
            // 
            this.toolFactoryProgram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFactoryProgram.Image = global::AEDManager.Properties.Resources.aed2_16;
            this.toolFactoryProgram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFactoryProgram.Name = "toolFactoryProgram";
            this.toolFactoryProgram.Size = new System.Drawing.Size(28, 28);
            this.toolFactoryProgram.Text = "Factory Programming";
            this.toolFactoryProgram.ToolTipText = "Factory Programming";
            this.toolFactoryProgram.Click += new System.EventHandler(this.toolFactoryProgram_Click);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1078, 738);
            this.Controls.Add(this.toolStripContainer1);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMain;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmMain";
            this.Opacity = 0D;
            this.Text = "AED Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tpSummary.ResumeLayout(false);
            this.tpSummary.PerformLayout();
            this.tpSelfTestHistory.ResumeLayout(false);
            this.tpSelfTestHistory.PerformLayout();
            this.tblLayPnlSelfTestHistory.ResumeLayout(false);
            this.tblLayPnlSelfTestHistory.PerformLayout();
            this.tpRescuetab.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.tpRescueCenter.ResumeLayout(false);
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpResWaveform.ResumeLayout(false);
            this.tpResIncident.ResumeLayout(false);
            this.toolStripRescueCenter.ResumeLayout(false);
            this.toolStripRescueCenter.PerformLayout();
            this.tpResSummary.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tpRescueConfig.ResumeLayout(false);
            this.tpRescueConfig.PerformLayout();
            this.tpUSBStick.ResumeLayout(false);
            this.tpUSBStick.PerformLayout();
            this.tpDebug.ResumeLayout(false);
            this.tpDebug.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.Temporary.ResumeLayout(false);
            this.panelAEDInfo.ResumeLayout(false);
            this.panelAEDInfo.PerformLayout();
            this.grpBoxBatterInfo.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.grpBoxAEDInfo.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.tpFactory.ResumeLayout(false);
            this.tpFactory.PerformLayout();
            this.grpBoxReset.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanelFactory.ResumeLayout(false);
            this.tableLayoutPanelFactory.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
