namespace AEDManager
{
    partial class ImportExportWizard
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 322);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportExportWizard";
            this.Text = "ImportExportWizard";
            this.ResumeLayout(false);
        }
    }
}
