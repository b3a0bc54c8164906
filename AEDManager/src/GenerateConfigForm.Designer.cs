namespace AEDManager
{
    partial class GenerateConfigForm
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

        private void InitializeComponent()
        {
            this.btnGenerate = new System.Windows.Forms.Button();
            this.cbBoxGlobalBehaviour = new AEDManager.UIConfigComboBoxControl();
            this.cbBoxDualLang = new AEDManager.UIConfigComboBoxControl();
            this.txtModelNum = new AEDManager.UIConfigTextBoxControl();
            this.SuspendLayout();
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(63, 175);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(132, 23);
            this.btnGenerate.TabIndex = 7;
            this.btnGenerate.Text = "Generate Config.ADX";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // cbBoxGlobalBehaviour
            // 
            this.cbBoxGlobalBehaviour.AutoSize = true;
            this.cbBoxGlobalBehaviour.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbBoxGlobalBehaviour.ComboboxSelectedValue = " ";
            this.cbBoxGlobalBehaviour.DisplayText = "Global Behaviour";
            this.cbBoxGlobalBehaviour.HelpText = "NA";
            this.cbBoxGlobalBehaviour.ListDataSource = null;
            this.cbBoxGlobalBehaviour.Location = new System.Drawing.Point(7, 122);
            this.cbBoxGlobalBehaviour.Margin = new System.Windows.Forms.Padding(0);
            this.cbBoxGlobalBehaviour.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbBoxGlobalBehaviour.Name = "cbBoxGlobalBehaviour";
            this.cbBoxGlobalBehaviour.Nullable = false;
            this.cbBoxGlobalBehaviour.ReadOnly = false;
            this.cbBoxGlobalBehaviour.ShowHelp = false;
            this.cbBoxGlobalBehaviour.Size = new System.Drawing.Size(203, 27);
            this.cbBoxGlobalBehaviour.TabIndex = 6;
            this.cbBoxGlobalBehaviour.UnderlyingData = null;
            this.cbBoxGlobalBehaviour.DataChanged += new System.EventHandler(this.cbBoxGlobalBehaviour_DataChanged);
            // 
            // cbBoxDualLang
            // 
            this.cbBoxDualLang.AutoSize = true;
            this.cbBoxDualLang.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbBoxDualLang.ComboboxSelectedValue = " ";
            this.cbBoxDualLang.DisplayText = "Dual Language";
            this.cbBoxDualLang.HelpText = "NA";
            this.cbBoxDualLang.ListDataSource = null;
            this.cbBoxDualLang.Location = new System.Drawing.Point(16, 82);
            this.cbBoxDualLang.Margin = new System.Windows.Forms.Padding(0);
            this.cbBoxDualLang.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.cbBoxDualLang.Name = "cbBoxDualLang";
            this.cbBoxDualLang.Nullable = false;
            this.cbBoxDualLang.ReadOnly = false;
            this.cbBoxDualLang.ShowHelp = false;
            this.cbBoxDualLang.Size = new System.Drawing.Size(195, 27);
            this.cbBoxDualLang.TabIndex = 5;
            this.cbBoxDualLang.UnderlyingData = null;
            this.cbBoxDualLang.DataChanged += new System.EventHandler(this.cbBoxDualLang_DataChanged);
            // 
            // txtModelNum
            // 
            this.txtModelNum.AutoSize = true;
            this.txtModelNum.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtModelNum.DisplayText = "Model Number";
            this.txtModelNum.HelpText = "NA";
            this.txtModelNum.Location = new System.Drawing.Point(20, 45);
            this.txtModelNum.Margin = new System.Windows.Forms.Padding(0);
            this.txtModelNum.MinimumDisplayTextSize = new System.Drawing.Size(0, 0);
            this.txtModelNum.Name = "txtModelNum";
            this.txtModelNum.Nullable = false;
            this.txtModelNum.ReadOnly = false;
            this.txtModelNum.SetMaxLength = 16;
            this.txtModelNum.ShowHelp = false;
            this.txtModelNum.Size = new System.Drawing.Size(238, 26);
            this.txtModelNum.TabIndex = 4;
            this.txtModelNum.TextBoxValue = "";
            this.txtModelNum.UnderlyingData = null;
            this.txtModelNum.uiTxtBoxTextChanged += new System.EventHandler(this.txtModelNum_uiTxtBoxTextChanged);
            // 
            // GenerateConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.cbBoxGlobalBehaviour);
            this.Controls.Add(this.cbBoxDualLang);
            this.Controls.Add(this.txtModelNum);
            this.Name = "GenerateConfigForm";
            this.Text = "GenerateConfigForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnGenerate;
        private UIConfigComboBoxControl cbBoxGlobalBehaviour;
        private UIConfigComboBoxControl cbBoxDualLang;
        private UIConfigTextBoxControl txtModelNum;
    }
}
