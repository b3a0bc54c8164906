using System;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Asks which kind of configuration template to save: the full configuration or only its CPR
    /// settings.
    /// </summary>
    public partial class TemplateSaveForm : Form
    {
        public enum ExportTypes
        {
            Full,
            CPR
        }

        public TemplateSaveForm()
        {
            InitializeComponent();
            // The designer texts are replaced by localized ones.
            this.Text = Localize.LocalMessage("localized_string_Configuration_Template_Export");
            radioButtonFull.Text = Localize.LocalMessage("localized_string_Configuration_Template");
            radioButtonCPR.Text = Localize.LocalMessage("localized_string_CPR_Configuration_Template");
            buttonOK.Text = Localize.LocalMessage("localized_string_OK");
            buttonCancel.Text = Localize.LocalMessage("localized_string_Cancel");
        }

        public ExportTypes ExportType
        {
            // Anything but a checked CPR button counts as Full; the designer starts with Full
            // checked, so accepting the dialog unchanged exports the full configuration.
            get { return radioButtonCPR.Checked ? ExportTypes.CPR : ExportTypes.Full; }
        }
    }
}
