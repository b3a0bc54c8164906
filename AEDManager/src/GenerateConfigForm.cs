/*
 * Edits three configuration fields through custom controls bound to an AEDConfigurationData: each
 * control change is copied into the matching field's Value, and Generate closes the form once a
 * model number is entered.
 */
using System;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class GenerateConfigForm : Form
    {
        public GenerateConfigForm(AEDConfigurationData data)
        {
            Data = data;
            InitializeComponent();
        }

        public AEDConfigurationData Data { get; set; }

        /// <summary>
        /// The constructor does not bind the controls; call this after construction so they show
        /// and edit Data's fields.
        /// </summary>
        public void UpdateState()
        {
            txtModelNum.UnderlyingData = Data.ModelNumberFld;
            cbBoxDualLang.UnderlyingData = Data.DualLanguageFld;
            cbBoxGlobalBehaviour.UnderlyingData = Data.GlobalBehaviorFld;
        }

        private void txtModelNum_uiTxtBoxTextChanged(object sender, EventArgs e)
        {
            // An emptied box only shows a message, so the field keeps its last non-empty value.
            if (txtModelNum.TextBoxValue == String.Empty)
            {
                MessageBox.Show(Localize.LocalMessage("localized_string_Invalid_Model_Number","M2001"));
                return;
            }
            else
            {
                Data.ModelNumberFld.Value = txtModelNum.TextBoxValue;
            }
        }

        private void cbBoxDualLang_DataChanged(object sender, EventArgs e)
        {
            Data.DualLanguageFld.Value = cbBoxDualLang.ComboboxStringvalue;
        }

        private void cbBoxGlobalBehaviour_DataChanged(object sender, EventArgs e)
        {
            Data.GlobalBehaviorFld.Value = cbBoxGlobalBehaviour.ComboboxStringvalue;
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Rechecked here because the field may still hold an old value while the box is empty.
            if (txtModelNum.TextBoxValue == String.Empty)
            {
                MessageBox.Show(Localize.LocalMessage("localized_string_Invalid_Model_Number", "M2002"));
                return;
            }

            Dispose();
            Close();
        }
    }
}
