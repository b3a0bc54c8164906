namespace AEDManager
{
    partial class WaveformPrintDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxSec = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxg = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxMV = new System.Windows.Forms.ComboBox();
            this.checkBoxPuck = new System.Windows.Forms.CheckBox();
            this.checkBoxGrayscale = new System.Windows.Forms.CheckBox();
            this.checkBoxSubGrid = new System.Windows.Forms.CheckBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonPgSetup = new System.Windows.Forms.Button();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.buttonPDF = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(232, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBoxSec);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxg);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxMV);
            this.groupBox1.Controls.Add(this.checkBoxPuck);
            this.groupBox1.Controls.Add(this.checkBoxGrayscale);
            this.groupBox1.Controls.Add(this.checkBoxSubGrid);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 172);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Print Settings";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "mm/sec";
            // 
            // comboBoxSec
            // 
            this.comboBoxSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSec.FormattingEnabled = true;
            this.comboBoxSec.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40"});
            this.comboBoxSec.Location = new System.Drawing.Point(73, 112);
            this.comboBoxSec.Name = "comboBoxSec";
            this.comboBoxSec.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSec.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "mm/g";
            // 
            // comboBoxg
            // 
            this.comboBoxg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxg.FormattingEnabled = true;
            this.comboBoxg.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBoxg.Location = new System.Drawing.Point(73, 139);
            this.comboBoxg.Name = "comboBoxg";
            this.comboBoxg.Size = new System.Drawing.Size(121, 21);
            this.comboBoxg.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "mm/mV";
            // 
            // comboBoxMV
            // 
            this.comboBoxMV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMV.FormattingEnabled = true;
            this.comboBoxMV.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40"});
            this.comboBoxMV.Location = new System.Drawing.Point(73, 85);
            this.comboBoxMV.Name = "comboBoxMV";
            this.comboBoxMV.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMV.TabIndex = 2;
            // 
            // checkBoxPuck
            // 
            this.checkBoxPuck.AutoSize = true;
            this.checkBoxPuck.Location = new System.Drawing.Point(6, 62);
            this.checkBoxPuck.Name = "checkBoxPuck";
            this.checkBoxPuck.Size = new System.Drawing.Size(107, 17);
            this.checkBoxPuck.TabIndex = 1;
            this.checkBoxPuck.Text = "Show Puck Data";
            this.checkBoxPuck.UseVisualStyleBackColor = true;
            // 
            // checkBoxGrayscale
            // 
            this.checkBoxGrayscale.AutoSize = true;
            this.checkBoxGrayscale.Checked = true;
            this.checkBoxGrayscale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGrayscale.Location = new System.Drawing.Point(6, 42);
            this.checkBoxGrayscale.Name = "checkBoxGrayscale";
            this.checkBoxGrayscale.Size = new System.Drawing.Size(108, 17);
            this.checkBoxGrayscale.TabIndex = 1;
            this.checkBoxGrayscale.Text = "Print in Grayscale";
            this.checkBoxGrayscale.UseVisualStyleBackColor = true;
            // 
            // checkBoxSubGrid
            // 
            this.checkBoxSubGrid.AutoSize = true;
            this.checkBoxSubGrid.Location = new System.Drawing.Point(6, 19);
            this.checkBoxSubGrid.Name = "checkBoxSubGrid";
            this.checkBoxSubGrid.Size = new System.Drawing.Size(156, 17);
            this.checkBoxSubGrid.TabIndex = 0;
            this.checkBoxSubGrid.Text = "Show Sub-Grid Lines (1mm)";
            this.checkBoxSubGrid.UseVisualStyleBackColor = true;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(232, 16);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(92, 23);
            this.buttonPrint.TabIndex = 2;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonPgSetup
            // 
            this.buttonPgSetup.Location = new System.Drawing.Point(232, 118);
            this.buttonPgSetup.Name = "buttonPgSetup";
            this.buttonPgSetup.Size = new System.Drawing.Size(92, 23);
            this.buttonPgSetup.TabIndex = 2;
            this.buttonPgSetup.Text = "Page Setup";
            this.buttonPgSetup.UseVisualStyleBackColor = true;
            this.buttonPgSetup.Click += new System.EventHandler(this.buttonPgSetup_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.Location = new System.Drawing.Point(232, 50);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(92, 23);
            this.buttonPreview.TabIndex = 2;
            this.buttonPreview.Text = "Print Preview";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // buttonPDF
            // 
            this.buttonPDF.Location = new System.Drawing.Point(232, 84);
            this.buttonPDF.Name = "buttonPDF";
            this.buttonPDF.Size = new System.Drawing.Size(92, 23);
            this.buttonPDF.TabIndex = 2;
            this.buttonPDF.Text = "Save To PDF";
            this.buttonPDF.UseVisualStyleBackColor = true;
            this.buttonPDF.Click += new System.EventHandler(this.buttonPDF_Click);
            // 
            // WaveformPrintDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(336, 198);
            this.Controls.Add(this.buttonPDF);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.buttonPgSetup);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaveformPrintDialog";
            this.ShowIcon = false;
            this.Text = "Print Waveform";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxMV;
        private System.Windows.Forms.CheckBox checkBoxGrayscale;
        private System.Windows.Forms.CheckBox checkBoxSubGrid;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonPgSetup;
        private System.Windows.Forms.Button buttonPreview;
        private System.Windows.Forms.CheckBox checkBoxPuck;
        private System.Windows.Forms.Button buttonPDF;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxSec;
    }
}
