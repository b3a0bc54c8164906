namespace AEDManager
{
    partial class CPRConfigControl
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
            this.flowLayoutPanelSesDur = new System.Windows.Forms.FlowLayoutPanel();
            this.numericSesDur = new AEDManager.UIConfigNumericUpDownControl();
            this.labelLSec = new System.Windows.Forms.Label();
            this.labelLCompPer = new System.Windows.Forms.Label();
            this.flowLayoutPanelCompRate = new System.Windows.Forms.FlowLayoutPanel();
            this.cbCompRate = new AEDManager.UIConfigComboBoxControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbMetronome = new AEDManager.UIConfigComboBoxControl();
            this.cbSessionType = new AEDManager.UIConfigComboBoxControl();
            this.cbTimeout = new AEDManager.UIConfigComboBoxControl();
            this.numericNumSets = new AEDManager.UIConfigNumericUpDownControl();
            this.numericBreathsPerSet = new AEDManager.UIConfigNumericUpDownControl();
            this.numericCompPerSet = new AEDManager.UIConfigNumericUpDownControl();
            this.flowLayoutPanelSesDur.SuspendLayout();
            this.flowLayoutPanelCompRate.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelSesDur
            // 
            this.flowLayoutPanelSesDur.AutoSize = true;
            this.flowLayoutPanelSesDur.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelSesDur.Controls.Add(this.numericSesDur);
            this.flowLayoutPanelSesDur.Controls.Add(this.labelLSec);
            this.flowLayoutPanelSesDur.Location = new System.Drawing.Point(0, 27);
            this.flowLayoutPanelSesDur.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelSesDur.Name = "flowLayoutPanelSesDur";
            this.flowLayoutPanelSesDur.Size = new System.Drawing.Size(95, 26);
            this.flowLayoutPanelSesDur.TabIndex = 21;
            // 
            // numericSesDur
            // 
            this.numericSesDur.AutoSize = true;
            this.numericSesDur.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numericSesDur.DisplayText = "";
            this.numericSesDur.HelpText = "NA";
            this.numericSesDur.Location = new System.Drawing.Point(0, 0);
            this.numericSesDur.Margin = new System.Windows.Forms.Padding(0);
            this.numericSesDur.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.numericSesDur.Name = "numericSesDur";
            this.numericSesDur.Nullable = false;
            this.numericSesDur.NumericUpDownValue = 0;
            this.numericSesDur.ReadOnly = false;
            this.numericSesDur.ScaleFactor = 1;
            this.numericSesDur.ShowHelp = true;
            this.numericSesDur.Size = new System.Drawing.Size(65, 26);
            this.numericSesDur.TabIndex = 10;
            this.numericSesDur.UnderlyingData = null;
            this.numericSesDur.Mousedown += new System.EventHandler(this.numericSesDur_SelectedValueChanged);
            this.numericSesDur.Keydown += new System.EventHandler(this.numericSesDur_SelectedValueChanged);
            // 
            // labelLSec
            // 
            this.labelLSec.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLSec.AutoSize = true;
            this.labelLSec.Location = new System.Drawing.Point(68, 6);
            this.labelLSec.Name = "labelLSec";
            this.labelLSec.Size = new System.Drawing.Size(24, 13);
            this.labelLSec.TabIndex = 5;
            this.labelLSec.Text = "sec";
            // 
            // labelLCompPer
            // 
            this.labelLCompPer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLCompPer.AutoSize = true;
            this.labelLCompPer.Location = new System.Drawing.Point(134, 7);
            this.labelLCompPer.Name = "labelLCompPer";
            this.labelLCompPer.Size = new System.Drawing.Size(41, 13);
            this.labelLCompPer.TabIndex = 5;
            this.labelLCompPer.Text = "per min";
            // 
            // flowLayoutPanelCompRate
            // 
            this.flowLayoutPanelCompRate.AutoSize = true;
            this.flowLayoutPanelCompRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelCompRate.Controls.Add(this.cbCompRate);
            this.flowLayoutPanelCompRate.Controls.Add(this.labelLCompPer);
            this.flowLayoutPanelCompRate.Location = new System.Drawing.Point(0, 81);
            this.flowLayoutPanelCompRate.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelCompRate.Name = "flowLayoutPanelCompRate";
            this.flowLayoutPanelCompRate.Size = new System.Drawing.Size(178, 27);
            this.flowLayoutPanelCompRate.TabIndex = 3;
            // 
            // cbCompRate
            // 
            this.cbCompRate.AutoSize = true;
            this.cbCompRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbCompRate.ComboboxSelectedValue = " ";
            this.cbCompRate.DisplayText = "";
            this.cbCompRate.HelpText = "NA";
            this.cbCompRate.ListDataSource = null;
            this.cbCompRate.Location = new System.Drawing.Point(0, 0);
            this.cbCompRate.Margin = new System.Windows.Forms.Padding(0);
            this.cbCompRate.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbCompRate.Name = "cbCompRate";
            this.cbCompRate.Nullable = false;
            this.cbCompRate.ReadOnly = false;
            this.cbCompRate.ShowHelp = true;
            this.cbCompRate.Size = new System.Drawing.Size(131, 27);
            this.cbCompRate.TabIndex = 16;
            this.cbCompRate.UnderlyingData = null;
            this.cbCompRate.DataChanged += new System.EventHandler(this.cbCompRate_DataChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.cbMetronome, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbSessionType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelSesDur, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbTimeout, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.numericNumSets, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.numericBreathsPerSet, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.numericCompPerSet, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelCompRate, 0, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(187, 223);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // cbMetronome
            // 
            this.cbMetronome.AutoSize = true;
            this.cbMetronome.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbMetronome.ComboboxSelectedValue = " ";
            this.cbMetronome.DisplayText = "";
            this.cbMetronome.HelpText = "NA";
            this.cbMetronome.ListDataSource = null;
            this.cbMetronome.Location = new System.Drawing.Point(0, 54);
            this.cbMetronome.Margin = new System.Windows.Forms.Padding(0);
            this.cbMetronome.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbMetronome.Name = "cbMetronome";
            this.cbMetronome.Nullable = false;
            this.cbMetronome.ReadOnly = false;
            this.cbMetronome.ShowHelp = true;
            this.cbMetronome.Size = new System.Drawing.Size(131, 27);
            this.cbMetronome.TabIndex = 20;
            this.cbMetronome.UnderlyingData = null;
            this.cbMetronome.DataChanged += new System.EventHandler(this.cbMetronome_DataChanged);
            // 
            // cbSessionType
            // 
            this.cbSessionType.AutoSize = true;
            this.cbSessionType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbSessionType.ComboboxSelectedValue = " ";
            this.cbSessionType.DisplayText = "";
            this.cbSessionType.HelpText = "NA";
            this.cbSessionType.ListDataSource = null;
            this.cbSessionType.Location = new System.Drawing.Point(0, 0);
            this.cbSessionType.Margin = new System.Windows.Forms.Padding(0);
            this.cbSessionType.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbSessionType.Name = "cbSessionType";
            this.cbSessionType.Nullable = false;
            this.cbSessionType.ReadOnly = false;
            this.cbSessionType.ShowHelp = true;
            this.cbSessionType.Size = new System.Drawing.Size(131, 27);
            this.cbSessionType.TabIndex = 15;
            this.cbSessionType.UnderlyingData = null;
            this.cbSessionType.DataChanged += new System.EventHandler(this.cbSessionType_DataChanged);
            // 
            // cbTimeout
            // 
            this.cbTimeout.AutoSize = true;
            this.cbTimeout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbTimeout.ComboboxSelectedValue = " ";
            this.cbTimeout.DisplayText = "";
            this.cbTimeout.HelpText = "NA";
            this.cbTimeout.ListDataSource = null;
            this.cbTimeout.Location = new System.Drawing.Point(0, 108);
            this.cbTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.cbTimeout.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbTimeout.Name = "cbTimeout";
            this.cbTimeout.Nullable = false;
            this.cbTimeout.ReadOnly = false;
            this.cbTimeout.ShowHelp = true;
            this.cbTimeout.Size = new System.Drawing.Size(131, 27);
            this.cbTimeout.TabIndex = 23;
            this.cbTimeout.UnderlyingData = null;
            this.cbTimeout.DataChanged += new System.EventHandler(this.cbTimeout_DataChanged);
            // 
            // numericNumSets
            // 
            this.numericNumSets.AutoSize = true;
            this.numericNumSets.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numericNumSets.DisplayText = "";
            this.numericNumSets.HelpText = "NA";
            this.numericNumSets.Location = new System.Drawing.Point(0, 135);
            this.numericNumSets.Margin = new System.Windows.Forms.Padding(0);
            this.numericNumSets.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.numericNumSets.Name = "numericNumSets";
            this.numericNumSets.Nullable = false;
            this.numericNumSets.NumericUpDownValue = 0;
            this.numericNumSets.ReadOnly = false;
            this.numericNumSets.ScaleFactor = 1;
            this.numericNumSets.ShowHelp = true;
            this.numericNumSets.Size = new System.Drawing.Size(65, 26);
            this.numericNumSets.TabIndex = 22;
            this.numericNumSets.UnderlyingData = null;
            this.numericNumSets.Mousedown += new System.EventHandler(this.numericNumSets_SelectedValueChanged);
            this.numericNumSets.Keydown += new System.EventHandler(this.numericNumSets_SelectedValueChanged);
            // 
            // numericBreathsPerSet
            // 
            this.numericBreathsPerSet.AutoSize = true;
            this.numericBreathsPerSet.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numericBreathsPerSet.DisplayText = "";
            this.numericBreathsPerSet.HelpText = "NA";
            this.numericBreathsPerSet.Location = new System.Drawing.Point(0, 162);
            this.numericBreathsPerSet.Margin = new System.Windows.Forms.Padding(0);
            this.numericBreathsPerSet.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.numericBreathsPerSet.Name = "numericBreathsPerSet";
            this.numericBreathsPerSet.Nullable = false;
            this.numericBreathsPerSet.NumericUpDownValue = 0;
            this.numericBreathsPerSet.ReadOnly = false;
            this.numericBreathsPerSet.ScaleFactor = 1;
            this.numericBreathsPerSet.ShowHelp = true;
            this.numericBreathsPerSet.Size = new System.Drawing.Size(65, 26);
            this.numericBreathsPerSet.TabIndex = 17;
            this.numericBreathsPerSet.UnderlyingData = null;
            this.numericBreathsPerSet.Mousedown += new System.EventHandler(this.numericBreathsPerSet_SelectedValueChanged);
            this.numericBreathsPerSet.Keydown += new System.EventHandler(this.numericBreathsPerSet_SelectedValueChanged);
            // 
            // numericCompPerSet
            // 
            this.numericCompPerSet.AutoSize = true;
            this.numericCompPerSet.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numericCompPerSet.DisplayText = "";
            this.numericCompPerSet.HelpText = "NA";
            this.numericCompPerSet.Location = new System.Drawing.Point(0, 189);
            this.numericCompPerSet.Margin = new System.Windows.Forms.Padding(0);
            this.numericCompPerSet.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.numericCompPerSet.Name = "numericCompPerSet";
            this.numericCompPerSet.Nullable = false;
            this.numericCompPerSet.NumericUpDownValue = 0;
            this.numericCompPerSet.ReadOnly = false;
            this.numericCompPerSet.ScaleFactor = 1;
            this.numericCompPerSet.ShowHelp = true;
            this.numericCompPerSet.Size = new System.Drawing.Size(65, 26);
            this.numericCompPerSet.TabIndex = 16;
            this.numericCompPerSet.UnderlyingData = null;
            this.numericCompPerSet.Mousedown += new System.EventHandler(this.numericCompPerSet_SelectedValueChanged);
            this.numericCompPerSet.Keydown += new System.EventHandler(this.numericCompPerSet_SelectedValueChanged);
            // 
            // CPRConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CPRConfigControl";
            this.Size = new System.Drawing.Size(187, 223);
            this.flowLayoutPanelSesDur.ResumeLayout(false);
            this.flowLayoutPanelSesDur.PerformLayout();
            this.flowLayoutPanelCompRate.ResumeLayout(false);
            this.flowLayoutPanelCompRate.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UIConfigComboBoxControl cbSessionType;
        private UIConfigNumericUpDownControl numericSesDur;
        private UIConfigNumericUpDownControl numericCompPerSet;
        private UIConfigComboBoxControl cbMetronome;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSesDur;
        private System.Windows.Forms.Label labelLSec;
        private System.Windows.Forms.Label labelLCompPer;
        private UIConfigComboBoxControl cbCompRate;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCompRate;
        private UIConfigNumericUpDownControl numericBreathsPerSet;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private UIConfigNumericUpDownControl numericNumSets;
        private UIConfigComboBoxControl cbTimeout;
    }
}
