using System;
using AEDManagerCore;

namespace AEDManager
{
    /// <summary>
    /// Critical events use values 0 to 99; CRITICAL_END_CRITICAL_EVENT_RANGE at 100 marks the end
    /// of that range.
    /// </summary>
    public enum SYSLOG_EVENT_ENUM
    {
        CRITICAL_CODE_UPGRADE = 0,
        CRITICAL_SYSLOG_RECOVERY_FAILED,
        CRITICAL_WRITE_TEST,
        CRITICAL_END_CRITICAL_EVENT_RANGE = 100,

        /// <summary>
        /// Numbering resumes at 101 after the range marker, so every later unpinned entry depends
        /// on the order up to here.
        /// </summary>
        USER_LID_OPEN,                  ///< user activation: lid switch opened
        USER_SHOCK_BUTTON_PRESSED,      ///< user pressed the shock button
        USER_MONTHLY_SELFTEST,          ///<User requested monthly selftest
        USER_WEEKLY_SELFTEST,           ///<User requested weekly selftest
        USER_DAILY_SELFTEST,            ///<User requested daily selftest
        PATIENT_SHOCK_DELIVERED,        ///<Discharge occurred
        SYSTEM_MONTHLY_SELFTEST,        ///<Monthly selftest was invoked by system
        SYSTEM_WEEKLY_SELFTEST,         ///<Weekly selftest was invoked by the system
        SYSTEM_DAILY_SELFTEST,          ///<Daily selftest was invoked by the system
        SYSTEM_MP_SECS_AT_AND_AFTER_EPOCH_SYNC,

        PADS_SCRIPT_ENGINE_PAYLOAD, ///<PAD information when Script Engine Configure State transition.

        PADS_MFG_INFO,              ///<PAD manufacturing info
        PADS_LED_STATUS_CHANGED,    ///<PAD charge LED status changed
        LID_SCRIPT_ENGINE_STATE,    ///<Script engine command processes by LID HAL Device
        ERROR_LOW_BATTERY,          ///<Battery charge is low.

        BATTERY_INSTALLATION_EVENT,     ///<User removed or replaced the battery.
        BATTERY_INFO_LOG,               ///<Logged when a script manager cmd read battery information
        BATTERY_LED_STATUS_UPDATE_EVENT,///<Logged when script manager cmd updated battery led

        ERROR_LOGGED_HWSW_ISSUE,        ///<Any event when an error is logged in HW/SW event category
        SERVICE_REQUIRED_LED_UPDATE_EVENT,///<Logged when a script manager cmd updated service required led
        NVI_STATUS_UPDATE_EVENT,        ///<Logged when led is updated
        SHOCK_BUTTON_PRESSED,           ///<Shock button pressed
        SHOCK_BUTTON_ENABLED,           ///<shock button enabled
        SHOCK_BUTTON_DISABLED,          ///<Shock button disabled
        UI1_PRESSED_START_DIAGNOSTIC_MODE,  ///<UI 1 button pressed while entering diagnostic mode
        UI1_PRESSED_IN_DIAGNOSTIC_MODE,     ///<UI 1 button pressed in diagnostic mode

        UI2_PRESSED_IN_DIAGNOSTIC_MODE,     ///<UI 2 button pressed in diagnostic mode
        UI_1_2_PRESSED_IN_DIAGNOSTIC_MODE,  ///<UI 1 and 2 pressed in diagnostic mode
        UI_BUTTONS_ENABLED, ///<UI buttons enabled
        UI_BUTTONS_DISABLED,///<UI buttons disabled
        ERROR_CLEARED,      ///<Error cleared
        SYSTEM_BOOT,        ///<System boot
        SYSTEM_STATE_LOG,   ///<Sys state log, only on state transition
        PROMPT_TEST_LOG,    ///<Results of a prompt test

        DEVICE_WRITE_TEST,              ///<Write test conducted on device
        SYSLOG_EVENT_HV_DISARM,         ///<HV circuitry disarmed.
        USB_B_INTENT_EVENT,             ///<USB B intent, or USB connected or disconnected
        USB_A_EVENT,                    ///<USB A device inserted, removed, or ejected
        ERRORS_SAVED_SUCCESSFULLY,      ///<Errors saved successfully

        STORED_ERROR_LIST,      ///<Error Code for each error in Stored Error Logger Buffer
        DEVELOPMENT_ASSERT_EVENT,///<Detected Development problem

        PERIODIC_RESCUE_ENTRY,  ///<Used to re-enter Rescue event.
        /// <summary>
        /// FIRST_RECORD is pinned to 143, so the entries before it must keep their count or their
        /// values will no longer run up to it; the entries after it continue from 144.
        /// </summary>
        FIRST_RECORD = 143,      ///<First record of the log
        TEMPERATURE_DATA,       ///<Temperature data
        SELFTEST_EVENT,         ///<Self test events for Daily, Weekly, Monthly, PowerOn, PowerOff and Operating
        SELFTEST_RESULTS,       ///<Selftest testProcess result payload

        HV_EVENT_DUMP,          ///<HV Event Dump (HV HAL Layer)

        /// <summary>
        /// LAST_TYPE is a marker, one past HV_EVENT_DUMP, not a real event.
        /// </summary>
        LAST_TYPE               ///<marker
    }
}
