using AEDManagerCore;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AEDManager
{
    /// <summary>
    /// Reached only through Instance, since the constructor is private. Two static locks split the
    /// state: m_AEDsLock covers the record dictionary and the merge and clear paths, and
    /// m_loadingAEDsLock covers the list of records still loading.
    /// </summary>
    public class AEDStore
    {
        // This class helps manage all the AEDs found
        private static string APP_DATA_PATH = "Data";
        /// <summary>
        /// Utility.VolumeLabel(d) is compared with this exact string. Only a ready drive carrying
        /// this label is read as a directly connected AED; every other ready removable or fixed
        /// drive is scanned for export folders instead.
        /// </summary>
        public const string AED_VOLUME_LABEL = "CSCHAMMER";
        /// <summary>
        /// Name of the database file. It sits directly in Globals.AppDataDirectory, not inside the
        /// Data folder, and the constructor hands its full path to AedDb.
        /// </summary>
        public const string AED_DABASE_FILENAME = "AEDManagerdb.bin";

        /// <summary>
        /// These tag names are shared by ImportAED, ExportAED and ExportSingleRescue. ImportAED
        /// finds sections with SelectSingleNode on these names, so renaming one stops files written
        /// under the old name from importing.
        /// </summary>
        public const string AED_ROOT_TAG = "AEDExport";
        public const string AED_TAG = "AED";
        public const string CONFIG_TAG = "Config";
        public const string EVENTS_TAG = "Events";
        public const string EVENT_ROW_TAG = "EventRow";
        public const string RESCUES_TAG = "Rescues";
        public const string RESCUE_TAG = "Rescue";

         #region singleton, constructor

        // This class is a singleton
        private static AEDStore _instance;
        /// <summary>
        /// The Data folder under the application data directory. CreateAED makes one GUID-named
        /// subfolder here for every AED it creates, and DeleteAEDFiles removes those subfolders.
        /// </summary>
        private DirectoryInfo rootDir; 
        private string m_dbPath;
        /// <summary>
        /// Opened once in the constructor. Every lookup by serial, every record creation and every
        /// save goes through this object.
        /// </summary>
        private AedDb m_aedDB;        
        private AED m_connectedAED;
        /// <summary>
        /// The temporary AED of a direct connection whose load has not finished. It is set before
        /// loading starts and cleared only after a successful merge, so HandleDriveRemoval can
        /// delete its folder. A failed load leaves it set.
        /// </summary>
        private AED loadingAED;

        // Loading status of AEDs
        private static object m_loadingAEDsLock = new object();
        /// <summary>
        /// The keys are the records currently shown as loading; the value written is always true.
        /// Readers use LoadingAEDs, which copies the keys under m_loadingAEDsLock.
        /// </summary>
        private Dictionary<AedRecord, bool> m_loadingAEDs;
        /// <summary>
        /// Raised through onAEDStateChange. It can be raised from the WMI watcher's event thread
        /// and from the background refresh thread, so handlers are not always on the UI thread.
        /// </summary>
        public event EventHandler AEDStateChanged;
        /// <summary>
        /// Non-null while drive events are being watched. StartWatchingDrivesBackground replaces it
        /// and StopWatchingDrivesBackground stops it and sets it to null.
        /// </summary>
        private ManagementEventWatcher m_mew;

        /// <summary>
        /// Each access asks the AedDb for its dictionary. The rest of the class uses the AED serial
        /// number as the key, for example in ContainsKey(newAED.Data.Serial) and
        /// Remove(aedToRemove.Serial).
        /// </summary>
        private IDictionary<string, AedRecord> m_AEDs
        {
            get
            {
                return m_aedDB.GetAedDict();
            }                       
        }
        /// <summary>
        /// Static, so it is shared by every use of the store. The list properties, AddAED and the
        /// clear methods take it. ConnectedAEDs and DisconnectedAEDs take m_loadingAEDsLock while
        /// holding it, so nested locking must keep that order.
        /// </summary>
        private static Object m_AEDsLock = new Object();
        /// <summary>
        /// Maps a WMI DeviceID (for Win32_LogicalDisk a drive name such as "E:") to the record
        /// loaded from that drive. An entry blocks reloading the same drive until
        /// HandleDriveRemoval removes it.
        /// </summary>
        private Dictionary<string, AedRecord> deviceMapping;

        /// <summary>
        /// Creates the store on the first read. Later reads return the same object.
        /// </summary>
        public static AEDStore Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AEDStore();
                }
                if (_instance == null)
                {
                    Logger.Instance.LogString("AEDStore, Instance, Failed creating instance.");
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2201");
                }
                return _instance;
            }
        }

        /// <summary>
        /// Builds the database path, creates the Data folder if it is missing and opens the AedDb.
        /// The file system and the database are touched only here, the first time Instance is read.
        /// </summary>
        private AEDStore()
        {
            m_dbPath = Path.Combine(Globals.AppDataDirectory.FullName, AED_DABASE_FILENAME);
            deviceMapping = new Dictionary<string, AedRecord>();
            m_loadingAEDs = new Dictionary<AedRecord, bool>();
            loadingAED = null;
            rootDir = new DirectoryInfo(Path.Combine(Globals.AppDataDirectory.FullName, APP_DATA_PATH));
            if (!rootDir.Exists)
            {
                rootDir.Create();                
            }
            
            lock (m_AEDsLock)
            {
                // Load the list of all connected and disconnected AEDs                
                m_aedDB = new AedDb(m_dbPath);                
            }

            // If any of the three collections is missing after construction, error M2202 is logged
            // and shown to the user, but the instance is still returned.
            if (m_aedDB == null || deviceMapping == null || m_loadingAEDs == null)
            {
                Logger.Instance.LogString("M2202: AEDStore, AEDStore, Failed creating instance.");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2202");
            }
        }

        #endregion

        #region Events
        // Fires when the state of an AED changes
        private void AEDStore_StateChanged(object sender, EventArgs e)
        {
            // Every AED made by CreateAED reports here. Only AED senders touch the loading list;
            // any other sender falls straight through to onAEDStateChange.
            if (sender is AED)
            {
                lock (m_loadingAEDsLock)
                {
                    AED aed = (AED)sender;
                    Logger.Instance.LogString(aed.BackingDir.FullName + " " + aed.State.ToString() + " " + aed.ConnectedState.ToString());
                    // Get the new state
                    if (aed != null)
                    {
                        // The record is looked up by serial only when the AED has summary data.
                        // Without data, matchingRecord stays null and neither branch below changes
                        // anything.
                        AedRecord matchingRecord = aed.Data != null ? m_aedDB.FindAedBySerial(aed.Data.Serial) : null;
                        if (aed.Data != null && !String.IsNullOrEmpty(aed.Data.Serial))
                        {
                            // This AED has data
                            if (matchingRecord != null)
                            {
                                // The AED's state is copied onto its record. If that record still
                                // reports IsLoading, it is (re)added to m_loadingAEDs so the
                                // loading list shows it.
                                matchingRecord.UpdateState(aed.State);
                                if (matchingRecord.IsLoading)
                                {
                                    m_loadingAEDs[matchingRecord] = true;
                                }
                            }
                            else
                            {
                                // An AED whose serial the database does not know returns here and
                                // raises no AEDStateChanged at all.
                                return;
                            }
                        }
                        else if (matchingRecord != null && !matchingRecord.IsLoading && m_loadingAEDs.ContainsKey(matchingRecord))
                        {
                            //Loading done.   Remove from list
                            m_loadingAEDs.Remove(matchingRecord);
                        }
                    }
                }
            }
            // Reached for non-AED senders, for AEDs without a serial and for known serials. The
            // lock has been released by this point, so handlers do not run under
            // m_loadingAEDsLock.
            onAEDStateChange();
        }

        /// <summary>
        /// Public so other code can force a refresh. The null check lets it be called when nothing
        /// has subscribed.
        /// </summary>
        public void onAEDStateChange()
        {
            if (AEDStateChanged != null)
            {
                AEDStateChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Methods
        // Removes all aeds from the global list, but does not delete the data
        public void ClearAEDsFromSession()
        {
            // Empties the record dictionary, the database and deviceMapping under m_AEDsLock
            // without saving the database. m_loadingAEDs and the GUID folders are left as they
            // are; DeleteAEDFiles removes the folders. The event is raised inside the lock, so
            // handlers on other threads that read the lists wait until handlers here return.
            lock (m_AEDsLock)
            {
                Logger.Instance.LogString("Start to clear AED database");
                m_AEDs.Clear();
                m_aedDB.Clear();
                deviceMapping.Clear();
                Logger.Instance.LogString("Finished clearing AED database");
                onAEDStateChange();
            }
        }

        /// <summary>
        /// Removes the record from the database and from the dictionary (keyed by the record's own
        /// Serial), then saves immediately, so the removal persists even if the application closes
        /// next.
        /// </summary>
        public void ClearAEDfromDB(AedRecord aedToRemove)
        {
            lock (m_AEDsLock)
            {
                m_aedDB.RemoveAed(aedToRemove);
                m_AEDs.Remove(aedToRemove.Serial);
                m_aedDB.Save();
                onAEDStateChange();
            }
        }
        /// <summary>
        /// Returns a new list of the keys, so callers can enumerate while other threads add or
        /// remove loading records.
        /// </summary>
        public IEnumerable<AedRecord> LoadingAEDs
        {
            get
            {
                lock (m_loadingAEDsLock)
                {
                    var aeds = new List<AedRecord>(m_loadingAEDs.Keys);
                    return aeds;
                }

            }
        }

        // Returns an enumeration of the connected AEDs.
        public IEnumerable<AedRecord> ConnectedReadyAEDs
        {
            get
            {
                lock (m_AEDsLock)
                {
                    // Database records for which IsConnectedAndLoaded() holds. Records that exist
                    // only in the loading list are not included.
                    var aeds = new List<AedRecord>(from x in m_AEDs.Values where x.IsConnectedAndLoaded() select x);
                    return aeds;
                }
            }
        }

        // Returns an enumeration of the connected AEDs.
        public IEnumerable<AedRecord> ConnectedAEDs
        {
            get
            {
                lock (m_AEDsLock)
                {
                    // Joins connected database records with connected records from the loading
                    // list. LoadingAEDs takes m_loadingAEDsLock while m_AEDsLock is held.
                    // HandleAEDDetection checks this count to refuse a second device.
                    var aeds = new List<AedRecord>((from x in m_AEDs.Values where x.IsConnected select x).Concat(from x in LoadingAEDs where x.IsConnected select x));
                    return aeds;
                }
            }
        }

        // Returns an enumeration of the disconnected AEDs
        public IEnumerable<AedRecord> DisconnectedAEDs
        {
            get
            {
                lock (m_AEDsLock)
                {
                    // Database records are filtered with IsConnectedAED(), while loading records
                    // are filtered with the IsConnected property. HandleDriveRemoval walks this
                    // list to clear stale drive links.
                    var disconnected = new List<AedRecord>((from x in m_AEDs.Values where !x.IsConnectedAED() select x).Concat(from x in LoadingAEDs where !x.IsConnected select x));
                    return disconnected;
                }
            }
        }

        // Returns an enumeration of all AEDs
        public IEnumerable<AedRecord> AllAEDs
        {
            get
            {
                lock (m_AEDsLock)
                {
                    // Database records only. Records that are still loading are not in this list.
                    var all = new List<AedRecord>(m_AEDs.Values);
                    return all;
                }
            }
        }

        /// <summary>Create an AED in the backing store.</summary>                
        public AED CreateAED()
        {
            // Each call creates a new GUID-named folder under Data and a fresh AED in it. It also
            // subscribes AEDStore_StateChanged, so the store follows every state change of the new
            // AED. The folder stays until DeleteFiles or DeleteAEDFiles removes it.
            DirectoryInfo subdir = rootDir.CreateSubdirectory(Guid.NewGuid().ToString());
            AED backingStoreAED = AED.CreateNew(subdir);
            backingStoreAED.StateChanged += new System.EventHandler(AEDStore_StateChanged);
            return backingStoreAED;
        }

        /// <summary>
        /// Passes the record to the database, which supplies the AED object for it.
        /// </summary>
        public AED GetAed(AedRecord aedrec)
        {

            return m_aedDB.GetAED(aedrec);

        }
        /// <summary>
        /// Deletes the AED's backing folder with everything in it. An exception is logged as M2203
        /// and not rethrown, so callers continue even when files are locked.
        /// </summary>
        public void DeleteFiles(AED aed)
        {
            if (aed.BackingDir.Exists)
            {
                try
                {
                    aed.BackingDir.Delete(true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M2203: Failed deleting AED data files. " + ex.ToString());
                }
            }
        }

        // Clears the AED folder in appdata
        public void DeleteAEDFiles()
        {
            // Each subfolder is deleted on its own, so one failure (logged as M2204) does not stop
            // the others. Files lying directly in the Data folder are kept.
            foreach (DirectoryInfo subdir in rootDir.GetDirectories())
            {
                try
                {
                    subdir.Delete(true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M2204: Failed deleting AED data files " + ex.ToString());
                }
            }
        }

        // Start the process that detects when a new device is connected.
        public void StartWatchingDrives()
        {            
            // The watcher is started before the snapshot scan, so a drive inserted while the scan
            // runs is still reported by an event. The deviceMapping check in HandleAEDDetection
            // stops an already mapped labelled drive from being loaded twice.
            StartWatchingDrivesBackground();
            StartRefreshFromDrives();    
        }

        // Stop detecting the insertion / removal of devices
        public void StopWatchingDrives()
        {
            // Only the event watcher is stopped. A refresh thread that is already running finishes
            // its scan.
            StopWatchingDrivesBackground();
        }

        // Create a watcher that raises an event when a drive is mounted or removed.
        private void StartWatchingDrivesBackground()
        {
            // Calling this twice replaces the existing watcher instead of adding a second one.
            if (m_mew != null)
            {
                StopWatchingDrivesBackground();
            }

            // __InstanceOperationEvent covers creation, deletion and modification of
            // Win32_LogicalDisk instances, and WithinInterval of one second sets how often WMI
            // polls. OnDriveChanged acts only on creation and deletion, so modification events are
            // ignored.
            WqlEventQuery m_query = new WqlEventQuery();
            m_query.EventClassName = "__InstanceOperationEvent";
            m_query.Condition = "TargetInstance ISA 'Win32_LogicalDisk'";
            m_query.WithinInterval = new TimeSpan(0, 0, 1);            
            m_mew = new ManagementEventWatcher(m_query);
            
            // EventArrived is raised on a WMI thread, so everything OnDriveChanged reaches runs
            // off the UI thread.
            m_mew.EventArrived += new EventArrivedEventHandler(OnDriveChanged);
            m_mew.Start();
        }

        private void StopWatchingDrivesBackground()
        {
            if (m_mew != null)
            {
                m_mew.Stop();
                m_mew = null;
            }
        }

        /// <summary>
        /// Reads DriveType and Name from a Win32_LogicalDisk instance. Only DriveType values 2 and
        /// 3 yield a DriveInfo; any other value returns null and callers skip the drive.
        /// </summary>
        private DriveInfo GetAEDDrive(ManagementBaseObject drive)
        {
            UInt32 driveType = (UInt32)drive.Properties["DriveType"].Value;
            string deviceID = (string)drive.Properties["DeviceID"].Value;
            string name = (string)drive.Properties["Name"].Value;
            // Check the drive type
            if (driveType == 2 || driveType == 3)
            {
                return new DriveInfo(name);
            }
            return null;
        }
        // Called whenever a drive is inserted or removed
        private void OnDriveChanged(object sender, EventArrivedEventArgs e)
        {
            try
            {
                // The event class name tells arrival from removal. Any exception in either path is
                // caught below and logged, so it never escapes into the watcher's thread.
                string eventType = e.NewEvent.ClassPath.ClassName;
                if (eventType == "__InstanceCreationEvent")
                {
                    // TargetInstance is the Win32_LogicalDisk that appeared. Its DeviceID becomes
                    // the deviceMapping key for whatever gets loaded from it.
                    ManagementBaseObject drive = (ManagementBaseObject)e.NewEvent["TargetInstance"];
                    DriveInfo driveInfo = GetAEDDrive(drive);
                    if (driveInfo != null)
                    {
                        string deviceID = (string)drive.Properties["DeviceID"].Value;
                        HandleAEDDetection(driveInfo, deviceID);
                    }
                }
                else if (eventType == "__InstanceDeletionEvent")
                {
                    ManagementBaseObject drive = (ManagementBaseObject)e.NewEvent["TargetInstance"];
                    string deviceID = (string)drive.Properties["DeviceID"].Value;
                    // Removal does not filter by drive type. An unmapped DeviceID skips the record
                    // cleanup, but the disconnected-record sweep, the event and the loadingAED
                    // cleanup in HandleDriveRemoval still run.
                    HandleDriveRemoval(deviceID);
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex);
            }
        }
        // Clear the AED from the global list (deviceMapping flag too)
        private void HandleDriveRemoval(string deviceID)
        {
            // Set when the removed drive held a USB export copy. The loop below then also resets
            // any other disconnected record still marked USB-connected.
            bool usbRemoved = false;

            // This is an actual AED (mapped by Device ID)
            if (!string.IsNullOrEmpty(deviceID) && deviceMapping.ContainsKey(deviceID))
            {
                AedRecord aed2Remove = deviceMapping[deviceID];
                if (aed2Remove != null)
                {
                    // Clearing USBConnected reopens HandleAEDDetection, which refuses new drives
                    // while it is true.
                    if (aed2Remove.IsConnectedUsb())
                    {
                       USBConnected = false;
                       usbRemoved = true;
                    }
                    if (aed2Remove.Aed != null)
                    {
                        if (aed2Remove.Aed.IsUSB)
                        {
                            aed2Remove.Aed.IsUSB = false;
                        }                    
                    }
                    // The database marks the record disconnected and listeners are told at once;
                    // the rest of the cleanup follows.
                    m_aedDB.AedDisconnected(aed2Remove);
                    onAEDStateChange();
                }
                if (aed2Remove.Aed != null)
                {
                    aed2Remove.Aed.Drive = null;
                    // Unsaved configuration edits are reverted unless a configuration write is in
                    // progress (IsSettingConfig), so a write in flight is not undone.
                    if (!aed2Remove.Aed.IsSettingConfig && aed2Remove.Aed.Configuration != null && aed2Remove.Aed.Configuration.Data != null)
                    {
                        aed2Remove.Aed.Configuration.Data.RevertChanges();
                    }
                }
                // Removing the mapping lets the same drive name be loaded again as a new device on
                // its next insertion.
                aed2Remove.UpdateConnState(AedRecord.AedConnection.Not_Connected);
                deviceMapping.Remove(deviceID);
                // The loading list is changed only under its lock. A record removed mid-load
                // disappears from LoadingAEDs.
                lock (m_loadingAEDsLock)
                {
                    // If the AED was being loaded, remove it from loading list.
                    if (m_loadingAEDs.ContainsKey(aed2Remove))
                    {
                        m_loadingAEDs.Remove(aed2Remove);
                    }

                    // m_connectedAED is cleared on the removal of any mapped drive, whichever
                    // record was mapped to it.
                    if (m_connectedAED != null)
                    {
                        m_connectedAED.DeviceID = null;
                        m_connectedAED.Drive = null;
                        m_connectedAED = null;                        
                    }
                }                
            }

            // Now cycle thorugh all of the disconnected AEDs to see if there are any that
            // were connected to the same drive.  If so, clear their drives.  
            foreach (AedRecord aed in DisconnectedAEDs)
            {
                //usb connected, but we still had the AED True, so undo that
                if (usbRemoved && aed.IsConnectedUsb())
                {
                    // Runs only when the removed drive was a USB export copy. Any disconnected
                    // record still showing a USB connection is set to Not_Connected.
                    aed.SetConnectionState(AedRecord.AedConnection.Not_Connected);                                  
                }

                // Matches by DeviceID string equality. A record loaded earlier from the same drive
                // name loses its drive link even if it was never in deviceMapping.
                if (aed.DeviceID == deviceID)
                {
                    // We found a match for a disconnected AED, so disconnect it.

                    // This device is no longer attached to the computer
                    aed.SetConnectionState(AedRecord.AedConnection.Not_Connected);

                    // No device is attached
                    aed.DeviceID = null;

                    if (aed.Aed != null)
                    {
                        // The record's AED drops its USB flag and reverts unsaved configuration
                        // edits, under the same IsSettingConfig guard as above.
                        aed.Aed.IsUSB = false;
                        if (!aed.Aed.IsSettingConfig && aed.Aed.Configuration != null && aed.Aed.Configuration.Data != null)
                        {
                            aed.Aed.Configuration.Data.RevertChanges();
                        }

                        // All of the rescues on the AED are no longer that.
                        foreach (AEDRescue rescue in aed.Aed.Rescues)
                        {
                            if (rescue.Data != null)
                            {
                                // Each loaded rescue is marked as no longer on the device.
                                rescue.Data.SetOnAed(false);

                                // Revert extended data as well
                                if (rescue.Data.ExtendedData != null && rescue.Data.ExtendedData.Fields != null)
                                {
                                    foreach (XMLField field in rescue.Data.ExtendedData.Fields)
                                    {
                                        // OrigValue replaces Value, so edits to extended rescue
                                        // fields that were never saved are discarded.
                                        field.Value = field.OrigValue;
                                    }
                                }
                            }
                        }

                        // All of the rescues on the AED are no longer that.
                        if (aed.Aed != null && aed.Aed.RescueList!= null)
                        {
                            foreach (RescueRecord rescue in aed.Aed.RescueList)
                            {
                                // The lightweight RescueRecord list carries its own IsOnAed flag,
                                // which is cleared separately from the loaded rescues above.
                                rescue.IsOnAed= false;
                            }
                        }
                        // Saving to disk should reset all Saverescue "onAED" to false, 
                        aed.Aed.SaveToDisk();
                    }

                }
            }

            // Raise the event
            onAEDStateChange();
            // Runs for every removal, mapped or not. A temporary AED left by an unfinished or
            // failed direct load has its GUID folder deleted and is forgotten.
            if( loadingAED != null)
            {
                DeleteFiles(loadingAED);
                loadingAED = null;
            }
        }

        // If USB Flash is detected, and we have not loaded from it before, then load it.
        public bool USBConnected { get; set; }

        /// <summary>
        /// Acts only when no AED is connected, no USB copy is active and nothing is loading, so one
        /// device is handled at a time. A ready drive with the AED label is read directly, once per
        /// DeviceID. Any other ready removable or fixed drive is scanned for export folders; fixed
        /// local disks are scanned too. A drive that is not ready is ignored.
        /// </summary>
        private void HandleAEDDetection(DriveInfo d, string deviceID)
        {
            // No connected AEDs
            if (ConnectedAEDs.ToList().Count < 1
                // No AED via USB
                && USBConnected == false
                // No AEDs are being loaded currently
                && LoadingAEDs.ToList().Count < 1)
            {
                // Is this the AED?
                if (d.IsReady && Utility.VolumeLabel(d) == AED_VOLUME_LABEL)
                {
                    // Load the data from the AED                    
                    if (!deviceMapping.ContainsKey(deviceID))
                    {
                        // There's a new AED!
                        AED tempAED = CreateAED();
                        // If creation returns null, error M2205 is logged and shown, and nothing
                        // is mapped.
                        if (tempAED == null)
                        {
                            Logger.Instance.LogString("M2205: AEDStore, HandleAEDDetection, Failed creating temp AED.");
                            MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2205");
                            return;
                        }
                        // Remembering the temporary AED lets HandleDriveRemoval delete its folder
                        // if the drive goes away before loading ends.
                        loadingAED = tempAED;

                        // Tell the temporary AED where it is on disk.
                        tempAED.Drive = d;
                        bool loaded = false;
                        // Grab the summary data - Don't reload other data yet because we may find an existing copy
                        //  of this data in the backing store
                        try
                        {
                            // Only the summary is read first, so the serial is known before the
                            // stored copy is looked up. If reading throws, the catch maps the
                            // DeviceID anyway, which makes later scans skip this drive until
                            // removal, and loading still continues below.
                            tempAED.LoadSummaryData();
                        }
                        catch (Exception ex)
                        {
                            // Something happened loading.  Don't try reloading this AED.
                            deviceMapping[deviceID] = m_aedDB.CreateRecord(tempAED);
                            Logger.Instance.LogString("M2206: AEDStore, HandleAEDDetection, Failed loading summary." + ex.ToString());
                            Utility.LogException(ex);
                        }

                        // Find the existing copy of this AED in the backing store, if any.
                        AED aedFromBackingStore = FindLoadExistingAed(tempAED);

                        // A separate record stands for the device while it loads. It is marked
                        // AED_Connected and Loading and put in m_loadingAEDs, and the event lets
                        // the UI show progress before the long load.
                        AedRecord loadingAedRec = m_aedDB.CreateRecord(tempAED);
                        loadingAedRec.SetConnectionState(AedRecord.AedConnection.AED_Connected);
                        loadingAedRec.SetLoadingState(AedRecord.LoadingState.Loading);
                        m_loadingAEDs[loadingAedRec] = true;
                        onAEDStateChange();

                        // Load the rest of the AED.  This can take a while.
                        try
                        {
                            // The stored copy, null for an unknown serial, is passed in so data
                            // already held need not be duplicated. On failure the drive is mapped,
                            // the loading record is dropped and loadingAED stays set.
                            tempAED.LoadAllData(aedFromBackingStore);
                            loaded = true;
                        }
                        catch (Exception ex)
                        {
                            // Something happened loading.  Don't try reloading this AED.
                            deviceMapping[deviceID] = m_aedDB.CreateRecord(tempAED);
                            m_loadingAEDs.Remove(loadingAedRec);
                            Logger.Instance.LogString("M2206: AEDStore, HandleAEDDetection, Failed loading all data." + ex.ToString());
                            Utility.LogException(ex);
                        }

                        // After a successful load the loading record leaves the list. AddAED
                        // merges by serial and returns the database record, which is a different
                        // object from loadingAedRec.
                        if (loaded == true)
                        {
                            // Completed Loading
                            m_loadingAEDs.Remove(loadingAedRec);

                            // Merge any new data with the backing store
                            AedRecord addedRec = AddAED(tempAED, deviceID);
                            // The merged record is marked AED_Connected and Loaded. The loading
                            // record is also set to Loaded, although nothing keeps it after this.
                            addedRec.SetConnectionState(AedRecord.AedConnection.AED_Connected);
                            addedRec.SetLoadingState(AedRecord.LoadingState.Loaded);
                            loadingAedRec.SetLoadingState((AedRecord.LoadingState.Loaded));

                            // The DeviceID is stored on the record and in deviceMapping so removal
                            // finds it. loadingAED is cleared so a later removal does not delete
                            // the merged data's folder.
                            addedRec.DeviceID = deviceID;
                            deviceMapping[deviceID] = addedRec;
                            USBConnected = false;
                            loadingAED = null;

                            // Go back and lock or unlock any config values
                            addedRec.Aed.UpdateOnAedStates();
                        }

                        // The event is raised whether loading succeeded or failed, so the UI
                        // always leaves the loading display.
                        onAEDStateChange();
                        return;
                    }

                }
                // Is the USB drive (flash) connected? (Mono on Linux reports a stick as Fixed.)
                else if (d.IsReady && (d.DriveType == DriveType.Removable || d.DriveType == DriveType.Fixed))
                {
                    // Check the folders to see if AED data exists
                    try
                    {
                        // Each CSCG5_* folder at the drive root may hold several utc<digits>
                        // folders, and each one is a separate export. The pattern is anchored and
                        // case-sensitive, so "UTC12" or "utc12a" is skipped. The digits are
                        // seconds after Globals.EPOCH: "utc3600" gives EPOCH plus one hour. Digits
                        // too long for a long make long.Parse throw, and the outer empty catch
                        // then ends the scan of this drive.
                        DirectoryInfo usbDir = d.RootDirectory;

                        foreach (DirectoryInfo garvanex5Dir in usbDir.GetDirectories("CSCG5_*"))
                        {
                            foreach (DirectoryInfo utcDir in garvanex5Dir.GetDirectories())
                            {
                                // Is it a valid folder?
                                Regex utcFolderRegex = new Regex(@"^utc(\d+)$");
                                Match m = utcFolderRegex.Match(utcDir.Name);
                                if (m.Success)
                                {
                                    // Get the UTC time as an integer
                                    long utc = long.Parse(m.Groups[1].Value);
                                    // Convert the UTC time to a date time.
                                    DateTime garvanex5time = Globals.EPOCH.AddSeconds(utc);

                                    // Check for the existance of the necessary files
                                    FileInfo summary = new FileInfo(Path.Combine(utcDir.FullName, "SUMMARY.ADX"));
                                    // Only SUMMARY.ADX and Config.ADX are required. The errors,
                                    // rescues and event log files are read only if present, and
                                    // their format files are passed along by path.
                                    FileInfo config = new FileInfo(Path.Combine(utcDir.FullName, "Config.ADX"));
                                    FileInfo errors = new FileInfo(Path.Combine(utcDir.FullName, "Errors.ADX"));
                                    FileInfo saverescues = new FileInfo(Path.Combine(utcDir.FullName, "Rescues.ADX"));
                                    FileInfo eventlog = new FileInfo(Path.Combine(utcDir.FullName, "DEVOPLOG.BIN"));
                                    FileInfo resformat = new FileInfo(Path.Combine(utcDir.FullName, "RESFRMT.ADX"));
                                    FileInfo logformat = new FileInfo(Path.Combine(utcDir.FullName, "LOGFORMT.ADX"));

                                    // Make sure the summary and config exist, then continue
                                    if (summary.Exists && config.Exists)
                                    {
                                        // Load the data
                                        AED aedFromUSB = CreateAED();
                                        // The folder's timestamp becomes the AED's last-connected
                                        // time, not the time of insertion.
                                        aedFromUSB.LastConnectedDateTime = garvanex5time;

                                        try
                                        {
                                            // The summary supplies the serial used to find a
                                            // stored copy, which LoadRescues and LoadEvents then
                                            // receive. If the summary yields no data, no record is
                                            // added for this folder.
                                            aedFromUSB.LoadSummaryData(summary);
                                            // Get data to the extent possible
                                            AED aedFromBackingStore = FindLoadExistingAed(aedFromUSB);
                                            if (aedFromUSB.Data != null)
                                            {
                                                // Load the data
                                                aedFromUSB.State = AEDState.Loading;                                                
                                                if (config.Exists)
                                                    aedFromUSB.LoadConfig(config.FullName);
                                                if (errors.Exists)
                                                    aedFromUSB.LoadErrors(errors.FullName);
                                                if (saverescues.Exists)
                                                    aedFromUSB.LoadRescues(saverescues.FullName, resformat.FullName, aedFromBackingStore);
                                                if (eventlog.Exists)
                                                    aedFromUSB.LoadEvents(eventlog.FullName, logformat.FullName, aedFromBackingStore);
                                                // The state is set back to Ready before AddAED,
                                                // which throws for any AED that is not Ready.
                                                aedFromUSB.State = AEDState.Ready;
                                                // IsUSB makes AddAED mark a merged existing record
                                                // Usb_Connected.
                                                aedFromUSB.IsUSB = true;

                                                aedFromUSB.DeviceID = deviceID;
                                                AedRecord aedRecFromUSBFlash = AddAED(aedFromUSB, deviceID);
                                                // Every valid utc folder on the drive is processed.
                                                // The mapping ends up pointing at the last one
                                                // merged, and USBConnected then blocks further
                                                // drives until this one is removed.
                                                deviceMapping[deviceID] = aedRecFromUSBFlash;
                                              
                                                USBConnected = true;

                                                onAEDStateChange();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A folder that fails to read is logged, and its
                                            // temporary AED is marked Uninitialized and deleted.
                                            // The other folders are still tried.
                                            Logger.Instance.LogString("Could not read from flash drive folder \"" + utcDir.FullName + "\" Exception: " + ex.ToString());
                                            Logger.Instance.LogString("M2207: AEDStore, HandleAEDDetection, Failed loading summary." + ex.ToString());
                                            // Delete the temporary files
                                            aedFromUSB.State = AEDState.Uninitialized;
                                            DeleteFiles(aedFromUSB);
                                        }

                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new aed to the global list of AEDs.  If it's already there, it updates it with the newAED data/timestamp etc
        /// newAED must be loaded.  Data is merged into the existing AED.
        /// </summary>
        /// <param name="newAED"></param>
        private AedRecord AddAED(AED newAED, string deviceID)
        {
            // A null AED is logged as M2208 and yields null instead of an exception.
            if (newAED == null)
            {
                Logger.Instance.LogString("M2208: AEDStore, AddAED, Invalid AED.");
                    return null;
            }
            lock (m_AEDsLock)
            {

                // The AED must be Ready. Otherwise ArgumentOutOfRangeException is thrown while
                // m_AEDsLock is held, and the lock is released as the exception leaves.
                if (newAED.State != AEDState.Ready)
                {
                    Logger.Instance.LogString("M2209: AEDStore, AddAED. The newAED AED must be loaded.");
                    // Wasn't loaded yet
                    throw new ArgumentOutOfRangeException("newAED", "The newAED AED must be loaded");
                }

                // Find the same existing AED if it exists
                AED findAed = null;
                // Without summary data or a serial there is no key to merge on: error M2210 is
                // shown and null is returned.
                if (newAED.Data == null || String.IsNullOrEmpty(newAED.Data.Serial))
                {
                    Logger.Instance.LogString("M2210: AEDStore, AddAED. Invalid summary data or sn.");
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2210");
                    return null;
                }
                // An existing entry for the serial means the new data is merged into the stored
                // AED instead of creating a second record.
                if (m_AEDs.ContainsKey(newAED.Data.Serial))
                {
                    findAed = m_aedDB.GetAED(newAED.Data.Serial);
                }

                // The DeviceID is stamped on the new AED in both branches. ImportAED passes "" and
                // ImportAedRawData passes null.
                newAED.DeviceID = deviceID;

                // For an unknown serial the event is raised before the database adds the AED, and
                // the new record is returned.
                if (findAed == null)
                {
                    onAEDStateChange();
                    // Just add it to the global list
                    return m_aedDB.AddAed(newAED);
                }
                else
                {

                    // The stored AED must also be Ready. Otherwise InvalidOperationException is
                    // thrown and nothing is merged.
                    if (findAed.State != AEDState.Ready)
                    {
                        // Wasn't loaded yet
                        Logger.Instance.LogString("M2211: AEDStore, AddAED. The to AED must be loaded.");
                        throw new InvalidOperationException("The to AED must be loaded");
                    }
                    // On-device states are updated from the new AED before ImportDataFrom merges
                    // the data. After that the USB flag, DeviceID and drive are copied, so the
                    // stored AED now points at the current device.
                    findAed.UpdateExistingOnAedStates(newAED);
                    // Merge new data into the existing AED
                    findAed.ImportDataFrom(newAED);
                    findAed.IsUSB = newAED.IsUSB;
                    findAed.DeviceID = newAED.DeviceID;
                    findAed.Drive = newAED.Drive;

                    // The record is rebound to the stored AED. The new AED's temporary folder is
                    // deleted, since its data has been merged into the stored one.
                    AedRecord aedrec = m_aedDB.FindAedBySerial(findAed.Data.Serial);
                    aedrec.SetAed(findAed);

                    DeleteFiles(newAED);

                    //update connection state
                    if (newAED.IsUSB)
                    {
                        aedrec.SetConnectionState(AedRecord.AedConnection.Usb_Connected);
                    }
                    else if (newAED.IsConnected)
                    {
                        aedrec.SetConnectionState(AedRecord.AedConnection.AED_Connected);

                    }

                    return aedrec;
                }
            }
        }

        // Refresh the drives in the background.
        public void StartRefreshFromDrives()
        {
            // A background thread does not keep the process alive at exit, and the scan runs off
            // the caller's thread.
            Thread refreshThread = new Thread(new ThreadStart(RefreshFromDrives));
            refreshThread.IsBackground = true;
            refreshThread.Start();
        }
        /// <summary>
        /// Looks at all connected drives to see if there are any new AEDs to add
        /// </summary>
        public void RefreshFromDrives()
        {
            // Note that Managment Events don't work to get a list of all existing drives.  
            ObjectQuery query = new ObjectQuery("select * from Win32_LogicalDisk");

            // Takes a snapshot of every Win32_LogicalDisk present now. Drives that pass
            // GetAEDDrive go through the same HandleAEDDetection as arrival events, so its
            // one-device-at-a-time gate decides which are read.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            ManagementObjectCollection drives = searcher.Get();

            // Instead, we take a snapshot of the current drives
            foreach (ManagementObject drive in drives)
            {
                DriveInfo driveInfo = GetAEDDrive(drive);
                if (driveInfo != null)
                {
                    // The same DeviceID property that arrival events use, so deviceMapping keys
                    // agree between scans and events.
                    string deviceID = (string)drive.Properties["DeviceID"].Value;
                    HandleAEDDetection(driveInfo, deviceID);

                }
            }
        }

        /// <summary>
        /// This routine acts as if an AED had just been inserted.
        /// </summary>
        public AedRecord ImportAED(FileInfo sourceFile)
        {
            // A missing file is logged and shown as M2212 and null is returned.
            if (!sourceFile.Exists)
            {
                Logger.Instance.LogString("M2212: AEDStore, ImportAED, source file nonexistent.");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2212");
                return null;
            }

            // Load the XML from the file.
            XmlDocument doc = new XmlDocument();
            // If creating the XML document fails, M2213-1 is logged and shown and null is
            // returned.
            if (doc == null)
            {
                Logger.Instance.LogString("M2213-1: AEDStore, ImportAED, failed creating xml doc.");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2213-1");
                return null;
            }
            // Load throws on unreadable or malformed XML. That exception is not caught here and
            // reaches the caller.
            doc.Load(sourceFile.FullName);

            // Get the Root Node
            XmlElement root = doc.DocumentElement;

            // Extract the summary data
            XmlNode summaryNode = root.SelectSingleNode(AED_TAG);
            // The <AED> child's inner XML is the serialized summary element, the same shape
            // ExportAED writes.
            AEDSummaryData importSummary = summaryNode == null ? null : XmlSerializable.FromXML<AEDSummaryData>(summaryNode.InnerXml);

            // Create a new AED to be saved to the global collection and the backing store
            AED newAED = CreateAED();
            // A missing summary, AED or AED data aborts with M2214 and null.
            if (newAED == null || importSummary == null || newAED.Data == null)
            {
                Logger.Instance.LogString("M2214: AEDStore, ImportAED, failed importing summary.");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2214");
                return null;
            }
            // The summary is imported with ImportValues(..., true), and its errors are copied
            // separately.
            newAED.Data.ImportValues(importSummary, true);
            newAED.Data.Errors = importSummary.Errors;
            // Remember we are still Loading though.  So we can't take any actions that would cause a re-write of
            // the config file.
            newAED.State = AEDState.Loading;

            // Extract the Config data
            XmlNode configNode = root.SelectSingleNode(CONFIG_TAG);
            // The <Config> section is required. Without it, M2215 is reported and null is
            // returned.
            AEDConfigurationData importConfig = configNode == null ? null : XmlSerializable.FromXML<AEDConfigurationData>(configNode.InnerXml);
            if (configNode == null || importConfig == null || newAED.Configuration == null)
            {
                Logger.Instance.LogString("M2215: AEDStore, ImportAED, failed importing config.");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2215");
                return null;
            }
            newAED.Configuration.Data = importConfig;

            // Extract the Event log data
            XmlNode eventLogNode = root.SelectSingleNode(EVENTS_TAG);
            // The <Events> section is required. Only its event list is copied onto the new AED.
            EventMetaDataList importEventLog = eventLogNode == null ? null : XmlSerializable.FromXML<EventMetaDataList>(eventLogNode.InnerXml);
            if (eventLogNode == null || importEventLog == null || newAED.EventLogData == null)
            {
                Logger.Instance.LogString("M2216: AEDStore, ImportAED, failed importing eventlog.");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2216");
                return null;
            }
            newAED.EventLogData.EventDataList = importEventLog.EventDataList;

            // Extract Save events

            XmlNode rescuesNode = root.SelectSingleNode(RESCUES_TAG);
            AEDRescueData importRescue = null;
            AEDRescue rescue = null;
            // Each <Rescue> under <Rescues> is deserialized and added under the file name it
            // derives. A rescue with an empty file name or one AddNewRescue refuses is logged and
            // skipped, and the import goes on.
            foreach (XmlNode rescueNode in rescuesNode.SelectNodes(RESCUE_TAG))
            {
                importRescue = XmlSerializable.FromXML<AEDRescueData>(rescueNode.InnerXml);
                string filename = importRescue.GetRescueFileName("");
                if (!string.IsNullOrEmpty(filename) && importRescue != null)
                {
                    rescue = newAED.AddNewRescue(filename);
                    if (rescue != null)
                    {
                        rescue.Data = importRescue;
                    }
                    else
                    {
                        Logger.Instance.LogString("M2217: Import AED, failed adding new rescue: " + filename);
                    }
                }
                else
                {
                    Logger.Instance.LogString("M2218: Import AED, invalid rescue file name: " + filename);
                }
            }

            // Save the data to the disk
            newAED.SaveToDisk();
            // Ready is set only after SaveToDisk, because AddAED refuses AEDs that are not Ready.
            newAED.State = AEDState.Ready;

            // Now merge into the global and database
            // This will merge rescues as well
            AedRecord aedRecAdded = AddAED(newAED, "");
            // AddAED was given an empty DeviceID, so the imported AED is not tied to any drive.
            // When the serial already existed, AddAED returned the existing record after merging.
            AedRecord aedrecSaved = null;
            // If the database still lacks the serial after AddAED, the AED is added directly.
            // Otherwise, when the record's folder differs from the new AED's folder, the new AED
            // is moved onto the existing folder, and the rescue list is refreshed in either case.
            if (aedRecAdded != null && m_aedDB.FindAedBySerial(aedRecAdded.Serial) == null)
            {
                 aedrecSaved = m_aedDB.AddAed(newAED);
            }
            else
            {
                if (aedRecAdded != null && string.Compare(newAED.BackingDir.FullName , aedRecAdded.AedFullPath) != 0)
                {
                    DirectoryInfo dir = new DirectoryInfo(aedRecAdded.AedFullPath);
                    if (dir != null && dir.Exists)
                    {
                        newAED.UpdateBackingDir(dir);
                    }
                    else
                    {
                        Logger.Instance.LogString("M2219: Import AED, invalid directory info: " + dir.FullName);
                    }
                }
                newAED.RefreshRescueList();   // To make sure the rescue list got updated
            }
            // Clear all the variables we used
            doc.RemoveAll();
            doc = null;

            root.RemoveAll();
            root = null;

            // summaryNode, configNode and eventLogNode are non-null here, because a null one
            // returned earlier. rescuesNode is non-null too, since its SelectNodes call has
            // already run.
            summaryNode.RemoveAll();
            summaryNode = null;

            configNode.RemoveAll();
            configNode = null;

            eventLogNode.RemoveAll();
            eventLogNode = null;

            rescuesNode.RemoveAll();
            rescuesNode = null;

            importConfig = null;

            newAED = null;

            importSummary = null;

            importRescue = null;

            rescue = null;

            importEventLog = null;

            // Run the garbage collector.  It seems to be loading things into memory, rather than freeing
            // it right away.
            GC.Collect();

            // Returns the record from the direct database add when that path ran, otherwise
            // AddAED's result. The result is null if AddAED rejected the AED.
            return aedrecSaved ?? aedRecAdded;
        }

        /// <summary>
        /// Builds &lt;AEDExport&gt; with &lt;AED&gt;, &lt;Config&gt;, &lt;Events&gt; and
        /// &lt;Rescues&gt; of &lt;Rescue&gt; sections, each holding one serialized element as inner
        /// XML, which is the layout ImportAED reads. All data is loaded through the record first. A
        /// null record writes nothing.
        /// </summary>
        public static void ExportAED(AedRecord aedRec, FileInfo destFile, bool includePatientInfo)
        {
            if (aedRec != null)
            {
                // Load all the data.
                AED aed = aedRec.LoadAllAedData();

                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement(AED_ROOT_TAG);

                XmlDocument xdoc = new XmlDocument();
                XmlElement summaryEl = doc.CreateElement(AED_TAG);
                // Each serialized form is loaded into the scratch document xdoc so its root
                // element's OuterXml can be copied as text into an element of doc. xdoc is reused
                // for every section.
                xdoc.Load(aed.Data.ToXML().CreateReader());
                summaryEl.InnerXml = xdoc.DocumentElement.OuterXml;
                root.AppendChild(summaryEl);

                XmlElement configEl = doc.CreateElement(CONFIG_TAG);
                xdoc.Load(aed.Configuration.Data.ToXML().CreateReader());
                configEl.InnerXml = xdoc.DocumentElement.OuterXml;
                root.AppendChild(configEl);

                XmlElement eventsEl = doc.CreateElement(EVENTS_TAG);
                xdoc.Load(aed.EventLogData.ToXML().CreateReader());
                eventsEl.InnerXml = xdoc.DocumentElement.OuterXml;
                root.AppendChild(eventsEl);

                XmlElement rescuesEl = doc.CreateElement(RESCUES_TAG);

                // Before writing, every rescue's extended fields are set back to their original
                // values on the loaded objects, so unsaved edits are neither exported nor kept in
                // memory. ExtendedData and its Fields must be non-null for each rescue.
                foreach (AEDRescue rescue in aed.Rescues)
                {
                    foreach (XMLField field in rescue.Data.ExtendedData.Fields)
                    {
                        field.Value = field.OrigValue;
                    }
                }
                IEnumerable<AEDRescue> rescues = aed.Rescues;
                XmlElement rescueEl = null;
                foreach (AEDRescue rescue in rescues)
                {
                    rescueEl = doc.CreateElement(RESCUE_TAG);
                    
                    // Without patient info, the rescue's Data object gets new empty demographics
                    // and extended data before it is serialized, so the written Rescue element
                    // carries neither.
                    if(includePatientInfo == false)
                    {
                        rescue.Data.Demographics = new PatientDemographics();
                        rescue.Data.ExtendedData = new ExtendedData();
                    }
                    xdoc.Load(rescue.Data.ToXML().CreateReader());
                    rescueEl.InnerXml = xdoc.DocumentElement.OuterXml;
                    rescuesEl.AppendChild(rescueEl);
                }                
                root.AppendChild(rescuesEl);

                doc.AppendChild(root);

                // Saving to destFile overwrites any existing file there.
                doc.Save(destFile.FullName);


                xdoc.RemoveAll();
                xdoc = null;

                doc.RemoveAll();
                doc = null;

                root.RemoveAll();
                root = null;

                summaryEl.RemoveAll();
                summaryEl = null;
                
                configEl.RemoveAll();
                configEl = null;

                eventsEl.RemoveAll();
                eventsEl = null;

                rescuesEl.RemoveAll();
                rescuesEl = null;

                // rescueEl is non-null only if at least one rescue was written.
                if (rescueEl != null)
                {
                    rescueEl.RemoveAll();
                    rescueEl = null;
                }

                // Forces a garbage collection once the export's XML objects are no longer
                // referenced.
                GC.Collect();
            }
        }
        /// <summary>
        /// Writes the same layout with a single &lt;Rescue&gt;. It uses the AED already held by the
        /// record instead of loading all data, and returns without writing if that AED is not
        /// ready. Both the record and the rescue record must be non-null.
        /// </summary>
        public static void ExportSingleRescue(AedRecord aedRec, FileInfo destFile,RescueRecord saverescue, bool includePatientInfo)
        {
            if (aedRec != null && saverescue != null)
            {
                AED aed = aedRec.Aed;
                if(!aed.IsReady)
                {
                    MessageBox.Show("");
                    Logger.Instance.LogString("Failed exporting selected rescue. AED data not loaded");
                    return;
                }
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement(AED_ROOT_TAG);

                XmlDocument xdoc = new XmlDocument();
                XmlElement summaryEl = doc.CreateElement(AED_TAG);
                xdoc.Load(aed.Data.ToXML().CreateReader());
                summaryEl.InnerXml = xdoc.DocumentElement.OuterXml;
                root.AppendChild(summaryEl);

                XmlElement configEl = doc.CreateElement(CONFIG_TAG);
                xdoc.Load(aed.Configuration.Data.ToXML().CreateReader());
                configEl.InnerXml = xdoc.DocumentElement.OuterXml;
                root.AppendChild(configEl);

                XmlElement eventsEl = doc.CreateElement(EVENTS_TAG);
                xdoc.Load(aed.EventLogData.ToXML().CreateReader());
                eventsEl.InnerXml = xdoc.DocumentElement.OuterXml;
                root.AppendChild(eventsEl);

                XmlElement rescuesEl = doc.CreateElement(RESCUES_TAG);
                // Only the chosen rescue is loaded, through LoadOneRescue(saverescue, false), and
                // the patient-info rule below applies to it alone.
                AEDRescue rescue = aed.LoadOneRescue(saverescue,false);
                
                XmlElement rescueEl = null;
                rescueEl = doc.CreateElement(RESCUE_TAG);

                if (includePatientInfo == false)
                {
                    rescue.Data.Demographics = new PatientDemographics();
                    rescue.Data.ExtendedData = new ExtendedData();
                }
                xdoc.Load(rescue.Data.ToXML().CreateReader());
                rescueEl.InnerXml = xdoc.DocumentElement.OuterXml;
                rescuesEl.AppendChild(rescueEl);
                root.AppendChild(rescuesEl);

                doc.AppendChild(root);

                doc.Save(destFile.FullName);


                xdoc.RemoveAll();
                xdoc = null;

                doc.RemoveAll();
                doc = null;

                root.RemoveAll();
                root = null;

                summaryEl.RemoveAll();
                summaryEl = null;

                configEl.RemoveAll();
                configEl = null;

                eventsEl.RemoveAll();
                eventsEl = null;

                rescuesEl.RemoveAll();
                rescuesEl = null;

                if (rescueEl != null)
                {
                    rescueEl.RemoveAll();
                    rescueEl = null;
                }
                GC.Collect();
            }
        }

        // Used to link in rescue saved previously.  Saves having to store duplicates of the same saverescue
        private AED FindLoadExistingAed(AED aed)
        {
            // Returns null when the AED has no data or serial, or when the database has no record
            // for the serial. Otherwise it returns the stored AED for that serial.
            if (aed == null || aed.Data == null || String.IsNullOrEmpty(aed.Data.Serial))
            {
                return null;
            }

            if (m_aedDB.FindAedBySerial(aed.Data.Serial) != null)
            {
                AED retAed = m_aedDB.GetAED(aed.Data.Serial);
                return retAed;
            }
            
            return null;
        }


        // Returns true if this AED is connected to the computer
        public bool IsConnected(AED aed)
        {
            // aed.Data is read without a check, so the AED must have summary data. The answer
            // comes from the database record for the serial.
            String serial = aed.Data.Serial;
            AedRecord rec = m_aedDB.FindAedBySerial(serial);
            if (rec != null && rec.IsConnected)
            {
                return true;
            }
            return false;
        }

        // Returns the AED currently connected
        public AED GetConnectedAED()
        {
            // Returns the field, which the removal path clears to null whenever a mapped drive is
            // removed.
            return m_connectedAED;
        }

        // This AED is associated with an external event.  Dissociate it
        public void DissociateAED(string serial)
        {
            // Detaches the loaded AED object from the record and marks it Not_Connected. The
            // record stays in the database, so its notes are kept.
            var record = m_aedDB.FindAedBySerial(serial);
            if (record != null)
            {
                if(record.Aed != null)
                {
                    record.SetAed(null);
                }                
                record.SetConnectionState(AedRecord.AedConnection.Not_Connected);
                onAEDStateChange();
            }
            // don't bother removing the database since we want to keep any notes, etc        
            
        }

        // This one is fairly safe to call from the outside.
        public AedRecord FindAedRec(AED aed)
        {
            // Returns null for an AED without data or serial, so callers need no checks of their
            // own before calling.
            if (aed == null || aed.Data == null || String.IsNullOrEmpty(aed.Data.Serial))
            {
                return null;
            }

            return m_aedDB.FindAedBySerial(aed.Data.Serial);
        }

        //unzip the import data into the data folder
        //then read the aeds into the database
        // aedlist contains imported aeds
        public Boolean ImportZipppedAEDRaw(string zipfilename, List<AedRecord> aedList)
        {
            // Always uses the same TempImport folder, deleting it before unzipping and after
            // importing. If unzipping fails, the partly extracted folder stays until the next call
            // removes it.
            string unzippedpath = Path.Combine(Globals.AppDataDirectory.FullName, "TempImport");

            if (Directory.Exists(unzippedpath)) { Directory.Delete(unzippedpath,true); }
            if (!Unzip(zipfilename, unzippedpath))
            {
                ShowMessage(Localize.LocalMessage("locallzed_msg_Unable_to_Import"));
                return false;
            }

            // The result is aedList.Count after the import, so entries already in the caller's
            // list count. For example, a list holding 2 records and a zip yielding none still
            // returns true.
            int ret = ImportAedRawData(unzippedpath, aedList);

            Directory.Delete(unzippedpath,true);
            if (ret > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// The import runs on a worker thread, where Mono's message box never answers, so the
        /// message is shown on the UI thread of an open form.
        /// </summary>
        private static void ShowMessage(string text)
        {
            // The first open form is used as the UI thread. With no forms, or when already on that
            // thread, the box is shown directly.
            Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (form != null && form.InvokeRequired)
                form.Invoke((MethodInvoker)delegate () { MessageBox.Show(text); });
            else
                MessageBox.Show(text);
        }

        /// <summary>
        /// Follows the USB-scan steps of HandleAEDDetection, but each merged AED is marked not USB,
        /// has no DeviceID, is not added to deviceMapping and is appended to aedlist. A missing
        /// folder yields 0 after a message.
        /// </summary>
        private int ImportAedRawData(string unzippedpath, List<AedRecord> aedlist)
        {
            if (Directory.Exists(unzippedpath) == false)
            {
                Logger.Instance.LogString("Unzipped data folder does not exist: " + unzippedpath);
                ShowMessage(Localize.LocalMessage("locallzed_msg_Unable_to_Import"));
                return 0;
            }
          
            try
            {
                DirectoryInfo udir = new DirectoryInfo(unzippedpath);

                foreach (DirectoryInfo garvanex5Dir in udir.GetDirectories("CSCG5_*"))
                {
                    foreach (DirectoryInfo utcDir in garvanex5Dir.GetDirectories())
                    {
                        // Is it a valid folder?
                        Regex utcFolderRegex = new Regex(@"^utc(\d+)$");
                        Match m = utcFolderRegex.Match(utcDir.Name);
                        if (m.Success)
                        {
                            // Get the UTC time as an integer
                            long utc = long.Parse(m.Groups[1].Value);
                            // Convert the UTC time to a date time.
                            DateTime garvanex5time = Globals.EPOCH.AddSeconds(utc);

                            // Check for the existance of the necessary files
                            FileInfo summary = new FileInfo(Path.Combine(utcDir.FullName, "SUMMARY.ADX"));
                            FileInfo config = new FileInfo(Path.Combine(utcDir.FullName, "Config.ADX"));
                            FileInfo errors = new FileInfo(Path.Combine(utcDir.FullName, "Errors.ADX"));
                            FileInfo saverescues = new FileInfo(Path.Combine(utcDir.FullName, "Rescues.ADX"));
                            FileInfo eventlog = new FileInfo(Path.Combine(utcDir.FullName, "DEVOPLOG.BIN"));
                            FileInfo resformat = new FileInfo(Path.Combine(utcDir.FullName, "RESFRMT.ADX"));
                            FileInfo logformat = new FileInfo(Path.Combine(utcDir.FullName, "LOGFORMT.ADX"));

                            // Make sure the summary and config exist, then continue
                            if (summary.Exists && config.Exists)
                            {
                                // Load the data
                                AED aedFromUSB = CreateAED();
                                aedFromUSB.LastConnectedDateTime = garvanex5time;

                                try
                                {
                                    aedFromUSB.LoadSummaryData(summary);
                                    // Get data to the extent possible
                                    AED aedFromBackingStore =FindLoadExistingAed(aedFromUSB);
                                    if (aedFromUSB.Data != null)
                                    {
                                        // Load the data
                                        aedFromUSB.State = AEDState.Loading;
                                        if (config.Exists)
                                            aedFromUSB.LoadConfig(config.FullName);
                                        if (errors.Exists)
                                            aedFromUSB.LoadErrors(errors.FullName);
                                        if (saverescues.Exists)
                                            aedFromUSB.LoadRescues(saverescues.FullName, resformat.FullName, aedFromBackingStore);
                                        if (eventlog.Exists)
                                            aedFromUSB.LoadEvents(eventlog.FullName, logformat.FullName, aedFromBackingStore);
                                        aedFromUSB.State = AEDState.Ready;
                                        aedFromUSB.IsUSB = false;
                                        aedFromUSB.DeviceID = null;

                                        AedRecord aedRecAdded= AddAED(aedFromUSB, null);
                                        if (aedRecAdded != null)
                                        {
                                            // A merged record that was USB-connected, from a stick
                                            // still plugged in, is reset to Not_Connected, since
                                            // this import has no drive.
                                            if (aedRecAdded.IsConnectedUsb() == true)
                                            { aedRecAdded.SetConnectionState(AedRecord.AedConnection.Not_Connected); }
                                            aedlist.Add(aedRecAdded);
                                        }
                                        
                                        onAEDStateChange();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Instance.LogString("Could not read from flash drive folder \"" + utcDir.FullName + "\" Exception: " + ex.ToString());
                                    // A folder that fails is logged and its temporary AED deleted,
                                    // and the remaining folders are still imported.
                                    aedFromUSB.State = AEDState.Uninitialized;
                                    DeleteFiles(aedFromUSB);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }


            // Counts every record in the list, including any the caller put there.
            return aedlist.Count;
        }

 
        /// <summary>
        /// Creates the target folder if needed, then extracts every entry, overwriting existing
        /// files. Any failure in either step is logged and returns false, and extraction stops at
        /// the failing entry.
        /// </summary>
        private Boolean Unzip(string zipfile, string unzippath)
        {
            if (Directory.Exists(unzippath) == false)
            {
                try 
                {
                    Directory.CreateDirectory(unzippath);
                }
                catch(Exception ex)
                {
                    Logger.Instance.LogString("Failed creating temp dir: " + unzippath + "  ex:" + ex.ToString());
                    return false;
                }
            }

            try 
            {
                using (Ionic.Zip.ZipFile zippedfile = Ionic.Zip.ZipFile.Read(zipfile))
                {
                    foreach (Ionic.Zip.ZipEntry e in zippedfile)
                    {
                        e.Extract(unzippath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently );
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("Failed unzipping: " + zipfile  + "  " + ex.ToString());
                return false;
            }

            return true;
        }

        #endregion

    }
}
