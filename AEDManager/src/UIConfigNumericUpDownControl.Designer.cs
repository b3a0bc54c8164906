namespace AEDManager
{
    partial class UIConfigNumericUpDownControl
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxSet = new System.Windows.Forms.CheckBox();
            this.label = new System.Windows.Forms.Label();
            this.numericUpDown = new CustomNumericUpDown();
            this.helpButton = new HelpButton();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.checkBoxSet);
            this.flowLayoutPanel1.Controls.Add(this.label);
            this.flowLayoutPanel1.Controls.Add(this.numericUpDown);
            this.flowLayoutPanel1.Controls.Add(this.helpButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(122, 26);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // checkBoxSet
            // 
            this.checkBoxSet.AutoSize = true;
            this.checkBoxSet.Location = new System.Drawing.Point(3, 3);
            this.checkBoxSet.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.checkBoxSet.Name = "checkBoxSet";
            this.checkBoxSet.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.checkBoxSet.Size = new System.Drawing.Size(15, 17);
            this.checkBoxSet.TabIndex = 22;
            this.checkBoxSet.UseVisualStyleBackColor = true;
            this.checkBoxSet.CheckedChanged += new System.EventHandler(this.checkBoxSet_CheckedChanged);
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(18, 0);
            this.label.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label.Name = "label";
            this.label.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label.Size = new System.Drawing.Size(35, 19);
            this.label.TabIndex = 20;
            this.label.Text = "label1";
            this.label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDown
            // 
            this.numericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.numericUpDown.Location = new System.Drawing.Point(59, 3);
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.ReadOnly = true;
            this.numericUpDown.Size = new System.Drawing.Size(44, 20);
            this.numericUpDown.TabIndex = 23;
            this.numericUpDown.ValidationIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged_1);
            this.numericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_KeyDown);
            this.numericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.numericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.Transparent;
            this.helpButton.Cursor = System.Windows.Forms.Cursors.Help;
            this.helpButton.FlatAppearance.BorderSize = 0;
            this.helpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.helpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpButton.HelpText = "";
            this.helpButton.ImageIndex = 0;
            this.helpButton.Location = new System.Drawing.Point(106, 0);
            this.helpButton.Margin = new System.Windows.Forms.Padding(0);
            this.helpButton.Name = "helpButton";
            this.helpButton.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.helpButton.Selected = false;
            this.helpButton.Size = new System.Drawing.Size(16, 16);
            this.helpButton.TabIndex = 24;
            this.helpButton.UseVisualStyleBackColor = true;
            // 
            // UIConfigNumericUpDownControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UIConfigNumericUpDownControl";
            this.Size = new System.Drawing.Size(122, 26);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox checkBoxSet;
        private System.Windows.Forms.Label label;
        private CustomNumericUpDown numericUpDown;
        private HelpButton helpButton;
    }
}
