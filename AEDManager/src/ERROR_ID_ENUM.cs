/*
 * Assigns fixed numeric codes to named error conditions, grouped mostly by the high byte of the
 * value. Low codes 0x0000–0x000D come first, then 0x01xx for self-test results and test timeouts,
 * followed by blocks for communication and STM transfers, rescue data, pads, battery, the error
 * manager, upgrade, parameters, HV and shutdown, STM32, and SPEEX conditions. Apart from the
 * second and third members, which take their values by auto-increment, each member states its
 * value, so the numbers do not depend on member order. Several names share a value or mark the
 * ends of a group, and some ranges name only their end points.
 */
using AEDManagerCore;

namespace AEDManager
{
    /// <summary>
    /// The underlying type is the default int, so casting any int to this type succeeds even when
    /// no member has that value; Enum.IsDefined tells the two cases apart. C# allows duplicate
    /// values, and for those Enum.ToString and Enum.GetName may return either name. For example,
    /// 0xE00 can print as ERRID_STM32_FIRST_ERR or as ERRID_STM_NO_ERR.
    /// </summary>
    public enum ERROR_ID_ENUM
    {
        /// <summary>
        /// Zero is also what default(ERROR_ID_ENUM) and an unassigned field of this type hold, so a
        /// zeroed value reads as ERRID_DEVELOPMENT_ASSERT rather than ERRID_NONE.
        /// </summary>
        ERRID_DEVELOPMENT_ASSERT = 0x0000,
        /// <summary>
        /// This member gets 0x0001 by auto-increment from the member above, and the next line gets
        /// 0x0002. Adding a member between these lines would shift both of them up by one, to
        /// 0x0002 and 0x0003. The second would then share 0x0003 with ERRID_RESET_LOOP without any
        /// compiler error.
        /// </summary>
        ERRID_DEVELOPMENT_NO_RETURN_APICHECK_FAILURE,
        ERRID_DEVELOPMENT_LOGGING_APICHECK_FAILURE,
        /// <summary>
        /// The explicit 0x0003 matches what auto-increment would give after 0x0002, so this value
        /// and every later one stay pinned whatever happens to the members above.
        /// </summary>
        ERRID_RESET_LOOP = 0x0003,
        /// <summary>
        /// 0x0004 through 0x0007 have similarly named counterparts among the
        /// ERRID_STM_MAIN_ERRTYPE_* members: MAJOR at 0xE2E, MINOR at 0xE2B, USER_CORRECTABLE at
        /// 0xE29 and USER_CORRECTABLE_PERIODIC at 0xE28. Nothing in the enum links the two sets, so
        /// changing a value in one set leaves the other unchanged.
        /// </summary>
        ERRID_MAJOR_TEST = 0x0004,
        ERRID_MINOR_TEST = 0x0005,
        ERRID_USER_CORRECTIBLE_TEST = 0x0006,
        ERRID_USER_CORRECTIBLE_PERIODIC_TEST = 0x0007,
        ERRID_FLASH_OVERWRITE = 0x0008,
        ERRID_INCOMPATIBLE_BOARD_HW_VERSION = 0x0009,
        ERRID_RETRY_REQUIRED_FOR_ADC_READS = 0x000A,
        ERRID_METADATA_MGR_ERR = 0x000B,
        ERRID_DEAD_CANARY = 0x000C,				
        /// <summary>
        /// 0x000D is the highest value in the low group. No member lies between 0x000E and 0x00FF.
        /// </summary>
        ERRID_PROMPT_AUDIO_PLAYBACK = 0x000D,

        /// <summary>
        /// This member starts the 0x01xx group, which runs without gaps from 0x0100 to 0x014C. The
        /// group also holds the FE_ECG, CPR_PUCK, timeout and watchdog-reset members as well as the
        /// SELFTEST_ names.
        /// </summary>
        ERRID_SELFTEST_STRUCTURE_ERROR		                   = 0x0100,
        ERRID_SELFTEST_TEST_NOT_EXECUTED	                   = 0x0101,
        ERRID_SELFTEST_CONNECTOR_FAULT		                   = 0x0102,
        ERRID_SELFTEST_FAKE_PADS			                   = 0x0103,
        ERRID_SELFTEST_PADS_EXPIRED			                   = 0x0104,
        ERRID_SELFTEST_PADS_PRESENCE		                   = 0x0105,
        ERRID_SELFTEST_ECG_RELAY_TEST		                   = 0x0106,
        ERRID_FE_ECG_RELAY_FAULT			                   = 0x0107,
        ERRID_FE_ECG_SIGNAL_FAULT			                   = 0x0108,
        ERRID_FE_ECG_DC_LEVEL_HIGH			                   = 0x0109,
        ERRID_CPR_PUCK_FAULT                                   = 0x010A,
        ERRID_SELFTEST_5V_DIG_FAULT			                   = 0x010B,
        ERRID_SELFTEST_5V_AN_FAULT			                   = 0x010C,
        ERRID_SELFTEST_3_3V_FAULT			                   = 0x010D,
        ERRID_SELFTEST_1_8_VOLT_POWER_SUPPLY_FAULT	           = 0x010E,
        ERRID_SELFTEST_19_5V_FAULT			                   = 0x010F,
        ERRID_SELFTEST_HI_VOLT_LIMIT_FALUT	                   = 0x0110,
        ERRID_SELFTEST_CAP_CHARGER_EMAX_FAULT                  = 0x0111,
        ERRID_SELFTEST_CAP_DUMP_FALUT			               = 0x0112,
        ERRID_SELFTEST_AN_5V_BOTH_POLARITY_POWER_FAULT         = 0x0113,
        ERRID_SELFTEST_5_4_HV_BRIDGE_TEST_FAULT		           = 0x0114,
        ERRID_SELFTEST_CAP1_VS_CAP2_FAULT		               = 0x0115,
        ERRID_SELFTEST_CHARGE_RATE_PWM_FAULT		           = 0x0116,
        ERRID_SELFTEST_ENERGY_COMMAND_PWM_FALUT       	       = 0x0117,
        ERRID_SELFTEST_PACE_PULSE_STUCK_BIT_FAULT              = 0x0118,
        ERRID_SELFTEST_SHOCK_BUTTON_STUCK		               = 0x0119,
        ERRID_SELFTEST_FUNCTION_BUTTON_LEFT_STUCK   	       = 0x011A,
        ERRID_SELFTEST_FUNCTION_BUTTON_RIGHT_STUCK  	       = 0x011B,
        ERRID_SELFTEST_CODE_CRC_FAULT			               = 0x011C,
        ERRID_SELFTEST_MAIN_FLASH_MEMORY_FAULT		           = 0x011D,
        ERRID_SELFTEST_LANG_PACK_CRC_FAULT		               = 0x011E,
        ERRID_SELFTEST_MAIN_RAM_INTEGRITY_FAULT		           = 0x011F,
        ERRID_SELFTEST_MAIN_CPU_TIMERS_FAULT		           = 0x0120,
        ERRID_SELFTEST_SYSTEM_CLOCK_CROSS_CHECK_FAULT          = 0x0121,
        ERRID_SAFETY_PROCESSOR_RESET_TEST_FAULT		           = 0x0122,
        ERRID_SELFTEST_MAIN_CPU_WATCHDOG_FAULT		           = 0x0123,
        ERRID_SELFTEST_MAIN_CPU_RTC_FAULT			           = 0x0124,
        ERRID_SELFTEST_MAIN_CPU_DISPLAY_PRESENCE_FAULT         = 0x0125,
        ERRID_SELFTEST_MAIN_CPU_BACKLIGHT_POWER_FAULT	       = 0x0126,
        ERRID_SELFTEST_MAIN_CPU_SOUND_FAULT		               = 0x0127,
        ERRID_SELFTEST_SP_COMM_WITH_MAIN_FAULT		           = 0x0128,
        ERRID_SELFTEST_SP_WATCHDOG_EXTERNAL_FAULT	           = 0x0129,
        ERRID_SELFTEST_SP_WATCHDOG_INTERNAL_FALUT	           = 0x012A,
        ERRID_SELFTEST_SP_RTC_FAULT			                   = 0x012B,
        ERRID_SELFTEST_SP_AD_CONVERTER_FAULT		           = 0x012C,
        ERRID_SELFTEST_SP_NVI_FAULT			                   = 0x012D,
        ERRID_SELFTEST_MP_BATT_DETECT_FAULT		               = 0x012E,
        ERRID_SELFTEST_BATT_AUTHENTICATION_FAULT	           = 0x012F,
        ERRID_SELFTEST_LOW_BATT_FAULT			               = 0x0130,
        ERRID_SELFTEST_TEMP_FAULT			                   = 0x0131,
        ERRID_SELFTEST_REPLACE_BATT_FAULT		               = 0x0132,
        ERRID_SELFTEST_BATT_CONDITION_HV_CHARGING_FAULT        = 0x0133,
        ERRID_SELFTEST_BATTERY_VENTING_FAILT		           = 0x0134,
        ERRID_SELFTEST_BATT_CAP_FAULT			               = 0x0135,
        ERRID_SELFTEST_WIRELESS_MODULE_TEST_FAULT              = 0x0136,
        ERRID_SELFTEST_TRAINER_BATT_CAP_FAULT		           = 0x0137,
        ERRID_SELFTEST_BATT_CONDITION_SKIPPED_OUTOFRANGE_TEMP  = 0x0138,
        ERRID_SELFTEST_SUPPLY_SKIPPED_OUTOFRANGE_TEMP          = 0x0139,
        ERRID_SELFTEST_SUPPLY_BAD_V_BAT_DATA                   = 0x013A,
        ERRID_SELFTEST_OPEN_IMPEDANCE			               = 0x013B,
        ERRID_SELFTEST_BOOT0_RESET_INTERLOCK	               = 0x013C,
        ERRID_SELFTEST_PROG_TX_RX                              = 0x013D,
        ERRID_SELFTEST_SP_BATT_DETECT_FAULT	                   = 0x013E,
       	ERRID_SELFTEST_INVALID_LANGUAGE_PACK			       = 0x013F,
        /// <summary>
        /// The eight *_TIMED_OUT members run contiguously from 0x0140 to 0x0147, so the range
        /// 0x0140..0x0147 selects exactly this family. ERRID_SELFTEST_TIMEDOUT, at 0x014B, lies
        /// outside that run.
        /// </summary>
        ERRID_DAILY_TEST_TIMED_OUT							   = 0x0140,
        ERRID_WEEKLY_TEST_TIMED_OUT							   = 0x0141,
        ERRID_MONTHLY_TEST_TIMED_OUT						   = 0x0142,
        ERRID_POST_TEST_TIMED_OUT							   = 0x0143,
        ERRID_PDST_TEST_TIMED_OUT							   = 0x0144,
        ERRID_DESIGN_TIME_TEST_TIMED_OUT					   = 0x0145,
        ERRID_MNFG_TEST_TIMED_OUT							   = 0x0146,
        ERRID_PERIODIC_TEST_TIMED_OUT						   = 0x0147,
        ERRID_TEMP_HIGH_TEMPERATURE_VARIANCE                   = 0x0148,
        ERRID_SELFTEST_SKIPPED_ERRORS_PRESENT                  = 0x0149,
        ERRID_SELFTEST_PADS_USED                               = 0x014A,
        ERRID_SELFTEST_TIMEDOUT                                = 0x014B,
        /// <summary>
        /// 0x014C is the highest value in the 0x01xx group, so the next free value here is 0x014D.
        /// No member has a value between 0x014D and 0x02FF.
        /// </summary>
        ERRID_MAIN_INTERNAL_WD_RESET                           = 0x014C,

        /// <summary>
        /// ERRID_INVALID_LANGUAGE_PACK_FAULT is the only member in 0x03xx. It is a separate code
        /// from ERRID_SELFTEST_INVALID_LANGUAGE_PACK at 0x013F.
        /// </summary>
        ERRID_INVALID_LANGUAGE_PACK_FAULT        		       = 0x0300,
        
        /// <summary>
        /// 0x0400 begins a gapless 0x04xx run that ends at 0x043E. The serial-port member and the
        /// STM and transfer members share this run.
        /// </summary>
        ERRID_SERIAL_VDRIVER_PORT_OPEN                         = 0x0400,

        ERRID_SELFTEST_STM_COMMS_FAILURE_BAT_CONDITION_TST          = 0x0401,
        /// <summary>
        /// Members whose name is their own hex value fill a slot in the numbering. The named
        /// members around them therefore keep consecutive, explicit values; here 0x0402 sits
        /// between 0x0401 and 0x0403.
        /// </summary>
        ERRID_0x402												   = 0x0402,
        ERRID_SELFTEST_STM_COMMS_READ_CACHED_CRYPTO_RPT				= 0x0403,
        ERRID_SELFTEST_STM_COMMS_READ_CACHED_BATT_USAGE		        = 0x0404,
        ERRID_SELFTEST_STM_COMMS_READ_CACHED_BATT_SPEC				      = 0x0405,
        ERRID_SELFTEST_STM_COMMS_FAILURE_SUPPLY_TST                    = 0x0406,
        /// <summary>
        /// ECG, accelerometer and puck rate/depth each have a transfer-failed member and a
        /// missed-packet member in 0x0407–0x040C. The pairs are not in one fixed order: ECG puts
        /// the missed packet first, while the other two put the transfer failure first.
        /// </summary>
        ERRID_MISSED_ECG_PACKET                                        = 0x0407,
        ERRID_ECG_TRANSFER_FAILED                                      = 0x0408,
        ERRID_ACCELEROMETER_TRANSFER_FAILED                            = 0x0409,
        ERRID_MISSED_ACCELEROMETER_PACKET                              = 0x040A,
        ERRID_PUCK_RATE_DEPTH_TRANSFER_FAILED                          = 0x040B,
        ERRID_MISSED_PUCK_RATE_DEPTH_PACKET                            = 0x040C,
        ERRID_ATTEMPT_TO_SEND_NULL_BUFFER                              = 0x040D,
        ERRID_CHANNEL_FAILED_TO_COMMUNICATE_WITH_WATCHDOG              = 0x040E,
        ERRID_TRANSFER_FAILED_READ_BATTERY_CRYPTO_ACCESS_RESULTS       = 0x040F,
        ERRID_TRANSFER_FAILED_WRITE_PADS_IS_GENUINE                    = 0x0410,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_WRITE_PADS_IS_GENUINE	= 0x0411,
        ERRID_TRANSFER_FAILED_READ_PAD_IS_GENUINE_STATE                = 0x0412,
        ERRID_TRANSFER_FAILED_WRITE_RTC                                = 0x0413,
        ERRID_TRANSFER_FAILED_READ_RTC                                 = 0x0414,
        ERRID_TRANSFER_FAILED_WRITE_RTC_ALARM                          = 0x0415,
        ERRID_TRANSFER_FAILED_WRITE_RTC_CALIBRATION                    = 0x0416,
        ERRID_TRANSFER_FAILED_READ_TEMPERATURE_VREF                    = 0x0417,
        ERRID_MEMORY_REGION_COPY_TO_FAILED                             = 0x0418,
        ERRID_MEMORY_REGION_COPY_FROM_FAILED                           = 0x0419,
        ERRID_MEMORY_REGION_READ_SIZE_FAILED                           = 0x041A,
        ERRID_FAILED_TO_SET_PRIMARY_CLOCK                              = 0x041B,
        ERRID_FAILED_TO_READ_PRIMARY_CLOCK                             = 0x041C,
        ERRID_FAILED_TO_SEND_SYSLOG_RESPONSE                           = 0x041D,
        ERRID_FLASH_NOT_ERASED_AS_EXPECTED                             = 0x041E,
        ERRID_FAILED_TO_WRITE_SYSLOG_TO_FLASH                          = 0x041F,
        ERRID_FAILED_TO_READ_SYSLOG_ENTRY                              = 0x0420,
        ERRID_FAILED_TO_ERASE_SYSLOG_BLOCK                             = 0x0421,
        ERRID_FAILED_TO_RECOVER_METADATA                               = 0x0422,
        ERRID_FAILED_TO_READ_SYSLOG_FLASH_DURING_ITERATION             = 0x0423,
        ERRID_FAILED_TO_READ_SYSLOG_COMMAND                            = 0x0424,
        ERRID_FAILED_TO_SYNC_WITH_SP_EPOCH                             = 0x0425,
        ERRID_INVALID_SP_RTC_VALUE_READ                                = 0x0426,
        ERRID_NO_CHANGE_IN_SP_RTC_TIME_SINCE_LAST_RECORDING            = 0x0427,
        ERRID_SP_RTC_TIME_DECREASE_SINCE_LAST_RECORDING                = 0x0428,
        ERRID_FAILED_TO_READ_MP_SECS_AT_EPOCH_SYNC                     = 0x0429,
        ERRID_FAILED_TO_READ_UTC_TIME                                  = 0x042A,
        ERRID_FAILED_TO_CONVERT_HR_MIN_TO_LOCAL_TIME                   = 0x042B,
        ERRID_FAILED_TO_READ_LOCAL_TIME                                = 0x042C,
        ERRID_FAILED_TO_READ_LOCAL_TIME_OFFSET                         = 0x042D,
        ERRID_FAILED_TO_READ_ACCELERATED_SELF_TEST_FLAG                = 0x042E,
        ERRID_FAILED_SP_UPGRADE                                        = 0x042F,
        ERRID_SP_SW_VERSION_MISMATCH                                   = 0x0430,
        ERRID_FAILED_READ_RAW_PWR_ADC                                  = 0x0431,
        ERRID_FAILED_READ_RAW_MISC_PWR_ADC                             = 0x0432,
        ERRID_FAILED_READ_CAP1_CAP2_ZOUT                               = 0x0433,
        /// <summary>
        /// The ECG group uses two different codes: 0x0434 for too many missed packets and 0x0407
        /// for a single missed packet.
        /// </summary>
        ERRID_TOO_MANY_MISSED_ECG_PACKETS                              = 0x0434,
        ERRID_FAILED_READ_RESET_REASON                                 = 0x0435,
        ERRID_TRANSFER_FAILED_STM_DBUG_PAYLOAD                         = 0x0436,
        ERRID_FAILED_READ_STM32_NEXT_ERR                               = 0x0437,
        ERRID_FAILED_CLEAR_STM32_ERR                                   = 0x0438,
        ERRID_STM32_TOO_MANY_ERRORS                                    = 0x0439,
        /// <summary>
        /// The numbered comms-failure members do not follow their suffixes: _1 is 0x043A, _HALT is
        /// 0x043B, and _2 through _4 are 0x043C through 0x043E. The suffix therefore does not give
        /// an offset from 0x043A.
        /// </summary>
        ERRID_STM_COMMS_FAILURE_1                                      = 0x043A,
        ERRID_STM_COMMS_FAILURE_HALT                                   = 0x043B,
        ERRID_STM_COMMS_FAILURE_2                                      = 0x043C,
        ERRID_STM_COMMS_FAILURE_3                                      = 0x043D,
        /// <summary>
        /// 0x043E is the highest 0x04xx value. No member has a value from 0x043F to 0x06FF.
        /// </summary>
        ERRID_STM_COMMS_FAILURE_4                                      = 0x043E,

        /// <summary>
        /// The rescue data and annotation members form a gapless run from 0x0700 to 0x0705.
        /// </summary>
        ERRID_RESCUEDATAMGR_FLASH_ERASE_FAILED  		      = 0x0700,
        ERRID_RESCUEDATAMGR_FLASH_WRITE_FAILED  		      = 0x0701,
        ERRID_RESCUEDATAMGR_START_RECORDING_FAILED 		      = 0x0702,
        ERRID_RESCUEANNOTMGR_FAILED_WRITING_SUBANNOT		  = 0x0703,
        ERRID_RESCUEANNOTMGR_FAILED_WRITING_ANNOTATION		  = 0x0704,
        ERRID_RESCUEDATAMGR_FLASH_READ_FAILED          		  = 0x0705,

        /// <summary>
        /// The pads group runs without gaps from 0x0800 to 0x082D. It splits into these runs:
        /// transfer failures at 0x0800–0x080B, the out-of-sync member at 0x080C, unexpected-results
        /// members at 0x080D–0x0814, and TWD-connect-low members at 0x0815–0x081B. Send failures,
        /// CRC and version members, and the remaining pads conditions follow after that.
        /// </summary>
        ERRID_TRANSFER_FAILED_PADS_POWER_ON                                        = 0x0800,
        ERRID_TRANSFER_FAILED_PADS_POWER_OFF                                       = 0x0801,
        ERRID_TRANSFER_FAILED_WRITE_PADS_TEST_AREA                                 = 0x0802,
        ERRID_TRANSFER_FAILED_READ_PADS_TEST_AREA                                  = 0x0803,
        ERRID_TRANSFER_FAILED_READ_PADS_CRYPTO_ACCESS_RESULTS                      = 0x0804,
        ERRID_TRANSFER_FAILED_PADS_CRYPTO_CONFIG_INFO_INIT                         = 0x0805,
        ERRID_TRANSFER_FAILED_WRITE_PADS_CAD_MFG_INFO                              = 0x0806,
        ERRID_TRANSFER_FAILED_READ_PADS_CAD_MFG_INFO                               = 0x0807,
        ERRID_TRANSFER_FAILED_WRITE_PADS_AED_INFO                                  = 0x0808,
        ERRID_TRANSFER_FAILED_READ_PADS_AED_INFO                                   = 0x0809,
        ERRID_TRANSFER_FAILED_WRITE_PADS_USAGE_INFO                                = 0x080A,
        ERRID_TRANSFER_FAILED_READ_PADS_USAGE_INFO                                 = 0x080B,
        ERRID_PADS_CRYPTO_ACCESS_NUMBER_OUT_OF_SYNC                                = 0x080C,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_PADS_POWER_ON                       = 0x080D,
        ERRID_UNEXPECTED_RESULTS_DURING_PADS_POWER_OFF                             = 0x080E,
		ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_PADS_TEST_AREA_WRITE                = 0x080F,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_PADS_TEST_AREA_READ                 = 0x0810,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_PADS_CRYPTO_CONFIG_INFO_INIT        = 0x0811,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_PADS_CAD_MFG_INFO_WRITE             = 0x0812,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_PADS_AED_INFO_WRITE                 = 0x0813,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_PADS_USAGE_INFO_WRITE               = 0x0814,
        /// <summary>
        /// The seven members from 0x0815 to 0x081B cover power-on, crypto config init, test area
        /// write and read, and the CAD_MFG, AED and usage info writes. Power-off and the info reads
        /// have no TWD-connect-low member.
        /// </summary>
        ERRID_ATTEMPTED_PADS_PWR_ON_WHEN_TWD_CONNECT_IS_LOW                        = 0x0815,
        ERRID_ATTEMPTED_PADS_CRYPTO_CONFIG_INFO_INIT_WHEN_TWD_CONNECT_IS_LOW       = 0x0816,
        ERRID_ATTEMPTED_PADS_TEST_AREA_WRITE_WHEN_TWD_CONNECT_IS_LOW               = 0x0817,
        ERRID_ATTEMPTED_PADS_TEST_AREA_READ_WHEN_TWD_CONNECT_IS_LOW                = 0x0818,
        ERRID_ATTEMPTED_PADS_CAD_MFG_INFO_WRITE_WHEN_TWD_CONNECT_IS_LOW            = 0x0819,
        ERRID_ATTEMPTED_PADS_AED_INFO_WRITE_WHEN_TWD_CONNECT_IS_LOW                = 0x081A,
        ERRID_ATTEMPTED_PADS_USAGE_INFO_WRITE_WHEN_TWD_CONNECT_IS_LOW              = 0x081B,
        ERRID_FAILED_TO_SEND_POWER_ON_CMD_TO_SP_PADS_MANAGER                       = 0x081C,
        ERRID_FAILED_TO_SEND_POWER_OFF_CMD_TO_SP_PADS_MANAGER                      = 0x081D,
        /// <summary>
        /// The CRC members at 0x081E–0x0820 and the version members at 0x0821–0x0823 list CAD_MFG,
        /// AED and USAGE in the same order. Each version member is therefore its CRC member plus 3;
        /// for AED info, 0x081F + 3 = 0x0822.
        /// </summary>
        ERRID_BAD_PADS_CAD_MFG_INFO_CRC                                            = 0x081E,
        ERRID_BAD_PADS_AED_INFO_CRC                                                = 0x081F,
        ERRID_BAD_PADS_USAGE_INFO_CRC                                              = 0x0820,
        ERRID_UNSUPPORTED_PADS_CAD_MFG_INFO_VERSION                                = 0x0821,
        ERRID_UNSUPPORTED_PADS_AED_INFO_VERSION                                    = 0x0822,
        ERRID_UNSUPPORTED_PADS_USAGE_INFO_VERSION                                  = 0x0823,
        ERRID_USED_PADS_DETECTED                                                   = 0x0824,
        ERRID_PADS_WARRANTY_EXPIRED                                                = 0x0825,
        ERRID_FAILED_TO_RECORD_SHOCK_DELIVERY                                      = 0x0826,
        ERRID_BAD_AVERAGE_IMPEDANCE                                                = 0x0827,
        ERRID_FAILED_TO_READ_PADS_IMPEDANCE                                        = 0x0828,
        ERRID_CAD_ENABLE_ACK_TIMEOUT                                               = 0x0829,
        ERRID_CAD_DISABLE_ACK_TIMEOUT                                              = 0x082A,
        ERRID_FAILED_TO_RECORD_PADS_USAGE                                          = 0x082B,
        ERRID_FAILED_CAD_COMM                                                      = 0x082C,
        /// <summary>
        /// ERRID_LAST_PADS_ERR, at 0x082D, is the highest 0x08xx member, one above
        /// ERRID_FAILED_CAD_COMM at 0x082C. A new pads member given 0x082D would share that value
        /// with this name without any compiler error.
        /// </summary>
        ERRID_LAST_PADS_ERR                                                        = 0x082D,

        /// <summary>
        /// The battery group runs without gaps from 0x900 to 0x932, and marker names sit at both
        /// ends. A range test written as 0x900..0x932 therefore includes ERRID_BATTERY_FIRST_ERROR
        /// and ERRID_BATTERY_LAST_ERROR themselves.
        /// </summary>
        ERRID_BATTERY_FIRST_ERROR                                       = 0x900,
        ERRID_0x901                                                     = 0x901,
        ERRID_0x902                                                     = 0x902,
        ERRID_0x903                                                     = 0x903,
        ERRID_0x904                                                     = 0x904,
        ERRID_0x905                                                     = 0x905,
        ERRID_TRANSFER_FAILED_READ_BATTERY_CRYPTO_INFO                  = 0x906,
        ERRID_FAILED_TO_READ_BATTERY_VOLTAGE                            = 0x907,
        ERRID_FAILED_TO_READ_BATTERY_SP_INCREMENTAL_RUNTIME             = 0x908,
        ERRID_0x909                                                     = 0x909,
        ERRID_MISMATCH_IN_CURRENT_TIME_AND_TIME_OF_INCREMENTAL_ENERGY_USAGE_RECORDING   = 0x090A,
        ERRID_0x90B                                                     = 0x90B,
        ERRID_INVALID_GAS_GAUGING_PARAMETER                             = 0x90C,
        ERRID_0x90D                                                     = 0x90D,
        ERRID_0x90E                                                     = 0x90E,
        ERRID_0x90F                                                     = 0x90F,
        ERRID_FAILED_COMPLETE_INIT_OF_BATTERY_MANAGER                   = 0x910,
        ERRID_0x911                                                     = 0x911,
        ERRID_FAILED_TO_UPDATE_BATTERY_INFO                             = 0x912,
        ERRID_0x913                                                     = 0x913,
        /// <summary>
        /// This warning-level member at 0x914 stands apart from the three specific battery warning
        /// members at 0x927–0x929.
        /// </summary>
        ERRID_INVALID_BATTERY_WARNING_LEVEL                             = 0x914,
        ERRID_TRANSFER_FAILED_BATTERY_CRYPTO_CONFIG_INFO_INIT           = 0x915,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_BATTERY_CRYPTO_CONFIG_INFO_INIT	= 0x916,
        ERRID_BATTERY_INVALID_DATES_READ_FROM_BAT_MEMEORY               = 0x917,
        ERRID_TRANSFER_FAILED_WRITE_BATTERY_TEST_AREA                   = 0x918,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_BATTERY_TEST_AREA_WRITE  = 0x919,
        ERRID_TRANSFER_FAILED_READ_BATTERY_TEST_AREA                    = 0x91A,
        ERRID_UNEXPECTED_CRYPTO_RESULTS_DURING_BATTERY_TEST_AREA_READ   = 0x91B,
        ERRID_0x91C                                                     = 0x91C,
        ERRID_0x91D                                                     = 0x91D,
        ERRID_0x91E                                                     = 0x91E,
        ERRID_0x91F                                                     = 0x91F,
        ERRID_0x920                                                     = 0x920,
        ERRID_0x921                                                     = 0x921,
        ERRID_BAD_BATTERY_INFO_CRC                                      = 0x922,
        ERRID_0x923                                                     = 0x923,
        ERRID_0x924                                                     = 0x924,
        ERRID_0x925                                                     = 0x925,
        ERRID_FAILED_TO_READ_ST_RESET_REASON                            = 0x926,
        /// <summary>
        /// The shutdown, low and replace battery warnings are contiguous at 0x927, 0x928 and 0x929,
        /// so the range 0x927..0x929 selects only these three.
        /// </summary>
        ERRID_BATTERY_WARNING_SHUTDOWN                                  = 0x927,
        ERRID_BATTERY_WARNING_LOW                                       = 0x928,
        ERRID_BATTERY_WARNING_REPLACE                                   = 0x929,
        ERRID_BATTERY_CRYPTO_ACCESS_NUMBER_OUT_OF_SYNC                  = 0x92A,
        ERRID_0x92B                                                     = 0x92B,
        ERRID_0x92C                                                     = 0x92C,
        ERRID_0x92D                                                     = 0x92D,
        ERRID_0x92E                                                     = 0x92E,
        ERRID_FAILED_TO_READ_BATTERY_TEMPERATURE                        = 0x92F,
        ERRID_FAILED_TO_READ_BATTERY                                    = 0x930,
        ERRID_INTERMITTENT_BATTERY_ACCESS_FAILURE                       = 0x931,		
        /// <summary>
        /// 0x932 is one above the highest specific battery member,
        /// ERRID_INTERMITTENT_BATTERY_ACCESS_FAILURE at 0x931.
        /// </summary>
        ERRID_BATTERY_LAST_ERROR                                        = 0x932,

        /// <summary>
        /// The error-manager members form a gapless run from 0xA00 to 0xA06.
        /// </summary>
        ERRID_ERRMGR_LOST_ERROR_LIST						            = 0xA00,
        ERRID_ERRMGR_SWRESET_TEST				                        = 0xA01,
        ERRID_ERRMGR_POSS_RETURN_TEST			                        = 0xA02,
        ERRID_ERRMGR_NO_RETURN_TEST				                        = 0xA03,
        ERRID_ERRMGR_NON_RECOVERABLE			                        = 0xA04,
        ERRID_ERRMGR_LOG_ERROR_TEST				                        = 0xA05,
        ERRID_ERRMGR_FAILED_SYSLOG				                        = 0xA06,

        /// <summary>
        /// The upgrade members run without gaps from 0xB00 to 0xB0F and continue through 0xB11
        /// below.
        /// </summary>
        ERRID_UPGRADE_IN_PROGRESS    		                            = 0xB00,
        ERRID_UPGRADE_FAILED         		                            = 0xB01,
        ERRID_0xB02                                                     = 0xB02,
        ERRID_FILE_SYSTEM                                               = 0xB03,
        ERRID_USB_HOST_STACK                                            = 0xB04,
        ERRID_USB_DEVICE_STACK                                          = 0xB05,
        ERRID_STM_BOOTLOADER_UPGRADE_REQUIRED                           = 0xB06,
        ERRID_STM_BOOTLOADER_UPGRADE_FAILED                             = 0xB07,
        ERRID_USBA_DOWNLOAD_ERROR                                       = 0xB08,
        ERRID_CONFIG_ERROR                                              = 0xB09,
        ERRID_CONFIG_UPG_INPROGRESS                                     = 0xB0A,
        ERRID_BOOTLOADER_UPGRADE                                        = 0xB0B,
        ERRID_UPGRADE_FINISHED_RECENTLY                                 = 0xB0C,
        ERRID_CONFIG_UPDATE_REQUIRED                                    = 0xB0D,
        ERRID_CONFIG_UPDATE_VERIFICATION_FAILED                         = 0xB0E,
        ERRID_BAD_UPGRADE_STATE_CRC                                     = 0xB0F,

        /// <summary>
        /// The value continues at 0xB10, directly after 0xB0F, so the blank line above does not
        /// start a new numeric block.
        /// </summary>
        ERRID_EMPTY_MANIFEST_INI                                        = 0xB10,
        ERRID_MANIFEST_JMP_SECTION_NOT_FOUND                            = 0xB11,

        /// <summary>
        /// The parameter members run without gaps from 0xC00 to 0xC0C.
        /// </summary>
        ERRID_INVALID_PARAM_1    		                        = 0xC00,
        ERRID_PARAM_UPGRADE_CONSTRAINT_FAILURE		            = 0xC01,
        ERRID_PARAM_UPGRADE_INVALID_KEY				            = 0xC02,
        ERRID_PARAM_UPGRADE_INVALID_VALUE			            = 0xC03,
        ERRID_PARAM_UPGRADE_SAVE_FAILED				            = 0xC04,
        ERRID_PARAM_UPGRADE_GET_SINGLE_PARAM_FAILED	            = 0xC05,
        ERRID_PARAM_UPGRADE_SET_SINGLE_PARAM_FAILED	            = 0xC06,
        ERRID_PARAM_UPGRADE_GET_PARAM_VAL_IN_STRING_FAILED      = 0xC07,
        ERRID_PARAM_UPGRADE_SET_PARAM_AT_INDEX_FAILED           = 0xC08,
        ERRID_PARAM_UPGRADE_ATTEMPT_TO_SET_IMMUTABLE            = 0xC09,
        ERRID_GETPARAM_FAILED		    			            = 0xC0A,
        /// <summary>
        /// ERRID_INVALID_PARAM_2 is 0xC0B, eleven above ERRID_INVALID_PARAM_1 at 0xC00. The suffix
        /// is part of the name, not an offset.
        /// </summary>
        ERRID_INVALID_PARAM_2    		                        = 0xC0B,
        ERRID_COMPRESSION_PROMPT_TOO_LONG                       = 0xC0C,

        /// <summary>
        /// The HV group runs without gaps from 0xD00 to 0xD29. Most shutdown-timeout members sit
        /// together at 0xD04–0xD0A, but ERRID_BATTERY_MNGR_SHUTDOWN_TIMEOUT is at 0xD24, so a range
        /// test of 0xD04..0xD0A does not catch it.
        /// </summary>
        ERRID_HV_FAILED_1ST_400V_CHARGE                                 = 0xD00,
        ERRID_HV_FAILED_2ND_400V_CHARGE                                 = 0xD01,
        ERRID_HV_FAILED_1ST_TARGET_CHARGE                               = 0xD02,
        ERRID_HV_FAILED_2ND_TARGET_CHARGE                               = 0xD03,
        ERRID_SP_MANAGER_SHUTDOWN_TIMEOUT                               = 0xD04,
        ERRID_SE_SHUTDOWN_TIMEOUT                                       = 0xD05,
        ERRID_BATTERY_COMS_SHUTDOWN_TIMEOUT                             = 0xD06,
        ERRID_PADSMNGR_SHUTDOWN_TIMEOUT                                 = 0xD07,
        ERRID_CAD_SHUTDOWN_TIMEOUT                                      = 0xD08,
        ERRID_ECG_SHUTDOWN_TIMEOUT                                      = 0xD09,
        ERRID_CACHEDSPDATA_SHUTDOWN_TIMEOUT                             = 0xD0A,
        ERRID_BAD_SYSTEM_STATE_CRC                                      = 0xD0B,
        ERRID_HV_PH1_TRUNC_FAILED                                       = 0xD0C,
        ERRID_HV_PH1_DELIVERY_FAILED                                    = 0xD0D,
        ERRID_HV_PH2_TRUNC_FAILED                                       = 0xD0E,
        ERRID_HV_PH2_DELIVERY_FAILED                                    = 0xD0F,
        ERRID_HV_TST_SKIPPED_DUE_TO_INVALID_DATA                        = 0xD10,
        /// <summary>
        /// The HV_LIM members at 0xD11–0xD13 mirror the charge-failure names at 0xD02–0xD03, but
        /// the two sets have separate values.
        /// </summary>
        ERRID_HV_LIM_ACTIVE                                             = 0xD11,
        ERRID_HV_LIM_FAILED_1ST_TARGET_CHARGE                           = 0xD12,
        ERRID_HV_LIM_FAILED_2ND_TARGET_CHARGE                           = 0xD13,
        ERRID_HVLIM_REF_WITH_HV_LIM_TST_DISABLED                        = 0xD14,
        ERRID_HVLIM_REF_WITH_HV_LIM_TST_ENABLED                         = 0xD15,
        ERRID_HVLIM_TEST_FAILED                                         = 0xD16,
        ERRID_SAFETY_RELAY_STUCK_CLOSED                                 = 0xD17,
        ERRID_HV_IDLE_TEST_FAILURE                                      = 0xD18,
        ERRID_SHORTED_HV_SCR                                            = 0xD19,
        ERRID_HV_DUMP_FAILED                                            = 0xD1A,
        /// <summary>
        /// ERRID_CHARGE_HOLD_TEST_1 is 0xD1B, while _2 through _4 are 0xD25 through 0xD27. A suffix
        /// n therefore does not map to 0xD1B + n - 1.
        /// </summary>
        ERRID_CHARGE_HOLD_TEST_1                                        = 0xD1B,
        ERRID_BAD_SHOCK_WVFRM_DATA                                      = 0xD1C,
        ERRID_ENERGY_RATE_PWM                                           = 0xD1D,
        ERRID_SHOCK_ABORTED_BAD_IMPEDANCE                               = 0xD1E,
        ERRID_SHOCK_ABORTED_BAD_IMPEDANCE_FATAL                         = 0xD1F,
        ERRID_QUEUED_CALL_TIMEOUT                                       = 0xD20,
        ERRID_HV_CAPS_DIFFER_AFTER_CHARGE                               = 0xD21,
        ERRID_HIGH_CAP_VOLTAGE_VARIANCE                                 = 0xD22,
        ERRID_MIN_CHARGE_TIME_ERROR                                     = 0xD23,
        ERRID_BATTERY_MNGR_SHUTDOWN_TIMEOUT                             = 0xD24,
        ERRID_CHARGE_HOLD_TEST_2                                        = 0xD25,
        ERRID_CHARGE_HOLD_TEST_3                                        = 0xD26,
        ERRID_CHARGE_HOLD_TEST_4                                        = 0xD27,
        ERRID_RECOVERED_STATE_INVALID                                   = 0xD28,
        ERRID_SHOCK_TIMED_OUT                                           = 0xD29,

        /// <summary>
        /// The STM32 block spans from 0xE00 to the 0xFFF marker. It starts with two names for
        /// 0xE00.
        /// </summary>
        ERRID_STM32_FIRST_ERR                                           = 0xE00,
        /// <summary>
        /// This member shares 0xE00 with ERRID_STM32_FIRST_ERR. A switch with case labels for both
        /// names does not compile, because the two labels have the same value.
        /// </summary>
        ERRID_STM_NO_ERR                                                = 0xE00,
        ERRID_STM_ERROR_SET_BY_ATMEL                                    = 0xE01,
        ERRID_STM_BKP_DOMAIN_DEFAULT_INITED                             = 0xE02,
        ERRID_STM_SYSTEM_FAULT_EXCEPTION                                = 0xE03,
        ERRID_STM_ADC_V_DRAIN_TIMEOUT_DURING_SHUTDOWN                   = 0xE04,
        ERRID_STM_ATMEL_NEVER_TALKED                                    = 0xE05,
        ERRID_STM_ATMEL_STOPPED_TALKING                                 = 0xE06,
        ERRID_STM_SELFTEST_WAKEUP_FAILURE                               = 0xE07,
        ERRID_ST_TEST                                                   = 0xE08,
        ERRID_STM_CORRUPT_PERSISTANT_ERR                                = 0xE09,
        ERRID_STM_ERRMNGR_CMD_IGNORED                                   = 0xE0A,
        ERRID_STM_RELAY_CLOSE_DENIED                                    = 0xE0B,
        ERRID_STM_RTC_UPDATE_COUNTER_TOO_MANY_FAILURES                  = 0xE0C,
        ERRID_STM_UNSTABLE_LID_ON_STARTUP                               = 0xE0D,
        ERRID_STM_PWR_RISE_TIMEOUT_ON_STARTUP                           = 0xE0E,
        ERRID_STM_SPI_NSS_RISE_TIMEOUT                                  = 0xE0F,
        ERRID_STM_HSE_CONFIG_FAILURE                                    = 0xE10,
        ERRID_STM_HSI_FALLBACK_FAILURE                                  = 0xE11,
        ERRID_STM_HSE_LOST_BEFORE_SHUTDOWN                              = 0xE12,
        ERRID_STM_NRST_WITHOUT_PORST                                    = 0xE13,
        ERRID_STM_VOLTAGES_HIGH_BEFORE_BOARD_POWER_ON                   = 0xE14,
        ERRID_STM_VOLTAGE_ABOVE_THRESHOLD_WITH_NOBATT                   = 0xE15,
        ERRID_STM_WRITE_INTERRUPTED_TO_ERRDATA                          = 0xE16,
        ERRID_STM_CMDPROCESSOR_MSG_Q_OVERRUN                            = 0xE17,
        ERRID_STM_WATCHDOG_TEST_IN_PROGRESS                             = 0xE18,
        ERRID_STM_WATCHDOG_TEST_PASSED                                  = 0xE19,
        ERRID_STM_WATCHDOG_TEST_ABORTED                                 = 0xE1A,
        ERRID_STM_WATCHDOG_TEST_FAILED                                  = 0xE1B,
        ERRID_STM_BKP_FIELD_CORRUPT                                     = 0xE1C,
        ERRID_STM_SETRTC_COUNTER_FAILED                                 = 0xE1D,
        ERRID_STM_RTC_LOCAL_COUNTER_INIT_FAILED                         = 0xE1E,
        ERRID_STM_RTC_TIMED_WAIT_FOR_WRITE_FAIL                         = 0xE1F,
        ERRID_STM_RTC_TIMED_WAIT_FOR_APB_SYNC_FAIL                      = 0xE20,
        ERRID_STM_RTC_TIMED_WAIT_LSE_FAIL                               = 0xE21,
        ERRID_STM_SELFTEST_ALARM_TOO_FAR                                = 0xE22,
        ERRID_STM_ABSURD_ADC_READS_ON_STARTUP                           = 0xE23,
        ERRID_STM_ADC_V_POWERUP_TIMEOUT_DURING_SHUTDOWN                 = 0xE24,
        ERRID_STM_HSE_NEVER_CONFIGURED                                  = 0xE25,
        ERRID_STM_SELFDUMP_SELFTEST                                     = 0xE26,
        /// <summary>
        /// ERRID_FIRST_MAIN_ONLY_ERROR and ERRID_STM_MAIN_ERRTYPE_LOG share 0xE27, so the main-only
        /// range opens on a value that also has a specific name.
        /// </summary>
        ERRID_FIRST_MAIN_ONLY_ERROR                                     = 0xE27,
        /// <summary>
        /// The ERRTYPE members run from 0xE27 to 0xE2E without interruption. Comparing them with
        /// &lt; or &gt; compares only these numbers.
        /// </summary>
        ERRID_STM_MAIN_ERRTYPE_LOG                                      = 0xE27,
        ERRID_STM_MAIN_ERRTYPE_USER_CORRECTABLE_PERIODIC                = 0xE28,
        ERRID_STM_MAIN_ERRTYPE_USER_CORRECTABLE                         = 0xE29,
        ERRID_STM_MAIN_ERRTYPE_POSSIBLE_RETURN                          = 0xE2A,
        ERRID_STM_MAIN_ERRTYPE_MINOR                                    = 0xE2B,
        ERRID_STM_MAIN_ERRTYPE_RESET_RETRY                              = 0xE2C,
        ERRID_STM_MAIN_ERRTYPE_NO_RETURN                                = 0xE2D,
        ERRID_STM_MAIN_ERRTYPE_MAJOR                                    = 0xE2E,
        ERRID_STM_MAIN_FLASH_CHIP_WRITE_FAILURE                         = 0xE2F,
        /// <summary>
        /// The promoted ERRTYPE member is 0xE30, after the flash write member at 0xE2F. The ERRTYPE
        /// names therefore do not form one unbroken run.
        /// </summary>
        ERRID_STM_MAIN_ERRTYPE_PROMOTED_USER_CORRECTABLE                = 0xE30,
        ERRID_STM_MAIN_FLASH_CHIP_ERASE_FAILURE                         = 0xE31,
        ERRID_STM_MAIN_FLASH_CHIP_ERASE_WARNING_FAILURE                 = 0xE32,
        /// <summary>
        /// ERRID_LAST_MAIN_ONLY_ERROR is 0xE37, but the highest specific member below it is 0xE32.
        /// A range check from 0xE27 to 0xE37 therefore accepts 0xE33–0xE36, which have no name:
        /// Enum.IsDefined returns false for them, and ToString prints the number.
        /// </summary>
        ERRID_LAST_MAIN_ONLY_ERROR                                      = 0xE37,

        /// <summary>
        /// 0xE38 lies above the main-only range. Its similarly named member in the 0x01xx group,
        /// ERRID_MAIN_INTERNAL_WD_RESET, has the separate value 0x014C.
        /// </summary>
        ERRID_STM_INTERNAL_WD_RESET                                     = 0xE38,

        /// <summary>
        /// 0xE39 sits one above ERRID_STM_INTERNAL_WD_RESET at 0xE38. From 0xE3A to 0xFFE, no
        /// member has a value.
        /// </summary>
        ERRID_STM_LAST_VALID_ERR_CODE                                   = 0xE39,

        /// <summary>
        /// This member shares 0xFFF with ERRID_STM32_LAST_ERR below, so either name may appear when
        /// 0xFFF is printed.
        /// </summary>
        ERRID_STM_LAST_PERSISTANT_ERR_CODE                              = 0xFFF,
        /// <summary>
        /// Together with ERRID_STM32_FIRST_ERR at 0xE00, this name bounds the STM32 block at
        /// 0xE00..0xFFF.
        /// </summary>
        ERRID_STM32_LAST_ERR                                            = 0xFFF,

        /// <summary>
        /// The SPEEX range spans 0x1000 to 0x10FF, which is 256 values, but only its two ends have
        /// names. Any value in between casts to this type and prints as a number.
        /// </summary>
        ERRID_SPEEX                                                        = 0x1000,
        /// <summary>
        /// 0x10FF is the highest value of the SPEEX range. The next member, at 0x1100, follows
        /// directly after it.
        /// </summary>
        ERRID_SPEEX_LAST_ERR                                               = 0x10FF,

        //this is the highest error group, it is for CLEAR ALL items only
        ERRID_SPECIAL_VALUE_CLEAR_ALL_ERRORS                               = 0x1100,

        /// <summary>
        /// 0xFFFF is the highest value and is not the default of this type, because
        /// default(ERROR_ID_ENUM) is 0. Every member fits in 16 bits, so a cast to ushort keeps
        /// 0xFFFF as 65535, while a cast to short turns it into -1.
        /// </summary>
        ERRID_NONE                                                         = 0xFFFF
    } ;
}
