/*
 * Defines the payload records carried by event log entries, each built on EventLogData, whose
 * Parse and IsValid members the nested types reuse. Most classes only declare fields. Three of the
 * four ParseMore overrides build nested records from a field already read, hand them the same
 * BinaryReader and pass their validity up; the fourth keeps whatever bytes remain. Battery info is
 * chosen by header revision and then exposed through revision-neutral properties that read either
 * layout and turn day counts into dates from Globals.EPOCH. Byte flags are exposed as bool
 * properties that treat any nonzero value as true.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Ionic.Zip;

namespace AEDManager
{
    /// <summary>
    /// Error record whose trailing payload is parsed into a nested object only when payloadType is
    /// the debug type.
    /// </summary>
    public class ERROR_LOGGED_HWSW_ISSUE_DATA : EventLogData
    {
        public ERROR_ID_ENUM errorId;
        public ERROR_TYPE errType;
        public int sizeOfErrorPayload;
        public ERROR_LOG_MODE logMode;
        public ERROR_PAYLOAD_TYPE payloadType;

        public EventLogData Data { get; set; }

        /// <summary>
        /// Relies on payloadType already holding its parsed value when this runs. For
        /// ERR_PLTYPE_DEBUG a debug record is read from the same reader, and its IsValid decides
        /// the result. Any other payload type returns true with Data left null, so callers must
        /// null-check Data before using it.
        /// </summary>
        protected override bool ParseMore(BinaryReader br)
        {
            if (payloadType == ERROR_PAYLOAD_TYPE.ERR_PLTYPE_DEBUG)
            {
                Data = new ERR_PLTYPE_DEBUG_DATA();
                Data.Parse(br);

                return Data.IsValid;
            }

            return true;
        }
    }

    /// <summary>
    /// Debug detail made of the failing expression text, a line number and a source file name, with
    /// the two strings declared at StringLength widths of 30 and 60.
    /// </summary>
    public class ERR_PLTYPE_DEBUG_DATA : EventLogData
    {
        private const int MAX_FAILED_EXPRESSION_SIZE = 30;
        private const int MAX_FILENAME_SIZE = 60;

        [StringLength(MAX_FAILED_EXPRESSION_SIZE)] public string failedExpression;
        public short padding1;
        public UInt32 lineNumber = 0;
        [StringLength(MAX_FILENAME_SIZE)] public string fileName;
    }

    public class BATTERY_LED_STATUS_UPDATE_DATA : EventLogData
    {
        public BATTERY_LED_STATUS battery_status;
    }

    /// <summary>
    /// Battery info header in which memoryID and headerRevision come first; headerRevision then
    /// selects which layout the rest of the entry is read as.
    /// </summary>
    public class BATTERY_INFO_LOG_DATA : EventLogData
    {
        public UInt16 memoryID;
        public UInt16 headerRevision;

        public EventLogData Data { get; set; }

        /// <summary>
        /// Revision 3 reads the flat BATTERY_INFO_LOG_DATA_3 layout, and revision 4 reads the split
        /// usage, manufacturing and AED layout. For example, headerRevision 5 logs the value and
        /// returns false with Data still null. For a known revision, the nested IsValid decides the
        /// result.
        /// </summary>
        protected override bool ParseMore(BinaryReader br)
        {
            switch (headerRevision)
            {
                case 3:
                    Data = new BATTERY_INFO_LOG_DATA_3();
                    Data.Parse(br);
                    break;
                case 4:
                    Data = new BATTERY_INFO_LOG_DATA_4();
                    Data.Parse(br);
                    break;
                default:
                    Logger.Instance.LogString("Unknown header revision for BATTERY_USAGE_INFO_TYPE: " + headerRevision);
                    return false;
            }
            return Data.IsValid;
        }

        /// <summary>
        /// Each accessor below checks Data's runtime type in the same order, revision 3 then
        /// revision 4. Each returns null or 0 when Data is null or of neither type, such as after
        /// an unknown revision.
        /// </summary>
        public string Model 
        { 
            get
            {
                if (Data is BATTERY_INFO_LOG_DATA_3)
                {
                    return ((BATTERY_INFO_LOG_DATA_3)Data).model;
                }
                else if (Data is BATTERY_INFO_LOG_DATA_4)
                {
                    // Revision 4 keeps model in the manufacturing block, where it is declared two
                    // characters wide instead of eight.
                    return ((BATTERY_INFO_LOG_DATA_4)Data).MFGData.model;
                }

                return null;
            }
        }

        public UInt16 NumShocks
        {
            get
            {
                if (Data is BATTERY_INFO_LOG_DATA_3)
                {
                    return ((BATTERY_INFO_LOG_DATA_3)Data).numShocks;
                }
                else if (Data is BATTERY_INFO_LOG_DATA_4)
                {
                    return ((BATTERY_INFO_LOG_DATA_4)Data).UsageData.numShocks;
                }

                return 0;
            }
        }

        /// <summary>
        /// Returned as int so that the revision 3 UInt16 value and the revision 4 Byte value share
        /// one type; a stored 87 reads back as 87 from either layout.
        /// </summary>
        public int PercentCapacityRemainingReported
        {
            get
            {
                if (Data is BATTERY_INFO_LOG_DATA_3)
                {
                    return ((BATTERY_INFO_LOG_DATA_3)Data).percentCapacityRemainingReported;
                }
                else if (Data is BATTERY_INFO_LOG_DATA_4)
                {
                    return ((BATTERY_INFO_LOG_DATA_4)Data).UsageData.percentCapacityRemainingReported;
                }

                return 0;
            }
        }

        /// <summary>
        /// Day counts become dates by adding them to Globals.EPOCH. A stored 10 gives EPOCH plus
        /// ten days, and a stored 0 gives EPOCH itself rather than null, so null only means no
        /// known layout was parsed.
        /// </summary>
        public DateTime? DateOfWarrantyStart
        {
            get
            {
                if (Data is BATTERY_INFO_LOG_DATA_3)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_3)Data).dateOfWarrantyStart);
                }
                else if (Data is BATTERY_INFO_LOG_DATA_4)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_4)Data).UsageData.dateOfWarrantyStart);
                }

                return null;
            }
        }

        public DateTime? DateOfLastBatteryWarning
        {
            get
            {
                if (Data is BATTERY_INFO_LOG_DATA_3)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_3)Data).dateOfLastBatteryWarning);
                }
                else if (Data is BATTERY_INFO_LOG_DATA_4)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_4)Data).UsageData.dateOfLastBatteryWarning);
                }

                return null;
            }
        }

        public DateTime? DateOfBatteryInstallation
        {
            get
            {
                if (Data is BATTERY_INFO_LOG_DATA_3)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_3)Data).dateOfBatteryInstallation);
                }
                else if (Data is BATTERY_INFO_LOG_DATA_4)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_4)Data).UsageData.dateOfBatteryInstallation);
                }

                return null;
            }
        }

        /// <summary>
        /// Unlike the other dates, revision 4 takes this one from MFGData rather than UsageData.
        /// </summary>
        public DateTime? DateOfBatteryManufacturing
        {
            get
            {
                if (Data is BATTERY_INFO_LOG_DATA_3)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_3)Data).dateOfBatteryManufacturing);
                }
                else if (Data is BATTERY_INFO_LOG_DATA_4)
                {
                    return Globals.EPOCH.AddDays(((BATTERY_INFO_LOG_DATA_4)Data).MFGData.dateOfBatteryManufacturing);
                }

                return null;
            }
        }
    }

    /// <summary>
    /// Revision 3 layout held as one flat record of four blocks. Each block ends in its own crc,
    /// and each block after the first opens with its own memoryID and headerRevision pair.
    /// </summary>
    public class BATTERY_INFO_LOG_DATA_3 : EventLogData
    {
        public UInt32 capacityUsedByChargingForShocks;
        public UInt32 capacityUsedBySpOnly;
        public UInt32 capacityUsedByRescueExcludingShocks;
        public UInt32 capacityUsedBySelfTest;
        public UInt32 percentCapacityUsedByWarranty;    // four bytes on AED side, but percentages only go up to 100

        public UInt16 percentCapacityRemainingByGasGauging;
        public UInt16 percentCapacityRemainingReported;

        public UInt16 dateOfWarrantyStart;    // days since epoch

        public UInt32 timeSecSinceEpoch;

        public UInt16 dateOfLastBatteryWarning;   // days since epoch 0 - we know epoch is before battery was warrantied
        public UInt32 milliVoltageReadAtWarning;       // milliVolts

        public UInt32 timeSP;
        public UInt32 timeRescue;
        public UInt32 timeSelfTest;

        public UInt16 numShocks;

        public UInt16 dateOfBatteryInstallation;    // this is filled out when transitioning from warrantying to usage, days since epoch

        public BATTERY_WARNING_STATE_TYPE batteryWarningState;

        public UInt16 crc;
        
        // if changing below this point, make sure it's intentional
        // as this changes the CRC of the structure
        public UInt16 memoryID2;
        public UInt16 headerRevision2;

        public UInt32 capacityWhenChargingForShocks;
        public UInt32 capacityWhenSpOnly;
        public UInt32 capacityWhenRescueModeWithoutShocks;
        public UInt32 capacityWhenSelfTestOnly;

        public UInt16 daysWarrantySpecified;      // number of days battery is warrantied for (starting at day 0)

        public Int16 performanceTemperatureKnee;       // deg C
        public Int16 performanceTemperatureHeel;        // deg C

        public UInt16 shutdownVoltageKnee;      // milliVolts
        public UInt16 shutdownVoltageHeel;      // milliVolts

        public UInt16 warnOperatingVoltageKnee;       // milliVolts
        public UInt16 warnOperatingVoltageHeel;       // milliVolts
        
        public UInt16 warnChargingVoltageKnee;        // milliVolts
        public UInt16 warnChargingVoltageHeel;        // milliVolts

        public UInt16 crc2;

        // if changing below this point, make sure it's intentional
        // as this changes the CRC of the structure
        public UInt16 memoryID3;
        public UInt16 headerRevision3;

        [StringLength(8)]
        public string model;

        [StringLength(8)]
        public string manufacturingLotNo;

        [StringLength(8)]
        public string serialNumber;
        
        public UInt16 dateOfBatteryManufacturing; // days since epoch 0

        public UInt16 crc3;

        // if changing below this point, make sure it's intentional
        // as this changes the CRC of the structure
        public UInt16 memoryID4;
        public UInt16 headerRevision4;

        [StringLength(8)]
        public string lastAedHostModel;

        [StringLength(8)]
        public string lastAedHostSerialNumber;

        public Byte lastAedHostSoftwareRevMajor;
        public Byte lastAedHostSoftwareRevMinor;

        public Byte spVersionMajor;
        public Byte spVersionMinor;
        public Byte hammerVersionMajor;
        public Byte hammerVersionMinor;

        public UInt16 crc4;
    }

    /// <summary>
    /// Revision 4 layout, read as three separately parsed sub-records instead of one flat block.
    /// </summary>
    public class BATTERY_INFO_LOG_DATA_4 : EventLogData
    {
        public BATTERY_USAGE_INFO_DATA UsageData { get; set; }
        public BATTERY_MFG_INFO_DATA MFGData { get; set; }
        public BATTERY_AED_INFO_DATA AEDData { get; set; }

        /// <summary>
        /// The sub-records are parsed in sequence from the same reader, so the call order of usage,
        /// manufacturing and AED must stay as it is, or each would read another block's bytes. All
        /// three are parsed before any validity check, and the result is true only when every one
        /// of them is valid.
        /// </summary>
        protected override bool ParseMore(BinaryReader br)
        {
            UsageData = new BATTERY_USAGE_INFO_DATA();
            UsageData.Parse(br);

            MFGData = new BATTERY_MFG_INFO_DATA();
            MFGData.Parse(br);

            AEDData = new BATTERY_AED_INFO_DATA();
            AEDData.Parse(br);

            return UsageData.IsValid && AEDData.IsValid && MFGData.IsValid;
        }
    }

    /// <summary>
    /// Usage block matching the first block of revision 3, but with a leading backupSequenceNumber
    /// and one-byte percentage fields.
    /// </summary>
    public class BATTERY_USAGE_INFO_DATA : EventLogData
    {
        public UInt32 backupSequenceNumber;
        public UInt32 capacityUsedByChargingForShocks;
        public UInt32 capacityUsedBySpOnly;
        public UInt32 capacityUsedByRescueExcludingShocks;
        public UInt32 capacityUsedBySelfTest;
        public UInt32 percentCapacityUsedByWarranty;    // four bytes on AED side, but percentages only go up to 100

        /// <summary>
        /// One byte wide here, against UInt16 in the revision 3 layout.
        /// </summary>
        public Byte percentCapacityRemainingByGasGauging;
        public Byte percentCapacityRemainingReported;

        public UInt16 dateOfWarrantyStart;    // days since epoch

        public UInt32 timeSecSinceEpoch;

        public UInt16 dateOfLastBatteryWarning;   // days since epoch 0 - we know epoch is before battery was warrantied
        public UInt32 milliVoltageReadAtWarning;       // milliVolts

        public UInt32 timeSP;
        public UInt32 timeRescue;
        public UInt32 timeSelfTest;

        public UInt16 numShocks;

        public UInt16 dateOfBatteryInstallation;    // this is filled out when transitioning from warrantying to usage, days since epoch

        public BATTERY_WARNING_STATE_TYPE batteryWarningState;

        public UInt16 crc;
    }

    /// <summary>
    /// AED host and firmware block, holding the same fields as the fourth block of revision 3
    /// without the numeric suffixes.
    /// </summary>
    public class BATTERY_AED_INFO_DATA : EventLogData
    {
        public UInt16 memoryID;
        public UInt16 headerRevision;

        [StringLength(8)]
        public string lastAedHostModel;

        [StringLength(8)]
        public string lastAedHostSerialNumber;

        public Byte lastAedHostSoftwareRevMajor;
        public Byte lastAedHostSoftwareRevMinor;

        public Byte spVersionMajor;
        public Byte spVersionMinor;
        public Byte hammerVersionMajor;
        public Byte hammerVersionMinor;

        public UInt16 crc;
    }

    /// <summary>
    /// Manufacturing block holding the contents of revision 3's third and second blocks, with model
    /// narrowed to 2 characters and the lot number to 4.
    /// </summary>
    public class BATTERY_MFG_INFO_DATA : EventLogData
    {
        public UInt16 memoryID;
        public UInt16 headerRevision;

        [StringLength(2)]
        public string model;

        [StringLength(4)]
        public string manufacturingLotNo;

        [StringLength(8)]
        public string serialNumber;
        
        public UInt16 dateOfBatteryManufacturing; // days since epoch 0

        public UInt32 capacityWhenChargingForShocks;
        public UInt32 capacityWhenSpOnly;
        public UInt32 capacityWhenRescueModeWithoutShocks;
        public UInt32 capacityWhenSelfTestOnly;

        public UInt16 daysWarrantySpecified;      // number of days battery is warrantied for (starting at day 0)

        public Int16 performanceTemperatureKnee;       // deg C
        public Int16 performanceTemperatureHeel;        // deg C

        public UInt16 shutdownVoltageKnee;      // milliVolts
        public UInt16 shutdownVoltageHeel;      // milliVolts

        public UInt16 warnOperatingVoltageKnee;       // milliVolts
        public UInt16 warnOperatingVoltageHeel;       // milliVolts
        
        public UInt16 warnChargingVoltageKnee;        // milliVolts
        public UInt16 warnChargingVoltageHeel;        // milliVolts

        public UInt16 crc;
    }

    /// <summary>
    /// Pad manufacturing record whose two dates stay as raw day counts, with no conversion to
    /// DateTime here.
    /// </summary>
    public class PADS_MFG_INFO_DATA : EventLogData
    {
        [StringLength(8)]
        public string Model;

        [StringLength(8)]
        public string MfgLotNum;

        [StringLength(8)]
        public string SerialNum;

        public UInt16 PadsType;            // This is an integer not a bitfield (padType = 1 for adult, 2 for child)

        public UInt16 ElapsedEpochDaysAtMfg;

        public UInt16 ElapsedEpochDaysAtWarrantyExpiry;
    }

    /// <summary>
    /// Pad status snapshot; the underscore-prefixed bytes hold raw flags, and the properties below
    /// expose them as bool.
    /// </summary>
    public class PADS_STATUS_INFO_DATA : EventLogData
    {
        public PADS_STATE_TYPE PadsState;
        public ELECTRODE_STATE_TYPE ElectrodeState;
        public PADS_TYPE PadsType;

        public byte _RescueCommitted;
        public byte _CadConnected;

        public bool RescueCommitted
        {
            // Any nonzero byte counts as true, so 0x02 gives true and only 0x00 gives false; the
            // same rule applies to CadConnected.
            get { return (_RescueCommitted != 0); }
        }

        public bool CadConnected
        {
            get { return (_CadConnected != 0); }
        }
    }

    /// <summary>
    /// Raw LED byte, exposed through LedStatus as true for any nonzero value.
    /// </summary>
    public class SERVICE_REQUIRED_LED_UPDATE_DATA : EventLogData
    {
        public byte led_status;

        public bool LedStatus
        {
            get { return (led_status != 0); }
        }
    }

    /// <summary>
    /// Same byte-to-bool handling as SERVICE_REQUIRED_LED_UPDATE_DATA.
    /// </summary>
    public class NVI_STATUS_UPDATE_DATA : EventLogData
    {
        public byte led_status;

        public bool LedStatus
        {
            get { return (led_status != 0); }
        }
    }

    /// <summary>
    /// Fallback record that keeps the undecoded remainder of an entry as raw bytes.
    /// </summary>
    public class UnknownBinaryData : EventLogData
    {
        public byte[] Contents { get; set; }

        /// <summary>
        /// Reads everything from the current position to the end of the stream; for example, Length
        /// 100 at Position 40 gives 60 bytes. This needs a stream that can report its Length. With
        /// no base stream, Contents stays null, and the result is true either way.
        /// </summary>
        protected override bool ParseMore(BinaryReader br)
        {
            if (br.BaseStream != null)
            {
                int bytes = (int)(br.BaseStream.Length - br.BaseStream.Position);
                Contents = br.ReadBytes(bytes);
            }

            return true;
        }
    }

    public class ERROR_CLEARED_DATA : EventLogData
    {
        public ERROR_ID_ENUM error;
    }

    public class SYSTEM_MP_SECS_AT_AND_AFTER_EPOCH_SYNC_DATA : EventLogData
    {
        public int elapsed_mp_seconds_at_sync_to_epoch;
        public int mp_seconds_after_sync_to_epoch;
    }

    /// <summary>
    /// Same pad fields as PADS_STATUS_INFO_DATA, without the CAD connection flag.
    /// </summary>
    public class PADS_SCRIPT_ENGINE_PAYLOAD_DATA : EventLogData
    {
        public PADS_STATE_TYPE PadsState;
        public ELECTRODE_STATE_TYPE ElectrodeState;
        public PADS_TYPE PadsType;

        public byte _RescueCommitted;

        public bool RescueCommitted
        {
            get { return (_RescueCommitted != 0); }
        }
    }

    public class LID_SCRIPT_ENGINE_STATE_DATA : EventLogData
    {
        public LID_STATE State;
    }

    public class SUBSCRIBER_DATA : EventLogData
    {
        public SUBSCRIBER Subscriber;
    }

    public class SYSTEM_STATE_PAYLOAD_DATA : EventLogData
    {
        public UInt32 testValue;    // a safety so we can count down to 0xFF from 0x100, and everything else would then reset to 0x00 while counting down -> 
                                    // this is the alignment of the variables after this struct we're trying to match
        public byte isInRescueState;
        public byte isInCprState;
        public UInt32 time;         // MP time -> added to match snedpacket_t

        /// <summary>
        /// Both flag properties treat any nonzero byte as true.
        /// </summary>
        public bool IsInRescueState
        {
            get { return (isInRescueState != 0); }
        }

        public bool IsInCprState
        {
            get { return (isInCprState != 0); }
        }
    }

    public class PROMPTS_TEST_LOG_DATA : EventLogData
    {
        public PROMPTS_TYPE prompt;
        public int numTimes;
    }

    /// <summary>
    /// A single string field with no StringLength width, unlike the other string fields in this
    /// file.
    /// </summary>
    public class INTENT_EVENT_DATA : EventLogData
    {
        public string IntentTask;
    }

    public class USB_A_DATA : EventLogData
    {
        public string StringData;
    }
}
