/*
 * A search window over an event list handed in by its caller. The entered phrase is matched,
 * ignoring case, against the first three columns of every item. Matching rows are copied into this
 * form's list view, sorted and sized to their content. Results are filled in only at factory user
 * level.
 */
using System;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class evntSearchFrom : Form
    {
        ListView.ListViewItemCollection EventItems;
        public evntSearchFrom(ListView.ListViewItemCollection items)
        {
            InitializeComponent();
            EventItems = items;
        }

        private void EventSearch_Click(object sender, EventArgs e)
        {
            if (EvntSearchTxt.Text == "")
            {
                MessageBox.Show("Please enter a search phrase");
                return;
            }

            if(EventItems == null)
            {
                MessageBox.Show("Invalid event list");
                return;
            }

            listViewEventLog.Items.Clear();

            // At any other user level the list is just cleared, so the search shows nothing.
            if (AppConfig.UserLevel == Permission.FACTORY)
            {
                string itemTime, itemEvType, itemSubInfo;
                string keyword = EvntSearchTxt.Text.ToLower();
                if (EventItems.Count != 0)
                {
                    foreach (ListViewItem item in EventItems)
                    {
                        // Each item needs at least three subitems, or the indexing throws.
                        itemTime = item.SubItems[0].Text.ToLower();
                        itemEvType = item.SubItems[1].Text.ToLower();
                        itemSubInfo = item.SubItems[2].Text.ToLower();

                        if (itemTime.Contains(keyword) || itemEvType.Contains(keyword) || itemSubInfo.Contains(keyword))
                        {
                            // New items are built because a ListViewItem cannot belong to two
                            // ListViews at once.
                            ListViewItem newItem = new ListViewItem(item.SubItems[0].Text);
                            newItem.SubItems.Add(item.SubItems[1].Text);
                            newItem.SubItems.Add(item.SubItems[2].Text);
                            listViewEventLog.Items.Add(newItem);
                        }
                    }
                }
            }

            listViewEventLog.Sorting = System.Windows.Forms.SortOrder.Ascending;
            // Row order is decided by ListViewItemComparer.
            this.listViewEventLog.ListViewItemSorter = new ListViewItemComparer();
            this.listViewEventLog.Sort();
            this.listViewEventLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
