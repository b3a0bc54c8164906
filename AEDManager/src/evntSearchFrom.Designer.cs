namespace AEDManager
{
    partial class evntSearchFrom
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tblLayPnlEvents = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listViewEventLog = new System.Windows.Forms.ListView();
            this.chEVTime = new System.Windows.Forms.ColumnHeader();
            this.chEVEventType = new System.Windows.Forms.ColumnHeader();
            this.chSubInfo = new System.Windows.Forms.ColumnHeader();
            this.EventSearch = new System.Windows.Forms.Button();
            this.EvntSearchTxt = new System.Windows.Forms.TextBox();
            this.tblLayPnlEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayPnlEvents
            // 
            this.tblLayPnlEvents.AutoScroll = true;
            this.tblLayPnlEvents.ColumnCount = 1;
            this.tblLayPnlEvents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayPnlEvents.Controls.Add(this.label1, 0, 1);
            this.tblLayPnlEvents.Controls.Add(this.label2, 0, 0);
            this.tblLayPnlEvents.Controls.Add(this.listViewEventLog, 0, 2);
            this.tblLayPnlEvents.Controls.Add(this.EventSearch, 0, 4);
            this.tblLayPnlEvents.Controls.Add(this.EvntSearchTxt, 0, 3);
            this.tblLayPnlEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlEvents.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlEvents.Name = "tblLayPnlEvents";
            this.tblLayPnlEvents.RowCount = 5;
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tblLayPnlEvents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayPnlEvents.Size = new System.Drawing.Size(1072, 636);
            this.tblLayPnlEvents.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(497, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Event Log";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 8);
            this.label2.TabIndex = 4;
            this.label2.Text = "label2";
            // 
            // listViewEventLog
            // 
            this.listViewEventLog.AutoArrange = false;
            this.listViewEventLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chEVTime,
            this.chEVEventType,
            this.chSubInfo});
            this.listViewEventLog.FullRowSelect = true;
            this.listViewEventLog.Location = new System.Drawing.Point(3, 31);
            this.listViewEventLog.MultiSelect = false;
            this.listViewEventLog.Name = "listViewEventLog";
            this.listViewEventLog.Size = new System.Drawing.Size(1057, 543);
            this.listViewEventLog.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewEventLog.TabIndex = 2;
            this.listViewEventLog.UseCompatibleStateImageBehavior = false;
            this.listViewEventLog.View = System.Windows.Forms.View.Details;
            // 
            // chEVTime
            // 
            this.chEVTime.Tag = "chEVTime";
            this.chEVTime.Text = "Time";
            this.chEVTime.Width = 71;
            // 
            // chEVEventType
            // 
            this.chEVEventType.Tag = "chEVEventType";
            this.chEVEventType.Text = "Event Type";
            this.chEVEventType.Width = 105;
            // 
            // chSubInfo
            // 
            this.chSubInfo.Text = "Sub Information";
            this.chSubInfo.Width = 209;
            // 
            // EventSearch
            // 
            this.EventSearch.Location = new System.Drawing.Point(3, 609);
            this.EventSearch.Name = "EventSearch";
            this.EventSearch.Size = new System.Drawing.Size(75, 23);
            this.EventSearch.TabIndex = 5;
            this.EventSearch.Text = "Search";
            this.EventSearch.UseVisualStyleBackColor = true;
            this.EventSearch.Click += new System.EventHandler(this.EventSearch_Click);
            // 
            // EvntSearchTxt
            // 
            this.EvntSearchTxt.Location = new System.Drawing.Point(3, 580);
            this.EvntSearchTxt.Name = "EvntSearchTxt";
            this.EvntSearchTxt.Size = new System.Drawing.Size(546, 20);
            this.EvntSearchTxt.TabIndex = 6;
            // 
            // evntSearchFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 636);
            this.Controls.Add(this.tblLayPnlEvents);
            this.Name = "evntSearchFrom";
            this.Text = "EventSearchForm";
            this.tblLayPnlEvents.ResumeLayout(false);
            this.tblLayPnlEvents.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tblLayPnlEvents;
        private System.Windows.Forms.ListView listViewEventLog;
        private System.Windows.Forms.ColumnHeader chEVTime;
        private System.Windows.Forms.ColumnHeader chEVEventType;
        private System.Windows.Forms.ColumnHeader chSubInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button EventSearch;
        private System.Windows.Forms.TextBox EvntSearchTxt;
    }
}
