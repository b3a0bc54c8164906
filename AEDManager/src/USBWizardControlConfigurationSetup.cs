using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Configuration setup step of the flash drive wizard; it only shows text.
    /// </summary>
    public partial class USBWizardControlConfigurationSetup : UserControl
    {
        public USBWizardControlConfigurationSetup()
        {
            InitializeComponent();
            LocalizeForm();
        }

        private void LocalizeForm()
        {
            Localize localize = new Localize(this);
            labelTop.Text = localize.LocalString("localized_string_Configuration");
            label2.Text = localize.LocalString("localized_msg_Config_Setup");
        }
    }
}
