using System;
using System.IO;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Lets the user pick the removable drive to prepare for a configuration upgrade; fixed drives
    /// are listed too, as Mono on Linux reports a stick as Fixed. The AED itself (volume label
    /// CSCHAMMER) is not offered.
    /// </summary>
    public partial class SelectDrive : Form
    {
        public SelectDrive()
        {
            InitializeComponent();
            this.Text = Localize.LocalMessage("localized_string_Select_Drive");
            labelDrives.Text = Localize.LocalMessage("localized_string_USB_Flash_Drive");
            buttonOK.Text = Localize.LocalMessage("localized_string_OK");
            buttonCancel.Text = Localize.LocalMessage("localized_string_Cancel");

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                try
                {
                    if (drive.IsReady && (drive.DriveType == DriveType.Removable || drive.DriveType == DriveType.Fixed) && Utility.VolumeLabel(drive) != "CSCHAMMER")
                        listBoxDrives.Items.Add(drive);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString(ex.ToString());
                }
            }
        }

        /// <summary>
        /// The chosen drive, or null when none is selected.
        /// </summary>
        public DriveInfo SelectedDrive
        {
            get { return listBoxDrives.SelectedItem as DriveInfo; }
        }
    }
}
