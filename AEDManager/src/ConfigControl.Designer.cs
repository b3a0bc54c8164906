namespace AEDManager
{
    partial class ConfigControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.tableLayoutPanel_GenSettings = new System.Windows.Forms.TableLayoutPanel();
            this.cbElectrodeTest = new AEDManager.UIConfigComboBoxControl();
            this.tbUserDefID = new AEDManager.UIConfigTextBoxControl();
            this.cbPromptLevel = new AEDManager.UIConfigComboBoxControl();
            this.cbDefaultLang = new AEDManager.UIConfigComboBoxControl();
            this.cbPromptVolume = new AEDManager.UIConfigComboBoxControl();
            this.lblGeneralSettings = new System.Windows.Forms.Label();
            this.cbAnalyzeRhythm = new AEDManager.UIConfigComboBoxControl();
            this.cbInitialPrompt = new AEDManager.UIConfigComboBoxControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_TimeSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelLPCTime = new System.Windows.Forms.Label();
            this.textBoxPCTime = new System.Windows.Forms.TextBox();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.textBoxAEDTimeLocal = new System.Windows.Forms.TextBox();
            this.cbTimeZone = new AEDManager.UIConfigComboBoxControl();
            this.labelLAEDTimeLocal = new System.Windows.Forms.Label();
            this.btnSyncDateTime = new System.Windows.Forms.Button();
            this.lblTimeSettings = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelAEDInfo = new System.Windows.Forms.Panel();
            this.label_batt_INFORMATION = new System.Windows.Forms.Label();
            this.label_aed_INFORMATION = new System.Windows.Forms.Label();
            this.grpBoxBatterInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.labelBatType = new System.Windows.Forms.Label();
            this.labelBatInstallDT = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.batteryIconAED = new AEDManager.BatteryIcon();
            this.label47 = new System.Windows.Forms.Label();
            this.grpBoxAEDInfo = new System.Windows.Forms.GroupBox();
            this.labelLangPackVer = new System.Windows.Forms.Label();
            this.labelAEDUserDef = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelAEDModel = new System.Windows.Forms.Label();
            this.labelAEDSerial = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelFirmwareVersion = new System.Windows.Forms.Label();
            this.labelNumRescues = new System.Windows.Forms.Label();
            this.labelAEDModelL = new System.Windows.Forms.Label();
            this.labelAEDSerialL = new System.Windows.Forms.Label();
            this.labelNumRescuesL = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblHardwareVersion = new System.Windows.Forms.Label();
            this.labelLangPackVerslb = new System.Windows.Forms.Label();
            this.labelLangPackVersion = new System.Windows.Forms.Label();
            this.labelAltLangVer = new System.Windows.Forms.Label();
            this.labelAltLangVersion = new System.Windows.Forms.Label();
            this.labelUserDefIDL = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlShockSettings = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.shockSettingControlPed = new AEDManager.ShockSettingControl();
            this.shockSettingControlAdult = new AEDManager.ShockSettingControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.cbSameEnergy = new AEDManager.UIConfigComboBoxControl();
            this.cbMaxShocks = new AEDManager.UIConfigComboBoxControl();
            this.pnlCPRSettings = new System.Windows.Forms.Panel();
            this.tbllayPanelCPRSettings = new System.Windows.Forms.TableLayoutPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.cprConfigControl_Adult = new AEDManager.CPRConfigControl();
            this.cprConfigControl_Pediatric = new AEDManager.CPRConfigControl();
            this.label32 = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlCADSettings = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.cbAdultMaxCompDepth = new AEDManager.UIConfigNumericUpDownControl();
            this.cbAdultMinCompDepth = new AEDManager.UIConfigNumericUpDownControl();
            this.panel11 = new System.Windows.Forms.Panel();
            this.cbAdultMaxCompRate = new AEDManager.UIConfigNumericUpDownControl();
            this.cbAdultMinCompRate = new AEDManager.UIConfigNumericUpDownControl();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.btnRestoreDefaults = new System.Windows.Forms.Button();
            this.btnPrepareFlash = new System.Windows.Forms.Button();
            this.tableLayoutPanel_GenSettings.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel_TimeSettings.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelAEDInfo.SuspendLayout();
            this.grpBoxBatterInfo.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.grpBoxAEDInfo.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlShockSettings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.pnlCPRSettings.SuspendLayout();
            this.tbllayPanelCPRSettings.SuspendLayout();
            this.panel16.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.pnlCADSettings.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.Location = new System.Drawing.Point(3, -4);
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.Location = new System.Drawing.Point(3, -4);
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.Location = new System.Drawing.Point(3, -4);
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.Location = new System.Drawing.Point(3, -4);
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.AutoScroll = true;
            this.ContentPanel.Size = new System.Drawing.Size(708, 545);
            // 
            // tableLayoutPanel_GenSettings
            // 
            this.tableLayoutPanel_GenSettings.AutoSize = true;
            this.tableLayoutPanel_GenSettings.ColumnCount = 1;
            this.tableLayoutPanel_GenSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_GenSettings.Controls.Add(this.cbElectrodeTest, 0, 7);
            this.tableLayoutPanel_GenSettings.Controls.Add(this.tbUserDefID, 0, 1);
            this.tableLayoutPanel_GenSettings.Controls.Add(this.cbPromptLevel, 0, 3);
            this.tableLayoutPanel_GenSettings.Controls.Add(this.cbDefaultLang, 0, 2);
            this.tableLayoutPanel_GenSettings.Controls.Add(this.cbPromptVolume, 0, 4);
            this.tableLayoutPanel_GenSettings.Controls.Add(this.lblGeneralSettings, 0, 0);
            this.tableLayoutPanel_GenSettings.Controls.Add(this.cbAnalyzeRhythm, 0, 5);
            this.tableLayoutPanel_GenSettings.Controls.Add(this.cbInitialPrompt, 0, 6);
            this.tableLayoutPanel_GenSettings.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_GenSettings.Name = "tableLayoutPanel_GenSettings";
            this.tableLayoutPanel_GenSettings.RowCount = 8;
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GenSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GenSettings.Size = new System.Drawing.Size(395, 258);
            this.tableLayoutPanel_GenSettings.TabIndex = 52;
            // 
            // cbElectrodeTest
            // 
            this.cbElectrodeTest.AutoSize = true;
            this.cbElectrodeTest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbElectrodeTest.ComboboxSelectedValue = " ";
            this.cbElectrodeTest.DisplayText = "Pads Test";
            this.cbElectrodeTest.Enabled = false;
            this.cbElectrodeTest.HelpText = "Test for the Electrode Pads";
            this.cbElectrodeTest.ListDataSource = null;
            this.cbElectrodeTest.Location = new System.Drawing.Point(0, 201);
            this.cbElectrodeTest.Margin = new System.Windows.Forms.Padding(0);
            this.cbElectrodeTest.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbElectrodeTest.Name = "cbElectrodeTest";
            this.cbElectrodeTest.Nullable = false;
            this.cbElectrodeTest.ReadOnly = false;
            this.cbElectrodeTest.ShowHelp = false;
            this.cbElectrodeTest.Size = new System.Drawing.Size(187, 27);
            this.cbElectrodeTest.TabIndex = 29;
            this.cbElectrodeTest.UnderlyingData = null;
            this.cbElectrodeTest.Visible = false;
            // 
            // tbUserDefID
            // 
            this.tbUserDefID.AutoSize = true;
            this.tbUserDefID.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tbUserDefID.DisplayText = "AED Identification";
            this.tbUserDefID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbUserDefID.HelpText = "User Defined Identifier";
            this.tbUserDefID.Location = new System.Drawing.Point(0, 35);
            this.tbUserDefID.Margin = new System.Windows.Forms.Padding(0);
            this.tbUserDefID.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.tbUserDefID.Name = "tbUserDefID";
            this.tbUserDefID.Nullable = false;
            this.tbUserDefID.ReadOnly = false;
            this.tbUserDefID.SetMaxLength = 16;
            this.tbUserDefID.ShowHelp = false;
            this.tbUserDefID.Size = new System.Drawing.Size(395, 31);
            this.tbUserDefID.TabIndex = 24;
            this.tbUserDefID.TextBoxValue = "";
            this.tbUserDefID.UnderlyingData = null;
            this.tbUserDefID.uiTxtBoxTextChanged += new System.EventHandler(this.cb_DataChanged);
            // 
            // cbPromptLevel
            // 
            this.cbPromptLevel.AutoSize = true;
            this.cbPromptLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbPromptLevel.ComboboxSelectedValue = " ";
            this.cbPromptLevel.DisplayText = "AED Prompting Level";
            this.cbPromptLevel.HelpText = "The overall Prompting Level for the AED";
            this.cbPromptLevel.ListDataSource = null;
            this.cbPromptLevel.Location = new System.Drawing.Point(0, 93);
            this.cbPromptLevel.Margin = new System.Windows.Forms.Padding(0);
            this.cbPromptLevel.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbPromptLevel.Name = "cbPromptLevel";
            this.cbPromptLevel.Nullable = false;
            this.cbPromptLevel.ReadOnly = false;
            this.cbPromptLevel.ShowHelp = false;
            this.cbPromptLevel.Size = new System.Drawing.Size(257, 27);
            this.cbPromptLevel.TabIndex = 23;
            this.cbPromptLevel.UnderlyingData = null;
            this.cbPromptLevel.DataChanged += new System.EventHandler(this.cbPromptLevel_DataChanged);
            // 
            // cbDefaultLang
            // 
            this.cbDefaultLang.AutoSize = true;
            this.cbDefaultLang.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbDefaultLang.ComboboxSelectedValue = " ";
            this.cbDefaultLang.DisplayText = "Primary Language";
            this.cbDefaultLang.HelpText = "Set the Primary Language for the AED";
            this.cbDefaultLang.ListDataSource = null;
            this.cbDefaultLang.Location = new System.Drawing.Point(0, 66);
            this.cbDefaultLang.Margin = new System.Windows.Forms.Padding(0);
            this.cbDefaultLang.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbDefaultLang.Name = "cbDefaultLang";
            this.cbDefaultLang.Nullable = false;
            this.cbDefaultLang.ReadOnly = false;
            this.cbDefaultLang.ShowHelp = false;
            this.cbDefaultLang.Size = new System.Drawing.Size(239, 27);
            this.cbDefaultLang.TabIndex = 23;
            this.cbDefaultLang.UnderlyingData = null;
            this.cbDefaultLang.DataChanged += new System.EventHandler(this.cb_DataChanged);
            // 
            // cbPromptVolume
            // 
            this.cbPromptVolume.AutoSize = true;
            this.cbPromptVolume.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbPromptVolume.ComboboxSelectedValue = " ";
            this.cbPromptVolume.DisplayText = "Volume Level";
            this.cbPromptVolume.HelpText = "To Set the Volume for the AED";
            this.cbPromptVolume.ListDataSource = null;
            this.cbPromptVolume.Location = new System.Drawing.Point(0, 120);
            this.cbPromptVolume.Margin = new System.Windows.Forms.Padding(0);
            this.cbPromptVolume.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbPromptVolume.Name = "cbPromptVolume";
            this.cbPromptVolume.Nullable = false;
            this.cbPromptVolume.ReadOnly = false;
            this.cbPromptVolume.ShowHelp = false;
            this.cbPromptVolume.Size = new System.Drawing.Size(208, 27);
            this.cbPromptVolume.TabIndex = 22;
            this.cbPromptVolume.UnderlyingData = null;
            this.cbPromptVolume.DataChanged += new System.EventHandler(this.cb_DataChanged);
            // 
            // lblGeneralSettings
            // 
            this.lblGeneralSettings.AutoSize = true;
            this.lblGeneralSettings.BackColor = System.Drawing.Color.Gainsboro;
            this.lblGeneralSettings.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneralSettings.Location = new System.Drawing.Point(3, 0);
            this.lblGeneralSettings.Name = "lblGeneralSettings";
            this.lblGeneralSettings.Size = new System.Drawing.Size(138, 16);
            this.lblGeneralSettings.TabIndex = 28;
            this.lblGeneralSettings.Text = "GENERAL SETTINGS";
            // 
            // cbAnalyzeRhythm
            // 
            this.cbAnalyzeRhythm.AutoSize = true;
            this.cbAnalyzeRhythm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbAnalyzeRhythm.ComboboxSelectedValue = " ";
            this.cbAnalyzeRhythm.DisplayText = "CPR First";
            this.cbAnalyzeRhythm.HelpText = "Determines whether to analize the rhythm first";
            this.cbAnalyzeRhythm.ListDataSource = null;
            this.cbAnalyzeRhythm.Location = new System.Drawing.Point(0, 147);
            this.cbAnalyzeRhythm.Margin = new System.Windows.Forms.Padding(0);
            this.cbAnalyzeRhythm.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbAnalyzeRhythm.Name = "cbAnalyzeRhythm";
            this.cbAnalyzeRhythm.Nullable = false;
            this.cbAnalyzeRhythm.ReadOnly = false;
            this.cbAnalyzeRhythm.ShowHelp = false;
            this.cbAnalyzeRhythm.Size = new System.Drawing.Size(184, 27);
            this.cbAnalyzeRhythm.TabIndex = 26;
            this.cbAnalyzeRhythm.UnderlyingData = null;
            this.cbAnalyzeRhythm.DataChanged += new System.EventHandler(this.cb_DataChanged);
            // 
            // cbInitialPrompt
            // 
            this.cbInitialPrompt.AutoSize = true;
            this.cbInitialPrompt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbInitialPrompt.ComboboxSelectedValue = " ";
            this.cbInitialPrompt.DisplayText = "Startup Prompt";
            this.cbInitialPrompt.HelpText = "Choose what the start up prompt should be";
            this.cbInitialPrompt.ListDataSource = null;
            this.cbInitialPrompt.Location = new System.Drawing.Point(0, 174);
            this.cbInitialPrompt.Margin = new System.Windows.Forms.Padding(0);
            this.cbInitialPrompt.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbInitialPrompt.Name = "cbInitialPrompt";
            this.cbInitialPrompt.Nullable = false;
            this.cbInitialPrompt.ReadOnly = false;
            this.cbInitialPrompt.ShowHelp = false;
            this.cbInitialPrompt.Size = new System.Drawing.Size(218, 27);
            this.cbInitialPrompt.TabIndex = 22;
            this.cbInitialPrompt.UnderlyingData = null;
            this.cbInitialPrompt.DataChanged += new System.EventHandler(this.cb_DataChanged);
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.tableLayoutPanel_GenSettings);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(2, 322);
            this.panel4.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(455, 306);
            this.panel4.TabIndex = 76;
            // 
            // tableLayoutPanel_TimeSettings
            // 
            this.tableLayoutPanel_TimeSettings.AutoSize = true;
            this.tableLayoutPanel_TimeSettings.ColumnCount = 1;
            this.tableLayoutPanel_TimeSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_TimeSettings.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel_TimeSettings.Controls.Add(this.btnSyncDateTime, 0, 2);
            this.tableLayoutPanel_TimeSettings.Controls.Add(this.lblTimeSettings, 0, 0);
            this.tableLayoutPanel_TimeSettings.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_TimeSettings.Name = "tableLayoutPanel_TimeSettings";
            this.tableLayoutPanel_TimeSettings.RowCount = 3;
            this.tableLayoutPanel_TimeSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_TimeSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_TimeSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_TimeSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_TimeSettings.Size = new System.Drawing.Size(395, 202);
            this.tableLayoutPanel_TimeSettings.TabIndex = 60;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.labelLPCTime, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.textBoxPCTime, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.lblTimeZone, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.textBoxAEDTimeLocal, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.cbTimeZone, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelLAEDTimeLocal, 0, 4);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 29);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(309, 117);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // labelLPCTime
            // 
            this.labelLPCTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelLPCTime.AutoSize = true;
            this.labelLPCTime.Location = new System.Drawing.Point(55, 94);
            this.labelLPCTime.Name = "labelLPCTime";
            this.labelLPCTime.Size = new System.Drawing.Size(105, 16);
            this.labelLPCTime.TabIndex = 0;
            this.labelLPCTime.Text = "PC Time (local)";
            this.labelLPCTime.Visible = false;
            // 
            // textBoxPCTime
            // 
            this.textBoxPCTime.Location = new System.Drawing.Point(166, 91);
            this.textBoxPCTime.Name = "textBoxPCTime";
            this.textBoxPCTime.ReadOnly = true;
            this.textBoxPCTime.Size = new System.Drawing.Size(140, 23);
            this.textBoxPCTime.TabIndex = 2;
            this.textBoxPCTime.Visible = false;
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.AutoSize = true;
            this.lblTimeZone.Location = new System.Drawing.Point(3, 0);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(157, 16);
            this.lblTimeZone.TabIndex = 66;
            this.lblTimeZone.Text = "Time Zone / UTC Offset";
            // 
            // textBoxAEDTimeLocal
            // 
            this.textBoxAEDTimeLocal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxAEDTimeLocal.Location = new System.Drawing.Point(166, 54);
            this.textBoxAEDTimeLocal.Name = "textBoxAEDTimeLocal";
            this.textBoxAEDTimeLocal.ReadOnly = true;
            this.textBoxAEDTimeLocal.Size = new System.Drawing.Size(140, 23);
            this.textBoxAEDTimeLocal.TabIndex = 2;
            // 
            // cbTimeZone
            // 
            this.cbTimeZone.AutoSize = true;
            this.cbTimeZone.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.SetColumnSpan(this.cbTimeZone, 2);
            this.cbTimeZone.ComboboxSelectedValue = " ";
            this.cbTimeZone.DisplayText = "";
            this.cbTimeZone.HelpText = "NA";
            this.cbTimeZone.ListDataSource = null;
            this.cbTimeZone.Location = new System.Drawing.Point(0, 16);
            this.cbTimeZone.Margin = new System.Windows.Forms.Padding(0);
            this.cbTimeZone.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbTimeZone.Name = "cbTimeZone";
            this.cbTimeZone.Nullable = false;
            this.cbTimeZone.ReadOnly = false;
            this.cbTimeZone.ShowHelp = false;
            this.cbTimeZone.Size = new System.Drawing.Size(115, 27);
            this.cbTimeZone.TabIndex = 65;
            this.cbTimeZone.UnderlyingData = null;
            // 
            // labelLAEDTimeLocal
            // 
            this.labelLAEDTimeLocal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelLAEDTimeLocal.AutoSize = true;
            this.labelLAEDTimeLocal.Location = new System.Drawing.Point(46, 57);
            this.labelLAEDTimeLocal.Name = "labelLAEDTimeLocal";
            this.labelLAEDTimeLocal.Size = new System.Drawing.Size(114, 16);
            this.labelLAEDTimeLocal.TabIndex = 0;
            this.labelLAEDTimeLocal.Text = "AED Time (local)";
            // 
            // btnSyncDateTime
            // 
            this.btnSyncDateTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSyncDateTime.Location = new System.Drawing.Point(69, 154);
            this.btnSyncDateTime.Name = "btnSyncDateTime";
            this.btnSyncDateTime.Size = new System.Drawing.Size(256, 42);
            this.btnSyncDateTime.TabIndex = 69;
            this.btnSyncDateTime.Text = "Sync Date/Time";
            this.btnSyncDateTime.UseVisualStyleBackColor = true;
            this.btnSyncDateTime.Click += new System.EventHandler(this.btnSyncDateTime_Click);
            // 
            // lblTimeSettings
            // 
            this.lblTimeSettings.AutoSize = true;
            this.lblTimeSettings.BackColor = System.Drawing.Color.Gainsboro;
            this.lblTimeSettings.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeSettings.Location = new System.Drawing.Point(3, 0);
            this.lblTimeSettings.Name = "lblTimeSettings";
            this.lblTimeSettings.Size = new System.Drawing.Size(108, 16);
            this.lblTimeSettings.TabIndex = 29;
            this.lblTimeSettings.Text = "TIME SETTINGS";
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.tableLayoutPanel_TimeSettings);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(2, 634);
            this.panel5.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(455, 230);
            this.panel5.TabIndex = 77;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.Controls.Add(this.panelAEDInfo, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.pnlShockSettings, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panel5, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.pnlCPRSettings, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanel6, 1, 2);
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1165, 867);
            this.tableLayoutPanelMain.TabIndex = 98;
            // 
            // panelAEDInfo
            // 
            this.panelAEDInfo.AutoSize = true;
            this.panelAEDInfo.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAEDInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAEDInfo.Controls.Add(this.label_batt_INFORMATION);
            this.panelAEDInfo.Controls.Add(this.label_aed_INFORMATION);
            this.panelAEDInfo.Controls.Add(this.grpBoxBatterInfo);
            this.panelAEDInfo.Controls.Add(this.grpBoxAEDInfo);
            this.panelAEDInfo.Controls.Add(this.label13);
            this.panelAEDInfo.Controls.Add(this.label2);
            this.panelAEDInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAEDInfo.Location = new System.Drawing.Point(2, 3);
            this.panelAEDInfo.Margin = new System.Windows.Forms.Padding(2, 3, 3, 4);
            this.panelAEDInfo.Name = "panelAEDInfo";
            this.panelAEDInfo.Size = new System.Drawing.Size(455, 312);
            this.panelAEDInfo.TabIndex = 100;
            // 
            // label_batt_INFORMATION
            // 
            this.label_batt_INFORMATION.AutoSize = true;
            this.label_batt_INFORMATION.BackColor = System.Drawing.Color.Transparent;
            this.label_batt_INFORMATION.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_batt_INFORMATION.Location = new System.Drawing.Point(4, 199);
            this.label_batt_INFORMATION.Name = "label_batt_INFORMATION";
            this.label_batt_INFORMATION.Size = new System.Drawing.Size(99, 16);
            this.label_batt_INFORMATION.TabIndex = 9;
            this.label_batt_INFORMATION.Text = "INFORMATION";
            // 
            // label_aed_INFORMATION
            // 
            this.label_aed_INFORMATION.AutoSize = true;
            this.label_aed_INFORMATION.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_aed_INFORMATION.Location = new System.Drawing.Point(6, 31);
            this.label_aed_INFORMATION.Name = "label_aed_INFORMATION";
            this.label_aed_INFORMATION.Size = new System.Drawing.Size(99, 16);
            this.label_aed_INFORMATION.TabIndex = 8;
            this.label_aed_INFORMATION.Text = "INFORMATION";
            // 
            // grpBoxBatterInfo
            // 
            this.grpBoxBatterInfo.Controls.Add(this.tableLayoutPanel8);
            this.grpBoxBatterInfo.Location = new System.Drawing.Point(147, 194);
            this.grpBoxBatterInfo.Name = "grpBoxBatterInfo";
            this.grpBoxBatterInfo.Size = new System.Drawing.Size(300, 113);
            this.grpBoxBatterInfo.TabIndex = 7;
            this.grpBoxBatterInfo.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 149F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.labelBatType, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelBatInstallDT, 2, 3);
            this.tableLayoutPanel8.Controls.Add(this.label46, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label1, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.batteryIconAED, 2, 2);
            this.tableLayoutPanel8.Controls.Add(this.label47, 1, 3);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 12);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 4;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(279, 98);
            this.tableLayoutPanel8.TabIndex = 2;
            // 
            // labelBatType
            // 
            this.labelBatType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelBatType.Location = new System.Drawing.Point(152, 0);
            this.labelBatType.Name = "labelBatType";
            this.labelBatType.Size = new System.Drawing.Size(118, 20);
            this.labelBatType.TabIndex = 0;
            // 
            // labelBatInstallDT
            // 
            this.labelBatInstallDT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelBatInstallDT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelBatInstallDT.Location = new System.Drawing.Point(152, 69);
            this.labelBatInstallDT.Name = "labelBatInstallDT";
            this.labelBatInstallDT.Size = new System.Drawing.Size(118, 20);
            this.labelBatInstallDT.TabIndex = 0;
            // 
            // label46
            // 
            this.label46.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label46.Location = new System.Drawing.Point(3, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(141, 20);
            this.label46.TabIndex = 0;
            this.label46.Text = "Battery Model Num";
            this.label46.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(48, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "Last Reported\r\nBattery Level";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // batteryIconAED
            // 
            this.batteryIconAED.AutoSize = true;
            this.batteryIconAED.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.batteryIconAED.BackColor = System.Drawing.Color.Transparent;
            this.batteryIconAED.BatteryPercentage = 0D;
            this.batteryIconAED.Location = new System.Drawing.Point(149, 26);
            this.batteryIconAED.Margin = new System.Windows.Forms.Padding(0);
            this.batteryIconAED.MaximumSize = new System.Drawing.Size(140, 34);
            this.batteryIconAED.MinimumSize = new System.Drawing.Size(90, 34);
            this.batteryIconAED.Name = "batteryIconAED";
            this.batteryIconAED.Size = new System.Drawing.Size(90, 34);
            this.batteryIconAED.TabIndex = 8;
            // 
            // label47
            // 
            this.label47.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label47.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label47.Location = new System.Drawing.Point(3, 69);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(141, 20);
            this.label47.TabIndex = 0;
            this.label47.Text = "Install Date";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBoxAEDInfo
            // 
            this.grpBoxAEDInfo.Controls.Add(this.labelLangPackVer);
            this.grpBoxAEDInfo.Controls.Add(this.labelAEDUserDef);
            this.grpBoxAEDInfo.Controls.Add(this.tableLayoutPanel3);
            this.grpBoxAEDInfo.Controls.Add(this.labelUserDefIDL);
            this.grpBoxAEDInfo.Location = new System.Drawing.Point(147, 0);
            this.grpBoxAEDInfo.Name = "grpBoxAEDInfo";
            this.grpBoxAEDInfo.Size = new System.Drawing.Size(303, 184);
            this.grpBoxAEDInfo.TabIndex = 6;
            this.grpBoxAEDInfo.TabStop = false;
            // 
            // labelLangPackVer
            // 
            this.labelLangPackVer.AutoSize = true;
            this.labelLangPackVer.Location = new System.Drawing.Point(146, 124);
            this.labelLangPackVer.Name = "labelLangPackVer";
            this.labelLangPackVer.Size = new System.Drawing.Size(0, 16);
            this.labelLangPackVer.TabIndex = 4;
            // 
            // labelAEDUserDef
            // 
            this.labelAEDUserDef.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDUserDef.Location = new System.Drawing.Point(154, 1);
            this.labelAEDUserDef.Name = "labelAEDUserDef";
            this.labelAEDUserDef.Size = new System.Drawing.Size(135, 20);
            this.labelAEDUserDef.TabIndex = 0;
            this.labelAEDUserDef.Visible = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableLayoutPanel3.Controls.Add(this.labelAEDModel, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelAEDSerial, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.labelNumRescues, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.labelAEDModelL, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelAEDSerialL, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelNumRescuesL, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.label11, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.lblHardwareVersion, 1, 6);
            this.tableLayoutPanel3.Controls.Add(this.labelLangPackVerslb, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.labelLangPackVersion, 1, 7);
            this.tableLayoutPanel3.Controls.Add(this.labelAltLangVer, 0, 8);
            this.tableLayoutPanel3.Controls.Add(this.labelAltLangVersion, 1, 8);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 9;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(297, 162);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // labelAEDModel
            // 
            this.labelAEDModel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDModel.Location = new System.Drawing.Point(174, 0);
            this.labelAEDModel.Name = "labelAEDModel";
            this.labelAEDModel.Size = new System.Drawing.Size(120, 20);
            this.labelAEDModel.TabIndex = 0;
            // 
            // labelAEDSerial
            // 
            this.labelAEDSerial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDSerial.Location = new System.Drawing.Point(174, 20);
            this.labelAEDSerial.Name = "labelAEDSerial";
            this.labelAEDSerial.Size = new System.Drawing.Size(120, 20);
            this.labelAEDSerial.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.labelFirmwareVersion);
            this.panel1.Location = new System.Drawing.Point(174, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 14);
            this.panel1.TabIndex = 3;
            // 
            // labelFirmwareVersion
            // 
            this.labelFirmwareVersion.Location = new System.Drawing.Point(3, -3);
            this.labelFirmwareVersion.Name = "labelFirmwareVersion";
            this.labelFirmwareVersion.Size = new System.Drawing.Size(117, 17);
            this.labelFirmwareVersion.TabIndex = 2;
            // 
            // labelNumRescues
            // 
            this.labelNumRescues.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNumRescues.Location = new System.Drawing.Point(174, 40);
            this.labelNumRescues.Name = "labelNumRescues";
            this.labelNumRescues.Size = new System.Drawing.Size(120, 20);
            this.labelNumRescues.TabIndex = 0;
            // 
            // labelAEDModelL
            // 
            this.labelAEDModelL.AutoSize = true;
            this.labelAEDModelL.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelAEDModelL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDModelL.Location = new System.Drawing.Point(90, 0);
            this.labelAEDModelL.Name = "labelAEDModelL";
            this.labelAEDModelL.Size = new System.Drawing.Size(78, 20);
            this.labelAEDModelL.TabIndex = 0;
            this.labelAEDModelL.Text = "AED Model";
            this.labelAEDModelL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelAEDSerialL
            // 
            this.labelAEDSerialL.AutoSize = true;
            this.labelAEDSerialL.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelAEDSerialL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAEDSerialL.Location = new System.Drawing.Point(92, 20);
            this.labelAEDSerialL.Name = "labelAEDSerialL";
            this.labelAEDSerialL.Size = new System.Drawing.Size(76, 20);
            this.labelAEDSerialL.TabIndex = 0;
            this.labelAEDSerialL.Text = "AED Serial";
            this.labelAEDSerialL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNumRescuesL
            // 
            this.labelNumRescuesL.AutoSize = true;
            this.labelNumRescuesL.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelNumRescuesL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNumRescuesL.Location = new System.Drawing.Point(33, 40);
            this.labelNumRescuesL.Name = "labelNumRescuesL";
            this.labelNumRescuesL.Size = new System.Drawing.Size(135, 20);
            this.labelNumRescuesL.TabIndex = 0;
            this.labelNumRescuesL.Text = "Number Of Rescues";
            this.labelNumRescuesL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Right;
            this.label11.Location = new System.Drawing.Point(53, 60);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(115, 20);
            this.label11.TabIndex = 2;
            this.label11.Text = "Software Version";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Right;
            this.label3.Location = new System.Drawing.Point(48, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Hardware Version";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHardwareVersion
            // 
            this.lblHardwareVersion.Location = new System.Drawing.Point(174, 80);
            this.lblHardwareVersion.Name = "lblHardwareVersion";
            this.lblHardwareVersion.Size = new System.Drawing.Size(120, 20);
            this.lblHardwareVersion.TabIndex = 5;
            // 
            // labelLangPackVerslb
            // 
            this.labelLangPackVerslb.AutoSize = true;
            this.labelLangPackVerslb.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelLangPackVerslb.Location = new System.Drawing.Point(14, 100);
            this.labelLangPackVerslb.Name = "labelLangPackVerslb";
            this.labelLangPackVerslb.Size = new System.Drawing.Size(154, 20);
            this.labelLangPackVerslb.TabIndex = 3;
            this.labelLangPackVerslb.Text = "Primary Language  Ver";
            this.labelLangPackVerslb.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelLangPackVersion
            // 
            this.labelLangPackVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelLangPackVersion.Location = new System.Drawing.Point(174, 100);
            this.labelLangPackVersion.Name = "labelLangPackVersion";
            this.labelLangPackVersion.Size = new System.Drawing.Size(118, 20);
            this.labelLangPackVersion.TabIndex = 6;
            // 
            // labelAltLangVer
            // 
            this.labelAltLangVer.AutoSize = true;
            this.labelAltLangVer.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelAltLangVer.Location = new System.Drawing.Point(9, 120);
            this.labelAltLangVer.Name = "labelAltLangVer";
            this.labelAltLangVer.Size = new System.Drawing.Size(159, 42);
            this.labelAltLangVer.TabIndex = 7;
            this.labelAltLangVer.Text = "Alternate Language Ver";
            this.labelAltLangVer.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelAltLangVersion
            // 
            this.labelAltLangVersion.Location = new System.Drawing.Point(174, 120);
            this.labelAltLangVersion.Name = "labelAltLangVersion";
            this.labelAltLangVersion.Size = new System.Drawing.Size(118, 20);
            this.labelAltLangVersion.TabIndex = 10;
            // 
            // labelUserDefIDL
            // 
            this.labelUserDefIDL.AutoSize = true;
            this.labelUserDefIDL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUserDefIDL.Location = new System.Drawing.Point(7, 1);
            this.labelUserDefIDL.Name = "labelUserDefIDL";
            this.labelUserDefIDL.Size = new System.Drawing.Size(119, 16);
            this.labelUserDefIDL.TabIndex = 0;
            this.labelUserDefIDL.Text = "AED Identification";
            this.labelUserDefIDL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelUserDefIDL.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 16);
            this.label13.TabIndex = 5;
            this.label13.Text = "AED";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 183);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "BATTERY";
            // 
            // pnlShockSettings
            // 
            this.pnlShockSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlShockSettings.Controls.Add(this.tableLayoutPanel1);
            this.pnlShockSettings.Location = new System.Drawing.Point(463, 3);
            this.pnlShockSettings.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pnlShockSettings.Name = "pnlShockSettings";
            this.pnlShockSettings.Size = new System.Drawing.Size(702, 308);
            this.pnlShockSettings.TabIndex = 92;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.69231F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.05747F));
            this.tableLayoutPanel1.Controls.Add(this.shockSettingControlPed, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.shockSettingControlAdult, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label20, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label21, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.label28, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label29, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbSameEnergy, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbMaxShocks, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(696, 250);
            this.tableLayoutPanel1.TabIndex = 91;
            // 
            // shockSettingControlPed
            // 
            this.shockSettingControlPed.AutoSize = true;
            this.shockSettingControlPed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.shockSettingControlPed.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shockSettingControlPed.Location = new System.Drawing.Point(454, 113);
            this.shockSettingControlPed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.shockSettingControlPed.Name = "shockSettingControlPed";
            this.shockSettingControlPed.NullStateEnabled = false;
            this.shockSettingControlPed.ReadOnly = false;
            this.tableLayoutPanel1.SetRowSpan(this.shockSettingControlPed, 3);
            this.shockSettingControlPed.Size = new System.Drawing.Size(131, 93);
            this.shockSettingControlPed.TabIndex = 6;
            this.shockSettingControlPed.UnderlyingData = null;
            this.shockSettingControlPed.DataChanged += new System.EventHandler(this.shockSettingControlPed_DataChanged);
            // 
            // shockSettingControlAdult
            // 
            this.shockSettingControlAdult.AutoSize = true;
            this.shockSettingControlAdult.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.shockSettingControlAdult.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shockSettingControlAdult.Location = new System.Drawing.Point(223, 113);
            this.shockSettingControlAdult.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.shockSettingControlAdult.Name = "shockSettingControlAdult";
            this.shockSettingControlAdult.NullStateEnabled = false;
            this.shockSettingControlAdult.ReadOnly = false;
            this.tableLayoutPanel1.SetRowSpan(this.shockSettingControlAdult, 3);
            this.shockSettingControlAdult.Size = new System.Drawing.Size(131, 93);
            this.shockSettingControlAdult.TabIndex = 5;
            this.shockSettingControlAdult.UnderlyingData = null;
            this.shockSettingControlAdult.DataChanged += new System.EventHandler(this.shockSettingControlAdult_DataChanged);
            // 
            // panel7
            // 
            this.panel7.AutoSize = true;
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.panel7, 3);
            this.panel7.Controls.Add(this.label7);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(3, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(690, 16);
            this.panel7.TabIndex = 90;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Gainsboro;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(123, 16);
            this.label7.TabIndex = 72;
            this.label7.Text = "SHOCK SETTINGS";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 181);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 16);
            this.label9.TabIndex = 81;
            this.label9.Text = "SVT Rate";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 16);
            this.label8.TabIndex = 78;
            this.label8.Text = "VF/VT Rate";
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 121);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(152, 16);
            this.label14.TabIndex = 75;
            this.label14.Text = "Shock Energy Protocol";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(223, 96);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(48, 13);
            this.label20.TabIndex = 73;
            this.label20.Text = "ADULT";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(454, 96);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(73, 13);
            this.label21.TabIndex = 74;
            this.label21.Text = "PEDIATRIC";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3, 49);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(116, 32);
            this.label28.TabIndex = 135;
            this.label28.Text = "Maximum Shocks\r\nPer Sequence";
            // 
            // label29
            // 
            this.label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(3, 27);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(203, 16);
            this.label29.TabIndex = 136;
            this.label29.Text = "Same Energy After Conversion";
            // 
            // cbSameEnergy
            // 
            this.cbSameEnergy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSameEnergy.AutoSize = true;
            this.cbSameEnergy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.cbSameEnergy, 2);
            this.cbSameEnergy.ComboboxSelectedValue = " ";
            this.cbSameEnergy.DisplayText = "";
            this.cbSameEnergy.HelpText = "NA";
            this.cbSameEnergy.ListDataSource = null;
            this.cbSameEnergy.Location = new System.Drawing.Point(220, 22);
            this.cbSameEnergy.Margin = new System.Windows.Forms.Padding(0);
            this.cbSameEnergy.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbSameEnergy.Name = "cbSameEnergy";
            this.cbSameEnergy.Nullable = false;
            this.cbSameEnergy.ReadOnly = false;
            this.cbSameEnergy.ShowHelp = false;
            this.cbSameEnergy.Size = new System.Drawing.Size(115, 27);
            this.cbSameEnergy.TabIndex = 52;
            this.cbSameEnergy.UnderlyingData = null;
            this.cbSameEnergy.DataChanged += new System.EventHandler(this.cb_DataChanged);
            // 
            // cbMaxShocks
            // 
            this.cbMaxShocks.AutoSize = true;
            this.cbMaxShocks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.cbMaxShocks, 2);
            this.cbMaxShocks.ComboboxSelectedValue = " ";
            this.cbMaxShocks.DisplayText = "";
            this.cbMaxShocks.HelpText = "NA";
            this.cbMaxShocks.ListDataSource = null;
            this.cbMaxShocks.Location = new System.Drawing.Point(220, 49);
            this.cbMaxShocks.Margin = new System.Windows.Forms.Padding(0);
            this.cbMaxShocks.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbMaxShocks.Name = "cbMaxShocks";
            this.cbMaxShocks.Nullable = false;
            this.cbMaxShocks.ReadOnly = false;
            this.cbMaxShocks.ShowHelp = true;
            this.cbMaxShocks.Size = new System.Drawing.Size(131, 27);
            this.cbMaxShocks.TabIndex = 137;
            this.cbMaxShocks.UnderlyingData = null;
            this.cbMaxShocks.DataChanged += new System.EventHandler(this.cb_DataChanged);
            // 
            // pnlCPRSettings
            // 
            this.pnlCPRSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCPRSettings.Controls.Add(this.tbllayPanelCPRSettings);
            this.pnlCPRSettings.Location = new System.Drawing.Point(463, 322);
            this.pnlCPRSettings.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pnlCPRSettings.Name = "pnlCPRSettings";
            this.pnlCPRSettings.Size = new System.Drawing.Size(702, 306);
            this.pnlCPRSettings.TabIndex = 95;
            // 
            // tbllayPanelCPRSettings
            // 
            this.tbllayPanelCPRSettings.ColumnCount = 3;
            this.tbllayPanelCPRSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.51181F));
            this.tbllayPanelCPRSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.42857F));
            this.tbllayPanelCPRSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.14286F));
            this.tbllayPanelCPRSettings.Controls.Add(this.label22, 0, 6);
            this.tbllayPanelCPRSettings.Controls.Add(this.label23, 0, 5);
            this.tbllayPanelCPRSettings.Controls.Add(this.label24, 0, 4);
            this.tbllayPanelCPRSettings.Controls.Add(this.panel16, 0, 0);
            this.tbllayPanelCPRSettings.Controls.Add(this.label27, 0, 8);
            this.tbllayPanelCPRSettings.Controls.Add(this.label33, 0, 7);
            this.tbllayPanelCPRSettings.Controls.Add(this.label34, 1, 1);
            this.tbllayPanelCPRSettings.Controls.Add(this.label35, 0, 3);
            this.tbllayPanelCPRSettings.Controls.Add(this.label36, 0, 2);
            this.tbllayPanelCPRSettings.Controls.Add(this.label37, 2, 1);
            this.tbllayPanelCPRSettings.Controls.Add(this.cprConfigControl_Adult, 1, 2);
            this.tbllayPanelCPRSettings.Controls.Add(this.cprConfigControl_Pediatric, 2, 2);
            this.tbllayPanelCPRSettings.Controls.Add(this.label32, 0, 9);
            this.tbllayPanelCPRSettings.Location = new System.Drawing.Point(0, 0);
            this.tbllayPanelCPRSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tbllayPanelCPRSettings.Name = "tbllayPanelCPRSettings";
            this.tbllayPanelCPRSettings.RowCount = 10;
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbllayPanelCPRSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbllayPanelCPRSettings.Size = new System.Drawing.Size(700, 304);
            this.tbllayPanelCPRSettings.TabIndex = 93;
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(3, 175);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(122, 16);
            this.label22.TabIndex = 112;
            this.label22.Text = "End session when";
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 140);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(146, 16);
            this.label23.TabIndex = 111;
            this.label23.Text = "CPR Metronome Rate";
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(3, 106);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(161, 16);
            this.label24.TabIndex = 110;
            this.label24.Text = "CPR Metronome Prompt";
            // 
            // panel16
            // 
            this.panel16.AutoSize = true;
            this.panel16.BackColor = System.Drawing.Color.Transparent;
            this.tbllayPanelCPRSettings.SetColumnSpan(this.panel16, 3);
            this.panel16.Controls.Add(this.label26);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel16.Location = new System.Drawing.Point(3, 3);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(694, 15);
            this.panel16.TabIndex = 91;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Gainsboro;
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(0, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(104, 16);
            this.label26.TabIndex = 104;
            this.label26.Text = "CPR SETTINGS";
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 240);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(108, 16);
            this.label27.TabIndex = 114;
            this.label27.Text = "Breaths Per Set";
            // 
            // label33
            // 
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(3, 208);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(103, 16);
            this.label33.TabIndex = 113;
            this.label33.Text = "Number of sets";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(216, 21);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(48, 13);
            this.label34.TabIndex = 132;
            this.label34.Text = "ADULT";
            // 
            // label35
            // 
            this.label35.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(3, 72);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(92, 16);
            this.label35.TabIndex = 106;
            this.label35.Text = "CPR Timeout";
            // 
            // label36
            // 
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(3, 41);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(94, 16);
            this.label36.TabIndex = 104;
            this.label36.Text = "Session Type";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(449, 21);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 13);
            this.label37.TabIndex = 133;
            this.label37.Text = "PEDIATRIC";
            // 
            // cprConfigControl_Adult
            // 
            this.cprConfigControl_Adult.AutoSize = true;
            this.cprConfigControl_Adult.ConfigData = null;
            this.cprConfigControl_Adult.Location = new System.Drawing.Point(213, 34);
            this.cprConfigControl_Adult.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.cprConfigControl_Adult.Name = "cprConfigControl_Adult";
            this.cprConfigControl_Adult.Nullable = false;
            this.cprConfigControl_Adult.ReadOnly = false;
            this.tbllayPanelCPRSettings.SetRowSpan(this.cprConfigControl_Adult, 8);
            this.cprConfigControl_Adult.Size = new System.Drawing.Size(218, 270);
            this.cprConfigControl_Adult.TabIndex = 70;
            this.cprConfigControl_Adult.DataChanged += new System.EventHandler(this.cprConfigControl_Adult_DataChanged);
            // 
            // cprConfigControl_Pediatric
            // 
            this.cprConfigControl_Pediatric.AutoSize = true;
            this.cprConfigControl_Pediatric.ConfigData = null;
            this.cprConfigControl_Pediatric.Location = new System.Drawing.Point(447, 34);
            this.cprConfigControl_Pediatric.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.cprConfigControl_Pediatric.Name = "cprConfigControl_Pediatric";
            this.cprConfigControl_Pediatric.Nullable = false;
            this.cprConfigControl_Pediatric.ReadOnly = false;
            this.tbllayPanelCPRSettings.SetRowSpan(this.cprConfigControl_Pediatric, 8);
            this.cprConfigControl_Pediatric.Size = new System.Drawing.Size(218, 270);
            this.cprConfigControl_Pediatric.TabIndex = 100;
            this.cprConfigControl_Pediatric.DataChanged += new System.EventHandler(this.cprConfigControl_Pediatric_DataChanged);
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(3, 276);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(149, 16);
            this.label32.TabIndex = 115;
            this.label32.Text = "Compressions Per Set";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.pnlCADSettings, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(463, 634);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(702, 230);
            this.tableLayoutPanel6.TabIndex = 101;
            // 
            // pnlCADSettings
            // 
            this.pnlCADSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCADSettings.Controls.Add(this.tableLayoutPanel4);
            this.pnlCADSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlCADSettings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCADSettings.Name = "pnlCADSettings";
            this.pnlCADSettings.Size = new System.Drawing.Size(702, 192);
            this.pnlCADSettings.TabIndex = 96;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.56F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.48F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.78879F));
            this.tableLayoutPanel4.Controls.Add(this.panel12, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel9, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel11, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.panel10, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.label18, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label17, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.label15, 1, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(700, 190);
            this.tableLayoutPanel4.TabIndex = 94;
            // 
            // panel12
            // 
            this.panel12.AutoSize = true;
            this.panel12.Location = new System.Drawing.Point(500, 106);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(0, 0);
            this.panel12.TabIndex = 101;
            // 
            // panel9
            // 
            this.panel9.AutoSize = true;
            this.panel9.Controls.Add(this.cbAdultMaxCompDepth);
            this.panel9.Controls.Add(this.cbAdultMinCompDepth);
            this.panel9.Location = new System.Drawing.Point(245, 106);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(123, 65);
            this.panel9.TabIndex = 90;
            // 
            // cbAdultMaxCompDepth
            // 
            this.cbAdultMaxCompDepth.AutoSize = true;
            this.cbAdultMaxCompDepth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbAdultMaxCompDepth.DisplayText = "Maximum";
            this.cbAdultMaxCompDepth.HelpText = "NA";
            this.cbAdultMaxCompDepth.Location = new System.Drawing.Point(3, 36);
            this.cbAdultMaxCompDepth.Margin = new System.Windows.Forms.Padding(0);
            this.cbAdultMaxCompDepth.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbAdultMaxCompDepth.Name = "cbAdultMaxCompDepth";
            this.cbAdultMaxCompDepth.Nullable = false;
            this.cbAdultMaxCompDepth.NumericUpDownValue = 0;
            this.cbAdultMaxCompDepth.ReadOnly = false;
            this.cbAdultMaxCompDepth.ScaleFactor = 2540;
            this.cbAdultMaxCompDepth.ShowHelp = false;
            this.cbAdultMaxCompDepth.Size = new System.Drawing.Size(119, 29);
            this.cbAdultMaxCompDepth.TabIndex = 4;
            this.cbAdultMaxCompDepth.UnderlyingData = null;
            this.cbAdultMaxCompDepth.Mousedown += new System.EventHandler(this.cbAdultMaxCompDepth_DataChanged);
            this.cbAdultMaxCompDepth.Keydown += new System.EventHandler(this.cbAdultMaxCompDepth_DataChanged);
            // 
            // cbAdultMinCompDepth
            // 
            this.cbAdultMinCompDepth.AutoSize = true;
            this.cbAdultMinCompDepth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbAdultMinCompDepth.DisplayText = "Minimum ";
            this.cbAdultMinCompDepth.HelpText = "NA";
            this.cbAdultMinCompDepth.Location = new System.Drawing.Point(3, 2);
            this.cbAdultMinCompDepth.Margin = new System.Windows.Forms.Padding(0);
            this.cbAdultMinCompDepth.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbAdultMinCompDepth.Name = "cbAdultMinCompDepth";
            this.cbAdultMinCompDepth.Nullable = false;
            this.cbAdultMinCompDepth.NumericUpDownValue = 0;
            this.cbAdultMinCompDepth.ReadOnly = false;
            this.cbAdultMinCompDepth.ScaleFactor = 2540;
            this.cbAdultMinCompDepth.ShowHelp = false;
            this.cbAdultMinCompDepth.Size = new System.Drawing.Size(120, 29);
            this.cbAdultMinCompDepth.TabIndex = 3;
            this.cbAdultMinCompDepth.UnderlyingData = null;
            this.cbAdultMinCompDepth.Mousedown += new System.EventHandler(this.cbAdultMinCompDepth_DataChanged);
            this.cbAdultMinCompDepth.Keydown += new System.EventHandler(this.cbAdultMinCompDepth_DataChanged);
            // 
            // panel11
            // 
            this.panel11.AutoSize = true;
            this.panel11.Controls.Add(this.cbAdultMaxCompRate);
            this.panel11.Controls.Add(this.cbAdultMinCompRate);
            this.panel11.Location = new System.Drawing.Point(245, 40);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(123, 60);
            this.panel11.TabIndex = 100;
            // 
            // cbAdultMaxCompRate
            // 
            this.cbAdultMaxCompRate.AutoSize = true;
            this.cbAdultMaxCompRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbAdultMaxCompRate.DisplayText = "Maximum";
            this.cbAdultMaxCompRate.HelpText = "NA";
            this.cbAdultMaxCompRate.Location = new System.Drawing.Point(3, 31);
            this.cbAdultMaxCompRate.Margin = new System.Windows.Forms.Padding(0);
            this.cbAdultMaxCompRate.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbAdultMaxCompRate.Name = "cbAdultMaxCompRate";
            this.cbAdultMaxCompRate.Nullable = false;
            this.cbAdultMaxCompRate.NumericUpDownValue = 0;
            this.cbAdultMaxCompRate.ReadOnly = false;
            this.cbAdultMaxCompRate.ScaleFactor = 1;
            this.cbAdultMaxCompRate.ShowHelp = false;
            this.cbAdultMaxCompRate.Size = new System.Drawing.Size(119, 29);
            this.cbAdultMaxCompRate.TabIndex = 2;
            this.cbAdultMaxCompRate.UnderlyingData = null;
            this.cbAdultMaxCompRate.Mousedown += new System.EventHandler(this.cbAdultMaxCompRate_DataChanged);
            this.cbAdultMaxCompRate.Keydown += new System.EventHandler(this.cbAdultMaxCompRate_DataChanged);
            this.cbAdultMaxCompRate.Leave += new System.EventHandler(this.cbAdultMaxCompRate_DataChanged);
            // 
            // cbAdultMinCompRate
            // 
            this.cbAdultMinCompRate.AutoSize = true;
            this.cbAdultMinCompRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbAdultMinCompRate.DisplayText = "Minimum ";
            this.cbAdultMinCompRate.HelpText = "NA";
            this.cbAdultMinCompRate.Location = new System.Drawing.Point(3, 0);
            this.cbAdultMinCompRate.Margin = new System.Windows.Forms.Padding(0);
            this.cbAdultMinCompRate.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbAdultMinCompRate.Name = "cbAdultMinCompRate";
            this.cbAdultMinCompRate.Nullable = false;
            this.cbAdultMinCompRate.NumericUpDownValue = 0;
            this.cbAdultMinCompRate.ReadOnly = false;
            this.cbAdultMinCompRate.ScaleFactor = 1;
            this.cbAdultMinCompRate.ShowHelp = false;
            this.cbAdultMinCompRate.Size = new System.Drawing.Size(120, 29);
            this.cbAdultMinCompRate.TabIndex = 1;
            this.cbAdultMinCompRate.UnderlyingData = null;
            this.cbAdultMinCompRate.Mousedown += new System.EventHandler(this.cbAdultMinCompRate_DataChanged);
            this.cbAdultMinCompRate.Keydown += new System.EventHandler(this.cbAdultMinCompRate_DataChanged);
            this.cbAdultMinCompRate.Leave += new System.EventHandler(this.cbAdultMinCompRate_DataChanged);
            // 
            // panel10
            // 
            this.panel10.AutoSize = true;
            this.panel10.Location = new System.Drawing.Point(500, 40);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(0, 0);
            this.panel10.TabIndex = 98;
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 138);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(173, 16);
            this.label18.TabIndex = 99;
            this.label18.Text = "Compression Depth (inch)";
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.panel3, 3);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(694, 16);
            this.panel3.TabIndex = 139;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Gainsboro;
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 16);
            this.label6.TabIndex = 43;
            this.label6.Text = "CAD SETTINGS";
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 54);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(159, 32);
            this.label17.TabIndex = 131;
            this.label17.Text = "Compression Rate\r\n(compressions / minute)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(245, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(51, 15);
            this.label15.TabIndex = 95;
            this.label15.Text = "ADULT";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.ColumnCount = 6;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.btnSaveConfig, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnRestoreDefaults, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnPrepareFlash, 5, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(131, 195);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(439, 34);
            this.tableLayoutPanel7.TabIndex = 99;
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaveConfig.AutoSize = true;
            this.btnSaveConfig.Enabled = false;
            this.btnSaveConfig.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveConfig.Location = new System.Drawing.Point(3, 3);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(155, 28);
            this.btnSaveConfig.TabIndex = 91;
            this.btnSaveConfig.Text = "Save Configuration";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRestoreDefaults.AutoSize = true;
            this.btnRestoreDefaults.Enabled = false;
            this.btnRestoreDefaults.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestoreDefaults.Location = new System.Drawing.Point(174, 3);
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Size = new System.Drawing.Size(138, 28);
            this.btnRestoreDefaults.TabIndex = 92;
            this.btnRestoreDefaults.Text = "Restore Defaults";
            this.btnRestoreDefaults.UseVisualStyleBackColor = true;
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // btnPrepareFlash
            // 
            this.btnPrepareFlash.AutoSize = true;
            this.btnPrepareFlash.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrepareFlash.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnPrepareFlash.Location = new System.Drawing.Point(318, 3);
            this.btnPrepareFlash.Name = "btnPrepareFlash";
            this.btnPrepareFlash.Size = new System.Drawing.Size(118, 28);
            this.btnPrepareFlash.TabIndex = 93;
            this.btnPrepareFlash.Text = "Prepare Flash";
            this.btnPrepareFlash.UseVisualStyleBackColor = true;
            this.btnPrepareFlash.Visible = false;
            this.btnPrepareFlash.Click += new System.EventHandler(this.btnPrepareFlash_Click);
            // 
            // ConfigControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConfigControl";
            this.Size = new System.Drawing.Size(1170, 872);
            this.tableLayoutPanel_GenSettings.ResumeLayout(false);
            this.tableLayoutPanel_GenSettings.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tableLayoutPanel_TimeSettings.ResumeLayout(false);
            this.tableLayoutPanel_TimeSettings.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.panelAEDInfo.ResumeLayout(false);
            this.panelAEDInfo.PerformLayout();
            this.grpBoxBatterInfo.ResumeLayout(false);
            this.grpBoxBatterInfo.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.grpBoxAEDInfo.ResumeLayout(false);
            this.grpBoxAEDInfo.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlShockSettings.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.pnlCPRSettings.ResumeLayout(false);
            this.tbllayPanelCPRSettings.ResumeLayout(false);
            this.tbllayPanelCPRSettings.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.pnlCADSettings.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_GenSettings;
        private UIConfigTextBoxControl tbUserDefID;
        private UIConfigComboBoxControl cbInitialPrompt;
        private UIConfigComboBoxControl cbDefaultLang;
        private UIConfigComboBoxControl cbAnalyzeRhythm;
        private UIConfigComboBoxControl cbPromptVolume;
        private System.Windows.Forms.Label lblGeneralSettings;
        private UIConfigNumericUpDownControl cbAdultMinCompRate;
        private UIConfigNumericUpDownControl cbAdultMaxCompRate;
        private UIConfigNumericUpDownControl cbAdultMinCompDepth;
        private UIConfigNumericUpDownControl cbAdultMaxCompDepth;
        private System.Windows.Forms.Panel panel4;
        private ShockSettingControl shockSettingControlPed;
        private UIConfigComboBoxControl cbPromptLevel;
        private ShockSettingControl shockSettingControlAdult;
        private UIConfigComboBoxControl cbSameEnergy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_TimeSettings;
        private System.Windows.Forms.Label lblTimeSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label labelLPCTime;
        private System.Windows.Forms.TextBox textBoxPCTime;
        private System.Windows.Forms.Label labelLAEDTimeLocal;
        private System.Windows.Forms.TextBox textBoxAEDTimeLocal;
        private UIConfigComboBoxControl cbTimeZone;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Panel pnlCADSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel pnlShockSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel pnlCPRSettings;
        private System.Windows.Forms.TableLayoutPanel tbllayPanelCPRSettings;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private CPRConfigControl cprConfigControl_Pediatric;
        private CPRConfigControl cprConfigControl_Adult;
        private System.Windows.Forms.Label lblTimeZone;
        private System.Windows.Forms.Panel panelAEDInfo;
        private System.Windows.Forms.GroupBox grpBoxBatterInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Label labelBatType;
        private System.Windows.Forms.Label labelBatInstallDT;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox grpBoxAEDInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label labelAEDUserDef;
        private System.Windows.Forms.Label labelAEDModel;
        private System.Windows.Forms.Label labelAEDSerial;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelFirmwareVersion;
        private System.Windows.Forms.Label labelNumRescues;
        private System.Windows.Forms.Label labelUserDefIDL;
        private System.Windows.Forms.Label labelAEDModelL;
        private System.Windows.Forms.Label labelAEDSerialL;
        private System.Windows.Forms.Label labelNumRescuesL;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label2;
        private BatteryIcon batteryIconAED;
        private System.Windows.Forms.Button btnRestoreDefaults;
        private System.Windows.Forms.Button btnSaveConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private UIConfigComboBoxControl cbMaxShocks;
        private System.Windows.Forms.Button btnSyncDateTime;
        private UIConfigComboBoxControl cbElectrodeTest;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblHardwareVersion;
        private System.Windows.Forms.Button btnPrepareFlash;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label_aed_INFORMATION;
        private System.Windows.Forms.Label label_batt_INFORMATION;
        private System.Windows.Forms.Label labelLangPackVer;
        private System.Windows.Forms.Label labelLangPackVerslb;
        private System.Windows.Forms.Label labelLangPackVersion;
        private System.Windows.Forms.Label labelAltLangVer;
        private System.Windows.Forms.Label labelAltLangVersion;
    }
}
