/*
 * A wizard page whose whole content is a public USBWizardControlConfigurationSetup docked to fill
 * its main panel, so callers work through InnerControl.
 */
using System.Windows.Forms;

namespace AEDManager
{
    public class USBPrepWizardPageConfigurationSetup : WizardPage
    {
        public USBWizardControlConfigurationSetup InnerControl;

        public USBPrepWizardPageConfigurationSetup()
        {
            // inner control
            InnerControl = new USBWizardControlConfigurationSetup();
            InnerControl.Dock = DockStyle.Fill;
            this.MainPanel.Controls.Add(InnerControl);
        }
    }
}
