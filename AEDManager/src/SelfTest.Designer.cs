namespace AEDManager
{
    partial class SelfTest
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
            this.labelSelfTests = new System.Windows.Forms.Label();
            this.labelErrors = new System.Windows.Forms.Label();
            this.listViewSelfTests = new System.Windows.Forms.ListView();
            this.chSTDateTime = new System.Windows.Forms.ColumnHeader();
            this.chSTSelfTest = new System.Windows.Forms.ColumnHeader();
            this.chSTDetails = new System.Windows.Forms.ColumnHeader();
            this.listViewErrors = new System.Windows.Forms.ListView();
            this.chErrDateTime = new System.Windows.Forms.ColumnHeader();
            this.chErrID = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.labelSelfTests, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelErrors, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listViewSelfTests, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.listViewErrors, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(634, 200);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelSelfTests
            // 
            this.labelSelfTests.AutoSize = true;
            this.labelSelfTests.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelfTests.Name = "labelSelfTests";
            this.labelSelfTests.TabIndex = 0;
            this.labelSelfTests.Text = "Self-Test History";
            // 
            // labelErrors
            // 
            this.labelErrors.AutoSize = true;
            this.labelErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelErrors.Name = "labelErrors";
            this.labelErrors.TabIndex = 1;
            this.labelErrors.Text = "Current Errors";
            // 
            // listViewSelfTests
            // 
            this.listViewSelfTests.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSTDateTime,
            this.chSTSelfTest,
            this.chSTDetails});
            this.listViewSelfTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSelfTests.FullRowSelect = true;
            this.listViewSelfTests.Name = "listViewSelfTests";
            this.listViewSelfTests.TabIndex = 2;
            this.listViewSelfTests.UseCompatibleStateImageBehavior = false;
            this.listViewSelfTests.View = System.Windows.Forms.View.Details;
            // 
            // chSTDateTime
            // 
            this.chSTDateTime.Text = "Date/Time";
            this.chSTDateTime.Width = 130;
            // 
            // chSTSelfTest
            // 
            this.chSTSelfTest.Text = "Self-Test";
            this.chSTSelfTest.Width = 80;
            // 
            // chSTDetails
            // 
            this.chSTDetails.Text = "Details";
            this.chSTDetails.Width = 250;
            // 
            // listViewErrors
            // 
            this.listViewErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chErrDateTime,
            this.chErrID});
            this.listViewErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewErrors.FullRowSelect = true;
            this.listViewErrors.Name = "listViewErrors";
            this.listViewErrors.TabIndex = 3;
            this.listViewErrors.UseCompatibleStateImageBehavior = false;
            this.listViewErrors.View = System.Windows.Forms.View.Details;
            // 
            // chErrDateTime
            // 
            this.chErrDateTime.Text = "Date/Time";
            this.chErrDateTime.Width = 130;
            // 
            // chErrID
            // 
            this.chErrID.Text = "Error ID";
            this.chErrID.Width = 80;
            // 
            // SelfTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SelfTest";
            this.Size = new System.Drawing.Size(634, 200);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelSelfTests;
        private System.Windows.Forms.Label labelErrors;
        private System.Windows.Forms.ListView listViewSelfTests;
        private System.Windows.Forms.ColumnHeader chSTDateTime;
        private System.Windows.Forms.ColumnHeader chSTSelfTest;
        private System.Windows.Forms.ColumnHeader chSTDetails;
        private System.Windows.Forms.ListView listViewErrors;
        private System.Windows.Forms.ColumnHeader chErrDateTime;
        private System.Windows.Forms.ColumnHeader chErrID;
    }
}
