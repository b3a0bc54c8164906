namespace AEDManager
{
    partial class ShockSettingControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbShockEnergyProtocol = new AEDManager.UIConfigComboBoxControl();
            this.flowLayoutPanelVFVT = new System.Windows.Forms.FlowLayoutPanel();
            this.numericVFVTRate = new AEDManager.UIConfigNumericUpDownControl();
            this.labelVFVTPerMin = new System.Windows.Forms.Label();
            this.flowLayoutPanelSVT = new System.Windows.Forms.FlowLayoutPanel();
            this.cbSVTSetting = new AEDManager.UIConfigComboBoxControl();
            this.numericSVTRate = new AEDManager.UIConfigNumericUpDownControl();
            this.labelSVTPerMin = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanelVFVT.SuspendLayout();
            this.flowLayoutPanelSVT.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.cbShockEnergyProtocol, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelVFVT, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelSVT, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(131, 115);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbShockEnergyProtocol
            // 
            this.cbShockEnergyProtocol.AutoSize = true;
            this.cbShockEnergyProtocol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbShockEnergyProtocol.ComboboxSelectedValue = " ";
            this.cbShockEnergyProtocol.DisplayText = "";
            this.cbShockEnergyProtocol.HelpText = "NA";
            this.cbShockEnergyProtocol.ListDataSource = null;
            this.cbShockEnergyProtocol.Location = new System.Drawing.Point(0, 0);
            this.cbShockEnergyProtocol.Margin = new System.Windows.Forms.Padding(0);
            this.cbShockEnergyProtocol.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbShockEnergyProtocol.Name = "cbShockEnergyProtocol";
            this.cbShockEnergyProtocol.Nullable = false;
            this.cbShockEnergyProtocol.ReadOnly = false;
            this.cbShockEnergyProtocol.ShowHelp = false;
            this.cbShockEnergyProtocol.Size = new System.Drawing.Size(131, 27);
            this.cbShockEnergyProtocol.TabIndex = 0;
            this.cbShockEnergyProtocol.UnderlyingData = null;
            this.cbShockEnergyProtocol.DataChanged += new System.EventHandler(this.control_DataChanged);
            // 
            // flowLayoutPanelVFVT
            // 
            this.flowLayoutPanelVFVT.AutoSize = true;
            this.flowLayoutPanelVFVT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelVFVT.Controls.Add(this.numericVFVTRate);
            this.flowLayoutPanelVFVT.Controls.Add(this.labelVFVTPerMin);
            this.flowLayoutPanelVFVT.Location = new System.Drawing.Point(0, 41);
            this.flowLayoutPanelVFVT.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelVFVT.Name = "flowLayoutPanelVFVT";
            this.flowLayoutPanelVFVT.Size = new System.Drawing.Size(112, 24);
            this.flowLayoutPanelVFVT.TabIndex = 1;
            // 
            // numericVFVTRate
            // 
            this.numericVFVTRate.AutoSize = true;
            this.numericVFVTRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numericVFVTRate.DisplayText = "";
            this.numericVFVTRate.HelpText = "NA";
            this.numericVFVTRate.Location = new System.Drawing.Point(0, 0);
            this.numericVFVTRate.Margin = new System.Windows.Forms.Padding(0);
            this.numericVFVTRate.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.numericVFVTRate.Name = "numericVFVTRate";
            this.numericVFVTRate.Nullable = false;
            this.numericVFVTRate.NumericUpDownValue = 0;
            this.numericVFVTRate.ReadOnly = false;
            this.numericVFVTRate.ScaleFactor = 1;
            this.numericVFVTRate.ShowHelp = false;
            this.numericVFVTRate.Size = new System.Drawing.Size(65, 24);
            this.numericVFVTRate.TabIndex = 1;
            this.numericVFVTRate.UnderlyingData = null;
            this.numericVFVTRate.Datachanged += new System.EventHandler(this.control_DataChanged);
            // 
            // labelVFVTPerMin
            // 
            this.labelVFVTPerMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelVFVTPerMin.AutoSize = true;
            this.labelVFVTPerMin.Location = new System.Drawing.Point(68, 5);
            this.labelVFVTPerMin.Name = "labelVFVTPerMin";
            this.labelVFVTPerMin.Size = new System.Drawing.Size(41, 13);
            this.labelVFVTPerMin.TabIndex = 2;
            this.labelVFVTPerMin.Text = "per min";
            // 
            // flowLayoutPanelSVT
            // 
            this.flowLayoutPanelSVT.AutoSize = true;
            this.flowLayoutPanelSVT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelSVT.Controls.Add(this.cbSVTSetting);
            this.flowLayoutPanelSVT.Controls.Add(this.numericSVTRate);
            this.flowLayoutPanelSVT.Controls.Add(this.labelSVTPerMin);
            this.flowLayoutPanelSVT.Location = new System.Drawing.Point(0, 65);
            this.flowLayoutPanelSVT.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelSVT.MaximumSize = new System.Drawing.Size(131, 0);
            this.flowLayoutPanelSVT.Name = "flowLayoutPanelSVT";
            this.flowLayoutPanelSVT.Size = new System.Drawing.Size(131, 50);
            this.flowLayoutPanelSVT.TabIndex = 3;
            // 
            // cbSVTSetting
            // 
            this.cbSVTSetting.AutoSize = true;
            this.cbSVTSetting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbSVTSetting.ComboboxSelectedValue = " ";
            this.cbSVTSetting.DisplayText = "";
            this.cbSVTSetting.HelpText = "NA";
            this.cbSVTSetting.ListDataSource = null;
            this.cbSVTSetting.Location = new System.Drawing.Point(0, 0);
            this.cbSVTSetting.Margin = new System.Windows.Forms.Padding(0);
            this.cbSVTSetting.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbSVTSetting.Name = "cbSVTSetting";
            this.cbSVTSetting.Nullable = false;
            this.cbSVTSetting.ReadOnly = false;
            this.cbSVTSetting.ShowHelp = false;
            this.cbSVTSetting.Size = new System.Drawing.Size(131, 27);
            this.cbSVTSetting.TabIndex = 3;
            this.cbSVTSetting.UnderlyingData = null;
            this.cbSVTSetting.DataChanged += new System.EventHandler(this.cbSVTSetting_DataChanged);
            // 
            // numericSVTRate
            // 
            this.numericSVTRate.AutoSize = true;
            this.numericSVTRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numericSVTRate.DisplayText = "";
            this.numericSVTRate.HelpText = "NA";
            this.numericSVTRate.Location = new System.Drawing.Point(0, 27);
            this.numericSVTRate.Margin = new System.Windows.Forms.Padding(0);
            this.numericSVTRate.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.numericSVTRate.Name = "numericSVTRate";
            this.numericSVTRate.Nullable = false;
            this.numericSVTRate.NumericUpDownValue = 0;
            this.numericSVTRate.ReadOnly = false;
            this.numericSVTRate.ScaleFactor = 1;
            this.numericSVTRate.ShowHelp = false;
            this.numericSVTRate.Size = new System.Drawing.Size(65, 23);
            this.numericSVTRate.TabIndex = 4;
            this.numericSVTRate.UnderlyingData = null;
            this.numericSVTRate.Datachanged += new System.EventHandler(this.control_DataChanged);
            // 
            // labelSVTPerMin
            // 
            this.labelSVTPerMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSVTPerMin.AutoSize = true;
            this.labelSVTPerMin.Location = new System.Drawing.Point(68, 32);
            this.labelSVTPerMin.Name = "labelSVTPerMin";
            this.labelSVTPerMin.Size = new System.Drawing.Size(41, 13);
            this.labelSVTPerMin.TabIndex = 5;
            this.labelSVTPerMin.Text = "per min";
            // 
            // ShockSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ShockSettingControl";
            this.Size = new System.Drawing.Size(131, 115);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanelVFVT.ResumeLayout(false);
            this.flowLayoutPanelVFVT.PerformLayout();
            this.flowLayoutPanelSVT.ResumeLayout(false);
            this.flowLayoutPanelSVT.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private UIConfigComboBoxControl cbShockEnergyProtocol;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelVFVT;
        private UIConfigNumericUpDownControl numericVFVTRate;
        private System.Windows.Forms.Label labelVFVTPerMin;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSVT;
        private UIConfigComboBoxControl cbSVTSetting;
        private UIConfigNumericUpDownControl numericSVTRate;
        private System.Windows.Forms.Label labelSVTPerMin;
    }
}
