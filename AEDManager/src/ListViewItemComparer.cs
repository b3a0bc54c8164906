/*
 * Orders ListView rows by the text of one column. Cells are compared as dates when both parse as
 * DateTime and as strings otherwise, and the result is reversed for descending order.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace AEDManager
{
    /// <summary>
    /// Implements the manual sorting of items by column.
    /// </summary>
    class ListViewItemComparer : IComparer
    {
        private int col;
        private SortOrder order;
        public ListViewItemComparer()
        {
            col = 0;
            order = SortOrder.Ascending;
        }
        public ListViewItemComparer(int column, SortOrder order)
        {
            col = column;
            this.order = order;
        }
        public int Compare(object x, object y)
        {
            int returnVal= -1;
             try
            {
                char[] splits = { '(' };
                // Only the text before the first '(' is parsed, using the current culture's date
                // formats; a cell "T (2)" parses "T ".
                DateTime first = DateTime.Parse(((ListViewItem)x).SubItems[col].Text.Split(splits)[0]);
                DateTime second = DateTime.Parse(((ListViewItem)y).SubItems[col].Text.Split(splits)[0]);

                returnVal = System.DateTime.Compare(first, second);
            }
            catch
            {
                  // Reached when either cell fails to parse; both whole cell texts are then
                  // compared with the culture-aware String.Compare.
                  returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            }
             // Determine whether the sort order is descending.
             if (order == SortOrder.Descending)
                 // Invert the value returned by the comparison.
                 returnVal *= -1;
             return returnVal;
        }
    }
}
