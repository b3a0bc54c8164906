using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Shows a date field held as whole seconds since Globals.EPOCH (the manufacture date). The
    /// owner writes the picked date back to the field from ValueChanged.
    /// </summary>
    public partial class UICalanderControl : UIConfigUserControl, UIConfigSetting
    {
        public UICalanderControl()
        {
            InitializeComponent();
        }

        public string DisplayText
        {
            get { return this.label.Text; }
            set { this.label.Text = value; }
        }

        public System.Drawing.Size DisplayTextSize
        {
            get { return this.label.Size; }
        }

        public System.Drawing.Size MinimumDisplayTextSize
        {
            get { return this.label.MinimumSize; }
            set { this.label.MinimumSize = value; }
        }

        public bool ShowHelp
        {
            get { return helpButton.Visible; }
            set { helpButton.Visible = value; }
        }

        [Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string HelpText
        {
            get { return this.helpButton.HelpText; }
            set { this.helpButton.HelpText = value; }
        }

        /// <summary>
        /// Raised when the user picks another date; not raised when UpdateState loads the field.
        /// </summary>
        public event EventHandler ValueChanged;

        public DateTime GetManufacturedate
        {
            // The time of day is dropped, so callers always get midnight of the picked date.
            get { return this.dateTimePicker.Value.Date; }
        }

        public override void UpdateState()
        {
            if (_data == null)
                return;

            this.dateTimePicker.Enabled = !this.IsReadOnly;
            // An undefined field leaves the picker on whatever date it showed before.
            if (_data.IsDefined)
            {
                this.dateTimePicker.ValueChanged -= dateTimePicker_ValueChanged;
                // The field holds whole seconds after EPOCH, so 86400 shows the day after EPOCH;
                // the cast requires the bound field to be an XMLFieldInt.
                this.dateTimePicker.Value = Globals.EPOCH.AddSeconds(((XMLFieldInt)_data).IntValue.Value);
                this.dateTimePicker.ValueChanged += dateTimePicker_ValueChanged;
            }
        }

        public void setReadOnly(bool _status)
        {
            // UpdateState resets this from IsReadOnly, so the flag set here lasts only until the
            // next UpdateState.
            this.dateTimePicker.Enabled = !_status;
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }
    }
}
