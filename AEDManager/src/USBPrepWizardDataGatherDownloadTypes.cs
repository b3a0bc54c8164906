/*
 * A wizard page of check boxes that choose which data to pull from the AED, with a localized title
 * and labels. The boxes are public so the wizard can read their Checked state once the user is
 * past this page.
 */
using System.Windows.Forms;

namespace AEDManager
{
    public class USBPrepWizardDataGatherDownloadTypes : WizardPage
    {
        public CheckBox cbAEDInfo;
        public CheckBox cbRescueData1;
        public CheckBox cbErrorLog;
        public CheckBox cbSystemLog;
        public CheckBox cbConfiguration;


        private Localize _localize;

        public USBPrepWizardDataGatherDownloadTypes()
        {
            this.BackVisible = true;
            this.NextVisible = true;

            WizardContent wc = new WizardContent();

            _localize = new Localize(this);
            wc.Title = _localize.LocalString("factory_msg_specify_data_to_retrieve");

            // AED data
            this.cbAEDInfo = new CheckBox();
            this.cbAEDInfo.Text = _localize.LocalString("localized_string_General_AED_Information");            
            this.cbAEDInfo.Checked = true;
            // Checked and disabled, so general AED information is always included and cannot be
            // turned off.
            this.cbAEDInfo.Enabled = false;
            wc.AddControl(this.cbAEDInfo);

            // AED Configuration data
            this.cbConfiguration = new CheckBox();
            this.cbConfiguration.Text = _localize.LocalString("localized_string_AED_Configuration");            
            this.cbConfiguration.Checked = true;
            // Configuration is likewise always included and cannot be turned off.
            this.cbConfiguration.Enabled = false;
            wc.AddControl(this.cbConfiguration);

            // Rescue data
            this.cbRescueData1 = new CheckBox();
            // Rescues, the error log and the system log start unchecked and are left to the user.
            this.cbRescueData1.Text = _localize.LocalString("localized_string_Rescues");
            wc.AddControl(this.cbRescueData1);

            // error log
            this.cbErrorLog = new CheckBox();
            this.cbErrorLog.Text = _localize.LocalString("localized_string_Error_Log");
            wc.AddControl(this.cbErrorLog);

            //system log
            this.cbSystemLog = new CheckBox();
            this.cbSystemLog.Text = _localize.LocalString("factory_string_System_Log");           
            wc.AddControl(this.cbSystemLog);

            
            wc.Dock = DockStyle.Fill;
            this.MainPanel.Controls.Add(wc);
   
           
        }
    }
}
