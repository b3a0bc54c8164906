using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Introduction to the configuration steps of the flash drive wizard; it only shows text.
    /// </summary>
    public partial class USBWizardControlConfigOverview : UserControl
    {
        public USBWizardControlConfigOverview()
        {
            InitializeComponent();
            LocalizeForm();
        }

        private void LocalizeForm()
        {
            Localize localize = new Localize(this);
            labelTop.Text = localize.LocalString("localized_string_AED_Configuration");
            label2.Text = localize.LocalString("localized_msg_Config_Overview");
        }
    }
}
