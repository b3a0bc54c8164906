/*
 * Lets the user place a named, commented user annotation at a time in a rescue's ECG recording,
 * and hands it back through RescueEvent. Times are shown in seconds and converted to and from
 * sample offsets using the ECG's samples per second.
 */
using System;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Adds or edits a user annotation on a rescue's waveform. The position is edited in seconds
    /// and kept within the rescue's samples.
    /// </summary>
    public partial class AddEditEventForm : Form
    {
        private AEDRescueData _data;
        private RescueMetaData _rescueEvent;

        public AddEditEventForm(int numSamples, int offset, AEDRescueData data)
        {
            InitializeComponent();
            _data = data;
            int samplesPerSecond = data.ECGData.SamplesPerSecond;
            // The last sample is the upper limit: 2500 samples at 250 per second give a maximum of
            // 9.996 s. Maximum is set before Value because the control rejects a Value above its
            // Maximum, so offset must lie between 0 and numSamples - 1.
            numericUpDownTime.Maximum = (decimal)(numSamples - 1) / samplesPerSecond;
            numericUpDownTime.Value = (decimal)offset / samplesPerSecond;
            LocalizeUiText();
            this.Text = Localize.LocalMessage("localized_string_Add_User_Annotation");
        }

        public AddEditEventForm(int numSamples, int offset, AEDRescueData data, string name, string description)
            : this(numSamples, offset, data)
        {
            textBoxName.Text = name;
            textBoxDesc.Text = description;
            // This is set after the chained constructor runs, so it replaces the Add title.
            this.Text = Localize.LocalMessage("localized_string_Edit_User_Annotation");
        }

        /// <summary>
        /// The annotation made from the entries; set when the user presses OK.
        /// </summary>
        public RescueMetaData RescueEvent
        {
            get { return _rescueEvent; }
        }

        private void LocalizeUiText()
        {
            labelLTime.Text = Localize.LocalMessage("localized_string_Elapsed_Time");
            labelLName.Text = Localize.LocalMessage("localized_string_Name");
            labelLDesc.Text = Localize.LocalMessage("localized_string_Comment");
            buttonOK.Text = Localize.LocalMessage("localized_string_OK");
            buttonCancel.Text = Localize.LocalMessage("localized_string_Cancel");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Seconds are turned back into the nearest sample: 2.004 s at 250 per second gives
            // offset 501.
            int offset = (int)Math.Round(numericUpDownTime.Value * _data.ECGData.SamplesPerSecond);
            _rescueEvent = new RescueAnnotationUser(offset, _data, textBoxDesc.Text, textBoxName.Text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
