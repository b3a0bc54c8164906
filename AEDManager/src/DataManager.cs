using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// A thread-safe collection of events, grouped by time stamp.
    /// </summary>
    public class EventData : BackedByFile
    {
        /// <summary>
        /// Events are grouped by exact time stamp. Each list holds distinct events sharing that
        /// time, and every access goes through eventsDictionaryLock.
        /// </summary>
        private SerializableDictionary<DateTime, List<EventRow>> eventsDictionary;
        private object eventsDictionaryLock;

        /// <summary>
        /// Create a new, empty event collection.
        /// </summary>
        public EventData()
        {
            eventsDictionary = new SerializableDictionary<DateTime, List<EventRow>>();
            eventsDictionaryLock = new object();
        }

        /// <summary>
        /// A list of all events.
        /// </summary>
        [XmlIgnore()]
        public List<EventLogEvent> Events
        {
            get
            {
                // Builds a new list under the lock, so callers can iterate it while other threads
                // add events. Rows that are not EventLogEvent are left out.
                List<EventLogEvent> retVal = new List<EventLogEvent>();
                lock (eventsDictionaryLock)
                {
                    foreach (List<EventRow> subList in eventsDictionary.Values)
                    {
                        foreach (EventRow eventRow in subList)
                        {
                            Event d = eventRow.Data;
                            if (d is EventLogEvent)
                            {
                                retVal.Add((EventLogEvent)d);
                            }
                        }
                    }
                }

                return retVal;
            }
        }

        [XmlIgnore()]
        public List<EventRow> EventRows
        {
            get
            {
                // Unlike Events, this returns every row, whatever the event type. It is also a
                // snapshot taken under the lock.
                List<EventRow> retVal = new List<EventRow>();
                lock (eventsDictionaryLock)
                {
                    foreach (List<EventRow> subList in eventsDictionary.Values)
                    {
                        foreach (EventRow eventRow in subList)
                        {
                            retVal.Add(eventRow);
                        }
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Add a new event to this event collection.
        /// </summary>
        /// <param name="e">The event to add.</param>
        public void AddEvent(Event e)
        {
            lock (eventsDictionaryLock)
            {
                // Events at the same time stamp share one list, so an equal event at the same time
                // is never stored twice. The check relies on Event.Equals.
                if (!eventsDictionary.ContainsKey(e.TimeStamp))
                {
                    eventsDictionary[e.TimeStamp] = new List<EventRow>();
                }

                bool alreadyInList = false;
                foreach (EventRow row in eventsDictionary[e.TimeStamp])
                {
                    if (row.Data.Equals(e))
                    {
                        alreadyInList = true;
                        break;
                    }
                }

                if (!alreadyInList)
                {
                    eventsDictionary[e.TimeStamp].Add(new EventRow(e));
                }
            }
        }

        /// <summary>
        /// Clear this event store.
        /// </summary>
        public void Clear()
        {
            lock (eventsDictionaryLock)
            {
                eventsDictionary.Clear();
            }
        }

        /// <summary>
        /// Returns whether we contain an event at this specific time.
        /// </summary>
        /// <param name="time">The time to check for.</param>
        /// <returns>true if it has an event at this time, false otherwise.</returns>
        public bool ContainsEventAtTime(DateTime time)
        {
            bool retVal;

            lock (eventsDictionaryLock)
            {
                retVal = eventsDictionary.ContainsKey(time);
            }

            return retVal;
        }


        /// <summary>
        /// Merges entries from other list into this list.
        /// </summary>
        /// <param name="other">List of event entries to merge into the current list. This list is not modified.</param>
        public void MergeEntriesFrom(EventData other)
        {
            // Only EventLogEvent entries of other are merged, so other kinds of rows in other are
            // dropped. Duplicates are skipped by AddEvent.
            foreach (EventLogEvent evEntry in other.Events)
            {
                AddEvent(evEntry);
            }
        }
    }

    /// <summary>
    /// Summary - EventMetaDataList - 
    /// Class that contains of all of the meta data for a specific entry list in an AED
    /// Is Xml Serializable 
    /// </summary>
    [Serializable]
    public class EventMetaDataList : BackedByFile
    {
        [XmlIgnore]
        private  bool m_bNewerEventsMerged;

        public List<EventMetaData> EventDataList { get; set; }


        [XmlIgnore]
        public bool IsMergedEventsNewer
        {
            get{return m_bNewerEventsMerged;}
        }
        /// <summary>
        /// MergeEventList
        /// This function takes in a list of event meta data objects
        /// This list is used to compared to the already existing list of event meta data
        /// If the list that comes in has newer events, then we want to add those events
        /// to the current list
        /// </summary>
        /// <param name="newList">List<EventMetaData></param>
        public void MergeEventList( List<EventMetaData> newList )
        {
            if (newList == null)
            {
                Logger.Instance.LogString("M2801. Null list");
                return;
            }
            if (newList.Count < 1)
            {
                return;
            }

            // Reset only after the empty and null checks, so calling with nothing to merge leaves
            // the flag from the previous merge in place.
            m_bNewerEventsMerged = false;

            // When the list is empty, Min returns UInt32.MaxValue and Max returns 0. Both branches
            // below then take everything, for example new entries 5..9 all go into an empty list.
            uint minEntryNumExist = MinEntryNumber;
            uint maxEntryNumExist = MaxEntryNumber;
            uint minEntryNumNew = newList.OrderBy(c => c.EntryNumber).FirstOrDefault().EntryNumber;
            uint maxEntryNumNew = newList.OrderBy(c => c.EntryNumber).LastOrDefault().EntryNumber;

            if (EventDataList == null)
            {
                EventDataList = new List<EventMetaData>();
            }

            // Only entries below the current minimum and above the current maximum are added, so
            // gaps inside the existing range are never filled. With existing entries 10..20 and
            // new entries 5..25, entries 5..9 and 21..25 are added and 11..19 are ignored.
            if (minEntryNumExist > minEntryNumNew)
            {
                // download older fragment
                var olderEntries = newList.Where(x => x.EntryNumber < minEntryNumExist).ToList();
                if (olderEntries != null)
                {
                    EventDataList.AddRange(olderEntries);
                    // Max is read again after adding older entries. In the empty-list case it is
                    // now the new maximum, so the newer pass adds nothing twice.
                    maxEntryNumExist = MaxEntryNumber;
                }
                else
                {
                    Logger.Instance.LogString("M2802. Failed getting list of older events.");
                }
            }

            if (maxEntryNumExist < maxEntryNumNew)
            {
                // This flag is set whenever the new maximum exceeds the old one, including on a
                // first merge into an empty list.
                m_bNewerEventsMerged = true;
                var newerEntries = newList.Where(x => x.EntryNumber > maxEntryNumExist).ToList();
                if (newerEntries != null)
                {
                    EventDataList.AddRange(newerEntries);
                }
                else
                {
                    Logger.Instance.LogString("M2802. Failed getting list of newer events.");
                }
            }
        }

        [XmlIgnore]
        public uint MinEntryNumber
        {
            get
            {
                if (EventDataList == null || EventDataList.Count < 1)
                {
                    Logger.Instance.LogString("M2803. event list is null.");
                    // Returns UInt32.MaxValue when the list is empty, so any real entry number
                    // compares lower. Each call sorts the whole list.
                    return UInt32.MaxValue;
                }
                return EventDataList.OrderBy(c => c.EntryNumber).FirstOrDefault().EntryNumber;
            }
        }
        [XmlIgnore]
        public uint MaxEntryNumber
        {
            get
            {
                if (EventDataList == null || EventDataList.Count < 1)
                {
                    Logger.Instance.LogString("M2804. event list is null.");
                    // Returns 0 when the list is empty, so any entry number above 0 counts as
                    // newer.
                    return 0;
                }
                return EventDataList.OrderBy(c => c.EntryNumber).LastOrDefault().EntryNumber;
            }
        }
    }
    [Serializable]
    public class EventMetaData
    {
        public List<Events_SubInfo> GsaSubInfoList { get; set; }
        public uint Timestamp { get; set; }
        public int ShowEvent { get; set; }
        public uint EntryNumber { get; set; }
        public string EventName { get; set; }

        public EventMetaData()
        {

        }
        public EventMetaData( uint timestamp, List<Events_SubInfo> gsaSubInfoList, string eventName, uint entryNum, int showEvent )
        {
            Timestamp = timestamp;
            GsaSubInfoList = gsaSubInfoList;
            EventName = eventName;
            EntryNumber = entryNum;
            ShowEvent = showEvent;
        }
        [XmlIgnore]
        public virtual string LocalizedName
        {
            // Throws when EventName is null.
            get { return EventName.ToString(); }
        }
    } 
    
    public class Events_SubInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string EnumValue { get; set; }
        public int OffSet { get; set; }

        /// <summary>
        /// Holds an enum-like number directly, without looking it up in a stored list.
        /// </summary>
        public uint IntValue { get; set; }// like enumvalue but doesnt need a value stored in a list
        public int Show { get; set; }
    }     
    /// <summary>
    /// Wrapper class that allows us to write out Event instances to 
    /// XML.
    /// </summary>
    [Serializable]
    public class EventProxy : XmlSerializable
    {
        /// <summary>
        /// The event we're attempting to write to 
        /// XML.
        /// </summary>
        public Event InnerEvent;

        /// <summary>
        /// Create a new, empty proxy (for serialization).
        /// </summary>
        public EventProxy()
        {
        }

        /// <summary>
        /// Create a new proxy wrapping the given event.
        /// </summary>
        /// <param name="e">The event to wrap.</param>
        public EventProxy(Event e)
        {
            InnerEvent = e;
        }
    }

    public class EventRow : BackedByFile
    {
        private EventProxy _data;

        public Event Data
        {
            // Throws if _data is unset. Only the private constructor can leave it that way.
            get { return _data.InnerEvent; }
            set { _data = new EventProxy(value); }
        }

        public EventProxy Proxy
        {
            get { return _data; }
        }

        /// <summary>
        /// Kept private so every row is built around an event and Data always has a proxy behind
        /// it.
        /// </summary>
        private EventRow() { } // disallow default constructor

        public EventRow(Event e)
        {
            _data = new EventProxy(e);
        }
    }
}
