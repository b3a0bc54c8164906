/*
 * Models one AED in two ways: as files in a local backing directory (summary, configuration,
 * events, rescues) and as an attached removable drive. The drive is commanded by writing
 * INTENT.ADX or MANIFEST.ADX to its root and polling STATUS.TXT for a status substring.
 * LoadAllData copies the drive's ADX and BIN files into those objects, most of which then save to
 * their own backing files; LoadFromFile and LoadFromFileAndRename rebuild an instance from the
 * directory. Each intent carries _sequenceNum, which is incremented after every write and reset on
 * detach. Rescues live in two lists, AEDRescue objects and RescueRecord entries, matched by rescue
 * number. SetBackingDir must run before rescue file work, and Drive before device commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Management;
using System.Xml;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;

namespace AEDManager
{

    /// <summary>
    /// Serilaizable Details information about an AED.
    /// </summary>
    public class AED : BackedByFile, ConnectableDevice
    {
        /// <summary>
        /// Raised only through onAEDStateChange, which runs when State really changes, when Drive
        /// attaches or detaches, and at the end of ImportDataFrom.
        /// </summary>
        public event EventHandler StateChanged;

        // Status message constants
        private const string STATUS_PROCESSING_INTENT = "Processing Intent";

        /// <summary>
        /// DoSPUpgrade waits for either of these two replies; the failure string is turned into an
        /// UnExpectedAEDStateException.
        /// </summary>
        private const string STATUS_SP_UPGRADE_DONE = "SP Upgrade Done";
        private const string STATUS_SP_UPGRADE_FAILED = "SP Upgrade Failed";

        /// <summary>
        /// Every SendUpdateFile run must see this reply to its erase intent before any file is
        /// copied to the drive.
        /// </summary>
        private const string STATUS_ERASE_DONE = "Erase Done";

        /// <summary>
        /// Only reply accepted after fwend when uploading firmware.
        /// </summary>
        private const string STATUS_CODE_UPGRADE_DONE = "Code Upgrade Done";

        /// <summary>
        /// After a langend or altlangend intent, all of these end the wait, but SendUpdateFile
        /// treats only the "Language Upgrade Done" string as success and throws on the others.
        /// </summary>
        private const string STATUS_LANG_UPGRADE_DONE = "Language Upgrade Done";
        private const string STATUS_LANG_UPGRADE_HEADER_FAIL = "Language Header Update FAILED";
        private const string STATUS_ALTLANG_ERASE_DONE = "Alt Language Erase Done";
        private const string STATUS_LANG_UPGRADE_PACK_FAIL = "Language Pack CRC FAILED";
        private const string STATUS_ALTLANG_UPGRADE_PACK_FAIL = "Alternate Language Pack FAILED";
        private const string STATUS_INVALID_DEFAULT_LANGUAGE = "Invalid Default Language";
        private const string STATUS_ALT_LANGUAGE_ABORTED = "Alt Language Upgrade Aborted";

        /// <summary>
        /// LoadEvents wraps its read of DEVOPLOG.BIN between a lockoplog intent expecting the first
        /// string and an unlockoplog intent expecting the second.
        /// </summary>
        private const string STATUS_OP_LOG_LOCKED = "DeviceOp Log Locked";
        private const string STATUS_OP_LOG_UNLOCKED = "DeviceOp Log unlocked";
        /// <summary>
        /// ClearAllEventLog resends clearsyslog while the reply is the "clearing" string and stops
        /// on the "done" string.
        /// </summary>
        private const string STATUS_EVENTLOG_DELETED = "Deviceoplog Done";
        private const string STATUS_EVENTLOG_CLEARING = "Clearing deviceoplog";
        private const string STATUS_EVENTLOG_FAILED = "clearalleventLog Failed";

        /// <summary>
        /// Critical-log lock strings; nothing shown here sends an intent that waits for them.
        /// </summary>
        private const string STATUS_CRITICAL_LOG_LOCKED = "Critical Log Locked";
        private const string STATUS_CRITICAL_LOG_UNLOCKED = "Critical Log unlocked";

        /// <summary>
        /// ClearSpecificErrors appends a space and the error ID, so clearing error 12 waits for
        /// "Cleared Err 12".
        /// </summary>
        private const string STATUS_SELECTED_ERRORS_CLEARED = "Cleared Err";

        /// <summary>
        /// ClearAllRescues keeps resending clearallrescues while the reply is the "Clearing rescue"
        /// string and stops once "RescueClear Done" is seen.
        /// </summary>
        private const string STATUS_RESCUES_DELETED = "RescueClear Done";
        private const string STATUS_RESCUES_DELETEING = "Clearing rescue";
        private const string STATUS_RESCUES_FAILED = "clearallrescues Command Failed";

        /// <summary>
        /// Eject succeeds only when this text appears in STATUS.TXT within one second.
        /// </summary>
        private const string STATUS_EJECTING_DRIVE = "Ejecting Drive";

        /// <summary>
        /// Appended to every expected-reply list by the timeout overloads of SendIntent and
        /// SendErrorIntent. The regex captures the number the device wants, so "Bad seq. expected:
        /// 42" yields 42.
        /// </summary>
        private const string BAD_SEQ = "Bad seq.";
        private const string BAD_SEQ_REGEX = "Bad seq. expected: (\\d+)";

        /// <summary>
        /// Captures the digits after "RtcTime:" and one whitespace character; a first line
        /// "RtcTime: 1234" gives 1234.
        /// </summary>
        private static Regex rtcTimeRegex = new Regex("RtcTime:\\s(\\d+)");
        /// <summary>
        /// File names inside the backing directory; each backed object is pointed at one of these
        /// by CreateNew and read back from it by LoadFromFile.
        /// </summary>
        private static string SUMMARY_FILE_PATH = "SUMMARY.XML";
        private static string CONFIG_FILE_PATH = "CONFIG.XML";
        private static string RESCUE_FILE_SEARCH = "RESCUE_*.xml";
        private static string EVENTS_FILE_PATH = "EVENTS.XML";

        /// <summary>
        /// LoadFromFileAndRename skips rescue files whose names start with this prefix and renames
        /// all other files that match RESCUE_FILE_SEARCH.
        /// </summary>
        private static string RESCUE_FILE_NEW_SEARCH = "RESCUE_D";

        /// <summary>
        /// Null means disconnected. ConnectedState, IsRealAED and every on-device path (INTENT.ADX,
        /// STATUS.TXT, DATA.TXT and the rest) derive from this drive's root directory.
        /// </summary>
        private DriveInfo _connectedTo = null; // We do not need to save off which usb stick it is connected to...
        /// <summary>
        /// Normally changed through State so StateChanged fires; SetConnected_factory writes it
        /// directly, without an event.
        /// </summary>
        private AEDState _state;
        private DateTime _lastConnected;
        /// <summary>
        /// Must be set (CreateNew or LoadFromFile) before LoadSummaryData, LoadErrors or Status,
        /// which dereference it without a null check.
        /// </summary>
        private AEDSummaryData _data;
        private AEDConfiguration _curConfig;
        /// <summary>
        /// Loaded rescue objects; AddRescueToList keeps at most one entry per rescue number.
        /// </summary>
        private IList<AEDRescue> _rescues;
        private EventData _events;
        public EventMetaDataList _eventLogData;
        /// <summary>
        /// Record per rescue file name; AddRescueRecToList rejects a second record with the same
        /// rescue number. RescueRecExist, SetRescueOnAedState and the delete helpers all search it
        /// by number.
        /// </summary>
        private List<RescueRecord> _rescueList;
        /// <summary>
        /// Written into each intent, then incremented. It is reset to 0 when Drive goes to null and
        /// overwritten from a "Bad seq." reply.
        /// </summary>
        private int _sequenceNum;

        /// <summary>
        /// Held by LoadAllData, LoadAllData_Factory and DoSPUpgrade only; the other command methods
        /// do not take it.
        /// </summary>
        private object aedOperationLock = new object();

        /// <summary>
        /// Root for rescue files and the other backed files; SetBackingDir assigns it once, while
        /// UpdateBackingDir replaces it later without that restriction.
        /// </summary>
        DirectoryInfo backingDir;
        /// <summary>
        /// Holds the exception that made LoadAllData or LoadAllData_Factory fail, exposed through
        /// LoadingException.
        /// </summary>
        Exception loadingEx = null;

        public bool IsUSB { get; set; }
        public string DeviceID { get; set; }

        public bool IsSettingConfig { get; set; }

        /// <summary>
        /// Default constructor for a AED.
        /// </summary>
        public AED()
        {
            // Starts Uninitialized with empty rescue lists and no backing directory, summary,
            // configuration or event list; CreateNew or LoadFromFile must fill those in before
            // most members work.
            _sequenceNum = 0;
            _state = AEDState.Uninitialized;
            _rescues = new List<AEDRescue>();
            loadingEx = null;
            this.IsSettingConfig = false;

            _rescueList = new List<RescueRecord>();
            if (_rescueList == null || _rescues == null)
            {
                Logger.Instance.LogString("M1109. AED, Failed creating rescue lists");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1109");
            }
        }
        /// <summary>
        /// Deletes the rescue file named by the record's path under the backing directory. With
        /// remove true, it also drops the matching record and AEDRescue through RemoveOneRescueRec.
        /// DeleteAllRescues passes false because removing from _rescueList while it enumerates that
        /// list would invalidate its foreach.
        /// </summary>
        public void DeleteOneRescue(RescueRecord rec, bool remove=true)
        {
            // RescueRecExist needs the record to be found in _rescueList by IndexOf as well as by
            // rescue number, so a record not taken from RescueList is refused.
            if (rec == null || !RescueRecExist(rec))
            {
                Logger.Instance.LogString("M1110. DeleteOneRescue, RescueRecord does not exist: " + (rec != null ? (object)rec.m_IncidentID : null));
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1110");
                return;
            }

            // GetPath supplies the file name relative to the backing directory; an empty value
            // stops the delete before any file access.
            String path = rec.GetPath();
            if (String.IsNullOrEmpty(path))
            {
                Logger.Instance.LogString("M1111. DeleteOneRescue, empty RescueRecord path");
                MessageBox.Show(Localize.LocalMessage("localized_msg_Could_not_find_file") + ". M1111");
                return;
            }

            if (String.IsNullOrEmpty(this.backingDir.FullName))
            {
                Logger.Instance.LogString("M1113. DeleteOneRescue, empty path");
                MessageBox.Show(Localize.LocalMessage("localized_msg_Could_not_find_file") + " M1113");
                return;
            }
            // Path.Combine joins the backing directory and the record path into the full path of
            // the rescue XML file.
            String resfilename = Path.Combine(this.backingDir.FullName, path);
          
            //Delete resuce file
            try {
                FileInfo file = new FileInfo(resfilename);
                // FileInfo.Delete does nothing when the file is already gone, so a missing file
                // still leads to the record being removed from the lists.
                file.Delete();

                // Only after a successful delete are the in-memory entries dropped; when Delete
                // throws, the catch below returns and both lists keep the entry.
                if (remove)
                {
                    RemoveOneRescueRec(rec);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1112. DeleteOneRescue, failed delete a rescue: " + resfilename + ex.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1112");
                return;
            }
        }

        /// <summary>
        /// Linear search returning the first rescue whose Data.RescueNum equals resNum, or null
        /// when the list is null or nothing matches.
        /// </summary>
        public AEDRescue FindRescue(int resNum)
        {
            if (_rescues == null) return null;
           
            foreach (AEDRescue rescue in _rescues)
            {
                if (rescue.Data.RescueNum == resNum)
                {
                    return rescue;
                }
            }
            return null;
        }

        /// <summary>
        /// Failures on single records are reported inside DeleteOneRescue and the loop carries on.
        /// All records are then dropped at once, while _rescues is left for RemoveAllRescues to
        /// clear.
        /// </summary>
        public void DeleteAllRescues()
        {
            try {
                foreach (RescueRecord rec in RescueList)
                {
                    DeleteOneRescue(rec, remove:false);
                }

                this._rescueList.Clear();

            }
            catch
            {
                Logger.Instance.LogString("M1114. AED, DeleteAllRescues, failed clearing list");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1114");
            }
        }

        /// <summary>
        /// Reads the record's file into a new AEDRescue and parents it to this AED. With addtolist
        /// it also goes into _rescues, but AddRescueToList skips it when that rescue number is
        /// already listed, so the returned object may differ from the listed one.
        /// </summary>
        public AEDRescue LoadOneRescue(RescueRecord rec, bool addtolist=false)
        {
            if (!RescueRecExist(rec))
            {
                Logger.Instance.LogString("M1115. LoadOneRescue, RescueRecord does not exist: " + (rec != null ? (object)rec.m_IncidentID : null));
                return null;
            }

            String path = rec.GetPath();
            if (String.IsNullOrEmpty(path) || String.IsNullOrEmpty(this.backingDir.FullName))
            {
                Logger.Instance.LogString("M1116. LoadOneRescue, Invalid path: " + rec.m_IncidentID);
                return null;
            }

            String resfile = System.IO.Path.Combine(this.backingDir.FullName, path);

            // Returns null on failure, which is reported with a message box; the other early
            // returns here only log.
            AEDRescue res = BackedByFile.LoadFromFile<AEDRescue>(resfile);
            if (res == null)
            {
                Logger.Instance.LogString("M1117. LoadOneRescue, failed: " + resfile);
                MessageBox.Show(Localize.LocalMessage("localized_msg_Unable_load_rescue") + " M1117");
                return null;
            }
            res.Parent = this;
            if (addtolist)
            {
                AddRescueToList(res);
            }
            return res;
        }

        /// <summary>
        /// Sets the flag on every record with that number, not only the first.
        /// </summary>
        public void SetRescueOnAedState(int resnum, bool isResOnAed)
        {
            if (RescueList == null) return;

            foreach (RescueRecord rec in RescueList)
            {
                if (rec.RescueNumer == resnum)
                {
                    rec.IsOnAed = isResOnAed;
                }
            }
        }

        /// <summary>
        /// True only when rec is non-null, present in _rescueList by IndexOf, and a record with the
        /// same rescue number exists in the list.
        /// </summary>
        private bool RescueRecExist(RescueRecord rec)
        {
            if (_rescueList == null || _rescueList.IndexOf(rec) < 0 || rec == null) return false;

            foreach (RescueRecord recElem in _rescueList)
            {
                if (recElem.RescueNumer == rec.RescueNumer) return true;
            }
            return false;
        }

        /// <summary>
        /// Silently ignores a rescue whose number is already present; listed entries with null Data
        /// never count as a match.
        /// </summary>
        private void AddRescueToList(AEDRescue res)
        {
            if (res == null || res.Data == null)
            {
                Logger.Instance.LogString("M1180. AED, AddRescueToList, invalid AEDRescue");
                return;
            }
            foreach (AEDRescue elem in _rescues)
            {
                // Don't add duplicate entires with the same rescue number
                if (elem.Data != null && elem.Data.RescueNum == res.Data.RescueNum)
                {
                    return;
                }
            }

            _rescues.Add(res); //res.Data.RescueNum is int
        }

        /// <summary>
        /// Same duplicate rule as AddRescueToList, keyed on RescueNumer, so the two lists stay one
        /// entry per number.
        /// </summary>
        private void AddRescueRecToList(RescueRecord record)
        {
            if (record == null)
            {
                Logger.Instance.LogString("M1181. AED, AddRescueToList, invalid RescueRecord" );
                return;
            }
            foreach (RescueRecord elem in _rescueList)
            {
                // Don't add duplicate entires with the same rescue number
                if (elem.RescueNumer == record.RescueNumer)
                {
                    return;
                }
            }

            _rescueList.Add(record);      
        }

        /// <summary>
        /// Removes the first record with the same rescue number and then the matching AEDRescue.
        /// The return right after Remove matters, because continuing the foreach over the changed
        /// list would throw InvalidOperationException (caught and logged below).
        /// </summary>
        private void RemoveOneRescueRec(RescueRecord record)
        {
            if (record == null)
            {
                Logger.Instance.LogString("M1182. AED, AddRescueToList, invalid RescueRecord" );
                return;
            }
            int rec_num = record.RescueNumer;
            try
            {
                foreach (RescueRecord elem in _rescueList)
                {
                    if (elem.RescueNumer == rec_num)
                    {
                        this._rescueList.Remove(elem);
                        RemoveOneRescue(elem);
                        return;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.LogString("M1183. Failed removing RescueRecord from list. " + ex.ToString());
            }
        }
        /// <summary>
        /// Removes the first AEDRescue with the record's number from _rescues, returning at once
        /// for the same enumerator reason as RemoveOneRescueRec; the file on disk is untouched.
        /// </summary>
        public void RemoveOneRescue(RescueRecord record)
        {
            if (record == null || _rescues == null)
            {
                Logger.Instance.LogString("M1184. AED, AddRescueToList, invalid RescueRecord");
                return;
            }

            try
            {
                foreach (AEDRescue elem in _rescues)
                {
                    if (elem.Data != null && elem.Data.RescueNum == record.RescueNumer)
                    {
                        this._rescues.Remove(elem);
                        return;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.LogString("M1185. Failed removing one AEDRescue from list. " + ex.ToString());
            }
        }


        /// <summary>
        /// Deletes every rescue file and record first, then empties the loaded rescue objects, so
        /// both lists end empty.
        /// </summary>
        public void RemoveAllRescues()
        {
            try {
                DeleteAllRescues();
                this._rescues.Clear();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1118. AED, RemoveAllRescues failed " + ex.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1118");
            }
        }

        /// <summary>
        /// Set once through SetBackingDir or replaced via UpdateBackingDir; null on a fresh
        /// instance.
        /// </summary>
        public DirectoryInfo BackingDir
        {
            get
            {
                return backingDir;
            }
        }

        /// <summary>
        /// Non-null only after LoadAllData or LoadAllData_Factory caught an exception.
        /// </summary>
        public Exception LoadingException
        {
            get { return loadingEx; }
        }

        public AEDSummaryData Data
        {
            get { return _data; }
            set { _data = value; }
        }


        public DateTime LastConnectedDateTime
        {
            get { return _lastConnected; }
            set { _lastConnected = value; }
        }

        public XMLField[] VerifyConfigSave
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a fresh status on each read, starting ready. Every error in Data.Errors clears
        /// RescueReady and adds an alert with its four values as at least two hex digits, so ID 7
        /// with V1 = 10 reads "Error: 7 (0x0A, ...". No errors leaves it ready.
        /// </summary>
        public AEDStatus Status
        {
            get
            {
                AEDStatus res = new AEDStatus(true);
                // If there are any errors reported by the aed, it is not in ready status
                foreach (AEDError err in Data.Errors) {
                    res.RescueReady = false;
                    res.AddAlert("Error: " + err.ID + " (0x" + err.V1.ToString("X2") + ", 0x" + err.V2.ToString("X2") + ", 0x" + err.V3.ToString("X2") + ", 0x" + err.V4.ToString("X2") + ")");
                }
                return res;
            }
        }

        /// <summary>
        /// Raw event data used by BatteryInfo; separate from EventLogData, which is the merged list
        /// saved to EVENTS.XML.
        /// </summary>
        public EventData EventLog
        {
            get { return _events; }
            set { _events = value; }
        }

        /// <summary>
        /// Merged event list persisted to EVENTS.XML; LoadEvents and ImportDataFrom replace or
        /// merge its contents and then save it.
        /// </summary>
        public EventMetaDataList EventLogData
        {
            get { return _eventLogData; }
            set { _eventLogData = value; }
        }

        /// <summary>
        /// Expose the live lists; calling the add, remove or delete helpers while enumerating these
        /// invalidates the enumeration.
        /// </summary>
        public IEnumerable<AEDRescue> Rescues
        {
            get { return _rescues;  }
        }

        public IEnumerable<RescueRecord> RescueList
        {
            get { return _rescueList;  }
        }

        /// <summary>
        /// Matches on Incident.IncidentID with ordinal string equality; ImportDataFrom uses the
        /// result to choose between adding a new rescue and updating an existing one.
        /// </summary>
        public AEDRescue FindRescue(string incidentID)
        {
            foreach (AEDRescue aedRescue in this.Rescues)
            {
                if (aedRescue.Data.Incident.IncidentID == incidentID)
                {
                    return aedRescue;
                }
            }

            return null;
        }

        public AEDConfiguration Configuration
        {
            get { return _curConfig; }
            set { _curConfig = value; }
        }

        /// <summary>
        /// Walks EventLog events newest first by TimeStamp and returns the data of the first
        /// BATTERY_INFO_LOG event carrying BATTERY_INFO_LOG_DATA, or null when there is none.
        /// </summary>
        public BATTERY_INFO_LOG_DATA BatteryInfo
        {
            get
            {
                foreach (EventLogEvent evt in this._events.Events.OrderByDescending(x => x.TimeStamp))
                {
                    if (evt is EventLogEvent)
                    {
                        EventLogEvent logEvent = (EventLogEvent)evt;
                        if (logEvent.EventID == SYSLOG_EVENT_ENUM.BATTERY_INFO_LOG && logEvent.Data is BATTERY_INFO_LOG_DATA)
                        {
                          
                            return logEvent.Data as BATTERY_INFO_LOG_DATA;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Sequence number that the next intent will carry.
        /// </summary>
        public int SeqNum
        {
            get
            {
                return _sequenceNum;
            }
        }

        public void IncrementSeqNum()
        {
            _sequenceNum++;
        }

        /// <summary>
        /// Assigning the current value does nothing, so StateChanged fires only on a real
        /// transition.
        /// </summary>
        public AEDState State
        {
            get { return _state; }
            set {
                 if (this._state != value) // Add check to avoid infinite loop. This is causing statechanged variable to be fired off while already in an event.
                 {
                    this._state = value;
                    onAEDStateChange();
                }
            }
        }

        /// <summary>
        /// Derived only from whether a drive is attached.
        /// </summary>
        public AEDConnectedState ConnectedState
        {
            get {
                if (this.Drive == null)
                    return AEDConnectedState.Disconnected;
                else
                {
                    return AEDConnectedState.Connected;
                }
            }
            
        }

        public void onAEDStateChange()
        {
            if (this.StateChanged != null)
            {
                this.StateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Falls back to AEDStore when no drive is attached, so an instance loaded from disk can
        /// still report connected when the store holds a matching device.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                //If connected to drive, we are connected...
                if (this.Drive != null && ConnectedState == AEDConnectedState.Connected)
                    return true;

                //State could be "Ready" if it has already connected...we need to validate that this AED is connected now in connectedstores USB collection...
                return AEDStore.Instance.IsConnected(this);
            }
        }

        /// <summary>
        /// Guard used by every device command: the state must be Ready and the device reachable.
        /// </summary>
        public bool IsConnectedAndReady
        {
            get
            {
                return IsReady && IsConnected;
            }
        }

        public bool IsReady
        {
            get { return _state == AEDState.Ready; }
        }

        /// <summary>
        /// False with no drive attached; otherwise true only when the drive's volume label equals
        /// the fixed label. LoadRealTimeData and LoadEvents talk to the device only when this is
        /// true.
        /// </summary>
        public bool IsRealAED
        {
            get 
            {
                if (_connectedTo == null) return false;

                return Utility.VolumeLabel(_connectedTo) == "CSCHAMMER";
            }
        }

        /// <summary>
        /// Allows two transitions. Connected to null resets the sequence number and fires
        /// StateChanged; null to a drive stamps LastConnectedDateTime and fires StateChanged.
        /// Replacing one drive with another, even the same one, throws; null to null does nothing.
        /// </summary>
        public DriveInfo Drive
        {
            get { return _connectedTo; }
            set
            {
                if (value == null && this._connectedTo != null)
                {
                    _connectedTo = value;
                    this._sequenceNum = 0;
                    onAEDStateChange();
                    return;
                }
                else if (this._connectedTo == null && value != null)
                {
                    this._connectedTo = value;
                    this._lastConnected = DateTime.Now;
                    onAEDStateChange();
                    return;
                }
                else if (this._connectedTo != null && value != null)
                {
                    Logger.Instance.LogString("M1186. Invalid DriveInfo.");
                    throw new NotImplementedException(); //Shouldn't get into this state...
                }
            }
        }

        /// <summary>
        /// Writes the drive field directly, skipping the Drive setter's events, timestamp and
        /// sequence reset.
        /// </summary>
        public DriveInfo SetConnectedTo
        {
            set { this._connectedTo = value; }
        }

        /// <summary>
        /// Marks the instance Ready without raising StateChanged.
        /// </summary>
        public void SetConnected_factory()
        {
            this._state = AEDState.Ready;
        }

        /// <summary>
        /// Reads SUMMARY.ADX from the drive root into Data and saves it; throws
        /// FileNotFoundException when the file is absent.
        /// </summary>
        public void LoadSummaryData()
        {
            this.LoadSummaryData(new FileInfo(Path.Combine(_connectedTo.RootDirectory.FullName, "SUMMARY.ADX")));
        }

        /// <summary>
        /// Used after factory programming: reimports SUMMARY.ADX without saving and returns false
        /// instead of throwing when it is missing.
        /// </summary>
        public bool LoadSummaryData_Verify()
        {
            if (LoadSummaryData_Verify(new FileInfo(Path.Combine(_connectedTo.RootDirectory.FullName, "SUMMARY.ADX"))))
            {
                return true;
            }
            return false;
        }

        public bool LoadSummaryData_Verify(FileInfo path)
        {
            String filePathSummary = path.FullName;
            if (File.Exists(filePathSummary))
            {
                _data.ImportValues(DataConverter.ToAEDData(filePathSummary), true);

                Logger.Instance.LogString("Finished reading AED summary...");
                Logger.Instance.LogString("\tSerial: " + _data.Serial);
                Logger.Instance.LogString("\tFirmware: " + _data.FirmwareVer);
                return true;
            }
            else
            {
                Logger.Instance.LogString("M1164. Unable to Verify Configuration Save");
                return false;               
            }
        }

        /// <summary>
        /// Converts the file with DataConverter, merges it into the existing summary, saves it,
        /// then logs serial and firmware version.
        /// </summary>
        public void LoadSummaryData(FileInfo path)
        {
            String filePathSummary = path.FullName;
            if (File.Exists(filePathSummary))
            {
                _data.ImportValues(DataConverter.ToAEDData(filePathSummary), true);
                _data.SaveToDisk();

                Logger.Instance.LogString("Finished reading AED summary...");
                Logger.Instance.LogString("\tSerial: " + _data.Serial);
                Logger.Instance.LogString("\tFirmware: " + _data.FirmwareVer);
            }
            else
            {
                Logger.Instance.LogString("M1101. Failed loading summary: " + path.FullName);
                throw new FileNotFoundException(Localize.LocalMessage("localized_msg_Could_not_find_file", "M1101"), path.FullName);
            }
        }

        /// <summary>
        /// Replaces the whole error list with the errors in the file, then saves the summary; a
        /// missing file throws FileNotFoundException.
        /// </summary>
        public void  LoadErrors(string filePathErrorInfo)
        {
            if (File.Exists(filePathErrorInfo))
            {
                OutputXMLDocument doc = new OutputXMLDocument(filePathErrorInfo);
                _data.Errors.Clear();
                foreach (AEDError error in doc.ToErrors())
                {
                    _data.Errors.Add(error);
                }
                _data.SaveToDisk();
            }
            else
            {
                Logger.Instance.LogString("M1102. Failed loading errors: " + filePathErrorInfo);
                throw new FileNotFoundException(Localize.LocalMessage("localized_msg_Could_not_find_file", "M1102"), filePathErrorInfo);
            }

        }

        /// <summary>
        /// Loads the real time data ('DATA.TXT') from the connected drive into the current configuration.
        /// </summary>
        public void LoadRealTimeData()
        {
            string filePathData = System.IO.Path.Combine(_connectedTo.RootDirectory.FullName, "DATA.TXT");
            this.LoadRealTimeData(filePathData);
        }

        /// <summary>
        /// Throws when DATA.TXT is missing even if the drive is not the real device, yet only a
        /// real device's file is read. Only the first line is used, to set and accept the RTC time
        /// field.
        /// </summary>
        public void LoadRealTimeData(string filePathData)
        {
            if (File.Exists(filePathData))
            {
                if (IsRealAED)
                {
                    using (MemoryStream stream = AedIO.ReadFromAEDToMemory(filePathData))
                    {
                        // LoadedOn is stamped before parsing, so it changes even when the RtcTime
                        // line cannot be matched.
                        _curConfig.Data.LoadedOn = DateTime.Now;
                        TextReader reader = new StreamReader(stream);
                        // Note: This is not a well formatted xml file, so we have to bring it in like a text file.
                        string startLine = reader.ReadLine();
                            // If the first line is missing, startLine is null, which is
                            // matched as an empty string.
                            Match m = rtcTimeRegex.Match(startLine ?? string.Empty);
                            if (m.Success)
                            {
                                // Digits beyond the Int32 range make int.Parse throw
                                // OverflowException, which reaches the caller.
                                int rtcTimeValue = int.Parse(m.Groups[1].Value);
                                _curConfig.Data.RTCTime.IntValue = rtcTimeValue;
                                _curConfig.Data.RTCTime.AcceptChanges();
                            }
                            else
                            {
                                Logger.Instance.LogString("M1165. Could not read real time data for rtctime. \"" + startLine + "\"");
                            }
                    }
                }
            }
            else
            {
                Logger.Instance.LogString("M1118. Could not find file:" + filePathData);
                throw new FileNotFoundException(Localize.LocalMessage("localized_msg_Could_not_find_file", "M1118. "), filePathData);
            }
        }

        /// <summary>
        /// Parses CONFIG.ADX, lets ValidateAedConfigData adjust or replace the parsed object
        /// through ref, then installs and saves it as the current configuration.
        /// </summary>
        public void LoadConfig(string filePathConfig)
        {
            if (File.Exists(filePathConfig))
            {
                AEDConfigurationData data = DataConverter.ToAEDConfig(filePathConfig);
                DataConverter.ValidateAedConfigData(ref data);
                _curConfig.Data = data;
                _curConfig.SaveToDisk();
            }
            else
            {
                Logger.Instance.LogString("M1103. Failed loading config: " + filePathConfig);
                throw new FileNotFoundException(Localize.LocalMessage("localized_msg_Could_not_find_file") + ". M1103. " + filePathConfig);
            }

        }


        /// <summary>
        /// Merges device-op events into the event list. Events from the existing instance come
        /// first and their highest EntryNumber is passed to the binary reader; the combined list is
        /// sorted by EntryNumber and saved. An empty log path keeps only the existing events.
        /// </summary>
        public void LoadEvents(string filePathDevopLog, string filePathLogFormat, AED existing)
        {
            ReadLogFormat LogFormat = new ReadLogFormat(filePathLogFormat);
            LogFormat.ReadFile();
            List<EventMetaData> allEvents = new List<EventMetaData>();
            // Existing entries numbered 1 to 40 give 40 here; with no existing events it stays 0.
            uint devOpMaxId = 0;

            // Include the existing events (that have not been deleted)
            if (existing != null && existing.EventLogData.EventDataList.Count > 0)
            {
                allEvents.AddRange(existing.EventLogData.EventDataList);
                // Sorting ascending and taking the last entry yields the maximum EntryNumber; the
                // Count check above guarantees the list is not empty.
                devOpMaxId = existing.EventLogData.EventDataList.OrderBy(c => c.EntryNumber).LastOrDefault().EntryNumber;
            }

            if (!String.IsNullOrEmpty(filePathDevopLog))
            {
                if (File.Exists(filePathDevopLog))
                {
                    // Lock the device op log while we read it.

                    // Only send these over the usb since they do not exist in the simulator.
                    if (this.IsRealAED && this.IsConnected)
                    {
                        // On a real connected device the log is read only if the lock intent
                        // succeeds within two seconds; if locking fails, only the existing events
                        // are kept.
                        if (SendIntent(IntentTask.lockoplog, TimeSpan.FromSeconds(2), STATUS_OP_LOG_LOCKED))
                        {
                            allEvents.AddRange(DataConverter.BinaryToEvents(EventSource.DEVICE_OP, filePathDevopLog, LogFormat.lfxd, devOpMaxId));
                            // Unlock gets a longer wait than lock; failing to unlock is logged but
                            // the events already read are kept.
                            if (!SendIntent(IntentTask.unlockoplog, TimeSpan.FromSeconds(10), STATUS_OP_LOG_UNLOCKED)) // This note says to wait upto 10 seconds for intent to complete
                            {
                                Logger.Instance.LogString("M1166. Error: could not unlockoplog. " + ReadStatus());
                            }
                        }
                        else
                        {
                            Logger.Instance.LogString("M1167. Error: could not lockoplog. " + ReadStatus());
                        }
                    }
                    else
                    {
                        // If we cannot lock it, then just load it without locking it.
                        allEvents.AddRange(DataConverter.BinaryToEvents(EventSource.DEVICE_OP, filePathDevopLog, LogFormat.lfxd,devOpMaxId));
                    }                    
                }
                else
                {
                    Logger.Instance.LogString("M1104. Failed loading events: " + filePathDevopLog);
                    throw new FileNotFoundException(Localize.LocalMessage("localized_msg_Could_not_find_file", "M1104"), filePathDevopLog);
                }
            }

            // Replaces the stored list with the merged one ordered by EntryNumber, then writes
            // EVENTS.XML.
            _eventLogData.EventDataList = allEvents.OrderBy(x => x.EntryNumber).ToList();
            _eventLogData.SaveToDisk();
        }

        /// <summary>
        /// Parses RESCUES.ADX using the layout from RESFRMT.ADX and turns each rescue into a new
        /// backed rescue file. File names come from the configuration's UserDefinedID, so the
        /// configuration must already be loaded, which is why LoadAllData calls LoadConfig first.
        /// </summary>
        public void LoadRescues(string filePathRescueSum, string filePathResFormat, AED existingAED)
        {
            if (File.Exists(filePathRescueSum))
            {
                OutputXMLDocument xDoc = new OutputXMLDocument(filePathRescueSum);

                ReadResFormat resFormat = new ReadResFormat(filePathResFormat);
                if(xDoc == null || resFormat == null)
                {
                    Logger.Instance.LogString("M1123. Failed creating doc or resFormat: " + filePathRescueSum + " or " + filePathResFormat);
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1123");
                    return;
                }
                    
                // Must run before ToRescues2, which consumes the parsed rsxd layout.
                resFormat.ReadFile();
                IEnumerable<AEDRescueData> rescueData = xDoc.ToRescues2(this, resFormat.rsxd, existingAED);

                foreach (AEDRescueData data in rescueData)
                {
                    string filename = data.GetRescueFileName(this.Configuration.Data.UserDefinedID);

                    // Names that are empty or shorter than 20 characters are logged and that
                    // rescue is skipped.
                    if (String.IsNullOrEmpty(filename) || filename.Length < 20)
                    {
                        Logger.Instance.LogString("M1121. Invalid rescue file name string: " + filename);
                        continue;
                    }


                    // AddNewRescue creates the backing file path and the RescueRecord; the parsed
                    // data is attached afterwards and then saved.
                    AEDRescue rescue = AddNewRescue(filename);
                    if (rescue != null)
                    {
                        rescue.Data = data;

                        // If the timing configuration is missing something critical...don't use it!
                        if (rescue.Data.ConfigData != null && rescue.Data.ConfigData.Adult_FullCompRate == null)
                        {
                            // Dropped when Adult_FullCompRate is missing, so the rescue is saved
                            // with no timing configuration at all.
                            rescue.Data.ConfigData = null;
                        }
                        rescue.SaveToDisk();
                    }
                    else
                    {
                        Logger.Instance.LogString("M1122. Failed adding new rescue: " + filename);
                    }
                }
            }
            else
            {
                Logger.Instance.LogString("M1105. Failed loading rescue data: " + filePathRescueSum);
                throw new FileNotFoundException(Localize.LocalMessage("localized_msg_Could_not_find_file", "M1105"), filePathRescueSum);
            }
        }

        /// <summary>
        /// Loads everything from the drive root under aedOperationLock, in order: errors, config,
        /// real-time data, events, rescues. Real-time data follows config because LoadConfig
        /// replaces the configuration object that receives the RTC time, and rescues follow config
        /// for their file names.
        /// </summary>
        public void LoadAllData(AED existingAED)
        {
            string filePathErrorInfo = System.IO.Path.Combine(_connectedTo.RootDirectory.FullName, "ERRORS.ADX");
            string filePathConfig = System.IO.Path.Combine(_connectedTo.RootDirectory.FullName, "CONFIG.ADX");
            string filePathDevopLog = System.IO.Path.Combine(_connectedTo.RootDirectory.FullName, "DEVOPLOG.BIN");
            
            string filePathRescueSum = System.IO.Path.Combine(_connectedTo.RootDirectory.FullName, "RESCUES.ADX");
            string filePathResFormat = System.IO.Path.Combine(_connectedTo.RootDirectory.FullName, "RESFRMT.ADX");
            string filePathLogFormat = System.IO.Path.Combine(_connectedTo.RootDirectory.FullName, "LOGFORMT.ADX");
            // Serialises this load with LoadAllData_Factory and DoSPUpgrade on this instance.
            lock (aedOperationLock) //We need to ensure only a single 
            {
                try
                {
                    // Passing through Uninitialized means an instance already in Loading still
                    // raises a fresh change to Loading.
                    this.State = AEDState.Uninitialized;
                    this.State = AEDState.Loading;                    

                    // Go through each resource file on aed and save to our database....
                    LoadErrors(filePathErrorInfo);
                    // Any missing file throws here or in the neighbouring loaders, so later steps
                    // are skipped and the catch below marks LoadingError.
                    LoadConfig(filePathConfig);
                    LoadRealTimeData();
                    LoadEvents(filePathDevopLog, filePathLogFormat, existingAED);
                    
                    LoadRescues(filePathRescueSum, filePathResFormat, existingAED);
                    // Records from the previous local instance are added directly, without
                    // AddRescueRecToList's duplicate check, and their on-AED flags are then copied
                    // onto matching numbers.
                    if (existingAED != null)
                    {
                        foreach (RescueRecord elem in existingAED.RescueList)
                        {
                            this._rescueList.Add(elem);
                        }
                        UpdateExistingOnAedStates(existingAED);
                    }


                    // Ready is set only when every load step above finished without throwing.
                    this.State = AEDState.Ready;
                }
                catch (Exception ex)
                {
                    // Records the failure, keeps the exception for LoadingException and rethrows
                    // it to the caller.
                    this.State = AEDState.LoadingError;
                    loadingEx = ex;
                    Logger.Instance.LogString("M1124. Failed loading AED data. " + ex.ToString());
                    throw;
                }
            }
        }
        /// <summary>
        /// Factory path: skips all file loading and only marks the instance Ready under the lock.
        /// </summary>
        public void LoadAllData_Factory()
        {
            lock (aedOperationLock) //We need to ensure only a single 
            {
                try
                {
                    this.State = AEDState.Ready;
                }
                catch (Exception ex)
                {
                    this.State = AEDState.LoadingError;
                    loadingEx = ex;
                    Logger.Instance.LogString("M1125. failed loading AED data" + ex.ToString());
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1125");

                    throw;
                }
            }
        }

        /// <summary>
        /// Merges a freshly read AED into this stored one. Events merge first, and
        /// IsMergedEventsNewer then decides whether summary, errors and configuration are
        /// overwritten. Rescues unknown by incident ID are added as new files; known ones are
        /// replaced only when the incoming LastModified is later or the local one is missing.
        /// </summary>
        public void ImportDataFrom(AED newAED)
        {
            //Import events, then determine if those are new enough for us to do an override (i.e. summary data from error file, configuration data, etc.)
            if (newAED == null)
            {
                Logger.Instance.LogString("M1126-1. ImprotDataFrom, invalid AED data");
                return;
            }
            // The new AED's events are merged into this list and saved before the newer-data
            // check, which depends on that merge.
            if (this.EventLogData != null)
            {
                this.EventLogData.MergeEventList(newAED.EventLogData.EventDataList);
                this.EventLogData.SaveToDisk();
            }
            else
            {
                Logger.Instance.LogString("M1126-3. ImprotDataFrom, invalid EventLogData");
            }
            
            // Without a newer merge result, summary, errors and configuration keep their stored
            // values.
            if (this.EventLogData != null && this.EventLogData.IsMergedEventsNewer)
            {
                if (newAED.Data != null)
                {
                    _data.ImportValues(newAED.Data, true);
                    _data.Errors = newAED.Data.Errors;
                }
                else
                {
                    Logger.Instance.LogString("M1126-2. ImprotDataFrom, invalid AED.data");
                }

                _data.SaveToDisk();
                if (newAED.Configuration != null)
                {
                    _curConfig.Data = newAED.Configuration.Data;
                    _curConfig.SaveToDisk();
                }
                else
                {
                    Logger.Instance.LogString("M1126-4. ImprotDataFrom, invalid Configuration");
                }
            }

            // Incoming rescues lacking data, an incident or an incident ID are skipped.
            foreach (AEDRescue rescue in newAED.Rescues)
            {
                if (rescue.Data == null || rescue.Data.Incident == null || String.IsNullOrEmpty(rescue.Data.Incident.IncidentID))
                {
                    Logger.Instance.LogString("M1127. ImprotDataFrom, invalid AED rescue data");
                    continue;
                }
                // Incident ID is the match key, unlike the rescue-number key used by the list
                // helpers.
                AEDRescue localRescue = FindRescue(rescue.Data.Incident.IncidentID);
                if (localRescue == null)
                {
                    string filename = rescue.Data.GetRescueFileName(this.Configuration.Data.UserDefinedID);

                    if (String.IsNullOrEmpty(filename) || filename.Length < 20)
                    {
                        Logger.Instance.LogString("M1128. Invalid rescue file name string: " + filename);
                       continue;
                    }

                    AEDRescue newRescue = AddNewRescue(filename);
                    if (newRescue != null)
                    {
                        newRescue.Data = rescue.Data;
                        newRescue.SaveToDisk();
                    }
                }
                else if (rescue.Data.LastModified != null)
                {
                    // Lifted nullable comparison: the incoming copy wins only when it has a
                    // LastModified and the local one is missing or older.
                    if (localRescue.Data.LastModified == null || rescue.Data.LastModified > localRescue.Data.LastModified)
                    {
                        localRescue.Data = rescue.Data;
                        // The replaced data has Created cleared before being saved.
                        localRescue.Data.Created = null;
                        localRescue.SaveToDisk();
                    }
                }
            }

            // Fire event to let GUI know data is updated.
            onAEDStateChange();
        }

        // Update the local rescue info on_aed states if any changes
        public void UpdateOnAedStates()
        {
            // Propagates only true flags from loaded rescues to the records; a rescue with IsOnAED
            // false never clears a record's flag.
            foreach (AEDRescue rescue in _rescues)
            {
                if(rescue.Data != null && rescue.Data.IsOnAED)
                {
                    SetRescueOnAedState(rescue.Data.RescueNum, rescue.Data.IsOnAED);
                }
            }
        }

        // Copies the on_aed states from the matching rescue records of another (local) AED
        public void UpdateExistingOnAedStates(AED newAed)
        {
            // For each local record, the flag of the last record in newAed with the same number is
            // copied; records without a match keep their flag.
            if (this.RescueList == null)
            {
                Logger.Instance.LogString("M1199-1. RescueList is null");
                return;
            }
            if (newAed == null)
            {
                Logger.Instance.LogString("M1199-2. AED object is null");
                return;
            }
            foreach (RescueRecord rec in this.RescueList)
            {
                 foreach (RescueRecord rec2 in newAed.RescueList)
                {
                    if (rec2.RescueNumer == rec.RescueNumer)
                    {
                        rec.IsOnAed = rec2.IsOnAed;
                    }
                }
            }
        }

        /// <summary>
        /// Convenience form with a five-minute wait; true when any expected reply was seen.
        /// </summary>
        public bool SendErrorIntent(IntentTask task, string ErrorID, string expectedResponse)
        {
            return (SendErrorIntent(task, TimeSpan.FromMinutes(5), ErrorID, expectedResponse) != null);
        }


        /// <summary>
        /// Writes an error intent and waits for an expected reply or "Bad seq.". On "Bad seq." it
        /// reads the wanted number, adopts it and resends once. For example, status "Bad seq.
        /// expected: 17" sets the sequence to 17, the resend carries 17 and leaves it at 18.
        /// </summary>
        public string SendErrorIntent(IntentTask task, TimeSpan timeout, string ErrorID, params string[] expectedResponses)
        {           
            SendErrorIntent(task, ErrorID);
            List<string> expectedResponseList = new List<String>(expectedResponses);
            // BAD_SEQ is checked after the caller's strings, so a status containing both an
            // expected reply and "Bad seq." returns the expected reply.
            expectedResponseList.Add(BAD_SEQ);

            string response = WaitForStatuses(timeout, expectedResponseList.ToArray());
            
            // Handle a bad seq number by setting seq num correctly and try again...
            if (response != null && response == BAD_SEQ)
            {
                // The status is read again to pull out the expected number; if the regex fails,
                // null is returned and no resend happens.
                string status = ReadStatus();
                Regex r = new Regex(BAD_SEQ_REGEX);
                Match m = r.Match(status);
                if (m.Success)
                {
                    // Digits outside the Int32 range make int.Parse throw here.
                    int newSeq = int.Parse(m.Groups[1].Value);
                    _sequenceNum = newSeq;

                    // Try again after fixing seq number issue
                    SendErrorIntent(task, ErrorID);
                    return WaitForStatuses(timeout, expectedResponses);  // NOTE: Don't include the addition bad sequence here, to prevent possible infinite loop!
                }

                return null; // Bad seq wasn't parsed correctly
            }
            else
            {
                return response;
            }
        }

        /// <summary>
        /// Writes INTENT.ADX with the current sequence number and a task text made of the enum
        /// name, a space and the error ID, such as "errclr 12". The number is incremented whether
        /// or not the device accepts it.
        /// </summary>
        public void SendErrorIntent(IntentTask task, string ErrorID)
        {
            //Update numbe rand insert sequence number...
            FileInfo intentPath = new FileInfo(Path.Combine(this.Drive.RootDirectory.FullName, "INTENT.ADX"));
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(stream, UTF8Encoding.UTF8))
                {
                    // The document is serialised to memory first so AedIO.WriteToAED can write it
                    // to the drive in one call.
                    XmlDocument doc = DataConverter.CreateErrorIntentXML(_sequenceNum, task + " " + ErrorID);
                    doc.WriteTo(writer);
                    writer.Flush();

                    // Rewinds the stream so the write starts at the first byte rather than at the
                    // end of what was just written.
                    stream.Position = 0;

                    AedIO.WriteToAED(stream, intentPath, true);
                }
            }

            IncrementSeqNum();
        }

        /// <summary>
        /// Uses a five-minute wait; true when the single expected reply appears.
        /// </summary>
        public bool SendIntent(IntentTask task, string expectedResponse)
        {
            return SendIntent(task, TimeSpan.FromMinutes(5), expectedResponse);
        }


        /// <summary>
        /// Wraps the reply-returning overload; a timeout, or a "Bad seq." that cannot be parsed,
        /// gives false.
        /// </summary>
        public bool SendIntent(IntentTask task, TimeSpan timeout, string expectedResponse)
        {
            return (SendIntent(task, timeout, new string[] { expectedResponse }) != null);
        }

        /// <summary>
        /// Same send, wait, resynchronise and resend-once flow as the timeout form of
        /// SendErrorIntent, but for plain intents built by CreateIntentXML2.
        /// </summary>
        public string SendIntent(IntentTask task, TimeSpan timeout, params string[] expectedResponses)
        {
            SendIntent(task);            
            List<string> expectedResponseList = new List<String>(expectedResponses);
            expectedResponseList.Add(BAD_SEQ);

            string response = WaitForStatuses(timeout, expectedResponseList.ToArray());
            
            // Handle a bad seq number by setting seq num correctly and try again...
            if (response != null && response == BAD_SEQ)
            {
                string status = ReadStatus();
                Regex r = new Regex(BAD_SEQ_REGEX);
                Match m = r.Match(status);
                if (m.Success)
                {
                    int newSeq = int.Parse(m.Groups[1].Value);
                    _sequenceNum = newSeq;

                    // Try again after fixing seq number issue
                    SendIntent(task);
                    return WaitForStatuses(timeout, expectedResponses);  // NOTE: Don't include the addition bad sequence here, to prevent possible infinite loop!
                }

                return null; // Bad seq wasn't parsed correctly
            }
            else
            {
                return response;
            }
        }

        /// <summary>
        /// Writes INTENT.ADX built from the current sequence number and task, then increments the
        /// number whether or not the device accepts it.
        /// </summary>
        public void SendIntent(IntentTask task)
        {
            //Update numbe rand insert sequence number...
            FileInfo intentPath = new FileInfo(Path.Combine(this.Drive.RootDirectory.FullName, "INTENT.ADX"));
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(stream, UTF8Encoding.UTF8))
                {
                    // The task's sequence number is the one held before this call's increment
                    // below.
                    XmlDocument doc = DataConverter.CreateIntentXML2(_sequenceNum, task);
                    doc.WriteTo(writer);
                    writer.Flush();

                    stream.Position = 0;

                    AedIO.WriteToAED(stream, intentPath, true); 
                }
            }

            IncrementSeqNum();
        }

        /// <summary>
        /// Writes the given manifest to MANIFEST.ADX; unlike intents it uses no sequence number and
        /// waits for no reply.
        /// </summary>
        public void SendManifest(XmlDocument manifest)
        {
            FileInfo manifestPath = new FileInfo(Path.Combine(this.Drive.RootDirectory.FullName, "MANIFEST.ADX"));
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(stream, UTF8Encoding.UTF8))
                {
                    manifest.WriteTo(writer);
                    writer.Flush();

                    stream.Position = 0;

                    AedIO.WriteToAED(stream, manifestPath, true);
                }
            }
        }

        /// <summary>
        /// Five-minute form of WaitForStatus.
        /// </summary>
        public bool WaitForStatus(string findString)
        {
            return WaitForStatus(findString, TimeSpan.FromMinutes(5));
        }


        /// <summary>
        /// Polls STATUS.TXT every two seconds until it contains findString.
        /// </summary>
        public bool WaitForStatus(string findString, TimeSpan timeout)
        {
            DateTime start = DateTime.Now;
            // The deadline is checked only before each read, so with a five-second timeout reads
            // happen at about 0, 2 and 4 seconds and the method gives up near 6, plus read time.
            while (DateTime.Now.Subtract(start) < timeout)
            {
                string curStatus = ReadStatus();
                if (curStatus.Contains(findString))
                {
                    return true;
                }
                else
                {
                    // Two-second gap between polls, against one second in WaitForStatuses.
                    Thread.Sleep(2000);
                }
            }
            return false;
        }

        // sleeps for up to 5 minutes...return which one was received or null if it timed out
        public string WaitForStatuses(params string[] toFind)
        {
            // Five-minute form; returns the string found or null.
            return WaitForStatuses(TimeSpan.FromMinutes(5), toFind);
        }



        // sleeps for the specified sleep timeout...
        public string WaitForStatuses(TimeSpan timeout, params string[] toFind)
        {          
            // Polls once a second and returns the first element of toFind contained in the status,
            // so array order sets priority. A zero timeout never reads and returns null.
            DateTime start = DateTime.Now;
            while (DateTime.Now.Subtract(start) < timeout)
            {
                string curStatus = ReadStatus();
                // Checks are substring matches, so a status such as "Cleared Err 123" also matches
                // the search text "Cleared Err 12".
                foreach (string s in toFind)
                {
                    if (curStatus.Contains(s))
                    {
                        return s;
                    }
                }

                Thread.Sleep(1000);
            }
            return null;
        }

        /// <summary>
        /// Reads STATUS.TXT from the drive through AedIO into memory, strips leading and trailing
        /// NUL characters and logs the text on every call, so each poll adds a log line.
        /// </summary>
        public string ReadStatus()
        {
            FileInfo statusPath = new FileInfo(Path.Combine(this.Drive.RootDirectory.FullName, "STATUS.TXT"));
            using (MemoryStream stream = AedIO.ReadFromAEDToMemory(statusPath.FullName))
            {
                using (TextReader reader = new StreamReader(stream))
                {
                    // Trimming NULs lets a status file padded with zero bytes match by its text
                    // alone.
                    string result = reader.ReadToEnd().Trim('\0');
                    Logger.Instance.LogString(result);
                    return result;
                }
            }
        }

        /// <summary>
        /// Sends errclrall and, once the device reports it is processing the intent, shuts the
        /// device down. No reply within ten seconds throws with the current status; not being
        /// connected and ready throws AEDNotConnectedException.
        /// </summary>
        public void ClearAllErrors()
        {
            if(this.IsConnectedAndReady)
            {
                if (SendIntent(IntentTask.errclrall, TimeSpan.FromSeconds(10), STATUS_PROCESSING_INTENT))
                {
                    Shutdown();
                }
                else
                {
                    Logger.Instance.LogString("M1187. AED, ClearAllErrors failed. ");
                    throw new UnExpectedAEDStateException(ReadStatus());
                }    
            }
            else
            {
                Logger.Instance.LogString("M1187. AED, ClearAllErrors failed. AED not connected");
                throw new AEDNotConnectedException();
            }
        }

        /// <summary>
        /// Sends clearallrescues with a five-second wait and resends while the device answers
        /// "Clearing rescue". It stops on "RescueClear Done", or logs and returns on any other
        /// result, including a timeout. Each resend uses a new sequence number, and local rescue
        /// files are not touched.
        /// </summary>
        public void ClearAllRescues()
        {
            if (this.IsConnectedAndReady)
            {
                // A first reply of "RescueClear Done" skips the loop; any other first reply,
                // including null, also skips it with nothing logged.
                String response = SendIntent(IntentTask.clearallrescues, TimeSpan.FromSeconds(5), STATUS_RESCUES_DELETED, STATUS_RESCUES_DELETEING);
                
                while (response == STATUS_RESCUES_DELETEING)
                {
                    response = SendIntent(IntentTask.clearallrescues, TimeSpan.FromSeconds(5), STATUS_RESCUES_DELETED, STATUS_RESCUES_DELETEING);
                    if (response == STATUS_RESCUES_DELETEING)
                    {
                        continue;
                    }
                    else if (response == STATUS_RESCUES_DELETED)
                    {
                        //Erase all rescues current on AED is cleared, do not erase local database rescues
                        return;
                    }
                    else
                    {
                        if (response != STATUS_RESCUES_DELETED)
                        {
                            Logger.Instance.LogString("M1168. All Rescues deletion failed !" + ReadStatus()); 
                            return;
                        }
                        else if (response == null)
                        {
                            Logger.Instance.LogString("M1169. All Rescues deletion failed !" + ReadStatus()); 
                        }
                        else if (response == STATUS_RESCUES_FAILED)
                        {
                            Logger.Instance.LogString("M1170. All Rescues deletion failed !" + ReadStatus()); 
                        }                       
                    }
                }
            }
            else
            {
                Logger.Instance.LogString("M1171. Unable to delete All Rescues, Check AED communications cable");
            }
        }


        //Use this function to delete a rescue from Rescue objects (selection from a list)
        private void DeleteRescueFromDatabase(AEDRescue rescue)
        {
            // Reads every file in the backing directory as text and deletes each one whose
            // contents contain the rescue's incident ID; files that cannot be deleted are logged
            // and skipped.
            var files = this.BackingDir.GetFiles();
            string filecontents;
            foreach (FileInfo file in files)
            {
                 filecontents = System.IO.File.ReadAllText(file.FullName);

                 if (filecontents == null || rescue.Data == null || rescue.Data.Incident == null || String.IsNullOrEmpty(rescue.Data.Incident.IncidentID))
                 {
                     Logger.Instance.LogString("M1134. unable to delete rescue. null obj in rescue " + file.FullName);
                     continue;
                 }
                if( filecontents.Contains(rescue.Data.Incident.IncidentID.ToString()))
                {
                    try
                    {
                        File.Delete(file.FullName);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogString("M1135. Failed deleting rescue from database: " + file.FullName + ex.ToString());
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Same resend-while-clearing loop as ClearAllRescues, using clearsyslog and the event-log
        /// status strings; the local event list is left as is.
        /// </summary>
        public void ClearAllEventLog()
        {
            if (this.IsConnectedAndReady)
            {
                // A first reply other than "Clearing deviceoplog" skips the loop and the method
                // returns without logging.
                String response = SendIntent(IntentTask.clearsyslog, TimeSpan.FromSeconds(5), STATUS_EVENTLOG_DELETED, STATUS_EVENTLOG_CLEARING);

                while (response == STATUS_EVENTLOG_CLEARING)
                {
                    response = SendIntent(IntentTask.clearsyslog, TimeSpan.FromSeconds(5), STATUS_EVENTLOG_DELETED, STATUS_EVENTLOG_CLEARING);
                    if (response == STATUS_EVENTLOG_CLEARING)
                    {
                        continue;
                    }
                    else if (response == STATUS_EVENTLOG_DELETED)
                    {
                        //do not erase the local database event
                        return;                  
                    }
                    else
                    {
                        if (response != STATUS_EVENTLOG_DELETED)
                        {
                            Logger.Instance.LogString("M1172. All Rescues deletion failed !" + ReadStatus()); 
                            return;
                        }
                        else if (response == null)
                        {
                            Logger.Instance.LogString("M1173. All Rescues deletion failed !" + ReadStatus()); 
                        }
                        else if (response == STATUS_EVENTLOG_FAILED)
                        {
                            Logger.Instance.LogString("M1174. All Rescues deletion failed !" + ReadStatus()); 
                        }
                    }
                }
            }
            else
            {
                Logger.Instance.LogString("M1175. Unable to delete All Rescues, Check AED communications cable");
            }

        }

        

        /// <summary>
        /// Clears errors one ID at a time: each error intent waits up to five minutes for "Cleared
        /// Err &lt;id&gt;". The device shuts down after the reply for the last ID; any failed ID
        /// throws, and later IDs are not sent. An empty sequence does nothing.
        /// </summary>
        public void ClearSpecificErrors(IEnumerable<AEDError> errors)
        {
            if (this.IsConnectedAndReady)
            {
                //We're going to process each error ID one at a time and not multiple at a time...
                //Currently this is creating some intermitent errors where the PHP firmware doesn't properly clear out error logs...

                List<int> errorIDs = new List<int>();
                foreach (AEDError error in errors)
                {
                    errorIDs.Add(error.ID);
                }

                // With no IDs, neither intents nor a shutdown are sent.
                if(errorIDs.Count > 0)
                {
                    foreach(int errorToClear in errorIDs)
                    {
                        if (SendErrorIntent(IntentTask.errclr, errorToClear.ToString(), STATUS_SELECTED_ERRORS_CLEARED + " " + errorToClear.ToString()))
                        {
                            // The check compares values, so Shutdown runs after any ID equal to
                            // the final one in the list.
                            if (errorToClear == errorIDs.Last())
                            {                            
                                Shutdown();
                            }
                        }
                        else
                        {
                            Logger.Instance.LogString("M1188. AED, ClearSpecificErrors failed. ");
                            throw new UnExpectedAEDStateException(ReadStatus());
                        }
                        
                    }
                }
            }
            else
            {
                Logger.Instance.LogString("M1189. AED, ClearSpecificErrors failed. ");
                throw new AEDNotConnectedException();
            }
        }


		/// <summary>
		/// Uploads firmware, then prompt files, scaling each upload's 0–100 progress into one
		/// overall bar. If firmware was sent, it reports 70 and 75 around a shutdown, waits up to
		/// three minutes for the device to return (the result is ignored) and reports 85. It ends
		/// at 100.
		/// </summary>
		public void UpdateSoftware(FileInfo firmwareFile, FileInfo promptFile, FileInfo promptFile2, UpdateProgressDelegate toUpdate)
		{
			if (!IsConnectedAndReady)
			{
				throw new AEDNotConnectedException();
			}

			// Both firmware and prompt files present: ratio 1/3, so firmware at 100 shows 33.3 and
			// the prompt shows 33 + 33.3 = 66.3. With one file, ratio 2/3 puts firmware at 100 on
			// 66.7 and a lone prompt on 99.7. Only null checks decide this, not Exists or
			// promptFile2.
			decimal ratio;
            if (firmwareFile != null && promptFile != null)
            {
                ratio = ((decimal)1 / 3); // a third of the progress for firmware and a third for the prompts
            }
            else
            {
                ratio = ((decimal)2 / 3); // two thirds of the progress for a single file
            }

			// SendUpdateFile returns without doing anything when the device is not connected and
			// ready, so each step relies on the device still being attached.
			if (firmwareFile != null && firmwareFile.Exists)
			{
				SendUpdateFile(IntentTask.fw, firmwareFile, delegate(decimal x, UpdateState? y)
				{ toUpdate(x * ratio, y); });
			}

			if (promptFile != null && promptFile.Exists)
			{
                SendUpdateFile(IntentTask.lang, promptFile, delegate(decimal x, UpdateState? y)
				{ toUpdate((decimal)33 + (x * ratio), y); });
			}

            // The alternate prompt file uses the same 33-based offset as the primary prompt file.
            if(promptFile2 != null && promptFile2.Exists)
            {
                SendUpdateFile(IntentTask.altlang, promptFile2, delegate(decimal x, UpdateState? y)
                { toUpdate((decimal)33 + (x * ratio), y); });
            }
			
            if (firmwareFile != null && firmwareFile.Exists)
            {
				toUpdate((decimal)70, UpdateState.RESTART);
				Shutdown();
				toUpdate((decimal)75, UpdateState.RESTART);
                // The wait relies on IsConnectedAndReady turning true again after the device
                // restarts.
                WaitForStartup(TimeSpan.FromMinutes(3));

				toUpdate((decimal)85, UpdateState.UPDATE_SP);
            }

            toUpdate((decimal)100, UpdateState.FINISHED);
		}



        /// <summary>
        /// Starts a WMI watcher for modification events on Win32_LogicalDisk instances whose
        /// DriveType is 5, polled every second. Each call creates and starts a new watcher that is
        /// not kept or stopped. ManagementException is logged; other exceptions propagate.
        /// </summary>
        public void RefreshWindowsDrives()
        {

            try
            {
                WqlEventQuery query = new WqlEventQuery();
                query.EventClassName = "__InstanceModificationEvent";
                query.WithinInterval = new TimeSpan(0, 0, 1);

                // WQL condition: ISA limits events to logical-disk instances, and the DriveType
                // test narrows them further.
                query.Condition = "TargetInstance ISA 'Win32_LogicalDisk' and TargetInstance.DriveType = 5";

                ConnectionOptions options = new ConnectionOptions();
                options.EnablePrivileges = true;
                options.Authority = null;
                options.Authentication = AuthenticationLevel.Default;
                ManagementScope scope = new ManagementScope(@"\root\CIMV2", options);

                ManagementEventWatcher watcher = new ManagementEventWatcher(scope, query);

                watcher.EventArrived += new EventArrivedEventHandler(watcher_EventArrived);
                
                // Start begins asynchronous delivery of events to watcher_EventArrived.
                watcher.Start();

            }
            catch (ManagementException e)
            {
                Logger.Instance.LogString("M1190. AED, RefreshWindowsDrives,  " + e.Message);
                Console.WriteLine(e.Message);
            }
        }


        void watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // Pulls the changed disk's DeviceID from the event's TargetInstance into a local
            // variable.
            ManagementBaseObject inst = (ManagementBaseObject)e.NewEvent["TargetInstance"];
            string deviceID = (string)inst["DeviceID"];
        }




        /// <summary>
        /// Factory programming pass: uploads boot, firmware and prompt files, restarts the device,
        /// writes a factory configuration with the given model and serial, restarts again and
        /// checks Config.ADX and the summary. On success it writes a pass record under the factory
        /// path. A failed check reports CONFIG_UPDATE_FAILED at 90 and returns without that record.
        /// </summary>
        public void UpdateSoftware(AED AedToUpdate, String ModelNum, String SerialNum, FileInfo bootFile, FileInfo firmwareFile, FileInfo promptFile, FileInfo promptFile2, UpdateProgressDelegate toUpdate)
		{
			if (!IsConnectedAndReady)
			{
                Logger.Instance.LogString("M1191. AED, not Connected");
				throw new AEDNotConnectedException();
			}

			// Same ratio rule as the other UpdateSoftware; the boot upload shares the firmware
			// scaling, so both can land in the same progress range.
			decimal ratio;
            if (firmwareFile != null && promptFile != null)
            {
                ratio = ((decimal)1 / 3); // a third of the progress for firmware and a third for the prompts
            }
            else
            {
                ratio = ((decimal)2 / 3); // two thirds of the progress for a single file
            }

			// Order matters: the boot image goes first, then firmware, then prompt files, each
			// with its own erase, copy and end intent.
			if (bootFile != null && bootFile.Exists)
			{
                SendUpdateFile(IntentTask.boot, bootFile, delegate(decimal x, UpdateState? y)
				{ toUpdate(x * ratio, y); });
			}

			if (firmwareFile != null && firmwareFile.Exists)
			{
				SendUpdateFile(IntentTask.fw, firmwareFile, delegate(decimal x, UpdateState? y)
				{ toUpdate(x * ratio, y); });
			}

			if (promptFile != null && promptFile.Exists)
			{
				SendUpdateFile(IntentTask.lang, promptFile, delegate(decimal x, UpdateState? y)
				{ toUpdate((decimal)33 + (x * ratio), y); });
			}

            if (promptFile2 != null && promptFile2.Exists)
            {
                SendUpdateFile(IntentTask.altlang, promptFile2, delegate(decimal x, UpdateState? y)
                { toUpdate((decimal)33 + (x * ratio), y); });
            }

            if (firmwareFile != null && firmwareFile.Exists)
            {
                toUpdate((decimal)70, UpdateState.RESTART);
                RefreshWindowsDrives();
                Shutdown();
                // Gives the device ten seconds before the five-minute scan for the restarted
                // drive.
                System.Threading.Thread.Sleep(10000); //Need giving the AED time to restart
                toUpdate((decimal)75, UpdateState.RESTART);
                // This wait scans all drives itself, because Shutdown cleared Drive and the plain
                // WaitForStartup has no drive to check.
                WaitForStartup_FactoryRestart(TimeSpan.FromMinutes(5));

                toUpdate((decimal)85, UpdateState.UPDATE_SP);

                RefreshWindowsDrives();
                // Writes the factory configuration onto AedToUpdate before the second restart.
                SendConfig_FactoryProg(AedToUpdate, ModelNum, SerialNum);

                toUpdate((decimal)90, UpdateState.RESTART);
                System.Threading.Thread.Sleep(10000); //Need giving the AED time to restart
                RefreshWindowsDrives();
                // The second restart gets only one minute, and its result is not checked; the
                // verification below runs only if the drive matches.
                WaitForStartup_FactoryRestart(TimeSpan.FromMinutes(1));

                //Verify Configuration Save
                if (this.Drive.DriveType == DriveType.Removable && Utility.VolumeLabel(Drive) == "CSCHAMMER" && this.Drive.IsReady)
                {
                    // RootDirectory's text ends in a separator for a drive root, so appending the
                    // name yields a path such as E:\Config.ADX.
                    TextReader reader = new StreamReader(this.Drive.RootDirectory + "Config.ADX");
                    String con = (reader.ReadToEnd());
                    // Verification needs both the model and serial text in Config.ADX and a
                    // readable SUMMARY.ADX; a missing value fails the check.
                    if (con.IndexOf(ModelNum) == -1 || con.IndexOf(SerialNum) == -1 || !LoadSummaryData_Verify())
                    {
                        toUpdate((decimal)90, UpdateState.CONFIG_UPDATE_FAILED);
                        return;
                    }                    
                }
            }
            // Pass records go in an AEDProgStatus folder under the factory path, which is created
            // on first use.
            DirectoryInfo dirr = new DirectoryInfo(Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, "AEDProgStatus"));
            if (!dirr.Exists) { dirr.Create(); }
            DateTime date = DateTime.Now;
            // The name is model, serial and month-day-year without zero padding. Repeating the
            // same unit on the same day overwrites the earlier file, because this StreamWriter
            // constructor truncates.
            StreamWriter wr = new StreamWriter(Path.Combine(dirr.FullName, ModelNum + "_" + SerialNum + "_" + date.Month + "-" + date.Day + "-" + date.Year + ".txt"));
            // A single comma-separated line: model, serial, firmware version from the summary,
            // short date, then the literal Pass.
            wr.WriteLine(ModelNum + "," + SerialNum + "," + this._data.FirmwareVer + "," + DateTime.Now.Date.ToShortDateString() + ",Pass");
            wr.Close();
            wr.Dispose();
            toUpdate((decimal)100, UpdateState.FINISHED);
        }

        /// <summary>
        /// Builds a fresh configuration for AedToUpdate from the model's folder under the factory
        /// path. It fills serial, model, manufacture date and RTC time on a ConfigControl, then
        /// lets that control update its state and save the configuration to the device.
        /// </summary>
        public void SendConfig_FactoryProg(AED AedToUpdate, String ModelNum, String SerialNum)
        {
            ConfigControl FactoryConfig = new ConfigControl();
            AedToUpdate.Configuration = new AEDConfiguration();
            AedToUpdate.Configuration.Parent = AedToUpdate;
            
            // The configuration template is chosen per model number, one folder per model.
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, ModelNum)); //Reads the model specific config

            // With no matching file, GetFile returns null and File.Exists(null) is false, so the
            // configuration data becomes null.
            AedToUpdate.Configuration.Data = LoadConfig_FactoryProg(GetFile("config", dir));
            dir = null;
            FactoryConfig.AED = AedToUpdate;

            FactoryConfig.AEDConfigData.AEDSerialFld.Value = SerialNum;
            FactoryConfig.AEDConfigData.ModelNumberFld.Value = ModelNum;
            // Manufacture date is today's local midnight converted to UTC, in whole seconds since
            // Globals.EPOCH; the int cast drops fractions.
            FactoryConfig.AEDConfigData.ManufactureDateFld.IntValue = (int)(DateTime.Now.Date.ToUniversalTime().Subtract(Globals.EPOCH).TotalSeconds);
            // RTC time is the current UTC moment in seconds since the same epoch.
            FactoryConfig.AEDConfigData.RTCTime.IntValue = (int)(DateTime.Now.ToUniversalTime().Subtract(Globals.EPOCH).TotalSeconds);
            FactoryConfig.UpdateState_Factory();
            FactoryConfig.ButtonClickSaveConfig_Factory();

        }

        /// <summary>
        /// Returns the full path of the first file whose name contains fileName case-insensitively,
        /// or null. GetFiles does not promise an order, so several matches pick an arbitrary one.
        /// </summary>
        private string GetFile(string fileName, DirectoryInfo di)
        {
            FileInfo[] fileInfo = di.GetFiles();
            foreach (FileInfo file in fileInfo)
            {
                if (file.Name.ToLower().Contains(fileName.ToLower()))
                {
                    return file.FullName;
                }
            }
            return null;
            
        }

        /// <summary>
        /// Unlike LoadConfig, this neither saves nor throws: a missing file gives null, otherwise
        /// the validated parse.
        /// </summary>
        public AEDConfigurationData LoadConfig_FactoryProg(string filePathConfig)
        {
            AEDConfigurationData data = null;
            if (File.Exists(filePathConfig))
            {
                data = DataConverter.ToAEDConfig(filePathConfig);
                DataConverter.ValidateAedConfigData(ref data);                
            }
            return data;

        }


        /// <summary>
        /// Execute a shutdown sequence on the aed.
        /// </summary>
        public void Shutdown()
        {
            // Do not include in summary since it is closing a connection...
            if(this.Data != null && !String.IsNullOrEmpty(this.Data.Serial))
                DissociateRec(this.Data.Serial);

            // The serial is dissociated from AEDStore before the shutdown intent. The one-second
            // wait still reads the status at least once; on success, setting Drive to null resets
            // the sequence number and raises StateChanged.
            if (SendIntent(IntentTask.shutdown, TimeSpan.FromSeconds(1), STATUS_PROCESSING_INTENT))
            {
                this.Drive = null;
            }
            else
            {
                // Reading the status can fail once the device is going away, so that failure is
                // only logged.
                try
                {
                    Logger.Instance.LogString("For Shutdown, actual response was: " + ReadStatus());
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1192. AED, Shutdown,  " + ex.ToString());
                }
            }
        }
        /// <summary>
	    /// Execute a eject sequense on the aed.
	    /// </summary>
        public void Eject()
        {
            // Same pattern as Shutdown with the eject intent and "Ejecting Drive", but without
            // dissociating the serial first.
            if (SendIntent(IntentTask.eject, TimeSpan.FromSeconds(1), STATUS_EJECTING_DRIVE))
            {
                this.Drive = null;
            }
            else
            {
                try
                {
                    Logger.Instance.LogString("For eject, actual response was: " + ReadStatus());
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1193. AED, Shutdown,  " + ex.ToString());
                }
            }
        }

        public bool WaitForShutdown(TimeSpan timeout)
        {
            // Polls once a second until IsConnectedAndReady turns false; true when that happens,
            // false when the timeout passes first.
            DateTime start = DateTime.Now;
    
            // Wait until the drive info has been loaded
            while (DateTime.Now.Subtract(start) < timeout)
            {
                //Our access point to determine whether a drive is unplugged or not is to determine if the State is reporting as a Disconnected drive
                if (!this.IsConnectedAndReady)
                {
                    return true;
                }

                Thread.Sleep(1000);
            }

            return false;
        }


        public bool WaitForStartup(TimeSpan timeout)
        {
            // Mirror of WaitForShutdown: true as soon as the device reports connected and ready.
            DateTime start = DateTime.Now;

            // Wait until the drive info has been loaded
            while (DateTime.Now.Subtract(start) < timeout)
            {
                //Our access point to determine whether a drive is unplugged or not is to determine if the State is reporting as a Disconnected drive
                if (this.IsConnectedAndReady)
                {
                    return true;
                }

                Thread.Sleep(1000);
            }

            return false;
        }

        public bool WaitForStartup_FactoryRestart(TimeSpan timeout)
        {
            // Unlike WaitForStartup, each second it scans every drive and adopts a ready removable
            // drive with the fixed volume label. It sets the field and the Ready state directly,
            // so no StateChanged event fires; if several match, the last one scanned wins.
            DateTime start = DateTime.Now;

            // Wait until the drive info has been loaded
            while (DateTime.Now.Subtract(start) < timeout)
            {
                DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                foreach (DriveInfo drive in drives)
                {
                    try
                    {
                        // Reading the label or readiness of some drives can throw; the empty catch
                        // skips that drive and keeps scanning.
                        if (drive.DriveType == DriveType.Removable && Utility.VolumeLabel(drive) == "CSCHAMMER" && drive.IsReady)
                        {
                            this._connectedTo = drive;
                            SetConnected_factory();
                        }
                    }
                    catch
                    {
                    }
                }

                //Our access point to determine whether a drive is unplugged or not is to determine if the State is reporting as a Disconnected drive
                if (this.IsConnectedAndReady)
                {
                    return true;
                }

                Thread.Sleep(1000);
            }
            // On timeout the status is read and logged; with no drive adopted, Drive is null and
            // that read throws.
            Logger.Instance.LogString("Firmware upgrade done, Restart for:" + timeout + " has timed out. Status:" + this.ReadStatus());

            return false;
        }



        public void DoSPUpgrade()
        {            
            // Holds aedOperationLock for the whole upgrade, which can block a concurrent
            // LoadAllData for up to five minutes.
            lock (aedOperationLock) //We need to ensure only a single 
            {
                if (this.IsConnectedAndReady)
                {
                    // Waits for either result. A timeout throws with the current status text, a
                    // failure reply throws with that reply, and success returns normally.
                    string response = SendIntent(IntentTask.spupgrade, TimeSpan.FromMinutes(5), STATUS_SP_UPGRADE_DONE, STATUS_SP_UPGRADE_FAILED);

                    if (response == null)
                    {    
                        Logger.Instance.LogString("M1195. DoSPUpgrade failed ");
                        throw new UnExpectedAEDStateException(ReadStatus());
                    }
                    else if (response == STATUS_SP_UPGRADE_FAILED)
                    {
                        Logger.Instance.LogString("M1196. DoSPUpgrade failed ");
                        throw new UnExpectedAEDStateException(STATUS_SP_UPGRADE_FAILED);
                    }
                }
                else
                {
                    Logger.Instance.LogString("M1194. DoSPUpgrade failed ");
                    throw new UnExpectedAEDStateException(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable", "M1106"));
                }
            }
        }

        /// <summary>
        /// Boot-image form of SendUpdateFile.
        /// </summary>
        public void SendBootFile(FileInfo file, UpdateProgressDelegate toUpdate)
        {
            this.SendUpdateFile(IntentTask.boot, file, toUpdate);
        }

        public void SendUpdateFile(IntentTask intentTask, FileInfo file, UpdateProgressDelegate toUpdate)
        {
            // Returns silently when the device is not connected and ready.
            if (this.IsConnectedAndReady)
            {
                try
                {

                    // Standby is blocked for the whole upload and re-allowed in the finally block,
                    // even on failure.
                    Globals.PreventAutoStandby(); // Don't let the computer go into standby mode while we are uploading...

                    // Chooses the erase stage shown to the caller from the task; prompt and
                    // alternate-prompt uploads share ERASE_PROMPT.
                    UpdateState state = UpdateState.ERASE_FIRMWARE;
                    if (intentTask == IntentTask.fw || intentTask == IntentTask.engfw)
                    {
                        state = UpdateState.ERASE_FIRMWARE;
                    }
                    else if (intentTask == IntentTask.lang || intentTask == IntentTask.englang)
                    {
                        state = UpdateState.ERASE_PROMPT;
                    }
                    else if (intentTask == IntentTask.altlang)
                    {
                        state = UpdateState.ERASE_PROMPT;
                    }
                    else if (intentTask == IntentTask.boot)
                    {
                        state = UpdateState.ERASE_BOOT;
                    }

                    // Progress steps: 5 at erase, 20 before copying, 20 to 90 during the copy, 90
                    // before the end intent, and 100 on success.
                    toUpdate(5, state);
                    // Nothing is copied unless the device confirms the erase within the default
                    // five minutes.
                    if (SendIntent(intentTask, STATUS_ERASE_DONE))
                    {
                        FileInfo aedFile = null;
                        if (intentTask == IntentTask.fw || intentTask == IntentTask.engfw)
                        {
                            // Firmware goes to FIRMWARE.BIN, both prompt kinds to PROMPTS.BIN, and
                            // boot images to BOOT.BIN at the drive root.
                            aedFile = new FileInfo(Path.Combine(this.Drive.RootDirectory.FullName, "FIRMWARE.BIN"));
                            state = UpdateState.PROGRAM_FIRMWARE;
                        }
                        else if (intentTask == IntentTask.lang || intentTask == IntentTask.englang || intentTask == IntentTask.altlang)
                        {
                            aedFile = new FileInfo(Path.Combine(this.Drive.RootDirectory.FullName, "PROMPTS.BIN"));
                            state = UpdateState.PROGRAM_PROMPT;
                        }
                        else if (intentTask == IntentTask.boot)
                        {
                            aedFile = new FileInfo(Path.Combine(this.Drive.RootDirectory.FullName, "BOOT.BIN"));
                            state = UpdateState.PROGRAM_BOOT;
                        }

                        toUpdate(20, state);
                        // Scales the copy's fraction into the 20–90 band; a fraction of 0.5
                        // reports 20 + 35 = 55.
                        AedIO.WriteToAED(file, aedFile, false, delegate(decimal x, UpdateState? y)
                        {
                            toUpdate(20 + (70 * x), state);
                        });

                        toUpdate(90, state);
                        // Defaults cover the boot case, which changes only the end task and keeps
                        // "Processing Intent" as the sole reply.
                        IntentTask endTask = IntentTask.fwend;
                        string expectedEnd = STATUS_PROCESSING_INTENT;
                        List<string> results = new List<string>();
                        results.Add(STATUS_PROCESSING_INTENT);

                        if (intentTask == IntentTask.fw || intentTask == IntentTask.engfw)
                        {
                            endTask = IntentTask.fwend;
                            results.Clear();
                            results.Add(STATUS_CODE_UPGRADE_DONE);
                            expectedEnd = STATUS_CODE_UPGRADE_DONE;
                        }
                        else if (intentTask == IntentTask.lang || intentTask == IntentTask.englang)
                        {
                            endTask = IntentTask.langend;
                            results.Clear();
                            results.Add(STATUS_LANG_UPGRADE_DONE);
                            results.Add(STATUS_LANG_UPGRADE_HEADER_FAIL);
                            results.Add(STATUS_LANG_UPGRADE_PACK_FAIL);
                            results.Add(STATUS_ERASE_DONE);
                            expectedEnd = STATUS_LANG_UPGRADE_DONE;
                        }
                        else if (intentTask == IntentTask.altlang)
                        {
                            endTask = IntentTask.altlangend;
                            results.Clear();
                            // The alternate-language list ends the wait on any of these replies,
                            // but only the language-done string counts as success below.
                            results.Add(STATUS_ALT_LANGUAGE_ABORTED); // Status shows as Aborted
                            results.Add(STATUS_ALTLANG_ERASE_DONE);
                            results.Add(STATUS_ALTLANG_UPGRADE_PACK_FAIL);
                            results.Add(STATUS_INVALID_DEFAULT_LANGUAGE);
                            results.Add(STATUS_LANG_UPGRADE_DONE);
                            expectedEnd = STATUS_LANG_UPGRADE_DONE; // Intent returns LangUpgradeDone even when settting an alt-language
                        }
                        else if(intentTask == IntentTask.boot)
                        {
                            endTask = IntentTask.bootend;
                        }
                        
                        // Waits up to two minutes for any listed reply; a "Bad seq." reply
                        // triggers one resynchronised resend.
                        string lineResponse = SendIntent(endTask, TimeSpan.FromMinutes(2), results.ToArray());
                        // WaitForStatuses returns the matching element itself, so equality with
                        // expectedEnd separates success from the listed failure replies.
                        if (lineResponse == expectedEnd)
                        {
                            toUpdate(100, state);
                        }
                        else
                        {
                            Logger.Instance.LogString("M11776. SendUpdateFile failed ");
                            throw new UnExpectedAEDStateException("M1176. Error, expected \"" + expectedEnd + "\", got " + this.ReadStatus());
                        }
                    }
                    else
                    {
                        Logger.Instance.LogString("M1177. SendUpdateFile failed ");
                        throw new UnExpectedAEDStateException("M1177. Error, expected \"Erase Done\", got " + this.ReadStatus());
                    }
                }
                catch (Exception ex)
                {
                    // Every exception, including the UnExpectedAEDStateException thrown above, is
                    // logged and rethrown wrapped in a new UnExpectedAEDStateException with a
                    // localised message.
                    Logger.Instance.LogString("M1107. " + ex.ToString());
                    throw new UnExpectedAEDStateException(Localize.LocalMessage("localized_msg_program_will_exit_exception", "M1107"), ex);
                }
                finally
                {
                    Globals.AllowAutoStandby();
                }
            }
        }

        /// <summary>
        /// Creates a new AED instance attached to a backing file.
        /// </summary>
        /// <param name="di">Path to save the aed instance to.</param>
        public static AED CreateNew(DirectoryInfo di)
        {
            // Creates an empty instance bound to di. Summary, configuration and event list objects
            // are pointed at their files there, but nothing is read or written, no rescues are
            // listed and the state stays Uninitialized.
            AED res = new AED();
            res.SetBackingDir(di);

            res.Data = new AEDSummaryData();
            res.Data.SetBackingFile(Path.Combine(di.FullName, SUMMARY_FILE_PATH));

            res.Configuration = new AEDConfiguration();
            res.Configuration.Parent = res;
            res.Configuration.SetBackingFile(Path.Combine(di.FullName, CONFIG_FILE_PATH));
 
            res.EventLogData = new EventMetaDataList();
            res.EventLogData.SetBackingFile(Path.Combine(di.FullName, EVENTS_FILE_PATH));

            return res;
        }

       
        public static AED LoadFromFile(DirectoryInfo di)
        {
            // Rebuilds an instance from di by loading the summary, configuration and event list;
            // any missing one shows a message and returns null. Rescues are not loaded here;
            // RefreshRescueList or LoadRescuesFromFile fill them afterwards. A full load ends
            // Ready.
            if (di == null || !di.Exists)
            {
                Logger.Instance.LogString("M1197. Invalid directory.");
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED") + " M1197");
                return null;
            }

            AED res = new AED();
            if (res == null)
            {
                Logger.Instance.LogString("M1198. Failed creating AED.");
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED") + " M1198");
            }

            // A fresh instance has no backing directory yet, so this first SetBackingDir call
            // cannot throw.
            res.SetBackingDir(di);

            res.Data = BackedByFile.LoadFromFile<AEDSummaryData>(Path.Combine(di.FullName, SUMMARY_FILE_PATH));
            if (res.Data == null)
            {
                // The failed instance is marked LoadingError but discarded, since null is
                // returned.
                res.State = AEDState.LoadingError;
                Logger.Instance.LogString("M1140. Failed loading summary data: " + di.FullName + " " + SUMMARY_FILE_PATH);
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED") + " M1140");
                return null;
            }

            res.Configuration = BackedByFile.LoadFromFile<AEDConfiguration>(Path.Combine(di.FullName, CONFIG_FILE_PATH));
            if (res.Configuration == null)
            {
                res.State = AEDState.LoadingError;
                Logger.Instance.LogString("M1141. Failed loading config data: " + di.FullName + " " + CONFIG_FILE_PATH);
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED") + " M1141");
                return null;
            }
            res.Configuration.Parent = res;

            res._eventLogData = BackedByFile.LoadFromFile<EventMetaDataList>(Path.Combine(di.FullName, EVENTS_FILE_PATH));
            if (res._eventLogData == null)
            {
                res.State = AEDState.LoadingError;
                Logger.Instance.LogString("M1142. Failed loading config data: " + di.FullName + " " + EVENTS_FILE_PATH);
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED") + " M1142");
                return null;
            }

            // Ready is reached only when all three files loaded.
            res.State = AEDState.Ready;
            return res;
        }

        /// <summary>
        /// Adds a record for each RESCUE_*.xml file in di without clearing the list first; numbers
        /// already listed are skipped. A file whose record constructor throws is logged and passed
        /// over.
        /// </summary>
        public void GenerateRescueList(DirectoryInfo di)
        {
            if (di == null || !di.Exists)
            {
                Logger.Instance.LogString("M1143. GenerateRescueList, invalid directory ");
                return;
            }
            
            foreach (FileInfo file in di.GetFiles(RESCUE_FILE_SEARCH))
            { 
                try
                {                    
                    RescueRecord record = new RescueRecord(file.Name);
                    AddRescueRecToList(record);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1144. Could not read rescue file " + file.FullName + ".  " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Clears both rescue lists, then rebuilds only the records from the file names in the
        /// backing directory, so loaded rescue objects stay empty until LoadRescuesFromFile or
        /// LoadOneRescue(addtolist) runs.
        /// </summary>
        public void RefreshRescueList()
        {
            // This local copy of the field is what the checks and file scan below use.
            DirectoryInfo backingDir = this.backingDir;
            if(backingDir == null || String.IsNullOrEmpty(backingDir.FullName) ||
                !backingDir.Exists)
            {
                Logger.Instance.LogString("M1145. RefreshRescueList, invalid directory ");
                return; 
            }
            
            try {
                if (this._rescueList != null) this._rescueList.Clear();
                if (this._rescues != null) this._rescues.Clear();
            }
            catch(Exception ex) {
                Logger.Instance.LogString("M1146. RefreshRescueList, failed clearing lists " + ex.ToString());        
            }
            // Files whose RescueRecord constructor throws are logged and left out; the rest are
            // added with duplicates by number skipped.
            foreach (FileInfo file in backingDir.GetFiles(RESCUE_FILE_SEARCH))
            { 
                try
                {
                    RescueRecord record = new RescueRecord(file.Name);                   
                    AddRescueRecToList(record);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1147. Could not read rescue file " + file.FullName + ". " + ex.ToString());
                }                   
            }                        
        }

        //Load AED rescues and matching local records and check states
        public void LoadRescuesFromFile()
        {
            // Loads every rescue file into both lists without clearing them first, so numbers
            // already present are skipped. A file that loads as null shows a message and the loop
            // continues; an exception stops the loop and sets LoadingError. Finishing the loop
            // sets Ready.
            DirectoryInfo backingDir = this.backingDir;
            if (backingDir == null || String.IsNullOrEmpty(backingDir.FullName) || String.IsNullOrEmpty(backingDir.Name) || !backingDir.Exists)
            {
                Logger.Instance.LogString("M1148. LoadRescuesFromFile, invalid directory ");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1148");
                return;
            }
            AEDRescue rescue = null;
            try
            {                
                foreach (FileInfo file in backingDir.GetFiles(RESCUE_FILE_SEARCH))
                {
                    rescue = BackedByFile.LoadFromFile<AEDRescue>(file.FullName);
                    if (rescue != null)
                    {
                        RescueRecord record = new RescueRecord(file.Name);
                        rescue.Parent = this;                     
                        // The object and its record are added separately, each with its own
                        // duplicate check by rescue number.
                        AddRescueToList(rescue);
                        AddRescueRecToList(record);
                    }
                    else
                    {
                        Logger.Instance.LogString("M1149. LoadRescuesFromFile, loadfromfile returns null");
                        MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1149");
                    }
                }
                this.State = AEDState.Ready;
            }
            catch (Exception ex)
            {
                this.State = AEDState.LoadingError;               
                Logger.Instance.LogString("M1150. Could not read rescue file " + ex.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1150");
            }
        }


        //By now, the Backingdir shoud have been set
        public static AED LoadFromFileAndRename(DirectoryInfo di)
        {
            // Loads the summary and configuration from di, then moves each rescue file not yet
            // carrying the RESCUE_D prefix to a name built from incident time, incident ID, rescue
            // number and UTC offset. Failures are recorded rather than returned as null, so a
            // partly loaded instance is still returned.
            RescueFileNameHandler nameHandler = new RescueFileNameHandler();

            bool hadFailure = false;
            AED res = new AED();
            if (res == null)
            {
                Logger.Instance.LogString("M1151. load and rename, failed constructing new AED." + di.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1151");
                return null;
            }

            // Rescue data below depends on the backing directory being set here, on a fresh
            // instance.
            res.SetBackingDir(di);
            res.Data = BackedByFile.LoadFromFile<AEDSummaryData>(Path.Combine(di.FullName, SUMMARY_FILE_PATH));
            if (res.Data == null)
            {
                Logger.Instance.LogString("M1152. load and rename, failed loading data." + di.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1152");
                hadFailure = true;
            }

            res.Configuration = BackedByFile.LoadFromFile<AEDConfiguration>(Path.Combine(di.FullName, CONFIG_FILE_PATH));
            if (res.Configuration == null)
            {
                Logger.Instance.LogString("M1153. load and rename, failed loading config." + di.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1153");
                hadFailure = true;
            }
            else
            {
                res.Configuration.Parent = res;
            }

            try
            {
                foreach (FileInfo file in di.GetFiles(RESCUE_FILE_SEARCH))
                {
                    string originalName = file.Name;
                    // Files that already have the prefix are neither renamed nor loaded into the
                    // rescue list by this method.
                    if (originalName.StartsWith(RESCUE_FILE_NEW_SEARCH)) continue;
                    
                    AEDRescue rescue = BackedByFile.LoadFromFile<AEDRescue>(file.FullName);                  
                        // A null rescue or missing incident throws here; the catch below stops all
                        // remaining renames and marks the load as failed.
                        string filename = nameHandler.GenerateRescueFilename(rescue.Data.Incident.IncidentDateTime, rescue.Data.Incident.IncidentID, rescue.Data.RescueNum, rescue.Data.SnapShotUTCOffset);
                        string originalBackingFile = rescue.GetBackingFile();
                        string parentDir = Path.GetDirectoryName(originalBackingFile);
                        string newBackingFile = Path.Combine(parentDir, filename);
                        newBackingFile = newBackingFile + ".xml";
                        // The object is pointed at the new file name, with .xml appended, before
                        // the file is moved, so later saves go to the new name.
                        rescue.SetBackingFile(newBackingFile);

                        rescue.Parent = res;

                        res.AddRescueToList(rescue);
                        // Copying before deleting keeps the original if CopyTo throws, for example
                        // when a file with the new name already exists.
                        file.CopyTo(newBackingFile);
                        file.Delete();
                    
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1154. Load and rename, could not read rescue file. " + ex.ToString());
                hadFailure = true;
            }

            // A missing event list leaves the state untouched (Uninitialized); otherwise the state
            // is Ready only when nothing above failed.
            res._eventLogData = BackedByFile.LoadFromFile<EventMetaDataList>(Path.Combine(di.FullName, EVENTS_FILE_PATH));
            if (res._eventLogData == null)
            {
                Logger.Instance.LogString("M1155. Load and rename, failed loading event log: " + di.FullName + " " + EVENTS_FILE_PATH);       
            }
            else if (!hadFailure)
            {
                res.State = AEDState.Ready;
            }
            else
            {
                res.State = AEDState.LoadingError;
            }

            return res;
        }

        /// <summary>
        /// Persist any unsaved data to the local file. This will persist all data associated with this AED instance.
        /// </summary>
        public override void SaveToDisk()
        {
            // Saves each part that is present and logs each missing one. Rescue records are not
            // saved here, as they are rebuilt from file names.
            if (this._data == null)
            {
                Logger.Instance.LogString("M1156. AED, SaveToDisck, invalid summary data");
            }
            else {
                _data.SaveToDisk();
            }

            if (this._curConfig != null)
            {
                _curConfig.SaveToDisk();
            }
            else
            {
                Logger.Instance.LogString("M1157. AED, SaveToDisck, invalid current config data");
            }

            if (this._rescues != null)
            {
                foreach (AEDRescue rescue in _rescues)
                {
                    rescue.SaveToDisk();
                }
            }
            else
            {
                Logger.Instance.LogString("M1178. AED, SaveToDisk, no data");
            }

            if (this._eventLogData != null)
            {
                _eventLogData.SaveToDisk();
            }
            else
            {
                Logger.Instance.LogString("M1158. AED, SaveToDisck, invalid current eventlog data");
            }
        
        }


        /// <summary>
        /// The backing directory can be set once; a second call throws InvalidOperationException,
        /// which is why only the factory methods call it, on new instances.
        /// </summary>
        public void SetBackingDir(DirectoryInfo di)
        {
            if (this.backingDir == null)
            {
                backingDir = di;
                return;
            }
            else
            {
                Logger.Instance.LogString("M1179. BackingDir is already set and can only be set once.");
                throw new InvalidOperationException("BackingDir is already set and can only be set once. M1179.");
            }
        }

        /// <summary>
        /// Replaces the backing directory only when di is valid and exists. Files of already-backed
        /// summary, configuration and rescue objects keep their old paths.
        /// </summary>
        public void UpdateBackingDir(DirectoryInfo di)
        {
            if (di == null || String.IsNullOrEmpty(di.FullName) || String.IsNullOrEmpty(di.Name) || !di.Exists)
            {
                Logger.Instance.LogString("M1160. Invalid new backingdir");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1160");
                return;
            }

            backingDir = di;
        }

        /// <summary>
        /// Creates a rescue parented to this AED, backed by fname plus .xml in the backing
        /// directory, and lists it with a matching record. Its data is left for the caller, which
        /// sets it and saves. The rescue is returned even when the record cannot be built.
        /// </summary>
        public AEDRescue AddNewRescue(string fname)
        {
            AEDRescue rescue = new AEDRescue();
            if (rescue == null)
            {
                Logger.Instance.LogString("M1161. add new rescue, new AEDRescue null");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1161");
                return null;
            }

            rescue.Parent = this;
            // The backing directory must already be set, otherwise reading FullName throws.
            if (!String.IsNullOrEmpty(this.backingDir.FullName))
            {
                rescue.SetBackingFile(Path.Combine(this.backingDir.FullName, fname + ".xml"));
            }
            else
            {
                Logger.Instance.LogString("M1162. add new rescue, backingDir.Fullname is null");
            }
            // AddRescueToList refuses a rescue whose Data is null, so the listing depends on the
            // state of a new AEDRescue.
            AddRescueToList(rescue);
            try
            {
                // The record is built from the same file name the rescue saves to, which keeps the
                // two lists aligned.
                RescueRecord record = new RescueRecord(fname + ".xml");
                AddRescueRecToList(record);                
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1163. Could not read rescue file " + fname +".xml.  "+ ex.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M1163");
            }

            return rescue;
        }

        /// <summary>
        /// Converts a UTC time into the device's configured zone when its time-zone field is
        /// defined and resolves; otherwise the time is returned labelled as UTC.
        /// </summary>
        public LocalDateTime ConvertToAEDLocalTime(DateTime utcTime)
        {
            if (this.Configuration != null && this.Configuration.Data != null && this.Configuration.Data.TimeZoneFld != null && this.Configuration.Data.TimeZoneFld.IsDefined)
            {
                TimeZoneInfo info = this.Configuration.Data.SelectedTimeZone;
                if (info != null)
                {
                    // TimeZoneInfo.ConvertTimeFromUtc throws ArgumentException when utcTime has
                    // DateTimeKind.Local, so callers must pass a UTC or unspecified time.
                    return new LocalDateTime(TimeZoneInfo.ConvertTimeFromUtc(utcTime, info), info);
                }
                else
                {
                    // When timezoneinfo cannot be found, use UTC with Unspecified offset.
                    return new LocalDateTime(utcTime, TimeZoneInfo.Utc); // display UTC time
                }                             
            }
            else
            {
                return new LocalDateTime(utcTime, TimeZoneInfo.Utc); // display UTC time
            }
        }

        /// <summary>
        /// Variant taking an explicit offset: when the time-zone field is defined, conversion is
        /// left to Globals with that offset; otherwise the time is shown as UTC.
        /// </summary>
        public LocalDateTime ConvertToAEDLocalTime(DateTime utcTime, int TimeZoneOffset)
        {
            if (this.Configuration != null && this.Configuration.Data != null && this.Configuration.Data.TimeZoneFld != null && this.Configuration.Data.TimeZoneFld.IsDefined)
            {
                return Globals.ConvertToAEDLocalTime(utcTime, TimeZoneOffset);
            }
            else
            {
                return new LocalDateTime(utcTime, TimeZoneInfo.Utc); // display UTC time
            }
        }



        /// <summary>
        /// If the rescuenumber does exist in the onaed state record, update the rescue's onaed state as well. 
        /// </summary>
        /// <param name="resNumber"></param>
        /// <returns></returns>
        public bool IsExistingRescue(int resNumber) 
        {
            // Sets IsOnAed on the first record with this number and returns true; when none match
            // it changes nothing and returns false.
            foreach (RescueRecord rescueRecord in this.RescueList)
            {
                if (rescueRecord.RescueNumer == resNumber)
                {
                    rescueRecord.IsOnAed = true;
                    return true;
                }
            }
            return false;        
        }


        /// <summary>
        /// Forwards the serial to AEDStore; Shutdown calls this before sending its intent.
        /// </summary>
        private void DissociateRec(String serial)
        {
            AEDStore.Instance.DissociateAED(serial);            
        }
    }
}
