/*
 * Edits the CPR session settings for one patient category, adult or pediatric, against the
 * AEDConfigurationData set through ConfigData. The category is chosen by the control's Name, which
 * must be "cprConfigControl_Adult" or "cprConfigControl_Pediatric". UpdateAdultUI and
 * UpdatePediatricUI bind the eight setting widgets to the data fields for the current session type
 * ("Traditional_CPR" or "Compressions_Only") and timeout mode, and set UnderlyingData to null on
 * widgets that do not apply. SaveAdultUI and SavePediatricUI copy widget values back into those
 * fields, turning second counts into milliseconds. The change handlers wired in the designer run
 * Save and/or Update and then ask the ConfigControl four parents up to recheck its dirty state;
 * for adults, a compression rate it rejects is reverted to the last accepted rate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace AEDManager
{
    public partial class CPRConfigControl : UserControl
    {
        #region Private Members
        /// <summary>
        /// Backing flag for ReadOnly. The Update methods copy ReadOnly onto each widget they bind,
        /// so a change only reaches the widgets on the next Update call.
        /// </summary>
        private Boolean _forceReadOnly;
        /// <summary>
        /// The configuration object that every Update, Save and setToDefault method reads and
        /// writes. When it is null, those methods return without doing anything.
        /// </summary>
        private AEDConfigurationData _data;
        private Boolean _nullable;
        /// <summary>
        /// Holds session type, duration, metronome and compression rate; rightGroup holds timeout,
        /// number of sets, breaths per set and compressions per set. Both groups are filled in the
        /// constructor.
        /// </summary>
        private UIConfigSettingGroup leftGroup;
        private UIConfigSettingGroup rightGroup;
        private EventHandler _dataChanged;
        /// <summary>
        /// Last compression rate, as an integer, recorded by cbCompRate_DataChanged,
        /// setDefaultValues or setToDefault_Adult. The value 0 means no rate has been recorded yet.
        /// In that case a rejected adult rate falls back to the original value of
        /// Adult_FullCompRate instead.
        /// </summary>
        private int preiousVal;
        public String CPRConfigCompRate;
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting this only swaps the reference. The widgets keep showing and writing the old
        /// fields until UpdateAdultUI or UpdatePediatricUI is called again.
        /// </summary>
        public AEDConfigurationData ConfigData
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public Boolean Nullable
        {
            get
            {
                return _nullable;
            }

            set
            {
                _nullable = value;
            }
        }

        /// <summary>
        /// When true, the Update methods mark each widget they bind as read-only. The Save and
        /// setToDefault methods set widget ReadOnly values directly, so they can undo this until
        /// the next Update.
        /// </summary>
        public Boolean ReadOnly
        {
            set
            {
                _forceReadOnly = value;
            }
            get
            {
                return _forceReadOnly;
            }
        }

        /// <summary>
        /// True when read-only is forced through ReadOnly or when the current user lacks permission
        /// to edit at ADMINISTRATOR level.
        /// </summary>
        private Boolean IsReadOnly
        {
            get
            {
                return _forceReadOnly || !AppConfig.UserCanEdit(Permission.ADMINISTRATOR);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because the groups are filled with the widget fields
        /// it creates. Both flags start false, so a new control is editable and not nullable.
        /// </summary>
        public CPRConfigControl()
        {
            InitializeComponent();
            _forceReadOnly = false;
            _nullable = false;
            leftGroup = new UIConfigSettingGroup();
            // Holds the same widget instances that the Update and Save methods rebind, not copies
            // of them.
            leftGroup.AddMembers(new UIConfigSetting[] { cbSessionType ,numericSesDur, cbMetronome, cbCompRate });
            rightGroup = new UIConfigSettingGroup();
            rightGroup.AddMembers(new UIConfigSetting[] { cbTimeout, numericNumSets, numericBreathsPerSet, numericCompPerSet });
        }
        #endregion

        #region DataChange Event
        /// <summary>
        /// Custom accessors use a lock-free compare-and-swap loop, so subscribers added or removed
        /// from different threads at the same moment are not lost.
        /// </summary>
        public event EventHandler DataChanged
        {
            add
            {
                EventHandler current = _dataChanged;
                EventHandler combined;
                do
                {
                    combined = current;
                    // CompareExchange writes the new delegate only if the field still holds
                    // `combined`, and it returns what the field held. If another thread changed
                    // the field in between, the two differ and the loop retries from the fresh
                    // value.
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _dataChanged, (EventHandler)System.Delegate.Combine(combined, value), combined);
                }
                while ((object)current != (object)combined);
            }
            remove
            {
                EventHandler current = _dataChanged;
                EventHandler combined;
                do
                {
                    combined = current;
                    // Same retry loop for removal. Delegate.Remove returns null once the last
                    // handler is removed, which leaves the field null again.
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _dataChanged, (EventHandler)System.Delegate.Remove(combined, value), combined);
                }
                while ((object)current != (object)combined);
            }
        }

        /// <summary>
        /// Raises DataChanged with this control as the sender and empty event arguments. When no
        /// handler is attached, the field is null and nothing is raised.
        /// </summary>
        private void OnDataChanged()
        {
            if (_dataChanged != null)
                _dataChanged(this, EventArgs.Empty);
        }
        #endregion DataChange Event
        #region Public Functions

        /// <summary>
        /// Refreshes the "sec" and "per min" unit labels next to the duration and rate widgets from
        /// the localized message table.
        /// </summary>
        public void LocalizeUI()
        {
            labelLSec.Text = Localize.LocalMessage("localized_string_sec");
            labelLCompPer.Text = Localize.LocalMessage("localized_string_per_min");
        }

        /// <summary>
        /// Pushes adult data into the widgets. The session type combo is always bound first, so it
        /// shows the stored type whichever branch follows. A type value matching neither case
        /// leaves every other widget bound as before.
        /// </summary>
        public void UpdateAdultUI()
        {
            if (_data != null)
            {
                cbSessionType.UnderlyingData = _data.Adult_Type;
                string sessionType;
                switch (sessionType = _data.Adult_Type.Value)
                {
                    case "Traditional_CPR":
                        {// Compressions / Breaths per min
                            // In traditional CPR, every widget except session duration or set
                            // count is bound to a full-session field. Each one also takes the
                            // ReadOnly flag.
                            cbCompRate.UnderlyingData = _data.Adult_FullCompRate;
                            numericCompPerSet.UnderlyingData = _data.Adult_FullNumComp;
                            numericCompPerSet.ReadOnly = ReadOnly;
                            numericBreathsPerSet.UnderlyingData = _data.Adult_FullNumBreaths;
                            numericBreathsPerSet.ReadOnly = ReadOnly;
                            cbTimeout.UnderlyingData = _data.Adult_FullTimeout;
                            cbTimeout.ReadOnly = ReadOnly;
                            cbMetronome.UnderlyingData = _data.Adult_FullCompSound;
                            // All metronome options are offered in traditional mode. No_Metronome
                            // is hidden only on the compressions-only path and in the setToDefault
                            // methods.
                            cbMetronome.ShowAllOptions();
                            cbMetronome.ReadOnly = ReadOnly;
                            // The timeout mode decides which limit is editable: OnlySets binds the
                            // set count and unbinds duration, while OnlyTime does the opposite.
                            // Any other mode leaves both widgets bound to whatever they held
                            // before.
                            switch (_data.Adult_FullTimeoutEnum.Value)
                            {
                                case CPRTimeoutOption.OnlySets:
                                    {
                                        numericSesDur.UnderlyingData = null;
                                        numericNumSets.UnderlyingData = _data.Adult_OnlySetsNumSets;
                                        numericNumSets.ReadOnly = ReadOnly;
                                        break;
                                    }
                                case CPRTimeoutOption.OnlyTime:
                                    {
                                        numericSesDur.UnderlyingData = _data.Adult_OnlyTimeTimeout;
                                        // Duration is stored in milliseconds, and Save writes the
                                        // shown value times 1000. A widget showing 90 becomes
                                        // "90000" in the field.
                                        numericSesDur.ScaleFactor = 1000;
                                        numericNumSets.UnderlyingData = null;
                                        numericNumSets.ReadOnly = ReadOnly;
                                        break;
                                    }
                            }
                            break;
                        }
                    // Hands-only session: only metronome, compression rate and session duration
                    // stay bound to fields. The per-set widgets and the set count are detached.
                    case "Compressions_Only":
                        {//Compressions 
                            cbMetronome.UnderlyingData = _data.Adult_HandsOnlyCompSound;
                            // Below the Advanced prompting level, the No_Metronome choice is
                            // hidden. If the field already holds No_Metronome, it is put back to
                            // its original value, so the combo never holds a value it cannot show.
                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                            {
                               cbMetronome.HideOption(CPRSound.No_Metronome.ToString());

                                if (cbMetronome.UnderlyingData.Value == CPRSound.No_Metronome.ToString())
                                {
                                    cbMetronome.UnderlyingData.Value = cbMetronome.UnderlyingData.OrigValue;
                                }
                            }
                            else
                            {
                                cbMetronome.ShowAllOptions();
                            }
                            cbMetronome.ReadOnly = ReadOnly;

                            // With No_Metronome stored, the rate combo is bound just long enough
                            // for UpdateState to display the stored rate, then unbound. It then
                            // shows the value without being tied to the field. An empty rate is
                            // first filled from its original value so the display is not blank.
                            if (_data.Adult_HandsOnlyCompSound.GetValueEnum<CPRSound>().Equals(CPRSound.No_Metronome))
                            {
                                if (_data.Adult_HandsOnlyCompRate.Value == String.Empty)
                                    _data.Adult_HandsOnlyCompRate.Value = _data.Adult_HandsOnlyCompRate.OrigValue;

                                cbCompRate.UnderlyingData = _data.Adult_HandsOnlyCompRate;
                                cbCompRate.UpdateState();
                                cbCompRate.UnderlyingData = null;  
                            }
                            else
                                cbCompRate.UnderlyingData = _data.Adult_HandsOnlyCompRate;

                            numericCompPerSet.UnderlyingData = null;
                            numericCompPerSet.ReadOnly = ReadOnly;
                            numericBreathsPerSet.UnderlyingData = null;
                            numericBreathsPerSet.ReadOnly = ReadOnly;
                            // The timeout combo gets the same bind, refresh and unbind treatment.
                            // It shows the full-session timeout but is detached from it while a
                            // hands-only session is selected.
                            if (_data.Adult_FullTimeout.Value == String.Empty)
                                _data.Adult_FullTimeout.Value = _data.Adult_FullTimeout.OrigValue;
                            cbTimeout.UnderlyingData = _data.Adult_FullTimeout;
                            cbTimeout.UpdateState();
                            cbTimeout.UnderlyingData = null;
                            cbTimeout.ReadOnly = ReadOnly;
                            numericNumSets.UnderlyingData = null;
                            numericNumSets.ReadOnly = ReadOnly;
                            // Hands-only sessions always limit by time, so duration is bound to
                            // the hands-only time field with the same milliseconds scaling, and
                            // its panel is made visible.
                            numericSesDur.UnderlyingData = _data.Adult_HandsOnlyTime;
                            numericSesDur.ScaleFactor = 1000;
                            flowLayoutPanelSesDur.Visible = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Mirror of UpdateAdultUI using the Pediatric_ fields. The prompting level field it checks
        /// is the same one the adult path uses.
        /// </summary>
        public void UpdatePediatricUI()
        {
            if (_data != null)
            {
                cbSessionType.UnderlyingData = _data.Pediatric_Type;
                string sessionType;
                switch (sessionType = _data.Pediatric_Type.Value)
                {
                    case "Traditional_CPR":
                        {// Compressions / Breaths per min
                            cbCompRate.UnderlyingData = _data.Pediatric_FullCompRate;
                            numericCompPerSet.UnderlyingData = _data.Pediatric_FullNumComp;
                            numericCompPerSet.ReadOnly = ReadOnly;
                            numericBreathsPerSet.UnderlyingData = _data.Pediatric_FullNumBreaths;
                            numericBreathsPerSet.ReadOnly = ReadOnly;
                            cbTimeout.UnderlyingData = _data.Pediatric_FullTimeout;
                            cbTimeout.ReadOnly = ReadOnly;
                            cbMetronome.UnderlyingData = _data.Pediatric_FullCompSound;
                            cbMetronome.ShowAllOptions();
                            cbMetronome.ReadOnly = ReadOnly;
                            switch (_data.Pediatric_FullTimeoutEnum.Value)
                            {
                                case CPRTimeoutOption.OnlySets:
                                    {
                                        numericSesDur.UnderlyingData = null;
                                        numericNumSets.UnderlyingData = _data.Pediatric_OnlySetsNumSets;
                                        numericNumSets.ReadOnly = ReadOnly;
                                        break;
                                    }
                                case CPRTimeoutOption.OnlyTime:
                                    {
                                        numericSesDur.UnderlyingData = _data.Pediatric_OnlyTimeTimeout;
                                        numericSesDur.ScaleFactor = 1000;
                                        numericNumSets.UnderlyingData = null;
                                        numericNumSets.ReadOnly = ReadOnly;
                                        break;
                                    }
                            }
                            break;
                        }
                    case "Compressions_Only":
                        {//Compressions 
                            cbMetronome.UnderlyingData = _data.Pediatric_HandsOnlyCompSound;

                            // PromptingLevelFld is shared by both categories, so one prompting
                            // level decides whether No_Metronome is offered for adults and for
                            // children.
                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                            {
                                cbMetronome.HideOption(CPRSound.No_Metronome.ToString());

                                if (cbMetronome.UnderlyingData.Value == CPRSound.No_Metronome.ToString())
                                {
                                    cbMetronome.UnderlyingData.Value = cbMetronome.UnderlyingData.OrigValue;
                                }
                            }
                            else
                            {
                                cbMetronome.ShowAllOptions();
                            }

                            cbMetronome.ReadOnly = ReadOnly;
                            if (_data.Pediatric_HandsOnlyCompSound.GetValueEnum<CPRSound>().Equals(CPRSound.No_Metronome))
                            {
                                if (_data.Pediatric_HandsOnlyCompRate.Value == String.Empty)
                                    _data.Pediatric_HandsOnlyCompRate.Value = _data.Pediatric_HandsOnlyCompRate.OrigValue;

                                cbCompRate.UnderlyingData = _data.Pediatric_HandsOnlyCompRate;
                                cbCompRate.UpdateState();
                                cbCompRate.UnderlyingData = null;  
                            }
                            else
                                cbCompRate.UnderlyingData = _data.Pediatric_HandsOnlyCompRate;

                            numericCompPerSet.UnderlyingData = null;
                            numericCompPerSet.ReadOnly = ReadOnly;
                            numericBreathsPerSet.UnderlyingData = null;
                            numericBreathsPerSet.ReadOnly = ReadOnly;
                            if (_data.Pediatric_FullTimeout.Value == String.Empty)
                                _data.Pediatric_FullTimeout.Value = _data.Pediatric_FullTimeout.OrigValue;
                            cbTimeout.UnderlyingData = _data.Pediatric_FullTimeout;
                            cbTimeout.UpdateState();
                            cbTimeout.UnderlyingData = null;
                            cbTimeout.ReadOnly = ReadOnly;
                            numericNumSets.UnderlyingData = null;
                            numericNumSets.ReadOnly = ReadOnly;
                            numericSesDur.UnderlyingData = _data.Pediatric_HandsOnlyTime;
                            numericSesDur.ScaleFactor = 1000;
                            flowLayoutPanelSesDur.Visible = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Reverse of UpdateAdultUI: copies widget values into the adult fields. The session type
        /// is read from the combo and stored first, so the branch follows what the user picked, not
        /// what was stored.
        /// </summary>
        public void SaveAdultUI()
        {
            if (_data != null)
            {
                _data.Adult_Type.Value = cbSessionType.ComboboxSelectedValue;
                string sessionType;
                switch (sessionType = _data.Adult_Type.Value)
                {
                    case "Traditional_CPR":
                        {// Compressions / Breaths per min
                            _data.Adult_FullCompRate.Value = cbCompRate.ComboboxSelectedValue;
                            // Fields hold strings, so numeric widget values are written with
                            // ToString. Saving also clears read-only on these widgets; the next
                            // UpdateAdultUI applies the ReadOnly flag again.
                            _data.Adult_FullNumComp.Value = numericCompPerSet.NumericUpDownValue.ToString();
                            numericCompPerSet.ReadOnly = false;
                            _data.Adult_FullNumBreaths.Value = numericBreathsPerSet.NumericUpDownValue.ToString();
                            numericBreathsPerSet.ReadOnly = false;
                            _data.Adult_FullTimeout.Value = cbTimeout.ComboboxSelectedValue;
                            cbTimeout.ReadOnly = false;
                            _data.Adult_FullCompSound.Value = cbMetronome.ComboboxSelectedValue;
                            cbMetronome.ShowAllOptions();
                            cbMetronome.ReadOnly = false;

                            // Branches on the timeout mode read after the timeout was written
                            // above. This decides whether the set count or the duration is saved;
                            // the other limit is left unchanged in the data.
                            switch (_data.Adult_FullTimeoutEnum.Value)
                            {
                                case CPRTimeoutOption.OnlySets:
                                    {
                                        numericSesDur.UnderlyingData = null;
                                        _data.Adult_OnlySetsNumSets.Value = numericNumSets.NumericUpDownValue.ToString();
                                        numericNumSets.ReadOnly = false;
                                        break;
                                    }
                                case CPRTimeoutOption.OnlyTime:
                                    {
                                        // Seconds shown in the widget become milliseconds in the
                                        // field. For example, 120 is stored as "120000".
                                        _data.Adult_OnlyTimeTimeout.Value = (numericSesDur.NumericUpDownValue * 1000).ToString();
                                        numericSesDur.ScaleFactor = 1000;
                                        numericNumSets.UnderlyingData = null;
                                        numericNumSets.ReadOnly = true;
                                        break;
                                    }
                            }
                            break;
                        }
                    case "Compressions_Only":
                        {//Compressions 
                            // Checks the metronome value already stored, before the write a few
                            // lines below. A switch to or from No_Metronome therefore changes
                            // whether the rate is saved only from the next save onward. With
                            // No_Metronome stored, the rate combo is unbound and the rate field is
                            // left as it was.
                            if (_data.Adult_HandsOnlyCompSound.GetValueEnum<CPRSound>().Equals(CPRSound.No_Metronome))
                                cbCompRate.UnderlyingData = null;
                            else
                            {
                                _data.Adult_HandsOnlyCompRate.Value = cbCompRate.ComboboxSelectedValue;
                                cbCompRate.ReadOnly = false;
                            }

                            // The traditional-only widgets are detached and locked while a
                            // hands-only session is being saved.
                            numericCompPerSet.UnderlyingData = null;
                            numericCompPerSet.ReadOnly = true;
                            numericBreathsPerSet.UnderlyingData = null;
                            numericBreathsPerSet.ReadOnly = true;
                            cbTimeout.UnderlyingData = null;
                            cbTimeout.ReadOnly = true;
                            numericNumSets.UnderlyingData = null;
                            numericNumSets.ReadOnly = true;     
                          
                            _data.Adult_HandsOnlyCompSound.Value = cbMetronome.ComboboxSelectedValue;
                            // Keeps the same rule as UpdateAdultUI: No_Metronome is offered only
                            // at the Advanced prompting level.
                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                                cbMetronome.HideOption(CPRSound.No_Metronome.ToString());
                            else
                            {
                                cbMetronome.ShowAllOptions();
                            }
                            cbMetronome.ReadOnly = false;

                            // The duration is saved in milliseconds and the widget is rebound to
                            // the hands-only time field. After a switch from a traditional
                            // session, the widget then points at the right field.
                            _data.Adult_HandsOnlyTime.Value = (numericSesDur.NumericUpDownValue * 1000).ToString();
                            numericSesDur.UnderlyingData = _data.Adult_HandsOnlyTime;
                            numericSesDur.ScaleFactor = 1000;
                            flowLayoutPanelSesDur.Visible = true;

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Mirror of SaveAdultUI for the Pediatric_ fields, with the same order of writes and the
        /// same milliseconds conversion.
        /// </summary>
        public void SavePediatricUI()
        {
            if (_data != null)
            {
                _data.Pediatric_Type.Value = cbSessionType.ComboboxSelectedValue;
                string sessionType;
                switch (sessionType = _data.Pediatric_Type.Value)
                {
                    case "Traditional_CPR":
                        {// Compressions / Breaths per min
                            _data.Pediatric_FullCompRate.Value = cbCompRate.ComboboxSelectedValue;
                            _data.Pediatric_FullNumComp.Value = numericCompPerSet.NumericUpDownValue.ToString();
                            numericCompPerSet.ReadOnly = false;
                            _data.Pediatric_FullNumBreaths.Value = numericBreathsPerSet.NumericUpDownValue.ToString();
                            numericBreathsPerSet.ReadOnly = false;
                            _data.Pediatric_FullTimeout.Value = cbTimeout.ComboboxSelectedValue;
                            cbTimeout.ReadOnly = false;
                            _data.Pediatric_FullCompSound.Value = cbMetronome.ComboboxSelectedValue;
                            cbMetronome.ShowAllOptions();
                            cbMetronome.ReadOnly = false;
                            switch (_data.Pediatric_FullTimeoutEnum.Value)
                            {
                                case CPRTimeoutOption.OnlySets:
                                    {
                                        numericSesDur.UnderlyingData = null;
                                        _data.Pediatric_OnlySetsNumSets.Value = numericNumSets.NumericUpDownValue.ToString();
                                        numericNumSets.ReadOnly = false;
                                        break;
                                    }
                                case CPRTimeoutOption.OnlyTime:
                                    {
                                        _data.Pediatric_OnlyTimeTimeout.Value = (numericSesDur.NumericUpDownValue * 1000).ToString();
                                        numericSesDur.ScaleFactor = 1000;
                                        numericNumSets.UnderlyingData = null;
                                        numericNumSets.ReadOnly = true;
                                        break;
                                    }
                            }
                            break;
                        }
                    case "Compressions_Only":
                        {//Compressions 

                            // As on the adult path, the stored metronome value, not the combo's
                            // new selection, decides whether the rate is saved.
                            if (_data.Pediatric_HandsOnlyCompSound.GetValueEnum<CPRSound>().Equals(CPRSound.No_Metronome))
                                cbCompRate.UnderlyingData = null;
                            else
                                _data.Pediatric_HandsOnlyCompRate.Value = cbCompRate.ComboboxSelectedValue;

                            numericCompPerSet.UnderlyingData = null;
                            numericCompPerSet.ReadOnly = true;
                            numericBreathsPerSet.UnderlyingData = null;
                            numericBreathsPerSet.ReadOnly = true;
                            cbTimeout.UnderlyingData = null;
                            cbTimeout.ReadOnly = true;
                            numericNumSets.UnderlyingData = null;
                            numericNumSets.ReadOnly = true;

                            _data.Pediatric_HandsOnlyCompSound.Value = cbMetronome.ComboboxSelectedValue;
                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                                cbMetronome.HideOption(CPRSound.No_Metronome.ToString());
                            else
                            {
                                cbMetronome.ShowAllOptions();
                            }
                            cbMetronome.ReadOnly = false;

                            _data.Pediatric_HandsOnlyTime.Value = (numericSesDur.NumericUpDownValue * 1000).ToString();
                            numericSesDur.UnderlyingData = _data.Pediatric_HandsOnlyTime;
                            numericSesDur.ScaleFactor = 1000;
                            flowLayoutPanelSesDur.Visible = true;

                            break;
                        }
                }
            }
        }
        #endregion

        #region Private Functions               
        /// <summary>
        /// Casts the fourth-level parent to ConfigControl and asks it to recompute its dirty state.
        /// The control therefore has to be hosted exactly four containers below a ConfigControl.
        /// Otherwise the cast or a null parent throws.
        /// </summary>
        public void ControlValueChanged()
        {        
            ConfigControl configpg = (ConfigControl)this.Parent.Parent.Parent.Parent;
            configpg.CheckDirty();
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Session type changes are handled per category by the control's Name. A Name matching
        /// neither category skips straight to the dirty check.
        /// </summary>
        private void cbSessionType_DataChanged(object sender, EventArgs e)
        {
            if (this.Name == "cprConfigControl_Adult")
            {
                // The new type is written before UpdateAdultUI so the rebinding takes the branch
                // for the newly chosen type.
                _data.Adult_Type.Value = cbSessionType.ComboboxSelectedValue;
                UpdateAdultUI();
                ConfigControl configpg = (ConfigControl)this.Parent.Parent.Parent.Parent;
                // The parent validates the compression rate now shown. If it rejects it, all adult
                // settings go back to their defaults. The session type is then forced to its
                // original value, which overrides the default just set. The parent restores its
                // original compression values and the widgets are rebound for the restored type.
                if (configpg.Check_CADCPRvalues(cbCompRate.ComboboxValue).Equals(false))
                {
                    setToDefault_Adult();
                    cbSessionType.UnderlyingData.Value = cbSessionType.UnderlyingData.OrigValue;
                    configpg.SetOriginalCompressionValues();
                    UpdateAdultUI();
                }
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                _data.Pediatric_Type.Value = cbSessionType.ComboboxSelectedValue;
                UpdatePediatricUI();
            }
            ControlValueChanged();
        }

        /// <summary>
        /// Warns the user when the Press metronome sound is selected, then saves. Only for adults
        /// is the new rate checked by the parent, and a rejected rate is replaced in the combo.
        /// </summary>
        private void cbCompRate_DataChanged(object sender, EventArgs e)
        {
            if (cbMetronome.ComboboxSelectedValue == CPRSound.Press.ToString())
            {
               System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_msg_Ping_May_replaced_Press"), Localize.LocalMessage("locallzed_string_Alert"));
            }
            if (this.Name == "cprConfigControl_Adult")
            {
                SaveAdultUI();
                ConfigControl configpg = (ConfigControl)this.Parent.Parent.Parent.Parent;
                if (configpg.Check_CADCPRvalues(cbCompRate.ComboboxValue).Equals(false))
                {                  
                    // Falls back to the stored original adult rate when no earlier rate was
                    // recorded. For example, with preiousVal at 100 and the new rate rejected, the
                    // combo is set back to "100".
                    if (preiousVal == 0)
                    {
                        cbCompRate.ComboboxSelectedValue = _data.Adult_FullCompRate.OrigValue;
                    }
                    else
                        cbCompRate.ComboboxSelectedValue = preiousVal.ToString();
                }
              
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                SavePediatricUI();
            }
            // Records the rate the combo shows now, after any revert above. The next rejected
            // choice therefore returns to the last accepted rate.
            preiousVal = cbCompRate.ComboboxValue;
            ControlValueChanged();
           
        }

        /// <summary>
        /// A timeout change can switch between set-based and time-based limits. The widgets are
        /// first rebound from the data for that mode, and then their values are written back.
        /// </summary>
        private void cbTimeout_DataChanged(object sender, EventArgs e)
        {
            if (this.Name == "cprConfigControl_Adult")
            {
                UpdateAdultUI();
                SaveAdultUI();
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                UpdatePediatricUI();
                SavePediatricUI();
            }
            ControlValueChanged();

        }

        /// <summary>
        /// Wired to the duration widget's mouse-down and key-down events in the designer, so it
        /// runs on input, not on a committed value change. The adult path also calls
        /// ChkSaveButtonEnable, which needs _data to be set.
        /// </summary>
        private void numericSesDur_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.Name == "cprConfigControl_Adult")
            {
                SaveAdultUI();
                ChkSaveButtonEnable();
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                SavePediatricUI();
            }
            ControlValueChanged();
        }



        /// <summary>
        /// The set count is saved and then the widgets are rebound, so the whole panel reflects the
        /// stored data afterwards.
        /// </summary>
        private void numericNumSets_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.Name == "cprConfigControl_Adult")
            {
                SaveAdultUI();
                UpdateAdultUI();
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                SavePediatricUI();
                UpdatePediatricUI();
            }
            ControlValueChanged();
        }

        /// <summary>
        /// Breaths per set and compressions per set below only save. Neither changes which fields
        /// are bound.
        /// </summary>
        private void numericBreathsPerSet_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.Name == "cprConfigControl_Adult")
            {
                SaveAdultUI();
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                SavePediatricUI();
            }
            ControlValueChanged();
        }

        private void numericCompPerSet_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.Name == "cprConfigControl_Adult")
            {
                SaveAdultUI();
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                SavePediatricUI();
            }
            ControlValueChanged();
        }

        /// <summary>
        /// Saving before updating matters here. The new metronome choice must be stored before
        /// UpdateAdultUI or UpdatePediatricUI decides whether to hide No_Metronome and whether to
        /// detach the rate combo.
        /// </summary>
        private void cbMetronome_DataChanged(object sender, EventArgs e)
        {
            if (cbMetronome.ComboboxSelectedValue == CPRSound.Press.ToString())
            {
                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_msg_Ping_May_replaced_Press"), Localize.LocalMessage("locallzed_string_Alert"));
            }
            if (this.Name == "cprConfigControl_Adult")
            {
                SaveAdultUI();
                UpdateAdultUI();
            }
            else if (this.Name == "cprConfigControl_Pediatric")
            {
                SavePediatricUI();
                UpdatePediatricUI();
            }
            ControlValueChanged();
        }
        
        /// <summary>
        /// Integer value of the rate combo. This is the same value the adult handlers pass to
        /// Check_CADCPRvalues and keep in preiousVal.
        /// </summary>
        public int GetCompRateValue
        {
            get
            {
                return cbCompRate.ComboboxValue;
            }
        }

        #endregion EventHandlers
        /// <summary>
        /// Enumerates _data.Fields, so it expects ConfigData to be set before the adult duration
        /// handler calls it.
        /// </summary>
        public void ChkSaveButtonEnable()
        {

            foreach (XMLField xmlField in _data.Fields)
            {
            }
        }

        /// <summary>
        /// Resets each widget's currently bound field to its default and refreshes the widget.
        /// Widgets with a null UnderlyingData are skipped, so only fields that apply to the current
        /// session type and timeout mode are reset.
        /// </summary>
        public void setDefaultValues()
        {

            if (cbCompRate.UnderlyingData != null)
            {
                cbCompRate.UnderlyingData.SetToDefault();
                cbCompRate.UpdateState();
                // The recorded rate is parsed from the field's string. Convert.ToInt32 gives 0 for
                // a null string, which cbCompRate_DataChanged treats as "no previous rate". It
                // throws on text that is not a number.
                preiousVal = Convert.ToInt32(cbCompRate.UnderlyingData.Value);
            }

            if (cbMetronome.UnderlyingData != null)
            {
                cbMetronome.UnderlyingData.SetToDefault();
                cbMetronome.UpdateState();
            }
            
            if (cbSessionType.UnderlyingData != null)
            {
                cbSessionType.UnderlyingData.SetToDefault();
                cbSessionType.UpdateState();
            }
            
            if (cbTimeout.UnderlyingData != null)
            {
                cbTimeout.UnderlyingData.SetToDefault();
                cbTimeout.UpdateState();
            }
            
            if (numericNumSets.UnderlyingData != null)
            {
                numericNumSets.UnderlyingData.SetToDefault();
                numericNumSets.UpdateState();
            }

            if (numericSesDur.UnderlyingData != null)
            {
                numericSesDur.UnderlyingData.SetToDefault();
                numericSesDur.UpdateState();
            }

            if (numericBreathsPerSet.UnderlyingData != null)
            {
                numericBreathsPerSet.UnderlyingData.SetToDefault();
                numericBreathsPerSet.UpdateState();
            }

            if (numericCompPerSet.UnderlyingData != null)
            {
                numericCompPerSet.UnderlyingData.SetToDefault();
                numericCompPerSet.UpdateState();
            }      
        }
        /// <summary>
        /// Sets the adult session type to its default, then resets and binds only the fields for
        /// that type. Unlike UpdateAdultUI, it sets widget ReadOnly values directly rather than
        /// from the ReadOnly flag.
        /// </summary>
        public void setToDefault_Adult()
        {
            if (_data != null)
            {
                _data.Adult_Type.Value = _data.Adult_Type.DefaultValue;
                string sessionType;

                switch (sessionType = _data.Adult_Type.Value)
                {
                    case "Traditional_CPR":
                        {// Compressions / Breaths per min
                            _data.Adult_FullCompRate.SetToDefault();
                            cbCompRate.UnderlyingData = _data.Adult_FullCompRate;
                            // Taken after the rate combo is bound to the just-reset field, so the
                            // recorded rate is the default rate.
                            preiousVal = cbCompRate.ComboboxValue;
                            _data.Adult_FullNumComp.SetToDefault();
                            numericCompPerSet.UnderlyingData = _data.Adult_FullNumComp;
                            numericCompPerSet.ReadOnly = false;
                            _data.Adult_FullNumBreaths.SetToDefault();
                            numericBreathsPerSet.UnderlyingData = _data.Adult_FullNumBreaths;
                            numericBreathsPerSet.ReadOnly = false;
                            _data.Adult_FullTimeout.SetToDefault();
                            cbTimeout.UnderlyingData = _data.Adult_FullTimeout;
                            cbTimeout.ReadOnly = false;
                            _data.Adult_FullCompSound.SetToDefault();
                            // In this method No_Metronome is hidden below the Advanced prompting
                            // level even for a traditional session, which UpdateAdultUI does not
                            // do.
                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                            {
                                cbMetronome.HideOption(CPRSound.No_Metronome.ToString());
                            }
                            else
                                cbMetronome.ShowAllOptions();
                            cbMetronome.UnderlyingData = _data.Adult_FullCompSound;
                            cbMetronome.Visible = true;   
                            // The timeout was reset above, so this branch follows the default
                            // timeout mode. It resets only the limit that mode uses.
                            switch (_data.Adult_FullTimeoutEnum.Value)
                            {
                                case CPRTimeoutOption.OnlySets:
                                    {
                                        numericSesDur.UnderlyingData = null;
                                        _data.Adult_OnlySetsNumSets.SetToDefault();
                                        numericNumSets.UnderlyingData = _data.Adult_OnlySetsNumSets;
                                        numericNumSets.ReadOnly = false;
                                        break;
                                    }
                                case CPRTimeoutOption.OnlyTime:
                                    {
                                        _data.Adult_OnlyTimeTimeout.SetToDefault();
                                        numericSesDur.UnderlyingData = _data.Adult_OnlyTimeTimeout;
                                        numericSesDur.ScaleFactor = 1000;
                                        numericNumSets.UnderlyingData = null;
                                        numericNumSets.ReadOnly = true;
                                        break;
                                    }
                            }
                            break;
                        }

                    case "Compressions_Only":
                        {//Compressions 
                            // Reads the metronome value before it is reset a few lines below.
                            // Whether the rate combo is bound therefore depends on the sound
                            // stored before the reset.
                            if (_data.Adult_HandsOnlyCompSound.GetValueEnum<CPRSound>().Equals(CPRSound.No_Metronome))
                                cbCompRate.UnderlyingData = null;
                            else
                            {
                                _data.Adult_HandsOnlyCompRate.SetToDefault();
                                cbCompRate.UnderlyingData = _data.Adult_HandsOnlyCompRate;
                            }

                            numericCompPerSet.UnderlyingData = null;
                            numericCompPerSet.ReadOnly = true;
                            numericBreathsPerSet.UnderlyingData = null;
                            numericBreathsPerSet.ReadOnly = true;
                            cbTimeout.UnderlyingData = null;
                            cbTimeout.ReadOnly = true;
                            numericNumSets.UnderlyingData = null;
                            numericNumSets.ReadOnly = true;
                            _data.Adult_HandsOnlyCompSound.SetToDefault();
                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                                cbMetronome.HideOption(CPRSound.No_Metronome.ToString());
                            else
                                cbMetronome.ShowAllOptions();

                            // The metronome is bound after its option list is adjusted, so the
                            // combo shows the default sound against the current prompting level.
                            cbMetronome.UnderlyingData = _data.Adult_HandsOnlyCompSound;
                            cbMetronome.ReadOnly = false;

                            _data.Adult_HandsOnlyTime.SetToDefault();
                            numericSesDur.UnderlyingData = _data.Adult_HandsOnlyTime;
                            numericSesDur.ScaleFactor = 1000;

                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Pediatric counterpart of setToDefault_Adult. It does not record preiousVal, which is
        /// read only on the adult path of cbCompRate_DataChanged.
        /// </summary>
        public void setToDefault_Pediatric()
        {
            if (_data != null)
            {
                _data.Pediatric_Type.Value = _data.Pediatric_Type.DefaultValue;
                string sessionType;
                switch (sessionType = _data.Pediatric_Type.Value)
                {
                    case "Traditional_CPR":
                        {// Compressions / Breaths per min
                            _data.Pediatric_FullCompRate.SetToDefault();
                            cbCompRate.UnderlyingData = _data.Pediatric_FullCompRate;
                            _data.Pediatric_FullNumComp.SetToDefault();
                            numericCompPerSet.UnderlyingData = _data.Pediatric_FullNumComp;
                            numericCompPerSet.ReadOnly = false;
                            _data.Pediatric_FullNumBreaths.SetToDefault();
                            numericBreathsPerSet.UnderlyingData = _data.Pediatric_FullNumBreaths;
                            numericBreathsPerSet.ReadOnly = false;
                            _data.Pediatric_FullTimeout.SetToDefault();
                            cbTimeout.UnderlyingData = _data.Pediatric_FullTimeout;
                            cbTimeout.ReadOnly = false;
                            _data.Pediatric_FullCompSound.SetToDefault();

                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                                cbMetronome.HideOption(CPRSound.No_Metronome.ToString());
                            else
                            {
                                cbMetronome.ShowAllOptions();
                            }

                            cbMetronome.UnderlyingData = _data.Pediatric_FullCompSound;
                            cbMetronome.Visible = true;

                            switch (_data.Pediatric_FullTimeoutEnum.Value)
                            {
                                case CPRTimeoutOption.OnlySets:
                                    {
                                        numericSesDur.UnderlyingData = null;
                                        _data.Pediatric_OnlySetsNumSets.SetToDefault();
                                        numericNumSets.UnderlyingData = _data.Pediatric_OnlySetsNumSets;
                                        numericNumSets.ReadOnly = false;
                                        break;
                                    }
                                case CPRTimeoutOption.OnlyTime:
                                    {
                                        _data.Pediatric_OnlyTimeTimeout.SetToDefault();
                                        numericSesDur.UnderlyingData = _data.Pediatric_OnlyTimeTimeout;
                                        numericSesDur.ScaleFactor = 1000;
                                        numericNumSets.UnderlyingData = null;
                                        numericNumSets.ReadOnly = true;
                                        break;
                                    }
                            }
                            break;
                        }
                    case "Compressions_Only":
                        {//Compressions 
                            // Same order as on the adult path: the metronome value stored before
                            // the reset decides whether the rate combo is bound to the reset rate
                            // field.
                            if (_data.Pediatric_HandsOnlyCompSound.GetValueEnum<CPRSound>().Equals(CPRSound.No_Metronome))
                                cbCompRate.UnderlyingData = null;
                            else
                            {
                                _data.Pediatric_HandsOnlyCompRate.SetToDefault();
                                cbCompRate.UnderlyingData = _data.Pediatric_HandsOnlyCompRate;
                            }

                            numericCompPerSet.UnderlyingData = null;
                            numericCompPerSet.ReadOnly = true;
                            numericBreathsPerSet.UnderlyingData = null;
                            numericBreathsPerSet.ReadOnly = true;
                            cbTimeout.UnderlyingData = null;
                            cbTimeout.ReadOnly = true;
                            numericNumSets.UnderlyingData = null;
                            numericNumSets.ReadOnly = true;
                            _data.Pediatric_HandsOnlyCompSound.SetToDefault();

                            if (_data.PromptingLevelFld.GetValueEnum<PromptingLevel>() != PromptingLevel.Advanced)
                                cbMetronome.HideOption(CPRSound.No_Metronome.ToString());
                            else
                            {
                                cbMetronome.ShowAllOptions();
                            }

                            cbMetronome.UnderlyingData = _data.Pediatric_HandsOnlyCompSound;
                            cbMetronome.ReadOnly = false;
                            
                            _data.Pediatric_HandsOnlyTime.SetToDefault();
                            numericSesDur.UnderlyingData = _data.Pediatric_HandsOnlyTime;
                            numericSesDur.ScaleFactor = 1000;

                            break;
                        }
                }
            }
        }
    }
}
