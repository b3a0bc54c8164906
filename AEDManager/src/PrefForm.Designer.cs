namespace AEDManager
{
    partial class PrefForm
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnChangePassword = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxSortBy = new System.Windows.Forms.GroupBox();
            this.comboBoxSortBy = new System.Windows.Forms.ComboBox();
            this.buttonAdmin = new System.Windows.Forms.Button();
            this.labelEditLevel = new System.Windows.Forms.Label();
            this.groupBoxlang = new System.Windows.Forms.GroupBox();
            this.comboBoxlang = new System.Windows.Forms.ComboBox();
            this.tpExport = new System.Windows.Forms.TabPage();
            this.gpBoxFacProgPath = new System.Windows.Forms.GroupBox();
            this.btnFacProgPath = new System.Windows.Forms.Button();
            this.txtFacProgPath = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxExportPath = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxSortBy.SuspendLayout();
            this.groupBoxlang.SuspendLayout();
            this.tpExport.SuspendLayout();
            this.gpBoxFacProgPath.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(3, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(77, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(183, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(86, 3);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(91, 23);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // tabControl
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.tabControl, 2);
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpExport);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(490, 263);
            this.tabControl.TabIndex = 4;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBox3);
            this.tpGeneral.Controls.Add(this.groupBox1);
            this.tpGeneral.Controls.Add(this.groupBoxlang);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(482, 237);
            this.tpGeneral.TabIndex = 2;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnChangePassword);
            this.groupBox3.Location = new System.Drawing.Point(236, 29);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(240, 66);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Password";
            // 
            // btnChangePassword
            // 
            this.btnChangePassword.Location = new System.Drawing.Point(20, 19);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(207, 26);
            this.btnChangePassword.TabIndex = 2;
            this.btnChangePassword.Text = "Change Password";
            this.btnChangePassword.UseVisualStyleBackColor = true;
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBoxSortBy);
            this.groupBox1.Controls.Add(this.buttonAdmin);
            this.groupBox1.Controls.Add(this.labelEditLevel);
            this.groupBox1.Location = new System.Drawing.Point(6, 106);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(218, 89);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "User Level";
            this.groupBox1.Visible = false;
            // 
            // groupBoxSortBy
            // 
            this.groupBoxSortBy.Controls.Add(this.comboBoxSortBy);
            this.groupBoxSortBy.Location = new System.Drawing.Point(216, 19);
            this.groupBoxSortBy.Name = "groupBoxSortBy";
            this.groupBoxSortBy.Size = new System.Drawing.Size(218, 58);
            this.groupBoxSortBy.TabIndex = 2;
            this.groupBoxSortBy.TabStop = false;
            this.groupBoxSortBy.Text = "Sort AED By:";
            this.groupBoxSortBy.Visible = false;
            // 
            // comboBoxSortBy
            // 
            this.comboBoxSortBy.FormattingEnabled = true;
            this.comboBoxSortBy.Location = new System.Drawing.Point(6, 19);
            this.comboBoxSortBy.Name = "comboBoxSortBy";
            this.comboBoxSortBy.Size = new System.Drawing.Size(197, 21);
            this.comboBoxSortBy.TabIndex = 0;
            this.comboBoxSortBy.Visible = false;
            this.comboBoxSortBy.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortBy_SelectedIndexChanged);
            // 
            // buttonAdmin
            // 
            this.buttonAdmin.Location = new System.Drawing.Point(6, 47);
            this.buttonAdmin.Name = "buttonAdmin";
            this.buttonAdmin.Size = new System.Drawing.Size(164, 23);
            this.buttonAdmin.TabIndex = 1;
            this.buttonAdmin.Text = "Enter Administrative Mode";
            this.buttonAdmin.UseVisualStyleBackColor = true;
            this.buttonAdmin.Click += new System.EventHandler(this.buttonAdmin_Click);
            // 
            // labelEditLevel
            // 
            this.labelEditLevel.AutoSize = true;
            this.labelEditLevel.Location = new System.Drawing.Point(6, 26);
            this.labelEditLevel.MinimumSize = new System.Drawing.Size(40, 0);
            this.labelEditLevel.Name = "labelEditLevel";
            this.labelEditLevel.Size = new System.Drawing.Size(40, 13);
            this.labelEditLevel.TabIndex = 0;
            // 
            // groupBoxlang
            // 
            this.groupBoxlang.Controls.Add(this.comboBoxlang);
            this.groupBoxlang.Location = new System.Drawing.Point(6, 29);
            this.groupBoxlang.Name = "groupBoxlang";
            this.groupBoxlang.Size = new System.Drawing.Size(218, 66);
            this.groupBoxlang.TabIndex = 0;
            this.groupBoxlang.TabStop = false;
            this.groupBoxlang.Text = "Language";
            // 
            // comboBoxlang
            // 
            this.comboBoxlang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxlang.FormattingEnabled = true;
            this.comboBoxlang.Location = new System.Drawing.Point(6, 19);
            this.comboBoxlang.Name = "comboBoxlang";
            this.comboBoxlang.Size = new System.Drawing.Size(197, 21);
            this.comboBoxlang.TabIndex = 0;
            this.comboBoxlang.SelectedIndexChanged += new System.EventHandler(this.comboBoxlang_SelectedIndexChanged);
            // 
            // tpExport
            // 
            this.tpExport.Controls.Add(this.gpBoxFacProgPath);
            this.tpExport.Controls.Add(this.groupBox2);
            this.tpExport.Location = new System.Drawing.Point(4, 22);
            this.tpExport.Name = "tpExport";
            this.tpExport.Padding = new System.Windows.Forms.Padding(3);
            this.tpExport.Size = new System.Drawing.Size(482, 237);
            this.tpExport.TabIndex = 3;
            this.tpExport.Text = "Export";
            this.tpExport.UseVisualStyleBackColor = true;
            // 
            // gpBoxFacProgPath
            // 
            this.gpBoxFacProgPath.Controls.Add(this.btnFacProgPath);
            this.gpBoxFacProgPath.Controls.Add(this.txtFacProgPath);
            this.gpBoxFacProgPath.Location = new System.Drawing.Point(6, 110);
            this.gpBoxFacProgPath.Name = "gpBoxFacProgPath";
            this.gpBoxFacProgPath.Size = new System.Drawing.Size(470, 77);
            this.gpBoxFacProgPath.TabIndex = 1;
            this.gpBoxFacProgPath.TabStop = false;
            this.gpBoxFacProgPath.Text = "Factory Programming Path";
            this.gpBoxFacProgPath.Visible = false;
            // 
            // btnFacProgPath
            // 
            this.btnFacProgPath.Location = new System.Drawing.Point(359, 32);
            this.btnFacProgPath.Name = "btnFacProgPath";
            this.btnFacProgPath.Size = new System.Drawing.Size(104, 23);
            this.btnFacProgPath.TabIndex = 1;
            this.btnFacProgPath.Text = "Browse";
            this.btnFacProgPath.UseVisualStyleBackColor = true;
            this.btnFacProgPath.Visible = false;
            this.btnFacProgPath.Click += new System.EventHandler(this.btnFacProgPath_Click);
            // 
            // txtFacProgPath
            // 
            this.txtFacProgPath.Location = new System.Drawing.Point(6, 35);
            this.txtFacProgPath.Name = "txtFacProgPath";
            this.txtFacProgPath.Size = new System.Drawing.Size(347, 20);
            this.txtFacProgPath.TabIndex = 0;
            this.txtFacProgPath.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.buttonBrowse);
            this.groupBox2.Controls.Add(this.textBoxExportPath);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(470, 77);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Auto Export Path";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Note: Leave blank to disable auto export";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(359, 38);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(104, 23);
            this.buttonBrowse.TabIndex = 1;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxExportPath
            // 
            this.textBoxExportPath.Location = new System.Drawing.Point(6, 40);
            this.textBoxExportPath.Name = "textBoxExportPath";
            this.textBoxExportPath.Size = new System.Drawing.Size(347, 20);
            this.textBoxExportPath.TabIndex = 0;
            this.textBoxExportPath.TextChanged += new System.EventHandler(this.textBoxExportPath_TextChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.88889F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.11111F));
            this.tableLayoutPanel2.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 78.59425F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(496, 304);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(225, 272);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(268, 29);
            this.tableLayoutPanel3.TabIndex = 6;
            // 
            // PrefForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(498, 306);
            this.Controls.Add(this.tableLayoutPanel2);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrefForm";
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.PrefForm_Load);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxSortBy.ResumeLayout(false);
            this.groupBoxlang.ResumeLayout(false);
            this.tpExport.ResumeLayout(false);
            this.gpBoxFacProgPath.ResumeLayout(false);
            this.gpBoxFacProgPath.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBoxlang;
        private System.Windows.Forms.ComboBox comboBoxlang;
        private System.Windows.Forms.Button buttonAdmin;
        private System.Windows.Forms.Label labelEditLevel;
        private System.Windows.Forms.GroupBox groupBoxSortBy;
        private System.Windows.Forms.ComboBox comboBoxSortBy;
        private System.Windows.Forms.TabPage tpExport;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxExportPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnChangePassword;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox gpBoxFacProgPath;
        private System.Windows.Forms.Button btnFacProgPath;
        private System.Windows.Forms.TextBox txtFacProgPath;
    }
}
