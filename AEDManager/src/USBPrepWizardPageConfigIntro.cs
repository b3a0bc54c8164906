/*
 * A wizard page that only hosts a USBWizardControlConfigOverview, docked to fill the page's main
 * panel and exposed as InnerControl.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace AEDManager
{
	public class USBPrepWizardPageConfigIntro : WizardPage
	{
		public USBWizardControlConfigOverview InnerControl;
		public USBPrepWizardPageConfigIntro()
		{
			// inner control
			InnerControl = new USBWizardControlConfigOverview();
			InnerControl.Dock = DockStyle.Fill;
			this.MainPanel.Controls.Add(InnerControl);
		}
	}
}
