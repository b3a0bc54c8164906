using System;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// First step of the flash drive wizard: one command link per kind of flash drive; a click
    /// raises ChoiceMade with the kind chosen.
    /// </summary>
    public partial class USBWizardControlChooseAction : UserControl
    {
        public enum StickType { Configuration, DataGather, Update }

        public class ChoiceMadeEventArgs : EventArgs
        {
            public StickType UserSelectedStickType;
        }

        public event EventHandler<ChoiceMadeEventArgs> ChoiceMade;

        public USBWizardControlChooseAction()
        {
            InitializeComponent();
            LocalizeForm();
            linkConfiguration.Click += (a, b) => OnChoiceMade(StickType.Configuration);
            linkDataGather.Click += (a, b) => OnChoiceMade(StickType.DataGather);
            linkUpdate.Click += (a, b) => OnChoiceMade(StickType.Update);
        }

        private void OnChoiceMade(StickType type)
        {
            if (ChoiceMade != null)
            {
                ChoiceMade(this, new ChoiceMadeEventArgs { UserSelectedStickType = type });
            }
        }

        private void LocalizeForm()
        {
            Localize localize = new Localize(this);
            labelTop.Text = localize.LocalString("localized_msg_Choose_Flash_Drive_Type");
            linkConfiguration.Text = localize.LocalString("localized_string_Configuration_Flash_Drive");
            linkDataGather.Text = localize.LocalString("localized_string_Data_Gather_Flash_Drive");
            linkUpdate.Text = localize.LocalString("localized_string_Update_Flash_Drive");
        }
    }
}
