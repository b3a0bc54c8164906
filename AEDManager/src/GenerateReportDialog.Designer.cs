namespace AEDManager
{
    partial class GenerateReportDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateReportDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.cbBoxIncludePatientInfo = new System.Windows.Forms.CheckBox();
            this.lblRescueReport = new System.Windows.Forms.Label();
            this.lblScaling = new System.Windows.Forms.Label();
            this.checkBoxAEDEventLog = new System.Windows.Forms.CheckBox();
            this.checkBoxAEDConfig = new System.Windows.Forms.CheckBox();
            this.checkBoxAEDSum = new System.Windows.Forms.CheckBox();
            this.checkBoxAEDReport = new System.Windows.Forms.CheckBox();
            this.labelRescue = new System.Windows.Forms.Label();
            this.labelLRescue = new System.Windows.Forms.Label();
            this.labelAED = new System.Windows.Forms.Label();
            this.labelLAED = new System.Windows.Forms.Label();
            this.labelLFor = new System.Windows.Forms.Label();
            this.checkBoxIncludeUserEvents = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeEvents = new System.Windows.Forms.CheckBox();
            this.checkBoxSubGrids = new System.Windows.Forms.CheckBox();
            this.comboBoxSec = new System.Windows.Forms.ComboBox();
            this.comboBoxMv = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelmmMv = new System.Windows.Forms.Label();
            this.checkBoxWFPuck = new System.Windows.Forms.CheckBox();
            this.checkBoxResIncident = new System.Windows.Forms.CheckBox();
            this.checkBoxWaveform = new System.Windows.Forms.CheckBox();
            this.checkBoxRescueEvents = new System.Windows.Forms.CheckBox();
            this.checkBoxResSum = new System.Windows.Forms.CheckBox();
            this.checkBoxRescueReport = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelBot = new System.Windows.Forms.TableLayoutPanel();
            this.pdfDocument1 = new Obretec.PDFOne.PDFDocument();
            this.comboBoxG = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.tableLayoutPanelBot.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(468, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(74, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(288, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(74, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Create PDF";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(368, 3);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(74, 23);
            this.buttonPrint.TabIndex = 1;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.comboBoxG);
            this.splitContainerMain.Panel1.Controls.Add(this.label2);
            this.splitContainerMain.Panel1.Controls.Add(this.cbBoxIncludePatientInfo);
            this.splitContainerMain.Panel1.Controls.Add(this.lblRescueReport);
            this.splitContainerMain.Panel1.Controls.Add(this.lblScaling);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxAEDEventLog);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxAEDConfig);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxAEDSum);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxAEDReport);
            this.splitContainerMain.Panel1.Controls.Add(this.labelRescue);
            this.splitContainerMain.Panel1.Controls.Add(this.labelLRescue);
            this.splitContainerMain.Panel1.Controls.Add(this.labelAED);
            this.splitContainerMain.Panel1.Controls.Add(this.labelLAED);
            this.splitContainerMain.Panel1.Controls.Add(this.labelLFor);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxIncludeUserEvents);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxIncludeEvents);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxSubGrids);
            this.splitContainerMain.Panel1.Controls.Add(this.comboBoxSec);
            this.splitContainerMain.Panel1.Controls.Add(this.comboBoxMv);
            this.splitContainerMain.Panel1.Controls.Add(this.label1);
            this.splitContainerMain.Panel1.Controls.Add(this.labelmmMv);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxWFPuck);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxResIncident);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxWaveform);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxRescueEvents);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxResSum);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxRescueReport);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.tableLayoutPanelBot);
            this.splitContainerMain.Size = new System.Drawing.Size(545, 407);
            this.splitContainerMain.SplitterDistance = 370;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 2;
            // 
            // cbBoxIncludePatientInfo
            // 
            this.cbBoxIncludePatientInfo.AutoSize = true;
            this.cbBoxIncludePatientInfo.Location = new System.Drawing.Point(51, 65);
            this.cbBoxIncludePatientInfo.Name = "cbBoxIncludePatientInfo";
            this.cbBoxIncludePatientInfo.Size = new System.Drawing.Size(165, 17);
            this.cbBoxIncludePatientInfo.TabIndex = 25;
            this.cbBoxIncludePatientInfo.Text = "Patient Identifying Information";
            this.cbBoxIncludePatientInfo.UseVisualStyleBackColor = true;
            // 
            // lblRescueReport
            // 
            this.lblRescueReport.AutoSize = true;
            this.lblRescueReport.Location = new System.Drawing.Point(33, 45);
            this.lblRescueReport.Name = "lblRescueReport";
            this.lblRescueReport.Size = new System.Drawing.Size(79, 13);
            this.lblRescueReport.TabIndex = 24;
            this.lblRescueReport.Text = "Rescue Report";
            // 
            // lblScaling
            // 
            this.lblScaling.AutoSize = true;
            this.lblScaling.Location = new System.Drawing.Point(70, 233);
            this.lblScaling.Name = "lblScaling";
            this.lblScaling.Size = new System.Drawing.Size(74, 13);
            this.lblScaling.TabIndex = 23;
            this.lblScaling.Text = "Graph Scaling";
            // 
            // checkBoxAEDEventLog
            // 
            this.checkBoxAEDEventLog.AutoSize = true;
            this.checkBoxAEDEventLog.Location = new System.Drawing.Point(326, 159);
            this.checkBoxAEDEventLog.Name = "checkBoxAEDEventLog";
            this.checkBoxAEDEventLog.Size = new System.Drawing.Size(75, 17);
            this.checkBoxAEDEventLog.TabIndex = 20;
            this.checkBoxAEDEventLog.Text = "Event Log";
            this.checkBoxAEDEventLog.UseVisualStyleBackColor = true;
            this.checkBoxAEDEventLog.Visible = false;
            // 
            // checkBoxAEDConfig
            // 
            this.checkBoxAEDConfig.AutoSize = true;
            this.checkBoxAEDConfig.Location = new System.Drawing.Point(326, 136);
            this.checkBoxAEDConfig.Name = "checkBoxAEDConfig";
            this.checkBoxAEDConfig.Size = new System.Drawing.Size(88, 17);
            this.checkBoxAEDConfig.TabIndex = 21;
            this.checkBoxAEDConfig.Text = "Configuration";
            this.checkBoxAEDConfig.UseVisualStyleBackColor = true;
            this.checkBoxAEDConfig.Visible = false;
            // 
            // checkBoxAEDSum
            // 
            this.checkBoxAEDSum.AutoSize = true;
            this.checkBoxAEDSum.Location = new System.Drawing.Point(326, 113);
            this.checkBoxAEDSum.Name = "checkBoxAEDSum";
            this.checkBoxAEDSum.Size = new System.Drawing.Size(69, 17);
            this.checkBoxAEDSum.TabIndex = 22;
            this.checkBoxAEDSum.Text = "Summary";
            this.checkBoxAEDSum.UseVisualStyleBackColor = true;
            this.checkBoxAEDSum.Visible = false;
            // 
            // checkBoxAEDReport
            // 
            this.checkBoxAEDReport.AutoSize = true;
            this.checkBoxAEDReport.Location = new System.Drawing.Point(308, 90);
            this.checkBoxAEDReport.Name = "checkBoxAEDReport";
            this.checkBoxAEDReport.Size = new System.Drawing.Size(83, 17);
            this.checkBoxAEDReport.TabIndex = 19;
            this.checkBoxAEDReport.Text = "AED Report";
            this.checkBoxAEDReport.UseVisualStyleBackColor = true;
            this.checkBoxAEDReport.Visible = false;
            // 
            // labelRescue
            // 
            this.labelRescue.AutoSize = true;
            this.labelRescue.Location = new System.Drawing.Point(83, 16);
            this.labelRescue.MinimumSize = new System.Drawing.Size(40, 0);
            this.labelRescue.Name = "labelRescue";
            this.labelRescue.Size = new System.Drawing.Size(40, 13);
            this.labelRescue.TabIndex = 18;
            // 
            // labelLRescue
            // 
            this.labelLRescue.AutoSize = true;
            this.labelLRescue.Location = new System.Drawing.Point(24, 16);
            this.labelLRescue.Name = "labelLRescue";
            this.labelLRescue.Size = new System.Drawing.Size(44, 13);
            this.labelLRescue.TabIndex = 17;
            this.labelLRescue.Text = "Rescue";
            // 
            // labelAED
            // 
            this.labelAED.AutoSize = true;
            this.labelAED.Location = new System.Drawing.Point(358, 45);
            this.labelAED.MinimumSize = new System.Drawing.Size(40, 0);
            this.labelAED.Name = "labelAED";
            this.labelAED.Size = new System.Drawing.Size(40, 13);
            this.labelAED.TabIndex = 16;
            this.labelAED.Visible = false;
            // 
            // labelLAED
            // 
            this.labelLAED.AutoSize = true;
            this.labelLAED.Location = new System.Drawing.Point(323, 45);
            this.labelLAED.Name = "labelLAED";
            this.labelLAED.Size = new System.Drawing.Size(29, 13);
            this.labelLAED.TabIndex = 15;
            this.labelLAED.Text = "AED";
            this.labelLAED.Visible = false;
            // 
            // labelLFor
            // 
            this.labelLFor.AutoSize = true;
            this.labelLFor.Location = new System.Drawing.Point(308, 28);
            this.labelLFor.Name = "labelLFor";
            this.labelLFor.Size = new System.Drawing.Size(22, 13);
            this.labelLFor.TabIndex = 14;
            this.labelLFor.Text = "For";
            this.labelLFor.Visible = false;
            // 
            // checkBoxIncludeUserEvents
            // 
            this.checkBoxIncludeUserEvents.AutoSize = true;
            this.checkBoxIncludeUserEvents.Location = new System.Drawing.Point(70, 200);
            this.checkBoxIncludeUserEvents.Name = "checkBoxIncludeUserEvents";
            this.checkBoxIncludeUserEvents.Size = new System.Drawing.Size(171, 17);
            this.checkBoxIncludeUserEvents.TabIndex = 12;
            this.checkBoxIncludeUserEvents.Text = "Show User Added Annotations";
            this.checkBoxIncludeUserEvents.UseVisualStyleBackColor = true;
            this.checkBoxIncludeUserEvents.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxIncludeEvents
            // 
            this.checkBoxIncludeEvents.AutoSize = true;
            this.checkBoxIncludeEvents.Location = new System.Drawing.Point(70, 177);
            this.checkBoxIncludeEvents.Name = "checkBoxIncludeEvents";
            this.checkBoxIncludeEvents.Size = new System.Drawing.Size(143, 17);
            this.checkBoxIncludeEvents.TabIndex = 12;
            this.checkBoxIncludeEvents.Text = "Show Event Annotations";
            this.checkBoxIncludeEvents.UseVisualStyleBackColor = true;
            this.checkBoxIncludeEvents.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxSubGrids
            // 
            this.checkBoxSubGrids.AutoSize = true;
            this.checkBoxSubGrids.Location = new System.Drawing.Point(70, 154);
            this.checkBoxSubGrids.Name = "checkBoxSubGrids";
            this.checkBoxSubGrids.Size = new System.Drawing.Size(125, 17);
            this.checkBoxSubGrids.TabIndex = 13;
            this.checkBoxSubGrids.Text = "Show Sub Grid Lines";
            this.checkBoxSubGrids.UseVisualStyleBackColor = true;
            this.checkBoxSubGrids.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // comboBoxSec
            // 
            this.comboBoxSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSec.FormattingEnabled = true;
            this.comboBoxSec.Items.AddRange(new object[] {
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40"});
            this.comboBoxSec.Location = new System.Drawing.Point(70, 282);
            this.comboBoxSec.Name = "comboBoxSec";
            this.comboBoxSec.Size = new System.Drawing.Size(62, 21);
            this.comboBoxSec.TabIndex = 10;
            // 
            // comboBoxMv
            // 
            this.comboBoxMv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMv.FormattingEnabled = true;
            this.comboBoxMv.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20"});
            this.comboBoxMv.Location = new System.Drawing.Point(70, 255);
            this.comboBoxMv.Name = "comboBoxMv";
            this.comboBoxMv.Size = new System.Drawing.Size(62, 21);
            this.comboBoxMv.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(138, 285);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "mm/sec";
            // 
            // labelmmMv
            // 
            this.labelmmMv.AutoSize = true;
            this.labelmmMv.Location = new System.Drawing.Point(138, 258);
            this.labelmmMv.Name = "labelmmMv";
            this.labelmmMv.Size = new System.Drawing.Size(43, 13);
            this.labelmmMv.TabIndex = 8;
            this.labelmmMv.Text = "mm/mV";
            // 
            // checkBoxWFPuck
            // 
            this.checkBoxWFPuck.AutoSize = true;
            this.checkBoxWFPuck.Location = new System.Drawing.Point(70, 131);
            this.checkBoxWFPuck.Name = "checkBoxWFPuck";
            this.checkBoxWFPuck.Size = new System.Drawing.Size(111, 17);
            this.checkBoxWFPuck.TabIndex = 6;
            this.checkBoxWFPuck.Text = "Show PUCK Data";
            this.checkBoxWFPuck.UseVisualStyleBackColor = true;
            this.checkBoxWFPuck.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxResIncident
            // 
            this.checkBoxResIncident.AutoSize = true;
            this.checkBoxResIncident.Location = new System.Drawing.Point(70, 341);
            this.checkBoxResIncident.Name = "checkBoxResIncident";
            this.checkBoxResIncident.Size = new System.Drawing.Size(110, 17);
            this.checkBoxResIncident.TabIndex = 5;
            this.checkBoxResIncident.Text = "Incident Summary";
            this.checkBoxResIncident.UseVisualStyleBackColor = true;
            this.checkBoxResIncident.Visible = false;
            this.checkBoxResIncident.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxWaveform
            // 
            this.checkBoxWaveform.AutoSize = true;
            this.checkBoxWaveform.Location = new System.Drawing.Point(51, 108);
            this.checkBoxWaveform.Name = "checkBoxWaveform";
            this.checkBoxWaveform.Size = new System.Drawing.Size(75, 17);
            this.checkBoxWaveform.TabIndex = 5;
            this.checkBoxWaveform.Text = "Waveform";
            this.checkBoxWaveform.UseVisualStyleBackColor = true;
            this.checkBoxWaveform.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxRescueEvents
            // 
            this.checkBoxRescueEvents.AutoSize = true;
            this.checkBoxRescueEvents.Location = new System.Drawing.Point(51, 87);
            this.checkBoxRescueEvents.Name = "checkBoxRescueEvents";
            this.checkBoxRescueEvents.Size = new System.Drawing.Size(73, 17);
            this.checkBoxRescueEvents.TabIndex = 5;
            this.checkBoxRescueEvents.Text = "Event List";
            this.checkBoxRescueEvents.UseVisualStyleBackColor = true;
            this.checkBoxRescueEvents.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxResSum
            // 
            this.checkBoxResSum.AutoSize = true;
            this.checkBoxResSum.Location = new System.Drawing.Point(70, 318);
            this.checkBoxResSum.Name = "checkBoxResSum";
            this.checkBoxResSum.Size = new System.Drawing.Size(69, 17);
            this.checkBoxResSum.TabIndex = 5;
            this.checkBoxResSum.Text = "Summary";
            this.checkBoxResSum.UseVisualStyleBackColor = true;
            this.checkBoxResSum.Visible = false;
            this.checkBoxResSum.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // checkBoxRescueReport
            // 
            this.checkBoxRescueReport.AutoSize = true;
            this.checkBoxRescueReport.Location = new System.Drawing.Point(326, 200);
            this.checkBoxRescueReport.Name = "checkBoxRescueReport";
            this.checkBoxRescueReport.Size = new System.Drawing.Size(98, 17);
            this.checkBoxRescueReport.TabIndex = 4;
            this.checkBoxRescueReport.Text = "Rescue Report";
            this.checkBoxRescueReport.UseVisualStyleBackColor = true;
            this.checkBoxRescueReport.Visible = false;
            this.checkBoxRescueReport.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // tableLayoutPanelBot
            // 
            this.tableLayoutPanelBot.ColumnCount = 5;
            this.tableLayoutPanelBot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelBot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelBot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelBot.Controls.Add(this.buttonCancel, 4, 0);
            this.tableLayoutPanelBot.Controls.Add(this.buttonSave, 1, 0);
            this.tableLayoutPanelBot.Controls.Add(this.buttonPrint, 2, 0);
            this.tableLayoutPanelBot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBot.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBot.Name = "tableLayoutPanelBot";
            this.tableLayoutPanelBot.RowCount = 1;
            this.tableLayoutPanelBot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBot.Size = new System.Drawing.Size(545, 36);
            this.tableLayoutPanelBot.TabIndex = 0;
            // 
            // pdfDocument1
            // 
            this.pdfDocument1.ApplyFormAppearances = false;
            this.pdfDocument1.AutoPaginate = false;
            this.pdfDocument1.CompressionLevel = Obretec.PDFOne.PDFCompressionLevel.None;
            this.pdfDocument1.CurrentPageNo = 1;
            this.pdfDocument1.DocInfo = ((Obretec.PDFOne.PDFDocInfo)(resources.GetObject("pdfDocument1.DocInfo")));
            this.pdfDocument1.Email = ((Obretec.PDFOne.PDFEmail)(resources.GetObject("pdfDocument1.Email")));
            this.pdfDocument1.EmailAfterSave = false;
            this.pdfDocument1.ExpandAllBookmarks = false;
            this.pdfDocument1.ExpandBookmarksToLevel = 0;
            this.pdfDocument1.MeasurementUnit = Obretec.PDFOne.PDFMeasurementUnit.Inches;
            this.pdfDocument1.OpenAfterCreate = false;
            this.pdfDocument1.PageLayout = Obretec.PDFOne.PDFPageLayout.SinglePage;
            this.pdfDocument1.PageMode = Obretec.PDFOne.PDFPageMode.UseNone;
            this.pdfDocument1.PrintAfterCreate = false;
            this.pdfDocument1.Security = ((Obretec.PDFOne.PDFSecurity)(resources.GetObject("pdfDocument1.Security")));
            this.pdfDocument1.Version = Obretec.PDFOne.PDFVersion.v1_5;
            this.pdfDocument1.ViewerPreferences = ((Obretec.PDFOne.PDFViewerPreferences)(resources.GetObject("pdfDocument1.ViewerPreferences")));
            // 
            // comboBoxG
            // 
            this.comboBoxG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxG.FormattingEnabled = true;
            this.comboBoxG.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBoxG.Location = new System.Drawing.Point(311, 255);
            this.comboBoxG.Name = "comboBoxG";
            this.comboBoxG.Size = new System.Drawing.Size(62, 21);
            this.comboBoxG.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(379, 258);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "mm/g";
            // 
            // GenerateReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 407);
            this.Controls.Add(this.splitContainerMain);
            this.Name = "GenerateReportDialog";
            this.Text = "Generate Report...";
            this.Load += new System.EventHandler(this.GenerateReportDialog_Load);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.tableLayoutPanelBot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBot;
        private System.Windows.Forms.CheckBox checkBoxRescueReport;
        private System.Windows.Forms.CheckBox checkBoxResIncident;
        private System.Windows.Forms.CheckBox checkBoxRescueEvents;
        private System.Windows.Forms.CheckBox checkBoxResSum;
        private System.Windows.Forms.CheckBox checkBoxWaveform;
        private System.Windows.Forms.CheckBox checkBoxIncludeEvents;
        private System.Windows.Forms.CheckBox checkBoxSubGrids;
        private System.Windows.Forms.ComboBox comboBoxSec;
        private System.Windows.Forms.ComboBox comboBoxMv;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelmmMv;
        private System.Windows.Forms.CheckBox checkBoxWFPuck;
        private System.Windows.Forms.CheckBox checkBoxIncludeUserEvents;
        private System.Windows.Forms.CheckBox checkBoxAEDEventLog;
        private System.Windows.Forms.CheckBox checkBoxAEDConfig;
        private System.Windows.Forms.CheckBox checkBoxAEDSum;
        private System.Windows.Forms.CheckBox checkBoxAEDReport;
        private System.Windows.Forms.Label labelRescue;
        private System.Windows.Forms.Label labelLRescue;
        private System.Windows.Forms.Label labelAED;
        private System.Windows.Forms.Label labelLAED;
        private System.Windows.Forms.Label labelLFor;
        private System.Windows.Forms.Label lblScaling;
        private System.Windows.Forms.Label lblRescueReport;
        private System.Windows.Forms.CheckBox cbBoxIncludePatientInfo;
        private Obretec.PDFOne.PDFDocument pdfDocument1;
        private System.Windows.Forms.ComboBox comboBoxG;
        private System.Windows.Forms.Label label2;
    }
}
