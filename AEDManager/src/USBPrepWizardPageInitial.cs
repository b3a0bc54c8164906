/*
 * The wizard's first page, hosting a USBWizardControlChooseAction; it starts with Back and Next
 * disabled, and nothing in this class enables them again.
 */
using System.Windows.Forms;

namespace AEDManager
{
    public class USBPrepWizardPageInitial : WizardPage
    {
        public USBWizardControlChooseAction InnerControl;

        public USBPrepWizardPageInitial()
        {
            BackEnabled = false;
            NextEnabled = false;
            
            // inner control
            InnerControl = new USBWizardControlChooseAction();
            InnerControl.Dock = DockStyle.Fill;
            this.MainPanel.Controls.Add(InnerControl);
        }
    }
}
