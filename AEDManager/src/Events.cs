/*
 * Holds timestamped device log entries that can round-trip through XML serialization. The
 * XmlInclude attribute on the base type lets a serializer that works with the base type also
 * accept EventLogEvent instances. An EventLogEvent keeps its payload as raw bytes and decodes it
 * only when Data (or IsValid) is first read. The decoder type is chosen from EventID, and the
 * decoded object is cached in a field that is left out of the XML. Equality compares every stored
 * field, including the payload contents.
 */
using System;
using System.Xml.Serialization;

namespace AEDManager
{
    [Serializable]
    [XmlInclude(typeof(EventLogEvent))]
    public class Event : XmlSerializable
    {
        public DateTime TimeStamp { get; set; }

        public Event()
        {

        }
        /// <summary>
        /// Used by EventLogEvent's full constructor to set the timestamp.
        /// </summary>
        public Event(DateTime timeStamp)
        {
            TimeStamp = timeStamp;
        }

       

    }

   
    
    [Serializable]
    public class EventLogEvent : Event
    {
        public int TaskID { get; set; }

        public SYSLOG_EVENT_ENUM EventID { get; set; }

        public EventSource Source { get; set; }

        public UInt32 EntryNum { get; set; }



        /// <summary>
        /// Cache for the decoded payload. It stays null until Data is first read and is not reset
        /// afterwards, so a later change to Payload or EventID does not change what Data returns.
        /// </summary>
        [XmlIgnore]
        private EventLogData _data;

        public byte[] Payload { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is EventLogEvent)
            {
                EventLogEvent other = (EventLogEvent)obj;
                // Payload is compared byte by byte, so two entries read separately from the same
                // log compare equal.
                return other.EventID == EventID && other.Source == Source && other.TaskID == TaskID && other.EntryNum == EntryNum && other.TimeStamp == TimeStamp
                    && Utility.ByteArrayEquals(other.Payload, Payload);
            }
            else
            {
                return false;
            }

        }

        public override int GetHashCode()
        {
            // The hash uses fields compared in Equals, so equal entries hash alike.
            unchecked
            {
                // Source and Payload are left out of the hash. This keeps equal entries hashing
                // alike while avoiding a pass over the payload bytes.
                int hash = EventID.GetHashCode();
                hash = hash * 31 + TaskID;
                hash = hash * 31 + EntryNum.GetHashCode();
                hash = hash * 31 + TimeStamp.GetHashCode();
                return hash;
            }
        }

        [XmlIgnore]
        public EventLogData Data
        {
            get
            {
                if (_data == null)
                {
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Payload))
                    {
                        using (System.IO.BinaryReader reader = new System.IO.BinaryReader(ms))
                        {
                            // The parser is picked by event ID. The two UI button events share the
                            // same decoder, and any ID not listed falls back to UnknownBinaryData.
                            switch (EventID)
                            {
                                case SYSLOG_EVENT_ENUM.ERROR_LOGGED_HWSW_ISSUE: _data = new ERROR_LOGGED_HWSW_ISSUE_DATA(); break;
                                case SYSLOG_EVENT_ENUM.BATTERY_INFO_LOG: _data = new BATTERY_INFO_LOG_DATA(); break;
                                case SYSLOG_EVENT_ENUM.ERROR_CLEARED: _data = new ERROR_CLEARED_DATA(); break;
                                case SYSLOG_EVENT_ENUM.BATTERY_INSTALLATION_EVENT: _data = new BATTERY_MFG_INFO_DATA(); break;
                                case SYSLOG_EVENT_ENUM.BATTERY_LED_STATUS_UPDATE_EVENT: _data = new BATTERY_LED_STATUS_UPDATE_DATA(); break;
                                case SYSLOG_EVENT_ENUM.SERVICE_REQUIRED_LED_UPDATE_EVENT: _data = new SERVICE_REQUIRED_LED_UPDATE_DATA(); break;
                                case SYSLOG_EVENT_ENUM.NVI_STATUS_UPDATE_EVENT: _data = new NVI_STATUS_UPDATE_DATA(); break;
                                case SYSLOG_EVENT_ENUM.PADS_MFG_INFO: _data = new PADS_MFG_INFO_DATA(); break;
                                case SYSLOG_EVENT_ENUM.PADS_LED_STATUS_CHANGED: _data = new PADS_STATUS_INFO_DATA(); break;
                                case SYSLOG_EVENT_ENUM.SYSTEM_MP_SECS_AT_AND_AFTER_EPOCH_SYNC: _data = new SYSTEM_MP_SECS_AT_AND_AFTER_EPOCH_SYNC_DATA(); break;
                                case SYSLOG_EVENT_ENUM.PADS_SCRIPT_ENGINE_PAYLOAD: _data = new PADS_SCRIPT_ENGINE_PAYLOAD_DATA(); break;
                                case SYSLOG_EVENT_ENUM.LID_SCRIPT_ENGINE_STATE: _data = new LID_SCRIPT_ENGINE_STATE_DATA(); break;
                                case SYSLOG_EVENT_ENUM.UI_BUTTONS_ENABLED: _data = new SUBSCRIBER_DATA(); break;
                                case SYSLOG_EVENT_ENUM.UI_BUTTONS_DISABLED: _data = new SUBSCRIBER_DATA(); break;
                                case SYSLOG_EVENT_ENUM.SYSTEM_STATE_LOG: _data = new SYSTEM_STATE_PAYLOAD_DATA(); break;
                                case SYSLOG_EVENT_ENUM.PROMPT_TEST_LOG: _data = new PROMPTS_TEST_LOG_DATA(); break;
                                case SYSLOG_EVENT_ENUM.USB_B_INTENT_EVENT: _data = new INTENT_EVENT_DATA(); break;
                                case SYSLOG_EVENT_ENUM.USB_A_EVENT: _data = new USB_A_DATA(); break;
                                default: _data = new UnknownBinaryData(); break;
                            }
                            // The reader starts at the first payload byte. Whatever Parse leaves
                            // unread is ignored.
                            _data.Parse(reader);
                        }
                    }
                }
                return _data;
            }
        }
        /// <summary>
        /// Reading this forces the payload to be decoded if it has not been already.
        /// </summary>
        [XmlIgnore]
        public bool IsValid { get { return Data.IsValid; } }

        /// <summary>
        /// This is the enum member name, for example "BATTERY_INFO_LOG". For an ID with no named
        /// member, Enum.ToString gives the number instead.
        /// </summary>
        [XmlIgnore]
        public string EventType { get { return EventID.ToString(); } }

        /// <summary>
        /// The parameterless constructor is needed so XML deserialization can create the object
        /// before setting its properties.
        /// </summary>
        public EventLogEvent()
        {

        }

        public EventLogEvent(EventSource source, DateTime timeStamp, int taskID, SYSLOG_EVENT_ENUM eventID, UInt32 entryNum, byte[] payload)
            : base(timeStamp)
        {
            TaskID = taskID;
            EventID = eventID;
            Payload = payload;
            Source = source;
            EntryNum = entryNum;
        }
    }

}
