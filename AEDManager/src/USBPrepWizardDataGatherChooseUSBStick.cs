/*
 * A wizard page that lists removable drives so the user can pick one, with a button that rebuilds
 * the list. Each list item carries its DriveInfo in Tag, and SelectedDrive hands back that object,
 * or null when nothing is selected. Next is marked as the finish step on this page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace AEDManager
{
    public class USBPrepWizardDataGatherChooseUSBStick : WizardPage
    {
        private ListView listView;
        private Button buttonRefresh;

        private Localize _localize;

        public USBPrepWizardDataGatherChooseUSBStick()
        {
            // create the list view
            listView = new ListView();
            listView.FullRowSelect = true;
            // Single selection means SelectedDrive only ever has one item to look at.
            listView.MultiSelect = false;
            listView.View = View.List;
            listView.MinimumSize = new System.Drawing.Size(0, 200);

            _localize = new Localize(this);
            // create the refresh button
            buttonRefresh = new Button();
            buttonRefresh.Text = _localize.LocalString("localized_string_not_available");
            buttonRefresh.Click += new EventHandler(buttonRefresh_Click);
            this.BackVisible = true;
            this.NextVisible = true;
            this.NextIsFinish = true;
            
            WizardContent wc = new WizardContent();
            wc.Title = "Not Used";
            // The list is filled once during construction, before the controls are added to the
            // content.
            RefreshList();

            wc.AddControl(listView);
            wc.AddControl(buttonRefresh);

            wc.Dock = DockStyle.Fill;
            this.MainPanel.Controls.Add(wc);
        }


        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void RefreshList()
        {
            // Clearing first means a refresh drops drives that have been removed since the last
            // fill.
            listView.Items.Clear();

            ListViewItem item;

            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                try
                {
                    // Skips A:\, then drives that are not ready, then non-removable ones, and last
                    // any volume labeled CSCHAMMER; readiness is checked before the type and label
                    // are read.
                    if((drive.RootDirectory.Name != "A:\\"))			// Assume drives only exist if ready
                        if(drive.IsReady)
                            if (drive.DriveType == DriveType.Removable)
                                 if (Utility.VolumeLabel(drive) != "CSCHAMMER") // skip the service tool drive with this volume label
                                 {
                                     item = listView.Items.Add(drive.RootDirectory.FullName + " (" + 
                                                                         Utility.VolumeLabel(drive) + ")");
                                     item.Tag = drive;
                                 }
                }
                catch (Exception ex)
                {
                    // A drive that throws while being queried is logged and left out, and the loop
                    // goes on with the rest.
                    Logger.Instance.LogString(ex.ToString());
                }
            }
        }

        public DriveInfo SelectedDrive
        {
            get
            {
                if (listView.SelectedItems.Count > 0)
                {
                    return listView.SelectedItems[0].Tag as DriveInfo;
                }
                return null;
            }
        }

    }
}
