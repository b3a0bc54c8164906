using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace AEDManager
{
    /// <summary>
    /// AEDConfigurationData gives typed access to the XMLField values of a device configuration.
    /// 
    /// Use the Get(name) fields to find the XMLField values within the configuration.
    /// </summary>
    [Serializable()]
    public class AEDConfigurationData : XMLFieldData
    {
        #region XML Helper Methods
        /// <summary>
        /// Checks whether the SVT settings are consistent with the VF/VT rates
        /// for both adult and pediatric configurations
        /// </summary>
        /// <returns>The status of this configuration</returns>
        [XmlIgnore]
        public bool IsValid
        {
            // The adult and pediatric blocks apply the same rules independently; the getter
            // returns false at the first broken rule and true only when both groups pass.
            get
            {
                // A missing or undefined adult SVT setting field skips every adult check,
                // including the one on the VF/VT rate.
                if (this.AdultSVTSettingFld != null && this.AdultSVTSettingFld.IsDefined)
                {
                    if (!this.AdultVFVTRateFld.IsDefined)
                        return false;
                    // The SVT rate is required and compared only when the setting equals
                    // SVTSetting.Value; any other setting needs just a defined VF/VT rate.
                    if (this.AdultSVTSetting.Value == SVTSetting.Value)
                    {
                        if (!this.AdultSVTRateFld.IsDefined)
                            return false;
                        // The SVT rate must be at least 5 above the VF/VT rate. Example: VF/VT 180
                        // with SVT 185 gives 185 - 5 = 180, which is not below 180, so it passes;
                        // SVT 184 gives 179, which is below 180, so IsValid is false.
                        if (this.AdultSVTRate.Value - 5 < this.AdultVFVTRate.Value)
                            return false;
                    }
                }

                // Same rules as the adult block, applied to the ped_svt_setting, ped_vfvt_rate and
                // ped_svt_rate keys.
                if (this.PediatricSVTSettingFld != null && this.PediatricSVTSettingFld.IsDefined)
                {
                    if (!this.PediatricVFVTRateFld.IsDefined)
                        return false;
                    if (this.PediatricSVTSetting.Value == SVTSetting.Value)
                    {
                        if (!this.PediatricSVTRateFld.IsDefined)
                            return false;
                        if (this.PediatricSVTRate.Value - 5 < this.PediatricVFVTRate.Value)
                            return false;
                    }
                }

                // Also reached when both SVT setting fields are missing or undefined, since then
                // no rule is checked at all.
                return true;
            }
        }

        /// <summary>
        /// Serializes only the CPR session fields (keys starting with "cpr_ses") of this object
        /// </summary>
        /// <returns>The XML of the CPR session fields</returns>
        public SqlXml CPRToXML()
        {
            // Selection is by key prefix alone, and the selected fields keep the order they have
            // in Fields. The list receives Clone() results rather than the field objects held by
            // this instance. Keys such as cpr_behavior_a_style do not start with "cpr_ses" and are
            // left out.
            List<XMLField> cprSessionFields = new List<XMLField>();
            foreach (XMLField field in Fields)
                if (field.Key.StartsWith("cpr_ses"))
                    cprSessionFields.Add(field.Clone());

            // The selected fields go into a separate instance that is then serialized; the import
            // targets that instance, not this configuration.
            AEDConfigurationData data = new AEDConfigurationData();
            data.ImportValues(cprSessionFields, true);

            return data.ToXML();
        }
        #endregion

        /// <summary>
        /// syncTime starts false. loadedOn is not set here and keeps DateTime's default value until
        /// LoadedOn is assigned.
        /// </summary>
        public AEDConfigurationData()
        {
            syncTime = false;
        }

        #region Overload XMLFieldData methods
        /// <summary>
        /// Reports only the base class's field dirty state, so changing SyncTime or LoadedOn alone
        /// does not make the configuration dirty.
        /// </summary>
        [XmlIgnore]
        public bool Dirty
        {
            get
            {
                return base.FieldsDirty;
            }
        }

        /// <summary>
        /// Commits the field changes in the base class first, then clears SyncTime, so SyncTime
        /// reads false after any accept.
        /// </summary>
        public void AcceptChanges()
        {
            base.AcceptFieldChanges();
            this.syncTime = false;
        }

        /// <summary>
        /// Rolls back field changes in the base class and clears SyncTime as well; the flag is
        /// reset to false rather than restored to an earlier value.
        /// </summary>
        public void RevertChanges()
        {
            base.RevertFieldChanges();
            this.syncTime = false;
        }

        /// <summary>
        /// Held outside the field collection, so Dirty never reflects it. Apart from its setter,
        /// only AcceptChanges and RevertChanges change it, and both set it to false.
        /// </summary>
        private bool syncTime;
        /// <summary>
        /// Plain timestamp assigned from outside through LoadedOn; no member of this class reads
        /// it.
        /// </summary>
        private DateTime loadedOn;

        [XmlIgnore]
        public bool SyncTime
        {
            get
            {
                return syncTime;
            }
            set
            {
                syncTime = value;
            }
        }

        [XmlIgnore]
        public DateTime LoadedOn
        {
            get
            {
                return loadedOn;
            }
            set
            {
                loadedOn = value;
            }
        }
        #endregion

        #region Primary Members

        #region Configuration Header
        /// <summary>
        /// Each ...Fld accessor looks its key up with Get and casts with as, so a field of another
        /// subclass comes back as null instead of throwing. IsValid null-checks the SVT setting
        /// fields this way before reading IsDefined.
        /// </summary>
        [XmlIgnore]
        public XMLFieldString ModelNumberFld
        {
            get
            {
                return Get("model_number") as XMLFieldString;
            }
        }

        [XmlIgnore]
        public XMLFieldString AEDSerialFld
        {
            get
            {
                return Get("AED_Serial") as XMLFieldString;
            }
        }

        [XmlIgnore]
        public XMLFieldInt ManufactureDateFld
        {
            get
            {
                return Get("manufacturing_date") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldString HardwareVersionFld
        {
            get
            {
                return Get("Hardware version") as XMLFieldString;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration GlobalBehaviorFld
        {
            get
            {
                return Get("device_semi_auto") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration SoftKeysFld
        {
            get
            {
                return Get("device_user_buttons") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration DualLanguageFld
        {
            get
            {
                return Get("dual_language") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration AudioSystemFld
        {
            get
            {
                return Get("device_audio") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PrimaryLanguageFld
        {
            get
            {
                return Get("primary_language") as XMLFieldEnumeration;
            }
        }

        /// <summary>
        /// String-valued pair: the value goes through GetValueString and ModifyValueString on the
        /// same key whose field object PromptingLevelFld returns.
        /// </summary>
        [XmlIgnore]
        public string PromptingLevel
        {
            get
            {
                return GetValueString("overall_prompting_level");
            }
            set
            {
                ModifyValueString("overall_prompting_level", value);
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PromptingLevelFld
        {
            get
            {
                return Get("overall_prompting_level") as XMLFieldEnumeration;
            }
        }

        /// <summary>
        /// Nullable bool pair; unlike the int and enum setters below, this setter passes a null
        /// value straight on to ModifyValueBool.
        /// </summary>
        [XmlIgnore]
        public bool? AllowLangChange
        {
            get
            {
                return GetValueBool("allow_lang_change");
            }
            set
            {
                ModifyValueBool("allow_lang_change", value);
            }
        }

        [XmlIgnore]
        public XMLField AllowLangChangeFld
        {
            get
            {
                return Get("allow_lang_change");
            }
        }
        #endregion

        #region Shockable Rhythms, VF/VT
        /// <summary>
        /// The setter passes value.Value, so assigning null throws InvalidOperationException
        /// instead of clearing the field. The same holds for every int? and SVTSetting? setter in
        /// this class.
        /// </summary>
        [XmlIgnore]
        public int? AdultVFVTRate
        {
            get
            {
                return GetValueInt("adult_vfvt_rate");
            }
            set
            {
                ModifyValueInt("adult_vfvt_rate", value.Value);
            }
        }
        [XmlIgnore]
        public XMLFieldInt AdultVFVTRateFld
        {
            get
            {
                return Get("adult_vfvt_rate") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public int? PediatricVFVTRate
        {
            get
            {
                return GetValueInt("ped_vfvt_rate");
            }
            set
            {
                ModifyValueInt("ped_vfvt_rate", value.Value);
            }
        }

        [XmlIgnore]
        public XMLFieldInt PediatricVFVTRateFld
        {
            get
            {
                return Get("ped_vfvt_rate") as XMLFieldInt;
            }
        }
        #endregion

        #region Shockable Rhythms, SVT
        /// <summary>
        /// IsValid compares this value with SVTSetting.Value to decide whether adult_svt_rate must
        /// be defined and checked against adult_vfvt_rate.
        /// </summary>
        [XmlIgnore]
        public SVTSetting? AdultSVTSetting
        {
            get
            {
                return GetValueEnum<SVTSetting>("adult_svt_setting");
            }
            set
            {
                ModifyValueEnum<SVTSetting>("adult_svt_setting", value.Value);
            }
        }
        [XmlIgnore]
        public XMLFieldEnumeration AdultSVTSettingFld
        {
            get
            {
                return Get("adult_svt_setting") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public int? AdultSVTRate
        {
            get
            {
                return GetValueInt("adult_svt_rate");
            }
            set
            {
                ModifyValueInt("adult_svt_rate", value.Value);
            }
        }

        [XmlIgnore]
        public XMLFieldInt AdultSVTRateFld
        {
            get
            {
                return Get("adult_svt_rate") as XMLFieldInt;
            }
        }

        /// <summary>
        /// The shock energy members expose field objects only, with no typed value properties; the
        /// first, second and third shocks have their own keys in each patient group.
        /// </summary>
        [XmlIgnore]
        public XMLFieldEnumeration AdultFirstShockEnergy
        {
            get
            {
                return Get("adult_shock_energy_first") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration AdultSecondShockEnergy
        {
            get
            {
                return Get("adult_shock_energy_second") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration AdultThirdShockEnergy
        {
            get
            {
                return Get("adult_shock_energy_third") as XMLFieldEnumeration;
            }
        }

        /// <summary>
        /// Separate keys from the per-shock energy fields; nothing in this class links their values
        /// to the first, second or third shock settings.
        /// </summary>
        [XmlIgnore]
        public XMLFieldEnumeration AdultShockEnergyEnums
        {
            get
            {
                return Get("shock_energy_Enums_Adult") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PediatricShockEnergyEnums
        {
            get
            {
                return Get("shock_energy_Enums_Pediatric") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PediatricFirstShockEnergy
        {
            get
            {
                return Get("ped_shock_energy_first") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PediatricSecondShockEnergy
        {
            get
            {
                return Get("ped_shock_energy_second") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PediatricThirdShockEnergy
        {
            get
            {
                return Get("ped_shock_energy_third") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public SVTSetting? PediatricSVTSetting
        {
            get
            {
                return GetValueEnum<SVTSetting>("ped_svt_setting");
            }
            set
            {
                ModifyValueEnum<SVTSetting>("ped_svt_setting", value.Value);
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PediatricSVTSettingFld
        {
            get
            {
                return Get("ped_svt_setting") as XMLFieldEnumeration;
            }
        }

        [XmlIgnore]
        public int? PediatricSVTRate
        {
            get
            {
                return GetValueInt("ped_svt_rate");
            }
            set
            {
                ModifyValueInt("ped_svt_rate", value.Value);
            }
        }

        [XmlIgnore]
        public XMLFieldInt PediatricSVTRateFld
        {
            get
            {
                return Get("ped_svt_rate") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public bool? SameEnergyAfterConversionEnabled
        {
            get
            {
                return GetValueBool("same_energy_after_conversion");
            }
            set
            {
                ModifyValueBool("same_energy_after_conversion", value);
            }
        }

        [XmlIgnore]
        public XMLField SameEnergyAfterConversionEnabledFld
        {
            get
            {
                return Get("same_energy_after_conversion");
            }
        }
        #endregion

        #region Initial Prompt
        [XmlIgnore]
        public XMLFieldEnumeration InitialPromptFld
        {
            get
            {
                return Get("initial_prompt") as XMLFieldEnumeration;
            }
        }
        #endregion

        #region Max Shocks/Sequence
        [XmlIgnore]
        public int? MaxShocksPerSeq
        {
            get
            {
                return GetValueInt("max_sequential_shocks");
            }
            set
            {
                ModifyValueInt("max_sequential_shocks", value.Value);
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration MaxShocksPerSeqFld
        {
            get
            {
                return Get("max_sequential_shocks") as XMLFieldEnumeration;
            }
        }
        #endregion

        #region Prompt Sound Level
        [XmlIgnore]
        public string PromptSoundLevel
        {
            get
            {
                return GetValueString("prompt_sound_level");
            }
            set
            {
                ModifyValueString("prompt_sound_level", value);
            }
        }

        [XmlIgnore]
        public XMLFieldEnumeration PromptSoundLevelFld
        {
            get
            {
                return Get("prompt_sound_level") as XMLFieldEnumeration;
            }
        }
        #endregion

        #region CPR First
        [XmlIgnore]
        public XMLFieldEnumeration CprFirstFld
        {
            get
            {
                return Get("cpr_first") as XMLFieldEnumeration;
            }
        }
        #endregion

        #region CPR Behavior
        /// <summary>
        /// TimeZoneFld and UTCOffset2Fld both read p_utc_local_time_offset, so they return the same
        /// field. SelectedTimeZone goes through TimeZoneFld.
        /// </summary>
        [XmlIgnore]
        public XMLFieldInt TimeZoneFld
        {
            get
            {
                return Get("p_utc_local_time_offset") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt UTCOffset2Fld
        {
            get
            {
                return Get("p_utc_local_time_offset") as XMLFieldInt;
            }
        }

        /// <summary>
        /// The CPR behavior members below have no XmlIgnore attribute, unlike the members above.
        /// Adult keys use the cpr_behavior_a_ prefix and pediatric keys use cpr_behavior_ped_, and
        /// none of them start with "cpr_ses", so CPRToXML leaves them out.
        /// </summary>
        public XMLFieldEnumeration Adult_Type
        {
            get
            {
                return Get("cpr_behavior_a_style") as XMLFieldEnumeration;
            }
        }

        public XMLFieldInt Adult_FullNumComp
        {
            get
            {
                return Get("cpr_behavior_a_full_number_of_compressions") as XMLFieldInt;
            }
        }

        public XMLFieldEnumeration Adult_FullCompSound
        {
            get
            {
                return Get("cpr_behavior_a_full_compression_prompt") as XMLFieldEnumeration;
            }
        }

        /// <summary>
        /// Compression rate fields are cast to XMLFieldNumericEnumeration rather than
        /// XMLFieldEnumeration; the cast yields null for any field that is not of that type.
        /// </summary>
        public XMLFieldNumericEnumeration Adult_FullCompRate
        {
            get
            {
                return Get("cpr_behavior_a_full_compression_rate") as XMLFieldNumericEnumeration;
            }
        }

        public XMLFieldInt Adult_FullNumBreaths
        {
            get
            {
                return Get("cpr_behavior_a_full_number_of_breaths") as XMLFieldInt;
            }
        }

        public XMLFieldEnumeration Adult_FullTimeout
        {
            get
            {
                return Get("cpr_behavior_a_full_timeout") as XMLFieldEnumeration;
            }
        }

        public XMLFieldInt Adult_OnlyTimeTimeout
        {
            get
            {
                return Get("cpr_behavior_a_full_timeout_2_time") as XMLFieldInt;
            }
        }

        public XMLFieldInt Adult_OnlySetsNumSets
        {
            get
            {
                return Get("cpr_behavior_a_full_timeout_0_set_count") as XMLFieldInt;
            }
        }

        public XMLFieldInt Adult_HandsOnlyTime
        {
            get
            {
                return Get("cpr_behavior_a_hands_only_time") as XMLFieldInt;
            }
        }

        public XMLFieldEnumeration Adult_HandsOnlyCompSound
        {
            get
            {
                return Get("cpr_behavior_a_hands_only_compression_prompt") as XMLFieldEnumeration;
            }
        }

        public XMLFieldNumericEnumeration Adult_HandsOnlyCompRate
        {
            get
            {
                return Get("cpr_behavior_a_hands_only_compression_rate") as XMLFieldNumericEnumeration;
            }
        }

        /// <summary>
        /// Reads and writes go through the field object that Adult_FullTimeout returns, not through
        /// the key-based helpers, so cpr_behavior_a_full_timeout must be present. The setter also
        /// passes value.Value and cannot store null.
        /// </summary>
        public CPRTimeoutOption? Adult_FullTimeoutEnum
        {
            get
            {
                return Adult_FullTimeout.GetValueEnum<CPRTimeoutOption>();
            }
            set
            {
                Adult_FullTimeout.ModifyValueEnum<CPRTimeoutOption>(value.Value);
            }
        }

        public XMLFieldEnumeration Pediatric_Type
        {
            get
            {
                return Get("cpr_behavior_ped_style") as XMLFieldEnumeration;
            }
        }

        public XMLFieldInt Pediatric_FullNumComp
        {
            get
            {
                return Get("cpr_behavior_ped_full_number_of_compressions") as XMLFieldInt;
            }
        }

        public XMLFieldEnumeration Pediatric_FullCompSound
        {
            get
            {
                return Get("cpr_behavior_ped_full_compression_prompt") as XMLFieldEnumeration;
            }
        }

        public XMLFieldNumericEnumeration Pediatric_FullCompRate
        {
            get
            {
                return Get("cpr_behavior_ped_full_compression_rate") as XMLFieldNumericEnumeration;
            }
        }

        public XMLFieldInt Pediatric_FullNumBreaths
        {
            get
            {
                return Get("cpr_behavior_ped_full_number_of_breaths") as XMLFieldInt;
            }
        }

        public XMLFieldEnumeration Pediatric_FullTimeout
        {
            get
            {
                return Get("cpr_behavior_ped_full_timeout") as XMLFieldEnumeration;
            }
        }

        public XMLFieldInt Pediatric_OnlyTimeTimeout
        {
            get
            {
                return Get("cpr_behavior_ped_full_timeout_2_time") as XMLFieldInt;
            }
        }

        public XMLFieldInt Pediatric_OnlySetsNumSets
        {
            get
            {
                return Get("cpr_behavior_ped_full_timeout_0_set_count") as XMLFieldInt;
            }
        }

        public XMLFieldInt Pediatric_HandsOnlyTime
        {
            get
            {
                return Get("cpr_behavior_ped_hands_only_time") as XMLFieldInt;
            }
        }

        public XMLFieldEnumeration Pediatric_HandsOnlyCompSound
        {
            get
            {
                return Get("cpr_behavior_ped_hands_only_compression_prompt") as XMLFieldEnumeration;
            }
        }

        public XMLFieldNumericEnumeration Pediatric_HandsOnlyCompRate
        {
            get
            {
                return Get("cpr_behavior_ped_hands_only_compression_rate") as XMLFieldNumericEnumeration;
            }
        }
        /// <summary>
        /// Pediatric counterpart of Adult_FullTimeoutEnum over cpr_behavior_ped_full_timeout, with
        /// the same need for the field to be present.
        /// </summary>
        public CPRTimeoutOption? Pediatric_FullTimeoutEnum
        {
            get
            {
                return Pediatric_FullTimeout.GetValueEnum<CPRTimeoutOption>();
            }
            set
            {
                Pediatric_FullTimeout.ModifyValueEnum<CPRTimeoutOption>(value.Value);
            }
        }
        #endregion
        [XmlIgnore]
        public TimeZoneInfo SelectedTimeZone
        {
            // Returns null when the offset field is missing, undefined, or has no int value.
            // Otherwise the stored integer is treated as a time zone ID and handed to
            // Globals.GetTimeZoneFromTZID, whose result is returned unchanged.
            get
            {
                if (TimeZoneFld != null && TimeZoneFld.IsDefined)
                {
                    int? timeZoneId = TimeZoneFld.IntValue;
                    if (!timeZoneId.HasValue)
                        return null;
                    return Globals.GetTimeZoneFromTZID(timeZoneId.Value);
                }

                return null;
            }
        }

        /// <summary>
        /// Exposed only as a raw integer field; nothing here converts it to a DateTime or relates
        /// it to LoadedOn or SyncTime.
        /// </summary>
        [XmlIgnore]
        public XMLFieldInt RTCTime
        {
            get
            {
                return Get("rtc_time") as XMLFieldInt;
            }
        }

        #region Electrode Self Test
        [XmlIgnore]
        public bool? ElectrodeSelftestEnabled
        {
            get
            {
                return GetValueBool("electrode_test_enable");
            }
            set
            {
                ModifyValueBool("electrode_test_enable", value);
            }
        }

        [XmlIgnore]
        public XMLField ElectrodeSelftestEnabledFld
        {
            get
            {
                return Get("electrode_test_enable");
            }
        }
        #endregion
        #region V1.4 CPR Assist Device (CAD) Settings
        /// <summary>
        /// Returned as a plain XMLField without a cast, so callers receive whatever subclass Get
        /// finds for cad_prompt_style.
        /// </summary>
        [XmlIgnore]
        public XMLField PUCKSettingFld
        {
            get
            {
                return Get("cad_prompt_style");
            }
        }

        /// <summary>
        /// Minimum and maximum compression rate and depth for each patient group, plus the
        /// corrective interval below; IsValid does not cover any of these fields.
        /// </summary>
        [XmlIgnore]
        public XMLFieldInt PUCKAdultMinCompRate
        {
            get
            {
                return Get("puck_adult_min_comp_rate") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKAdultMaxCompRate
        {
            get
            {
                return Get("puck_adult_max_comp_rate") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKAdultMinCompDepth
        {
            get
            {
                return Get("puck_adult_min_comp_depth") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKAdultMaxCompDepth
        {
            get
            {
                return Get("puck_adult_max_comp_depth") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKPedMinCompRate
        {
            get
            {
                return Get("puck_ped_min_comp_rate") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKPedMaxCompRate
        {
            get
            {
                return Get("puck_ped_max_comp_rate") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKPedMinCompDepth
        {
            get
            {
                return Get("puck_ped_min_comp_depth") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKPedMaxCompDepth
        {
            get
            {
                return Get("puck_ped_max_comp_depth") as XMLFieldInt;
            }
        }

        [XmlIgnore]
        public XMLFieldInt PUCKTimeBetweenCorrective
        {
            get
            {
                return Get("cad_time_between_corrective") as XMLFieldInt;
            }
        }

        #endregion
        #region User Defined Id
        [XmlIgnore]
        public string UserDefinedID
        {
            get
            {
                return GetValueString("UserDefID");
            }
            set
            {
                ModifyValueString("UserDefID", value);
            }
        }
        [XmlIgnore]
        public XMLField UserDefinedIDFld
        {
            get
            {
                return Get("UserDefID");
            }
        }
        #endregion

        #endregion

        #region Import Methods
        /// <summary>
        /// Copies values from another configuration through the base ImportValues, passing false as
        /// the second argument, where CPRToXML passes true.
        /// </summary>
        public void ImportConfigValues(AEDConfigurationData other)
        {
            ImportValues(other, false);
        }
        #endregion

        #region Nested Classes
        /// <summary>
        /// Nested AEDCPRConfigData class that holds one CPRSession per CPR session of the configuration.
        /// </summary>
        public class AEDCPRConfigData : XMLFieldData
        {
            #region Fields
            /// <summary>
            /// The same configuration instance is handed to every CPRSession built in the
            /// constructor.
            /// </summary>
            AEDConfigurationData _data;

            /// <summary>
            /// Keyed by CPRSessions and filled once in the constructor, with one entry for each
            /// member of the enum.
            /// </summary>
            Dictionary<CPRSessions, CPRSession> _sessions;
            #endregion
            #region Properties
            /// <summary>
            /// Returns the internal dictionary itself, typed as IDictionary, so entries a caller
            /// adds, replaces or removes are seen by GetSessionData.
            /// </summary>
            public IDictionary<CPRSessions, CPRSession> Sessions2
            {
                get
                {
                    return _sessions;
                }
            }
            #endregion

            #region Constructors
            public AEDCPRConfigData(AEDConfigurationData data)
            {
                _data = data; //configuration data
                _sessions = new Dictionary<CPRSessions, CPRSession>();
                // Enum.GetValues yields every defined member, so GetSessionData finds a session
                // for each defined CPRSessions value, and all of them are built over the same
                // data.
                foreach (CPRSessions session in Enum.GetValues(typeof(CPRSessions)))
                {
                    _sessions[session] = new CPRSession(data, session);
                }
            }
            #endregion
            #region Methods
            /// <summary>
            /// A CPRSessions value that is not a key, for example an integer cast to the enum,
            /// makes the dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public CPRSession GetSessionData(CPRSessions session)
            {
                return _sessions[session];
            }
            #endregion
        }
        #endregion
    }
}
