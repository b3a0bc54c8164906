/*
 * Declares enumerations used across the program: annotation kinds, the reasons an analysis or CPR
 * period ends, electrode, battery and LED states, data styles, AED connection, loading and
 * readiness states, and CPR setting choices. Members without explicit values are numbered from 0
 * in declaration order.
 */
namespace AEDManager
{
    public enum AnnotationType
    {   ANALYZE_ANN,
        STARTTIME_ANN,
        ELECTTIME_ANN,
        ENDTIME_ANN ,
        CPRTIME_ANN,

        PROGPARMS_ANN ,
        HISTTEST_ANN,
        HISTTEST2_ANN,
        INVALID_ANN,

        SHOCKVOLT_ANN ,
        BATTERYSTAT_ANN,
        USERDEVINFO_ANN,
        CALIB_ANN ,

        MAN_ANALYZE_ANN,
        ECG_MON_ANN,
        RHYTHM_CHANGED_ANN,

        BIPHASIC_DATA_ANN,
        /// <summary>
        /// NUM_ANNS equals 17, the number of members before it, and it stays a count only while it
        /// is last.
        /// </summary>
        NUM_ANNS
    };

    public enum AnalysisEndReason
    {
        ANALYSIS_END_BAD_ELECTRODES = 1,
        ANALYSIS_END_NONSHOCKABLE_RHYTHM = 2,
        ANALYSIS_END_ASYSTOLIC_RHYTHM = 3,
        ANALYSIS_END_NOISY_RHYTHM = 4,

        ANALYSIS_END_CAP_NOT_CHARGED = 5,
        ANALYSIS_END_BUTTON_NOT_PRESSED = 6,
        ANALYSIS_END_CHARGE_DELIVERED = 7,
        ANALYSIS_END_CHARGE_BAD_ELECT = 8,

        ANALYSIS_END_WAIT_BUTTON_BP = 9,
        ANALYSIS_END_SHOCK_NOT_DELIVERED = 10,
        ANALYSIS_END_RHYTHM_CHANGED = 11,
        ANALYSIS_END_CPR_STARTED = 12,  
        
        ANALYSIS_END_MISC_FLUSH = 13,
        /// <summary>
        /// The values 12 and 13 are each given to two names: CPR_STARTED and BP_BEFORE_ANALYSIS,
        /// then MISC_FLUSH and LID_CLOSED_END. A raw 12 or 13 can't say which was meant, and
        /// converting it to text may give either name.
        /// </summary>
        ANALYSIS_END_BP_BEFORE_ANALYSIS = 12,
        ANALYSIS_END_LID_CLOSED_END = 13,
        /// <summary>
        /// The numbers are not contiguous, so casting an unlisted number such as 20 gives a value
        /// with no name.
        /// </summary>
        ANALYSIS_END_SERIAL_CABLE_ERROR = 33,

        ANALYSIS_END_PH2_SHOCK_NOT_DELIVERED = 42,
        ANALYSIS_END_PACE_PULSE_DETECTED = 43,

        ANALYSIS_END_MANUAL_MODE = 44
    }


    public enum ELECTRODE_STATE_TYPE
    {
        ELECTRODE_STATE_INVALID,
        ELECTRODE_STATE_OPEN,
        ELECTRODE_STATE_SHORTED,
        ELECTRODE_STATE_HUMAN,
        /// <summary>
        /// Count of the four states above, valid while it stays last.
        /// </summary>
        NUM_ELECTRODE_STATES
    }

    public enum BATTERY_WARNING_STATE_TYPE
    {
        BATTERYWARN_NONE,
        BATTERYWARN_LOW,
        BATTERYWARN_REPLACE,
    }

    public enum CprEndReason
    {
        CPR_END_NORMAL,  
        CPR_END_LID_CLOSE,  
        CPR_END_ANALYZE_STARTED, 
        CPR_END_MISC_FLUSH,  
        CPR_END_MANUAL_BUTTON  
    }

    public enum BATTERY_LED_STATUS
    {
        BAT_FULL = 0,  
	    BAT_50_75 = 1,  
	    BAT_25_50  = 2,  
	    BAT_0_25  = 3,  
        BAT_REPLACE = 4,
        BAT_INVALID_STATUS = 5
    }

    enum CAD_EVENTS
    { PRESS_SLOWER = 0x61,
	  PRESS_FASTER = 0x62,
	  PRESS_SOFTER = 0x65,
	  PRESS_HARDER = 0x66
    }

    public enum DATA_STYLE
    {
        ERRMGRDATASTYLE_FOUR_VALUES,
        ERRMGRDATASTYLE_DEBUG_VALUES,
        ERRMGRDATASTYLE_INTEGRITY,
        ERRMGRDATASTYLE_RAW_DATA
    }

    public enum AEDConnectedState
    {
        Disconnected,
        Connected,
    }

    public enum AEDDataLoadingStatus
    {
        Idle,
        LoadingRescues,
        RescuesLoaded,
        LoadingEventLog,
        EventLogLoaded,
    }

    /// <summary>
    /// AedRecord.UpdateState maps Loading, Ready and LoadingError onto its own LoadingState, while
    /// Uninitialized and InitLoad both become Not_Loaded.
    /// </summary>
    public enum AEDState
    {
        Uninitialized,
        InitLoad,
        Loading,
        Ready,
        LoadingError,
    }

    /// <summary>
    /// Internal twin of AnnotationType with the same names in the same order. Each member has the
    /// same number in both, so a cast between them keeps the name.
    /// </summary>
    enum ANNOTATION_TYPE
    { ANALYZE_ANN,
      STARTTIME_ANN,
      ELECTTIME_ANN,
      ENDTIME_ANN ,
      CPRTIME_ANN,
      PROGPARMS_ANN ,
      HISTTEST_ANN,
      HISTTEST2_ANN,
      INVALID_ANN,
      SHOCKVOLT_ANN ,
      BATTERYSTAT_ANN,
      USERDEVINFO_ANN,
      CALIB_ANN ,
      MAN_ANALYZE_ANN,
      ECG_MON_ANN,
      RHYTHM_CHANGED_ANN,
      BIPHASIC_DATA_ANN,
      NUM_ANNS
    };

    public enum CPRType
    {
        Traditional_CPR,
        Compressions_Only
    };

    public enum CPRSessions
    {
        Adult1,
        Pediatric
    }

    public enum CPRCompRate
    {
        R80,
        R90,
        R100,
        R110,
        R120
    };

    public enum CPRSound
    {
        Press,
        Ping,
        No_Metronome
    }

    public enum CPRTimeoutOption
    {
        OnlyTime,
        OnlySets
    }
}
