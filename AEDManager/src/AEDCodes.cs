/*
 * Defines string constants that name device configuration settings and summary fields, grouped by
 * topic: general prompts, shock energy, heart-rate limits, two CPR prompt styles, protocols,
 * compression limits, device identity, and summary-only fields. The class has no methods or state.
 * Other code refers to the keys by constant name instead of repeating the literals. C# const
 * values are compiled into each assembly that references them, so changing a value here only
 * reaches other assemblies when they are rebuilt.
 */
using System.Linq;

namespace AEDManager
{
    /// <summary>
    /// Only const members are declared, so callers never need an instance; each value is reached
    /// through the type name, for example AEDCodes.CONFIG_CPR_FIRST.
    /// </summary>
    public class AEDCodes
    {
        /// <summary>
        /// General behaviour keys; their values are lower snake_case, like most keys in this class.
        /// </summary>
        public const string CONFIG_INIT_PROMPT = "initial_prompt";
        public const string CONFIG_CPR_FIRST = "cpr_first";
        public const string CONFIG_DEVICE_AUTOMATIC = "device_semi_auto";
        public const string CONFIG_SEMI_AUTO_SHOCK_TIMEOUT = "semiautomatic_shock_timeout";
        public const string CONFIG_ANALYSIS_TIME = "analysis_time";
        
        /// <summary>
        /// Adult energy uses one key per shock position (first, second, third), and the pediatric
        /// keys below follow the same pattern. The two enum keys between them spell "Enums" with a
        /// capital E, so their exact casing must be kept.
        /// </summary>
        public const string CONFIG_ADULT_SHOCK_ENERGY_FIRST = "adult_shock_energy_first";
        public const string CONFIG_ADULT_SHOCK_ENERGY_SECOND = "adult_shock_energy_second";
        public const string CONFIG_ADULT_SHOCK_ENERGY_THIRD = "adult_shock_energy_third";
        public const string CONFIG_SHOCK_ENERGY_ENUMS_ADULT = "shock_energy_Enums_Adult";
        public const string CONFIG_SHOCK_ENERGY_ENUMS_PEDIATRIC = "shock_energy_Enums_Pediatric";
        public const string CONFIG_PED_SHOCK_ENERGY_FIRST = "ped_shock_energy_first";
        public const string CONFIG_PED_SHOCK_ENERGY_SECOND = "ped_shock_energy_second";
        public const string CONFIG_PED_SHOCK_ENERGY_THIRD = "ped_shock_energy_third";
        /// <summary>
        /// Unlike its constant name, this key's value reads max_sequential_shocks.
        /// </summary>
        public const string CONFIG_MAX_SHOCKS_PER_SEQ = "max_sequential_shocks";
        /// <summary>
        /// There are four rate keys: the VF/VT and SVT variants, each for pediatric and adult.
        /// </summary>
        public const string CONFIG_PED_VFVT_RATE = "ped_vfvt_rate";
        public const string CONFIG_PED_SVT_RATE = "ped_svt_rate";
        public const string CONFIG_ADULT_VFVT_RATE = "adult_vfvt_rate";
        public const string CONFIG_ADULT_SVT_RATE = "adult_svt_rate";

        public const string CONFIG_PROMPT_SOUND_LEVEL = "prompt_sound_level";

        public const string CONFIG_PROMPT_LEVEL = "overall_prompting_level";

        public const string CONFIG_CAD_SETTING = "cad_prompt_style";
        public const string CONFIG_CAD_TIME_BETWEEN_CORRECTIVE = "cad_time_between_corrective";

        // CPR Behavior A
        /// <summary>
        /// CPR Behavior: A full style prompts.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_A_Style = "cpr_behavior_a_style";
        /// <summary>
        /// The full-style Behavior A keys all share the value prefix cpr_behavior_a_full_, followed
        /// by the setting they hold.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_A_FULL_NUM_COMP = "cpr_behavior_a_full_number_of_compressions";
        public const string COMFIG_CPR_BEHAVIOR_A_FULL_COMP_SOUND = "cpr_behavior_a_full_compression_prompt";
        public const string COMFIG_CPR_BEHAVIOR_A_FULL_COMP_RATE = "cpr_behavior_a_full_compression_rate";
        public const string COMFIG_CPR_BEHAVIOR_A_FULL_NUM_BREATHS = "cpr_behavior_a_full_number_of_breaths";

        /// <summary>
        /// CPR Behavior: A timeout style.
        /// 0 = sets, 1 = time, 2 = both
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_A_FULL_TIMEOUT = "cpr_behavior_a_full_timeout";
        /// <summary>
        /// The "_0_" in this value matches the code 0 (sets) in the timeout summary above, so the
        /// key belongs to the sets-only choice.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_A_FULL_TIMEOUT_ONLY_SETS_SET_COUNT = "cpr_behavior_a_full_timeout_0_set_count";
        //Prompt 1 - time
        public const string CONFIG_CPR_BEHAVIOR_A_FULL_TIMEOUT_ONLY_TIME_TIME = "cpr_behavior_a_full_timeout_2_time";

        // Hands Only
        /// <summary>
        /// CPR Behavior: A hands only prompts.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_A_HANDS_ONLY_TIME = "cpr_behavior_a_hands_only_time";
        /// <summary>
        /// The hands-only keys share the prefix cpr_behavior_a_hands_only_ and hold a compression
        /// prompt and rate.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_A_HANDS_ONLY_COMP_SOUND = "cpr_behavior_a_hands_only_compression_prompt";
        public const string COMFIG_CPR_BEHAVIOR_A_HANDS_ONLY_COMP_RATE = "cpr_behavior_a_hands_only_compression_rate";

        // CPR Behavior Pediatric (Copied from above, replace Behavior_A with Behavior_Pediatric
        /// <summary>
        /// CPR Behavior: Pediatric full style prompts.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_PED_Style = "cpr_behavior_ped_style";
        /// <summary>
        /// The pediatric keys repeat the Behavior A group one for one, with ped in place of a in
        /// both constant names and values. Nothing ties the two groups together, so a key added to
        /// one must be added to the other by hand.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_PED_FULL_NUM_COMP = "cpr_behavior_ped_full_number_of_compressions";
        public const string COMFIG_CPR_BEHAVIOR_PED_FULL_COMP_SOUND = "cpr_behavior_ped_full_compression_prompt";
        public const string COMFIG_CPR_BEHAVIOR_PED_FULL_COMP_RATE = "cpr_behavior_ped_full_compression_rate";
        public const string COMFIG_CPR_BEHAVIOR_PED_FULL_NUM_BREATHS = "cpr_behavior_ped_full_number_of_breaths";

        /// <summary>
        /// CPR Behavior: Pediatric timeout style.
        /// 0 = sets, 1 = time, 2 = both
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_PED_FULL_TIMEOUT = "cpr_behavior_ped_full_timeout";
        /// <summary>
        /// As with Behavior A, the "_0_" in this value pairs it with the sets code 0 of the
        /// pediatric timeout setting.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_PED_FULL_TIMEOUT_ONLY_SETS_SET_COUNT = "cpr_behavior_ped_full_timeout_0_set_count";
        //Prompt 1 - time
        public const string CONFIG_CPR_BEHAVIOR_PED_FULL_TIMEOUT_ONLY_TIME_TIME = "cpr_behavior_ped_full_timeout_2_time";

        // Hands Only
        /// <summary>
        /// CPR Behavior: Pediatric hands only prompts.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_PED_HANDS_ONLY_TIME = "cpr_behavior_ped_hands_only_time";
        /// <summary>
        /// These mirror the Behavior A hands-only prompt and rate keys.
        /// </summary>
        public const string COMFIG_CPR_BEHAVIOR_PED_HANDS_ONLY_COMP_SOUND = "cpr_behavior_ped_hands_only_compression_prompt";
        public const string COMFIG_CPR_BEHAVIOR_PED_HANDS_ONLY_COMP_RATE = "cpr_behavior_ped_hands_only_compression_rate";

        /// <summary>
        /// energy_protocol, adult_shock_energy_protocol, pediatric_shock_energy_protocol and
        /// ped_energy_protocol are four distinct strings, so each names a separate setting.
        /// </summary>
        public const string CONFIG_ENERGY_PROTOCOL = "energy_protocol";
        public const string CONFIG_ADULT_SHOCK_ENERGY_PROTOCOL = "adult_shock_energy_protocol";
        public const string CONFIG_PEDIATRIC_SHOCK_ENERGY_PROTOCOL = "pediatric_shock_energy_protocol";
        public const string CONFIG_PED_ENERGY_PROTOCOL = "ped_energy_protocol";
        public const string CONFIG_SAME_ENERGY_AFTER_CONVERSION = "same_energy_after_conversion";
        public const string CONFIG_MONITOR_ECG_DURING_CPR = "monitor_ecg_during_cpr";
        public const string CONFIG_MANUAL_MODE_CAPTIVE = "manual_mode_captive";

        /// <summary>
        /// The values of these keys mix plain names with a p_ prefix, and each must be used exactly
        /// as written.
        /// </summary>
        public const string CONFIG_ALLOW_LANG_CHANGE = "allow_lang_change";
        public const string CONFIG_UTC_OFFSET = "p_utc_local_time_offset";
        public const string CONFIG_TIME_ZONE = "p_utc_local_time_offset";
        public const string CONFIG_ELECTRODE_SELFTEST_ENABLE = "electrode_test_enable";

        // Puck Adult
        public const string CONFIG_PUCK_ADULT_MIN_COMP_RATE = "puck_adult_min_comp_rate";
        /// <summary>
        /// The four puck keys form min/max pairs for compression rate and depth. Nothing in this
        /// class checks that a minimum stays at or below its maximum.
        /// </summary>
        public const string CONFIG_PUCK_ADULT_MAX_COMP_RATE = "puck_adult_max_comp_rate";
        public const string CONFIG_PUCK_ADULT_MIN_COMP_DEPTH = "puck_adult_min_comp_depth";
        public const string CONFIG_PUCK_ADULT_MAX_COMP_DEPTH = "puck_adult_max_comp_depth";

        // Puck Ped
        public const string CONFIG_PUCK_PED_MIN_COMP_RATE = "puck_ped_min_comp_rate";
        /// <summary>
        /// The pediatric puck keys repeat the adult min/max pairs, with ped in place of adult.
        /// </summary>
        public const string CONFIG_PUCK_PED_MAX_COMP_RATE = "puck_ped_max_comp_rate";
        public const string CONFIG_PUCK_PED_MIN_COMP_DEPTH = "puck_ped_min_comp_depth";
        public const string CONFIG_PUCK_PED_MAX_COMP_DEPTH = "puck_ped_max_comp_depth";

        /// <summary>
        /// Unlike the configuration keys above, AED_Serial and UserDefID are mixed case, while
        /// model_number stays in snake_case.
        /// </summary>
        public const string CONFIG_AED_MODEL = "model_number";
        public const string CONFIG_AED_SERIAL = "AED_Serial";
        public const string CONFIG_USER_DEF_ID = "UserDefID";

        // New for 3.0.
        public const string CONFIG_PED_SVT_SETTING = "ped_svt_setting";
        /// <summary>
        /// The svt setting keys come in a pediatric/adult pair like the rate keys earlier. The
        /// other keys here name date, button, language and audio values.
        /// </summary>
        public const string CONFIG_ADULT_SVT_SETTING = "adult_svt_setting";
        public const string CONFIG_RTC_TIME = "rtc_time";
        public const string CONFIG_MANUFACTURING_DATE = "manufacturing_date";
        public const string CONFIG_DEVICE_USER_BUTTONS = "device_user_buttons";
        public const string CONFIG_DUAL_LANGUAGE = "dual_language";
        public const string CONFIG_DEVICE_AUDIO = "device_audio";
        public const string CONFIG_PRIMARY_LANG = "primary_language";

        // New to get hardware version
        public const string CONFIG_HARDWARE_VER = "Hardware version";
        /// <summary>
        /// The battery keys use PascalCase values with no separators.
        /// </summary>
        public const string BATTERY_MODEL_NUMBER = "BatteryModelNumber";
        public const string BATTERY_INSTALLATION_DATE = "BatteryInstallationDate";
        // Summary only...
        public const string SUMMARY_AED_SERIAL = "AEDSerial";
        /// <summary>
        /// The summary keys differ from the configuration keys for the same topics. For example,
        /// the serial is AEDSerial here but AED_Serial above, the model is AEDModel versus
        /// model_number, and the hardware version is HardwareVersion versus "Hardware version" with
        /// a space. Code that moves a value between the two naming sets must map them explicitly.
        /// </summary>
        public const string SUMMARY_AED_RESCUE_READY = "RescueReady";
        public const string SUMMARY_AED_MODEL = "AEDModel";
        public const string SUMMARY_FIRMWARE_VER = "FirmwareVersion";
        public const string SUMMARY_SOFTWARE_ACQ_VER = "SoftwareAcquiredVer";
        public const string SUMMARY_CODE_VER = "CodeVersion";
        public const string SUMMARY_BAT_REM = "BatteryCapacityRemaining";
        public const string SUMMARY_HARDWARE_VERSION = "HardwareVersion";
        /// <summary>
        /// These two summary keys return to snake_case, unlike the PascalCase summary keys before
        /// them.
        /// </summary>
        public const string SUMMARY_DEFAULT_LANG = "default_language";
        public const string SUMMARY_ALTERNATE_LANG = "alternate_language";
    }
}
