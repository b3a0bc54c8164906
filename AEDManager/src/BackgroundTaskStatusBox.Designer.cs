namespace AEDManager
{
    partial class BackgroundTaskStatusBox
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
            this.labelMain = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMain
            // 
            this.labelMain.AutoSize = true;
            this.labelMain.Location = new System.Drawing.Point(60, 17);
            this.labelMain.Name = "labelMain";
            this.labelMain.Size = new System.Drawing.Size(76, 13);
            this.labelMain.TabIndex = 0;
            this.labelMain.Text = "Please Wait ...";
            // 
            // BackgroundTaskStatusBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(213, 43);
            this.ControlBox = false;
            this.Controls.Add(this.labelMain);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(221, 77);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(221, 77);
            this.Name = "BackgroundTaskStatusBox";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Operation In Progress";
            this.Load += new System.EventHandler(this.BackgroundTaskStatusBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelMain;
    }
}
