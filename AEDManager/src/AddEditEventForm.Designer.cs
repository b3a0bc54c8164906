namespace AEDManager
{
    partial class AddEditEventForm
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
            this.labelLTime = new System.Windows.Forms.Label();
            this.numericUpDownTime = new System.Windows.Forms.NumericUpDown();
            this.labelLName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelLDesc = new System.Windows.Forms.Label();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTime)).BeginInit();
            this.SuspendLayout();
            // 
            // labelLTime
            // 
            this.labelLTime.AutoSize = true;
            this.labelLTime.Location = new System.Drawing.Point(12, 15);
            this.labelLTime.Name = "labelLTime";
            this.labelLTime.Size = new System.Drawing.Size(71, 13);
            this.labelLTime.TabIndex = 0;
            this.labelLTime.Text = "Elapsed Time";
            // 
            // numericUpDownTime
            // 
            this.numericUpDownTime.DecimalPlaces = 3;
            this.numericUpDownTime.Location = new System.Drawing.Point(100, 12);
            this.numericUpDownTime.Name = "numericUpDownTime";
            this.numericUpDownTime.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownTime.TabIndex = 1;
            // 
            // labelLName
            // 
            this.labelLName.AutoSize = true;
            this.labelLName.Location = new System.Drawing.Point(12, 44);
            this.labelLName.Name = "labelLName";
            this.labelLName.Size = new System.Drawing.Size(35, 13);
            this.labelLName.TabIndex = 2;
            this.labelLName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(100, 41);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(270, 20);
            this.textBoxName.TabIndex = 3;
            // 
            // labelLDesc
            // 
            this.labelLDesc.AutoSize = true;
            this.labelLDesc.Location = new System.Drawing.Point(12, 73);
            this.labelLDesc.Name = "labelLDesc";
            this.labelLDesc.Size = new System.Drawing.Size(51, 13);
            this.labelLDesc.TabIndex = 4;
            this.labelLDesc.Text = "Comment";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(100, 70);
            this.textBoxDesc.Multiline = true;
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDesc.Size = new System.Drawing.Size(270, 100);
            this.textBoxDesc.TabIndex = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(214, 180);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(295, 180);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AddEditEventForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(382, 215);
            this.Controls.Add(this.labelLTime);
            this.Controls.Add(this.numericUpDownTime);
            this.Controls.Add(this.labelLName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelLDesc);
            this.Controls.Add(this.textBoxDesc);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEditEventForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add User Annotation";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelLTime;
        private System.Windows.Forms.NumericUpDown numericUpDownTime;
        private System.Windows.Forms.Label labelLName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelLDesc;
        private System.Windows.Forms.TextBox textBoxDesc;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
