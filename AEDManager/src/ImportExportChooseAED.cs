/*
 * Wizard page that lists every AED in the given store and reports which one the user picked; the
 * wizard reads SelectedAED when Next is pressed.
 */
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// A page of a wizard for choosing an AED.
    /// </summary>
    public class ImportExportChooseAED : WizardPage
    {
        ListView listView;

        /// <summary>
        /// The list is filled once here, showing each record as "UserID (Serial)" with the record
        /// kept in the item's Tag.
        /// </summary>
        public ImportExportChooseAED(AEDStore backingStore) : base()
        {
            listView = new ListView();
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            listView.View = View.List;
            listView.MinimumSize = new System.Drawing.Size(0, 200);

            BackVisible = true;
            NextVisible = true;
            NextIsFinish = true;

            var content = new WizardContent();
            content.Title = "Please choose an AED";
            foreach (AedRecord aedRecord in backingStore.AllAEDs)
            {
                var item = listView.Items.Add(aedRecord.UserID + " (" + aedRecord.Serial + ")");
                item.Tag = aedRecord;
            }
            content.AddControl(listView);
            content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Controls.Add(content);
        }

        public AedRecord SelectedAED
        {
            get
            {
                // MultiSelect is off, so only the first selected item matters; returns null with
                // no selection or when the Tag is not an AedRecord.
                return (listView.SelectedItems.Count > 0) ? listView.SelectedItems[0].Tag as AedRecord : null;
            }
        }
    }
}
