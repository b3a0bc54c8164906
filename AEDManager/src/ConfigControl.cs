/*
 * Binds an AED's configuration data to this settings screen and moves it between the screen, the
 * device, template files and a prepared flash drive. After AED or AEDConfigData is set,
 * UpdateState or UpdateState_Factory must run. It points each setting control at its field in
 * _data, applies the read-only and nullable flags, and turns on the once-a-second clock refresh.
 * Edits come back through the DataChanged handlers, which keep the rules between CPR rate,
 * compression limits and prompting level and then call CheckDirty to enable saving. Before any
 * save, export or flash preparation, the values held in the combo boxes, CAD controls and shock
 * controls are copied into _data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using AEDManagerCore;
using System.Data.SqlTypes;
using System.Xml;

namespace AEDManager
{

    public partial class ConfigControl : UserControl
    {

        private static Dictionary<string, AEDConfigurationData> templates =
            new Dictionary<string, AEDConfigurationData>();
        /// <summary>
        /// Matches "RtcTime:", one whitespace character and a run of digits, with group 1 holding
        /// the digits. A first line of "RtcTime: 86400" yields 86400 seconds, which UpdateTimes
        /// adds to Globals.EPOCH.
        /// </summary>
        private static Regex rtcTimeRegex = new Regex(@"RtcTime:\s(\d+)");
        /// <summary>
        /// Relative to the user's application-data folder. tsbImport and tsbExport create the
        /// folder if it is missing and open their file dialogs there.
        /// </summary>
        private const string templateDir = "BelviLin\\Configuration Templates";
        
        /// <summary>
        /// The configuration being edited. It is set through AEDConfigData, so both CPR controls
        /// share the same object. While it is null, UpdateState binds nothing and only stops the
        /// clock.
        /// </summary>
        private AEDConfigurationData _data = null;
        /// <summary>
        /// The connected device. CheckDirty, saving, the time display and the read-only info labels
        /// all test it for null before using it.
        /// </summary>
        private AED _aed = null;
        /// <summary>
        /// Applied to the setting controls on the next UpdateState call. The ReadOnly setter alone
        /// changes nothing on screen.
        /// </summary>
        private bool _readOnly = false;
        /// <summary>
        /// Background loop that posts UpdateTimes to the UI thread once a second while _updateClock
        /// is true.
        /// </summary>
        Thread clockUpdateThread = null;
        /// <summary>
        /// Written on the UI thread by UpdateState and read by the clock thread. Only while it is
        /// true does that thread post UpdateTimes.
        /// </summary>
        private bool _updateClock = false;
        /// <summary>
        /// Copied into the Nullable and NullStateEnabled properties of every setting control, and
        /// of the CPR and shock controls, each time UpdateState runs.
        /// </summary>
        private bool _enableNullState = false;

        /// <summary>
        /// Groups of the general, time-zone and shock controls, so that UpdateState can call
        /// AutoSizeText on each group after the captions are localized.
        /// </summary>
        private UIConfigSettingGroup configGroupGeneral, configGroupDateTime, 
            configGroupShock;

        /// <summary>
        /// Last prompting level that passed the checks in cbPromptLevel_DataChanged. A rejected
        /// change is rolled back to it, or to the field's OrigValue while it is still empty.
        /// </summary>
        private string _cbPromptLevelPrevious;

        /// <summary>
        /// Builds the child controls, starts the clock thread and groups the controls. No data is
        /// bound until AEDConfigData or AED is set and UpdateState is called.
        /// </summary>
        public ConfigControl()
        {
            // Double buffering is set for this control's own surface before InitializeComponent
            // builds the child controls.
            this.DoubleBuffered = true;
            _enableNullState = false;
            InitializeComponent();
            // InitializeComponent already attaches these same four handlers, so each CPR or shock
            // change runs CheckDirty twice. CheckDirty only sets the save button, so the second
            // run gives the same result.
            cprConfigControl_Adult.DataChanged += new EventHandler(cprConfigControl_Adult_DataChanged);
            cprConfigControl_Pediatric.DataChanged += new EventHandler(cprConfigControl_Pediatric_DataChanged);
            shockSettingControlAdult.DataChanged += new EventHandler(shockSettingControlAdult_DataChanged);
            shockSettingControlPed.DataChanged += new EventHandler(shockSettingControlPed_DataChanged);
            // get values every second
            clockUpdateThread = new Thread(() =>
            {
                // The loop never exits by itself. IsBackground lets the process end without
                // stopping it, and an abort lands in the catch below, where it is logged.
                try
                {
                    // The delegate is created on first use and reused on every tick, so the loop
                    // does not allocate a new delegate each second.
                    MethodInvoker updateClockMethod = null;
                    while (true)
                    {
                        // BeginInvoke needs a window handle. Until the handle exists, ticks are
                        // skipped rather than queued.
                        if (_updateClock && this.IsHandleCreated)
                        {
                            if (updateClockMethod == null)
                                updateClockMethod = () =>
                                {
                                    this.UpdateTimes();
                                };
                            // BeginInvoke posts UpdateTimes to the UI thread without waiting,
                            // because UpdateTimes writes text boxes that belong to that thread.
                            this.BeginInvoke(updateClockMethod);
                        }
                        // The one-second sleep is also the step UpdateTimes counts in. Each posted
                        // call advances the shown AED time by one second.
                        Thread.Sleep(1000);
                    }
                }
                catch (ThreadAbortException ex)
                {
                    Logger.Instance.LogString("M1620.  ConfigControl constructor failed. "+ ex.ToString());
                }
            });
            // A background thread does not keep the application alive, so closing the last window
            // ends this loop too.
            clockUpdateThread.IsBackground = true;
            clockUpdateThread.Start();
            // Hides every HelpButton found anywhere under this control, as collected by
            // GetHelpButtons.
            this.ShowHelpButtons = false;
            configGroupGeneral = new UIConfigSettingGroup();
            configGroupGeneral.AddMembers(cbElectrodeTest, cbPromptLevel, cbPromptVolume,cbInitialPrompt ,tbUserDefID,cbDefaultLang ,cbAnalyzeRhythm);
            configGroupDateTime = new UIConfigSettingGroup();
            configGroupDateTime.AddMembers(cbTimeZone);
            configGroupShock = new UIConfigSettingGroup();
            configGroupShock.AddMembers(cbSameEnergy,cbMaxShocks);
        }

        /// <summary>
        /// These four handlers only re-evaluate whether saving is allowed. They do not touch _data
        /// themselves.
        /// </summary>
        private void shockSettingControlPed_DataChanged(object sender, EventArgs e)
        {
            CheckDirty();
        }

        private void shockSettingControlAdult_DataChanged(object sender, EventArgs e)
        {
            CheckDirty();
        }

        private void cprConfigControl_Adult_DataChanged(object sender, EventArgs e)
        {
            CheckDirty();
        }

        private void cprConfigControl_Pediatric_DataChanged(object sender, EventArgs e)
        {
            CheckDirty();
        }


        /// <summary>
        /// Sets the CAD rate limits to a window of 10 on either side of a CPR rate, the same gap
        /// the rate handlers and Check_CADCPRvalues enforce. A compVal of 110 gives a minimum of
        /// 100 and a maximum of 120.
        /// </summary>
        public void SetMinandMaxAdultValues(int compVal)
        {
            cbAdultMinCompRate.NumericUpDownValue = compVal - 10; //min value
            cbAdultMaxCompRate.NumericUpDownValue = compVal + 10; //max value
        }
       

        /// <summary>
        /// Resets both rate limits to their fields' DefaultValue strings and records them as the
        /// last accepted values. int.Parse throws if a default is not a whole number.
        /// </summary>
        public void SetOriginalCompressionValues()
        {
            cbAdultMinCompRate.NumericUpDownValue = int.Parse(cbAdultMinCompRate.UnderlyingData.DefaultValue);
            previousMinCompRateValue = cbAdultMinCompRate.NumericUpDownValue;
            cbAdultMaxCompRate.NumericUpDownValue = int.Parse(cbAdultMaxCompRate.UnderlyingData.DefaultValue);
            previousMaxCompRateValue = cbAdultMaxCompRate.NumericUpDownValue;
        }

        /// <summary>
        /// Last accepted CAD rate limits, used to roll back a rejected edit. A value of 0 means
        /// nothing has been accepted yet, and the handlers then fall back to the field's OrigValue.
        /// </summary>
        int previousMinCompRateValue,previousMaxCompRateValue;
        /// <summary>
        /// Raised on mouse-down, key-down and leave of the minimum-rate control. The minimum must
        /// stay at least 10 below the adult CPR rate, and a CPR rate of 0 skips the check.
        /// </summary>
        private void cbAdultMinCompRate_DataChanged(object sender, EventArgs e)
        {

            // With a CPR rate of 110, a minimum of 100 is accepted (110 is not less than 110) and
            // 101 is rejected (110 is less than 111).
            if (cprConfigControl_Adult.GetCompRateValue != 0 && cprConfigControl_Adult.GetCompRateValue < cbAdultMinCompRate.NumericUpDownValue + 10)//Min value should be 10 < cpr rate
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_Error_Adult_MinCompr_Rate") + ". M1601");
                // The rollback goes to the previous accepted value, or to the field's OrigValue
                // when none has been accepted yet.
                if (previousMinCompRateValue == 0)
                {
                    cbAdultMinCompRate.NumericUpDownValue = Convert.ToInt32(cbAdultMinCompRate.UnderlyingData.OrigValue);
                }
                else
                {
                    cbAdultMinCompRate.NumericUpDownValue = previousMinCompRateValue;
                }
            }
            else
            {
                // An accepted value is remembered and written straight into the field, so that
                // CheckDirty below evaluates the new value.
                previousMinCompRateValue = cbAdultMinCompRate.NumericUpDownValue;
                _data.PUCKAdultMinCompRate.Value = cbAdultMinCompRate.NumericUpDownValue.ToString();
            }
            CheckDirty();
        }

        /// <summary>
        /// Mirror of the minimum check: the maximum must be at least 10 above the CPR rate. With a
        /// CPR rate of 110, a maximum of 120 is accepted and 119 is rejected (120 is greater than
        /// 119).
        /// </summary>
        private void cbAdultMaxCompRate_DataChanged(object sender, EventArgs e)
        {
            if (cprConfigControl_Adult.GetCompRateValue != 0 && cprConfigControl_Adult.GetCompRateValue + 10 > cbAdultMaxCompRate.NumericUpDownValue)//Max value is 10 > cpr rate
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_Invalid_Adult_MaxCompr_Rate") + ". M1602");
                if (previousMaxCompRateValue == 0)
                {
                    cbAdultMaxCompRate.NumericUpDownValue = Convert.ToInt32(cbAdultMaxCompRate.UnderlyingData.OrigValue);
                }
                else
                {
                    cbAdultMaxCompRate.NumericUpDownValue = previousMaxCompRateValue;
                }
            }
            else
            {
                previousMaxCompRateValue = cbAdultMaxCompRate.NumericUpDownValue;
                _data.PUCKAdultMaxCompRate.Value = cbAdultMaxCompRate.NumericUpDownValue.ToString();
            }
            CheckDirty();
        }

        /// <summary>
        /// Depth limits have no cross-check here. The shown decimal is multiplied by ScaleFactor
        /// and converted to an integer string: with factor 2540, 2.0 is stored as "5080", and with
        /// factor 1000, 5.0 becomes "5000".
        /// </summary>
        private void cbAdultMinCompDepth_DataChanged(object sender, EventArgs e)
        {
            _data.PUCKAdultMinCompDepth.Value = Convert.ToInt32(cbAdultMinCompDepth.NumericUpDownDecimalValue * cbAdultMinCompDepth.ScaleFactor).ToString();
            CheckDirty();
        }

        private void cbAdultMaxCompDepth_DataChanged(object sender, EventArgs e)
        {
            _data.PUCKAdultMaxCompDepth.Value = Convert.ToInt32(cbAdultMaxCompDepth.NumericUpDownDecimalValue * cbAdultMaxCompDepth.ScaleFactor).ToString();
            CheckDirty();
        }

        /// <summary>
        /// Write-only. It walks the whole control tree on each set, so help buttons added later are
        /// affected only by the next set.
        /// </summary>
        public bool ShowHelpButtons
        {
            set
            {
                foreach (HelpButton hb in GetHelpButtons(this))
                    hb.Visible = value;
            }
        }

        /// <summary>
        /// Takes effect only on the next UpdateState or UpdateState_Factory call.
        /// </summary>
        public bool NullStateEnabled
        {
            get
            {
                return _enableNullState;
            }
            set
            {
                _enableNullState = value;
            }
        }

        /// <summary>
        /// Depth-first walk that includes obj itself. Each level builds and returns a new list, so
        /// the result is a snapshot of the tree at the time of the call.
        /// </summary>
        public static IEnumerable<HelpButton> GetHelpButtons(Control obj)
        {
            List<HelpButton> buttons = new List<HelpButton>();
            if (obj is HelpButton)
                buttons.Add((HelpButton)obj);
            foreach (Control ctrl in obj.Controls)
                buttons.AddRange(GetHelpButtons(ctrl));
            return buttons;
        }

        /// <summary>
        /// Same walk for UIConfigSetting controls. UpdateState, UpdateState_Factory and
        /// EditLevelChanged use it to reach setting controls nested inside panels and tables.
        /// </summary>
        public static IEnumerable<UIConfigSetting> GetUIConfigControls(Control obj)
        {
            List<UIConfigSetting> buttons = new List<UIConfigSetting>();
            if (obj is UIConfigSetting)
                buttons.Add((UIConfigSetting)obj);
            foreach (Control ctrl in obj.Controls)
                buttons.AddRange(GetUIConfigControls(ctrl));
            return buttons;
        }

        /// <summary>
        /// Write-only. It stores the device and binds its Configuration.Data, or null, as the
        /// edited data, but does not refresh the screen; call UpdateState afterwards.
        /// </summary>
        public AED AED
        {
            set
            {
                _aed = value;
                if (_aed != null)
                    AEDConfigData = _aed.Configuration.Data;
                else
                    AEDConfigData = null;
            }
        }

        /// <summary>
        /// Setting it also hands the same object to both CPR controls, so the adult and pediatric
        /// panels edit this same configuration.
        /// </summary>
        public AEDConfigurationData AEDConfigData
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                cprConfigControl_Adult.ConfigData = value;
                cprConfigControl_Pediatric.ConfigData = value;
            }
        }

        /// <summary>
        /// Write-only. It takes effect on the next UpdateState.
        /// </summary>
        public bool ReadOnly
        {
            set { _readOnly = value; }   
        }

        /// <summary>
        /// Save stays enabled only while an AED is attached, the data has unsaved edits and the AED
        /// reports connected and ready. With no data bound, the button keeps whatever state it had.
        /// </summary>
        public void CheckDirty()
        {
            if (_data != null)
            {
                if (_aed != null && _data.Dirty && _aed.IsConnectedAndReady)
                    btnSaveConfig.Enabled = true;
                else
                {
                    btnSaveConfig.Enabled = false;
                    btnSaveConfig.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Lets the main form ask whether there are unsaved changes by reading the save button. The
        /// answer is only as current as the last CheckDirty call.
        /// </summary>
        public bool CheckDirtyfrmMain()
        {
            return btnSaveConfig.Enabled;
        }

        /// <summary>
        /// Rebinds this control first and then asks every setting control to re-evaluate itself, so
        /// each control's state follows the new edit level.
        /// </summary>
        public void EditLevelChanged()
        {
            this.UpdateState();
            foreach (UIConfigSetting ctrl in GetUIConfigControls(this))
                ctrl.UpdateState();
        }

        public void RefreshBatteryCapacity()
        {
            batteryIconAED.Refresh();
        }

        /// <summary>
        /// Rebinds every setting control to its field in _data, applies the read-only and nullable
        /// flags, fills the device and battery labels and starts the clock. It must run after AED
        /// or AEDConfigData changes. With _data null it only stops the clock.
        /// </summary>
        public void UpdateState()
        {
            
            if (_data != null)
            {
                // The flags go to every setting control first, so the bindings below are made with
                // the current read-only and nullable state.
                foreach (UIConfigSetting ctrl in GetUIConfigControls(this))
                {
                    ctrl.Nullable = _enableNullState;
                    ctrl.ReadOnly = _readOnly;
                }

                // Cleared so that UpdateInitialPromptOptions treats this as a fresh load. Outside
                // Advanced prompting, it then resets the start-up prompt to the field's OrigValue
                // instead of a remembered choice.
                _previousInitialPrompt = null;
                
                //localization
                configGroupGeneral.AutoSizeText();
                configGroupDateTime.AutoSizeText();
                configGroupShock.AutoSizeText();

                shockSettingControlAdult.NullStateEnabled = _enableNullState;
                shockSettingControlPed.NullStateEnabled = _enableNullState;
                shockSettingControlAdult.ReadOnly = _readOnly;
                shockSettingControlPed.ReadOnly = _readOnly;

                cprConfigControl_Adult.Nullable = _enableNullState;
                cprConfigControl_Adult.ReadOnly = _readOnly;
                cprConfigControl_Pediatric.Nullable = _enableNullState;
                cprConfigControl_Pediatric.ReadOnly = _readOnly;

                cbElectrodeTest.UnderlyingData = _data.ElectrodeSelftestEnabledFld;
                cbSameEnergy.UnderlyingData = _data.SameEnergyAfterConversionEnabledFld; 

                cbPromptLevel.UnderlyingData = _data.PromptingLevelFld;
                
                // A stored volume outside the allowed list is replaced by "Low" and committed with
                // AcceptChanges before the volume box is bound to the field.
                if (!_data.PromptSoundLevelFld.ValueIsWithinEnumeration)
                {
                    _data.PromptSoundLevelFld.Value = "Low";
                    _data.PromptSoundLevelFld.AcceptChanges();
                }
                
                cbPromptVolume.UnderlyingData = _data.PromptSoundLevelFld;               

                // The start-up prompt must be bound before UpdateInitialPromptOptions runs,
                // because that method reads the box's current text and may hide options or force
                // None.
                cbInitialPrompt.UnderlyingData = _data.InitialPromptFld;
                cbInitialPrompt.ReadOnly = _readOnly;

                UpdateInitialPromptOptions();

                cbAnalyzeRhythm.UnderlyingData = _data.CprFirstFld;
                
                cbMaxShocks.UnderlyingData = _data.MaxShocksPerSeqFld;
                // The time-zone list is rebuilt on every refresh and ordered by numeric key, with
                // the key as the stored value and the localized text as the display. Keys 5, -3
                // and 0 are listed as -3, 0, 5.
                List<LocalizedDisplayItem> list = new List<LocalizedDisplayItem>(); 
                foreach (int i in Globals.UTCLocalizedMap.Keys.OrderBy((x) => { return x; }))
                    list.Add(new LocalizedDisplayItem(i.ToString(), Globals.UTCLocalizedMap[i]));
                cbTimeZone.ListDataSource = list;
                cbTimeZone.UnderlyingData = _data.TimeZoneFld;
                // Syncing is disabled in read-only mode and while RTCTime is undefined.
                // UpdateTimes also disables it whenever its own device conditions fail.
                btnSyncDateTime.Enabled = !_readOnly && _data.RTCTime.IsDefined;

                tbUserDefID.UnderlyingData = _data.UserDefinedIDFld;

                cbAdultMaxCompDepth.UnderlyingData = _data.PUCKAdultMaxCompDepth;
                cbAdultMaxCompRate.UnderlyingData = _data.PUCKAdultMaxCompRate;
                cbAdultMinCompDepth.UnderlyingData = _data.PUCKAdultMinCompDepth;
                cbAdultMinCompRate.UnderlyingData = _data.PUCKAdultMinCompRate;

                // The rollback values for the rate handlers start from the fields' original
                // values. Convert.ToInt32 of null gives 0, which the handlers treat as nothing
                // accepted yet.
                previousMinCompRateValue = Convert.ToInt32(cbAdultMinCompRate.UnderlyingData.OrigValue);
                previousMaxCompRateValue = Convert.ToInt32(cbAdultMaxCompRate.UnderlyingData.OrigValue);
                // read-only fields
                if (_aed == null || _aed.Data == null)
                {
                    // With no device, or no device data, the info labels are emptied and the
                    // battery icon shows 0 percent.
                    labelAEDModel.Text = string.Empty;
                    labelAEDSerial.Text = string.Empty;
                    labelNumRescues.Text = string.Empty;
                    labelAEDUserDef.Text = string.Empty;
                    labelBatInstallDT.Text = string.Empty;
                    lblHardwareVersion.Text = string.Empty;
                    labelLangPackVersion.Text = string.Empty;
                    labelAltLangVersion.Text = string.Empty;
                    labelBatType.Text = string.Empty;
                    batteryIconAED.BatteryPercentage = 0;
                    batteryIconAED.Refresh();
                }
                else
                {
                    // In this branch, an empty value shows a single space rather than an empty
                    // string, the same placeholder GetDefaultLangVer returns.
                    if (!string.IsNullOrEmpty(_aed.Data.Model))
                        labelAEDModel.Text = _aed.Data.Model;
                    else
                        labelAEDModel.Text = " ";
                    if (!string.IsNullOrEmpty(_aed.Data.Serial))
                        labelAEDSerial.Text = _aed.Data.Serial;
                    else
                        labelAEDSerial.Text = " ";
                    // Shows the number of entries in the AED's rescue list. Count() enumerates the
                    // list on each refresh.
                    if (_aed.RescueList != null)
                        labelNumRescues.Text = _aed.RescueList.Count().ToString();
                    else
                        labelNumRescues.Text = " ";
                    if (_aed.Configuration != null && _aed.Configuration.Data != null && !String.IsNullOrEmpty(_aed.Configuration.Data.UserDefinedID))
                    {
                        labelAEDUserDef.Text = _aed.Configuration.Data.UserDefinedID;
                    }
                    else
                        labelAEDUserDef.Text = " ";
                    if (!string.IsNullOrEmpty(_aed.Data.FirmwareVer))
                        labelFirmwareVersion.Text = _aed.Data.FirmwareVer;
                    else
                        labelFirmwareVersion.Text = " ";
                    if (!string.IsNullOrEmpty(_aed.Data.HardwareVersion))
                        lblHardwareVersion.Text = _aed.Data.HardwareVersion;
                    else
                        lblHardwareVersion.Text = " ";
                    if (!string.IsNullOrEmpty(_aed.Data.DefaultLanguage))
                        labelLangPackVersion.Text = _aed.Data.DefaultLanguage;
                    else
                        labelLangPackVersion.Text = " ";
                    if (!string.IsNullOrEmpty(_aed.Data.AlternateLanguage))
                    {
                        // Any alternate-language value containing "Invalid" is shown as the dash
                        // placeholder instead of the raw text.
                        if (_aed.Data.AlternateLanguage.Contains("Invalid"))
                        {
                            labelAltLangVersion.Text = "- - - -";
                        }
                        else
                        {
                            labelAltLangVersion.Text = _aed.Data.AlternateLanguage;
                        }
                    }
                    else
                    {
                        labelAltLangVersion.Text = " ";
                    }
                    // The stored value is a day count from Globals.EPOCH, so "365" shows the date
                    // 365 days after it. double.Parse throws on a non-numeric value, and this
                    // method does not catch it.
                    if (!string.IsNullOrEmpty(_aed.Data.BatteryInstallationDate))
                        labelBatInstallDT.Text = (Globals.EPOCH.AddDays(double.Parse(_aed.Data.BatteryInstallationDate))).ToShortDateString();
                    else
                        labelBatInstallDT.Text = " ";
                    if (!string.IsNullOrEmpty(_aed.Data.BatteryModelNumber))
                        labelBatType.Text = _aed.Data.BatteryModelNumber;
                    else
                        labelBatType.Text = " ";
                    // The percentage is parsed from the value's text, so a value of 80 shows as 80
                    // on the icon. Undefined capacity shows 0.
                    if (_aed.Data.BatteryCapacityRemaining != null && _aed.Data.BatteryCapacityRemaining.IsDefined)
                        batteryIconAED.BatteryPercentage = double.Parse(_aed.Data.BatteryCapacityRemaining.Value.ToString());
                    else
                        batteryIconAED.BatteryPercentage = 0;
                    batteryIconAED.Refresh();
                }

                // The language box is rebound only when the field is defined; otherwise it keeps
                // its earlier binding.
                if (_data.PrimaryLanguageFld != null && _data.PrimaryLanguageFld.IsDefined)
                {
                    cbDefaultLang.UnderlyingData = _data.PrimaryLanguageFld;
                }

                // The language box's visibility follows the dual-language setting.
                UpdatePrimaryLanguageOptions();

                // update the clock
                _updateClock = true;
                // Shows the AED time at once instead of waiting up to a second for the clock
                // thread's first post.
                UpdateTimes();

                // Each shock control gets a fresh ShockData wrapping the adult or pediatric fields
                // on every refresh.
                shockSettingControlAdult.UnderlyingData = new ShockSettingControl.ShockData(_data.AdultVFVTRateFld, _data.AdultSVTRateFld, _data.AdultSVTSettingFld, _data.AdultFirstShockEnergy, _data.AdultSecondShockEnergy, _data.AdultThirdShockEnergy, _data.AdultShockEnergyEnums);
                shockSettingControlPed.UnderlyingData = new ShockSettingControl.ShockData(_data.PediatricVFVTRateFld, _data.PediatricSVTRateFld, _data.PediatricSVTSettingFld, _data.PediatricFirstShockEnergy, _data.PediatricSecondShockEnergy, _data.PediatricThirdShockEnergy, _data.PediatricShockEnergyEnums);
                
                // CheckDirty runs after all bindings, so the save button reflects the newly bound
                // data. The CPR panels refresh last, after their flags were set above.
                CheckDirty();
                cprConfigControl_Adult.UpdateAdultUI();
                cprConfigControl_Pediatric.UpdatePediatricUI();
            }
            else
            {
                // With no data, the clock thread stops posting UpdateTimes, but the time box keeps
                // its last text.
                _updateClock = false;
            }
        }

        /// <summary>
        /// Returns the value of the first field keyed "default_language", or a single space when
        /// the list is null or has no such key.
        /// </summary>
        private string GetDefaultLangVer(IEnumerable<XMLField> sum)
        {
            if (sum == null)
            {
                return " ";
            }
            foreach (XMLField field in sum)
            {
                if (field.Key == "default_language")
                    return field.Value;
            }
            return " ";
        }
        
        /// <summary>
        /// Same lookup for the first field keyed "alternate_language", with the same single-space
        /// fallback.
        /// </summary>
        private string GetAlternateLangVer(IEnumerable<XMLField> sum)
        {
            if (sum == null)
            {
                return " ";
            }
            foreach (XMLField field in sum)
            {
                if (field.Key == "alternate_language")
                    return field.Value;
            }
            return " ";
        }

        /// <summary>
        /// Variant of UpdateState that skips the device-info labels, the rate rollback values, the
        /// reset of the remembered start-up prompt and the immediate time update. It always binds
        /// the language box, and it locks the language and ID boxes when no AED is attached.
        /// </summary>
        public void UpdateState_Factory()
        {
            if (_data != null)
            {
                foreach (UIConfigSetting ctrl in GetUIConfigControls(this))
                {
                    ctrl.Nullable = _enableNullState;
                    ctrl.ReadOnly = _readOnly;
                }
                // These two boxes stay read-only for the rest of this call; nothing later in the
                // method sets them back.
                if (_aed == null)
                {
                    cbDefaultLang.ReadOnly = true;
                    tbUserDefID.ReadOnly = true;
                }

                //localization
                configGroupGeneral.AutoSizeText();
                configGroupDateTime.AutoSizeText();
                configGroupShock.AutoSizeText();

                shockSettingControlAdult.NullStateEnabled = _enableNullState;
                shockSettingControlPed.NullStateEnabled = _enableNullState;
                shockSettingControlAdult.ReadOnly = _readOnly;
                shockSettingControlPed.ReadOnly = _readOnly;

                cprConfigControl_Adult.Nullable = _enableNullState;
                cprConfigControl_Adult.ReadOnly = _readOnly;
                cprConfigControl_Pediatric.Nullable = _enableNullState;
                cprConfigControl_Pediatric.ReadOnly = _readOnly;

                cbElectrodeTest.UnderlyingData = _data.ElectrodeSelftestEnabledFld;
                cbSameEnergy.UnderlyingData = _data.SameEnergyAfterConversionEnabledFld; 

                cbPromptLevel.UnderlyingData = _data.PromptingLevelFld;

                if (!_data.PromptSoundLevelFld.ValueIsWithinEnumeration)
                {
                    _data.PromptSoundLevelFld.Value = "Low";
                    _data.PromptSoundLevelFld.AcceptChanges();
                }

                cbPromptVolume.UnderlyingData = _data.PromptSoundLevelFld;

                cbInitialPrompt.UnderlyingData = _data.InitialPromptFld;
                cbInitialPrompt.ReadOnly = _readOnly;

                UpdateInitialPromptOptions();

                cbAnalyzeRhythm.UnderlyingData = _data.CprFirstFld;
               
                cbMaxShocks.UnderlyingData = _data.MaxShocksPerSeqFld;
                List<LocalizedDisplayItem> list = new List<LocalizedDisplayItem>();
                foreach (int i in Globals.UTCLocalizedMap.Keys.OrderBy((x) => { return x; }))
                {
                    list.Add(new LocalizedDisplayItem(i.ToString(), Globals.UTCLocalizedMap[i]));
                }
                cbTimeZone.ListDataSource = list;
                cbTimeZone.UnderlyingData = _data.TimeZoneFld;
                btnSyncDateTime.Enabled = !_readOnly && _data.RTCTime.IsDefined;

                tbUserDefID.UnderlyingData = _data.UserDefinedIDFld;

                cbAdultMaxCompDepth.UnderlyingData = _data.PUCKAdultMaxCompDepth;
                cbAdultMaxCompRate.UnderlyingData = _data.PUCKAdultMaxCompRate;
                cbAdultMinCompDepth.UnderlyingData = _data.PUCKAdultMinCompDepth;
                cbAdultMinCompRate.UnderlyingData = _data.PUCKAdultMinCompRate;
                                
                    // Bound unconditionally here, unlike UpdateState, which binds it only when the
                    // language field is defined.
                    cbDefaultLang.UnderlyingData = _data.PrimaryLanguageFld;
                

                UpdatePrimaryLanguageOptions();

                // update the clock
                _updateClock = true;

                shockSettingControlAdult.UnderlyingData = new ShockSettingControl.ShockData(_data.AdultVFVTRateFld, _data.AdultSVTRateFld, _data.AdultSVTSettingFld, _data.AdultFirstShockEnergy, _data.AdultSecondShockEnergy, _data.AdultThirdShockEnergy, _data.AdultShockEnergyEnums);
                shockSettingControlPed.UnderlyingData = new ShockSettingControl.ShockData(_data.PediatricVFVTRateFld, _data.PediatricSVTRateFld, _data.PediatricSVTSettingFld, _data.PediatricFirstShockEnergy, _data.PediatricSecondShockEnergy, _data.PediatricThirdShockEnergy, _data.PediatricShockEnergyEnums);
                
                CheckDirty();
                cprConfigControl_Adult.UpdateAdultUI();
                cprConfigControl_Pediatric.UpdatePediatricUI();
            }
            else
            {
                _updateClock = false;
            }
        }
       
        /// <summary>
        /// Fills the info labels from a rescue's stored summary instead of a live AED. It only logs
        /// when rescueData is null, and it leaves the labels untouched when the rescue has no
        /// summary.
        /// </summary>
        public void RescueSummaryData(AEDRescueData rescueData, AED selectedAED)
        {
            if (rescueData == null)
            {
                Logger.Instance.LogString("M1621.  RescueSummaryData failed, null data. ");
                return;
            }
            AEDSummaryData data = rescueData.AEDData;
            if (data != null)
            {
                labelAEDModel.Text = data.Model;
                labelAEDSerial.Text = data.Serial;
                lblHardwareVersion.Text = data.HardwareVersion;
                // Language versions come from the summary's field list; a missing key shows a
                // single space.
                labelLangPackVersion.Text = GetDefaultLangVer(data.Fields);
                labelAltLangVersion.Text = GetAlternateLangVer(data.Fields);
                // Alternate-language text containing "255.255" is shown as the dash placeholder.
                if (labelAltLangVersion.Text.Contains("255.255"))
                {
                    labelAltLangVersion.Text = "- - - -";
                }
                // Hides the rescue-count caption; its value label keeps whatever text it had.
                labelNumRescuesL.Visible = false;
                labelFirmwareVersion.Text = data.FirmwareVer;
                // Only null falls back to dashes. An empty or non-numeric date makes double.Parse
                // throw out of this method.
                if (data.BatteryInstallationDate != null)
                {
                    labelBatInstallDT.Text = (Globals.EPOCH.AddDays(double.Parse(data.BatteryInstallationDate))).ToShortDateString(); ;
                }
                else
                {
                    labelBatInstallDT.Text = "- - - -";
                }
                if (!string.IsNullOrEmpty(data.BatteryModelNumber))
                    labelBatType.Text = data.BatteryModelNumber;
                else
                    labelBatType.Text = "";

                // look for battery warning states
                List<RescueMetaData> list = rescueData.Events.Where(
                    (c) =>
                    {
                        // Battery-warning events are selected by exact type and exact localized
                        // name. A subclass of RescueSubAnnotation, or a differently worded name,
                        // is not matched.
                        return
                           c.GetType() == typeof(RescueSubAnnotation) &&
                            (
                             c.LocalizedName == "Battery Warning State:Low Voltage" ||
                             c.LocalizedName == "Battery Warning State:Replace Voltage" ||
                             c.LocalizedName == "Battery Warning State:ShutDown Voltage"
                            );
                    }).ToList();
                // Any of the three warnings forces the icon to 0 percent whatever capacity was
                // reported. With no warning and no capacity value, the icon keeps its previous
                // percentage.
                if (list.Count != 0)
                {
                    batteryIconAED.BatteryPercentage = double.Parse("0");
                }
                else
                {
                    if (data.BatteryCapacityRemaining != null && data.BatteryCapacityRemaining.Value != null)
                        batteryIconAED.BatteryPercentage = double.Parse(data.BatteryCapacityRemaining.Value.ToString());
                }
                // The identification comes from the currently selected AED's configuration, not
                // from the rescue.
                if (selectedAED != null && selectedAED.Configuration != null && selectedAED.Configuration.Data!=null)
                {
                    labelAEDUserDef.Text = selectedAED.Configuration.Data.UserDefinedID;
                }
            }
        }

        /// <summary>
        /// Start-up prompt text saved on entering Advanced prompting and put back on leaving it.
        /// UpdateState clears it.
        /// </summary>
        private string _previousInitialPrompt;

        /// <summary>
        /// At Advanced prompting the start-up prompt is forced to None, two options are hidden and
        /// the box is locked. At any other level all options return, the field gets back the
        /// remembered prompt (or its OrigValue when nothing is remembered), and the box is rebound.
        /// </summary>
        private void UpdateInitialPromptOptions()
        {
            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() == PromptingLevel.Advanced)
            {
                
                // Captured before None is forced, so the user's choice can be put back later.
                _previousInitialPrompt = cbInitialPrompt.ComboboxStringvalue;
                if (_data.InitialPromptFld.GetValueEnum<InitPromptOption>() != InitPromptOption.None)
                {
                    // ModifyValueEnum is called only when the value differs, so re-entering
                    // Advanced does not rewrite an existing None.
                    _data.InitialPromptFld.ModifyValueEnum(InitPromptOption.None);
                }

                cbInitialPrompt.HideOption(InitPromptOption.Call_911.ToString());
                cbInitialPrompt.HideOption(InitPromptOption.Call_Emergency_Services.ToString());
                cbInitialPrompt.ReadOnly = true;
            }
            else
            {
                this.cbInitialPrompt.ShowAllOptions();
                // With nothing remembered, the field goes back to OrigValue and the box's current
                // text is remembered for the next switch.
                if (string.IsNullOrEmpty(_previousInitialPrompt))
                {

                    _data.InitialPromptFld.Value = _data.InitialPromptFld.OrigValue;
                    _previousInitialPrompt = cbInitialPrompt.ComboboxStringvalue;
                }
                else
                    _data.InitialPromptFld.Value = _previousInitialPrompt;
                // Rebinding makes the box show the value just written to the field and re-applies
                // the read-only flag that Advanced mode had forced.
                cbInitialPrompt.UnderlyingData = _data.InitialPromptFld;
                cbInitialPrompt.ReadOnly = _readOnly;
            }
        }

        /// <summary>
        /// The primary-language box is shown only when dual language is not Disabled.
        /// </summary>
        private void UpdatePrimaryLanguageOptions()
        {
            if (_data.DualLanguageFld.GetValueEnum<EnabledDisabled>() == EnabledDisabled.Disabled)
            {
                this.cbDefaultLang.Visible = false;
            }
            else
            {
                this.cbDefaultLang.Visible = true;
            }
        }

        /// <summary>
        /// Set by the owner when a different AED is selected. While it is true, UpdateTimes
        /// re-reads the device clock from DATA.TXT instead of counting up, and the flag is cleared
        /// only after a successful read.
        /// </summary>
        bool _selectedAEDChanged = false;
        public bool SelectedAEDChanged { set { this._selectedAEDChanged = value; } }
        /// <summary>
        /// Device clock in seconds since Globals.EPOCH, last read from DATA.TXT and then advanced
        /// by one on each clock tick.
        /// </summary>
        int rtcTimeSec = 0;

        /// <summary>
        /// Runs on the UI thread, posted once a second by the clock thread. It needs a connected
        /// AED with data and a defined RTC time; otherwise it clears the time box and disables
        /// syncing.
        /// </summary>
        private void UpdateTimes()
        {
            string text = null;
            if (_aed != null && _aed.IsConnected && _data != null && _data.RTCTime != null && _data.RTCTime.IsDefined)
            {
                // First tick after a selection change: the time is taken from the device file and
                // then displayed.
                if (_selectedAEDChanged)
                {
                    // read the AED time from the data file on the AED
                    if (_aed.Drive == null || _aed.Drive.RootDirectory == null)
                    {
                        Logger.Instance.LogString("M1622. Unable to update times, invalid drive or root dir. ");
                        return;
                    }
                    // DATA.TXT sits in the root of the AED's drive, and only its first line is
                    // read.
                    string dataFilename = Path.Combine(_aed.Drive.RootDirectory.FullName, "DATA.TXT");
                    // The file is read only from a real AED that is ready. Otherwise the display
                    // below uses the last known rtcTimeSec.
                    if (_aed.IsRealAED && _aed.IsConnectedAndReady)
                    {
                        // try to read the rtc time
                        using (MemoryStream ms = AedIO.ReadFromAEDToMemory(dataFilename))
                        {
                            TextReader tr = new StreamReader(ms);
                            string line = tr.ReadLine();
                            // ReadLine returns null for an empty file, which is matched as an
                            // empty string.
                            Match match = rtcTimeRegex.Match(line ?? string.Empty);
                            if (match.Success)
                            {
                                // The parsed seconds also go into the configuration's RTCTime,
                                // which is committed with AcceptChanges.
                                rtcTimeSec = int.Parse(match.Groups[1].Value);
                                _aed.Configuration.Data.RTCTime.IntValue = rtcTimeSec;
                                _aed.Configuration.Data.RTCTime.AcceptChanges();
                                // Only a successful match clears the flag, so a failed read is
                                // tried again on the next tick.
                                this.SelectedAEDChanged = false;
                            }
                            else
                            {
                                Logger.Instance.LogString("M1623. Could not read real time data for rtctime. \""+line+"\"Method: UpdateTimes()");
                            }
                        }
                    }
                    {
                        // This block runs whether or not the read above happened.
                        DateTime timeOnAed = Globals.EPOCH.AddSeconds(rtcTimeSec);
                        {
                            // ConvertToAEDLocalTime converts to the AED's zone. Everything from
                            // the first '(' onward is cut from the text, so "12:00:00 (X)" becomes
                            // "12:00:00 ".
                            text = _aed.ConvertToAEDLocalTime(timeOnAed).ToString();
                            this.textBoxAEDTimeLocal.Text = text;
                            if (!string.IsNullOrEmpty(this.textBoxAEDTimeLocal.Text) && text.IndexOf('(') != -1)
                            {
                                this.textBoxAEDTimeLocal.Text = text.Remove(text.IndexOf('('));
                            }
                        }
                    }
                }
                else
                {
                    // Later ticks count up without reading the device: rtcTimeSec grows by one per
                    // tick, and the shown time is EPOCH plus rtcTimeSec + 1 seconds.
                    rtcTimeSec++;
                    DateTime timeOnAed = Globals.EPOCH.AddSeconds(rtcTimeSec+1);

                    text = _aed.ConvertToAEDLocalTime(timeOnAed).ToString();
                    this.textBoxAEDTimeLocal.Text = text;
                    if (!string.IsNullOrEmpty(this.textBoxAEDTimeLocal.Text) && text.IndexOf('(') != -1)
                    {
                        this.textBoxAEDTimeLocal.Text = text.Remove(text.IndexOf('('));
                    }
                }
            }
            else
            {
                this.textBoxAEDTimeLocal.Text = string.Empty;
                btnSyncDateTime.Enabled = false;
            }
        }

        private void propertyGridConfig_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            CheckDirty();
        }

        /// <summary>
        /// Asks for confirmation, copies the values the controls hold outside _data into it, then
        /// saves the configuration to the AED under a wait box. Each failure is logged and reported
        /// with its own message code, and only a save failure reloads the screen.
        /// </summary>
        public void ButtonClickSaveConfig()
        {
            if (_aed != null)
            {
                if (MessageBox.Show(Localize.LocalMessage("localized_msg_Confirm_Save_Changes_to_AED"),
                    Localize.LocalMessage("localized_string_Save") + "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The max-shocks box, the CAD controls and the shock controls keep their
                    // values outside _data, so those values are written into it here, right before
                    // saving.
                    if (_data != null)/////// on shock setting control change only allowing save
                    {
                        _data.MaxShocksPerSeqFld.Value = cbMaxShocks.ComboboxStringvalue;
                        SaveCAD();
                        shockSettingControlAdult.setNumericDropConroltosave();
                        shockSettingControlPed.setNumericDropConroltosave();
                    }
                    // Readiness is checked after the user answers, so a device unplugged while the
                    // question was open is reported as M1608 instead of being saved to.
                    if (_aed.IsConnectedAndReady)
                    {
                        try
                        {
                            // Assumes this control sits on a frmMain. The cast throws otherwise, and
                            // the catch below reports that as a failed save. (Mono may have no active
                            // form once the question above is closed.)
                            frmMain activeForm = (frmMain)this.FindForm();
                            // The save runs inside BackgroundTaskStatusBox.WaitFor, with the main
                            // form as owner of the status box.
                            BackgroundTaskStatusBox.WaitFor(activeForm,
                                () =>
                                {
                                    _aed.Configuration.Save();
                                });
                        }
                        catch (AEDNotConnectedException ex)
                        {
                            Logger.Instance.LogString(ex.ToString());
                            MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable") + ". M1603");
                        }
                        catch (ConfigurationSaveFailed ex)
                        {
                            Logger.Instance.LogString(ex.ToString());
                            MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful") + ". M1604 " + ex.Message);
                            // A failed save reloads the controls from _data, so the screen shows
                            // what the data holds after the attempt.
                            this.UpdateState();
                        }
                        catch (ConfigurationInvalidException ex)
                        {
                            Logger.Instance.LogString(ex.ToString());
                            MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful") + ". M1605");
                        }
                        catch (AEDUnexpectedDisconnectException ex)
                        {
                            Logger.Instance.LogString(ex.ToString());
                            // An unexpected disconnect re-scans the drives so the AED list can
                            // reflect the lost device.
                            AEDStore.Instance.RefreshFromDrives();
                            MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable") + ". M1606");
                        }
                        catch (Exception ex)
                        {
                            Logger.Instance.LogString(ex.ToString());
                            MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful") + ". M1607. " + ex.ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable") + ". M1608");
                    }
                }
                // Runs after every outcome, including a No answer, so the save button matches the
                // current data and connection state.
                CheckDirty();
            }
        }
        /// <summary>
        /// Asks both depth controls to check their values. SaveCAD calls it after the depth fields
        /// are written.
        /// </summary>
        private void ValidateCompressionDepth()
        {
            cbAdultMinCompDepth.ValidateCompressDepth();
            cbAdultMaxCompDepth.ValidateCompressDepth();
        }
        /// <summary>
        /// Same preparation and error handling as ButtonClickSaveConfig, but with no confirmation
        /// question and no wait box: it calls Factory_ConfigSave directly and reports message codes
        /// M1624 to M1629.
        /// </summary>
        public void ButtonClickSaveConfig_Factory()
        {
            if (_aed != null)
            {
                if (_data != null)/////// on shock setting control change only allowing save
                {
                    _data.MaxShocksPerSeqFld.Value = cbMaxShocks.ComboboxStringvalue;
                    SaveCAD();
                    shockSettingControlAdult.setNumericDropConroltosave();
                    shockSettingControlPed.setNumericDropConroltosave();
                }
                if (_aed.IsConnectedAndReady)
                {

                    try
                    {
                        _aed.Configuration.Factory_ConfigSave();
                    }
                    catch (AEDNotConnectedException ex)
                    {
                        Logger.Instance.LogString(ex.ToString());
                        MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable") + ". M1624");
                    }
                    catch (ConfigurationSaveFailed ex)
                    {
                        Logger.Instance.LogString(ex.ToString());
                        MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful") + ". M1625. " + ex.Message);
                        this.UpdateState();
                    }
                    catch (ConfigurationInvalidException ex)
                    {
                        Logger.Instance.LogString(ex.ToString());
                        MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful") + ". M1626");
                    }
                    catch (AEDUnexpectedDisconnectException ex)
                    {
                        Logger.Instance.LogString(ex.ToString());
                        AEDStore.Instance.RefreshFromDrives();
                        MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable") + ". M1627");
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogString(ex.ToString());
                        MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful") + ". M1628. " + ex.ToString());
                    }
                }
                else
                {
                    MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable") + ". M1629");
                }
                CheckDirty();
            }
        }
        /// <summary>
        /// Saves only when the data is dirty and the AED is connected and ready, the same condition
        /// that enables the button. Clean data shows an already-saved message, and dirty data with
        /// no ready AED does nothing.
        /// </summary>
        public void btnSaveConfig_Click(object sender, EventArgs e)
        {
            if (_data == null) return;

            if (_aed != null && _data.Dirty && _aed.IsConnectedAndReady)
            {
                ButtonClickSaveConfig();
            }
            else if ((_data != null) && (!(_data.Dirty)))
                MessageBox.Show(Localize.LocalMessage("localized_msg_Configuration_Exist")+". M1630");
        }

        /// <summary>
        /// Writes the configuration to a user-chosen .ADX file. Before saving, it overwrites the
        /// time-zone field of the AED's configuration with the offset btnSyncDateTime_Click would
        /// send. Errors in the file step are only logged; the user sees no message.
        /// </summary>
        public void GenerateConfigADX()
        {
            if (_aed != null && _data != null)
            {
                _data.MaxShocksPerSeqFld.Value = cbMaxShocks.ComboboxStringvalue;
                SaveCAD();
                shockSettingControlAdult.setNumericDropConroltosave();
                shockSettingControlPed.setNumericDropConroltosave();
                try
                {
                    SaveFileDialog saveFile = new SaveFileDialog();
                    saveFile.DefaultExt = "ADX";
                    saveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveFile.FileName = "Config.ADX";
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        frmMain frmMain = this.Parent.Parent.Parent.Parent as frmMain;
                        FileInfo newFilepath = new FileInfo(saveFile.FileName);
                        // Needs cbTimeZone to hold a numeric value, and the sign of that value
                        // picks the formula below. In the negative branch, baseminutes 300 and a
                        // selected value of -300 give -(18000 - (-300 + 300)) = -18000.
                        CalculateBaseMinutes();
                        // The same offset as btnSyncDateTime_Click sends. For example, with
                        // baseminutes 330 and a selected value of 100, this gives 19800 - 230 = 19570.
                        if(int.Parse(cbTimeZone.ComboboxStringvalue) < 0)
                        _aed.Configuration.Data.TimeZoneFld.Value = (-(baseminutes * 60 - ((int.Parse(cbTimeZone.ComboboxSelectedValue)) + baseminutes))).ToString();
                        else
                        _aed.Configuration.Data.TimeZoneFld.Value = (baseminutes * 60 + ((int.Parse(cbTimeZone.ComboboxSelectedValue)) - baseminutes)).ToString();
                        // SaveConfigADX receives only the target path; the edited values reach it
                        // through the configuration object.
                        _aed.Configuration.SaveConfigADX(newFilepath);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1631. GenerateConfigADX failed. " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Loads a full (.cte) or CPR-only (.cct) template, merges it into _data and refreshes the
        /// screen. The extension test is case-sensitive, so ".CTE" is reported as an unknown file
        /// type. Read and parse errors are only logged.
        /// </summary>
        public void tsbImport()
        {
            // make sure the template directory exists
            DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), templateDir));
            if (dirInfo == null)
            {
                Logger.Instance.LogString("M1632. tsbImport, failed to create DirectoryInfo. ");
                return;
            }
            // Creates the template folder on first use so the dialog can open there.
            if (!dirInfo.Exists)
                dirInfo.Create();

            OpenFileDialog ofDialog = new OpenFileDialog();
            if (ofDialog == null)
            {
                Logger.Instance.LogString("M1633. tsbImport, failed to create OpenFileDialog. ");
                return;
            }
            ofDialog.Title = Localize.LocalMessage("localized_string_Configuration_Template_Import");
            ofDialog.InitialDirectory = dirInfo.FullName;
            ofDialog.DefaultExt = "cte";
            string cfgtextfilter = Localize.LocalMessage("localized_string_Configuration_Template");
            string cpr_cfgtextfilter = Localize.LocalMessage("localized_string_CPR_Configuration_Template");
            string alltexfilter = Localize.LocalMessage("localized_string_All_Files");
            // The filter pairs display text with file patterns, and the first pair, .cte, is
            // selected when the dialog opens.
            ofDialog.Filter = cfgtextfilter + " (*.cte)|*.cte|" + cpr_cfgtextfilter + "(*.cct)|*.cct|" + alltexfilter + "(*.*)|*.*";
            if (ofDialog.ShowDialog(this) == DialogResult.OK)
            {
                string extension = ".cct";
                FileInfo fileInfo = new FileInfo(ofDialog.FileName);
                if (fileInfo == null)
                {
                    Logger.Instance.LogString("M1634. tsbImport, failed to create FileInfo. ");
                    return;
                }
                extension = fileInfo.Extension;
                if (extension == ".cct")
                {
                    try
                    {


                        using (TextReader textReader = new StreamReader(fileInfo.FullName))
                        {
                            string xml = textReader.ReadToEnd();
                            // Both template kinds are read as a full AEDConfigurationData.
                            // ImportConfigValues decides what is copied, so a CPR-only template
                            // goes through the same call.
                            AEDConfigurationData readData = XmlSerializable.FromXML<AEDConfigurationData>(xml);
                            _data.ImportConfigValues(readData);
                            // UpdateState rebinds all controls to the merged values, then
                            // CheckDirty re-evaluates the save button.
                            UpdateState();
                            CheckDirty();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogString("M1635. tsbImport, exception. " + ex.ToString());
                    }
                }
                else if (extension == ".cte")
                {
                    try
                    {


                        using (TextReader textReader = new StreamReader(fileInfo.FullName))
                        {
                            string xml = textReader.ReadToEnd();
                            AEDConfigurationData readData = XmlSerializable.FromXML<AEDConfigurationData>(xml);
                            _data.ImportConfigValues(readData);
                            UpdateState();
                            CheckDirty();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogString("M1636. tsbImport, exception. " + ex.ToString());
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_File_type_not_identified") + ". M1612");
                }
            }
        }

        /// <summary>
        /// Saves _data as a template. The export type chosen in TemplateSaveForm picks full XML
        /// (.cte) or CPR-only XML (.cct). An existing file of the same name is overwritten, and
        /// errors are only logged.
        /// </summary>
        public void tsbExport()
        {
            // open a dialog to prompt for the template name
            TemplateSaveForm saveDialog = new TemplateSaveForm();
            if (saveDialog == null)
                Logger.Instance.LogString("M1637. tsbExport failed. ");
            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                // make sure the template directory exists
                DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), templateDir));
                if (dirInfo == null)
                {
                    Logger.Instance.LogString("M1638. tsbExport, failed creating DirectoryInfo. ");
                    return;
                }
                if (!dirInfo.Exists)
                    dirInfo.Create();

                TemplateSaveForm.ExportTypes exportType = saveDialog.ExportType;
                if (exportType == TemplateSaveForm.ExportTypes.Full)
                {
                    try
                    {
                        // The XML is built before the file dialog opens, so a failure here is
                        // logged without the dialog ever showing.
                        SqlXml xml = _data.ToXML();
                        SaveFileDialog saveDlg = new SaveFileDialog();
                        saveDlg.Title = Localize.LocalMessage("localized_string_Configuration_Template_Export");
                        saveDlg.InitialDirectory = dirInfo.FullName;
                        saveDlg.DefaultExt = "cte";
                        saveDlg.Filter = Localize.LocalMessage("localized_string_Configuration_Template") + " (*.cte)|*.cte";
                        if (saveDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            FileInfo fileInfo = new FileInfo(saveDlg.FileName);
                            using (TextWriter textWriter = new StreamWriter(fileInfo.FullName, false))
                            {
                                // WriteLine adds a line break after the XML text.
                                textWriter.WriteLine(xml.Value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogString("M1639. tsbExport exception:  " + ex.ToString());
                    }
                }
                else if (exportType == TemplateSaveForm.ExportTypes.CPR)
                {
                    try
                    {
                        SqlXml xml = _data.CPRToXML();
                        SaveFileDialog saveDlg = new SaveFileDialog();
                        saveDlg.Title = Localize.LocalMessage("localized_string_CPR_Configuration_Template_Export");
                        saveDlg.InitialDirectory = dirInfo.FullName;
                        saveDlg.DefaultExt = "cct";
                        saveDlg.Filter = Localize.LocalMessage("localized_string_CPR_Configuration_Template") + " (*.cct)|*.cct";
                        if (saveDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            FileInfo fileInfo = new FileInfo(saveDlg.FileName);
                            using (TextWriter textWriter = new StreamWriter(fileInfo.FullName, false))
                            {
                                textWriter.WriteLine(xml.Value);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogString("M1640. tsbExport exception:  " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Asks first, then discards all edits in _data and rebinds the controls.
        /// </summary>
        private void tsbUndo_Click(object sender, EventArgs e)
        {
            if (_data == null) return;
            if (System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_msg_sure_undo_changes"),
                Localize.LocalMessage("localized_string_Undo_All_Changes") + "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _data.RevertChanges();                
                UpdateState(); 
            }
        }

        /// <summary>
        /// Same as undo but without the question. It does nothing when no data is bound.
        /// </summary>
        public void RevertChangestoConfig()
        {
            if (_data != null)
            {
                _data.RevertChanges();
                UpdateState();
            }
        }

        private void toolStripButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared handler wired in the designer to most combo boxes and to the ID text box; it only
        /// re-evaluates the save button.
        /// </summary>
        private void cb_DataChanged(object sender, EventArgs e)
        {
            CheckDirty();
        }

        /// <summary>
        /// Keeps the prompting level consistent with the CPR metronome sound. Outside Advanced
        /// prompting, a traditional-CPR No_Metronome sound is first switched to Press. A conflict
        /// that remains reverts the level; otherwise the level is accepted and the dependent panels
        /// refresh.
        /// </summary>
        private void cbPromptLevel_DataChanged(object sender, EventArgs e)
        {
            // Adult is checked first. The pediatric branch runs only when this outer test fails,
            // so with adult traditional CPR and an adult sound other than No_Metronome, pediatric
            // is not examined here.
            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced && _data.Adult_Type.Value == CPRType.Traditional_CPR.ToString())
            {
                if (_data.Adult_HandsOnlyCompSound.Value == CPRSound.No_Metronome.ToString())
                {
                    _data.Adult_HandsOnlyCompSound.Value = CPRSound.Press.ToString();
                    MessageBox.Show(Localize.LocalMessage("localized_msg_Invalid_Metronome_Prompt_Prompting_Level", "M1613"));
                }
            }
            else if ((_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced) && (_data.Pediatric_Type.Value == CPRType.Traditional_CPR.ToString()) && (_data.Pediatric_HandsOnlyCompSound.Value == CPRSound.No_Metronome.ToString()))
            {
                _data.Pediatric_HandsOnlyCompSound.Value = CPRSound.Press.ToString();
                MessageBox.Show(Localize.LocalMessage("localized_msg_Invalid_Metronome_Prompt_Prompting_Level", "M1614"));
            }

            // Second check, against the first localized CPR type. If a No_Metronome sound is still
            // set, the level change is undone and a warning is shown.
            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced && _data.Adult_HandsOnlyCompSound.Value == CPRSound.No_Metronome.ToString() && _data.Adult_Type.Value == _data.Adult_Type.LocalizedEnumValues.First().InternalValue.ToString())
            {
                // Reverts to the last accepted level, or to OrigValue when none was accepted, and
                // the box is then rebound to show it.
                if (!string.IsNullOrEmpty(_cbPromptLevelPrevious))
                {
                    _data.PromptingLevelFld.Value = _cbPromptLevelPrevious;
                }
                else if (string.IsNullOrEmpty(_cbPromptLevelPrevious))
                {
                    _data.PromptingLevelFld.Value = _data.PromptingLevelFld.OrigValue;
                }                
                this.cbPromptLevel.UnderlyingData = _data.PromptingLevelFld;
                MessageBox.Show(Localize.LocalMessage("localized_msg_Invalid_Metronome_Prompt_Prompting_Level", "M1609"));
            }
            else if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced && _data.Pediatric_HandsOnlyCompSound.Value == CPRSound.No_Metronome.ToString() && _data.Pediatric_Type.Value == _data.Pediatric_Type.LocalizedEnumValues.First().InternalValue.ToString())
            {
                if (!string.IsNullOrEmpty(_cbPromptLevelPrevious))
                {
                    _data.PromptingLevelFld.Value = _cbPromptLevelPrevious;
                }
                else if (string.IsNullOrEmpty(_cbPromptLevelPrevious))
                {
                    _data.PromptingLevelFld.Value = _data.PromptingLevelFld.OrigValue;
                }                
                this.cbPromptLevel.UnderlyingData = _data.PromptingLevelFld;
                MessageBox.Show(Localize.LocalMessage("localized_msg_Invalid_Metronome_Prompt_Prompting_Level", "M1609"));
            }
            else
            {
                // Accepted: the level is remembered, both CPR panels refresh, and the start-up
                // prompt options update, since they depend on whether the level is Advanced.
                _cbPromptLevelPrevious = cbPromptLevel.UnderlyingData.Value;
                cprConfigControl_Adult.UpdateAdultUI();
                cprConfigControl_Pediatric.UpdatePediatricUI();
                UpdateInitialPromptOptions();
                cb_DataChanged(sender, e);
            }
           CheckDirty();
        }

        /// <summary>
        /// Re-applies the language box's visibility for the dual-language setting, then updates the
        /// save button.
        /// </summary>
        private void cbDualLanguage_DataChanged(object sender, EventArgs e)
        {
            UpdatePrimaryLanguageOptions();
            cb_DataChanged(sender, e);
        }

        /// <summary>
        /// Works only on a real AED that is connected and ready; otherwise it returns without a
        /// message.
        /// </summary>
        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            if (!_aed.IsRealAED || !_aed.IsConnectedAndReady)
                return;

            DialogResult dr = MessageBox.Show(Localize.LocalMessage("localized_msg_Confirm_Restore_Default"),
                Localize.LocalMessage("localized_string_Restore_Factory_Defaults"), MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {

                // Every field goes back to its default except the identity, hardware,
                // language-mode, clock, time-zone and ID keys, so the device keeps those values.
                foreach (XMLField field in _data.Fields)
                {
                    if (field.Key != "model_number" && field.Key != "AED_Serial" && field.Key != "manufacturing_date"
                        && field.Key != "Hardware version" && field.Key != "dual_language" && field.Key != "device_semi_auto"
                        && field.Key != "rtc_time" && field.Key != "p_utc_local_time_offset" && field.Key != "UserDefID")
                        field.SetToDefault();
                }
                // RestoreDefaults then pulls the reset values into each control and enables
                // saving.
                RestoreDefaults();
                cprConfigControl_Adult.UpdateAdultUI();
                cprConfigControl_Pediatric.UpdatePediatricUI();
            }
        }

        /// <summary>
        /// Applies the per-level visibility first. Only administrator or factory users get the
        /// restore button set to _enable; for others it stays as it was.
        /// </summary>
        public void EnableAdminButtons(bool _enable)
        {
            CustomizeUiPerUserLevel();
            if (AppConfig.UserLevel == Permission.ADMINISTRATOR || AppConfig.UserLevel == Permission.FACTORY)
            {
                btnRestoreDefaults.Enabled = _enable;
            }
        }

        /// <summary>
        /// Refreshes every control from fields that are already reset, shows all start-up prompt
        /// options again, resets the shock, CPR and CAD controls, and enables save without checking
        /// the dirty state.
        /// </summary>
        public void RestoreDefaults()
        {
            cbDefaultLang.UpdateState();
            cbPromptLevel.UpdateState();
            cbPromptVolume.UpdateState();
            cbElectrodeTest.UpdateState();
            cbAnalyzeRhythm.UpdateState();
            // Unhides the options that Advanced prompting hid, so any default start-up prompt can
            // be shown.
            foreach (LocalizedDisplayItem item in _data.InitialPromptFld.LocalizedEnumValues)
            {
                cbInitialPrompt.UnHideOption(item.InternalValue.ToString());
            }
            cbInitialPrompt.ReadOnly = _readOnly;
            cbInitialPrompt.UpdateState();
            cbSameEnergy.UpdateState();
            cbMaxShocks.UpdateState();
            // Each shock control gets a fresh ShockData for the current fields before
            // setDefaultValues is called on it.
            shockSettingControlAdult.UnderlyingData = new ShockSettingControl.ShockData(_data.AdultVFVTRateFld, _data.AdultSVTRateFld, _data.AdultSVTSettingFld, _data.AdultFirstShockEnergy, _data.AdultSecondShockEnergy, _data.AdultThirdShockEnergy, _data.AdultShockEnergyEnums);
            shockSettingControlAdult.setDefaultValues();
            shockSettingControlPed.UnderlyingData = new ShockSettingControl.ShockData(_data.PediatricVFVTRateFld, _data.PediatricSVTRateFld, _data.PediatricSVTSettingFld, _data.PediatricFirstShockEnergy, _data.PediatricSecondShockEnergy, _data.PediatricThirdShockEnergy, _data.PediatricShockEnergyEnums);
            shockSettingControlPed.setDefaultValues();
            cprConfigControl_Adult.setToDefault_Adult();
            cprConfigControl_Pediatric.setToDefault_Pediatric();

            // CAD limits: the fields are reset, their OrigValue becomes the rollback value for the
            // rate handlers, and the four controls refresh.
            cbAdultMinCompRate.UnderlyingData.SetToDefault();
            cbAdultMaxCompRate.UnderlyingData.SetToDefault();
            previousMinCompRateValue = Convert.ToInt32(cbAdultMinCompRate.UnderlyingData.OrigValue);
            previousMaxCompRateValue = Convert.ToInt32(cbAdultMaxCompRate.UnderlyingData.OrigValue);
            cbAdultMinCompDepth.UnderlyingData.SetToDefault();
            cbAdultMaxCompDepth.UnderlyingData.SetToDefault();
            cbAdultMinCompRate.UpdateState();
            cbAdultMaxCompRate.UpdateState();
            cbAdultMinCompDepth.UpdateState();
            cbAdultMaxCompDepth.UpdateState();
            btnSaveConfig.Enabled = true;
        }
        /// <summary>
        /// Copies all four CAD limits from their controls into _data, scaling the depths as the
        /// depth handlers do, then validates the depth controls. It is called before every save,
        /// ADX export and flash preparation.
        /// </summary>
        private void SaveCAD()
        {
            // For example, 2.4 with factor 2540 is stored as "6096".
            _data.PUCKAdultMaxCompDepth.Value = Convert.ToInt32(cbAdultMaxCompDepth.NumericUpDownDecimalValue * cbAdultMaxCompDepth.ScaleFactor).ToString();
            _data.PUCKAdultMaxCompRate.Value = cbAdultMaxCompRate.NumericUpDownValue.ToString();
            _data.PUCKAdultMinCompDepth.Value = Convert.ToInt32(cbAdultMinCompDepth.NumericUpDownDecimalValue * cbAdultMaxCompDepth.ScaleFactor).ToString();
            _data.PUCKAdultMinCompRate.Value = cbAdultMinCompRate.NumericUpDownValue.ToString();
            ValidateCompressionDepth();
        }
        private void cbAdultMaxCompRate_DataChanged(object sender, KeyEventArgs e)
        {
            
        }

        private void cbAdultMaxCompRate_DataChanged(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Checks a CPR rate against the CAD limits and offers to move any limit that is too close.
        /// It returns true when the rate fits or the offered change was accepted. A rate of 110
        /// with limits 105 and 115 asks twice, and Yes to both sets the limits to 100 and 120 and
        /// returns true.
        /// </summary>
        public bool Check_CADCPRvalues(int ComboBoxValue)
        {
            bool closeDialog = false;
            // Both limits fit when min + 10 ≤ rate and rate + 10 ≤ max; for example 100, 110 and
            // 120.
            if (ComboBoxValue >= cbAdultMinCompRate.NumericUpDownValue + 10 && (ComboBoxValue + 10) <= cbAdultMaxCompRate.NumericUpDownValue)
                closeDialog = true;
            else if (ComboBoxValue < cbAdultMinCompRate.NumericUpDownValue + 10)
            {
                DialogResult dr = MessageBox.Show(Localize.LocalMessage("localized_msg_Adult_MinComp_Rate_Invalid", "M1610"),Localize.LocalMessage("locallzed_string_Alert"), MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    cbAdultMinCompRate.NumericUpDownValue = ComboBoxValue - 10;
                    previousMinCompRateValue = cbAdultMinCompRate.NumericUpDownValue;
                    closeDialog = true;
                }
                else
                    closeDialog = false;
            }
            // Checked independently of the branch above, so its answer overwrites closeDialog:
            // accepting the minimum fix but declining this one returns false.
            if ((ComboBoxValue + 10) > cbAdultMaxCompRate.NumericUpDownValue)
            {
                DialogResult dr = MessageBox.Show(Localize.LocalMessage("localized_msg_Adult_MaxComp_Rate_Invalid", "M1611"),Localize.LocalMessage("locallzed_string_Alert"), MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    cbAdultMaxCompRate.NumericUpDownValue = ComboBoxValue + 10;
                    previousMaxCompRateValue = cbAdultMaxCompRate.NumericUpDownValue;
                    closeDialog = true;
                }
                else
                    closeDialog = false;
            }
            return closeDialog;
        }

        /// <summary>
        /// Whole-minute size of the selected zone's base offset, refreshed by CalculateBaseMinutes
        /// before each offset calculation.
        /// </summary>
        int baseminutes = 0;
        /// <summary>
        /// Reads the localized zone text for the selected zone ID: the two characters before the
        /// first ':' are the hours and the two after it are the minutes. If the text before ':'
        /// ends in "05" and the text after begins with "30", baseminutes is 5 × 60 + 30 = 330. Text
        /// without '+' or '-' gives 0.
        /// </summary>
        private void CalculateBaseMinutes()
        {
            int hr = 0; int min = 0;
            // int.Parse throws if the selected value is not numeric.
            TimeZoneInfo timeZoneInfo = Globals.GetTimeZoneFromTZID(int.Parse(cbTimeZone.ComboboxSelectedValue));
            string UTCbaseoffset = Globals.GetLocalizedTimeZoneString(timeZoneInfo.Id);
            if (UTCbaseoffset.Contains('+') || UTCbaseoffset.Contains('-'))
            {
                if (UTCbaseoffset != null)
                {
                    string[] speeds = UTCbaseoffset.Split(':');
                    hr = Convert.ToInt32(speeds[0].Substring(speeds[0].Length - 2));
                    min = Convert.ToInt32(speeds[1].Substring(0, 2));
                }
            }
            else
            {
                hr = 0;
                min = 0;
            }
            baseminutes = ((hr) * 60) + min;
        }

        /// <summary>
        /// After the user accepts that a restart will follow, sends the computed UTC offset to the
        /// AED under a wait box, with SyncTime set on the data while it runs.
        /// </summary>
        private void btnSyncDateTime_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Localize.LocalMessage("localized_msg_Restart_After_Time_Sync"), Localize.LocalMessage("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (_aed != null && _data != null)
                {
                    frmMain activeForm = (frmMain)this.FindForm();
                    _data.SyncTime = true;
                    int utcOffset = 0;
                    CalculateBaseMinutes();
                    // Uses the same formulas as GenerateConfigADX. Positive example: baseminutes
                    // 60 and a selected value of 100 give 3600 + 40 = 3640.
                    if (int.Parse(cbTimeZone.ComboboxStringvalue) < 0)
                        utcOffset = -(baseminutes * 60 - ((int.Parse(cbTimeZone.ComboboxSelectedValue)) + baseminutes));
                    else
                        utcOffset = baseminutes * 60 + ((int.Parse(cbTimeZone.ComboboxSelectedValue)) - baseminutes);
                    BackgroundTaskStatusBox.WaitFor(activeForm,
                      () =>
                      {
                          _aed.Configuration.SaveDateTimetoAED(utcOffset);
                      });
                    _data.SyncTime = false;
                }
            }
        }

        /// <summary>
        /// Sets every caption from localized strings and picks the depth scale from the language:
        /// British-unit languages use factor 2540 with the inch caption, others use factor 1000
        /// with the centimetre caption. Because the factor changes the stored integer, this should
        /// run before depth values are read or saved.
        /// </summary>
        public void LocalizeUIText()
        {
            Localize localize = new Localize(this);
            tbUserDefID.DisplayText = localize.LocalString("localized_string_AED_Identification");
            cbPromptLevel.DisplayText = localize.LocalString("localized_string_AED_Overall_Prompting_Level");
            cbDefaultLang.DisplayText = localize.LocalString("primary_language");
            cbPromptVolume.DisplayText = localize.LocalString("localized_string_Volume_Level");
            lblGeneralSettings.Text = localize.LocalString("localized_string_GENERAL_SETTINGS");
            cbAnalyzeRhythm.DisplayText = localize.LocalString("localized_string_CPR_First");
            cbInitialPrompt.DisplayText = localize.LocalString("localized_string_Startup_Prompt");
            lblTimeSettings.Text = localize.LocalString("localized_string_TIME_SETTINGS");
            labelLangPackVerslb.Text = localize.LocalString("localized_string_Default_Language_Version");
            labelAltLangVer.Text = localize.LocalString("localized_string_Alternate_Language_Version");
            labelLPCTime.Text = localize.LocalString("localized_string_PC_Time_local");
            labelLAEDTimeLocal.Text = localize.LocalString("localized_string_AED_Time_local");
            lblTimeZone.Text = localize.LocalString("localized_string_Time_Zone_UTC_Offset");
            btnSyncDateTime.Text = localize.LocalString("localized_string_Synchronize_Date_Time");
            label7.Text = localize.LocalString("localized_string_SHOCK_SETTINGS");
            label9.Text = localize.LocalString("localized_string_SVT_Rate");
            label8.Text = localize.LocalString("localized_string_VFVT_rate");
            label14.Text = localize.LocalString("localized_string_Shock_Energy_Protocol");
            label20.Text = localize.LocalString("localized_string_ADULT");
            label21.Text = localize.LocalString("localized_string_PEDIATRIC");
            // Two-line captions join two localized strings with a CRLF.
            label28.Text = localize.LocalString("max_sequential_shocks") + "\r\n" + localize.LocalString("localized_string_Per_Sequence");
            label29.Text = localize.LocalString("same_energy_after_conversion");
            label22.Text = localize.LocalString("localized_string_End_session_when");
            label23.Text = localize.LocalString("cpr_behavior_a_full_compression_rate");
            label24.Text = localize.LocalString("cpr_behavior_a_full_compression_prompt");
            label26.Text = localize.LocalString("localized_string_CPR_SETTINGS");
            label27.Text = localize.LocalString("cpr_behavior_a_full_number_of_breaths");
            label33.Text = localize.LocalString("cpr_behavior_a_full_timeout_0_set_count");
            label34.Text = localize.LocalString("localized_string_ADULT");
            label35.Text = localize.LocalString("cpr_behavior_a_full_timeout");
            label36.Text = localize.LocalString("cpr_behavior_a_style");
            label37.Text = localize.LocalString("localized_string_PEDIATRIC");
            label32.Text = localize.LocalString("localized_string_Compressions_Per_Set");
            cbAdultMaxCompDepth.DisplayText = localize.LocalString("Maximum");
            cbAdultMinCompDepth.DisplayText = localize.LocalString("localized_string_Minimum") + " ";
            cbAdultMaxCompRate.DisplayText = localize.LocalString("Maximum");
            cbAdultMinCompRate.DisplayText = localize.LocalString("localized_string_Minimum") + " ";
            if (Localize.IsBritishUnits(AppConfig.Preferences.Lang))
            {
                label18.Text = localize.LocalString("localized_string_Compression_Depth_inch");
                cbAdultMaxCompDepth.ScaleFactor = 2540;
                cbAdultMinCompDepth.ScaleFactor = 2540;
            }
            else
            {
                label18.Text = localize.LocalString("localized_string_Compression_Depth_in_cm");
                cbAdultMaxCompDepth.ScaleFactor = 1000;
                cbAdultMinCompDepth.ScaleFactor = 1000;
            }
            label6.Text = localize.LocalString("localized_string_CPR_Device_SETTINGS");
            label17.Text = localize.LocalString("localized_string_Compression_Rate") + "\r\n" + localize.LocalString("localized_string_compression_per_minute");
            label15.Text = localize.LocalString("localized_string_ADULT");
            label46.Text = localize.LocalString("localized_string_Battery_Model");
            label1.Text = localize.LocalString("localized_string_Last_Reported") + "\r\n" + localize.LocalString("localized_string_Battery_Level");
            label47.Text = localize.LocalString("localized_string_Install_Date");
            labelUserDefIDL.Text = localize.LocalString("localized_string_AED_Identification");
            labelAEDModelL.Text = localize.LocalString("model_number");
            labelAEDSerialL.Text = localize.LocalString("AED_Serial");
            labelNumRescuesL.Text = localize.LocalString("localized_string_Number_Of_Rescues");
            label11.Text = localize.LocalString("localized_string_Software_Version");
            label3.Text = localize.LocalString("Hardware_version");
            label13.Text = localize.LocalString("AED");
            label_aed_INFORMATION.Text = localize.LocalString("localized_string_INFORMATION");
            label2.Text = localize.LocalString("localized_string_Battery");
            label_batt_INFORMATION.Text = localize.LocalString("localized_string_INFORMATION");
            btnRestoreDefaults.Text = localize.LocalString("localized_string_Restore_Factory_Defaults");
            btnSaveConfig.Text = localize.LocalString("localized_string_Save_Configuration");
            btnPrepareFlash.Text = localize.LocalString("localized_string_Prepare_USB_Flash_Drive");
            // Child controls localize their own captions.
            shockSettingControlAdult.LocalizeUiText();
            shockSettingControlPed.LocalizeUiText();
            cprConfigControl_Adult.LocalizeUI();
            cprConfigControl_Pediatric.LocalizeUI();
        }

        /// <summary>
        /// Hides the time-zone and clock controls, the device and battery info, and the save and
        /// restore buttons.
        /// </summary>
        public void HideUsbPrepUI()
        {
            lblTimeZone.Visible = false;
            cbTimeZone.Visible = false;
            btnSyncDateTime.Visible = false;
            textBoxAEDTimeLocal.Visible = false;
            grpBoxAEDInfo.Visible = false;
            grpBoxBatterInfo.Visible = false;
            labelLAEDTimeLocal.Visible = false;
            labelLPCTime.Visible = false;
            btnSaveConfig.Visible = false;
            btnRestoreDefaults.Visible = false;
        }

        /// <summary>
        /// Shows or hides the flash-preparation button, which the designer starts hidden.
        /// </summary>
        public bool EnablePrepareFlash
        {
            set
            {
                btnPrepareFlash.Visible = value;
            }
        }

        /// <summary>
        /// Drive whose root receives CONFIG1.ADX and MANIFEST.ADX from btnPrepareFlash_Click.
        /// </summary>
        private DriveInfo PrepareFlashdriveInfo;
        public DriveInfo PrepFlashDriveInfo
        {
            get
            {
                return PrepareFlashdriveInfo;
            }
            set
            {
                PrepareFlashdriveInfo = value;
            }
        }

        /// <summary>
        /// Writes the configuration and a manifest to the root of PrepFlashDriveInfo. CONFIG1.ADX
        /// is built by DataConverter, and its text, prefixed with Globals.Sha1key, is hashed into a
        /// manifest made from the MANIFEST.INI template. The manifest's own hash then leads
        /// MANIFEST.ADX.
        /// </summary>
        private void btnPrepareFlash_Click(object sender, EventArgs e)
        {
            //if on shock setting control change only allowing save

            if (_data != null)
            {
                _data.MaxShocksPerSeqFld.Value = cbMaxShocks.ComboboxStringvalue;
                SaveCAD();
                shockSettingControlAdult.setNumericDropConroltosave();
                shockSettingControlPed.setNumericDropConroltosave();
            }
            try
            {
                // Assumes PrepFlashDriveInfo has been set. A null drive throws here; the exception
                // is logged and reported (M1641).
                FileInfo AEDConfigFile = new FileInfo(Path.Combine(PrepareFlashdriveInfo.RootDirectory.FullName, "CONFIG1.ADX"));
                // The config is saved first because its hash is taken from the file as written,
                // not from the in-memory document.
                XmlDocument xmlDocument = DataConverter.CreateAEDConfigXMLInput_PrepFlash(_data);
                xmlDocument.Save(AEDConfigFile.FullName);
                CalculateHashSHA1 cs = new CalculateHashSHA1();
                if (File.Exists(AEDConfigFile.FullName))
                {
                    StreamReader reader1 = new StreamReader(AEDConfigFile.FullName);
                    string text = reader1.ReadToEnd();
                    reader1.Close();
                    // The hash covers the key followed by the file text in ASCII, so any non-ASCII
                    // character becomes '?' before hashing.
                    text = Globals.Sha1key + text;
                    string modifiedhash =
                           cs.GenerateHash1(Encoding.ASCII.GetBytes(text));
                    IniParser1 iniparser1 = new IniParser1();
                    Hashtable HashTablepair = new Hashtable();
                    SectionPair pair = new SectionPair();
                    // Section4 and Section6 both get the config hash under key Sha1, and FileInfo
                    // records the current user and computer names.
                    pair.Section = "Section4";
                    pair.Key = "Sha1";
                    HashTablepair.Add(pair, modifiedhash);

                    pair.Section = "Section6";
                    pair.Key = "Sha1";
                    HashTablepair.Add(pair, modifiedhash);

                    pair.Section = "FileInfo";
                    pair.Key = "PreparedBy";
                    HashTablepair.Add(pair, SystemInformation.UserName);

                    pair.Section = "FileInfo";
                    pair.Key = "PreparedAt";
                    HashTablepair.Add(pair, SystemInformation.ComputerName);

                    // The template path is relative, so it resolves against the process's current
                    // directory.
                    string data = iniparser1.getModifiedContent("Resources\\MANIFEST.INI", HashTablepair);

                    // The manifest is written to a temporary Manifest.INI and read back, so its
                    // hash is taken from the text as it reads back from the drive; the temporary
                    // file is deleted afterwards.
                    StreamWriter web1 = new StreamWriter(Path.Combine(PrepareFlashdriveInfo.RootDirectory.FullName,
                        "Manifest.INI"));
                    web1.Write(data);
                    web1.Close();

                    StreamReader reader2 = new StreamReader(Path.Combine(PrepareFlashdriveInfo.RootDirectory.FullName,
                        "Manifest.INI"));
                    string text1 = Globals.Sha1key + reader2.ReadToEnd();
                    reader2.Close();
                    File.Delete(Path.Combine(PrepareFlashdriveInfo.RootDirectory.FullName, "Manifest.INI"));

                    string manifesthash =
                            cs.GenerateHash1(Encoding.ASCII.GetBytes(text1));

                    // MANIFEST.ADX starts with the manifest hash, padded by addBlanks to 512,
                    // followed by the manifest text.
                    data = iniparser1.addBlanks(manifesthash, 512) + data;

                    TextWriter web = new StreamWriter(Path.Combine(PrepareFlashdriveInfo.RootDirectory.FullName, "MANIFEST.ADX"));
                    web.Write(data);
                    web.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1641. btnPrepareFlash_Click failed. " + ex.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1641"));
            }
        }

        /// <summary>
        /// The sync button is shown only to factory and administrator users.
        /// </summary>
        public void CustomizeUiPerUserLevel()
        {
            if ((AppConfig.UserLevel == Permission.FACTORY) || (AppConfig.UserLevel == Permission.ADMINISTRATOR))
            {
                this.btnSyncDateTime.Show();
            }
            else
            {
                this.btnSyncDateTime.Hide();
            }
        }

        /// <summary>
        /// Hides the AED identification caption, its value label and the edit box, clearing their
        /// text first.
        /// </summary>
        public void HideAedID()
        {
            labelUserDefIDL.Visible = false;
            labelAEDUserDef.Text = "";
            labelAEDUserDef.Visible = false;
            tbUserDefID.TextBoxValue = "";
            tbUserDefID.Visible = false;
        }
    }
}
