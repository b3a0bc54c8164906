namespace AEDManager
{
    partial class USBWizardControlConfigGeneral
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
            this.labelTop = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPromptLevel = new AEDManager.UIConfigComboBoxControl();
            this.cbPromptVolume = new AEDManager.UIConfigComboBoxControl();
            this.cbInitialPrompt = new AEDManager.UIConfigComboBoxControl();
            this.cbTimeZone = new AEDManager.UIConfigComboBoxControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.labelTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbPromptLevel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbPromptVolume, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbInitialPrompt, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbTimeZone, 0, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(597, 454);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelTop
            // 
            this.labelTop.AutoSize = true;
            this.labelTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTop.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelTop.Location = new System.Drawing.Point(3, 0);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(130, 20);
            this.labelTop.TabIndex = 4;
            this.labelTop.Text = "Powerheart 7700";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "General Settings";
            // 
            // cbPromptLevel
            // 
            this.cbPromptLevel.AutoSize = true;
            this.cbPromptLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.cbPromptLevel, 2);
            this.cbPromptLevel.DisplayText = "Prompting Level";
            this.cbPromptLevel.ListDataSource = null;
            this.cbPromptLevel.Location = new System.Drawing.Point(0, 70);
            this.cbPromptLevel.Margin = new System.Windows.Forms.Padding(0);
            this.cbPromptLevel.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbPromptLevel.Name = "cbPromptLevel";
            this.cbPromptLevel.Nullable = true;
            this.cbPromptLevel.ReadOnly = false;
            this.cbPromptLevel.ShowHelp = false;
            this.cbPromptLevel.Size = new System.Drawing.Size(272, 27);
            this.cbPromptLevel.TabIndex = 23;
            this.cbPromptLevel.UnderlyingData = null;
            // 
            // cbPromptVolume
            // 
            this.cbPromptVolume.AutoSize = true;
            this.cbPromptVolume.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.cbPromptVolume, 2);
            this.cbPromptVolume.DisplayText = "Prompt Volume";
            this.cbPromptVolume.ListDataSource = null;
            this.cbPromptVolume.Location = new System.Drawing.Point(0, 97);
            this.cbPromptVolume.Margin = new System.Windows.Forms.Padding(0);
            this.cbPromptVolume.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbPromptVolume.Name = "cbPromptVolume";
            this.cbPromptVolume.Nullable = true;
            this.cbPromptVolume.ReadOnly = false;
            this.cbPromptVolume.ShowHelp = false;
            this.cbPromptVolume.Size = new System.Drawing.Size(267, 27);
            this.cbPromptVolume.TabIndex = 24;
            this.cbPromptVolume.UnderlyingData = null;
            // 
            // cbInitialPrompt
            // 
            this.cbInitialPrompt.AutoSize = true;
            this.cbInitialPrompt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.cbInitialPrompt, 2);
            this.cbInitialPrompt.DisplayText = "Initial Prompt";
            this.cbInitialPrompt.ListDataSource = null;
            this.cbInitialPrompt.Location = new System.Drawing.Point(0, 124);
            this.cbInitialPrompt.Margin = new System.Windows.Forms.Padding(0);
            this.cbInitialPrompt.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbInitialPrompt.Name = "cbInitialPrompt";
            this.cbInitialPrompt.Nullable = true;
            this.cbInitialPrompt.ReadOnly = false;
            this.cbInitialPrompt.ShowHelp = false;
            this.cbInitialPrompt.Size = new System.Drawing.Size(256, 27);
            this.cbInitialPrompt.TabIndex = 25;
            this.cbInitialPrompt.UnderlyingData = null;
            // 
            // cbTimeZone
            // 
            this.cbTimeZone.AutoSize = true;
            this.cbTimeZone.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbTimeZone.DisplayText = "Time Zone / UTC Offset";
            this.cbTimeZone.ListDataSource = null;
            this.cbTimeZone.Location = new System.Drawing.Point(0, 151);
            this.cbTimeZone.Margin = new System.Windows.Forms.Padding(0);
            this.cbTimeZone.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbTimeZone.Name = "cbTimeZone";
            this.cbTimeZone.Nullable = true;
            this.cbTimeZone.ReadOnly = false;
            this.cbTimeZone.ShowHelp = false;
            this.cbTimeZone.Size = new System.Drawing.Size(311, 27);
            this.cbTimeZone.TabIndex = 27;
            this.cbTimeZone.UnderlyingData = null;
            // 
            // USBWizardControlConfigGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "USBWizardControlConfigGeneral";
            this.Size = new System.Drawing.Size(597, 454);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelTop;
        private System.Windows.Forms.Label label2;
        private UIConfigComboBoxControl cbPromptLevel;
        private UIConfigComboBoxControl cbPromptVolume;
        private UIConfigComboBoxControl cbInitialPrompt;
        private UIConfigComboBoxControl cbTimeZone;
    }
}
