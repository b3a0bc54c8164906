/*
 * Turns string keys into text from the program's resource table for the current UI language, and
 * AED error codes into messages through a fixed table. Static members serve lookups from anywhere.
 * An instance wraps one form or control, fills its control captions from the table, and switches
 * the thread's UI culture before refilling them. Every lookup goes through the lazily created
 * ResourceManager, and LocalMessage returns a key the table lacks unchanged rather than null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class Localize
    {
        public static string ErrDisplayString(string errKeyCode)
        {
           // errKeyCode must be numeric text, or Convert.ToInt32 throws FormatException; a null
           // code converts to 0, which has no entry. An unlisted number such as "999" yields
           // "Unknown Code: 999".
           int key = Convert.ToInt32(errKeyCode);

           string errMsg;
           if (!errDictionary.TryGetValue(key, out errMsg) || errMsg == null)
            {
                errMsg = "Unknown Code: " + errKeyCode;
            }
           return errMsg;
        }

        /// <summary>
        /// Built once during type initialization, so each message is in the UI culture current at
        /// that moment, and later calls to SwitchLanguage don't change these texts. Some codes
        /// share a key, such as 111 and 113, or 564 and 585.
        /// </summary>
        private static Dictionary<int, string> errDictionary = new Dictionary<int, string>()
        {
            {111, Localize.LocalMessage("localized_string_opp_threshold2") },
            { 112, Localize.LocalMessage("localized_string_serial_number2") },
            { 113, Localize.LocalMessage("localized_string_opp_threshold2") },
            { 114, Localize.LocalMessage("localized_string_serial_number2") },
            { 243, Localize.LocalMessage("localized_string_ABC_data") },
            {     256, Localize.LocalMessage("localized_string_BYTE_data_value") },
            {     278, Localize.LocalMessage("localized_string_Report_52_Aborted") },
            {     339, Localize.LocalMessage("localized_string_Not_found_in_matrix_language") },
            {     355, Localize.LocalMessage("localized_string_Invalid_Language_Selector_value") },
            {     386, Localize.LocalMessage("localized_string_Write_Counter_Exceeded") },
            {     391, Localize.LocalMessage("localized_string_Invalid_Report_index_3") },
            {     400, Localize.LocalMessage("localized_string_Write_Counter_Exceeded_3") },
            {     403, Localize.LocalMessage("localized_string_QOS_Episode_Discarded") },
            {     410, Localize.LocalMessage("localized_string_QOS_Episode_Discarded_2") },
            {     414, Localize.LocalMessage("localized_string_Bad_Drive_Status_Code") },
            {     416, Localize.LocalMessage("localized_string_Speaker_Driver_failure_") },
            {     418, Localize.LocalMessage("localized_string_Bad_Override_Status_Type") },
            {     426, Localize.LocalMessage("localized_string_Parameter_Verify_Failed") },
            {     428, Localize.LocalMessage("localized_string_Invalid_characters_serial_number") },
            {     440, Localize.LocalMessage("localized_string_TRAINING_FAULT_Wrong_Key_sent") },
            {     445, Localize.LocalMessage("localized_string_TRAINING_FAULT_Wrong_Key_sent_2") },
            {     453, Localize.LocalMessage("localized_string_TRAINING_FAULT_Wrong_Key_sent_3") },
            {     462, Localize.LocalMessage("localized_string_Resuable_Adult_Cartridge_Code_N") },
            {     491, Localize.LocalMessage("localized_string_Pen_Code_Checksum_Failed") },
            {     498, Localize.LocalMessage("localized_string_The_expected_date_is_invalid") },
            {     499, Localize.LocalMessage("localized_string_Opposite_Detection_Threshold_N") },
            {     500, Localize.LocalMessage("localized_string_Invalid_X3E_value_for_Session_3") },
            {     505, Localize.LocalMessage("localized_string_Fault_Blindspot_xd7_Unexpecte") },
            {     508, Localize.LocalMessage("localized_string_Unable_to_start_accessory_test") },
            {     509, Localize.LocalMessage("localized_string_Unable_to_Start_Periodic_Test") },
            {     511, Localize.LocalMessage("localized_string_Normal_Data_Received") },
            {   516, Localize.LocalMessage("localized_string_Bad_Adult_Parameter_Block") },
            {   520, Localize.LocalMessage("localized_string_Bad_Pen_Parameter_Block") },
            {   525, Localize.LocalMessage("localized_string_Pen_Parameter_Block_Verify_Failed") },
            {   527, Localize.LocalMessage("localized_string_Bad_Module_Parameter_Block") },
            {   540, Localize.LocalMessage("localized_string_Bad_Voice_Parameter_Block") },
            {   545, Localize.LocalMessage("localized_string_Voice_Parameter_Block_Verify_Failed") },
            {   547, Localize.LocalMessage("localized_string_Bad_Prompt_Parameter_Block") },
            {   560, Localize.LocalMessage("localized_string_Bad_Prompt_Message_Block") },
            {   561, Localize.LocalMessage("localized_string_Prompt_Message_Block_Verify_Failed") },
            {   564, Localize.LocalMessage("localized_string_Data_Recorded_on_Modules") },
            {   568, Localize.LocalMessage("localized_string_Both_Languages_Specified") },
            {   570, Localize.LocalMessage("localized_string_Bad_Signal_Block") },
            {   585, Localize.LocalMessage("localized_string_Data_Recorded_on_Modules") },
            {       595, Localize.LocalMessage("localized_string_Unexpected_End_of_Episode") },
            { 596, Localize.LocalMessage("localized_string_Unresponsive_Module") },
            {   601, Localize.LocalMessage("localized_string_Bad_Id_For_Signal_Header") },
            {   603, Localize.LocalMessage("localized_string_Data_Recorded_None_Concurrent_Analysi") },
            {   606, Localize.LocalMessage("localized_string_Bad_Voice_Commands_SECut") },
            {   607, Localize.LocalMessage("localized_string_Amplifier_Failure_Indicated") },
            {   617, Localize.LocalMessage("localized_string_Metronome_Failure_Indicated") },
            {   621, Localize.LocalMessage("localized_string_Microphone_Failure_Indicated") },
            {   625, Localize.LocalMessage("localized_string_Invalid_Status_Reported") },
            { 627, Localize.LocalMessage("localized_string_") },
            { 646, Localize.LocalMessage("localized_string_Bad_Gain_Parameter_Block") },
            { 678, Localize.LocalMessage("localized_string_Gain_Field_Parameter_Block_Verify_Failed") },
            { 711, Localize.LocalMessage("localized_string_Amplifier_Test_Current_Out_of_Range") },
            { 712, Localize.LocalMessage("localized_string_Amplifier_Test_Expected_Value_Fail") },
            {     717,  Localize.LocalMessage("localized_string_Fault_Warning_Serial_Number_Wrong") },
            { 733, Localize.LocalMessage("localized_string_") },
            { 736,  Localize.LocalMessage("localized_string_Amplifier_Test_Error_Detected") },
            {     756,  Localize.LocalMessage("localized_string_Amplifier_Test_Amplifier_Out_of_Rang") },
            { 757,   Localize.LocalMessage("localized_string_REMOTE_MODE_Charging_limited_to_3s") },
            { 760, Localize.LocalMessage("localized_string_Unexpected_Response_from_Charge_Cont") },
            {   763,  Localize.LocalMessage("localized_string_Pacer_Output_Tested_Amplifier_0_x") },
            { 769,  Localize.LocalMessage("localized_string_Amplifier_Test_Unable_to_Calibrate") },
            {     771,  Localize.LocalMessage("localized_string_Amplifier_Test_Waveform_Collection") },
            { 779,  Localize.LocalMessage("localized_string_SELECT_KEY_OVERRIDE_Select_Key_not_p") },
            { 783,  Localize.LocalMessage("localized_string_ENABLE_KEY_OVERRIDE_Enable_Key_not_pr") },
            {   789,  Localize.LocalMessage("localized_string_CONFIRM_KEY_OVERRIDE_Confirm_Key_no") },
            {       790,  Localize.LocalMessage("localized_string_MULTI_2_5_KEY_OVERRIDE_Both_2_and_5_Key") }
        };

        /// <summary>
        /// Left without an initializer because static initializers run in textual order after
        /// errDictionary's. An initializer here would run after errDictionary had already created
        /// the manager through Strings and would replace it.
        /// </summary>
        private static ResourceManager strings;

        /// <summary>
        /// The program's string table (Strings.resx). Created on first use, because errDictionary
        /// looks messages up while the class is still initializing.
        /// </summary>
        private static ResourceManager Strings
        {
            get
            {
                if (strings == null)
                {
                    // If no resources match this base name, GetString throws
                    // MissingManifestResourceException rather than returning null.
                    strings = new ResourceManager("AEDManager.Strings", typeof(Localize).Assembly);
                }
                return strings;
            }
        }

        /// <summary>
        /// Only en-US is listed, so SupportedLanguages and GetSupportedLang know a single culture.
        /// </summary>
        private static readonly CultureInfo[] supportedLanguages = { new CultureInfo("en-US") };

        private Control _owner;

        /// <summary>
        /// owner is the form or control whose captions LoadStrings fills; it may be null.
        /// </summary>
        public Localize(Control owner)
        {
            _owner = owner;
        }

        public IEnumerable<CultureInfo> SupportedLanguages
        {
            get { return supportedLanguages; }
        }

        /// <summary>
        /// Text for key in the current UI language; a key missing from the table is returned as it is.
        /// </summary>
        public static string LocalMessage(string key)
        {
            // ResourceManager returns null for a missing key, and ?? turns that into the key
            // itself, so LocalMessage("no_such_key") returns "no_such_key". A null key throws
            // ArgumentNullException.
            return Strings.GetString(key) ?? key;
        }

        /// <summary>
        /// The message followed by its code, e.g. "Could not find file. M1101".
        /// </summary>
        public static string LocalMessage(string key, string code)
        {
            return LocalMessage(key) + ". " + code;
        }

        /// <summary>
        /// Text for key in the given culture, or null when the table has no such key.
        /// </summary>
        public static string LoadString2(string key, CultureInfo culture)
        {
            // Unlike LocalMessage, there is no fallback to the key. The resource manager's own
            // culture fallback still applies, so a culture with no table of its own reads the
            // neutral one.
            return Strings.GetString(key, culture);
        }

        /// <summary>
        /// The supported language for lang: the same name, else one of the same language
        /// ("en-GB" gives "en-US"); "" when the language is not supported.
        /// </summary>
        public static string GetSupportedLang(string lang)
        {
            foreach (CultureInfo c in supportedLanguages)
            {
                // lang must not be null, or Split throws. The match is exact and case-sensitive,
                // first on the full name and then on the part before the first '-': "en" and
                // "en-GB" both give "en-US", while "fr-FR" gives "".
                if (c.Name == lang || c.TwoLetterISOLanguageName == lang.Split('-')[0])
                {
                    return c.Name;
                }
            }
            return "";
        }

        /// <summary>
        /// Compression depths are shown in inches for US English and in cm otherwise.
        /// </summary>
        public static bool IsBritishUnits(string lang)
        {
            // The comparison is exact and case-sensitive, so "en-us", "en" and "en-GB" all return
            // false.
            return lang == "en-US";
        }

        public static string GetLocalieFontString(string lang)
        {
            // lang isn't read, so every language gets the same font.
            return "Arial";
        }

        /// <summary>
        /// Elapsed time as hours:minutes:seconds, e.g. "00:03:25".
        /// </summary>
        public static string TimeSpanToString(TimeSpan ts)
        {
            // Hours come from TotalHours truncated to an int, so they can pass 24: a span of 1
            // day, 2 hours, 3 minutes and 4 seconds gives "26:03:04". Fractions of a second are
            // dropped.
            return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
        }

        /// <summary>
        /// Instance form of LocalMessage(key), with the same fallback to the key.
        /// </summary>
        public string LocalString(string key)
        {
            return LocalMessage(key);
        }

        /// <summary>
        /// Sets the text of every control under the owner that has an entry named
        /// "OwnerName.ControlName.Text" in the table.
        /// </summary>
        public void LoadStrings()
        {
            // With a null owner, nothing happens.
            if (_owner != null)
            {
                LoadStrings(_owner, _owner.Name);
            }
        }

        private static void LoadStrings(Control parent, string ownerName)
        {
            foreach (Control c in parent.Controls)
            {
                // Every key uses the top owner's name, not the immediate parent's, so a button
                // okButton inside a panel on MainForm reads MainForm.okButton.Text.
                string text = Strings.GetString(ownerName + "." + c.Name + ".Text");
                // Controls without an entry keep their current text.
                if (text != null)
                {
                    c.Text = text;
                }
                // The recursion runs for every child, entry or not, so nested controls are reached
                // through containers that have no entry themselves.
                LoadStrings(c, ownerName);
            }
        }

        public void SwitchLanguage(CultureInfo culture)
        {
            // Only the calling thread's UI culture changes. It must change before LoadStrings,
            // which reads that culture through GetString.
            Thread.CurrentThread.CurrentUICulture = culture;
            LoadStrings();
        }

        public string GetCurrentLang()
        {
            // Reports the calling thread's UI culture, so it reflects SwitchLanguage only when
            // called on the same thread.
            return Thread.CurrentThread.CurrentUICulture.Name;
        }

        public void SetCurrentLang(string lang)
        {
            // new CultureInfo throws CultureNotFoundException for an unknown name. lang need not
            // be a supported language, and keys missing for it fall back through the resource
            // table.
            SwitchLanguage(new CultureInfo(lang));
        }

        /// <summary>
        /// Names read from the AED (annotations, event log entries, configuration options, patient
        /// fields, SVT settings) are shown from the table when it has them, else as they are.
        /// </summary>
        private static string DeviceString(string name)
        {
            // A null name returns null instead of reaching GetString, which would throw
            // ArgumentNullException. Any other name missing from the table comes back unchanged.
            return name == null ? null : LocalMessage(name);
        }

        /// <summary>
        /// These five lookups resolve the same way, through DeviceString.
        /// </summary>
        public string GetAnnString(string name)
        {
            return DeviceString(name);
        }

        public string GetConfigString(string name)
        {
            return DeviceString(name);
        }

        public string GetEventLogString(string name)
        {
            return DeviceString(name);
        }

        public string GetPatientInfoString(string name)
        {
            return DeviceString(name);
        }

        public string GetSvtRateString(string name)
        {
            return DeviceString(name);
        }
    }
}
