using System;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Edits the shock fields of one patient type (adult or pediatric): the shock energy protocol,
    /// the VF/VT rate, and the SVT setting with its rate.
    /// </summary>
    public partial class ShockSettingControl : UserControl
    {
        /// <summary>
        /// The configuration fields shown by one ShockSettingControl. EnergyOptions holds the
        /// three energies joined by spaces, for example "Low Low High".
        /// </summary>
        public class ShockData
        {
            public XMLFieldInt VFVTRate;
            public XMLFieldInt SVTRate;
            public XMLFieldEnumeration SVTSetting;
            public XMLFieldEnumeration FirstEnergy;
            public XMLFieldEnumeration SecondEnergy;
            public XMLFieldEnumeration ThirdEnergy;
            public XMLFieldEnumeration EnergyOptions;

            public ShockData(XMLFieldInt vfvtRate, XMLFieldInt svtRate, XMLFieldEnumeration svtSetting, XMLFieldEnumeration firstEnergy,
                XMLFieldEnumeration secondEnergy, XMLFieldEnumeration thirdEnergy, XMLFieldEnumeration energyOptions)
            {
                VFVTRate = vfvtRate;
                SVTRate = svtRate;
                SVTSetting = svtSetting;
                FirstEnergy = firstEnergy;
                SecondEnergy = secondEnergy;
                ThirdEnergy = thirdEnergy;
                EnergyOptions = energyOptions;
            }
        }

        private ShockData _data;
        private bool _nullStateEnabled;
        private bool _readOnly;

        public ShockSettingControl()
        {
            InitializeComponent();
            // Mouse-up on the numeric fields is passed back here through cbControl_MouseUp.
            numericVFVTRate.SetParent(this);
            numericSVTRate.SetParent(this);
        }

        public event EventHandler DataChanged;

        public ShockData UnderlyingData
        {
            get { return _data; }
            set
            {
                _data = value;
                UpdateState();
            }
        }

        public bool NullStateEnabled
        {
            get { return _nullStateEnabled; }
            set
            {
                _nullStateEnabled = value;
                foreach (UIConfigSetting ctrl in ConfigControl.GetUIConfigControls(this))
                    ctrl.Nullable = value;
            }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                foreach (UIConfigSetting ctrl in ConfigControl.GetUIConfigControls(this))
                    ctrl.ReadOnly = value;
            }
        }

        /// <summary>
        /// Binds the child controls to the fields. The SVT rate is only editable when the SVT
        /// setting is Value, the same rule AEDConfigurationData.IsValid checks.
        /// </summary>
        private void UpdateState()
        {
            if (_data == null)
                return;
            cbShockEnergyProtocol.UnderlyingData = _data.EnergyOptions;
            numericVFVTRate.UnderlyingData = _data.VFVTRate;
            cbSVTSetting.UnderlyingData = _data.SVTSetting;
            UpdateSVTRate();
        }

        private void UpdateSVTRate()
        {
            numericSVTRate.UnderlyingData = _data.SVTSetting.Value == SVTSetting.Value.ToString() ? _data.SVTRate : null;
        }

        public void LocalizeUiText()
        {
            labelVFVTPerMin.Text = Localize.LocalMessage("localized_string_per_min");
            labelSVTPerMin.Text = Localize.LocalMessage("localized_string_per_min");
        }

        /// <summary>
        /// Puts every bound field back to its default and refreshes the controls.
        /// </summary>
        public void setDefaultValues()
        {
            foreach (UIConfigSetting ctrl in ConfigControl.GetUIConfigControls(this))
            {
                if (ctrl.UnderlyingData != null)
                {
                    ctrl.UnderlyingData.SetToDefault();
                    ctrl.UpdateState();
                }
            }
            UpdateState();
            setNumericDropConroltosave();
        }

        /// <summary>
        /// Copies the numeric values into their fields and splits the chosen energy protocol into
        /// the first, second and third shock energy fields.
        /// </summary>
        public void setNumericDropConroltosave()
        {
            foreach (UIConfigNumericUpDownControl numeric in new UIConfigNumericUpDownControl[] { numericVFVTRate, numericSVTRate })
            {
                if (numeric.UnderlyingData != null && numeric.UnderlyingData.IsDefined)
                    numeric.UnderlyingData.Value = numeric.NumericUpDownValue.ToString();
            }
            if (_data != null && _data.EnergyOptions.IsDefined)
            {
                string[] energies = _data.EnergyOptions.Value.Split(' ');
                _data.FirstEnergy.Value = energies[0];
                _data.SecondEnergy.Value = energies[1];
                _data.ThirdEnergy.Value = energies[2];
            }
        }

        public void cbControl_MouseUp(object sender, MouseEventArgs e)
        {
            control_DataChanged(sender, e);
        }

        private void control_DataChanged(object sender, EventArgs e)
        {
            setNumericDropConroltosave();
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        private void cbSVTSetting_DataChanged(object sender, EventArgs e)
        {
            UpdateSVTRate();
            control_DataChanged(sender, e);
        }
    }
}
