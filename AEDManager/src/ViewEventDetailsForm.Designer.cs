namespace AEDManager
{
    partial class ViewEventDetailsForm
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
            this.buttonClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTimeStamp = new System.Windows.Forms.Label();
            this.labelEventType = new System.Windows.Forms.Label();
            this.labelLEventType = new System.Windows.Forms.Label();
            this.labelLTimestamp = new System.Windows.Forms.Label();
            this.labelLElapsedTime = new System.Windows.Forms.Label();
            this.labelLDesc = new System.Windows.Forms.Label();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.labelElapsedTime = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(317, 342);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelTimeStamp, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelEventType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelLEventType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelLTimestamp, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelLElapsedTime, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelLDesc, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDesc, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelElapsedTime, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(380, 327);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // labelTimeStamp
            // 
            this.labelTimeStamp.AutoSize = true;
            this.labelTimeStamp.Location = new System.Drawing.Point(80, 0);
            this.labelTimeStamp.MinimumSize = new System.Drawing.Size(40, 0);
            this.labelTimeStamp.Name = "labelTimeStamp";
            this.labelTimeStamp.Size = new System.Drawing.Size(40, 13);
            this.labelTimeStamp.TabIndex = 5;
            // 
            // labelEventType
            // 
            this.labelEventType.AutoSize = true;
            this.labelEventType.Location = new System.Drawing.Point(80, 19);
            this.labelEventType.MinimumSize = new System.Drawing.Size(40, 0);
            this.labelEventType.Name = "labelEventType";
            this.labelEventType.Size = new System.Drawing.Size(40, 13);
            this.labelEventType.TabIndex = 6;
            // 
            // labelLEventType
            // 
            this.labelLEventType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLEventType.AutoSize = true;
            this.labelLEventType.Location = new System.Drawing.Point(12, 22);
            this.labelLEventType.Margin = new System.Windows.Forms.Padding(3);
            this.labelLEventType.Name = "labelLEventType";
            this.labelLEventType.Size = new System.Drawing.Size(62, 13);
            this.labelLEventType.TabIndex = 0;
            this.labelLEventType.Text = "Event Type";
            // 
            // labelLTimestamp
            // 
            this.labelLTimestamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLTimestamp.AutoSize = true;
            this.labelLTimestamp.Location = new System.Drawing.Point(14, 3);
            this.labelLTimestamp.Margin = new System.Windows.Forms.Padding(3);
            this.labelLTimestamp.Name = "labelLTimestamp";
            this.labelLTimestamp.Size = new System.Drawing.Size(60, 13);
            this.labelLTimestamp.TabIndex = 4;
            this.labelLTimestamp.Text = "TimeStamp";
            // 
            // labelLElapsedTime
            // 
            this.labelLElapsedTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLElapsedTime.AutoSize = true;
            this.labelLElapsedTime.Location = new System.Drawing.Point(3, 41);
            this.labelLElapsedTime.Margin = new System.Windows.Forms.Padding(3);
            this.labelLElapsedTime.Name = "labelLElapsedTime";
            this.labelLElapsedTime.Size = new System.Drawing.Size(71, 13);
            this.labelLElapsedTime.TabIndex = 4;
            this.labelLElapsedTime.Text = "Elapsed Time";
            // 
            // labelLDesc
            // 
            this.labelLDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLDesc.AutoSize = true;
            this.labelLDesc.Location = new System.Drawing.Point(23, 60);
            this.labelLDesc.Margin = new System.Windows.Forms.Padding(3);
            this.labelLDesc.Name = "labelLDesc";
            this.labelLDesc.Size = new System.Drawing.Size(51, 13);
            this.labelLDesc.TabIndex = 2;
            this.labelLDesc.Text = "Comment";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(80, 60);
            this.textBoxDesc.Multiline = true;
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.ReadOnly = true;
            this.textBoxDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDesc.Size = new System.Drawing.Size(292, 264);
            this.textBoxDesc.TabIndex = 10;
            // 
            // labelElapsedTime
            // 
            this.labelElapsedTime.AutoSize = true;
            this.labelElapsedTime.Location = new System.Drawing.Point(80, 38);
            this.labelElapsedTime.MinimumSize = new System.Drawing.Size(40, 0);
            this.labelElapsedTime.Name = "labelElapsedTime";
            this.labelElapsedTime.Size = new System.Drawing.Size(40, 13);
            this.labelElapsedTime.TabIndex = 8;
            // 
            // ViewEventDetailsForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(396, 377);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.buttonClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewEventDetailsForm";
            this.Text = "View Event";
            this.Load += new System.EventHandler(this.ViewEventDetailsForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelLEventType;
        private System.Windows.Forms.Label labelLDesc;
        private System.Windows.Forms.Label labelLElapsedTime;
        private System.Windows.Forms.Label labelTimeStamp;
        private System.Windows.Forms.Label labelEventType;
        private System.Windows.Forms.Label labelElapsedTime;
        private System.Windows.Forms.Label labelLTimestamp;
        private System.Windows.Forms.TextBox textBoxDesc;
    }
}
