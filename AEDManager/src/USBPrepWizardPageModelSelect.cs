/*
 * A wizard page whose content is a public USBWizardControlConfigModelSelection filling its main
 * panel, which callers reach through InnerControl.
 */
using System.Windows.Forms;

namespace AEDManager
{
    public class USBPrepWizardPageModelSelect : WizardPage
    {
        public USBWizardControlConfigModelSelection InnerControl;

        public USBPrepWizardPageModelSelect()
        {
            // inner control
            InnerControl = new USBWizardControlConfigModelSelection();
            InnerControl.Dock = DockStyle.Fill;
            this.MainPanel.Controls.Add(InnerControl);
        }
    }
}
