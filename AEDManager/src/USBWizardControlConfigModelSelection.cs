using System.Collections.Generic;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Lets the user tick the AED models that the configuration flash drive is prepared for.
    /// </summary>
    public partial class USBWizardControlConfigModelSelection : UserControl
    {
        public enum AEDModels { Model7700 }

        public USBWizardControlConfigModelSelection()
        {
            InitializeComponent();
            LocalizeForm();
        }

        /// <summary>
        /// The ticked models, in the order of the boxes; empty when none is ticked.
        /// </summary>
        public List<AEDModels> UserSelectedModels
        {
            get
            {
                List<AEDModels> models = new List<AEDModels>();
                if (cbModel7700.Checked)
                {
                    models.Add(AEDModels.Model7700);
                }
                return models;
            }
        }

        private void LocalizeForm()
        {
            Localize localize = new Localize(this);
            labelTop.Text = localize.LocalString("localized_msg_Select_AED_Models");
            // The model name is a fixed string, as on the general settings page.
            cbModel7700.Text = "Powerheart 7700";
        }
    }
}
