using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Provides a user control and data binding for a numeric in cfgpkt.h
    /// </summary>
    public partial class UIConfigNumericUpDownControl : UIConfigUserControl, UIConfigSetting
    {

        private int _scaleFactor;
       
        /// <summary>
        /// Public field, holds no value assigned in this control.
        /// </summary>
        public int NumericupdownPreviousValue;
        /// <summary>
        /// We need to know our parent ShockSettingControl null if this is a general control
        ///  </summary>
        private ShockSettingControl _parent;
        /// <summary>
        ///  used by general controls
        /// </summary>
        /// <param name="parent"></param>
        public void SetParent(ShockSettingControl parent)
        {
            _parent = parent;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public UIConfigNumericUpDownControl()
        {
            // Set before InitializeComponent because every conversion divides by the scale, and a
            // value of 0 would divide by zero.
            _scaleFactor = 1;
            InitializeComponent();
        }
       /// <summary>
        /// Multiplier used to convert cfgpkt.h field data to numeric up down value.
        /// </summary>
        public int ScaleFactor
        {
            set
            {
                // Changing the scale reapplies limits, increments and value at once, so the scale
                // must be nonzero.
                _scaleFactor = value;
                this.UpdateState();
            }
            get
            {
                return _scaleFactor;
            }
        }

        private XMLFieldInt Data
        {
            get { return _data as XMLFieldInt; }
        }


        /// <summary>
        /// Gets or sets the text to display on the control's label.
        /// </summary>
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string DisplayText
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }

        /// <summary>
        /// Indicates whether the help icon will be shown.
        /// </summary>
        public bool ShowHelp
        {
            get
            {
                return helpButton.Visible;
            }
            set
            {
                helpButton.Visible = value;
            }
        }
        /// <summary>
        /// Gets or sets the help text associated with this control.
        /// </summary>
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string HelpText
        {
            get
            {
                return helpButton.HelpText;
            }

            set
            {
                helpButton.HelpText = value;
            }
        }

        /// <summary>
        /// Returns the natural size for the display text label.
        /// Used in UI layout in AED Manager.
        /// </summary>
        public System.Drawing.Size DisplayTextSize
        {
            get
            {
                return label.Size;
            }
        }
        /// <summary>
        /// Gets and sets the minimum size for the display text label
        /// </summary>
        public System.Drawing.Size MinimumDisplayTextSize
        {
            get
            {
                return label.MinimumSize;
            }
            set
            {
                label.MinimumSize = value;
            }
        }

        private bool DataEnabled
        {
            get
            {
                // A setting counts as enabled only when it is bound and currently defined.
                return (Data != null && Data.IsDefined);
            }
        }

        /// <summary>
        /// Updates the control appearance to reflect changes in the associated configuration setting.
        /// </summary>
        public override void UpdateState()
        {
            // With no bound setting the field shows 0 within a placeholder 0-100 range, and both
            // inputs are disabled.
            if (Data == null)
            {
                numericUpDown.Minimum = 0;
                numericUpDown.Maximum = 100;
                numericUpDown.Value = 0;
                numericUpDown.Enabled = false;
                checkBoxSet.Visible = _nullable;
                checkBoxSet.Checked = false;
                checkBoxSet.Enabled = false;
                return;
            }

            // Captures the stored value before the limits are reassigned and writes it back
            // afterwards, so the setting ends as it was before the limits changed.
            string tem = this.Data.Value;

            if (Data.MinValue.HasValue)
            {
                numericUpDown.Minimum = Data.MinValue.Value / _scaleFactor;
            }
            else
            {
                numericUpDown.Minimum = int.MinValue;
            }

            if (Data.MaxValue.HasValue)
            {
                numericUpDown.Maximum = Data.MaxValue.Value / _scaleFactor;
            }
            else
            {
                numericUpDown.Maximum = int.MaxValue;
            }

            if (Data.UIIncrement.HasValue)
            {
                numericUpDown.Increment = Data.UIIncrement.Value / _scaleFactor;
            }
            else
            {
                numericUpDown.Increment = 1;
            }

            if (Data.Increment.HasValue)
            {
                numericUpDown.ValidationIncrement = Data.Increment.Value / _scaleFactor;
                if (!Data.UIIncrement.HasValue)
                {
                    numericUpDown.Increment = Data.Increment.Value / _scaleFactor;
                }
            }

            // Compression-depth behavior is chosen by the control's Name, so renaming either of
            // these controls in the designer silently drops the one-decimal display, the
            // unit-based increment and the range handling in UpdateData and ValidateCompressDepth.
            if (this.Name == "cbAdultMinCompDepth" || this.Name == "cbAdultMaxCompDepth")
            {
                numericUpDown.DecimalPlaces = 1;
                // Divides in double so a fractional limit survives, e.g. MinValue 45 with scale 10
                // gives 4.5 rather than the 4 that integer division would give.
                if (Data.MinValue.HasValue)
                    numericUpDown.Minimum = (decimal)((double)Data.MinValue.Value / _scaleFactor);
                else
                    numericUpDown.Minimum = int.MinValue;

                if (Data.MaxValue.HasValue)
                    numericUpDown.Maximum = (decimal)((double)Data.MaxValue.Value / _scaleFactor);
                else
                    numericUpDown.Maximum = int.MaxValue;
               
                if (Localize.IsBritishUnits(AppConfig.Preferences.Lang))
                {
                    
                    // The fourth int holds the decimal scale in bits 16-23, and 65536 is scale 1,
                    // so this increment is 0.1.
                    numericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
                }
                else
                {
                   
                    // Same encoding with mantissa 2, so the increment is 0.2 when British units
                    // are not in use.
                    numericUpDown.Increment = new decimal(new int[] { 2, 0, 0, 65536 });
                }
            }
            else
            {
                // Integer division truncates, e.g. MinValue 45 with scale 10 gives 4, so the non-depth
                // minimum is a whole display unit; the maximum keeps its fraction.
                if (Data.MinValue.HasValue)
                    numericUpDown.Minimum = Data.MinValue.Value / _scaleFactor;
                else
                    numericUpDown.Minimum = int.MinValue;

                if (Data.MaxValue.HasValue)
                    numericUpDown.Maximum = (decimal)Data.MaxValue.Value / _scaleFactor;
                else
                    numericUpDown.Maximum = int.MaxValue;

            }
            Data.Value = tem;
            checkBoxSet.Visible = _nullable;
            checkBoxSet.Checked = this.DataEnabled;
            // The checkbox stays usable whenever the control is not read-only, even while the
            // setting is undefined, so the user can turn it back on.
            checkBoxSet.Enabled = !IsReadOnly;
            UpdateData();
        }



        private void UpdateData()
        {
            numericUpDown.Enabled = this.DataEnabled && !IsReadOnly;
            if (this.DataEnabled)
            {
                // if cbAdultMaxCompDepth is less than the minimum it goes hay wire
                // make sure they set to the minimum
                if (this.Name =="cbAdultMinCompDepth" || this.Name == "cbAdultMaxCompDepth")
                {
                    // Converts exactly to decimal so a fractional depth is compared without
                    // truncation, e.g. IntValue 45 with scale 10 gives 4.5.
                    decimal NUDval=decimal.Parse(Data.IntValue.Value.ToString());
                    NUDval = (decimal)(NUDval / (decimal)_scaleFactor);
                    // A stored value below the displayed minimum is raised to the minimum times
                    // the scale, so the assignment at 265 is not given a value under Minimum.
                    if (NUDval < numericUpDown.Minimum)
                        Data.IntValue =(int)(((double)numericUpDown.Minimum) * _scaleFactor);
                }
                else
                {
                  
                    // Integer division here, e.g. IntValue 45 with scale 10 compares 4 against
                    // Minimum.
                    if ((Data.IntValue.Value / _scaleFactor)  < numericUpDown.Minimum)
                        Data.IntValue = (int)numericUpDown.Minimum * _scaleFactor;
                }

                // Divides in double so the displayed value keeps its fraction, e.g. 45 / 10 shows
                // 4.5.
                numericUpDown.Value = Math.Min(decimal.Parse(((double)Data.IntValue.Value / _scaleFactor).ToString()), numericUpDown.Maximum);
            }
        }

        private void checkBoxSet_CheckedChanged(object sender, EventArgs e)
        {
            if (Data == null)
                return;
            // Checking the box on an undefined setting restores its default. Unchecking it on a
            // defined setting clears the value, which makes DataEnabled false and disables the
            // numeric field in UpdateData.
            if (Nullable && checkBoxSet.Checked && !Data.IsDefined)
            {
                Data.SetToDefault();
            }
            else if (Nullable && !checkBoxSet.Checked && Data.IsDefined)
            {
                Data.Value = null;
            }
            this.UpdateData();
        }

        /// <summary>
        /// Gets and sets the value of the numeric Up Down field
        /// </summary>
        public int NumericUpDownValue
        {
            get
            {
                int tem = 0;
                // Convert.ToInt32 rounds half to even, so 2.5 returns 2 and 3.5 returns 4.
                if (Convert.ToInt32(numericUpDown.Value) != 0)
                    tem = Convert.ToInt32(numericUpDown.Value);
                return tem;
            }

            set
            {
                numericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Gets NumericUpdown decimal value without any rounding
        /// </summary>
        public decimal NumericUpDownDecimalValue
        {
            get { return this.numericUpDown.Value; }
        }

        /// <summary>
        /// simulate a data change event when the numeric up down changes
        /// </summary>
        public event EventHandler Datachanged;
        /// <summary>
        /// indicate a data change
        /// </summary>
        private void OnDatachanged()
        {
            if (Datachanged != null)
                Datachanged(this, EventArgs.Empty);
        }

       
        private void numericUpDown_ValueChanged_1(object sender, EventArgs e)
        {
            
            OnDatachanged();
        }

        /// <summary>
        /// The min and max comp depths have a very limited operational range
        /// If the value of the comp depth goes out of range, set it to the min or max
        /// </summary>
        public void ValidateCompressDepth()
        {
            // Only the two compression-depth controls are checked; every other control returns
            // without changes.
            if (this.Name != "cbAdultMinCompDepth" && this.Name != "cbAdultMaxCompDepth")
                return;

            numericUpDown.Enabled = this.DataEnabled && !IsReadOnly;
            if (numericUpDown.Enabled)
            {
                if (Data.IntValue.Value < Data.MinValue.Value)
                {
                    // some min comp depths are converted incorrectly
                    if (Data.IntValue.Value + 254 > Data.MinValue.Value)
                    {
                        Data.IntValue = Data.MinValue.Value;
                        numericUpDown.Value = decimal.Parse(((double)Data.IntValue.Value / _scaleFactor).ToString());
                    }
                    else
                    {
                        Logger.Instance.LogString("cbAdultMinCompDepth value too small");
                        throw new AEDUnexpectedDisconnectException(Localize.LocalMessage("localized_string_INVALID", "M2201"));
                    }
                }
                if (Data.IntValue.Value > Data.MaxValue.Value)
                {
                    // Mirrors the minimum check: values less than 254 above the maximum are
                    // clamped to it, and larger ones throw.
                    if (Data.IntValue.Value < Data.MaxValue.Value + 254)
                    {
                        // some max comp depths are converted incorrectly
                        Data.IntValue = Data.MaxValue.Value;
                        numericUpDown.Value = decimal.Parse(((double)Data.IntValue.Value / _scaleFactor).ToString());
                    }
                    else
                    {
                        Logger.Instance.LogString("cbAdultMaxCompDepth value too large");
                        throw new AEDUnexpectedDisconnectException(Localize.LocalMessage("localized_string_INVALID", "M2202"));
                    }
                }
            }
        }
        #region handling of mouse down and keydown
        /// <summary>
        /// simulate a mouse down event when the mouse is pressed on the numeric up down
        /// </summary>
        public event EventHandler Mousedown;
        /// <summary>
        /// indicate a mouse down event
        /// </summary>
        private void OnMouseDown()
        {
            if (Mousedown != null)
                Mousedown(this, EventArgs.Empty);
        }

       private void numericUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown();
        }

       /// <summary>
       /// simulate a key down event when the up or down key is pressed on the numeric up down
       /// </summary>
       public event EventHandler Keydown;
       /// <summary>
       /// indicate a key down event
       /// </summary>
       private void OnKeyDown()
       {
           if (Keydown != null)
               Keydown(this, EventArgs.Empty);
       }

       private void numericUpDown_KeyDown(object sender, KeyEventArgs e)
       {
           // Only the arrow keys raise Keydown; typing or other keys raise nothing.
           if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
           {
               OnKeyDown();
           }
       }

       #endregion

        private void numericUpDown_MouseUp(object sender, MouseEventArgs e)
        {
           // Mouse-up is passed to the owning ShockSettingControl only when one was set through
           // SetParent.
           if (_parent != null)
               _parent.cbControl_MouseUp(sender, e);
        }
        
    }
}
