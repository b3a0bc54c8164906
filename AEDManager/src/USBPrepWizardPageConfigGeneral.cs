/*
 * A wizard page that only hosts a USBWizardControlConfigGeneral filling its main panel, exposed
 * publicly as InnerControl.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace AEDManager
{
	public class USBPrepWizardPageConfigGeneral : WizardPage
	{
		public USBWizardControlConfigGeneral InnerControl;

		public USBPrepWizardPageConfigGeneral()
		{
			// inner control
			InnerControl = new USBWizardControlConfigGeneral();
			InnerControl.Dock = DockStyle.Fill;
			this.MainPanel.Controls.Add(InnerControl);
		}
	}
}
